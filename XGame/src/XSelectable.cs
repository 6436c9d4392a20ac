using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Greys the child label of a Selectable while it is not interactable, unless IsTransitionText is
/// turned off.
/// </summary>
public class XSelectable : MonoBehaviour
{
    public bool IsTransitionText = true;
    public Color DisabledTextColor = Color.gray;

    Selectable m_selectable;
    Text m_text;
    Color m_normalColor;

    void Awake()
    {
        m_selectable = GetComponent<Selectable>();
        m_text = GetComponentInChildren<Text>();
        if (m_text != null) m_normalColor = m_text.color;
    }

    void Update()
    {
        if (!IsTransitionText || m_selectable == null || m_text == null) return;
        m_text.color = m_selectable.interactable ? m_normalColor : DisabledTextColor;
    }
}
