using System;

namespace Game.Library
{
    /// <summary>
    /// One ad impression. A "RewardAd" counts as reward-verified; each gets its own trans_id.
    /// </summary>
    public class AdInfo
    {
        public double ecpm;
        public string ritID;
        public string adnName;
        public string adType;
        public bool isRewardVerify;
        public string trans_id = Guid.NewGuid().ToString("N");
        public long user_id;

        public AdInfo(string ecpm, string ritID, string adnName, string adType)
        {
            this.ecpm = double.Parse(ecpm, System.Globalization.CultureInfo.InvariantCulture);
            this.ritID = ritID;
            this.adnName = adnName;
            this.adType = adType;
            isRewardVerify = adType == "RewardAd";
        }
    }
}
