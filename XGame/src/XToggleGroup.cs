using System;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// A ToggleGroup over its child toggles, in hierarchy order, that reports (index, isOn) of every
/// toggle change.
/// </summary>
public class XToggleGroup : ToggleGroup
{
    readonly List<Toggle> m_toggles = new List<Toggle>();
    Action<int, bool> m_onChange;

    public event Action<int, bool> OnToggleValueChange
    {
        add { HookToggles(); m_onChange += value; }
        remove { m_onChange -= value; }
    }

    public Toggle GetToggle(int index)
    {
        HookToggles();
        return index >= 0 && index < m_toggles.Count ? m_toggles[index] : null;
    }

    // Toggles added since the last call are joined to the group and reported from then on.
    void HookToggles()
    {
        foreach (Toggle toggle in GetComponentsInChildren<Toggle>(true))
        {
            if (m_toggles.Contains(toggle)) continue;
            int index = m_toggles.Count;
            m_toggles.Add(toggle);
            if (toggle.group == null) toggle.group = this;
            toggle.onValueChanged.AddListener(isOn => { if (m_onChange != null) m_onChange(index, isOn); });
        }
    }
}
