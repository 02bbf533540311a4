/*
 * Single-method contract for delivering a UIMsgData to a receiver.
 */
namespace BDFramework.UFlux
{
    public interface IUIMessage
    {
        void SendMessage(UIMsgData uiMsg);
    }
}
