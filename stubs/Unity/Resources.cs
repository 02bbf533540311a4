// Stand-in for Unity's Resources: a prefab is built from its window description,
// <StandIn.ResourcesRoot>/<path>.txt; any other asset is a blank one named by the path.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
    public static class Resources
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        // The prefab itself (built once per file); callers Instantiate it. null when there is no such file.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(GameObject))
            {
                var asset = (T)Activator.CreateInstance(typeof(T), true);
                asset.name = Path.GetFileName(path);
                return asset;
            }
            var file = Path.Combine(StandIn.ResourcesRoot, path + ".txt");
            // A cached prefab that has been destroyed is built again from the file. Unity does not
            // let Destroy remove a loaded asset.
            if (!prefabs.TryGetValue(file, out var prefab) || prefab == null)
            {
                if (!File.Exists(file)) return null;
                prefabs[file] = prefab = Build(Path.GetFileName(path), file);
            }
            return (T)(Object)prefab;
        }

        // One node a line: "path/below/root | Type field=value; field=value | Type2"; "#" starts a comment.
        static GameObject Build(string name, string file)
        {
            var root = new GameObject(name);
            var links = new List<Action>();
            var lines = File.ReadAllLines(file);
            for (int n = 0; n < lines.Length; n++)
            {
                var line = lines[n].Trim();
                if (line.Length == 0 || line.StartsWith("#")) continue;
                var where = $"{file}:{n + 1}";
                var parts = line.Split('|').Select(s => s.Trim()).ToArray();
                var node = root.transform;
                var path = parts[0].Split('/');
                foreach (var segment in path.SkipLast(1)) node = node.Find(segment) ?? Child(node, segment);
                var go = Child(node, path[^1]).gameObject;
                foreach (var part in parts.Skip(1))
                {
                    var typeName = part.Split(' ')[0];
                    object target = go;
                    if (typeName != "GameObject")
                    {
                        var type = ComponentType(typeName, where);
                        target = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.GetComponent(type) ?? go.AddComponent(type);
                    }
                    foreach (Match m in Regex.Matches(part.Substring(typeName.Length), @"(\w+)=(.*?)(?:;\s*(?=\w+=)|$)"))
                        Set(target, m.Groups[1].Value, m.Groups[2].Value.Trim().Replace("\\n", "\n"), root, links, where);
                }
            }
            links.ForEach(link => link());
            return root;
        }

        static Transform Child(Transform parent, string name)
        {
            var t = new GameObject(name).transform;
            t.Attach(parent);
            return t;
        }

        // Sets a field or property by name; an Object-typed one takes a node path, resolved once the tree is built.
        static void Set(object target, string member, string value, GameObject root, List<Action> links, string where)
        {
            var prop = target.GetType().GetProperty(member, Members);
            FieldInfo field = null;
            for (var t = target.GetType(); prop == null && field == null && t != null; t = t.BaseType)
                field = t.GetField(member, Members | BindingFlags.DeclaredOnly);
            var type = prop?.PropertyType ?? field?.FieldType ?? throw new InvalidDataException($"{where}: {target.GetType().Name} has no {member}");
            Action<object> assign = v => { if (prop != null) prop.SetValue(target, v); else field.SetValue(target, v); };
            if (!typeof(Object).IsAssignableFrom(type))
                assign(type.IsEnum ? Enum.Parse(type, value) : Convert.ChangeType(value, type, CultureInfo.InvariantCulture));
            else links.Add(() =>
            {
                var node = root.transform.Find(value) ?? throw new InvalidDataException($"{where}: no node {value}");
                assign(type == typeof(GameObject) ? node.gameObject
                    : node.gameObject.GetComponent(type) ?? throw new InvalidDataException($"{where}: no {type.Name} on {value}"));
            });
        }

        // A component type by simple name, from the stand-in first, then from the assemblies that use it.
        static Type ComponentType(string name, string where)
        {
            if (types.TryGetValue(name, out var found)) return found;
            var engine = typeof(Object).Assembly;
            found = AppDomain.CurrentDomain.GetAssemblies()
                .Where(a => a == engine || a.GetReferencedAssemblies().Any(r => r.Name == engine.GetName().Name))
                .OrderBy(a => a != engine)
                .SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.Name == name && typeof(Component).IsAssignableFrom(t));
            return types[name] = found ?? throw new InvalidDataException($"{where}: no component type {name}");
        }
    }
}
