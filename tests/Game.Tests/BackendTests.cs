/*
 * Runs the PHP backend client against the test Server and uses StepUntil to wait for each
 * request's effect. It covers the loaded profile, what the server stores, logged lines, bans, hash
 * failures, retries while the server is down, and no requests in local-file mode. Server.Profile
 * gives the stored profile dictionary for an id, so a test can change it before the next load or
 * read it after a call.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class BackendTests : Scene
{
    [Fact]
    public void SignInLoadsTheProfileAndABuyShowsInTheNextOne()
    {
        PhpVersionTest php = StartBackend();
        // Start-up signs in as vk1 and loads a profile with 5000 money and 50 gold that is neither
        // newly registered nor banned.
        StepUntil(() => php.profile_loaded);
        Assert.Equal("vk1", php.uid);
        Assert.True(Logged("Items parsed, money: 5000, gold: 50"));
        Assert.False(php.profile_isRegistred || php.profile_banned);

        // Cleared so the wait below sees the reload that follows the purchase.
        php.profile_loaded = false;
        BB_Customizer.instance.ItemBuy("item_c_su27", 1000, 0, 1);
        StepUntil(() => php.profile_loaded);
        Assert.True(BB_PlayerInfo.instance.IsBuyed("item_c_su27"));
        Assert.Equal(4000, BB_PlayerInfo.instance.GetMoney(0));
    }

    [Fact]
    public void EachCallChangesTheStoredProfile()
    {
        PhpVersionTest php = StartBackend();
        StepUntil(() => php.profile_loaded);
        // This is the live stored profile, so the waits below see each change as the server
        // applies it.
        Dictionary<string, object> p = Server.Profile("vk1");
        php.SetNick("Ace");
        StepUntil(() => Kostyl.profile_from_json.nick == "Ace");
        Assert.True(php.profile_isRegistred);
        php.SetProfile(100, 5, 2, 1);
        php.SetConsumables(3);
        php.ConvertMoney(500, 10);
        php.SetPremium(20);
        php.SetSMX("eq1");
        php.CreateFleet("Wing");
        php.FindPlayer("Ace");
        // The calls are sent back to back, and one wait covers all of their results.
        StepUntil(() => Logged("Fleet: Wing") && php.FindResponce != "" && (string)p["smx"] == "eq1" && (int)p["money"] == 5600
            && (int)p["gold"] == 25 && (int)p["item_rkit"] == 3 && (int)p["premium"] == 1);
        Assert.Contains("Ace", php.FindResponce);

        php.GetLeads();
        StepUntil(() => Logged("Leader: Ace"));
        // Once the ban is stored, it is the next profile load that reports it.
        php.SetBan(1);
        StepUntil(() => (int)p["status_ban"] == 1);
        php.GetProfile(string.Empty, false);
        StepUntil(() => php.profile_banned);
        Assert.Equal(3, BB_PlayerInfo.instance.GetConsumables("item_rkit"));
    }

    [Theory]
    [InlineData("money", 999999)]
    [InlineData("gold", 9999)]
    public void TooMuchMoneyBans(string field, int value)
    {
        PhpVersionTest php = StartBackend();
        StepUntil(() => php.profile_loaded);
        // Money or gold above a limit in the stored profile bans the player on the next load.
        Server.Profile("vk1")[field] = value;
        php.GetProfile(string.Empty, false);
        StepUntil(() => php.profile_banned);
    }

    [Fact]
    public void WrongHashesLeaveTheProfileUnloaded()
    {
        PhpVersionTest php = StartBackend();
        StepUntil(() => php.profile_loaded);
        php.profile_loaded = false;
        // A changed item value fails the hash check, and a wrong key fails it with a different
        // message. Neither load sets profile_loaded.
        Server.Profile("vk1")["item_c_ch"] = "01";
        php.GetProfile(string.Empty, false);
        StepUntil(() => Logged("hash ERROR!"));
        php.hashKey = "wrong";
        php.GetProfile(string.Empty, false);
        StepUntil(() => Logged("incorrect hash"));
        Step(5);
        Assert.False(php.profile_loaded);
    }

    [Fact]
    public void AServerThatIsDownShowsTheErrorWindowAndLeadersAreAskedAgainLater()
    {
        PhpVersionTest php = StartBackend();
        MainMenuHud hud = Add<MainMenuHud>();
        hud._errorWindow = new GameObject("Error");
        hud._errorWindow.SetActive(false);
        // With the server gone, the leaders request is retried at least once and the profile load
        // fails too. The wait takes more than five seconds of game time, and the error window is
        // shown.
        Server.Dispose();
        php.GetLeads();
        StepUntil(() => Debug.Lines.FindAll(l => l == "Failed: leads50.php").Count >= 2 && Logged("Failed: getprofile4.php"));
        Assert.True(Time.time > 5f);
        Assert.True(hud._errorWindow.activeSelf);
        Assert.False(php.profile_loaded);
    }

    [Fact]
    public void LocalFileModeMakesNoRequest()
    {
        PhpVersionTest php = StartBackend();
        // In local-file mode no profile is ever created on the server.
        GlobalSettings.DatabaseMode = DatabaseMode.LocalFile;
        Step(10);
        Assert.Null(Server.Profile("vk1"));
        Assert.False(php.profile_loaded);
    }
}
