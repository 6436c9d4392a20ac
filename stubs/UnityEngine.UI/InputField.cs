// Stand-in for UnityEngine.UI InputField and Dropdown (Unity UI): text/value kept, events raised; the dropdown list is built of objects.
using System;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class InputField : Selectable, ISubmitHandler
    {
        [Serializable] public class OnChangeEvent : UnityEvent<string> { }
        [Serializable] public class SubmitEvent : UnityEvent<string> { }
        string m_Text = "";
        int m_Limit;
        public OnChangeEvent onValueChanged { get; set; } = new OnChangeEvent();
        public SubmitEvent onEndEdit { get; set; } = new SubmitEvent();
        public bool isFocused { get; private set; }
        public Text textComponent { get; set; }
        public int characterLimit { get => m_Limit; set { m_Limit = Math.Max(0, value); text = m_Text; } }

        public string text
        {
            get => m_Text;
            set
            {
                string v = value ?? "";
                if (m_Limit > 0 && v.Length > m_Limit) v = v.Substring(0, m_Limit);
                if (v == m_Text) return;
                m_Text = v;
                if (textComponent != null) textComponent.text = v;
                onValueChanged.Invoke(v);
            }
        }
        /// <summary>
        /// Nothing in this stub ever sets isFocused to true, so this method and OnSubmit never
        /// raise onEndEdit; in Unity, submitting an unfocused field focuses it for editing instead.
        /// </summary>
        public void DeactivateInputField() { if (isFocused) { isFocused = false; onEndEdit.Invoke(m_Text); } }
        public virtual void OnSubmit(BaseEventData eventData) => DeactivateInputField();
    }

    public class Dropdown : Selectable, IPointerClickHandler, ISubmitHandler, ICancelHandler
    {
        [Serializable] public class DropdownEvent : UnityEvent<int> { }

        [Serializable]
        public class OptionData
        {
            public string text { get; set; }
            public Sprite image { get; set; }
            public OptionData() { }
            public OptionData(string text) { this.text = text; }
        }

        protected internal class DropdownItem : MonoBehaviour, IPointerEnterHandler, ICancelHandler
        {
            public Text text { get; set; }
            public Image image { get; set; }
            public RectTransform rectTransform { get; set; }
            public Toggle toggle { get; set; }
            public virtual void OnPointerEnter(PointerEventData eventData) { }
            public virtual void OnCancel(BaseEventData eventData) { GetComponentInParent<Dropdown>()?.Hide(); }
        }

        List<OptionData> m_Options = new List<OptionData>();
        readonly List<DropdownItem> m_Items = new List<DropdownItem>();
        int m_Value;
        Text m_Caption;
        RectTransform m_Template;
        GameObject m_List, m_Blocker;

        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();
        public List<OptionData> options { get => m_Options; set { m_Options = value ?? new List<OptionData>(); RefreshShownValue(); } }
        public Image captionImage { get; set; }
        // A prefab would link these; a blank one gets a "Label" child and a hidden "Template" child.
        public Text captionText
        {
            get
            {
                if (m_Caption == null) { var go = UiUtil.Child(transform, "Label").gameObject; m_Caption = go.GetComponent<Text>() ?? go.AddComponent<Text>(); }
                return m_Caption;
            }
            set => m_Caption = value;
        }
        public RectTransform template
        {
            get
            {
                // Unity logs an error and does not open the list when no template is assigned;
                // this stub builds an inactive blank "Template" child instead.
                if (m_Template == null) { m_Template = UiUtil.Child(transform, "Template"); m_Template.gameObject.SetActive(false); }
                return m_Template;
            }
            set => m_Template = value;
        }

        public int value { get => m_Value; set => Set(value, true); }
        void Set(int input, bool notify)
        {
            int v = Mathf.Clamp(input, 0, Math.Max(0, m_Options.Count - 1));
            if (v == m_Value) return;
            m_Value = v;
            RefreshShownValue();
            if (notify) onValueChanged.Invoke(v);
        }

        public void RefreshShownValue()
        {
            var o = m_Value < m_Options.Count ? m_Options[m_Value] : null;
            captionText.text = o?.text ?? "";
            if (captionImage != null) { captionImage.sprite = o?.image; captionImage.enabled = o?.image != null; }
        }
        public void AddOptions(List<string> list) { foreach (var s in list) m_Options.Add(new OptionData(s)); RefreshShownValue(); }

        public virtual void OnPointerClick(PointerEventData eventData) => Show();
        public virtual void OnSubmit(BaseEventData eventData) => Show();
        public virtual void OnCancel(BaseEventData eventData) => Hide();

        /// <summary>Opens the list: a copy of the template with one item (toggle + label) per option; clicking an item's toggle selects it.</summary>
        public void Show()
        {
            if (!Usable || m_List != null) return;
            var itemTemplate = ItemTemplate();
            m_List = CreateDropdownList(template.gameObject);
            m_List.name = "Dropdown List";
            m_List.SetActive(true);
            var listTemplate = m_List.GetComponentInChildren<DropdownItem>(true);
            listTemplate.gameObject.SetActive(false);
            for (int i = 0; i < m_Options.Count; i++)
            {
                var item = CreateItem(listTemplate);
                item.gameObject.SetActive(true);
                item.gameObject.name = "Item " + i + ": " + m_Options[i].text;
                if (item.text != null) item.text.text = m_Options[i].text;
                if (item.image != null) item.image.sprite = m_Options[i].image;
                item.toggle.SetIsOnWithoutNotify(i == m_Value);
                int index = i;
                item.toggle.onValueChanged.AddListener(on => OnSelectItem(index));
                m_Items.Add(item);
            }
            m_Blocker = CreateBlocker(GetComponentInParent<Canvas>());
        }

        /// <summary>
        /// Unity fades the list out and destroys it after a short delay; this stub calls
        /// DestroyDropdownList at once, with no fade.
        /// </summary>
        public void Hide()
        {
            if (m_List == null) return;
            foreach (var item in m_Items) DestroyItem(item);
            m_Items.Clear();
            DestroyDropdownList(m_List);
            m_List = null;
            if (m_Blocker != null) DestroyBlocker(m_Blocker);
            m_Blocker = null;
        }

        void OnSelectItem(int index)
        {
            value = index;
            Hide();
        }

        // The template's item: found in the template, or built blank (Item with Toggle, DropdownItem and an "Item Label" Text).
        DropdownItem ItemTemplate()
        {
            var t = template;
            var found = t.GetComponentsInChildren<DropdownItem>(true);
            if (found.Length > 0) return found[0];
            var go = new GameObject("Item", typeof(RectTransform));
            go.transform.SetParent(t, false);
            var item = go.AddComponent<DropdownItem>();
            item.toggle = go.AddComponent<Toggle>();
            var label = new GameObject("Item Label", typeof(RectTransform));
            label.transform.SetParent(go.transform, false);
            item.text = label.AddComponent<Text>();
            item.rectTransform = go.transform as RectTransform;
            return item;
        }

        /// <summary>
        /// Unity's blocker also gets its own Canvas, a GraphicRaycaster and a transparent Image
        /// stretched over the root canvas; here it is a bare Button whose click calls Hide.
        /// </summary>
        protected virtual GameObject CreateBlocker(Canvas rootCanvas)
        {
            var go = new GameObject("Blocker", typeof(RectTransform));
            go.transform.SetParent(rootCanvas != null ? rootCanvas.transform : transform, false);
            go.AddComponent<Button>().onClick.AddListener(Hide);
            return go;
        }
        protected virtual void DestroyBlocker(GameObject blocker) => Destroy(blocker);
        protected virtual GameObject CreateDropdownList(GameObject template) => Instantiate(template, transform, false);
        protected virtual void DestroyDropdownList(GameObject dropdownList) => Destroy(dropdownList);

        // The copy's links (toggle, text) point at the copy's own parts, as Instantiate remaps them.
        protected virtual DropdownItem CreateItem(DropdownItem itemTemplate) => Instantiate(itemTemplate, itemTemplate.transform.parent, false);
        protected virtual void DestroyItem(DropdownItem item) { }
    }
}
