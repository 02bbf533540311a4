using System;
using System.Collections.Generic;
using SuperScrollView;
using UnityEngine;

namespace Game.Library.GDynamicScroll
{
    /// <summary>
    /// Holds a list's data and fills mLoopListView from it; each item is asked of the current
    /// OnGetItemByIndexCbFunc, which callers may swap after init.
    /// </summary>
    public class GDynamicScroll : MonoBehaviour
    {
        public LoopListView2 mLoopListView;
        public Func<LoopListView2, int, LoopListViewItem2> OnGetItemByIndexCbFunc;
        private List<GDynamicScrollData> datas = new List<GDynamicScrollData>();

        public void setInitDatas(List<GDynamicScrollData> list)
        {
            datas = list;
        }

        public GDynamicScrollData getDGScrollData(int index)
        {
            return datas[index];
        }

        public void init()
        {
            mLoopListView.InitListView(datas.Count, (view, index) => OnGetItemByIndexCbFunc(view, index));
        }
    }

    public class GDynamicScrollData
    {
        public string simple_flag_1;
    }
}
