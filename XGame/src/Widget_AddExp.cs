/*
 * Floats an experience gain label. Each Show moves it back to the position taken in Awake, sets
 * the text, waits two seconds, then shows it, moves it up 30 units over half a second and hides
 * it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Widget_AddExp : XUIWidget
{
    Text m_label;
    Vector3 pos;

    protected override void Awake()
    {
        base.Awake();
        m_label = GetComponent<Text>();
        pos = transform.localPosition;
    }

    public void Show(long exp)
    {
        this.transform.localPosition = pos;
        m_label.text = TexasUtility.ToChipString(exp,true);
        // SetRelative makes the 30 an offset from the reset position rather than an absolute Y.
        this.transform.DOLocalMoveY(30, 0.5f).SetRelative().SetDelay(2).OnStart(() =>
        {
            XTransform.ActiveGameobject(this, true);
        }).OnComplete(() =>
        {
            XTransform.ActiveGameobject(this, false);
        });
    }
}
