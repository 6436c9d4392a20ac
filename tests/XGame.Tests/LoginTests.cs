/*
 * Drives the game from a cold start through sign-in to the lobby with a harness that plays the
 * server's side. Each test waits for a client message, sends the reply, and then runs frames until
 * the UI or a system shows the result. The class is in the "Game" collection, so xUnit runs these
 * tests one at a time rather than in parallel, because they read static GameApp state. Two helpers
 * read the UI: TopTip returns the system notice's top tip text or null, and Path builds a
 * slash-joined hierarchy path for a transform.
 */
using System.Linq;
using System.Reflection;
using Xunit;

// Jobs 1, 3, 4, 5: start-up, login, a new player's name, entering the game.
[Collection("Game")]
public class LoginTests
{
    [Fact]
    public void StartUpThenLoginToTheLobby()
    {
        // The using block disposes the harness even when an assertion throws partway through the
        // test.
        using (var h = new Harness(account: "bob"))
        {
            // Job 1: the 26 systems made and initialised (GameGui found its layers), Panel_CheckVersion first.
            var systems = typeof(GameApp).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => typeof(KernelSystem).IsAssignableFrom(p.PropertyType)).Select(p => p.GetValue(null)).ToArray();
            // Reflection counts every public static property of GameApp whose type is a
            // KernelSystem, so adding or removing such a property changes the expected 26.
            Assert.Equal(26, systems.Length);
            // Assert.All with Assert.NotNull fails on the first system that start-up left null.
            Assert.All(systems, Assert.NotNull);
            Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>() != null, 5));
            Assert.NotNull(GameApp.Gui.MainCanvas);
            // Path walks up to the root, so this pins the panel's parent two levels below GameGUI:
            // root GameGUI, then child FixedLayer, gives "GameGUI/FixedLayer".
            Assert.Equal("GameGUI/FixedLayer", Path(h.Panel<Panel_CheckVersion>().transform.parent));

            // Job 3: key exchange, sign-in stand-in, C2GLoginGame with the account; 513 shown on the panel.
            var login = h.WaitFor<C2GLoginGameMessage>(20);
            Assert.Equal("bob", login.Account);
            // The first message the server received must be the cypher request, so the test
            // requires the key exchange to come before the login message.
            Assert.True(h.Server.Received.First() is ReqReturnCypherMessage);
            h.Send(new G2CLoginGameResultMessage { ErrorId = 0 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>().PrograssText.text == XLocale.Lan(8)));

            // Job 5: 1024 makes MainPlayer, opens the lobby with the name, closes the start panel, asks for base info.
            h.Send(new G2CSendMyPlayerInfoMessage { MyPlayerInfo = new MyPlayerInfo { PlayerId = 1001, PlayerName = "Bob", Level = 3, HeadIcon = "1", TraniningStage = 9 } });
            Assert.True(h.RunUntil(() => h.Panel<Panel_MainMenu>() != null));
            Assert.Equal("Bob", GameApp.MainPlayer.Name);
            Assert.Equal("Bob", h.Text("RoleName"));
            Assert.Null(h.Panel<Panel_CheckVersion>());
            // The base-info request must carry the PlayerId 1001 that was sent in the player info.
            Assert.Equal(1001, h.WaitFor<C2GReqPlayerBaseInfoMessage>().PlayerId);

            // 1025 sets the currencies the lobby shows; 1032 answers the base info.
            h.Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)PlayerAttributeType.CHIP, AttributeValue = 12345 } } });
            // The second argument reports the text actually shown when the wait fails; 12345 must
            // be displayed with a group separator, as "12,345".
            Assert.True(h.RunUntil(() => h.Text("MyChipsText") == "12,345"), h.Text("MyChipsText"));
            h.Send(new G2CSendPlayerBaseInfoMessage { PlayerId = 1001, BaseInfo = new PlayerBaseInfo(), ChampionInfo = new PlayerChampionInfo { Show = 1, RemainTime = 60 }, VipInfo = new PlayerVipInfo() });
            // After base info whose champion Show is 1, PlayerSystem.IsShowWatch must become true.
            Assert.True(h.RunUntil(() => GameApp.PlayerSystem.IsShowWatch));
        }
    }

    [Fact]
    public void DebugBuildStartsWithTheSplashThenTheSameLogin()
    {
        // With debug set, the splash panel is expected before the check-version panel.
        using (var h = new Harness(debug: true))
        {
            Assert.True(h.RunUntil(() => h.Panel<Panel_Splash>() != null, 5));
            // One condition checks both parts, so the version panel must be open at a moment when
            // the splash is already gone.
            Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>() != null && h.Panel<Panel_Splash>() == null));
            // Reaching the login message shows that start-up continues as usual after the splash.
            h.WaitFor<C2GLoginGameMessage>(20);
        }
    }

    [Fact]
    public void NewPlayerChoosesAName()
    {
        using (var h = new Harness(account: "newbie"))
        {
            h.WaitFor<C2GLoginGameMessage>(20);
            h.Send(new G2CLoginGameResultMessage { ErrorId = 0 });
            // A new account gets this notice instead of player info, and its AccountId 77 must
            // come back in every name check.
            h.Send(new G2CNotifyNewPlayerInputNameMessage { AccountId = 77 });
            Assert.True(h.RunUntil(() => h.Panel<Panel_CreateName>() != null));

            // Harness commands are text: "type <object> <text>" fills an input and "click
            // <object>" presses a button.
            h.Do("type NameInput Taken");
            h.Do("click OkBtn");
            var check = h.WaitFor<C2GReqCheckNameMessage>();
            Assert.Equal(77, check.AccountId);
            Assert.Equal("Taken", check.NickName);
            h.Send(new G2CResCheckNameResultMessage { Result = 2 });  // refused: a tip, the panel stays for another name
            // The expected tip is the localized refusal formatted with the result code 2.
            Assert.True(h.RunUntil(() => TopTip(h) == XLocale.Format(LocaleStr.name_not_available__ID, 2)), TopTip(h));
            Assert.NotNull(h.Panel<Panel_CreateName>());

            h.Do("type NameInput Alice");
            h.Do("click OkBtn");
            // Counting the received checks, rather than waiting for any check, proves that the
            // second click sends a second request.
            Assert.True(h.RunUntil(() => h.Received<C2GReqCheckNameMessage>().Length == 2));
            Assert.Equal("Alice", h.Received<C2GReqCheckNameMessage>().Last().NickName);
            // Result 0 accepts the name; the lobby then opens once the player info arrives.
            h.Send(new G2CResCheckNameResultMessage { Result = 0 });
            h.Send(new G2CSendMyPlayerInfoMessage { MyPlayerInfo = new MyPlayerInfo { PlayerId = 1002, PlayerName = "Alice", Level = 1, HeadIcon = "1", TraniningStage = 9 } });
            Assert.True(h.RunUntil(() => h.Panel<Panel_MainMenu>() != null));
            // Entering the lobby must close the name panel.
            Assert.Null(h.Panel<Panel_CreateName>());
            Assert.Equal("Alice", h.Text("RoleName"));
        }
    }

    [Fact]
    public void FailedLoginCodeIsShown()
    {
        using (var h = new Harness())
        {
            h.WaitFor<C2GLoginGameMessage>(20);
            h.Send(new G2CLoginGameResultMessage { ErrorId = 7 });
            // A nonzero ErrorId is appended to the localized prefix, so 7 shows as XLocale.Lan(10)
            // followed by "7".
            Assert.True(h.RunUntil(() => h.Panel<Panel_CheckVersion>().PrograssText.text == XLocale.Lan(10) + 7));
            // Running on a little longer shows that the lobby does not open after the failure.
            h.Run(1);
            Assert.Null(h.Panel<Panel_MainMenu>());
        }
    }

    [Fact]
    public void FailedSignInShowsATip()
    {
        using (var h = new Harness())
        {
            // The variable is set after the harness starts and makes sign-in fail with the reason
            // "cancelled", which the tip must end with.
            System.Environment.SetEnvironmentVariable("XGAME_LOGIN_FAILURE", "cancelled");
            Assert.True(h.RunUntil(() => TopTip(h) == XLocale.Lan(10) + "cancelled", 20), TopTip(h));
            // A failed sign-in must not send the login message.
            Assert.Empty(h.Received<C2GLoginGameMessage>());
        }
    }

    static string TopTip(Harness h)
    {
        // The helper returns null when no system notice is open, so callers can compare its result
        // directly.
        var notice = h.Panel<Panel_SystemNotice>();
        return notice == null ? null : XTransform.FindInChild(notice.transform, "TopTipsBG/TopTips").GetComponent<UnityEngine.UI.Text>().text;
    }

    /// <summary>
    /// The recursion stops at the root, whose name begins the path.
    /// </summary>
    static string Path(UnityEngine.Transform t) => t.parent == null ? t.name : Path(t.parent) + "/" + t.name;
}
