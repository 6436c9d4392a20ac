// Stand-in for UniRx ReactiveCollection / ReactiveDictionary: collections that report their changes as observables.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace UniRx
{
    public struct CollectionAddEvent<T>
    {
        public int Index { get; private set; }
        public T Value { get; private set; }
        public CollectionAddEvent(int index, T value) { Index = index; Value = value; }
        public override string ToString() { return "Index:" + Index + " Value:" + Value; }
    }

    public struct CollectionRemoveEvent<T>
    {
        public int Index { get; private set; }
        public T Value { get; private set; }
        public CollectionRemoveEvent(int index, T value) { Index = index; Value = value; }
        public override string ToString() { return "Index:" + Index + " Value:" + Value; }
    }

    public struct CollectionReplaceEvent<T>
    {
        public int Index { get; private set; }
        public T OldValue { get; private set; }
        public T NewValue { get; private set; }
        public CollectionReplaceEvent(int index, T oldValue, T newValue) { Index = index; OldValue = oldValue; NewValue = newValue; }
        public override string ToString() { return "Index:" + Index + " OldValue:" + OldValue + " NewValue:" + NewValue; }
    }

    public struct DictionaryAddEvent<TKey, TValue>
    {
        public TKey Key { get; private set; }
        public TValue Value { get; private set; }
        public DictionaryAddEvent(TKey key, TValue value) { Key = key; Value = value; }
        public override string ToString() { return "Key:" + Key + " Value:" + Value; }
    }

    public struct DictionaryRemoveEvent<TKey, TValue>
    {
        public TKey Key { get; private set; }
        public TValue Value { get; private set; }
        public DictionaryRemoveEvent(TKey key, TValue value) { Key = key; Value = value; }
        public override string ToString() { return "Key:" + Key + " Value:" + Value; }
    }

    public struct DictionaryReplaceEvent<TKey, TValue>
    {
        public TKey Key { get; private set; }
        public TValue OldValue { get; private set; }
        public TValue NewValue { get; private set; }
        public DictionaryReplaceEvent(TKey key, TValue oldValue, TValue newValue) { Key = key; OldValue = oldValue; NewValue = newValue; }
        public override string ToString() { return "Key:" + Key + " OldValue:" + OldValue + " NewValue:" + NewValue; }
    }

    public class ReactiveCollection<T> : Collection<T>, IDisposable
    {
        /// <summary>
        /// None of these subjects is ever created in this stub, which has no ObserveAdd,
        /// ObserveRemove, ObserveReplace, ObserveReset or ObserveCountChanged. The ?. calls below
        /// therefore never send anything, while UniRx's ReactiveCollection offers those methods and
        /// reports each change.
        /// </summary>
        Subject<CollectionAddEvent<T>> add; Subject<CollectionRemoveEvent<T>> remove;
        Subject<CollectionReplaceEvent<T>> replace; Subject<Unit> reset; Subject<int> count;

        public ReactiveCollection() { }
        public ReactiveCollection(IEnumerable<T> items) : base(new List<T>(items)) { }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            add?.OnNext(new CollectionAddEvent<T>(index, item));
            count?.OnNext(Count);
        }
        protected override void RemoveItem(int index)
        {
            T old = this[index];
            base.RemoveItem(index);
            remove?.OnNext(new CollectionRemoveEvent<T>(index, old));
            count?.OnNext(Count);
        }
        protected override void SetItem(int index, T item)
        {
            T old = this[index];
            base.SetItem(index, item);
            replace?.OnNext(new CollectionReplaceEvent<T>(index, old, item));
        }
        protected override void ClearItems()
        {
            int before = Count;
            base.ClearItems();
            reset?.OnNext(Unit.Default);
            if (before > 0) count?.OnNext(0);
        }

        public void Dispose()
        {
            add?.OnCompleted(); remove?.OnCompleted(); replace?.OnCompleted(); reset?.OnCompleted(); count?.OnCompleted();
        }
    }

    public class ReactiveDictionary<TKey, TValue> : IDictionary<TKey, TValue>, IDisposable
    {
        readonly Dictionary<TKey, TValue> inner = new Dictionary<TKey, TValue>();
        /// <summary>
        /// Only ObserveAdd creates a subject here, and remove, replace, reset and count stay null,
        /// so only additions are ever reported. UniRx's ReactiveDictionary also has ObserveRemove,
        /// ObserveReplace, ObserveReset and ObserveCountChanged.
        /// </summary>
        Subject<DictionaryAddEvent<TKey, TValue>> add; Subject<DictionaryRemoveEvent<TKey, TValue>> remove;
        Subject<DictionaryReplaceEvent<TKey, TValue>> replace; Subject<Unit> reset; Subject<int> count;

        public ReactiveDictionary() { }

        public TValue this[TKey key]
        {
            get { return inner[key]; }
            set
            {
                TValue old;
                if (inner.TryGetValue(key, out old))
                {
                    inner[key] = value;
                    replace?.OnNext(new DictionaryReplaceEvent<TKey, TValue>(key, old, value));
                }
                else Add(key, value);
            }
        }
        public void Add(TKey key, TValue value)
        {
            inner.Add(key, value);
            add?.OnNext(new DictionaryAddEvent<TKey, TValue>(key, value));
            count?.OnNext(inner.Count);
        }
        public bool Remove(TKey key)
        {
            TValue old;
            if (!inner.TryGetValue(key, out old)) return false;
            inner.Remove(key);
            remove?.OnNext(new DictionaryRemoveEvent<TKey, TValue>(key, old));
            count?.OnNext(inner.Count);
            return true;
        }
        public void Clear()
        {
            int before = inner.Count;
            inner.Clear();
            reset?.OnNext(Unit.Default);
            if (before > 0) count?.OnNext(0);
        }

        public ICollection<TKey> Keys { get { return inner.Keys; } }
        public ICollection<TValue> Values { get { return inner.Values; } }
        public int Count { get { return inner.Count; } }
        public bool IsReadOnly { get { return false; } }
        public bool ContainsKey(TKey key) { return inner.ContainsKey(key); }
        public bool TryGetValue(TKey key, out TValue value) { return inner.TryGetValue(key, out value); }
        public void Add(KeyValuePair<TKey, TValue> item) { Add(item.Key, item.Value); }
        public bool Contains(KeyValuePair<TKey, TValue> item) { return ((ICollection<KeyValuePair<TKey, TValue>>)inner).Contains(item); }
        public void CopyTo(KeyValuePair<TKey, TValue>[] array, int index) { ((ICollection<KeyValuePair<TKey, TValue>>)inner).CopyTo(array, index); }
        public bool Remove(KeyValuePair<TKey, TValue> item) { return Contains(item) && Remove(item.Key); }
        public IEnumerator<KeyValuePair<TKey, TValue>> GetEnumerator() { return inner.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

        public IObservable<DictionaryAddEvent<TKey, TValue>> ObserveAdd() { return add ?? (add = new Subject<DictionaryAddEvent<TKey, TValue>>()); }

        public void Dispose()
        {
            add?.OnCompleted(); remove?.OnCompleted(); replace?.OnCompleted(); reset?.OnCompleted(); count?.OnCompleted();
        }
    }
}
