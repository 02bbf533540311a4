using UnityEngine;

namespace BDFramework.ResourceMgr
{
    public enum LoadPathType
    {
        Resources,
        AssetBundle
    }

    /// <summary>
    /// Loads assets by path from Resources; null when missing.
    /// </summary>
    public static class BResources
    {
        public static T Load<T>(string path, LoadPathType type = LoadPathType.Resources) where T : Object
        {
            return Resources.Load<T>(path);
        }

        public static T Load<T>(this string path) where T : Object
        {
            return Resources.Load<T>(path);
        }
    }
}
