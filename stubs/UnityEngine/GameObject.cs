// Stand-in for UnityEngine.GameObject (Unity engine): a named node of the object tree holding components.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool inScene;
        bool active = true;
        public Transform transform { get; internal set; }
        public string tag { get; set; } = "Untagged";
        public int layer { get; set; }
        /// <summary>Stub-only: a blank stand-in prefab (or a copy/child of one); Find/GetComponent fill in missing parts.</summary>
        public bool IsPlaceholder { get; set; }

        public GameObject() : this("New Game Object") { }
        public GameObject(string name) : this(name, null) { }
        public GameObject(string name, params Type[] components) : this(name, true, components) { }
        internal GameObject(string name, bool live, Type[] types)
        {
            this.name = name;
            bool rect = types != null && Array.IndexOf(types, typeof(RectTransform)) >= 0;
            transform = rect ? new RectTransform() : new Transform();
            transform.gameObject = this;
            this.components.Add(transform);
            inScene = live;
            if (live) EngineLoop.AddRoot(this);
            if (types != null)
                foreach (var t in types)
                    if (!typeof(Transform).IsAssignableFrom(t)) AddComponent(t);
        }

        public bool activeSelf => active;
        public bool activeInHierarchy => inScene && !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value)
        {
            if (active == value) return;
            active = value;
            EngineLoop.Refresh(this);
        }
        internal void SetActiveRaw(bool value) => active = value;

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public Component AddComponent(Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type))
            {
                if (type == typeof(RectTransform) && !(transform is RectTransform)) transform.BecomeRect();
                return transform;
            }
            if (Conflicts(type)) { Debug.LogError("Can't add component '" + type.Name + "' to " + name + " because it conflicts with an existing one"); return null; }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = this;
            FillSerializedFields(c);
            components.Add(c);
            foreach (RequireComponent rc in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (rc.m_Type0 != null && !rc.m_Type0.IsAbstract && FindComponent(rc.m_Type0) == null) AddComponent(rc.m_Type0);
            EngineLoop.Refresh(this);
            return c;
        }

        // Unity's serializer gives a component's serialized fields of plain [Serializable] classes and
        // lists an instance even when no prefab filled them in.
        static void FillSerializedFields(Component c) => FillFields(c, c.GetType(), c.transform);
        static void FillFields(object c, Type type, Transform at)
        {
            bool blank = at.gameObject.IsPlaceholder;
            for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.DeclaredOnly))
                {
                    var ft = f.FieldType;
                    if (f.IsInitOnly || f.GetValue(c) != null || !(f.IsPublic || f.IsDefined(typeof(SerializeField), false))) continue;
                    bool list = ft.IsGenericType && ft.GetGenericTypeDefinition() == typeof(System.Collections.Generic.List<>);
                    var copies = blank && (list || ft.IsArray) ? Copies(at, f.Name) : null;
                    // A list of art: the objects of the field's name that the prefab holds (see PrefabLists), in order.
                    if (copies != null && copies.Count > 0)
                    {
                        var et = list ? ft.GetGenericArguments()[0] : ft.GetElementType();
                        var items = Array.CreateInstance(et, copies.Count);
                        for (int i = 0; i < copies.Count; i++)
                        {
                            object item = et == typeof(GameObject) ? copies[i].gameObject : typeof(Component).IsAssignableFrom(et) ? (object)copies[i].GetComponent(et) : Activator.CreateInstance(et);
                            if (!(item is Object)) FillFields(item, et, copies[i]);
                            items.SetValue(item, i);
                        }
                        f.SetValue(c, list ? Activator.CreateInstance(ft, items) : items);
                    }
                    else if (list || (ft.IsClass && ft.IsSerializable && !typeof(Object).IsAssignableFrom(ft) && ft != typeof(string)
                                 && !typeof(Delegate).IsAssignableFrom(ft) && !ft.IsArray && ft.GetConstructor(Type.EmptyTypes) != null))
                        f.SetValue(c, Activator.CreateInstance(ft));
                    // A blank prefab's reference to another prefab: named like one (cWidget_X), or a game script (on its own prefab).
                    else if (blank && ft == typeof(GameObject) && f.Name.Length > 1 && f.Name[0] == 'c' && char.IsUpper(f.Name[1]))
                        f.SetValue(c, Resources.Load<GameObject>("GUI/Prefabs/" + f.Name.Substring(1)));
                    else if (blank && ft.Assembly != typeof(GameObject).Assembly && typeof(MonoBehaviour).IsAssignableFrom(ft) && CanMake(ft))
                        f.SetValue(c, Resources.Load<GameObject>("GUI/Prefabs/" + ft.Name).GetComponent(ft));
                    // Its other references (objects and components) are its objects of the field's name, else children made with it.
                    else if (blank && fillDepth < 3 && (ft == typeof(GameObject) || typeof(Component).IsAssignableFrom(ft) && (CanMake(ft) || ft == typeof(RectTransform) || ft == typeof(Transform))))
                    {
                        // fillDepth caps nested fills at three levels, because a child found here
                        // may be filled in turn through Find or GetComponent; deeper references on
                        // blank prefabs stay null.
                        fillDepth++;
                        try { var child = (Copies(at, f.Name)?[0] ?? at.Find(f.Name)).gameObject; f.SetValue(c, ft == typeof(GameObject) ? (object)child : child.GetComponent(ft)); }
                        finally { fillDepth--; }
                    }
                }
        }
        // The first objects of a name beneath a transform (breadth first) with their like-named siblings.
        static List<Transform> Copies(Transform at, string name)
        {
            for (var level = new List<Transform> { at }; level.Count > 0; level = level.SelectMany(t => t.children).ToList())
                foreach (var t in level)
                    if (t != at && t.name == name) return t.parentT.children.FindAll(s => s.name == name && !s.destroyed);
            return null;
        }
        [ThreadStatic] static int fillDepth;

        internal Component FindComponent(Type type)
        {
            foreach (var c in components) if (type.IsInstanceOfType(c) && !c.destroyed) return c;
            return null;
        }
        // Unity holds one component of a [DisallowMultipleComponent] class (e.g. one Graphic) per object.
        bool Conflicts(Type type)
        {
            for (var t = type; t != null; t = t.BaseType)
                if (t.IsDefined(typeof(DisallowMultipleComponent), false) && FindComponent(t) != null) return true;
            return false;
        }
        // A blank prefab's component made on first look-up, where Unity could hold it.
        Component Make(Type type) => IsPlaceholder && CanMake(type) && !Conflicts(type) ? AddComponent(type) : null;
        internal static bool CanMake(Type type) =>
            typeof(Component).IsAssignableFrom(type) && !type.IsAbstract && !type.ContainsGenericParameters && type.GetConstructor(Type.EmptyTypes) != null;

        public Component GetComponent(Type type)
        {
            return FindComponent(type) ?? Make(type);
        }
        public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));
        public T[] GetComponents<T>() { var l = new List<T>(); GetComponents(l); return l.ToArray(); }
        public void GetComponents<T>(List<T> results) { results.Clear(); foreach (var c in components) if (c is T t && !c.destroyed) results.Add(t); }

        public T GetComponentInChildren<T>() => GetComponentInChildren<T>(false);
        public T GetComponentInChildren<T>(bool includeInactive) => (T)(object)GetComponentInChildren(typeof(T), includeInactive);
        public Component GetComponentInChildren(Type type, bool includeInactive)
        {
            foreach (var t in transform.Walk())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy && t.gameObject.inScene) continue;
                var c = t.gameObject.FindComponent(type);
                if (c != null) return c;
            }
            // If no object in the tree holds the type, a placeholder gets the component added to
            // itself, not to a child, where Unity would return null.
            return Make(type);
        }
        public T[] GetComponentsInChildren<T>() => GetComponentsInChildren<T>(false);
        public T[] GetComponentsInChildren<T>(bool includeInactive) { var l = new List<T>(); GetComponentsInChildren(includeInactive, l); return l.ToArray(); }
        public void GetComponentsInChildren<T>(bool includeInactive, List<T> results)
        {
            results.Clear();
            foreach (var t in transform.Walk())
            {
                if (!includeInactive && !t.gameObject.activeInHierarchy && t.gameObject.inScene) continue;
                foreach (var c in t.gameObject.components) if (c is T x && !c.destroyed) results.Add(x);
            }
        }
        public T GetComponentInParent<T>() => (T)(object)GetComponentInParent(typeof(T));
        public Component GetComponentInParent(Type type)
        {
            // Every parent is searched whether it is active or not, while Unity's
            // GetComponentInParent skips inactive objects unless includeInactive is true.
            for (var t = transform; t != null; t = t.parent)
            {
                var c = t.gameObject.FindComponent(type);
                if (c != null) return c;
            }
            return null;
        }
        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool found = false;
            foreach (var c in components.ToArray())
                if (c is MonoBehaviour mb && !c.destroyed) found |= Reflect.CallMessage(mb, methodName, value);
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver! (" + name + ")");
        }
        public void BroadcastMessage(string methodName, SendMessageOptions options) => BroadcastMessage(methodName, null, options);
        public void BroadcastMessage(string methodName, object parameter, SendMessageOptions options)
        {
            bool found = false;
            foreach (var t in new List<Transform>(transform.Walk()))
            {
                if (!t.gameObject.activeInHierarchy) continue;
                foreach (var c in t.gameObject.components.ToArray())
                    if (c is MonoBehaviour mb && !c.destroyed) found |= Reflect.CallMessage(mb, methodName, parameter);
            }
            if (!found && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("BroadcastMessage " + methodName + " has no receiver! (" + name + ")");
        }

        /// <summary>Finds an active object by name (or by path "a/b") among the live roots.</summary>
        public static GameObject Find(string name)
        {
            if (name == null) return null;
            if (name.Contains("/"))
            {
                var parts = name.TrimStart('/').Split(new[] { '/' }, 2);
                foreach (var root in EngineLoop.Roots)
                {
                    if (root.name != parts[0] || !root.activeInHierarchy) continue;
                    var t = parts.Length == 1 ? root.transform : root.transform.Find(parts[1]);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
                return null;
            }
            foreach (var root in EngineLoop.Roots)
                foreach (var t in root.transform.Walk())
                    if (t.gameObject.name == name && t.gameObject.activeInHierarchy) return t.gameObject;
            return null;
        }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        /// <summary>
        /// Only one required type is held, while Unity's RequireComponent also has constructors
        /// that take two or three types.
        /// </summary>
        public Type m_Type0;
        public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
    }
}
