// Stub-only frame loop (stands in for the Unity player loop): roots, life cycle, Update/coroutines/Invoke, Destroy.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class EngineLoop
    {
        static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<(Object obj, float time)> pendingDestroy = new List<(Object, float)>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeItem> invokes = new List<InvokeItem>();

        /// <summary>Raised every frame after Update and coroutines, before LateUpdate (UniRx/DOTween stand-ins hook here).</summary>
        public static event Action LateTick;
        /// <summary>Raised by Reset() after all objects are gone, so other stand-ins can clear their state.</summary>
        public static event Action Resetting;

        public static IEnumerable<GameObject> Roots => roots.ToArray();

        internal static void AddRoot(GameObject go) { if (!roots.Contains(go)) roots.Add(go); }
        internal static void RemoveRoot(GameObject go) => roots.Remove(go);

        /// <summary>Brings the scripts under <paramref name="go"/> in line with their object's activation: Awake, OnEnable, OnDisable.</summary>
        internal static void Refresh(GameObject go)
        {
            if (go == null) return;
            foreach (var t in new List<Transform>(go.transform.Walk()))
            {
                var o = t.gameObject;
                foreach (var c in o.components.ToArray())
                {
                    if (!(c is MonoBehaviour mb) || mb.destroyed || o.destroyed) continue;
                    bool active = o.activeInHierarchy;
                    if (active && !mb.awoken)
                    {
                        mb.awoken = true;
                        behaviours.Add(mb);
                        Reflect.Call(mb, "Awake");
                    }
                    if (mb.destroyed) continue;
                    active = o.activeInHierarchy;
                    if (active && mb.enabled && !mb.onEnabled)
                    {
                        mb.onEnabled = true;
                        Reflect.Call(mb, "OnEnable");
                    }
                    else if ((!active || !mb.enabled) && mb.onEnabled)
                    {
                        mb.onEnabled = false;
                        Reflect.Call(mb, "OnDisable");
                    }
                    if (!o.activeInHierarchy && mb.awoken) StopCoroutines(mb);
                }
            }
        }

        static void StopCoroutines(MonoBehaviour mb)
        {
            foreach (var c in coroutines.ToArray()) if (c.owner == mb) c.Stop();
        }

        /// <summary>Runs one frame.</summary>
        public static void Tick(float deltaTime)
        {
            FlushDestroys();  // asked for between frames (the user's input): that frame has ended
            Time.Advance(deltaTime);
            Input.NextFrame();
            // Only Start, Update and LateUpdate run here; FixedUpdate, OnGUI and the rendering
            // callbacks, which Unity also calls during a frame, are never called.
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.onEnabled && !mb.started)
                {
                    mb.started = true;
                    if (Reflect.Call(mb, "Start") is IEnumerator e && mb.onEnabled) mb.StartCoroutine(e);
                }
            RunInvokes();
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.onEnabled && mb.started) Reflect.Call(mb, "Update");
            foreach (var c in coroutines.ToArray()) if (!c.WaitsForEndOfFrame && c.Ready) c.Step();
            LateTick?.Invoke();
            foreach (var mb in behaviours.ToArray())
                if (!mb.destroyed && mb.onEnabled && mb.started) Reflect.Call(mb, "LateUpdate");
            foreach (var c in coroutines.ToArray()) if (c.WaitsForEndOfFrame) c.Step();
            FlushDestroys();
        }

        static void FlushDestroys()
        {
            foreach (var p in pendingDestroy.ToArray())
                if (p.time <= Time.time) { pendingDestroy.Remove(p); DestroyNow(p.obj); }
        }

        static void RunInvokes()
        {
            foreach (var i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (i.time > Time.time || !invokes.Contains(i)) continue;
                if (i.rate >= 0) i.time += Math.Max(i.rate, 0.0001f); else invokes.Remove(i);
                var m = Reflect.Find(i.owner.GetType(), i.method, 0);
                if (m != null) Reflect.Invoke(m, i.owner, null);
                else Debug.LogError("Trying to Invoke method: " + i.owner.GetType().Name + "." + i.method + " couldn't be called.");
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float time, float rate) =>
            invokes.Add(new InvokeItem { owner = owner, method = method, time = Time.time + time, rate = rate });

        internal static void ScheduleDestroy(Object obj, float t) => pendingDestroy.Add((obj, Time.time + t));

        internal static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            switch (obj)
            {
                case GameObject go:
                    var all = new List<Transform>(go.transform.Walk());
                    var scripts = new List<MonoBehaviour>();
                    foreach (var t in all) foreach (var c in t.gameObject.components) if (c is MonoBehaviour mb) scripts.Add(mb);
                    foreach (var mb in scripts) Disable(mb);
                    foreach (var mb in scripts) Kill(mb);
                    if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
                    roots.Remove(go);
                    foreach (var t in all) { t.gameObject.destroyed = true; foreach (var c in t.gameObject.components) c.destroyed = true; }
                    break;
                case Transform _:
                    Debug.LogError("Destroying the transform component is not allowed.");
                    break;
                case Component comp:
                    if (comp is MonoBehaviour m) { Disable(m); Kill(m); }
                    comp.gameObject?.components.Remove(comp);
                    comp.destroyed = true;
                    break;
                default:
                    obj.destroyed = true;
                    break;
            }
        }
        static void Disable(MonoBehaviour mb)
        {
            StopCoroutines(mb);
            if (!mb.onEnabled) return;
            mb.onEnabled = false;
            Reflect.Call(mb, "OnDisable");
        }
        static void Kill(MonoBehaviour mb)
        {
            if (mb.destroyed) return;
            invokes.RemoveAll(i => i.owner == mb);
            behaviours.Remove(mb);
            if (mb.awoken) Reflect.Call(mb, "OnDestroy");
            mb.destroyed = true;
        }

        /// <summary>Destroys every live object and clears all engine state (tests use it between cases).</summary>
        public static void Reset()
        {
            foreach (var r in roots.ToArray()) DestroyNow(r);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear();
            Time.ResetClock();
            Input.ResetKeys();
            Resources.ClearCache();
            PlayerPrefs.Unload();
            Application.ResetState();
            Resetting?.Invoke();
        }

        internal sealed class InvokeItem { public MonoBehaviour owner; public string method; public float time, rate; }
    }
}
