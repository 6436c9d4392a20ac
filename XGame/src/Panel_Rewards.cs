/*
 * Hosts the rewards window, with a sign-in tab and an achievement tab that each show a child panel
 * instantiated under Content on first use. Awake binds each enum value to the toggle at the
 * matching child index. Open turns on the tab named by the "show" property and binds the two tab
 * badges to RedSystem counts. RewardsSystem calls the ShowOrUpdate methods when server replies
 * arrive, and they act only for the visible tab.
 */
using System;
using System.Collections.Generic;
using UniRx;
using UnityEngine;
using UnityEngine.UI;

public class Panel_Rewards : Panel_RewardsVw
{
    public enum ePanelType
    {
        //每日签到
        SignIn = 1,
        //每日成就
        Achievement = 2,
    }

    public GameObject SignPanel;
    public GameObject AchievementPanel;
    private GameObject insSignPanel;
    private GameObject insAchievementPanel;

    private ePanelType curPanelType;

    private Dictionary<ePanelType, Toggle> toggleDic = new Dictionary<ePanelType, Toggle>();

    public bool IsShowPanel(ePanelType type)
    {
        return curPanelType == type;
    }

    protected override void Awake()
    {
        base.Awake();
        CloseBtn.onClick.AddListener(Close);
        int i = 0;
        // Enum.GetValues yields SignIn then Achievement, so ToggleGroup child 0 must be the
        // sign-in toggle and child 1 the achievement toggle.
        foreach (ePanelType type in Enum.GetValues(typeof(ePanelType)))
        {
            Toggle toggle = ToggleGroup.transform.GetChild(i).GetComponent<Toggle>();
            toggle.onValueChanged.AddListener((isOn) => { OnToggle(isOn, type); });
            toggleDic.Add(type, toggle);
            i++;
        }
    }

    public override void Open()
    {
        base.Open();
        // Defaults to 1 (SignIn); a value that is not a defined ePanelType has no entry in
        // toggleDic, and the lookup throws.
        ePanelType startupPanel = (ePanelType)this.Property.Int("show", 1);
        toggleDic[startupPanel].isOn = true;
        // AddTo(this) disposes these subscriptions when this component's GameObject is destroyed.
        GameApp.RedSystem.DailySignTotalNum.Subscribe(value =>
        {
            Widget_Point_Red_SignIn.SetNum(value);
        }).AddTo(this);
        GameApp.RedSystem.AchievementTotalNum.Subscribe(value =>
        {
            Widget_Point_Red.SetNum(value);
        }).AddTo(this);
    }

    public override void Close()
    {
        base.Close();
    }

    private void OnToggle(bool isOn, ePanelType type)
    {
        if (isOn)
        {
            // Hides both child panels before curPanelType changes, so the ShowOrUpdate methods
            // reactivate only the chosen one.
            ResetContent();
            curPanelType = type;
            switch (type)
            {
                case ePanelType.SignIn:
                    ShowOrUpdateSignInPanel();
                    break;
                case ePanelType.Achievement:
                    ShowOrUpdateAchievementPanel();
                    break;
            }
        }
    }

    public void ShowOrUpdateSignInPanel()
    {
        if (curPanelType != ePanelType.SignIn)
            return;
        // The first visit creates the panel and asks the server for sign-in data; the reply comes
        // back here through RewardsSystem and refreshes the panel.
        if (!insSignPanel)
        {
            insSignPanel = XTransform.AddChild(Content.gameObject, SignPanel);
            GameApp.RewardsSystem.C2GReqSignPanel();
        }

        insSignPanel.SetActive(true);
        insSignPanel.GetComponent<Panel_SignIn>().UpdateData();
    }

    public void ShowOrUpdateAchievementPanel()
    {
        if (curPanelType != ePanelType.Achievement)
            return;

        if (!insAchievementPanel)
        {
            insAchievementPanel = XTransform.AddChild(Content.gameObject, AchievementPanel);
            GameApp.RewardsSystem.C2GReqAchievementPanel();
        }

        insAchievementPanel.SetActive(true);
        insAchievementPanel.GetComponent<Panel_Achievement>().UpdateData();
    }

    private void ResetContent()
    {
        if (insSignPanel && insSignPanel.activeInHierarchy)
        {
            insSignPanel.SetActive(false);
        }

        if (insAchievementPanel && insAchievementPanel.activeInHierarchy)
        {
            insAchievementPanel.SetActive(false);
        }
    }
}
