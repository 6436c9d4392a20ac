// Stand-in for UnityEngine.Object.Instantiate (Unity engine): deep copy of an object tree and its components.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.Events;

namespace UnityEngine
{
    static class Cloner
    {
        static readonly Type[] RectTypes = { typeof(RectTransform) };

        public static Object Clone(Object original, Transform parent, bool worldStays, (Vector3 pos, Quaternion rot)? place)
        {
            if (original == null) throw new ArgumentException("The Object you want to instantiate is null.");
            GameObject srcGo = original as GameObject ?? (original as Component)?.gameObject;
            if (srcGo == null)
            {
                var copy = original.CloneShallow();
                copy.name = original.name + "(Clone)";
                return copy;
            }
            var map = new Dictionary<Object, Object>();
            var pairs = new List<(Component src, Component dst)>();
            var root = CopyTree(srcGo, map, pairs);
            root.name = srcGo.name + "(Clone)";
            foreach (var (src, dst) in pairs) CopyFields(src, dst, map);
            root.transform.SetInScene(true);
            if (parent == null) EngineLoop.AddRoot(root);
            if (parent != null)
            {
                root.transform.parentT = parent;
                parent.children.Add(root.transform);
                root.transform.SetInScene(parent.gameObject.inScene);
                if (worldStays) { root.transform.position = srcGo.transform.position; root.transform.rotation = srcGo.transform.rotation; }
            }
            if (place.HasValue) { root.transform.position = place.Value.pos; root.transform.rotation = place.Value.rot; }
            EngineLoop.Refresh(root);
            return original is GameObject ? root : map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
        {
            var dst = new GameObject(src.name, false, src.transform is RectTransform ? RectTypes : null)
            {
                tag = src.tag, layer = src.layer, IsPlaceholder = src.IsPlaceholder
            };
            dst.SetActiveRaw(src.activeSelf);
            dst.transform.CopyFrom(src.transform);
            map[src] = dst;
            map[src.transform] = dst.transform;
            foreach (var c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObject = dst;
                if (c is Behaviour b) ((Behaviour)copy).isEnabled = b.isEnabled;
                dst.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in src.transform.children)
            {
                if (child.destroyed) continue;
                var cc = CopyTree(child.gameObject, map, pairs);
                cc.transform.parentT = dst.transform;
                dst.transform.children.Add(cc.transform);
            }
            return dst;
        }

        // Member-wise copy of the script's own fields; references into the copied tree point at the copies.
        // Events, delegates and collections/objects made by the new instance's initializers stay the copy's own.
        static void CopyFields(Component src, Component dst, Dictionary<Object, Object> map)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
            for (var t = src.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component) && t != null; t = t.BaseType)
                foreach (var f in t.GetFields(flags))
                {
                    // Every instance field is copied here, private unserialized ones too, whereas
                    // Unity's Instantiate copies only serialized fields and leaves the rest at
                    // their initializer values.
                    if (f.IsInitOnly || typeof(Delegate).IsAssignableFrom(f.FieldType) || typeof(UnityEventBase).IsAssignableFrom(f.FieldType)) continue;
                    var v = f.GetValue(src);
                    if (v is Object o) f.SetValue(dst, Remap(o, map));
                    else if (v == null || v is string || v is Type || f.FieldType.IsValueType) f.SetValue(dst, v);
                    else if (v is Array a && IsPlain(a.GetType().GetElementType()))
                    {
                        var na = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                        for (int i = 0; i < a.Length; i++) na.SetValue(Remap(a.GetValue(i), map), i);
                        f.SetValue(dst, na);
                    }
                    else if (v is IList l && v.GetType().IsGenericType && v.GetType().GetGenericTypeDefinition() == typeof(List<>) && IsPlain(v.GetType().GetGenericArguments()[0]))
                    {
                        var nl = (IList)Activator.CreateInstance(v.GetType());
                        foreach (var x in l) nl.Add(Remap(x, map));
                        f.SetValue(dst, nl);
                    }
                    else if (f.GetValue(dst) == null) f.SetValue(dst, v);
                }
        }
        static bool IsPlain(Type t) => t.IsValueType || t == typeof(string) || typeof(Object).IsAssignableFrom(t);
        static object Remap(object v, Dictionary<Object, Object> map) => v is Object o && map.TryGetValue(o, out var m) ? m : v;
    }
}
