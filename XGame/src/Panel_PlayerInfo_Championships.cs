/*
 * Shows one player's championship record and, on the viewer's own profile, a countdown for the
 * watch, a toggle for showing it and a join button. SetData fills the view and starts the
 * countdown from RemainTime. Update lowers it once per real second, and OnEnable recomputes it
 * from endTime because Update does not run while the tab is hidden. When the count reaches zero
 * the leftTime setter swaps in the gray watch and tells PlayerSystem and the owner through
 * OnShowWatch.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Panel_PlayerInfo_Championships : Panel_PlayerInfo_ChampionshipsVw
{
    public List<GameObject> GoldImgList;
    public Action<bool> OnShowWatch;

    private PlayerChampionInfo info;
    /// <summary>
    /// Real-time moment, on the Time.realtimeSinceStartup clock, at which the countdown ends.
    /// </summary>
    private float endTime;
    /// <summary>
    /// Unscaled seconds gathered toward the next one-second tick.
    /// </summary>
    private float elapsed;
    private long mLeftTime;

    public bool IsInstantiated { get; private set; }

    private void Update()
    {
        if (leftTime > 0)
        {
            elapsed += Time.unscaledDeltaTime;
            if(elapsed >= 1)
            {
                leftTime--;
                elapsed = 0;
            }
        }
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        if (leftTime > 0)
        {
            // Only a running countdown is resynced, e.g. endTime 3700 and reopening at 1300 s
            // gives 2400.
            leftTime = (long)(endTime - Time.realtimeSinceStartup);
        }
        if (leftTime < 0)
        {
            leftTime = 0;
        }
    }

    private long leftTime
    {
        get {
            return mLeftTime;
        }
        // Every assignment redraws the timer text; any value at or below zero also runs the expiry
        // switch below.
        set {
            mLeftTime = value;
            XUIUtility.Format(LeftTimeText, TimeUtility.ToTimerString(mLeftTime, true, true));
            if(mLeftTime <= 0)
            {
                XTransform.ActiveGameobject(LeftTimeText, false);
                XTransform.ActiveGameobject(GrayWatch, true);
                XTransform.ActiveGameobject(GoldWatch, false);
                GameApp.PlayerSystem.IsShowWatch = false;
                if (OnShowWatch != null)
                {
                    OnShowWatch(false);
                }
            }
        }
    }

    protected override void Awake()
    {
        base.Awake();
        IsInstantiated = true;
        JoinButton.onClick.AddListener(OnJoin);
        ShowBraceletToggle.onValueChanged.AddListener(OnToggle);
        XSelectable selectable = ShowBraceletToggle.GetComponent<XSelectable>();
        if (selectable)
        {
            selectable.IsTransitionText = false;
        }
    }

    private void OnJoin()
    {
        // Leaves the profile before opening the championship table, which opens only if not
        // already open.
        GameApp.Gui.CloseUI("Panel_PlayerInfo", false);
        if (GameApp.Gui.IsOpenUI("Panel_ChampionTable") == false)
        {
            GameApp.Gui.OpenUI<Panel_ChampionTable>("Panel_ChampionTable");
        }
    }

    private void OnToggle(bool isOn)
    {
        // The choice is always sent to the server; the local watch state and the header change
        // only while time remains.
        GameApp.PlayerSystem.C2GReqUpdateShowWatch(isOn);
        if (OnShowWatch != null)
        {
            if(leftTime > 0)
            {
                GameApp.PlayerSystem.IsShowWatch = isOn;
                OnShowWatch(isOn);
            }
        }
    }

    public void SetData(PlayerChampionInfo info, bool isSelf)
    {
        this.info = info;

        XUIUtility.Format(BraceletTimes, info.ExchangeTimes);
        // Right-aligned on the own profile, centered for others.
        BraceletTimes.alignment = isSelf ? TextAnchor.MiddleRight : TextAnchor.MiddleCenter;
        XUIUtility.Format(GoldText, info.GoldenNum);
        ShowBraceletToggle.SetIsOnWithoutNotify(info.Show == 1);  // the server's value, not a choice to send back

        XTransform.ActiveGameobject(GrayWatch, info.RemainTime <= 0);
        XTransform.ActiveGameobject(GoldWatch, info.RemainTime > 0);

        XTransform.ActiveGameobject(LeftTimeText, isSelf && info.RemainTime > 0);

        XTransform.ActiveGameobject(ShowBraceletToggle.gameObject, isSelf);
        XTransform.ActiveGameobject(JoinButton.gameObject, isSelf);
        XTransform.ActiveGameobject(TipsText.gameObject, !isSelf);

        // Shows the first GoldenNum gold images and hides the rest, e.g. 5 images and 2 golds leave
        // images 0 and 1 shown.
        for (int i = GoldImgList.Count - 1; i >= 0; i--)
        {
            GoldImgList[i].SetActive(i < info.GoldenNum);
        }

        // Only the own profile counts down; for others leftTime stays 0 and Update does nothing.
        if (isSelf && info.RemainTime > 0)
        {
            leftTime = info.RemainTime;
            // e.g. 3600 s left at 100 s since startup gives endTime 3700.
            endTime = Time.realtimeSinceStartup + leftTime;
        }
    }
}
