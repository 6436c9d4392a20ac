// Stand-in for UnityEngine.UI ScrollRect, the layout groups, LayoutRebuilder, Mask, GraphicRaycaster (Unity UI): values kept, no layout is computed.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    static class UiUtil
    {
        // The child at a path, made (as a RectTransform object) when missing, the way a prefab would have held it.
        internal static RectTransform Child(Transform parent, string path)
        {
            var t = parent;
            foreach (var part in path.Split('/'))
            {
                var c = t.Find(part);
                if (c == null)
                {
                    c = new GameObject(part, typeof(RectTransform)).transform;
                    c.SetParent(t, false);
                }
                t = c;
            }
            return t as RectTransform ?? (RectTransform)t.gameObject.AddComponent<RectTransform>();
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public class ScrollRect : UIBehaviour
    {
        [Serializable] public class ScrollRectEvent : UnityEvent<Vector2> { }
        RectTransform m_Content, m_Viewport;
        Vector2 m_Normalized = new Vector2(0, 1);

        public ScrollRectEvent onValueChanged { get; set; } = new ScrollRectEvent();
        public bool horizontal { get; set; } = true;
        public bool vertical { get; set; } = true;
        public float verticalScrollbarSpacing { get; set; }
        // A prefab would link these; a blank one gets "Viewport" and "Viewport/Content" children.
        public RectTransform viewport { get { if (m_Viewport == null) m_Viewport = UiUtil.Child(transform, "Viewport"); return m_Viewport; } set => m_Viewport = value; }
        public RectTransform content { get { if (m_Content == null) m_Content = UiUtil.Child(viewport, "Content"); return m_Content; } set => m_Content = value; }
        public float horizontalNormalizedPosition { get => m_Normalized.x; set => SetNormalized(new Vector2(value, m_Normalized.y)); }
        public float verticalNormalizedPosition { get => m_Normalized.y; set => SetNormalized(new Vector2(m_Normalized.x, value)); }
        protected virtual void SetNormalized(Vector2 v)
        {
            if (v == m_Normalized) return;
            m_Normalized = v;
            onValueChanged.Invoke(v);
        }
    }

    [RequireComponent(typeof(RectTransform))]
    public abstract class LayoutGroup : UIBehaviour { }
    public abstract class HorizontalOrVerticalLayoutGroup : LayoutGroup { }
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup { }
    public class GridLayoutGroup : LayoutGroup { }

    // Nothing is laid out or drawn, so a rebuild has nothing to do.
    public static class LayoutRebuilder
    {
        public static void MarkLayoutForRebuild(RectTransform rect) { }
    }

    [RequireComponent(typeof(RectTransform))]
    public class Mask : UIBehaviour { }

    // Nothing is drawn, so there is nothing under a screen point to hit.
    public class GraphicRaycaster : BaseRaycaster
    {
        public override Camera eventCamera => null;
        public override void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList) { }
    }
}
