/*
 * Shows one of two text entries from the config model, entry 1 for type 1 and entry 2 for any
 * other type. It resizes the scroll content to fit the text on the next fixed update.
 */
using BDFramework.UFlux;
using Code.Game_hotfix.GameLib;
using Code.Game_hotfix.Module.Model;
using UnityEngine;
using UnityEngine.UI;

namespace Code.Game_hotfix.Module.View
{
    [UIAttribute((int)BDFramework.UI.WinEnum.YXPage, "Windows/Word/YXPage")]
    public class YXPageView : BaseView
    {
        [TransformPath("bigbg/title")] public Text title;

        [TransformPath("bigbg/ScrollView/Viewport/Content/desc")]
        public Text desc;

        [TransformPath("bigbg/ScrollView/Viewport/Content")]
        public RectTransform content;

        private bool isInitSize;

        public YXPageView(string path) : base(path)
        {
        }

        public override void Init()
        {
            base.Init();
            AddEventListener("CLICK_TO_CLOSE_XY_WINDOW", o => { closeSelf(); });
        }

        public void show(int type)
        {
            ConfigXyVo vo = null;
            if (type == 1)
                vo = BaseModel<ConfigXyModel>.getInstance().datas[1];
            else
                vo = BaseModel<ConfigXyModel>.getInstance().datas[2];

            title.text = vo.name;
            desc.text = vo.context;
            // The resize is deferred so the text's size is read on a later FixedUpdate, after
            // layout has had a chance to update it for the new text.
            isInitSize = true;
        }


        public override void FixedUpdate()
        {
            if (isInitSize)
            {
                // Sets the content width to 0 and its height to the text height plus 10, so text
                // 500 high gives 510; clearing the flag makes this run once per show.
                content.sizeDelta = new Vector2(0, desc.rectTransform().sizeDelta.y + 10);
                isInitSize = false;
            }
        }
    }
}
