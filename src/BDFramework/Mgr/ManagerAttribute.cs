using System;

namespace BDFramework.Mgr
{
    /// <summary>
    /// Marks a class for a manager; IntTag is the key the manager registers it under.
    /// </summary>
    public class ManagerAttribute : Attribute
    {
        public int IntTag { get; private set; }

        public ManagerAttribute(int intTag = -1)
        {
            IntTag = intTag;
        }
    }

    /// <summary>
    /// One registered class: its attribute and its type.
    /// </summary>
    public class ClassData
    {
        public ManagerAttribute Attribute;
        public Type Type;
    }
}
