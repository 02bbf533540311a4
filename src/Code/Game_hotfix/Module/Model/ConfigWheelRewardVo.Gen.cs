/*
 * Holds a wheel reward row. Each read of RandomXX parses the random string into a new
 * key-to-integer dictionary.
 */
namespace Code.Game_hotfix.Module.Model {
    using System;
    using System.Collections.Generic;
    using LitJson;
    using Game.GameCore;

    public class ConfigWheelRewardVo : Code.Game_hotfix.GameLib.BaseVo {
        public System.Int32 Id {get;set;}
        public System.String random {get;set;}
        public System.String items {get;set;}
        public Dictionary<string, int> RandomXX
        {
           get
           {
                Dictionary<string, int> dict = new Dictionary<string, int>();
                // Pairs are "key:value" joined by commas, so "a:3,b:7" gives a→3 and b→7. A
                // repeated key makes Add throw, and a pair without a colon fails at parts[1].
                var pairs = this.random.Split(',');
                foreach (var pair in pairs)
                {
                    var parts = pair.Split(':');
                    dict.Add(parts[0], int.Parse(parts[1]));
                }
                return dict;
           }
        }
    }
}
