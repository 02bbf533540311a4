using System;
using BDFramework.Mgr;

namespace BDFramework.UFlux
{
    /// <summary>
    /// Registers a window class with UIManager under its id; the path is its prefab under Resources.
    /// </summary>
    public class UIAttribute : ManagerAttribute
    {
        public string ResourcePath { get; private set; }

        public UIAttribute(int intTag, string resourcePath) : base(intTag)
        {
            ResourcePath = resourcePath;
        }
    }

    /// <summary>
    /// Prefab of a component that loads itself on construction unless isAsyncLoad.
    /// </summary>
    public class ComponentAttribute : Attribute
    {
        public string Path { get; private set; }
        public bool IsAsyncLoad { get; private set; }

        public ComponentAttribute(string path, bool isAsyncLoad)
        {
            Path = path;
            IsAsyncLoad = isAsyncLoad;
        }
    }

    /// <summary>
    /// Binds a field to the component of its type on the node at this path below the window root.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TransformPathAttribute : Attribute
    {
        public string Path { get; private set; }

        public TransformPathAttribute(string path)
        {
            Path = path;
        }
    }

    /// <summary>
    /// Message handed to a window when it opens.
    /// </summary>
    public class UIMsgData
    {
    }
}
