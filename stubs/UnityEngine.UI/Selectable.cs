// Stand-in for UnityEngine.UI Selectable, Button, Toggle, ToggleGroup, Slider (Unity UI): values kept, events raised as in Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public class Selectable : UIBehaviour
    {
        Graphic m_Target;
        public bool interactable { get; set; } = true;
        // A prefab would name the graphic; a blank one uses (or gets) an Image on the object itself.
        public Graphic targetGraphic
        {
            get
            {
                if (m_Target == null) m_Target = (Graphic)gameObject.GetComponents<Image>().FirstOrDefault() ?? gameObject.GetComponents<Graphic>().FirstOrDefault() ?? gameObject.AddComponent<Image>();
                return m_Target;
            }
            set => m_Target = value;
        }

        // Interactable unless switched off here or by a CanvasGroup above it.
        public virtual bool IsInteractable()
        {
            if (!interactable) return false;
            for (var t = transform; t != null; t = t.parent)
                foreach (var g in t.gameObject.GetComponents<CanvasGroup>())
                {
                    if (g.enabled && !g.interactable) return false;
                    if (g.enabled && g.ignoreParentGroups) return true;
                }
            return true;
        }
        protected bool Usable => IsActive() && IsInteractable();
    }

    public class Button : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ButtonClickedEvent : UnityEvent { }
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
        /// <summary>Stand-in only: the prefab's persistent listener, a method of the nearest script above that has it (e.g. the panel's Close).</summary>
        public string OnClickCall;
        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            if (Usable) Press();
        }
        public virtual void OnSubmit(BaseEventData eventData) { if (Usable) Press(); }
        // As in Unity, the persistent listener runs before those added by code.
        void Press()
        {
            for (var t = transform; OnClickCall != null && t != null; t = t.parent)
            {
                var target = t.gameObject.GetComponents<MonoBehaviour>().Select(m => (m, call: m.GetType().GetMethod(OnClickCall, Type.EmptyTypes))).FirstOrDefault(x => x.call != null);
                if (target.call != null) { target.call.Invoke(target.m, null); break; }
            }
            onClick.Invoke();
        }
    }

    public class Toggle : Selectable, IPointerClickHandler, ISubmitHandler
    {
        [Serializable] public class ToggleEvent : UnityEvent<bool> { }
        ToggleGroup m_Group;
        bool m_IsOn;
        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();
        public Graphic graphic { get; set; }
        GameObject m_Shows;
        /// <summary>Stand-in only: the prefab's persistent listener <c>Shows.SetActive</c> (the toggle's value), shown only while on.</summary>
        public GameObject Shows { get => m_Shows; set { m_Shows = value; value.SetActive(m_IsOn); } }

        public ToggleGroup group
        {
            get => m_Group;
            set
            {
                if (m_Group == value) return;
                if (m_Group != null) m_Group.UnregisterToggle(this);
                m_Group = value;
                if (m_Group == null) return;
                m_Group.RegisterToggle(this);
                if (m_IsOn) m_Group.NotifyToggleOn(this);
            }
        }

        public bool isOn { get => m_IsOn; set => Set(value, true); }
        // A copied toggle keeps its (copied) group reference; it joins that group when enabled. On blank art it is
        // wired to the group that its parent holds, as a prefab's tabs are.
        protected override void OnEnable()
        {
            base.OnEnable();
            if (m_Group == null && gameObject.IsPlaceholder && transform.parent != null) group = transform.parent.gameObject.GetComponents<ToggleGroup>().FirstOrDefault();
            if (m_Group != null) m_Group.RegisterToggle(this);
        }
        protected override void OnDestroy() { if (m_Group != null) m_Group.UnregisterToggle(this); base.OnDestroy(); }
        public void SetIsOnWithoutNotify(bool value) => Set(value, false);

        void Set(bool value, bool notify)
        {
            if (m_IsOn == value) return;
            // The last toggle of a group that may not be empty stays on.
            if (!value && m_Group != null && !m_Group.allowSwitchOff && !m_Group.AnyTogglesOn(this)) return;
            m_IsOn = value;
            if (value && m_Group != null) m_Group.NotifyToggleOn(this, notify);
            if (graphic != null) graphic.enabled = value;
            if (notify && m_Shows != null) m_Shows.SetActive(value);
            if (notify) onValueChanged.Invoke(value);
        }

        public virtual void OnPointerClick(PointerEventData eventData)
        {
            if (eventData != null && eventData.button != PointerEventData.InputButton.Left) return;
            if (Usable) isOn = !isOn;
        }
        public virtual void OnSubmit(BaseEventData eventData) { if (Usable) isOn = !isOn; }
    }

    public class ToggleGroup : UIBehaviour
    {
        readonly List<Toggle> m_Toggles = new List<Toggle>();
        public bool allowSwitchOff { get; set; }
        protected override void Start() { base.Start(); EnsureValidState(); }
        // A group that may not be empty starts with its first toggle on.
        public void EnsureValidState()
        {
            if (!allowSwitchOff && m_Toggles.Count > 0 && !AnyTogglesOn()) m_Toggles[0].isOn = true;
        }
        public void RegisterToggle(Toggle toggle) { if (!m_Toggles.Contains(toggle)) m_Toggles.Add(toggle); }
        public void UnregisterToggle(Toggle toggle) => m_Toggles.Remove(toggle);
        public void NotifyToggleOn(Toggle toggle) => NotifyToggleOn(toggle, true);
        public void NotifyToggleOn(Toggle toggle, bool sendCallback)
        {
            foreach (var t in m_Toggles.ToArray())
                if (t != toggle && t.isOn)
                {
                    if (sendCallback) t.isOn = false; else t.SetIsOnWithoutNotify(false);
                }
        }
        public bool AnyTogglesOn() => m_Toggles.Any(t => t.isOn);
        internal bool AnyTogglesOn(Toggle except) => m_Toggles.Any(t => t != except && t.isOn);
    }

    public class Slider : Selectable
    {
        [Serializable] public class SliderEvent : UnityEvent<float> { }
        float m_Min, m_Max = 1, m_Value;
        bool m_Whole;
        public SliderEvent onValueChanged { get; set; } = new SliderEvent();
        public float minValue { get => m_Min; set { m_Min = value; Set(m_Value, true); } }
        public float maxValue { get => m_Max; set { m_Max = value; Set(m_Value, true); } }
        public bool wholeNumbers { get => m_Whole; set { m_Whole = value; Set(m_Value, true); } }
        public virtual float value { get => m_Whole ? Mathf.Round(m_Value) : m_Value; set => Set(value, true); }

        protected virtual void Set(float input, bool notify)
        {
            float v = Mathf.Clamp(input, Math.Min(m_Min, m_Max), Math.Max(m_Min, m_Max));
            if (m_Whole) v = Mathf.Round(v);
            if (m_Value == v) return;
            m_Value = v;
            if (notify) onValueChanged.Invoke(v);
        }
    }
}
