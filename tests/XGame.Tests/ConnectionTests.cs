using System.Linq;
using System.Threading;
using Xunit;

// Issue 6: the game connection, as the game makes it, against the server stand-in.
[Collection("Game")]
public class ConnectionTests
{
    [Fact]
    public void GameClientExchangesKeysAndHandlesAScriptedReplyOnTheMainThread()
    {
        const string Script = "{'on': {'C2GChangeNameMessage': [{'send': 'G2CSendChangeNameResultMessage', 'fields': {'CurName': 'Bob!'}}]}}";
        using (var h = new Harness(script: Script))
        {
            h.LoginToLobby();  // the connect success signs in, and sign-in sends the login (512)
            var log = h.Log.ToList();
            Assert.InRange(log.FindIndex(l => l.Contains("send ResCypherMatchedMessage")), 0, log.FindIndex(l => l.Contains("recv C2GLoginGameMessage")));
            GameApp.Client.Send2Game(new C2GChangeNameMessage { NewName = "Bob" });
            Assert.True(SpinWait.SpinUntil(() => h.Log.Any(l => l.Contains("send G2CSendChangeNameResultMessage")), 5000));
            Thread.Sleep(100);  // the reply has come in, but no frame has run to handle it
            Assert.Equal("Bob", GameApp.MainPlayer.Name);
            Assert.True(h.RunUntil(() => GameApp.MainPlayer.Name == "Bob!"));
        }
    }

    [Fact]
    public void WrongKeyNeverReportsSuccess()
    {
        using (var h = new Harness(gate: "{'pass': 'wrong-key-123456'}"))
        {
            Assert.True(h.RunUntil(() => h.Log.Any(l => l.EndsWith(" closed"))));  // either side closes: the key does not decode
            h.Run(1);  // frames for a late success to show
            Assert.Empty(h.Received<C2GLoginGameMessage>());  // a success would have signed in and sent the login
        }
    }
}
