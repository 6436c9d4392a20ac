using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using GameServer;
using Newtonsoft.Json.Linq;
using UnityEngine;
using Xunit;

[Collection("Game")]
public class ConnectionTests
{
    const string Script = "{'on': {'C2GChangeNameMessage': [{'send': 'G2CSendChangeNameResultMessage', 'fields': {'CurName': 'Bob!'}}]}}";

    // The game as a scene starts it: a GameApp object (Awake inits every system GameApp registers).
    // The scene has no GameGUI, so GameApp.Start stops (logged) before it opens the first panel.
    static GameClient StartGame()
    {
        EngineLoop.Reset();
        new GameObject("GameApp").AddComponent<GameApp>();
        return GameApp.Client;
    }

    // Runs engine frames (GameApp.Update -> GameClient.OnUpdate) until done or about 5 seconds.
    static bool RunFrames(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++) { EngineLoop.Tick(0.02f); Thread.Sleep(10); }
        return done();
    }

    [Fact]
    public void GameClientExchangesKeysAndHandlesAScriptedReplyOnTheMainThread()
    {
        var log = new ConcurrentQueue<string>();
        var server = new StandInServer("secret-key", JObject.Parse(Script)) { Output = log.Enqueue };
        var client = StartGame();
        GameApp.MainPlayer = new MainPlayer(1, "Bob");
        bool connected = false;
        client.mOnConnectGameSuccess = () => connected = log.Any(l => l.Contains("send ResCypherMatchedMessage"));
        client.Connect2Game("secret-key", "127.0.0.1", server.ListenTcp(0, "game"));

        Assert.True(RunFrames(() => connected));
        client.Send2Game(new C2GChangeNameMessage { NewName = "Bob" });
        Assert.True(RunFrames(() => GameApp.MainPlayer.Name == "Bob!"));
        client.Disconnec2Game();
    }

    [Fact]
    public void WrongKeyNeverReportsSuccess()
    {
        var log = new ConcurrentQueue<string>();
        var server = new StandInServer("secret-key", null) { Output = log.Enqueue };
        var client = StartGame();
        bool connected = false;
        client.mOnConnectGameSuccess = () => connected = true;
        client.Connect2Game("other-key", "127.0.0.1", server.ListenTcp(0, "game"));

        Assert.True(RunFrames(() => log.Any(l => l.EndsWith(" closed"))));
        for (int i = 0; i < 20; i++) EngineLoop.Tick(0.02f);  // frames for a late success to show
        Assert.False(connected);
    }
}
