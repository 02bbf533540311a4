/*
 * Reacts to ad events raised through GameEventManager on the main thread, and the constructor adds
 * all six listeners. Opening resets the per-ad state and shows the ad modal. Closing reports its
 * payload if there is one, resets, and closes this controller's module. A reward result takes two
 * hops: AD_OnRewardVerify re-dispatches the AdInfo as SendRewardAd, and that handler records the
 * watch in WatchAdModel and runs HotAdTools.rewardAdCB for verified ads. SEND_AD_INFO appends ad
 * details to msg and also records the watch.
 */
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.Ad;
using Code.Game_hotfix.Module.Model.User;
using Game.Library;
using BDFramework.UI;
using DG.Tweening;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.Controller
{
    /// <summary>
    /// 广告弹窗
    /// </summary>
    public class AdModalController : BaseController
    {
        private AdInfo info;
        private bool isVerifyRewardAd = false;
        /// <summary>
        /// Text built up by SEND_AD_INFO. reset empties it when the modal opens or closes.
        /// </summary>
        string msg = "";

        public AdModalController(WinEnum module_name)
        {
            controller_name = module_name;
            isNoUseScaleWindow = true;
            isCLoseAndUnloader = true;
            isCloseOtherModule = false;

            //接收打开广告弹窗
            GameEventManager.AddMainThreadEventListener("OPEN_AD_MODAL", OPEN_AD_MODAL);
            //关闭广告窗口
            GameEventManager.AddMainThreadEventListener("CLOSE_AD_MESSAGE", CLOSE_AD_MODAL);
            //接收广告播放完成结果
            GameEventManager.AddMainThreadEventListener("AD_OnRewardVerify", AD_OnRewardVerify);
            GameEventManager.AddMainThreadEventListener("SEND_AD_INFO", SEND_AD_INFO);
            //插屏取消通知
            GameEventManager.AddMainThreadEventListener("CLOSE_FULL_SCREEN_VIDEO_AD",
                CLOSE_FULL_SCREEN_VIDEO_AD);
            GameEventManager.AddMainThreadEventListener("SendRewardAd",
                SendRewardAd);
        }

        //插屏取消通知
        private void CLOSE_FULL_SCREEN_VIDEO_AD(System.Object obj)
        {
            AdInfo adInfo = obj as AdInfo;
            // The callback runs once with the AdInfo, which is null when obj is not an AdInfo. It
            // is then cleared, so a repeated close event does nothing.
            if (HotAdTools.fullScreenAdCloseBack != null)
            {
                HotAdTools.fullScreenAdCloseBack(adInfo);
                HotAdTools.fullScreenAdCloseBack = null;
            }
        }

        //收到广告信息
        private void SEND_AD_INFO(object obj)
        {
            // Each call appends an entry that ends in finish and has no separator, so the text
            // keeps growing until reset.
            AdInfo data = obj as AdInfo;
            // ecpm is a double divided by 100000 before logging; an ecpm of 250000 gives 2.5.
            msg += "ecpm=" + (data.ecpm / 100000).ToString() + ",adRid=" + data.ritID + ",adName=" + data.adnName + "finish";

            //记录看广告
            BaseModel<WatchAdModel>.getInstance().addWatchRecord(data);
        }

        //是否完成广告显示
        //激励视频广告
        private void AD_OnRewardVerify(System.Object obj)
        {
            AdInfo data = obj as AdInfo;
            // Forwards the same AdInfo, so SendRewardAd handles both this event and direct
            // SendRewardAd dispatches.
            GameEventManager.DispatchMainThreadEvent("SendRewardAd", data);
        }


        //发送 广告播放成功，执行相应的 回调 方法
        private void SendRewardAd(System.Object obj)
        {
            AdInfo data = obj as AdInfo;
            if (data != null)
            {
                if (data.isRewardVerify)
                {
                    // rewardAdCB is not cleared after it runs here. A verified ad with no callback
                    // set is neither recorded nor rewarded.
                    if (HotAdTools.rewardAdCB != null)
                    {
                        Debug.Log("这里观看视频完成");
                        //添加看广告记录
                        BaseModel<WatchAdModel>.getInstance().addWatchRecord(data);
                        HotAdTools.rewardAdCB();
                    }
                }
                else
                {
                    Debug.Log("这里观看视频结束");
                }
            }
        }

        /// <summary>
        /// 打开界面
        /// </summary>
        /// <param name="obj"></param>
        void OPEN_AD_MODAL(System.Object obj)
        {
            reset();
            // The opened module is fixed, but CLOSE_AD_MODAL closes controller_name. The two name
            // the same window only when the controller was built with this id.
            ModuleManager.OpenModule(WinEnum.Game_Public_ADMODAL_VIEW);
        }

        /// <summary>
        /// 重置
        /// </summary>
        private void reset()
        {
            isVerifyRewardAd = false;
            info = null;
            msg = "";
        }

        //关闭广告弹窗
        void CLOSE_AD_MODAL(System.Object obj)
        {
            if (obj != null)
            {
                // A non-null payload is reported as its ToString text before the modal closes. A
                // null payload skips the report.
                BaseModel<UserModel>.getInstance().API_report(obj.ToString());
            }
            reset();
            ModuleManager.CLoseModule(controller_name);
        }

        public override void init()
        {
            base.init();
        }
    }
}
