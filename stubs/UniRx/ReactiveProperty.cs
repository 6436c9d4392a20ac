// Stand-in for UniRx (reactive extensions for Unity): Unit, observers, Subject, ReactiveProperty, disposables.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UniRx
{
    public struct Unit : IEquatable<Unit>
    {
        public static readonly Unit Default = new Unit();
        public bool Equals(Unit other) { return true; }
        public override bool Equals(object obj) { return obj is Unit; }
        public override int GetHashCode() { return 0; }
        public override string ToString() { return "()"; }
    }

    public interface ISubject<T> : IObserver<T>, IObservable<T> { }

    public interface IReadOnlyReactiveProperty<T> : IObservable<T>
    {
        T Value { get; }
        bool HasValue { get; }
    }

    public interface IReactiveProperty<T> : IReadOnlyReactiveProperty<T>
    {
        new T Value { get; set; }
    }

    // An observer made of delegates; after an error or completion it ignores further calls.
    public class AnonymousObserver<T> : IObserver<T>
    {
        readonly Action<T> next; readonly Action<Exception> error; readonly Action completed;
        bool stopped;
        public AnonymousObserver(Action<T> onNext, Action<Exception> onError = null, Action onCompleted = null)
        {
            next = onNext; error = onError; completed = onCompleted;
        }
        public void OnNext(T value) { if (!stopped) next?.Invoke(value); }
        public void OnError(Exception e)
        {
            if (stopped) return;
            stopped = true;
            if (error == null) throw e;
            error(e);
        }
        public void OnCompleted() { if (stopped) return; stopped = true; completed?.Invoke(); }
    }

    public class AnonymousObservable<T> : IObservable<T>
    {
        readonly Func<IObserver<T>, IDisposable> subscribe;
        public AnonymousObservable(Func<IObserver<T>, IDisposable> subscribe) { this.subscribe = subscribe; }
        public IDisposable Subscribe(IObserver<T> observer) { return subscribe(observer) ?? Disposable.Empty; }
    }

    public class Subject<T> : ISubject<T>, IDisposable
    {
        readonly List<IObserver<T>> observers = new List<IObserver<T>>();
        bool stopped; Exception error;

        IObserver<T>[] Snapshot() { lock (observers) return observers.ToArray(); }
        public void OnNext(T value) { if (stopped) return; foreach (var o in Snapshot()) o.OnNext(value); }
        public void OnError(Exception e)
        {
            if (stopped) return;
            stopped = true; error = e;
            var all = Snapshot(); lock (observers) observers.Clear();
            foreach (var o in all) o.OnError(e);
        }
        public void OnCompleted()
        {
            if (stopped) return;
            stopped = true;
            var all = Snapshot(); lock (observers) observers.Clear();
            foreach (var o in all) o.OnCompleted();
        }
        public IDisposable Subscribe(IObserver<T> observer)
        {
            if (stopped)
            {
                if (error != null) observer.OnError(error); else observer.OnCompleted();
                return Disposable.Empty;
            }
            lock (observers) observers.Add(observer);
            return Disposable.Create(() => { lock (observers) observers.Remove(observer); });
        }
        /// <summary>
        /// Dispose only marks the subject stopped. A later OnNext is then ignored, and a later
        /// Subscribe gets OnCompleted at once, whereas UniRx's Subject throws
        /// ObjectDisposedException in both cases.
        /// </summary>
        public void Dispose() { stopped = true; lock (observers) observers.Clear(); }
    }

    // Holds a value; a subscriber gets the current value first, then every change (equal values are not re-sent).
    public class ReactiveProperty<T> : IReactiveProperty<T>, IDisposable
    {
        T value; bool hasValue;
        readonly Subject<T> subject = new Subject<T>();
        IDisposable source;

        public ReactiveProperty() : this(default(T)) { }
        public ReactiveProperty(T initialValue) { value = initialValue; hasValue = true; }
        public ReactiveProperty(IObservable<T> source) { this.source = source.Subscribe(new AnonymousObserver<T>(v => Value = v, subject.OnError, subject.OnCompleted)); }

        public bool HasValue { get { return hasValue; } }
        public T Value
        {
            get { return value; }
            set
            {
                if (hasValue && EqualityComparer<T>.Default.Equals(this.value, value)) return;
                SetValueAndForceNotify(value);
            }
        }
        public void SetValueAndForceNotify(T value) { this.value = value; hasValue = true; subject.OnNext(value); }

        public IDisposable Subscribe(IObserver<T> observer)
        {
            var d = subject.Subscribe(observer);
            if (hasValue) observer.OnNext(value);
            return d;
        }
        public void Dispose() { source?.Dispose(); source = null; subject.OnCompleted(); }
        public override string ToString() { return value == null ? "(null)" : value.ToString(); }
    }

    public static class Disposable
    {
        public static readonly IDisposable Empty = new ActionDisposable(null);
        public static IDisposable Create(Action dispose) { return new ActionDisposable(dispose); }

        class ActionDisposable : IDisposable
        {
            Action action;
            public ActionDisposable(Action action) { this.action = action; }
            public void Dispose() { var a = action; action = null; a?.Invoke(); }
        }
    }

    // A group of disposables disposed together; items added after Dispose are disposed at once.
    public class CompositeDisposable : ICollection<IDisposable>, IDisposable
    {
        readonly List<IDisposable> items = new List<IDisposable>();
        public bool IsDisposed { get; private set; }
        public int Count { get { return items.Count; } }
        public bool IsReadOnly { get { return false; } }

        public CompositeDisposable(params IDisposable[] disposables) { items.AddRange(disposables); }
        public void Add(IDisposable item)
        {
            // A null item is silently ignored here, where UniRx's CompositeDisposable throws
            // ArgumentNullException.
            if (item == null) return;
            if (IsDisposed) item.Dispose(); else items.Add(item);
        }
        public bool Remove(IDisposable item)
        {
            bool removed = items.Remove(item);
            if (removed) item.Dispose();
            return removed;
        }
        public void Clear() { var all = items.ToArray(); items.Clear(); foreach (var d in all) d.Dispose(); }
        public void Dispose() { IsDisposed = true; Clear(); }
        public bool Contains(IDisposable item) { return items.Contains(item); }
        public void CopyTo(IDisposable[] array, int arrayIndex) { items.CopyTo(array, arrayIndex); }
        public IEnumerator<IDisposable> GetEnumerator() { return items.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}
