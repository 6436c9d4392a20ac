/*
 * Drives an Image's fill and colour. ShowBar starts a countdown that Update advances each frame.
 * ShowBarStatic shows a full bar in a fixed colour with no countdown, and HideBar stops and hides
 * the bar. Refresh maps the remaining fraction t to fill t and a colour between EmptyColor and
 * FullColor.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A seat's turn timer: an Image whose fill runs down from remain/interval to 0, from green to red.
/// </summary>
public class XTimerBar : MonoBehaviour
{
    public Color FullColor = Color.green;
    public Color EmptyColor = Color.red;

    Image m_bar;
    float m_remain;
    float m_interval;
    bool m_running;

    Image Bar { get { if (m_bar == null) m_bar = GetComponent<Image>(); return m_bar; } }

    public void ShowBar(float remain, float interval)
    {
        // A non-positive interval becomes 1, so Refresh never divides by zero. Example: ShowBar(5,
        // 10) starts half full, and ShowBar(15, 10) is clamped to full.
        m_interval = interval > 0 ? interval : 1f;
        m_remain = Mathf.Clamp(remain, 0, m_interval);
        m_running = true;
        gameObject.SetActive(true);
        Refresh();
    }

    public void ShowBarStatic(Color color)
    {
        m_running = false;
        gameObject.SetActive(true);
        Bar.fillAmount = 1;
        Bar.color = color;
    }

    public void HideBar()
    {
        m_running = false;
        gameObject.SetActive(false);
    }

    void Update()
    {
        if (!m_running) return;
        m_remain = Mathf.Max(0, m_remain - Time.deltaTime);
        Refresh();
        if (m_remain <= 0) m_running = false;
    }

    void Refresh()
    {
        float t = m_remain / m_interval;
        Bar.fillAmount = t;
        Bar.color = Color.Lerp(EmptyColor, FullColor, t);
    }
}
