using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.View
{
    /// <summary>
    /// Network modal, open while a request waits for its answer.
    /// </summary>
    [UIAttribute((int)BDFramework.UI.WinEnum.Game_Public_HttpModal_view, "Windows/Word/HttpModalView")]
    public class HttpModalView : BaseView
    {
        public HttpModalView(string path) : base(path)
        {
        }
    }
}
