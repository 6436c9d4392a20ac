using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using GameServer;
using Newtonsoft.Json.Linq;
using Xunit;

public class ConnectionTests
{
    const string Script = "{'on': {'C2GChangeNameMessage': [{'send': 'G2CSendChangeNameResultMessage', 'fields': {'CurName': 'Bob!'}}]}}";

    static XAsyncTcpClient Client(string key, int port, ConcurrentQueue<string> events)
    {
        // The pool as GameClient fills it: the inner messages plus the game's reply type.
        var pool = new XMessagePool();
        new InnerMessagePool().Register(pool);
        pool.RegisterMessage<G2CSendChangeNameResultMessage>(1039, null);
        var client = new XAsyncTcpClient(pool);
        client.OnConnFailure += e => events.Enqueue("failure");
        client.OnDisconnect += () => events.Enqueue("disconnect");
        client.Connect(new ClientConfig(key, "127.0.0.1", port, 30));
        return client;
    }

    static bool WaitFor(Func<bool> done)
    {
        for (int i = 0; i < 500 && !done(); i++) Thread.Sleep(10);
        return done();
    }

    [Fact]
    public void KeyExchangeEndsBeforeSuccessAndAScriptedReplyComesBack()
    {
        var log = new ConcurrentQueue<string>();
        var server = new StandInServer("secret-key", JObject.Parse(Script)) { Output = log.Enqueue };
        int port = server.ListenTcp(0, "game");
        var events = new ConcurrentQueue<string>();
        XDatagramMessage reply = null;
        bool matchedFirst = false;
        var client = Client("secret-key", port, events);
        client.OnConnSuccess += () =>
        {
            matchedFirst = log.Any(l => l.Contains("recv ReqReturnCypherMessage")) && log.Any(l => l.Contains("send ResCypherMatchedMessage"));
            events.Enqueue("success");
        };
        client.OnRecvMessage += m => reply = m;

        Assert.True(WaitFor(() => events.Contains("success")));
        Assert.True(matchedFirst);
        Assert.True(client.CheckConnect());
        Assert.True(WaitFor(() => client.ServerTime > 0));  // the first heartbeat's answer

        client.Send(new C2GChangeNameMessage { NewName = "Bob" });
        Assert.True(WaitFor(() => reply != null));
        Assert.Equal("Bob!", Assert.IsType<G2CSendChangeNameResultMessage>(reply).CurName);
        Assert.Contains(log, l => l.Contains("recv C2GChangeNameMessage(1026)") && l.Contains("\"NewName\":\"Bob\""));

        client.Disconnect();
        Assert.True(WaitFor(() => events.Contains("disconnect")));
        Assert.False(client.CheckConnect());
    }

    [Fact]
    public void WrongKeyNeverReportsSuccess()
    {
        var server = new StandInServer("secret-key", null) { Output = _ => { } };
        var events = new ConcurrentQueue<string>();
        var client = Client("other-key", server.ListenTcp(0, "game"), events);
        client.OnConnSuccess += () => events.Enqueue("success");

        Assert.True(WaitFor(() => events.Contains("failure")));
        Thread.Sleep(200);
        Assert.DoesNotContain("success", events);
        Assert.False(client.CheckConnect());
    }
}
