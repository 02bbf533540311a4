/*
 * Declares the controller contract of init, show, hide and close calls.
 */
using BDFramework.UFlux.View.Props;

namespace Code.Game_hotfix.GameLib
{
    /// <summary>
    /// Controller基类
    /// </summary>
    public interface IController
    {
        void show();
        void hide();
        void close();
        void init();
    }
}
