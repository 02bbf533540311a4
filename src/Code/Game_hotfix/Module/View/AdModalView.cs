/*
 * Registers an otherwise empty window under its window id and prefab path; Init only runs the base
 * setup.
 */
using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;

namespace Code.Game_hotfix.Module.View
{
    [UIAttribute((int)BDFramework.UI.WinEnum.Game_Public_ADMODAL_VIEW, "Windows/Word/AdModalView")]
    public class AdModalView : BaseView
    {
        public AdModalView(string path) : base(path)
        {
        }
        public override void Init()
        {
            base.Init();
        }
    }
}
