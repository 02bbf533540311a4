/*
 * Lists the screen views: one main screen and four demo screens.
 */
namespace Game
{
    /// <summary>
    /// 消息枚举
    /// </summary>
    public enum ScreenViewEnum
    {
        Main,
        Demo1,
        Demo2,
        Demo3,
        Demo4
    }
}
