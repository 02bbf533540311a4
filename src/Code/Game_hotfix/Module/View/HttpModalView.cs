using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.View
{
    /// <summary>
    /// Network modal, open while a request waits for its answer.
    /// </summary>
    [UIAttribute(99900002, "Windows/Word/HttpModalView")]
    public class HttpModalView : BaseView
    {
        public HttpModalView(string path) : base(path)
        {
        }
    }
}
