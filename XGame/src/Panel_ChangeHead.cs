/*
 * Head-icon chooser with three tabs, each listing that type's configured icons in a centering
 * scroll view. Awake binds toggles to tabs by child order, groups the D_HeadIcon config by type
 * and fills the chip and VIP displays. Open turns on the default tab and requests owned icons.
 * After the first ShowHeads sets canShow, tab switches rebuild the list. Centering a cell records
 * its index per tab and updates the arrows and use button; UpdateHead refreshes the widgets after
 * a use or buy.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;

public class Panel_ChangeHead : Panel_ChangeHeadVw
{
    /// <summary>
    /// Values 1–3 match the config Type field and the "show" property read in Open.
    /// </summary>
    private enum ePanelType
    {
        Free = 1,   // 普通头像
        Flag = 2,
        Advanced = 3,   // 高级头像
    }

    private enum eClickType
    {
        Other,
        Use,    // 使用
        Buy,    // 购买
    } 

    private ePanelType curPanelType = ePanelType.Free;      // 当前的面板类型
    private Widget_ChangeHead centerHead;

    private bool canShow = false;

    private eClickType m_useBtnType = eClickType.Other;

    private Dictionary<ePanelType, Toggle> toggleDic = new Dictionary<ePanelType, Toggle>();

    private Dictionary<ePanelType, int> lastIndexDic = new Dictionary<ePanelType, int>();

    private Dictionary<ePanelType, List<D_HeadIcon>> headConfigDic = new Dictionary<ePanelType, List<D_HeadIcon>>();

    protected override void Awake()
    {
        base.Awake();

        m_useTween = false;

        CloseBtn.onClick.AddListener(Close);

        UseBtn.onClick.AddListener(ClickUseBtn);
        RightBtn.onClick.AddListener(OnNext);
        LeftBtn.onClick.AddListener(OnPrevious);

        ScrollView.itemSource.OnInitializeItem = OnInitializeItem;
        ScrollView.OnCenter = OnCenter;
        ScrollView.OnStartMove = OnStartMove;

        EventCenterSystem.AddEventListener("MainPlayerVipLevelUp", MainPlayerVipLevelUpListener);
        EventCenterSystem.AddEventListener("MainPlayerAttributeUpdate", PlayerAttributeUpdateListener);

        int index = 0;
        // GetValues returns Free, Flag, Advanced in value order, so toggle children 0, 1 and 2 map
        // to them. The ToggleGroup needs at least three children.
        foreach (ePanelType type in System.Enum.GetValues(typeof(ePanelType)))
        {
            Toggle toggle = ToggleGroup.transform.GetChild(index).GetComponent<Toggle>();
            // The foreach variable is fresh per iteration, so each lambda keeps its own tab type.
            toggle.onValueChanged.AddListener((bool isOn) =>
            {
                OnToggle(isOn, type);
            });
            toggleDic.Add(type, toggle);
            ++index;
        }


        LevelText.text = GameApp.MainPlayer.Level.ToString();

        // Called with null once to fill the VIP background and chip text before any event arrives.
        MainPlayerVipLevelUpListener(null);
        PlayerAttributeUpdateListener(null);

        InitHeadList();
    }

    protected override void OnDisable()
    {
        base.OnDisable();

        EventCenterSystem.RemoveEventListener("MainPlayerVipLevelUp", MainPlayerVipLevelUpListener);
        EventCenterSystem.RemoveEventListener("MainPlayerAttributeUpdate", PlayerAttributeUpdateListener);
    }

    private void InitHeadList()
    {
        foreach (var config in D_HeadIcon.List)
        {
            // Type is cast straight to ePanelType. A tab whose type has no config rows gets no
            // list entry.
            ePanelType type = (ePanelType)config.Type;
            if (!headConfigDic.ContainsKey(type))
            {
                headConfigDic[type] = new List<D_HeadIcon>();
            }
            headConfigDic[type].Add(config);
        }
    }

    public override void Open()
    {
        base.Open();
        // "show" defaults to 1 (Free) and must be 1–3 for the toggleDic lookup.
        ePanelType defaultPanelType = (ePanelType)Property.Int("show", 1);
        // Setting isOn fires OnToggle, which rebuilds the list only once canShow is true.
        toggleDic[defaultPanelType].isOn = true;
        GameApp.PlayerSystem.C2GReqMyHeadIcons();
    }

    private void ClickUseBtn()
    {
        if (centerHead != null)
        {
            if (centerHead.UseType == Widget_ChangeHead.EUseType.CanUse)
            {
                m_useBtnType = eClickType.Use;
                // Use and buy send the same request; m_useBtnType is what lets the later refresh
                // tell them apart.
                GameApp.PlayerSystem.C2GReqUnlockOrUseHeadIcon(centerHead.HeadId);
            }
            else if (centerHead.UseType == Widget_ChangeHead.EUseType.NeedBuy)
            {
                m_useBtnType = eClickType.Buy;
                GameApp.PlayerSystem.C2GReqUnlockOrUseHeadIcon(centerHead.HeadId);
            }
            else if (centerHead.UseType == Widget_ChangeHead.EUseType.NeedRecharge)
            {
                // Recharge needs no server reply, so the mode is reset and UpdateHead will not
                // relabel heads.
                m_useBtnType = eClickType.Other;
                if (!GameApp.Gui.IsOpenUI("Panel_Recharge"))
                {
                    GameApp.Gui.OpenUI<Panel_Recharge>("Panel_Recharge", null);
                }
            }
        }
    }

    private void OnToggle(bool isOn, ePanelType type)
    {
        if (isOn)
        {
            curPanelType = type;
            switch (type)
            {
                case ePanelType.Free:
                    break;

                case ePanelType.Flag:
                    break;

                case ePanelType.Advanced:
                    break;
            }
            // Before the first ShowHeads, toggling only records the tab.
            if (canShow)
            {
                ShowHeads();
            }
        }
    }

    private void OnNext()
    {
        ScrollView.ToNext();
    }

    private void OnPrevious()
    {
        ScrollView.ToPrevious();
    }

    private void OnInitializeItem(Transform t, int index)
    {
        Widget_ChangeHead widget = t.GetComponent<Widget_ChangeHead>();
        // The index is bounded by totalCount, set in ShowHeads from the same tab's list.
        widget.SetData(headConfigDic[curPanelType][index], index);
        if(widget.UseType == Widget_ChangeHead.EUseType.CanUse)
        {
            CheckChooseHead(widget);
        }
    }

    private void CheckChooseHead(Widget_ChangeHead widget)
    {
        // Head is a string parsed as an int, so it must hold a numeric id.
        if (widget.HeadId == int.Parse(GameApp.MainPlayer.Head))
        {
            widget.ChangeOwnedText(XLocale.Lan(1601)); // 已选择
        }
        else
        {
            widget.ChangeOwnedText(XLocale.Lan(1098)); // 已拥有
        }
    }

    private void OnCenter(GameObject centerObj)
    {
        XTransform.IsEnable(UseBtn, true);
        centerHead = centerObj.GetComponent<Widget_ChangeHead>();
        // Remembered per tab so ShowHeads can restore the position when the tab returns.
        lastIndexDic[curPanelType] = centerHead.Index;
        // With 5 heads, index 0 hides Left and index 4 hides Right.
        XTransform.IsEnable(LeftBtn, centerHead.Index > 0);
        XTransform.IsEnable(RightBtn, centerHead.Index < headConfigDic[curPanelType].Count - 1);
        UpdateUseBtn();
    }

    private void OnStartMove()
    {
        // Disabled during scrolling so no click acts on a stale centerHead; OnCenter re-enables
        // them.
        XTransform.IsEnable(UseBtn, false);
        XTransform.IsEnable(LeftBtn, false);
        XTransform.IsEnable(RightBtn, false);
    }

    #region 监听
    private void MainPlayerVipLevelUpListener(object param)
    {
        // The sprite name comes from VIP; for example, VIP 3 gives "panel_role_bg_3".
        HeadBg.sprite = GameApp.Gui.RoleBgAtlas.GetSprite("panel_role_bg_" + GameApp.MainPlayer.Vip);
    }

    private void PlayerAttributeUpdateListener(object param)
    {
        // "N0" adds group separators and no decimals; for example, 1234567 gives "1,234,567" in
        // many cultures.
        ChipsText.text = GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP).ToString("N0");
    }
    #endregion

    public void ShowHeads()
    {
        canShow = true;
        ScrollView.ClearCells();
        ScrollView.totalCount = headConfigDic[curPanelType].Count;
        // Restores the tab's last centered index, or 0 on the tab's first showing.
        ScrollView.RefillCells(lastIndexDic.ContainsKey(curPanelType) ? lastIndexDic[curPanelType] : 0);
    }

    public void UpdateHead()
    {
        foreach (Transform t in ScrollView.content)
        {
            Widget_ChangeHead widget = t.GetComponent<Widget_ChangeHead>();
            widget.UpdateHead();

            // Only after a Use click are the selected/owned labels re-marked; after Buy the widget
            // just updates its state.
            if (m_useBtnType == eClickType.Use && widget.UseType == Widget_ChangeHead.EUseType.CanUse)
            {
                CheckChooseHead(widget);
            }
        }
        UpdateUseBtn();
    }

    /// <summary>
    /// Sets the label from the centered head's state. The enabled flag changes only in Use mode.
    /// </summary>
    private void UpdateUseBtn()
    {
        if (centerHead != null)
        {
            if (centerHead.UseType == Widget_ChangeHead.EUseType.CanUse)
            {
                UseBtnText.text = XLocale.Lan(1101);
                if (m_useBtnType == eClickType.Use)
                {
                    // After a use, the button is disabled on the head now in use.
                    XTransform.IsEnable(UseBtn, centerHead.HeadId == int.Parse(GameApp.MainPlayer.Head) ? false : true);
                }
            }
            else if (centerHead.UseType == Widget_ChangeHead.EUseType.NeedBuy)
            {
                UseBtnText.text = XLocale.Lan(1599);
            }
            else if(centerHead.UseType == Widget_ChangeHead.EUseType.NeedRecharge)
            {
                UseBtnText.text = XLocale.Lan(1180);
            }
        }
    }
}
