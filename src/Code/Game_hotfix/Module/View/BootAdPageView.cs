/*
 * Boot page that waits for the remote config load. If isAllowXY is true, it starts the SDKs and
 * schedules the splash ad; if not, it closes itself and opens login at once. On the ad branch the
 * same close-and-open step runs later, when a CLOSE_AD_MESSAGE event reaches continueBoot.
 */
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model;
using Code.Game_hotfix.Module.Model.User;
using UnityEngine;

namespace Code.Game_hotfix.Module.View
{
    /// <summary>
    /// 启动页
    /// </summary>
    [UIAttribute((int)WinEnum.BootAdPage, "Windows/Word/BootAdPage")]
    public class BootAdPageView : BaseView
    {
        public BootAdPageView(string path) : base(path)
        {
        }


        public override void Init()
        {
            base.Init();

            // The listener is registered first so the close message sent after the splash ad below
            // already has a handler waiting.
            initEvent();

            BaseModel<ConfigXyModel>.getInstance().API_conf(() =>
            {
                Debug.Log("打开登录界面");
                if (BaseModel<UserModel>.getInstance().isAllowXY())
                {
                    Debug.Log("打开登录界面");
                    GameEnv.instance.AllSDKStartInit();
                    
                    Debug.Log("API_CONFIG加载完成");
                    HotAdTools.isFirstShowSplashAD = true;
                    // The splash ad is shown 0.1 seconds later through a tween delay rather than
                    // directly inside the config callback.
                    CommonsFunc.doTweenDelay(0.1f, 0, () =>
                    {
                        Debug.Log("显示开屏");
                        HotAdTools.showSplashAd();
                    });
                }
                else
                {
                    continueBoot(null);
                }
            });
        }

        private void continueBoot(object obj)
        {
            Debug.Log("打开登录界面");
            closeSelf();
            ModuleManager.OpenModule(WinEnum.LoginView, null);
        }
        private void initEvent()
        {
            AddMainThreadEventListener("CLOSE_AD_MESSAGE", continueBoot);
        }
    }
}
