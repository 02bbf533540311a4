/*
 * Consent dialog: agreeing or refusing broadcasts the choice as CLICK_TO_AGREE_XY with "1" or "2"
 * and closes the window, refusing also quits the application, and a link event opens one of two
 * agreement windows.
 */
using System;
using BDFramework.UFlux;
using BDFramework.UI;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model.User;
using Game.GameCore;
using UnityEngine;

namespace Code.Game_hotfix.Module.View
{
    [UI((int)WinEnum.AgreeWindowPage, "Windows/Word/AgreeWindowPage")]
    public class AgreeWindowPageView : BaseView
    {
        public AgreeWindowPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            AddEventListener("CLICK_TO_AGREE", (o) =>
            {
                GameEventManager.DispatchEvent("CLICK_TO_AGREE_XY", "1");
                closeSelf();
            });
            AddEventListener("CLICK_TO_DENY", (o) =>
            {
                GameEventManager.DispatchEvent("CLICK_TO_AGREE_XY", "2");
                closeSelf();
                Application.Quit();
            });
            AddEventListener("CLICK_TO_OPEN_XY", (o) =>
            {
                String type = o.ToString();
                switch (type)
                {
                    case "1":
                        // Codes are swapped here: parameter "1" opens window 2 and "2" opens
                        // window 1, the reverse of UserPageView's mapping; any other value does
                        // nothing.
                        ModuleHelper.showXyWindow(2);
                        break;
                    case "2":
                        ModuleHelper.showXyWindow(1);
                        break;
                }
            });
        }
    }
}
