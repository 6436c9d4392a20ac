// Stand-in for UnityEngine.UI Graphic, MaskableGraphic, Text, Image, RawImage (Unity UI): values are kept, nothing is drawn.
using System;
using System.Text.RegularExpressions;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform)), DisallowMultipleComponent]
    public abstract class Graphic : UIBehaviour
    {
        public virtual Color color { get; set; } = Color.white;
        public RectTransform rectTransform => transform as RectTransform;
        public virtual void SetNativeSize() { }
    }

    public abstract class MaskableGraphic : Graphic { }

    public class Text : MaskableGraphic
    {
        static readonly Regex Tags = new Regex("<[^>]+>");
        string m_Text = "";
        public virtual string text { get => m_Text; set => m_Text = value ?? ""; }
        public int fontSize { get; set; } = 14;
        public TextAnchor alignment { get; set; } = TextAnchor.UpperLeft;
        public bool supportRichText { get; set; } = true;
        public float lineSpacing { get; set; } = 1f;

        // Rough measure for code that sizes boxes from the text: half an em per Latin letter, one em per wide (CJK) letter.
        public float preferredWidth
        {
            get
            {
                float best = 0;
                foreach (var line in Plain.Split('\n'))
                {
                    float w = 0;
                    foreach (var ch in line) w += ch > 0x2E80 ? 1f : 0.5f;
                    best = Math.Max(best, w);
                }
                return best * fontSize;
            }
        }
        /// <summary>
        /// Height is estimated here, unlike Unity, which measures it with the font's text
        /// generator: three lines at fontSize 14 and lineSpacing 1 give 3 × 14 × 1.15 = 48.3.
        /// </summary>
        public float preferredHeight => m_Text.Length == 0 ? 0 : Plain.Split('\n').Length * fontSize * 1.15f * lineSpacing;
        string Plain => supportRichText ? Tags.Replace(m_Text, "") : m_Text;
    }

    public class Image : MaskableGraphic
    {
        float m_Fill = 1f;
        public Sprite sprite { get; set; }
        public float fillAmount { get => m_Fill; set => m_Fill = Mathf.Clamp01(value); }
        public float preferredWidth => sprite != null ? sprite.rect.width : 0;
        public float preferredHeight => sprite != null ? sprite.rect.height : 0;
        public override void SetNativeSize()
        {
            if (sprite != null && rectTransform != null) rectTransform.sizeDelta = new Vector2(preferredWidth, preferredHeight);
        }
    }

    public class RawImage : MaskableGraphic
    {
        public Texture texture { get; set; }
    }
}
