/*
 * UI component contract: its Transform, load, open and destroy state flags, direct or
 * callback-based loading, init, open with an optional UIMsgData, close, destroy and props updates
 * through APropsBase.
 */
using System;
using UnityEngine;
using BDFramework.UFlux.View.Props;

namespace BDFramework.UFlux
{
    public interface IComponent
    {
        Transform Transform { get; }

        bool IsLoad { get; }

        bool IsOpen { get; }

        bool IsDestroy { get; }

        void Load();

        void AsyncLoad(Action callback);

        void Init();

        void Open(UIMsgData uiMsg = null);

        void Close();

        void Destroy();

        void SetProps(APropsBase propsBase);
    }
}
