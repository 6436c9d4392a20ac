/*
 * Shows a close button and a recycled scrolling list of languages built from a JSON array. Picking
 * a language closes the panel and switches the locale. Awake hooks the list's item callback, and
 * SetData then fills the list.
 */
using Newtonsoft.Json.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Panel_ChangeLanguage : XUIController
{
    LoopVerticalScrollRect m_ScrollView;
    JArray m_config;
    private Button closeBtn;

    protected override void Awake()
    {
        base.Awake();
        m_ScrollView = XTransform.FindInChild(this, "ScrollView").GetComponent<LoopVerticalScrollRect>();
        closeBtn = XTransform.FindInChild(this, "CloseBtn").GetComponent<Button>();
        closeBtn.onClick.AddListener(Close);
        m_ScrollView.itemSource.OnInitializeItem += OnInitializeItem;
    }
    public void SetData(JArray config)
    {
        m_config = config;
        m_ScrollView.totalCount = config.Count;
        m_ScrollView.RefillCells();
    }
    void OnInitializeItem(Transform item, int index)
    {
        var widget = item.GetComponent<Widget_SingleLanguage>();

        // Rows are reused by the scroll view, so the old handler is cleared before the new one is
        // added. Without this, one click would fire several handlers.
        widget.OnSelect = null;
        // Each config row holds the language id as a string at index 0 and the display name at
        // index 1.
        widget.SetValue(int.Parse((string)m_config[index][0]), (string)m_config[index][1]);
        widget.OnSelect += OnSelectLanguage;
    }

    void OnSelectLanguage(int id, string lanName)
    {
        Close();
        XLocale.Language = (SystemLanguage)id;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        m_ScrollView.ClearCells();
    }

}
