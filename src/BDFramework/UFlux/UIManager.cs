/*
 * Keeps one lazily built UIManager whose Init creates a UIRoot node with one child per layer and
 * maps each [UI] type's IntTag to its class. A window then goes through LoadWindow, ShowWindow and
 * CloseWindow by the integer value of its enum id, and UnLoadWindow closes it, destroys it and
 * forgets it. A loaded window stays parented under a layer node, so Windows derives its order from
 * that hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using BDFramework.Mgr;
using UnityEngine;

namespace BDFramework.UFlux
{
    /// <summary>
    /// Window manager: registers every [UI] class by id, loads a window under the Bottom layer closed,
    /// and opens, closes or unloads it by id. An unloaded window is built afresh by the next load.
    /// </summary>
    public class UIManager
    {
        private static UIManager inst;

        public static UIManager Inst
        {
            get
            {
                // Init runs once, inside the first Inst access, so the layers exist before any
                // window is loaded.
                if (inst == null)
                {
                    inst = new UIManager();
                    inst.Init();
                }
                return inst;
            }
        }

        private readonly Dictionary<int, ClassData> classes = new Dictionary<int, ClassData>();
        private readonly Dictionary<int, AWindow> windows = new Dictionary<int, AWindow>();
        private Transform[] layers;

        /// <summary>
        /// Loaded windows from bottom to top: by layer, then in the order they were shown.
        /// </summary>
        public List<AWindow> Windows
        {
            get
            {
                var list = new List<AWindow>();
                // Scans every layer child against every loaded window, so children that are not
                // window roots are skipped.
                foreach (var layer in layers)
                {
                    for (int i = 0; i < layer.childCount; i++)
                    {
                        foreach (var win in windows.Values)
                        {
                            if (win.Transform == layer.GetChild(i)) list.Add(win);
                        }
                    }
                }
                return list;
            }
        }

        /// <summary>
        /// Builds UIRoot with one node per layer and registers the [UI] classes.
        /// </summary>
        public void Init()
        {
            var root = new GameObject("UIRoot").transform;
            layers = new Transform[3];
            for (int i = 0; i < layers.Length; i++)
            {
                // Each layer node is named after the UILayer value with index i, so
                // layers[(int)layer] picks the layer's node.
                layers[i] = new GameObject(((UILayer) i).ToString()).transform;
                layers[i].SetParent(root);
            }
            foreach (var type in typeof(UIManager).Assembly.GetTypes())
            {
                // Passing false ignores inherited attributes, so a subclass of a [UI] class is
                // registered only under its own attribute; a repeated IntTag keeps the last type
                // scanned.
                var attr = type.GetCustomAttribute<UIAttribute>(false);
                if (attr != null) classes[attr.IntTag] = new ClassData {Attribute = attr, Type = type};
            }
        }

        public void LoadWindow(Enum uiIndex)
        {
            int id = Convert.ToInt32(uiIndex);
            ClassData data;
            if (windows.ContainsKey(id) || !classes.TryGetValue(id, out data))
            {
                Debug.LogError("LoadWindow: loaded already or no window " + uiIndex);
                return;
            }
            // The window type needs a constructor taking the resource path string.
            var win = (AWindow) Activator.CreateInstance(data.Type, ((UIAttribute) data.Attribute).ResourcePath);
            win.Load();
            win.Transform.SetParent(layers[(int) UILayer.Bottom]);
            // The window starts inactive; it becomes visible only through ShowWindow and Open.
            win.Transform.gameObject.SetActive(false);
            windows[id] = win;
        }

        public void ShowWindow(Enum uiIndex, UIMsgData uiMsg, bool resetMask, UILayer layer, bool isAddToHistory)
        {
            var win = GetWindow(Convert.ToInt32(uiIndex)) as AWindow;
            if (win == null || win.IsOpen)
            {
                Debug.Log("ShowWindow: not loaded or open already " + uiIndex);
                return;
            }
            win.Transform.SetParent(layers[(int) layer]);
            // Moving the window to last sibling puts it on top of its layer and last in Windows.
            win.Transform.SetAsLastSibling();
            win.Open(uiMsg);
        }

        public void CloseWindow(Enum uiIndex)
        {
            var win = GetWindow(Convert.ToInt32(uiIndex)) as AWindow;
            if (win != null && win.IsOpen) win.Close();
        }

        public void UnLoadWindow(Enum uiIndex)
        {
            int id = Convert.ToInt32(uiIndex);
            var win = GetWindow(id) as AWindow;
            if (win == null) return;
            // Closing first gives an open window its Close before Destroy; then removing the id
            // lets LoadWindow build it again.
            CloseWindow(uiIndex);
            win.Destroy();
            windows.Remove(id);
        }

        /// <summary>
        /// Null while the window is not loaded.
        /// </summary>
        public IWindow GetWindow(int uiIndex)
        {
            AWindow win;
            return windows.TryGetValue(uiIndex, out win) ? win : null;
        }
    }
}
