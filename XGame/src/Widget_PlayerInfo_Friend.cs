/*
 * Shows actions for one friend, namely sending chips, liking and deleting, each acting on the id
 * stored by SetData.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_PlayerInfo_Friend : Widget_PlayerInfo_FriendVw
{
    private long playerId;
    private string playerName;

    /// <summary>
    /// Write-only; switches the button label and disables the button once a like is given.
    /// </summary>
    private bool isPraised
    {
        set
        {
            PraiseBtnText.text = value ? XLocale.Lan(1291) : XLocale.Lan(1292);
            XTransform.IsEnable(PraiseBtn, !value);
        }
    }

    protected override void Awake()
    {
        base.Awake();
        SendChipsBtn.onClick.AddListener(OnSendChips);
        PraiseBtn.onClick.AddListener(OnPraise);
        DeleteBtn.onClick.AddListener(OnDelete);
    }

    void OnSendChips()
    {
        GameApp.FriendSystem.C2GGiveAwayChipsToGame(playerId);
    }

    void OnPraise()
    {
        GameApp.LikeSystem.C2GReqLikeSomeone(playerId);
        // The button is locked right after the request, without waiting for a reply.
        isPraised = true;
    }

    void OnDelete()
    {
        GameApp.FriendSystem.DeleteFriend(playerId, playerName);
    }

    public void SetData(long id, string name, bool isPraised)
    {
        playerId = id;
        playerName = name;
        this.isPraised = isPraised;
    }
}
