/*
 * Exercises the main-menu HUD. Menu builds a HUD whose six windows and loading text are fresh game
 * objects, and Open lists the names of the active windows so a whole window state compares as one
 * string. Two tests start the backend and step frames until the profile loads, then follow either
 * the path into the level or the ban screen. The rest call window and social methods directly and
 * check what they switch on or record.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuHudTests : Scene
{
    MainMenuHud Menu()
    {
        MainMenuHud hud = Add<MainMenuHud>();
        // Each window has its own named GameObject, so Open reports states as readable names such
        // as "Failed,Error".
        hud._connectionWindow = new GameObject("Connection");
        hud._registrationWindow = new GameObject("Registration");
        hud._connectionFailedWindow = new GameObject("Failed");
        hud._beginWindow = new GameObject("Begin");
        hud._banWindow = new GameObject("Ban");
        hud._errorWindow = new GameObject("Error");
        hud._loadingProc = Add<UnityEngine.UI.Text>("Loading");
        return hud;
    }

    static string Open(MainMenuHud h)
    {
        // The array order fixes the order of the joined names: PhpDown gives "Failed,Error"
        // because the failed window is listed before the error window.
        GameObject[] all = { h._connectionWindow, h._registrationWindow, h._connectionFailedWindow, h._beginWindow, h._banWindow, h._errorWindow };
        return string.Join(",", all.Where(w => w.activeSelf).Select(w => w.name));
    }

    [Fact]
    public void LoadedProfileEntersAndLoadsTheLevel()
    {
        PhpVersionTest php = StartBackend();
        Add<CameraControl>();
        Add<BB_GUI>();
        // The queue is switched on first, so the later check that it is off shows that the path
        // into the level turned it off.
        Network.isMessageQueueRunning = true;
        MainMenuHud hud = Menu();
        StepUntil(() => php.profile_loaded);
        Assert.True(hud._connectionWindow.activeSelf);
        // After 50 more frames neither the connection window nor the registration window may still
        // be open.
        Step(50);
        Assert.False(hud._connectionWindow.activeSelf || hud._registrationWindow.activeSelf);
        StepUntil(() => Application.loadedLevelName == "Loduot");
        // The level must not load until more than 18.5 seconds of game time have passed, and by
        // then the loading text reads "100%".
        Assert.True(Time.time > 18.5f);
        Assert.Equal("100%", hud._loadingProc.text);
        Assert.False(Network.isMessageQueueRunning);
        Assert.Equal(3f, CameraControl.instance._contrastStr);
    }

    [Fact]
    public void BannedProfileShowsOnlyTheBanWindow()
    {
        PhpVersionTest php = StartBackend();
        StepUntil(() => php.profile_loaded);
        // Marks the signed-in profile as banned on the server, then reloads it, so the client sees
        // the ban before the HUD exists.
        Server.Profile("vk1")["status_ban"] = 1;
        php.GetProfile(string.Empty, false);
        StepUntil(() => php.profile_banned);
        MainMenuHud hud = Menu();
        // After 250 frames the ban window is the only window open and no level has been loaded.
        Step(250);
        Assert.Equal("Ban", Open(hud));
        Assert.Empty(Application.LoadedLevels);
    }

    [Fact]
    public void EachWindowCallShowsItsWindows()
    {
        MainMenuHud hud = Menu();
        hud.TryToConnect();
        Assert.Equal("Connection", Open(hud));
        hud.RegistrationWindow();
        Assert.Equal("Registration", Open(hud));
        hud.ConnectionFailed();
        Assert.Equal("Failed", Open(hud));
        hud.PhpDown();
        Assert.Equal("Failed,Error", Open(hud));
    }

    [Fact]
    public void SharesToFacebookOnlyAndOpensTheStorePage()
    {
        MainMenuHud hud = Menu();
        SocialNetworkBehaviour social = Add<SocialNetworkBehaviour>();
        // The share count is read as a baseline, so only the FB call may add one; the VK call only
        // leaves a log line naming the method and its argument.
        int shares = Adunion4Unity.Instance.FbShares;
        hud.OpenSocial("FB");
        hud.OpenSocial("VK");
        Assert.Equal(shares + 1, Adunion4Unity.Instance.FbShares);
        Assert.True(Logged("OpenSocial(String) : Void: VK"));
        hud.OpenRateUs();
        Assert.Equal(new[] { social._rateUsUrl }, Application.OpenedUrls);
    }
}
