/*
 * Controls the buttons on one empty seat: a sit-down button, an invite button and an index label.
 * ShowType shows at most one of the two buttons. A click passes the seat index to SitDownHandler
 * or InviteHandler when that handler is set. Awake finds the three children by name, hides the
 * label and starts in ShowSitDown.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System;

public class Widget_SeatOperation : XUIWidget
{
    private int mIndex;
    private OperateType type;

    public enum OperateType
    {
        Hide,
        ShowSitDown,
        ShowInvite
    }

    protected Button SitDown;
    protected Button Invite;
    protected Text IndexText;

    [HideInInspector]
    public UnityAction<int> SitDownHandler;

    [HideInInspector]
    public UnityAction<int> InviteHandler;

    public int Index
    {
        get
        {
            return mIndex;
        }
        set
        {
            mIndex = value;
            // Index may be set before Awake has found IndexText; the label is skipped then, and
            // Awake writes the stored index into it later.
            if (IndexText != null)
            {
                IndexText.text = value.ToString();
            }
        }
    }

    public OperateType ShowType
    {
        get { return type; }
        set
        {
            type = value;
            // Hide turns both buttons off.
            XTransform.ActiveGameobject(SitDown, (value == OperateType.ShowSitDown));
            XTransform.ActiveGameobject(Invite, (value == OperateType.ShowInvite));
        }
    }

    /// <summary>
    /// Changes visibility without updating type, so ShowType can disagree with what is on screen
    /// until it is set again.
    /// </summary>
    public void SetBtnActive(bool active)
    {
        XTransform.ActiveGameobject(SitDown, active);
        XTransform.ActiveGameobject(Invite, active);
    }

    protected override void Awake()
    {
        base.Awake();
        SitDown = transform.Find("SitDown").GetComponent<Button>();
        SitDown.onClick.AddListener(OnClickSitDown);
        Invite = transform.Find("Invite").GetComponent<Button>();
        Invite.onClick.AddListener(OnClickInvite);
        IndexText = transform.Find("IndexText").GetComponent<Text>();
        IndexText.text = Index.ToString();
        // The label starts hidden, and nothing in this class shows it again.
        XTransform.ActiveGameobject(IndexText, false);
        ShowType = OperateType.ShowSitDown;
    }

    private void OnClickSitDown()
    {
        if (null == SitDownHandler) return;
        SitDownHandler(mIndex);
    }

    private void OnClickInvite()
    {
        if (null == InviteHandler) return;
        InviteHandler(mIndex);
    }
}
