/*
 * Declares a props collection that reports its count, visits entries through a callback, and
 * exposes new, removed and changed entries, with a call to clear the change data.
 */
using System;
using BDFramework.UFlux.View.Props;

namespace BDFramework.UFlux.Collections
{
    public interface IPropsList
    {
        int Count { get; }

        void Foreach(Action<int, APropsBase> action);

        /// <summary>
        /// 是否有新元素
        /// </summary>
        bool IsChanged { get; }

        APropsBase[] GetNewDatas();

        APropsBase[] GetRemovedDatas();

        APropsBase[] GetChangedDatas();

        void ClearChangedData();
    }
}
