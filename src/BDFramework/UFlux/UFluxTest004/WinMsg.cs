namespace BDFramework.UFlux.UFluxTest004
{

    /// <summary>
    /// 消息枚举
    /// </summary>
    public enum WinMsg
    {
        /// <summary>
        /// 测试消息
        /// </summary>
        testMsg
    }
}
