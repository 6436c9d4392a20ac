using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// 单个语言模块
/// </summary>
public class Widget_SingleLanguage : Widget_SingleLanguageVw
{
    /// <summary>
    /// 语言ID
    /// </summary>
    private int m_id;

    /// <summary>
    /// 语言本地名称
    /// </summary>
    private string m_lanName;

    /// <summary>
    /// 选中后回调
    /// </summary>
    [HideInInspector]
    public UnityAction<int,string> OnSelect;

    protected override void Awake()
    {
        base.Awake();

        // Binds the fields first; LanguageBtn is null before base.Awake.
        LanguageBtn.onClick.AddListener(OnSelectThis);
    }

    /// <summary>
    /// 选择此实体
    /// </summary>
    private void OnSelectThis()
    {
        // Clicks with no subscriber are ignored.
        if (OnSelect == null)
            return;

        OnSelect(m_id, m_lanName);
    }

    /// <summary>
    /// 设置实体数据
    /// </summary>
    /// <param name="id"></param>
    /// <param name="lanName"></param>
    public void SetValue(int id,string lanName)
    {
        // Id and name are stored so the click callback can pass back the values last shown.
        m_id = id;
        m_lanName = lanName;

        LanguageName.text = lanName;
    }
}
