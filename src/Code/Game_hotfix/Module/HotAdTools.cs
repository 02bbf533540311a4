/*
 * Routes the game's ad requests through static methods. Each method picks a slot id from a config
 * model and calls GromoreFunctionScript on device platforms; on other platforms it dispatches the
 * main-thread events the SDK path leads to, carrying zeroed AdInfo. Static fields carry state
 * between calls. RewardType records which reward the current ad is for and is cleared by every
 * non-reward ad. rewardAdCB and fullScreenAdCloseBack hold the callback of the latest reward or
 * full-screen request. show_bottom_ad_time is stamped by closeAllAd and by showBottomAd, and a
 * bottom ad is skipped when less than three server-time units have passed since that stamp.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.GameSys;
using Game.GameCore;
using Game.Library;
using BDFramework;
using ByteDance.Union;
using BDFramework.UI;
using Code.Game_hotfix.Module.Model.ConfigAd;
using LitJson;
using Code.Game_hotfix.Module.Model.User;
using Code.Game_hotfix.Module.Model.Word;

namespace Code.Game_hotfix.Module
{
    public class HotAdTools
    {

        //奖励类型 
        public const string REWARDTYPE_WHEEL = "wheel_reward";
        public const string REWARDTYPE_GIFT = "gift_reard";
        public const string REWARDTYPE_REDREWARD = "red_reward";
        public const string REWARDTYPE_DOUBLE_SPINS = "double_spins";
        //半屏广告
        public const string HALF_AD = "half_ad";
       

        /// <summary>
        /// Shared across all ad calls: showRewardAd sets it, and the other show and load methods
        /// reset it to "".
        /// </summary>
        public static string RewardType = "";
        /// <summary>
        /// 各种广告的单例
        /// </summary>
        private static HotAdTools _instance = null;


        //是否第一次推出广告
        public static bool isFirstShowSplashAD = false;

        //展示底部ad时间
        public static long show_bottom_ad_time = 0;

        /// <summary>
        /// Lazily creates the single instance on the first call.
        /// </summary>
        private static HotAdTools getInstance()
        {
            if (_instance == null)
            {
                _instance = new HotAdTools();
            }
            return _instance;
        }

        /*静态的代码部分***************************************/
        //底部广告
        public bool isLoadBottomAd = false;

        //关闭ad
        public static void closeAllAd()
        {

            // Only Android disposes SDK ads; other platforms just update the timestamp.
            if (GameEnv.isAndroid())
            {
                GromoreFunctionScript.Instance.DisposeAll();
            }

            // This stamp is the reference point for the gap check in showBottomAd.
            show_bottom_ad_time = BaseModel<GameSysModel>.getInstance().getGameServerTime();
           
        }

        /// <summary>
        /// 显示底部ad
        /// </summary>
        public static void showBottomAd()
        {
            // iOS never shows a bottom ad, and this return comes first, so the later isIos test
            // only matters for Android.
            if (GameEnv.isIos())
            {
                return;
            }

            //切换后台
            if ((BaseModel<GameSysModel>.getInstance().getGameServerTime() - show_bottom_ad_time)  > 2)
            {
                show_bottom_ad_time = BaseModel<GameSysModel>.getInstance().getGameServerTime();
                showBottomAd();
                UnityEngine.Debug.LogError("这里显示");
            }
            else
            {
                UnityEngine.Debug.LogError("这里no显示");
                return;
            }


            if (GameEnv.isAndroid() || GameEnv.isIos())
            {
                // The native bottom ad must already be loaded through loadBottomAd; otherwise
                // nothing is shown.
                if (GromoreFunctionScript.Instance.isLoadedNativeAd==false)
                {
                    return;
                }

                GromoreFunctionScript.Instance.ShowBottomAd();
  
            }
            else
            {
                // Off device, a zeroed BannerAd info is dispatched instead of showing an ad.
                AdInfo adInfo = new AdInfo("0", "0", "0", "BannerAd");
                GameEventManager.DispatchMainThreadEvent("SEND_AD_INFO", adInfo);
            }
        }

        /// <summary>
        /// 显示底部ad
        /// </summary>
        public static void loadBottomAd()
        {
            if (GameEnv.isIos())
            {
                return;
            }
            RewardType = "";

            if (GameEnv.isAndroid() || GameEnv.isIos())
            { 
                // A load is requested only when none is loaded yet, so repeated calls do not start
                // extra loads; 3 is passed to LoadBottomAd as given.
                if (GromoreFunctionScript.Instance.isLoadedNativeAd == false)
                {

                    string loadPageId = BaseModel<ConfigAdBottomModel>.getInstance().roundAd().Id;
                    GromoreFunctionScript.Instance.LoadBottomAd(loadPageId, 3);
                }
                
            }
            else
            {
                string loadPageId = BaseModel<ConfigAdBottomModel>.getInstance().roundAd().Id;
                
            }
        }
        /// <summary>
        /// 显示启动广告
        /// </summary>
        public static void showSplashAd()
        {
            RewardType = "";
            if (GameEnv.isAndroid() || GameEnv.isIos())
            {
                // OPEN_AD_MODAL is dispatched before the SDK call, so the modal is up when the
                // splash starts.
                GameEventManager.DispatchMainThreadEvent("OPEN_AD_MODAL");
                GromoreFunctionScript.Instance.ShowSplashAd(BaseModel<ConfigModelConfigAdSplashModel>.getInstance().roundAd().Id);
            }
            else
            {
                // Off device, the splash is simulated by sending a zeroed SplashAd info and then
                // CLOSE_AD_MESSAGE.
                AdInfo adInfo = new AdInfo("0", "0", "0", "SplashAd");
                GameEventManager.DispatchMainThreadEvent("SEND_AD_INFO", adInfo);
                GameEventManager.DispatchMainThreadEvent("CLOSE_AD_MESSAGE");
            }

           
        }

        /// <summary>
        /// Holds the callback from the most recent showRewardAd; each new call replaces it.
        /// </summary>
        public static System.Action rewardAdCB = null;
        ////显示广告窗口
        public static void showRewardAd(long user_id, string reward_type, System.Action rewardCB)
        {
            //广告点
            RewardType = reward_type;
            rewardAdCB = rewardCB;
            string loadPageId = BaseModel<ConfigModelConfigAdRewardVideoModel>.getInstance().roundAd().Id;

            if (GameEnv.isAndroid() || GameEnv.isIos())
            {
                GameEventManager.DispatchMainThreadEvent("OPEN_AD_MODAL");
                // The slot id, the user id as a string and the reward type are all handed to the
                // SDK.
                GromoreFunctionScript.Instance.ShowReward(loadPageId, user_id.ToString(), reward_type);
            }
            else
            {
                AdInfo adInfo = new AdInfo("0", "0", "0", "RewardAd");
                adInfo = new AdInfo("1835.059", "YOUR_AD_SLOT_ID", "pangle", "RewardAd");
                // Off device, the reward is reported at once through AD_OnRewardVerify, followed
                // by CLOSE_AD_MESSAGE.
                GameEventManager.DispatchMainThreadEvent("AD_OnRewardVerify", adInfo);
                //展示ad的启动图片
                GameEventManager.DispatchMainThreadEvent("CLOSE_AD_MESSAGE");
            }
        }

        /// <summary>
        /// 显示插屏广告 全屏模式
        /// </summary>
        public static void showFullScreenAd(System.Action<object> cb = null)
        {
            // Replaces any earlier close callback, with null when cb is omitted.
            fullScreenAdCloseBack = cb;
            
            RewardType = "";
            string loadPageId = BaseModel<ConfigModelConfigAdNormalVideoModel>.getInstance().roundAd().Id;
            if (GameEnv.isAndroid() || GameEnv.isIos())
            {
                GameEventManager.DispatchMainThreadEvent("OPEN_AD_MODAL");
                // false selects the full-screen variant; showHalfScreenAd passes true together
                // with a half-screen slot id.
                GromoreFunctionScript.Instance.ShowFullScreenAd(loadPageId,false);
            }
            else
            {
                AdInfo adInfo = new AdInfo("0", "0", "0", "FullScreen");
                GameEventManager.DispatchMainThreadEvent("SEND_AD_INFO", adInfo);
                // Off device, the close events are dispatched immediately,
                // CLOSE_FULL_SCREEN_VIDEO_AD before CLOSE_AD_MESSAGE.
                GameEventManager.DispatchMainThreadEvent("CLOSE_FULL_SCREEN_VIDEO_AD");
                GameEventManager.DispatchMainThreadEvent("CLOSE_AD_MESSAGE");
            }
        }
        /// <summary>
        /// 显示广告 全屏模式  老用户
        /// </summary>
        public static void showOldFullScreenAd(System.Action<object> cb = null)
        {
            fullScreenAdCloseBack = cb;
           
            RewardType = "";
            string loadPageId = BaseModel<ConfigModelConfigAdNormalVideoModel>.getInstance().roundAd().Id;
            if (GameEnv.isAndroid() || GameEnv.isIos())
            {
                GameEventManager.DispatchMainThreadEvent("OPEN_AD_MODAL");
                GromoreFunctionScript.Instance.ShowFullScreenAd(loadPageId, false);
            }
            else
            {
                // Same as showFullScreenAd, except that off device no CLOSE_FULL_SCREEN_VIDEO_AD
                // is dispatched.
                AdInfo adInfo = new AdInfo("0", "0", "0", "FullScreen");
                GameEventManager.DispatchMainThreadEvent("SEND_AD_INFO", adInfo);
                GameEventManager.DispatchMainThreadEvent("CLOSE_AD_MESSAGE");
            }
        }

        /// <summary>
        /// 显示半屏广告 全屏模式
        /// </summary>
        public static void showHalfScreenAd()
        {
            RewardType = "";
            string loadPageId = BaseModel<ConfigAdHalfNewNativeModel>.getInstance().roundAd().Id;
            // There is no else branch, so off device this method only clears RewardType.
            if (GameEnv.isAndroid() || GameEnv.isIos())
            {
                //用来关闭 ad的背景颜色的
                GameEventManager.DispatchMainThreadEvent("OPEN_AD_MODAL");
                GromoreFunctionScript.Instance.ShowFullScreenAd(loadPageId,true);
            }

        }

        /// <summary>
        /// Set by showFullScreenAd and showOldFullScreenAd, each call overwriting the previous
        /// value.
        /// </summary>
        public static System.Action<object> fullScreenAdCloseBack;
    }
}
