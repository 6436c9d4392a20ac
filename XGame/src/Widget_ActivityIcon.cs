/*
 * Main-menu activity button showing an icon, a localized title and a countdown. SetData copies the
 * activity's id and remaining seconds and picks the icon from the main-menu atlas. Update then
 * lowers the countdown once per accumulated second until zero, and a click asks ActivitySystem to
 * open or update that activity's panel.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 活动图标
/// </summary>
public class Widget_ActivityIcon : MonoBehaviour, ILocalization
{

    /// <summary>
    /// 活动需要的VO
    /// </summary>
    private ActivityVo m_vo;

    public int ActivityId { get; private set; }

    /// <summary>
    /// 计时器
    /// </summary>
    private Text LeftTimeText;
    private Image Icon;

    /// <summary>
    /// 计时节点
    /// </summary>
    private float timeNode = 0;

    /// <summary>
    /// 活动标题
    /// </summary>
    private Text Name;

    private long m_leftTime;

    /// <summary>
    /// 剩余时间(单位为秒)
    /// </summary>
    private long leftTime
    {
        get
        {
            return m_leftTime;
        }
        set
        {
            m_leftTime = value;
            // Every assignment, including each one-second tick, reformats the label, so
            // LeftTimeText must be bound in Awake before SetData runs.
            LeftTimeText.text = TimeUtility.ToTimerString(m_leftTime, true, true);
        }
    }

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnOpenPanel);
        // Takes the first Text found in this hierarchy, so the countdown label has to come before
        // Name in the child order.
        LeftTimeText = GetComponentInChildren<Text>();
        Icon = XTransform.FindInChild(transform, "Image").GetComponent<Image>();
        Name = XTransform.FindInChild(transform, "Name").GetComponent<Text>();
    }

    private void Update()
    {
        if (leftTime > 0)
        {
            timeNode += Time.unscaledDeltaTime;
            if (timeNode >= 1)
            {
                // Resetting to 0 drops the overshoot: deltas of 0.6 and 0.6 reach 1.2, tick once,
                // and the extra 0.2 is not carried over.
                timeNode = 0;
                leftTime--;
            }
        }

    }

    public void SetData(ActivityVo vo)
    {
        m_vo = vo;
        ActivityId = vo.ActivityId;
        leftTime = vo.LeftTime;

        Icon.sprite = GameApp.Gui.MainMenuAtlas.GetSprite(vo.ActivityMainMenuIcon);
        OnLocalization();
    }

    /// <summary>
    /// 打开活动界面
    /// </summary>
    private void OnOpenPanel()
    {
        GameApp.ActivitySystem.OpenOrUpdateActivityPanel(ActivityId);
    }

    public void OnLocalization()
    {
        if (m_vo != null)
        {
            Name.text = XLocale.Lan(m_vo.ActivityLocalName);
        }
    }
}
