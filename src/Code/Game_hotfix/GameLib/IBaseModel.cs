/*
 * Declares the model contract: registering string-keyed data listeners, applying command data
 * received as LitJson JsonData, and initialising the model and its data objects.
 */
using LitJson;

namespace Code.Game_hotfix.GameLib
{
    /// <summary>
    /// model 基类 可拓展
    /// </summary>
    public interface IBaseModel
    {
        void initDataListener();
        void setDataListen(string listenKey, bool isBothOnBeforeListen = false, bool isBothOnAfterListen = false);
        void updateCommandData(JsonData obj);
        void initDataVo();
        void init();
    }
}
