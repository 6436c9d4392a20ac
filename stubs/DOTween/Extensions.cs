// Stand-in for DOTween's extension methods (DG.Tweening): the shortcuts on transforms and the tween settings/controls the game calls.
using UnityEngine;
using V4 = System.Numerics.Vector4;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        static V4 V(Vector3 v) { return new V4(v.x, v.y, v.z, 0f); }
        static V4 V(Vector2 v) { return new V4(v.x, v.y, 0f, 0f); }
        static V4 V(float f) { return new V4(f, 0f, 0f, 0f); }
        static Vector3 V3(V4 v) { return new Vector3(v.X, v.Y, v.Z); }

        public static Tweener DOScale(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => V(target.localScale), v => target.localScale = V3(v), V(endValue), duration);
        }
        public static Tweener DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }
        public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => V(target.position), v => target.position = V3(v), V(endValue), duration) { snapping = snapping };
        }
        public static Tweener DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => V(target.localPosition), v => target.localPosition = V3(v), V(endValue), duration) { snapping = snapping };
        }
        public static Tweener DOLocalMoveX(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => V(target.localPosition.x), v => { var p = target.localPosition; p.x = v.X; target.localPosition = p; }, V(endValue), duration) { snapping = snapping };
        }
        public static Tweener DOLocalMoveY(this Transform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => V(target.localPosition.y), v => { var p = target.localPosition; p.y = v.X; target.localPosition = p; }, V(endValue), duration) { snapping = snapping };
        }
        /// <summary>
        /// Interpolates each Euler angle straight from its current value, so going from 350 to 10
        /// turns back 340 degrees. DOTween's default rotate mode takes the shortest way, 20 degrees
        /// forward.
        /// </summary>
        public static Tweener DOLocalRotate(this Transform target, Vector3 endValue, float duration)
        {
            return new Tweener(target, () => V(target.localEulerAngles), v => target.localEulerAngles = V3(v), V(endValue), duration);
        }
        public static Tweener DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => V(target.anchoredPosition), v => target.anchoredPosition = new Vector2(v.X, v.Y), V(endValue), duration) { snapping = snapping };
        }
        public static Tweener DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => V(target.anchoredPosition.x), v => { var p = target.anchoredPosition; p.x = v.X; target.anchoredPosition = p; }, V(endValue), duration) { snapping = snapping };
        }
        public static Tweener DOAnchorPosY(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            return new Tweener(target, () => V(target.anchoredPosition.y), v => { var p = target.anchoredPosition; p.y = v.X; target.anchoredPosition = p; }, V(endValue), duration) { snapping = snapping };
        }

        // Controls on every top-level tween of a target; each returns how many tweens it touched.
        public static int DOKill(this Component target, bool complete = false) { return DOTween.Kill(target, complete); }
        public static int DORestart(this Component target)
        {
            var list = DOTween.Roots(target);
            foreach (var t in list) t.DoRestart();
            return list.Count;
        }
        public static int DOPlayForward(this Component target)
        {
            var list = DOTween.Roots(target);
            foreach (var t in list) t.PlayForward();
            return list.Count;
        }
    }

    public static class TweenSettingsExtensions
    {
        public static T SetDelay<T>(this T t, float delay) where T : Tween { t.delay = delay; return t; }
        public static T SetRelative<T>(this T t, bool isRelative = true) where T : Tween { t.isRelative = isRelative; return t; }
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion = true) where T : Tween { t.autoKill = autoKillOnCompletion; return t; }
        public static T SetEase<T>(this T t, Ease ease) where T : Tween { t.ease = ease; return t; }
        public static T SetUpdate<T>(this T t, bool isIndependentUpdate) where T : Tween { t.independentUpdate = isIndependentUpdate; return t; }
        /// <summary>
        /// The stub only sets a flag; the target moves to the from value at the first LateTick
        /// update. DOTween sends it there as soon as From is called.
        /// </summary>
        public static T From<T>(this T t) where T : Tweener { t.isFrom = true; return t; }
        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween { t.onStart = action; return t; }
        public static T OnPlay<T>(this T t, TweenCallback action) where T : Tween { t.onPlay = action; return t; }
        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween { t.onComplete = action; return t; }
    }

    public static class TweenExtensions
    {
        public static T Play<T>(this T t) where T : Tween
        {
            if (!t.playing && !t.killed) { t.playing = true; t.playFired = false; }
            return t;
        }
        public static void PlayForward(this Tween t) { t.backwards = false; t.Play(); }
        public static bool IsPlaying(this Tween t) { return t.playing && !t.killed; }
    }
}
