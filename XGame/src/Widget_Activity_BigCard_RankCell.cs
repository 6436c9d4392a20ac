/*
 * Rank list row for the big-card activity. SetData stores the player ID and fills the texts, and
 * the praise button and head icon both act on that stored ID.
 */
using UnityEngine;
using UnityEngine.UI;

public class Widget_Activity_BigCard_RankCell : Widget_Activity_BigCard_RankCellVw
{
    private long playerId;

    protected override void Awake()
    {
        base.Awake();
        PraiseBtn.onClick.AddListener(OnPraise);
        XEventTrigger.GetListener(HeadIcon.gameObject).onClick = OnOpenPlayerInfo;
    }

    private void OnPraise()
    {
        GameApp.LikeSystem.C2GReqLikeSomeone(playerId);
        // Disables the button once a praise has been sent.
        XTransform.IsEnable(PraiseBtn, false);
    }

    private void OnOpenPlayerInfo(GameObject obj)
    {
        GameApp.PlayerSystem.OpenPlayerInfoPanel(playerId, Panel_PlayerInfo.EPanelType.Info);
    }

    public void SetData(RankInfo info)
    {
        playerId = info.PlayerId;
        HeadIcon.sprite = PlayerSystem.GetPlayerHeadIcon(info.HeadIcon);
        PlayerNameText.text = info.Name;
        // CreateTime is divided by 1000 before formatting, so 5000 becomes 5.
        TimeText.text = TimeUtility.GetTimeBefore(info.CreateTime / 1000);
        // TableType and CardRank are cast straight to their enums before their names are looked
        // up.
        LevelText.text = TexasUtility.GetTexasPokerModelName((TexasPokerModel)info.TableType);
        PokerTypeText.text = TexasPoker.GetCombinationName((TextasPokerCombination)info.CardRank);
        ChipsNumText.text = TexasUtility.ToChipString(info.Value, true);
    }
}
