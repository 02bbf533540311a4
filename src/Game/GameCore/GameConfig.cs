using System;
using System.IO;

namespace Game.GameCore
{
    /// <summary>
    /// Static game settings. serverUrl and dataDir come from GAME_SERVER_URL and GAME_DATA_DIR.
    /// </summary>
    public static class GameConfig
    {
        public static string version = "1.0.0";
        public static bool isDebug = false;

        // Design resolution; float so that Screen sizes divide without truncation.
        public static float BASE_WIDTH = 750;
        public static float BASE_HEIGHT = 1334;
        public static bool isFllowerWidth = true;
        public static int layerIndexGap = 10;

        public static string IOS_IDFA = "";
        public static string package_com = "";
        public static bool isShowAdMsg = false;

        public static string serverUrl = Environment.GetEnvironmentVariable("GAME_SERVER_URL") ?? "http://127.0.0.1:8085/";

        /// <summary>
        /// Where prefs and the local database live; read on every use.
        /// </summary>
        public static string dataDir
        {
            get { return Environment.GetEnvironmentVariable("GAME_DATA_DIR") ?? Path.Combine(AppContext.BaseDirectory, "data"); }
        }
    }
}
