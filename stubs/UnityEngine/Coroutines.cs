// Stand-in for Unity's coroutine types (Unity engine): Coroutine, yield instructions, AsyncOperation, ResourceRequest.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction
    {
        internal readonly MonoBehaviour owner;
        internal readonly IEnumerator root;
        internal readonly string methodName;
        readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        object wait;
        int waitFrame;
        double until;
        internal bool done;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine, string methodName)
        {
            this.owner = owner; root = routine; this.methodName = methodName;
            stack.Push(routine);
        }

        internal bool WaitsForEndOfFrame => !done && wait is WaitForEndOfFrame;
        internal bool Ready
        {
            get
            {
                if (done || Time.frameCount <= waitFrame) return false;
                switch (wait)
                {
                    case WaitForSeconds w: return Time.time >= until;
                    case Coroutine c: return c.done;
                    case AsyncOperation a: return a.isDone;
                    default: return true;
                }
            }
        }

        internal void Step()
        {
            while (!done && stack.Count > 0)
            {
                var e = stack.Peek();
                bool more;
                try { more = e.MoveNext(); }
                catch (Exception ex) { Debug.LogException(ex); Stop(); return; }
                if (done) return;
                if (!more) { stack.Pop(); continue; }
                var cur = e.Current;
                if (cur is IEnumerator nested) { stack.Push(nested); continue; }
                wait = cur;
                waitFrame = Time.frameCount;
                if (cur is WaitForSeconds ws) until = Time.time + ws.seconds;
                return;
            }
            Stop();
        }

        internal void Stop()
        {
            done = true;
            EngineLoop.coroutines.Remove(this);
        }
    }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public sealed class WaitForEndOfFrame : YieldInstruction { }

    public abstract class CustomYieldInstruction : IEnumerator
    {
        public abstract bool keepWaiting { get; }
        public object Current => null;
        public bool MoveNext() => keepWaiting;
        public virtual void Reset() { }
    }
    public sealed class WaitUntil : CustomYieldInstruction
    {
        readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
        public override bool keepWaiting => !predicate();
    }

    /// <summary>
    /// In Unity, operations finish on their own and expose progress and a completed event; here
    /// isDone turns true only through SetDone.
    /// </summary>
    public class AsyncOperation : YieldInstruction
    {
        bool done;
        Action<AsyncOperation> onCompleted;
        public bool isDone => done;
        /// <summary>Stub-only: marks the operation finished and raises completed.</summary>
        protected internal void SetDone()
        {
            if (done) return;
            done = true;
            var c = onCompleted; onCompleted = null;
            c?.Invoke(this);
        }
    }

    public class ResourceRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }
}
