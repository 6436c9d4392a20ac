// Stand-in for DOTween (DG.Tweening): tweens, sequences and their manager; values move on EngineLoop.LateTick with their ease.
using System;
using System.Collections.Generic;
using V4 = System.Numerics.Vector4;

namespace DG.Tweening
{
    public delegate void TweenCallback();

    public enum Ease { Unset, Linear, InSine, OutSine, InOutSine, InQuad, OutQuad, InOutQuad, InCubic, OutCubic, InOutCubic, InBack, OutBack, InOutBack }
    public enum LoopType { Restart, Yoyo }

    public abstract class Tween
    {
        internal object target;
        internal float duration, delay, pos;
        internal int loops = 1;
        internal LoopType loopType;
        internal Ease ease = Ease.OutQuad;
        internal bool autoKill = true, isRelative, isFrom, independentUpdate;
        internal bool playing = true, backwards, initialized, started, completed, killed, playFired;
        internal Sequence owner;
        internal TweenCallback onStart, onPlay, onComplete, onUpdate, onKill;
        internal float FullDuration { get { return loops < 0 ? float.PositiveInfinity : delay + duration * loops; } }

        internal abstract void Startup();
        internal abstract void Apply(float timeInLoop);
        internal abstract void Rewind();

        // Puts the tween at time t (delay included), firing OnStart / OnUpdate / OnComplete as their moments pass.
        internal void Goto(float t)
        {
            pos = Math.Max(0f, Math.Min(t, FullDuration));
            if (!initialized && (pos >= delay || isFrom)) { initialized = true; Startup(); if (isFrom) Apply(0f); }
            if (pos < delay) { completed = false; return; }
            if (!started) { started = true; onStart?.Invoke(); }
            float local = pos - delay, inLoop = duration;
            int loop = loops < 0 ? 0 : Math.Max(loops - 1, 0);
            if (duration > 0f)
            {
                loop = (int)(local / duration);
                inLoop = local - loop * duration;
                if (loops >= 0 && loop >= loops) { loop = loops - 1; inLoop = duration; }
            }
            if (loopType == LoopType.Yoyo && loop % 2 == 1) inLoop = duration - inLoop;
            Apply(inLoop);
            onUpdate?.Invoke();
            if (pos >= FullDuration) { if (!completed) { completed = true; playing = false; onComplete?.Invoke(); } }  // not playing in its OnComplete
            else completed = false;
        }

        internal void DoKill(bool complete)
        {
            if (killed) return;
            if (complete) Goto(FullDuration);
            killed = true; playing = false;
            (this as Sequence)?.KillChildren();
            onKill?.Invoke();
        }

        internal void DoRestart()
        {
            Rewind();
            backwards = false; playing = true; playFired = false;
        }

        internal static float Evaluate(Ease ease, float t)
        {
            const float c1 = 1.70158f, c2 = c1 * 1.525f, c3 = c1 + 1f;
            float u = t - 1f;
            switch (ease)
            {
                case Ease.Linear: return t;
                case Ease.InSine: return 1f - (float)Math.Cos(t * Math.PI / 2);
                case Ease.OutSine: return (float)Math.Sin(t * Math.PI / 2);
                case Ease.InOutSine: return -((float)Math.Cos(Math.PI * t) - 1f) / 2f;
                case Ease.InQuad: return t * t;
                case Ease.InOutQuad: return t < 0.5f ? 2f * t * t : 1f - 2f * u * u;
                case Ease.InCubic: return t * t * t;
                case Ease.OutCubic: return 1f + u * u * u;
                case Ease.InOutCubic: return t < 0.5f ? 4f * t * t * t : 1f + 4f * u * u * u;
                case Ease.InBack: return c3 * t * t * t - c1 * t * t;
                case Ease.OutBack: return 1f + c3 * u * u * u + c1 * u * u;
                case Ease.InOutBack:
                    return t < 0.5f ? (4f * t * t * ((c2 + 1f) * 2f * t - c2)) / 2f
                                    : ((2f * t - 2f) * (2f * t - 2f) * ((c2 + 1f) * (2f * t - 2f) + c2) + 2f) / 2f;
                default: return t * (2f - t); // OutQuad, the default ease
            }
        }
    }

    // Moves one value (up to four floats) from its start to its end; the start is read when the tween starts.
    public class Tweener : Tween
    {
        readonly Func<V4> getter;
        readonly Action<V4> setter;
        readonly V4 endValue;
        V4 from, to;
        internal bool snapping;

