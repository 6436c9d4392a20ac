using System;
using System.Linq;
using Xunit;

[Collection("Game")]
public class TableTests
{
    const string Lobby = "Panel_MainMenu/ContentBG/PlayContent/Viewport/Content/";

    static Harness Lobbied(long chips)
    {
        var h = new Harness();
        h.LoginToLobby();
        h.Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)PlayerAttributeType.CHIP, AttributeValue = chips } } });
        h.Run(0.2);
        return h;
    }

    /// <summary>The select panel's five stage backgrounds, as its prefab holds them (placeholders hold none).</summary>
    static void Stages(Panel_SelectTable p)
    {
        p.StageBGs = Enumerable.Range(0, 5).Select(i => new UnityEngine.GameObject("Stage" + i).AddComponent<UnityEngine.UI.Image>()).ToArray();
        p.NowStage = new UnityEngine.GameObject("NowStage").AddComponent<UnityEngine.RectTransform>();
    }

    /// <summary>Find (773) answered with the room, join (774) answered with the table (2561).</summary>
    static void EnterTable(Harness h, int type = 1, int stage = 2)
    {
        Assert.Equal("t1", h.JoinRoom().TableToken);
        h.Send(new F2CSendTxTableInfosMessage { Type = type, Stage = stage, TurnInterval = 15, DIndex = 1, BigBlind = 2000,
            SeatInfos = { new SeatInfo { PlayerId = 7, PlayerName = "Ann", SeatNo = 1, ChipSum = 50000, PlayerState = 1, PlayerIcon = "1" } },
            PotInfos = { new TxPotInfo { PotId = 0, ChipSum = 3000 } } });
        Assert.True(h.RunUntil(() => h.Panel<Panel_TexasTable>() != null));
    }

    [Fact]
    public void CashTable()
    {
        using (var h = Lobbied(100000))
        {
            h.Do("click " + Lobby + "PokerTableBtn");
            Stages(h.Panel<Panel_SelectTable>());
            h.Do("set Panel_SelectTable/SelectSlider 1");  // the top value: the last stage background
            Assert.Equal("Advanced", h.Text("Panel_SelectTable/BG/SelectStageBg/SelectStageText"));
            Assert.Equal("1,000/2,000", h.Text("Panel_SelectTable/Diban/Mangzhu/BlindText"));
            Assert.Equal("40,000/400K", h.Text("Panel_SelectTable/Diban/Xiedaichouma/BringChipText"));
            h.Do("click Panel_SelectTable/Toggles/Player9Toggle ");
            h.Do("click Panel_SelectTable/OkButton ");
            var find = h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            Assert.Equal(new[] { 1, 12, 9 }, new[] { find.TxType, find.TableStage, find.SeatCapacity });
            EnterTable(h);
            var table = h.Panel<Panel_TexasTable>().TableData;
            Assert.Equal(TexasPokerModel.Normal, table.Model.Value);
            Assert.Equal(2, table.Level.Value);
        }
    }

    [Fact]
    public void TooFewChipsForTheTableOpensTheShop()
    {
        using (var h = Lobbied(1000))
        {
            h.Do("click " + Lobby + "PokerTableBtn");
            Stages(h.Panel<Panel_SelectTable>());
            h.Do("set Panel_SelectTable/SelectSlider 1");
            h.Do("click Panel_SelectTable/OkButton ");
            h.Run(2);
            Assert.NotNull(h.Panel<Panel_Recharge>());
            Assert.Empty(h.Received<C2GFindUsableTXPokerTableMessage>());
        }
    }

    [Fact]
    public void LostMatchPanelCloses()
    {
        using (var h = Lobbied(100000))
        {
            h.Send(new G2CSendchampionRankMessage { TableStage = 1, TurnNo = 1, ChampionRank = 5 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_LoseMatch>() != null));
            h.Do("click Panel_LoseMatch/CloseBtn");
            Assert.True(h.RunUntil(() => h.Panel<Panel_LoseMatch>() == null, 3));
        }
    }
}
