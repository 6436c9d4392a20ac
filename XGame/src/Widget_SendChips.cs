/*
 * One row of a send-chips list. SetData fills in the friend's name, level, chips, VIP icon and
 * head, shows the gift amount from global config, and marks the row as sent when the id is already
 * in FriendSystem.SendChipsList. Clicking Send requests the gift and switches the row to sent
 * right away, without waiting for a reply.
 */
using UnityEngine;

public class Widget_SendChips : Widget_SendChipsVw
{
    public int Index { get; private set; }
    private FriendBrief info;

    /// <summary>
    /// The sent state shows the text and hides the button, so the row offers no second send until
    /// SetData recomputes it.
    /// </summary>
    public bool IsChipsSended
    {
        set
        {
            XTransform.ActiveGameobject(SendTxt, value);
            XTransform.ActiveGameobject(SendBtn, !value);
        }
    }
    protected override void Awake()
    {
        base.Awake();
        SendBtn.onClick.AddListener(ClickSendBtn);
        XEventTrigger.GetListener(HeadIcon.gameObject).onClick = ClickHead;
    }


    public void SetData(FriendBrief brief, int index)
    {
        info = brief;
        Index = index;
        PlayerNameTxt.text = info.Name;
        XUIUtility.Format(LvTxt, info.Level);
        XUIUtility.Format(ChipsNumTxt, TexasUtility.ToChipString(info.Chips));
        // The amount shown comes from the global config entry and is the same for every friend.
        RewardNum.text = D_Global.Find(GlobalConstValue.GlobalSendChipsConfigID).IntVal.ToString();
        VipIcon.sprite = VipSystem.GetVipIcon(info.VipLevel);
        HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(info.HeadIcon);
        IsChipsSended = GameApp.FriendSystem.SendChipsList.IndexOf(info.PlayerId) != -1;
        XTransform.ActiveGameobject(Watch, brief.ShowWatch == 1);
    }


    private void ClickSendBtn()
    {
        GameApp.FriendSystem.C2GGiveAwayChipsToGame(info.PlayerId);
        // Marked locally at once; SetData later relies on SendChipsList to keep the row in the
        // sent state.
        IsChipsSended = true;
    }

    private void ClickHead(GameObject obj)
    {
        GameApp.PlayerSystem.OpenPlayerInfoPanel(info.PlayerId, Panel_PlayerInfo.EPanelType.Info);
    }
}
