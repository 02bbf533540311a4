/*
 * Bottom navigation bar with four buttons. Its click event carries a key from "1" to "4", and each
 * key opens one module. Init also records a vertical gap between two marked transforms in the
 * static HeightGap, where other code can read it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Game.GameCore;
using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;
using BDFramework.UI;

namespace Code.Game_hotfix.Module.View
{
    [UIAttribute((int)WinEnum.BOTTOM_VIEW, "Windows/Word/BottomPage")]
    public class BottomView : BaseView
    {
        [TransformPath("top_seat")]
        private Image top_seat;
        [TransformPath("bottom")]
        private RectTransform bottom;


        [TransformPath("bottom/btn_1")]
        private GameButton btn1;
        [TransformPath("bottom/btn_2")]
        private GameButton btn2;
        [TransformPath("bottom/btn_3")]
        private GameButton btn3;
        [TransformPath("bottom/btn_4")]
        private GameButton btn4;
        List<GameButton> btnItems = new List<GameButton>();
        /// <summary>
        /// Shared by every instance and overwritten each time initView runs; it stays 0 until then.
        /// </summary>
        public static float HeightGap = 0;
        public BottomView(string path) : base(path)
        {

        }
        private void test()
        {

        }
        void initEvent()
        {
            // The key arrives as the event object and is compared by its ToString(); any key
            // outside "1" to "4" falls through the switch and opens nothing.
            AddEventListener(BottomEvt.CLICK_BOTTOM_BUTTON, o => {
                string key = o.ToString();
                switch (key)
                {
                    case "1":
                        ModuleManager.OpenModule(WinEnum.MAIN_PAGE);
                        break;
                    case "2":
                        ModuleManager.OpenModule(WinEnum.EIBBINGHASTEACHERController);
                        break;
                    case "3":
                        ModuleManager.OpenModule(WinEnum.MyWordPageController);
                        break;
                    case "4":
                        ModuleManager.OpenModule(WinEnum.UserPageController);
                        break;
                }
            });
        }

        public void initView()
        {
            btnItems.Add(btn1);
            btnItems.Add(btn2);
            btnItems.Add(btn3);
            btnItems.Add(btn4);

            //为IPhone X 进行资源适配：
            Debug.Log("height");
            Debug.LogError(top_seat.transform.position - bottom.transform.position);
            // World-space y of top_seat minus that of bottom, less the configured base height; for
            // example, top_seat at y 12 and bottom at y 2 with BASE_HEIGHT 8 give a HeightGap of
            // 2.
            HeightGap = (top_seat.transform.position - bottom.transform.position).y - GameConfig.BASE_HEIGHT;
        }

        public override void Init()
        {
            base.Init();
            initEvent();
            initView();

        }
    }
}
