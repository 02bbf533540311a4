// Stand-in of the WeChat sign-in SDK bridge: no WeChat; a login answers at once with
// WECHAT_LOGIN_API_CALLBACK and a user made from the device's platform_uid.
using Game.GameCore;

namespace Game.Library
{
    public class SdkCtrl
    {
        private static SdkCtrl instance;

        public static SdkCtrl getInstance()
        {
            if (instance == null)
            {
                instance = new SdkCtrl();
            }
            return instance;
        }

        public class WeChatUserInfoVo
        {
            public bool isVisual;
            public string userName = "";
            public string unionID = "";
            public string openID = "";
            public string token = "";
            public string device_id = "";
            public string device_imei = "";
            public string device_type = "";
            public string packet_name = "";
            public string channel_id = "";
            public long invote_uid;
        }

        public void wechatLogin(cn.sharesdk.unity3d.PlatformType type)
        {
            string uid = GameEnv.instance.platform_uid;
            GameEventManager.DispatchEvent("WECHAT_LOGIN_API_CALLBACK",
                new WeChatUserInfoVo {userName = uid, unionID = "wx_" + uid, openID = "wx_" + uid, token = "standin"});
        }

        /// <summary>
        /// A visual (device) user named by uid.
        /// </summary>
        public void makeVisualDataLogin(string platformUid)
        {
            GameEventManager.DispatchEvent("WECHAT_LOGIN_API_CALLBACK", new WeChatUserInfoVo {isVisual = true, userName = platformUid});
        }
    }
}
