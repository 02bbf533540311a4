/*
 * Wraps a prefab instance as a UI part with loaded, open and destroyed states. Load instantiates
 * the prefab from Resources, marks it loaded, fills the [TransformPath] fields from the new
 * instance, and only then calls Init, so an Init override can already use those fields. Open and
 * Close switch the root object's active state together with IsOpen. Destroy removes the instance
 * and resets the flags, and Props holds whatever T was last passed to SetProps.
 */
using System;
using System.Reflection;
using BDFramework.UFlux.View.Props;
using UnityEngine;

namespace BDFramework.UFlux
{
    /// <summary>
    /// A UI part built from a prefab. Load instantiates it, binds the [TransformPath] fields, then runs
    /// Init. Built without a path, it takes the path of its [Component] and loads at once.
    /// </summary>
    public class ATComponent<T> : IComponent where T : APropsBase, new()
    {
        private string resPath;

        public ATComponent()
        {
            // Read from the runtime type, so a subclass's [Component] applies; without one nothing
            // loads until Load is called.
            var attr = GetType().GetCustomAttribute<ComponentAttribute>();
            if (attr != null)
            {
                resPath = attr.Path;
                // AsyncLoad calls Load at once, so either branch leaves the component loaded when
                // the constructor returns.
                if (attr.IsAsyncLoad) AsyncLoad(null);
                else Load();
            }
        }

        public ATComponent(string path)
        {
            resPath = path;
        }

        public Transform Transform { get; private set; }
        public bool IsLoad { get; private set; }
        public bool IsOpen { get; private set; }
        public bool IsDestroy { get; private set; }
        public T Props { get; private set; }

        public void Load()
        {
            // For a path with no prefab, Resources.Load returns null and Instantiate throws.
            Transform = GameObject.Instantiate(Resources.Load<GameObject>(resPath)).transform;
            IsLoad = true;
            bindTransformPath();
            Init();
        }

        public void AsyncLoad(Action callback)
        {
            Load();
            if (callback != null) callback();
        }

        /// <summary>
        /// A path with no node is logged and its field stays null.
        /// </summary>
        private void bindTransformPath()
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            // DeclaredOnly on each base type in turn picks up base classes' private fields as
            // well, and lists each field once.
            for (var type = GetType(); type != null; type = type.BaseType)
            {
                foreach (var field in type.GetFields(flags))
                {
                    var attr = field.GetCustomAttribute<TransformPathAttribute>();
                    if (attr == null) continue;
                    var node = Transform.Find(attr.Path);
                    if (node == null)
                    {
                        Debug.LogError(GetType().Name + ": no node " + attr.Path);
                        continue;
                    }
                    // Looked up by the field's type; a node without that component sets the field
                    // to null.
                    field.SetValue(this, node.gameObject.GetComponent(field.FieldType));
                }
            }
        }

        public virtual void Init()
        {
        }

        public virtual void Open(UIMsgData uiMsg = null)
        {
            IsOpen = true;
            Transform.gameObject.SetActive(true);
        }

        public virtual void Close()
        {
            IsOpen = false;
            Transform.gameObject.SetActive(false);
        }

        public virtual void Destroy()
        {
            // Works even if nothing was loaded; the flags are reset either way.
            if (Transform != null) GameObject.Destroy(Transform.gameObject);
            Transform = null;
            IsLoad = false;
            IsOpen = false;
            IsDestroy = true;
        }

        public void SetProps(APropsBase propsBase)
        {
            // The as cast leaves Props null when the given props are not a T.
            Props = propsBase as T;
        }
    }
}
