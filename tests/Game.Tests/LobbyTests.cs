using Xunit;

// The lobby's jobs, each run from the start (host/) with typed commands, as a player would.
public class LobbyTests
{
    [Fact]
    public void FirstStartCreatesTheGuestAndShowsTheLobbyAndASecondStartKeepsIt()
    {
        using (var host = new HostRun())
        {
            string shown = host.Run("wait 3", "show");
            string nickname = host.Pref("GameData_PlayerName");
            Assert.StartsWith("Player", nickname);
            Assert.Contains("wndNewMainMono/inputFieldPlayerName [input \"" + nickname + "\"]", shown);
            Assert.Contains("wndNewMainMono/txtGold = \"0\"", shown);
            Assert.Contains("wndNewMainMono/txtPlayerRank = \"Bronze\"", shown);
            Assert.Equal(host.DeviceId, host.Pref("GameData_PlayerId"));
            Assert.Equal("30007", host.Pref("GameData_BattleHero"));

            host.Run("wait 3");
            Assert.Equal(nickname, host.Pref("GameData_PlayerName"));
        }
    }
}
