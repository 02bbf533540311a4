// Stand-in for the SuperScrollView plug-in's list view: no virtualisation, every item is built.
// Item templates are the children of <list>/Viewport/Content; a new item is a clone of one, named
// "<template>(<index>)" and placed under the same Content.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace SuperScrollView
{
    public class LoopListViewItem2 : MonoBehaviour { }

    public class LoopListView2 : MonoBehaviour
    {
        [NonSerialized] Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex;
        [NonSerialized] readonly List<LoopListViewItem2> shown = new List<LoopListViewItem2>();
        [NonSerialized] int count;

        Transform Content => transform.Find("Viewport/Content");

        public void InitListView(int itemTotalCount, Func<LoopListView2, int, LoopListViewItem2> onGetItemByIndex)
        {
            this.onGetItemByIndex = onGetItemByIndex;
            SetListItemCount(itemTotalCount);
        }

        public void SetListItemCount(int itemCount, bool resetPos = true)
        {
            count = itemCount;
            RefreshAllShownItem();
        }

        // Drops the shown items and asks the callback again for every index.
        public void RefreshAllShownItem()
        {
            shown.ForEach(item => Destroy(item?.gameObject));
            shown.Clear();
            for (int i = 0; i < count; i++) shown.Add(onGetItemByIndex(this, i));
        }

        public LoopListViewItem2 NewListViewItem(string itemPrefabName)
        {
            var template = Content.Find(itemPrefabName);
            if (template == null) return null;
            var go = Instantiate(template.gameObject, Content);
            go.name = $"{itemPrefabName}({shown.Count})";
            go.SetActive(true);
            return go.GetComponent<LoopListViewItem2>() ?? go.AddComponent<LoopListViewItem2>();
        }
    }
}
