// Stand-ins for the two names the code takes from outside SDKs: the ad SDK's singleton holder
// (ByteDance.Union) and the sign-in SDK's platform enum (ShareSDK, cn.sharesdk.unity3d).
namespace ByteDance.Union
{
    public class Singeton<T> where T : class, new()
    {
        static T instance;
        public static T Instance => instance ??= new T();
    }
}

namespace cn.sharesdk.unity3d
{
    public enum PlatformType { WeChat = 22 }
}
