using System;
using System.Linq;
using UnityEngine.UI;
using Xunit;

/// <summary>Lobby and account jobs (JOBS.md 6–14), run as the Player runs them.</summary>
[Collection("Game")]
public class LobbyTests
{
    // The lobby for a player with this info (defaults: Bob, id 1001, level 1, head 1), with chips.
    static Harness Lobby(Action<MyPlayerInfo, Harness> info = null, long chips = 5000)
    {
        var h = new Harness(account: "bob");
        h.WaitFor<C2GLoginGameMessage>(20);
        h.Send(new G2CLoginGameResultMessage { ErrorId = 0 });
        var my = new MyPlayerInfo { PlayerId = 1001, PlayerName = "Bob", Level = 1, HeadIcon = "1" };
        info?.Invoke(my, h);
        h.Send(new G2CSendMyPlayerInfoMessage { MyPlayerInfo = my });
        Assert.True(h.RunUntil(() => h.Panel<Panel_MainMenu>() != null), "no lobby\n" + string.Join("\n", h.Log));
        SetChips(h, chips);
        return h;
    }

    static void SetChips(Harness h, long chips)
    {
        h.Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)PlayerAttributeType.CHIP, AttributeValue = chips } } });
        h.RunUntil(() => GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) == chips);
    }

    static string Sprite(Harness h, string path) => h.Find(path).GetComponent<Image>().sprite?.name;

    const string Menu = "GameGUI/FixedLayer/Panel_MainMenu/";

    [Fact]
    public void LobbyShowsThePlayerAndItsButtonsOpenTheirScreens()
    {
        using (var h = Lobby((i, _) => { i.Level = 3; i.VipLevel = 2; i.HeadIcon = "2"; }, chips: 12345))
        {
            Assert.Equal("Bob", h.Text(Menu + "TitleBG/RoleIconBG/RoleName"));
            Assert.Equal("3", h.Text(Menu + "TitleBG/LvObj/LvBarBG/LvNum"));
            Assert.Equal("12,345", h.Text(Menu + "TitleBG/MyChipsObj/MyChipsText"));
            Assert.Equal("uicon_vip_m_2", Sprite(h, Menu + "TitleBG/VIPObj/VIPBarBtn/VIPIcon"));
            Assert.Equal("avatar_l_2", Sprite(h, Menu + "TitleBG/RoleIconBG/RoleIcon"));
            foreach (var (button, panel) in new[] { ("BottomBG/FriendBtn", "Panel_Friend"), ("BottomBG/RankBtn", "Panel_Rank"),
                ("BottomBG/EmailBtn", "Panel_Mail"), ("BottomBG/RewardBtn", "Panel_Rewards"), ("BottomBG/TaskBtn", "Panel_Dailytask"),
                ("TitleBG/VIPObj/VIPBarBtn", "Panel_VIP"), ("TitleBG/MyChipsObj/BuyChipsBtn", "Panel_Recharge"),
                ("TitleBG/MyChipsObj/SettingBtn", "Panel_Setting"), ("TitleBG/MyChipsObj/TrainingBtn", "Panel_TraniningCamp"),
                ("ContentBG/PlayContent/Viewport/Content/PokerTableBtn", "Panel_SelectTable"),
                ("ContentBG/PlayContent/Viewport/Content/DushBtn", "Panel_DushPoker"),
                ("ContentBG/PlayContent/Viewport/Content/KnockoutMatchBtn", "Panel_SelectKnockout"),
                ("ContentBG/PlayContent/Viewport/Content/ChampionMatchBtn", "Panel_ChampionTable"),
                ("ContentBG/PlayContent/Viewport/Content/SlotsBtn", "Panel_SlotMachine") })
            {
                h.Do("click " + Menu + button);
                h.Run(0.2);
                Assert.True(GameApp.Gui.IsOpenUI(panel), button + " did not open " + panel);
                GameApp.Gui.CloseUI(panel, false);
            }
            h.Do("click " + Menu + "ContentBG/PlayContent/Viewport/Content/AutoMatchBtn");
            h.WaitFor<C2GFindUsableTXPokerTableMessage>();
            h.Do("click " + Menu + "ContentBG/FreeChipsBG/GetChipsBtn");
            h.WaitFor<C2GReqReceiveOnlineRewardMessage>();
            h.Do("click " + Menu + "TitleBG/RoleIconBG/RoleIcon");
            Assert.True(h.RunUntil(() => h.Panel<Panel_PlayerInfo>() != null));
        }
    }

    [Fact]
    public void LobbyAvatarFromAUrlIsDownloaded()
    {
        using (var h = Lobby((i, g) =>
        {
            System.IO.File.WriteAllBytes(System.IO.Path.Combine(g.Folder, "res", "head.png"), new byte[] { 1, 2, 3 });
            i.HeadIcon = $"http://127.0.0.1:{g.HttpPort}/head.png";
        }))
            Assert.True(h.RunUntil(() => Sprite(h, Menu + "TitleBG/RoleIconBG/RoleIcon") != null
                && h.Find(Menu + "TitleBG/RoleIconBG/RoleIcon").GetComponent<Image>().sprite.texture.name == "head.png"));
    }
}
