namespace Game.demo_EventManager
{
    /// <summary>
    /// 枚举类型
    /// </summary>
    public enum DemoEventEnum
    {
        /// <summary>
        /// Values are explicit, so reordering these members keeps their numbers.
        /// </summary>
        TestEvent1 = 0,
        TestEvent2 = 1,
    }

    /// <summary>
    /// 测试事件接口
    /// </summary>
    public interface IDemoEvent
    {
        void Do();
    }
}
