// UniClipboard here is a stand-in of the system clipboard plug-in: the copied text is only kept in memory.
using UnityEngine;
using UnityEngine.UI;

namespace Game.GameCore
{
    /// <summary>
    /// Marks a window root for screen/safe-area fitting; BaseView already sizes the root.
    /// </summary>
    public class AutoUIResizeComponent : MonoBehaviour
    {
    }

    public static class UIGray
    {
        public static void SetUIGray(Image img)
        {
            img.color = Color.gray;
        }

        public static void Recovery(Image img)
        {
            img.color = Color.white;
        }
    }

    /// <summary>
    /// Clipboard: keeps the last copied text.
    /// </summary>
    public static class UniClipboard
    {
        public static string Text { get; private set; }

        public static void SetText(string text)
        {
            Text = text;
        }
    }
}
