using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using GameServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

/// <summary>GameApp and the engine loop are static: every test that starts the game runs in this collection, one at a time.</summary>
[CollectionDefinition("Game", DisableParallelization = true)]
public class GameCollection { }

/// <summary>
/// One game per test: the server stand-in in-process on free loopback ports, the client pointed at it through the
/// Player's settings (environment), the Player's own scene, frames, the Player's commands as the user's input.
/// </summary>
public sealed class Harness : IDisposable
{
    public const string Pass = "test-key-1234567";
    public readonly StandInServer Server;
    public readonly ConcurrentQueue<string> Log = new ConcurrentQueue<string>();
    public readonly string Folder;  // this test's temp folder: persistent data, gate file, resources
    public readonly int GamePort, HttpPort, RoomPort;

    /// <param name="gate">Extra gate fields (JSON) over ip, port, pass and resourceAddr.</param>
    /// <param name="res">The resource folder the stand-in serves; null: one with an empty resVersions.properties.</param>
    /// <param name="script">The stand-in's script ({"on": {...}}), or null.</param>
    public Harness(string account = "bob", bool debug = false, string gate = null, string res = null, string script = null, string data = null, string persistent = null)
    {
        EngineLoop.Reset();
        Folder = Path.Combine(Path.GetTempPath(), "xgame-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(Folder);
        Server = new StandInServer(Pass, script == null ? null : JObject.Parse(script)) { Output = Log.Enqueue };
        GamePort = Server.ListenTcp(0, "game");
        RoomPort = Server.ListenTcp(0, "room");
        HttpPort = FreePort();
        var gateJson = new JObject { ["ip"] = "127.0.0.1", ["port"] = GamePort, ["pass"] = Pass, ["resourceAddr"] = $"http://127.0.0.1:{HttpPort}/" };
        if (gate != null) gateJson.Merge(JObject.Parse(gate));
        File.WriteAllText(Path.Combine(Folder, "gate.json"), gateJson.ToString());
        if (res == null)
        {
            res = Path.Combine(Folder, "res");
            Directory.CreateDirectory(Path.Combine(res, CommonSettings.GetPlatformName()));
            File.WriteAllText(Path.Combine(res, CommonSettings.GetPlatformName(), "resVersions.properties"), "");
        }
        Server.ListenHttp(HttpPort, Path.Combine(Folder, "gate.json"), res);

        Environment.SetEnvironmentVariable("XGAME_SERVER", "127.0.0.1");
        Environment.SetEnvironmentVariable("XGAME_GATE_PORT", HttpPort.ToString());
        Environment.SetEnvironmentVariable("XGAME_ACCOUNT", account);
        Environment.SetEnvironmentVariable("XGAME_DATA", data);
        Environment.SetEnvironmentVariable("XGAME_PERSISTENT", persistent ?? Path.Combine(Folder, "persistent"));
        Environment.SetEnvironmentVariable("XGAME_DEBUG", debug ? "1" : null);
        Environment.SetEnvironmentVariable("XGAME_LOGIN_FAILURE", null);

        // Fresh systems, as a new process has: GameApp's are static, and Init on used ones would subscribe twice.
        var systems = new KernelSystemMgr();
        GameApp.Inject(systems);
        typeof(GameApp).GetField("kernelSystemMgr", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, systems);
        GameApp.MainPlayer = null;
        InnotechSDK.PayAnswersPaid = false;
        // Empty tables, as a new process has: ConfigSystem.Read adds to the D_* classes' static rows.
        foreach (var t in typeof(D_Global).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(XDatagramBean)) && t.Name.StartsWith("D_")))
            t.GetMethod("Clear", BindingFlags.Public | BindingFlags.Static)?.Invoke(null, null);

