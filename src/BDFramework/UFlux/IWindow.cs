/*
 * Window contract: an AStatusListener state, messaging, a parent link set through SetParent, open,
 * focus and close, and sub-windows registered and then looked up by type.
 */
using BDFramework.DataListener;

namespace BDFramework.UFlux
{
    public interface IWindow
    {
        AStatusListener State { get; }

        void SendMessage(UIMsgData uiMsg);

        void SetParent(IWindow window);

        IWindow Parent { get; }

        void Open(UIMsgData uiMsg = null);

        void OnFocus();

        void Close();

        void RegisterSubWindow(IWindow subwin);

        T GetSubWindow<T>() where T : class;
    }
}