        internal Tweener(object target, Func<V4> getter, Action<V4> setter, V4 endValue, float duration)
        {
            this.target = target; this.getter = getter; this.setter = setter; this.endValue = endValue; this.duration = duration;
            DOTween.Add(this);
        }

        internal override void Startup()
        {
            V4 current = getter(), end = isRelative ? current + endValue : endValue;
            if (isFrom) { from = end; to = current; } else { from = current; to = end; }
        }

        internal override void Apply(float timeInLoop)
        {
            float p = duration > 0f ? Evaluate(ease, timeInLoop / duration) : 1f;
            V4 v = from + (to - from) * p;
            if (snapping) v = new V4((float)Math.Round(v.X), (float)Math.Round(v.Y), (float)Math.Round(v.Z), (float)Math.Round(v.W));
            setter(v);
        }

        internal override void Rewind()
        {
            pos = 0f; completed = false;
            if (initialized) Apply(0f);
        }
    }

    // Plays tweens and callbacks placed on its own time line.
    public class Sequence : Tween
    {
        readonly List<KeyValuePair<float, Tween>> children = new List<KeyValuePair<float, Tween>>();
        readonly List<KeyValuePair<float, TweenCallback>> callbacks = new List<KeyValuePair<float, TweenCallback>>();
        float lastTime = -1f, lastStart;

        internal Sequence() { ease = Ease.Linear; DOTween.Add(this); }

        public Sequence Insert(float atPosition, Tween t)
        {
            t.owner = this;
            children.Add(new KeyValuePair<float, Tween>(atPosition, t));
            lastStart = atPosition;
            duration = Math.Max(duration, atPosition + t.FullDuration);
            return this;
        }
        public Sequence Append(Tween t) { return Insert(duration, t); }
        public Sequence AppendInterval(float interval) { duration += interval; return this; }

        internal override void Startup() { }

        /// <summary>
        /// Children get the sequence's raw time and the sequence's own ease is never applied, so
        /// SetEase on a Sequence has no effect here. DOTween eases the whole timeline.
        /// </summary>
        internal override void Apply(float time)
        {
            foreach (var c in children)
                if (time >= c.Key || c.Value.initialized) c.Value.Goto(time - c.Key);
            foreach (var cb in callbacks)
                if (cb.Key > lastTime && cb.Key <= time) cb.Value();
            lastTime = time;
        }

        internal override void Rewind()
        {
            for (int i = children.Count - 1; i >= 0; i--) children[i].Value.Rewind();
            pos = 0f; lastTime = -1f; completed = false;
        }

        internal void KillChildren() { foreach (var c in children) c.Value.DoKill(false); }
    }

    public static class DOTween
    {
        static readonly List<Tween> tweens = new List<Tween>();

        static DOTween()
        {
            UnityEngine.EngineLoop.LateTick += Update;
            UnityEngine.EngineLoop.Resetting += tweens.Clear;
        }

        internal static void Add(Tween t) { tweens.Add(t); }

        public static Sequence Sequence() { return new Sequence(); }

        /// <summary>
        /// Matches tweens only by target, since this stub has no tween ids. DOTween's Kill also
        /// matches a tween's id.
        /// </summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            int n = 0;
            foreach (var t in Roots(targetOrId)) { t.DoKill(complete); n++; }
            return n;
        }

        // Top-level live tweens (not inside a sequence), optionally only those of one target.
        internal static List<Tween> Roots(object target)
        {
            return tweens.FindAll(t => !t.killed && t.owner == null && (target == null || ReferenceEquals(t.target, target)));
        }

        static bool TargetDestroyed(Tween t)
        {
            var o = t.target as UnityEngine.Object;
            return t.target != null && o == null;
        }

        static void Update()
        {
            foreach (var t in tweens.ToArray())
            {
                if (t.killed || t.owner != null || !t.playing) continue;
                if (TargetDestroyed(t)) { t.DoKill(false); continue; }
                try
                {
                    if (!t.playFired) { t.playFired = true; t.onPlay?.Invoke(); }
                    float dt = t.independentUpdate ? UnityEngine.Time.unscaledDeltaTime : UnityEngine.Time.deltaTime;
                    t.Goto(t.pos + (t.backwards ? -dt : dt));
                    if (t.backwards ? t.pos <= 0f : t.pos >= t.FullDuration)
                    {
                        t.playing = false;
                        if (!t.backwards && t.autoKill) t.DoKill(false);
                    }
                }
                catch (Exception e) { UnityEngine.Debug.LogException(e); t.DoKill(false); }
            }
            tweens.RemoveAll(t => t.killed);
        }
    }
}
