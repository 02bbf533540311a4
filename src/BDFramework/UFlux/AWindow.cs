/*
 * Adds what a window needs on top of a component: a status listener, a parent link and a list of
 * sub windows. RegisterSubWindow stores the child and points its parent back here, and
 * GetSubWindow returns the first registered child of the requested type, or null.
 */
using System.Collections.Generic;
using BDFramework.DataListener;
using BDFramework.UFlux.View.Props;

namespace BDFramework.UFlux
{
    /// <summary>
    /// A window: a component that UIManager loads by its [UI] path and opens on a layer.
    /// </summary>
    public class AWindow : ATComponent<APropsBase>, IWindow
    {
        private readonly List<IWindow> subWindows = new List<IWindow>();

        /// <summary>
        /// The path constructor of the base loads nothing, so loading is left to the caller.
        /// </summary>
        public AWindow(string path) : base(path)
        {
            State = new AStatusListener();
        }

        public AStatusListener State { get; private set; }
        public IWindow Parent { get; private set; }

        public virtual void SendMessage(UIMsgData uiMsg)
        {
        }

        public void SetParent(IWindow window)
        {
            Parent = window;
        }

        public virtual void OnFocus()
        {
        }

        public void RegisterSubWindow(IWindow subwin)
        {
            subWindows.Add(subwin);
            subwin.SetParent(this);
        }

        public T GetSubWindow<T>() where T : class
        {
            foreach (var win in subWindows)
            {
                // When several children match, the one registered first is returned.
                if (win is T) return win as T;
            }
            return null;
        }
    }
}
