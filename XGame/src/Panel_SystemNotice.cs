/*
 * Shared notice panel with four independent displays: a floating text, a sliding top banner, a
 * scrolling line and a confirm/cancel dialog. The static Show methods skip null or empty text,
 * open the panel through ShowNoticePanel when needed, and then use the instance that Awake sets
 * and OnDestroy clears. DOTween drives the three animated displays.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class Panel_SystemNotice : Panel_SystemNoticeVw, ILocalization
{
    private static Panel_SystemNotice instance;

    /// <summary>
    /// Catches raycasts only while the dialog is open, so the float, banner and scroll text never
    /// block input.
    /// </summary>
    private CanvasGroup mCanvasGroup;

    /// <summary>
    /// Both callbacks are one-shot. Either button runs its own callback and then clears both, so a
    /// later dialog never inherits them.
    /// </summary>
    [HideInInspector]
    public UnityAction OnCancel;

    [HideInInspector]
    public UnityAction OnConfirm;

    //浮动提示信息镜头方向
    private readonly Vector2 movement = new Vector3(0, 20, 0);

    /// <summary>
    /// Sets the wait between the banner's slide-in and slide-out. With both defaults at 1, the
    /// banner is down from 1s to 2s and gone by 3s.
    /// </summary>
    [Tooltip("顶部每条消息显示时长")]
    public float TopTipsInterval = 1.0f;

    [Tooltip("顶部下拉时间")]
    public float TopTipsMoveDuration = 1.0f;

    [Tooltip("横向滚动速度（每秒）")]
    public float ScrollSpeed = 100.0f;

    protected override void Awake()
    {
        base.Awake();
        // Dialog, float text, top banner and scroll text start hidden and are shown only by their
        // own Show methods.
        XTransform.ActiveGameobject(Panel, false);
        XTransform.ActiveGameobject(FloatNoticeText, false);
        XTransform.ActiveGameobject(TopTipsBG, false);
        XTransform.ActiveGameobject(ScrollNoticeText, false);

        OkButton.onClick.AddListener(OnClickOkButton);
        CancelButton.onClick.AddListener(OnClickCancelButton);


        instance = this;

        // Keeps the object on close so that instance stays set. ShowNoticePanel reopens the panel
        // when it is inactive.
        DestoryOnClose = false;

        // A canvas that overrides sorting at 9999 draws above canvases with lower orders. It needs
        // its own GraphicRaycaster for its buttons to take clicks.
        var cvs = XUtility.FindOrCreateComponent<Canvas>(this);
        cvs.overrideSorting = true;
        cvs.sortingOrder = 9999;
        XUtility.FindOrCreateComponent<GraphicRaycaster>(this);

        mCanvasGroup = XUtility.FindOrCreateComponent<CanvasGroup>(this);
        mCanvasGroup.blocksRaycasts = false;
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        instance = null;
    }

    void OnClickCancelButton()
    {
        // Undoes every ShowNoticeText step before running the callback: it hides the dialog,
        // destroys the blocker and lets raycasts through again.
        XTransform.ActiveGameobject(Panel, false);
        DestroyBlocker(m_blocker);

        m_blocker = null;
        mCanvasGroup.blocksRaycasts = false;

        if (OnCancel != null)
        {
            OnCancel();
        }

        OnCancel = null;
        OnConfirm = null;
    }

    void OnClickOkButton()
    {
        XTransform.ActiveGameobject(Panel, false);

        DestroyBlocker(m_blocker);

        m_blocker = null;
        mCanvasGroup.blocksRaycasts = false;

        if (OnConfirm != null)
        {
            OnConfirm();
        }

        OnCancel = null;
        OnConfirm = null;
    }

    void ShowFloatText(string text)
    {
        FloatNoticeText.text = text;
        // DORestart returns the number of tweens it restarted. A result of 0 means none exist yet,
        // so the tweens are built once, kept with SetAutoKill(false), and replayed after that.
        int result = FloatNoticeText.rectTransform.DORestart();
        if (result == 0)
        {
            FloatNoticeText.rectTransform.DOAnchorPos(movement, 1).SetRelative().SetAutoKill(false).OnComplete(() => { FloatNoticeText.gameObject.SetActive(false); }).OnPlay(() => { FloatNoticeText.gameObject.SetActive(true); });
            FloatNoticeText.rectTransform.DOScale(0.8f, 1).From().SetAutoKill(false);
        }
        FloatNoticeText.rectTransform.DOPlayForward();
    }

    /// <summary>
    /// Moves the text from just past the band's right edge until its end has passed the left edge;
    /// a new notice kills the running crossing and starts again with its own text.
    /// </summary>
    void ShowScrollText(string text)
    {
        ScrollNoticeText.text = text;
        RectTransform rt = ScrollNoticeText.rectTransform;
        // Killing without completing stops the earlier crossing, so its OnComplete cannot hide the
        // new text.
        rt.DOKill(false);
        // With an 800-wide parent and 400-wide text, x is 600. The text runs from 600 to -600, a
        // distance of 1200, which takes 12 seconds at the default speed of 100.
        float x = (((RectTransform)rt.parent).rect.width + ScrollNoticeText.preferredWidth) / 2;
        rt.anchoredPosition = new Vector2(x, rt.anchoredPosition.y);
        rt.DOAnchorPosX(-x, 2 * x / ScrollSpeed).SetEase(Ease.Linear).OnPlay(() => { XTransform.ActiveGameobject(ScrollNoticeText, true); }).OnComplete(() => { XTransform.ActiveGameobject(ScrollNoticeText, false); });
    }

    void ShowNoticeText(string text)
    {
        XTransform.ActiveGameobject(Panel, true);
        mCanvasGroup.blocksRaycasts = true;
        // One blocker is kept while the dialog is open, so a second notice only swaps the text.
        if (m_blocker == null)
        {
            m_blocker = CreateBlocker(GameApp.Gui.MainCanvas);
        }
        PanelNoticeText.text = text;
    }

    void ShowTopTipsText(string text)
    {
        TopTips.text = text;
        // Kills both tweens of an earlier tip, so its delayed slide-out cannot hide this one.
        TopTipsBG.DOKill(false);

        TopTipsBG.DOAnchorPosY(0, TopTipsMoveDuration, true).OnStart(() =>
        {
            XTransform.ActiveGameobject(TopTipsBG, true);
        });
        // Both tweens start now. The delay lets the slide-in finish and the tip rest before it
        // moves back to its own height.
        TopTipsBG.DOAnchorPosY(TopTipsBG.sizeDelta.y, TopTipsMoveDuration, true).SetDelay(TopTipsMoveDuration + TopTipsInterval).OnComplete(() =>
        {
            XTransform.ActiveGameobject(TopTipsBG, false);
        });
    }

    /// <summary>
    /// 显示提示界面
    /// </summary>
    static void ShowNoticePanel()
    {
        // Opens the UI when there is no instance yet, and again when the kept instance was closed;
        // the static callers then use instance directly.
        if (instance == null)
        {
            GameApp.Gui.OpenUI<Panel_SystemNotice>("Panel_SystemNotice");
        }
        else
        {
            if (!instance.gameObject.activeInHierarchy)
            {
                GameApp.Gui.OpenUI<Panel_SystemNotice>("Panel_SystemNotice");
            }
        }
    }

    public static bool IsShowingNotice
    {
        // Reflects only the dialog; the other three displays can be visible while this is false.
        get { return instance != null && instance.Panel.gameObject.activeInHierarchy; }
    }

    public static void ShowFloat(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        ShowNoticePanel();
        instance.ShowFloatText(text);
    }

    public static void ShowFloat(string text, params object[] args)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        // An explicit null args array skips string.Format, so the text is shown unformatted.
        if (args == null)
        {
            ShowFloat(text);
        }
        else
        {
            ShowFloat(string.Format(text, args));
        }
    }

    public static void ShowScroll(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        ShowNoticePanel();
        instance.ShowScrollText(text);
    }

    public static void ShowScroll(string text, params object[] args)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        if (args == null)
        {
            ShowScroll(text);
        }
        else
        {
            ShowScroll(string.Format(text, args));
        }
    }

    public static void ShowNotice(string text, UnityAction onConfirm = null, UnityAction onCancel = null)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        ShowNoticePanel();
        instance.ShowNoticeText(text);

        // A second call while the dialog is open replaces the callbacks set by the first call.
        instance.OnConfirm = onConfirm;
        instance.OnCancel = onCancel;
    }


    public static void ShowNotice(string text, params object[] args)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        if (args == null)
        {
            ShowNotice(text, null, null);
        }
        else
        {
            ShowNotice(string.Format(text, args), null, null);
        }
    }

    public static void ShowTopTips(string text, params object[] args)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        ShowNoticePanel();
        instance.ShowTopTipsText(string.Format(text, args));
    }

    public static void ShowTopTips(string text)
    {
        if (string.IsNullOrEmpty(text))
        {
            return;
        }

        ShowNoticePanel();
        instance.ShowTopTipsText(text);
    }

    public void OnLocalization()
    {
        // Reapplies localized text to the two button labels through their XUILocalize components.
        OkText.GetComponent<XUILocalize>().OnLocalization();
        CancelText.GetComponent<XUILocalize>().OnLocalization();
    }
}
