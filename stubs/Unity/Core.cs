// Stand-in for the Unity engine's object model (UnityEngine.Object, GameObject, Component, Transform):
// a plain in-memory tree, with Unity's "== null" for destroyed objects and Instantiate's deep copy.
// Destroy takes effect at once.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    public class Object
    {
        [NonSerialized] internal bool destroyed;
        public virtual string name { get; set; }

        static bool Dead(Object o) => o is null || o.destroyed;
        public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        /// <summary>
        /// Plain reference equality. Unity's Equals also treats a destroyed object as equal to
        /// null, as its == does.
        /// </summary>
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        public static T Instantiate<T>(T original) where T : Object => Clone(original, null);
        public static T Instantiate<T>(T original, Transform parent) where T : Object => Clone(original, parent);

        public static void Destroy(Object obj)
        {
            // A Transform is skipped without a message. Unity logs an error and does not destroy
            // it.
            if (obj == null || obj is Transform) return;
            if (obj is GameObject go) { go.transform.Attach(null); Kill(go); }
            else if (obj is Component c) { c.go.comps.Remove(c); c.destroyed = true; }
            else obj.destroyed = true;
        }

        static void Kill(GameObject go)
        {
            go.destroyed = true;
            go.comps.ForEach(c => c.destroyed = true);
            go.transform.kids.ForEach(t => Kill(t.go));
        }

        // Copies the GameObject tree of original with every field of every component, as Unity's serialiser
        // does: references into the copied tree point at the copies; [NonSerialized] fields and UnityEvents
        // keep what the copy's constructor made. Without a parent the copy keeps the original's world position.
        static T Clone<T>(T original, Transform parent) where T : Object
        {
            var root = original as GameObject ?? ((Component)(Object)original).go;
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            var copy = CopyTree(root, map);
            foreach (var (from, to) in map) CopyFields(from, to, map);
            copy.name = root.name + "(Clone)";
            if (parent != null) copy.transform.Attach(parent);
            else copy.transform.localPosition = root.transform.position;
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject from, Dictionary<Object, Object> map)
        {
            var to = new GameObject(from.name);
            map[from] = to;
            foreach (var c in from.comps) map[c] = c is Transform ? to.transform : to.AddComponent(c.GetType());
            foreach (var t in from.transform.kids) CopyTree(t.go, map).transform.Attach(to.transform);
            return to;
        }

        static void CopyFields(Object from, Object to, Dictionary<Object, Object> map)
        {
            const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var type = from.GetType(); type != typeof(object); type = type.BaseType)
                foreach (var f in type.GetFields(all))
                {
                    if (f.IsDefined(typeof(NonSerializedAttribute))) continue;
                    var value = f.GetValue(from);
                    if (value is UnityEventBase) continue;
                    // Private fields without [SerializeField] are copied too, and any other class
                    // instance is shared rather than copied. Unity's Instantiate copies only
                    // serialized fields and gives serializable classes their own copies.
                    f.SetValue(to, value is Object o && map.TryGetValue(o, out var mapped) ? mapped : value);
                }
        }
    }

    public sealed class GameObject : Object
    {
        [NonSerialized] internal readonly List<Component> comps = new List<Component>();
        bool active = true;

        public GameObject(string name)
        {
            this.name = name;
            // Every object gets a RectTransform here, while Unity's constructor adds a plain
            // Transform.
            transform = (Transform)AddComponent(typeof(RectTransform));
        }

        [field: NonSerialized] public Transform transform { get; }
        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.go.activeInHierarchy);
        public void SetActive(bool value) => active = value;

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs here. Unity calls them at once on an added MonoBehaviour
            // when its GameObject is active.
            var c = (Component)Activator.CreateInstance(type, true);
            c.go = this;
            comps.Add(c);
            return c;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component GetComponent(Type type) => comps.FirstOrDefault(type.IsInstanceOfType);
        public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();

        // Components on this object and its descendants that are active in the hierarchy.
        public T[] GetComponentsInChildren<T>()
        {
            var found = new List<T>();
            Collect(found);
            return found.ToArray();
        }

        void Collect<T>(List<T> found)
        {
            if (!activeInHierarchy) return;
            found.AddRange(comps.OfType<T>());
            transform.kids.ForEach(t => t.go.Collect(found));
        }
    }

    public class Component : Object
    {
        [NonSerialized] internal GameObject go;
        public GameObject gameObject => go;
        public Transform transform => go.transform;
        public override string name { get => go.name; set => go.name = value; }
        public T GetComponent<T>() => go.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        public Coroutine StartCoroutine(IEnumerator routine) => StandIn.StartCoroutine(this, routine);
    }

    // A running coroutine: "yield return" of an IEnumerator runs it nested, anything else waits one frame.
    // It ends with its MonoBehaviour.
    public sealed class Coroutine
    {
        readonly MonoBehaviour owner;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            this.owner = owner;
            stack.Push(routine);
        }

        // Runs to the next yield; false once the coroutine is over.
        internal bool Next()
        {
            // Only a destroyed owner ends the run. Unity also stops a MonoBehaviour's coroutines
            // when its GameObject is deactivated.
            while (owner != null && stack.Count > 0)
            {
                var top = stack.Peek();
                if (!top.MoveNext()) stack.Pop();
                else if (top.Current is IEnumerator inner) stack.Push(inner);
                else return true;
            }
            return false;
        }
    }

    // Positions add up along the parents (no rotation or scale in world space).
    public class Transform : Component
    {
        [NonSerialized] internal Transform p;
        [NonSerialized] internal readonly List<Transform> kids = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            get => p == null ? localPosition : p.position + localPosition;
            set => localPosition = p == null ? value : value - p.position;
        }

        public Transform parent { get => p; set => SetParent(value); }
        public int childCount => kids.Count;
        public Transform GetChild(int index) => kids[index];

        public void SetParent(Transform parent)
        {
            var world = position;
            Attach(parent);
            position = world;
        }

        internal void Attach(Transform parent)
        {
            p?.kids.Remove(this);
            p = parent;
            p?.kids.Add(this);
        }

        public void SetAsLastSibling()
        {
            if (p == null) return;
            p.kids.Remove(this);
            p.kids.Add(this);
        }

        // "a/b/c": a direct child per segment, inactive ones included.
        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
                if ((t = t.kids.Find(k => k.name == part)) == null) return null;
            return t;
        }
    }

    // anchoredPosition is the local position's x and y.
    public sealed class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }

        public Vector2 anchoredPosition
        {
            get => localPosition;
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }
}
