using System.Linq;
using Xunit;

[Collection("Game")]
public class LoginTests
{
    [Fact]
    public void LoginToTheLobby()
    {
        using (var h = new Harness(account: "bob"))
        {
            h.LoginToLobby("Bob");
        }
    }
}
