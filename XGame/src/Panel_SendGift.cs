/*
 * Runs the gift panel. Gifts from the gift table are grouped by type once, and each tab of the
 * toggle group shows one group in a recycling list, with tab index i showing gift type i+1. The
 * chosen gift is held in the static Widget_SingleGift.CurrentSelect. Send gives it to TargetId and
 * SendAll gives it to everyone (target 0), each only while the Texas table panel is open and after
 * a chip check.
 */
using SG;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Panel_SendGift : Panel_SendGiftVw
{
    private List<D_Gift> curDataList;
    /// <summary>
    /// Gift lists keyed by gift type, built on the first Open and reused afterwards.
    /// </summary>
    private Dictionary<int, List<D_Gift>> GiftTypeDic = new Dictionary<int, List<D_Gift>>();
    /// <summary>
    /// Recipient that OnClickSend passes with the selected gift.
    /// </summary>
    public long TargetId { get; set; }

    protected override void Awake()
    {
        base.Awake();
        GiftContent.itemSource.OnInitializeItem += this.OnInitializeItem;
        Send.onClick.AddListener(OnClickSend);
        SendAll.onClick.AddListener(OnClickSendAll);
        Toggle[] toggles = ToggleGroup.GetComponentsInChildren<Toggle>();
        ToggleGroup.OnToggleValueChange += this.OnToggle;
    }

    private void OnInitializeItem(Transform item, int index)
    {
        item.GetComponent<Widget_SingleGift>().SetGift(GetGiftData(index));
    }

    private void OnClickSendAll()
    {
        // 0 means no gift is selected, and UpdateContent resets it to 0 on every tab change.
        if (Widget_SingleGift.CurrentSelect == 0)
        {
            Panel_SystemNotice.ShowTopTips(XLocale.Lan(1057));
            return;
        }
        Panel_TexasTable gui = null;
        if (GameApp.Gui.IsOpenUI("Panel_TexasTable", out gui))
        {
            // Sending to all costs the price times the table's valid player count; for example, a
            // price of 100 with 6 players needs at least 600 chips.
            if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < D_Gift.Find(Widget_SingleGift.CurrentSelect).Price * gui.TableData.ValidPlayerNum.Value)
            {
                Panel_SystemNotice.ShowTopTips(XLocale.Lan(1367));
                return;
            }
            GameApp.TxinteractionSystem.C2FReqSendGift(Widget_SingleGift.CurrentSelect, 0);
        }
        // The panel closes even when the table panel is not open, in which case nothing is sent.
        Close();
    }

    private void OnClickSend()
    {
        if (Widget_SingleGift.CurrentSelect == 0)
        {
            Panel_SystemNotice.ShowTopTips(XLocale.Lan(1057));
            return;
        }
        Panel_TexasTable gui = null;
        if (GameApp.Gui.IsOpenUI("Panel_TexasTable", out gui))
        {
            if (GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) < D_Gift.Find(Widget_SingleGift.CurrentSelect).Price)
            {
                Panel_SystemNotice.ShowTopTips(XLocale.Lan(1367));
                return;
            }
            GameApp.TxinteractionSystem.C2FReqSendGift(Widget_SingleGift.CurrentSelect, TargetId);
        }
        Close();
    }

    private void InitGiftData()
    {
        int length = D_Gift.List.Count;
        // Grouping runs only while the dictionary is empty, so later Opens reuse it.
        if (GiftTypeDic.Count == 0)
        {
            for (int i = 0; i < length; i++)
            {
                List<D_Gift> list;
                if (!GiftTypeDic.TryGetValue(D_Gift.List[i].Type, out list))
                {
                    list = new List<D_Gift>();
                    GiftTypeDic[D_Gift.List[i].Type] = list;
                }
                list.Add(D_Gift.List[i]);
            }
        }
    }

    private void UpdateContent(int type)
    {
        List<D_Gift> list;
        // An unknown type leaves the current list and selection unchanged.
        if (GiftTypeDic.TryGetValue(type, out list))
        {
            curDataList = list;
            // Clearing the selection stops a gift picked on the previous tab from being sent.
            Widget_SingleGift.CurrentSelect = 0;
            GiftContent.ClearCells();
            GiftContent.totalCount = curDataList.Count;
            GiftContent.RefillCells();
        }
    }

    public override void Open()
    {
        base.Open();
        this.InitGiftData();
        // Tab 0 is forced on. If it is off, setting isOn relies on the group's change event to
        // load the list; if it is already on, setting it would change nothing, so OnToggle is
        // called directly.
        Toggle toggle = ToggleGroup.GetToggle(0);
        if (!toggle.isOn)
        {
            toggle.isOn = true;
        }
        else
        {
            OnToggle(0, true);
        }
    }

    public override void Close()
    {
        GiftContent.ClearCells();
        base.Close();
    }

    public D_Gift GetGiftData(int index)
    {
        if (curDataList == null)
        {
            return null;
        }
        // index must be below curDataList.Count, which GiftContent.totalCount keeps true.
        return curDataList[index];
    }

    public void OnToggle(int index, bool isOn)
    {
        if (isOn)
        {
            UpdateContent(index + 1);
        }
    }
}
