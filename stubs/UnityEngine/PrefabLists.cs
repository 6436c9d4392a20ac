// Part of the UnityEngine stand-in (Unity engine): what a missing prefab holds as lists of art, read from
// Resources/<path>.json beside it. Each key is a path under the prefab ("" the prefab itself); its last part is made
// "count" times (1 if not given) under every object that the rest of the path names, with the components named in
// "add" and the field or property values in "set" (one value for all copies, or an array of one value per copy; an
// object is given by its path under the prefab).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
    static class PrefabLists
    {
        public static void Build(GameObject root, string file)
        {
            using (var doc = JsonDocument.Parse(File.ReadAllText(file)))
                foreach (var entry in doc.RootElement.EnumerateObject())
                {
                    var parts = entry.Name.Split('/');
                    var parents = new List<Transform> { root.transform };
                    foreach (var part in parts.Take(parts.Length - 1))
                        parents = parents.SelectMany(p => p.children.Any(c => c.name == part) ? p.children.Where(c => c.name == part) : new[] { p.Find(part) }).ToList();
                    var spec = entry.Value;
                    int count = spec.TryGetProperty("count", out var n) ? n.GetInt32() : 1;
                    var types = spec.TryGetProperty("add", out var add) ? add.EnumerateArray().Select(t => FindType(t.GetString())).ToList() : new List<Type>();
                    foreach (var parent in parents)
                        for (int i = 0; i < count; i++)
                        {
                            var go = entry.Name.Length == 0 ? root : new GameObject(parts.Last(), false, new[] { typeof(RectTransform) }) { IsPlaceholder = true };
                            if (go != root) go.transform.SetParent(parent, false);
                            foreach (var type in types) go.AddComponent(type);
                            if (spec.TryGetProperty("set", out var set))
                                foreach (var value in set.EnumerateObject()) Set(root, go, value.Name, value.Value.ValueKind == JsonValueKind.Array ? value.Value[i] : value.Value);
                        }
                }
        }

        static Type FindType(string name) =>
            AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(Component).IsAssignableFrom(t));

        static void Set(GameObject root, GameObject go, string member, JsonElement value)
        {
            foreach (var c in go.components)
            {
                var f = c.GetType().GetField(member);
                if (f != null) { f.SetValue(c, Value(root, value, f.FieldType)); return; }
                var p = c.GetType().GetProperty(member);
                if (p != null && p.CanWrite) { p.SetValue(c, Value(root, value, p.PropertyType)); return; }
            }
        }

        // An object reference is the path of that object under the prefab.
        static object Value(GameObject root, JsonElement value, Type type) =>
            type == typeof(GameObject) ? root.transform.Find(value.GetString()).gameObject : JsonSerializer.Deserialize(value.GetRawText(), type);
    }
}
