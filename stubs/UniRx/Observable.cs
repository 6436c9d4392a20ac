// Stand-in for UniRx's Observable factories and operators, MainThreadDispatcher and AddTo: time and frame work runs on EngineLoop.LateTick.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace UniRx
{
    // Per-frame work of the stand-ins: posted actions run once, steps run every frame until they return false.
    public static class FrameLoop
    {
        static readonly Queue<Action> posted = new Queue<Action>();
        static readonly List<Func<bool>> added = new List<Func<bool>>();
        static readonly List<Func<bool>> steps = new List<Func<bool>>();

        static FrameLoop()
        {
            EngineLoop.LateTick += Run;
            EngineLoop.Resetting += () => { lock (posted) posted.Clear(); lock (added) added.Clear(); steps.Clear(); };
        }

        public static void Post(Action action) { lock (posted) posted.Enqueue(action); }
        public static void AddStep(Func<bool> step) { lock (added) added.Add(step); }

        // Runs the action in a later frame than the current one (as device kits call back).
        public static void NextFrame(Action action)
        {
            int frame = Time.frameCount;
            AddStep(() => { if (Time.frameCount <= frame) return true; action(); return false; });
        }

        static void Run()
        {
            while (true)
            {
                Action a;
                lock (posted) { if (posted.Count == 0) break; a = posted.Dequeue(); }
                try { a(); } catch (Exception e) { Debug.LogException(e); }
            }
            lock (added) { steps.AddRange(added); added.Clear(); }
            for (int i = 0; i < steps.Count; i++)
            {
                bool keep;
                try { keep = steps[i](); } catch (Exception e) { Debug.LogException(e); keep = false; }
                if (!keep) steps[i] = null;
            }
            steps.RemoveAll(s => s == null);
        }
    }

    public static class MainThreadDispatcher
    {
        public static void Post(Action<object> action, object state) { FrameLoop.Post(() => action(state)); }

        // Runs a coroutine on a hidden host object (made again if a reset destroyed it).
        static CoroutineHost host;
        internal static CoroutineHost Host
        {
            get
            {
                if (host == null)
                {
                    var go = new GameObject("MainThreadDispatcher");
                    UnityEngine.Object.DontDestroyOnLoad(go);
                    host = go.AddComponent<CoroutineHost>();
                }
                return host;
            }
        }
    }

    public class CoroutineHost : MonoBehaviour { }

    // Disposes what was added to it when its GameObject is destroyed.
    public class ObservableDestroyTrigger : MonoBehaviour
    {
        internal readonly CompositeDisposable disposables = new CompositeDisposable();
        void OnDestroy() { disposables.Dispose(); }
    }

    public static class DisposableExtensions
    {
        public static T AddTo<T>(this T disposable, ICollection<IDisposable> container) where T : IDisposable
        {
            container.Add(disposable);
            return disposable;
        }
        public static T AddTo<T>(this T disposable, Component component) where T : IDisposable
        {
            if (component == null) { disposable.Dispose(); return disposable; }
            return disposable.AddTo(component.gameObject);
        }
        public static T AddTo<T>(this T disposable, GameObject gameObject) where T : IDisposable
        {
            if (gameObject == null) { disposable.Dispose(); return disposable; }
            var trigger = gameObject.GetComponent<ObservableDestroyTrigger>();
            if (trigger == null) trigger = gameObject.AddComponent<ObservableDestroyTrigger>();
            trigger.disposables.Add(disposable);
            return disposable;
        }
    }

    public static class ObserverExtensions
    {
        public static IDisposable Subscribe<T>(this IObservable<T> source) { return source.Subscribe(new AnonymousObserver<T>(null)); }
        public static IDisposable Subscribe<T>(this IObservable<T> source, Action<T> onNext) { return source.Subscribe(new AnonymousObserver<T>(onNext)); }
        public static IDisposable SubscribeWithState<T, TState>(this IObservable<T> source, TState state, Action<T, TState> onNext)
        {
            return source.Subscribe(new AnonymousObserver<T>(x => onNext(x, state)));
        }
    }

    public static class Observable
    {
        public static IObservable<T> Create<T>(Func<IObserver<T>, IDisposable> subscribe) { return new AnonymousObservable<T>(subscribe); }

        // Passes each value on to the observer's OnNext through 'next'; errors and completion go straight on.
        static IObservable<R> Pipe<T, R>(IObservable<T> source, Action<IObserver<R>, T> next)
        {
            // A predicate, selector or action that throws is not turned into OnError here. The
            // exception goes back out of the source's OnNext, whereas UniRx's Where, Select and Do
            // send it to the observer's OnError.
            return Create<R>(o => source.Subscribe(new AnonymousObserver<T>(x => next(o, x), o.OnError, o.OnCompleted)));
        }

        public static IObservable<T> Empty<T>() { return Create<T>(o => { o.OnCompleted(); return Disposable.Empty; }); }

        // A step run every frame until disposed or until it returns false.
        static IDisposable EveryFrame(Func<bool> step)
        {
            bool disposed = false;
            FrameLoop.AddStep(() => !disposed && step());
            return Disposable.Create(() => disposed = true);
        }

        public static IObservable<long> EveryUpdate()
        {
            return Create<long>(o => { long n = 0; return EveryFrame(() => { o.OnNext(n++); return true; }); });
        }

        // Game time (Time.time), so it follows Time.timeScale.
        public static IObservable<long> Timer(TimeSpan dueTime)
        {
            return Create<long>(o =>
            {
                float due = Time.time + (float)dueTime.TotalSeconds;
                return EveryFrame(() =>
                {
                    if (Time.time < due) return true;
                    o.OnNext(0); o.OnCompleted();
                    return false;
                });
            });
        }

        public static IObservable<long> Timer(TimeSpan dueTime, TimeSpan period)
        {
            return Create<long>(o =>
            {
                float next = Time.time + (float)dueTime.TotalSeconds, step = Math.Max((float)period.TotalSeconds, 0.0001f);
                long n = 0;
                return EveryFrame(() =>
                {
                    while (Time.time >= next) { o.OnNext(n++); next += step; }
                    return true;
                });
            });
        }

        public static IObservable<long> Interval(TimeSpan period) { return Timer(period, period); }

        public static IObservable<Unit> FromCoroutine(Func<IEnumerator> coroutine)
        {
            return Create<Unit>(o =>
            {
                bool disposed = false;
                var host = MainThreadDispatcher.Host;
                var running = host.StartCoroutine(Wrap(coroutine(), () => { if (!disposed) { o.OnNext(Unit.Default); o.OnCompleted(); } }));
                return Disposable.Create(() => { disposed = true; if (host != null && running != null) host.StopCoroutine(running); });
            });
        }

        static IEnumerator Wrap(IEnumerator inner, Action done)
        {
            yield return inner;
            done();
        }

        public static IObservable<T> Where<T>(this IObservable<T> source, Func<T, bool> predicate)
        {
            return Pipe<T, T>(source, (o, x) => { if (predicate(x)) o.OnNext(x); });
        }

        public static IObservable<R> Select<T, R>(this IObservable<T> source, Func<T, R> selector)
        {
            return Pipe<T, R>(source, (o, x) => o.OnNext(selector(x)));
        }

        public static IObservable<T> Do<T>(this IObservable<T> source, Action<T> action)
        {
            return Pipe<T, T>(source, (o, x) => { action(x); o.OnNext(x); });
        }

        public static IObservable<T> Merge<T>(this IObservable<T> source, params IObservable<T>[] others)
        {
            return Create<T>(o =>
            {
                var all = new List<IObservable<T>> { source };
                all.AddRange(others);
                int left = all.Count;
                var group = new CompositeDisposable();
                foreach (var s in all)
                    group.Add(s.Subscribe(new AnonymousObserver<T>(o.OnNext, o.OnError, () => { if (--left == 0) o.OnCompleted(); })));
                return group;
            });
        }

        public static IObservable<R> CombineLatest<A, B, R>(this IObservable<A> left, IObservable<B> right, Func<A, B, R> selector)
        {
            return Create<R>(o =>
            {
                A a = default(A); B b = default(B); bool hasA = false, hasB = false;
                // Completion of either side is not passed on, so the result never completes. In
                // UniRx, CombineLatest completes once both sources have completed.
                var da = left.Subscribe(new AnonymousObserver<A>(x => { a = x; hasA = true; if (hasB) o.OnNext(selector(a, b)); }, o.OnError));
                var db = right.Subscribe(new AnonymousObserver<B>(x => { b = x; hasB = true; if (hasA) o.OnNext(selector(a, b)); }, o.OnError));
                return new CompositeDisposable(da, db);
            });
        }

        // Each value is passed on after the delay in game time.
        public static IObservable<T> Delay<T>(this IObservable<T> source, TimeSpan dueTime)
        {
            return Create<T>(o =>
            {
                bool disposed = false;
                float delay = (float)dueTime.TotalSeconds;
                Action<Action> later = act =>
                {
                    float due = Time.time + delay;
                    FrameLoop.AddStep(() => { if (disposed) return false; if (Time.time < due) return true; act(); return false; });
                };
                var sub = source.Subscribe(new AnonymousObserver<T>(x => later(() => o.OnNext(x)), o.OnError, () => later(o.OnCompleted)));
                return Disposable.Create(() => { disposed = true; sub.Dispose(); });
            });
        }

        // The latest value, if a new one came, is passed on at each tick (every period of game time / every n frames).
        static IObservable<T> SampleBy<T>(IObservable<T> source, Func<Func<bool>> makeTick)
        {
            return Create<T>(o =>
            {
                T latest = default(T); bool fresh = false;
                var sub = source.Subscribe(new AnonymousObserver<T>(x => { latest = x; fresh = true; }, o.OnError, o.OnCompleted));
                var tick = makeTick();
                var loop = EveryFrame(() =>
                {
                    if (tick() && fresh) { fresh = false; o.OnNext(latest); }
                    return true;
                });
                return new CompositeDisposable(sub, loop);
            });
        }

        public static IObservable<T> Sample<T>(this IObservable<T> source, TimeSpan interval)
        {
            return SampleBy(source, () =>
            {
                float step = Math.Max((float)interval.TotalSeconds, 0.0001f), next = Time.time + step;
                return () => { if (Time.time < next) return false; while (next <= Time.time) next += step; return true; };
            });
        }

        public static IObservable<T> SampleFrame<T>(this IObservable<T> source, int frameCount)
        {
            return SampleBy(source, () => { int n = 0; return () => ++n % Math.Max(frameCount, 1) == 0; });
        }

        // Values arriving on any thread are handed on in the next frame.
        public static IObservable<T> ObserveOnMainThread<T>(this IObservable<T> source)
        {
            return Create<T>(o =>
            {
                bool disposed = false;
                var sub = source.Subscribe(new AnonymousObserver<T>(
                    x => FrameLoop.Post(() => { if (!disposed) o.OnNext(x); }),
                    e => FrameLoop.Post(() => { if (!disposed) o.OnError(e); }),
                    () => FrameLoop.Post(() => { if (!disposed) o.OnCompleted(); })));
                return Disposable.Create(() => { disposed = true; sub.Dispose(); });
            });
        }

        public static ReactiveProperty<T> ToReactiveProperty<T>(this IObservable<T> source) { return new ReactiveProperty<T>(source); }
    }
}
