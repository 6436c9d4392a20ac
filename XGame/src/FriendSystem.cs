using System;
using System.Collections.Generic;

/// <summary>
/// The friend list, adding and deleting friends, and the daily chip gift to a friend.
/// </summary>
public class FriendSystem : KernelSystem
{
    /// <summary>Text id of the delete confirmation, formatted with the friend's name.</summary>
    public const int DELETE_FRIEND_LAN = 1683;

    public List<FriendBrief> Friends = new List<FriendBrief>();
    /// <summary>Friends already sent chips today.</summary>
    public List<long> SendChipsList = new List<long>();

    public override bool Init() { return true; }
    public override void OnQuit() { }
    public override void OnUpdate(float timespan) { }

    public override void Clear()
    {
        Friends.Clear();
        SendChipsList.Clear();
    }

    public void C2GReqFriendList()
    {
        GameApp.Client.Send2Game(new C2GReqFriendListMessage());
    }

    public void G2CSendFriendList(G2CSendFriendListMessage msg)
    {
        Friends = msg.Friends ?? new List<FriendBrief>();
        SendChipsList = msg.SendChipsList ?? new List<long>();
        Panel_Friend panel;
        if (GameApp.Gui.IsOpenUI<Panel_Friend>("Panel_Friend", out panel))
        {
            panel.UpdateList();
        }
    }

    public void C2GReqAddFriendToGame(long playerId)
    {
        GameApp.Client.Send2Game(new C2GReqAddFriendToGameMessage { PlayerId = playerId });
    }

    public void C2GGiveAwayChipsToGame(long playerId)
    {
        if (!SendChipsList.Contains(playerId))
        {
            SendChipsList.Add(playerId);
        }
        GameApp.Client.Send2Game(new C2GGiveAwayChipsToGameMessage { PlayerId = playerId });
    }

    /// <summary>Asks to confirm, then deletes the friend and calls onDeleted.</summary>
    public void DeleteFriend(long playerId, string name, Action onDeleted = null)
    {
        Panel_SystemNotice.ShowNotice(XLocale.Format(DELETE_FRIEND_LAN, name), () =>
        {
            GameApp.Client.Send2Game(new C2GReqDeleteFriendMessage { PlayerId = playerId });
            Friends.RemoveAll(f => f.PlayerId == playerId);
            if (onDeleted != null) onDeleted();
        });
    }
}