        XGame.Player.Program.BuildScene();
    }

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }

    /// <summary>Runs frames (1/30 s of game time each) until the condition holds; false after the real-time timeout.</summary>
    public bool RunUntil(Func<bool> done, double seconds = 10)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed.TotalSeconds > seconds) return false;
            Frame();
        }
        return true;
    }

    /// <summary>Runs frames for a span of game time.</summary>
    public void Run(double seconds)
    {
        for (int i = 0; i < seconds * 30; i++) Frame();
    }

    static void Frame()
    {
        EngineLoop.Tick(1f / 30f);  // as the Player does; an exception is the test's failure here
        Thread.Sleep(2);  // the network threads' turn
    }

    /// <summary>The user's input, through the Player's command code (click, type, set, key, dump).</summary>
    public void Do(string command)
    {
        XGame.Player.Commands.Execute(command, out double wait);
        if (wait > 0) Run(wait);
    }

    public GameObject Find(string path) => XGame.Player.Commands.Find(path);

    public string Text(string path) => Find(path).GetComponent<UnityEngine.UI.Text>().text;

    /// <summary>The panel of that name if it is open, else null.</summary>
    public T Panel<T>(string name = null) where T : XUIController =>
        GameApp.Gui != null && GameApp.Gui.IsOpenUI<T>(name ?? typeof(T).Name, out T ui) ? ui : null;

    public void Send(XDatagramMessage message) => Server.Send(message);

    public T[] Received<T>() where T : XDatagramMessage => Server.Received.OfType<T>().ToArray();

    /// <summary>Runs frames until the client has sent a message of that type; returns the last one.</summary>
    public T WaitFor<T>(double seconds = 10) where T : XDatagramMessage
    {
        Assert.True(RunUntil(() => Received<T>().Length > 0, seconds), "the client sent no " + typeof(T).Name + "\n" + string.Join("\n", Log));
        return Received<T>().Last();
    }

    /// <summary>A new game, logged in to the lobby (<see cref="LoginToLobby"/>).</summary>
    public static Harness InLobby(Action<MyPlayerInfo> info = null, long? chips = null, string persistent = null)
    {
        var h = new Harness(persistent: persistent);
        h.LoginToLobby(info, chips);
        return h;
    }

    /// <summary>
    /// Start-up, version check, sign-in and login answered with 513 (success) and 1024 (Bob, id 1001, level 1, head 1,
    /// as info changes it): Panel_MainMenu open; then the chips (1025), if given.
    /// </summary>
    public void LoginToLobby(Action<MyPlayerInfo> info = null, long? chips = null)
    {
        WaitFor<C2GLoginGameMessage>(20);
        Send(new G2CLoginGameResultMessage { ErrorId = 0 });
        var my = new MyPlayerInfo { PlayerId = 1001, PlayerName = "Bob", Level = 1, HeadIcon = "1" };
        info?.Invoke(my);
        Send(new G2CSendMyPlayerInfoMessage { MyPlayerInfo = my });
        Assert.True(RunUntil(() => Panel<Panel_MainMenu>() != null), "Panel_MainMenu did not open\n" + string.Join("\n", Log));
        if (chips != null) SetChips(chips.Value);
    }

    /// <summary>The chips (1025), run until the client holds them.</summary>
    public void SetChips(long chips)
    {
        Send(new G2CSendPlayerCurrencyInfoMessage { PlayerAttributeInfo = { new PlayerAttributeInfo { AttributeType = (int)PlayerAttributeType.CHIP, AttributeValue = chips } } });
        Assert.True(RunUntil(() => GameApp.MainPlayer.GetPlayerAttribute(PlayerAttributeType.CHIP) == chips));
    }

    /// <summary>The find result (773) with this stand-in's room as FightServerToken: the client connects to the room and joins (774).</summary>
    public C2FJoinTableToFightMessage JoinRoom(string tableToken = "t1")
    {
        Send(new G2CFindUsableTableResultMessage { FightServerToken = $"{{\"ip\":\"127.0.0.1\",\"port\":{RoomPort},\"pass\":\"{Pass}\"}}", TableToken = tableToken });
        return WaitFor<C2FJoinTableToFightMessage>();
    }

    public void Dispose()
    {
        GameApp.Clear();  // as GameApp.Restart does: the static config tables emptied, the connections closed
        EngineLoop.Reset();  // OnDestroy: GameApp quits its systems
        GameApp.MainPlayer = null;
        try { Directory.Delete(Folder, true); } catch (IOException) { }
    }
}
