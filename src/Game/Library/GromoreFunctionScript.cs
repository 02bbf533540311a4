// Stand-in of the GroMore ad SDK bridge: no ads are shown; each ad call reports a finished ad
// through the main-thread events the game listens to (SEND_AD_INFO, AD_OnRewardVerify,
// CLOSE_FULL_SCREEN_VIDEO_AD, CLOSE_AD_MESSAGE).
using Game.GameCore;

namespace Game.Library
{
    /// <summary>
    /// Each Show method passes its events to GameEventManager.DispatchMainThreadEvent before it
    /// returns. SEND_AD_INFO comes first, then any event specific to that ad, then
    /// CLOSE_AD_MESSAGE.
    /// </summary>
    public class GromoreFunctionScript : ByteDance.Union.Singeton<GromoreFunctionScript>
    {
        /// <summary>
        /// LoadBottomAd sets this and DisposeAll clears it; no Show method reads it.
        /// </summary>
        public bool isLoadedNativeAd;

        public string getChannelName() { return "official"; }
        public string getDeviceInfo() { return "{}"; }
        /// <summary>
        /// The OAID is GameEnv's platform_uid, which is GAME_PLATFORM_UID or else the machine name.
        /// </summary>
        public string getOAID() { return GameEnv.instance.platform_uid; }
        public string getImei() { return ""; }
        public bool checkHaveImeiPermission() { return true; }
        public void checkDevicePermission() { }
        public void setPrivacyConfig(bool isClose) { }
        public void DisposeAll() { isLoadedNativeAd = false; }
        public void LoadBottomAd(string slotId, int count) { isLoadedNativeAd = true; }
        /// <summary>
        /// The bottom ad dispatches only SEND_AD_INFO, with no close message, and its ritID is
        /// always "bottom".
        /// </summary>
        public void ShowBottomAd() { shown(new AdInfo("0", "bottom", "standin", "BannerAd")); }
        public void ShowSplashAd(string slotId) { closed(shown(new AdInfo("0", slotId, "standin", "SplashAd"))); }

        public void ShowReward(string slotId, string userId, string rewardType)
        {
            // A reward ad's ecpm is 100 where the other ads give 0, and its "RewardAd" type sets
            // isRewardVerify.
            var info = new AdInfo("100", slotId, "standin", "RewardAd");
            // shown returns the same object, so SEND_AD_INFO and AD_OnRewardVerify carry the same
            // trans_id.
            GameEventManager.DispatchMainThreadEvent("AD_OnRewardVerify", shown(info));
            closed(info);
        }

        public void ShowFullScreenAd(string slotId, bool isHalf)
        {
            var info = shown(new AdInfo("0", slotId, "standin", "FullScreen"));
            GameEventManager.DispatchMainThreadEvent("CLOSE_FULL_SCREEN_VIDEO_AD", info);
            closed(info);
        }

        private AdInfo shown(AdInfo info)
        {
            GameEventManager.DispatchMainThreadEvent("SEND_AD_INFO", info);
            return info;
        }

        private void closed(AdInfo info)
        {
            // For example, ShowSplashAd("s1") ends with the text "SplashAd s1 closed".
            GameEventManager.DispatchMainThreadEvent("CLOSE_AD_MESSAGE", info.adType + " " + info.ritID + " closed");
        }
    }
}
