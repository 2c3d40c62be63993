/*
 * Tests the menu panel system and other main-menu parts, each in its own scene. Panel builds an
 * inactive panel with optional addition panels. MainMenuUiState holds the current state,
 * MainMenuUiBehaviour switches panels from that state on each frame, and Fading detects the
 * full-width texture drawn while a switch fades. Other tests cover the create-game form and room
 * creation, how languages are ordered and chosen, saved options applied on start, and gold for
 * rewarded ads with its cooldown, message box and failure cases.
 */
using System.Collections.Generic;
using I2.Loc;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

public class MenuPanelTests : Scene
{
    public MenuPanelTests()
    {
        // Every test starts in English, so text checks match English strings and the language test
        // can see the switch to Russian.
        LocalizationManager.CurrentLanguage = "English";
    }

    /// <summary>
    /// A fade counts only when a texture exactly as wide as the screen was drawn; narrower drawings
    /// are ignored.
    /// </summary>
    static bool Fading() { return GUI.Drawn.Exists(d => d.Kind == "Texture" && d.Position.width == Screen.width); }

    static MainMenuUiPanel Panel(string id, params GameObject[] additions)
    {
        GameObject go = new GameObject(id);
        go.SetActive(false);
        // Panels start inactive, so a test can tell which ones the UI behaviour switched on.
        return new MainMenuUiPanel { _panelId = id, Panel = go, AdditionPanels = new List<GameObject>(additions) };
    }

    [Fact]
    public void EachStateOpensItsPanelWithItsAdditionsAndFadesOnlyOnASwitch()
    {
        MainMenuUiState state = Add<MainMenuUiState>("State");
        // Chat is a panel of its own and also an addition of Multiplayer, so entering Multiplayer
        // must open it too.
        MainMenuUiPanel main = Panel("MainMenu"), chat = Panel("Chat"), multi = Panel("Multiplayer", chat.Panel);
        Add<MainMenuUiBehaviour>("Ui").PanelsList = new List<MainMenuUiPanel> { main, multi, chat };

        state.ChangeState(MainMenuUiState.UserInterfaceState.MainMenu);
        Step(2);
        Assert.True(main.GetPanelState());
        Assert.False(multi.GetPanelState() || chat.GetPanelState());
        // A fade is drawn in the first frames after a switch and is gone 12 frames later.
        Assert.True(Fading());
        Step(12);
        Assert.False(Fading());

        state.ChangeState(MainMenuUiState.UserInterfaceState.Multiplayer);
        Step(2);
        Assert.False(main.GetPanelState());
        Assert.True(multi.GetPanelState() && chat.GetPanelState());
        Assert.True(Fading());

        Step(12);
        // With the fade flag off, the next switch opens MainMenu without a fade, and the flag
        // reads true again afterwards.
        state.SetFadeoutChangeState(false);
        state.ChangeState(MainMenuUiState.UserInterfaceState.MainMenu);
        Step(2);
        Assert.True(main.GetPanelState());
        Assert.False(Fading());
        Assert.True(state.GetFadeoutChangeState());

        // A state without a panel case opens and closes nothing.
        state.UiState = (MainMenuUiState.UserInterfaceState)99;
        Step(2);
        Assert.True(main.GetPanelState());
        Assert.Empty(Debug.Lines);
    }

    [Fact]
    public void AMissingPanelOrStateControllerThrows()
    {
        // No MainMenuUiState exists yet, so the first frame logs a NullReferenceException with
        // this message and the test goes on.
        MainMenuUiBehaviour ui = Add<MainMenuUiBehaviour>("Ui");
        ui.PanelsList = new List<MainMenuUiPanel> { Panel("MainMenu") };
        Step();
        Assert.True(Logged("Exception: System.NullReferenceException: MainMenuUiState controller is missed"));

        // The behaviour is destroyed and a frame is stepped before the log is cleared, so messages
        // from the first part do not count in the second.
        Object.Destroy(ui.gameObject);
        Step();
        Debug.Lines.Clear();
        // The list has no Settings panel, so the behaviour logs both the lookup error and the
        // null-panel line and leaves MainMenu closed.
        Add<MainMenuUiState>("State").ChangeState(MainMenuUiState.UserInterfaceState.Settings);
        ui = Add<MainMenuUiBehaviour>("Ui");
        ui.PanelsList = new List<MainMenuUiPanel> { Panel("MainMenu") };
        Step();
        Assert.True(Logged("Error: Cant find ui panel by name: Settings"));
        Assert.True(Logged("Currend panel by ID: Settings is null"));
        Assert.False(ui.PanelsList[0].GetPanelState());
    }

    /// <summary>
    /// Each control gets its own GameObject, so switching one control's object, as happens to the
    /// tournament option, leaves the others alone.
    /// </summary>
    static T Control<T>(string name) where T : Component { return new GameObject(name).AddComponent<T>(); }

    [Fact]
    public void CreateGameOffersOnlineMapsAndCreatesTheRoomOfTheChosenMatch()
    {
        MainMenuUiState state = Add<MainMenuUiState>("State");
        Add<Hangar>("Hangar");
        Add<LevelSystem>("Levels");
        MainMenuUiLoadingBoxBehaviour loading = Add<MainMenuUiLoadingBoxBehaviour>("Loading");
        loading.LoadingBox = new GameObject("Box");
        loading.LoadingBox.SetActive(false);
        GameObject tournamentPanel = new GameObject("Tournament");
        // The tournament panel stays inactive while its loadout fields are set; the room later
        // carries its aircraft.
        tournamentPanel.SetActive(false);
        MainMenuUiTournament tournament = tournamentPanel.AddComponent<MainMenuUiTournament>();
        tournament._aircraft = "Jet"; tournament._gun = "Cannon"; tournament._missiles = "Rockets";
        tournamentPanel.SetActive(true);

        MainMenuUiCreateGame create = Add<MainMenuUiCreateGame>("CustomGames");
        create.ServerName = Control<InputField>("Name");
        create.Password = Control<InputField>("Password");
        create.RoundTypeButton = Control<ArrowButton>("Round");
        create.GameMapButton = Control<ArrowButton>("Map");
        create.GameMapButton.Label = Control<Text>("MapLabel");
        create._tournamentEnabledToggle = Control<Toggle>("Tournament");
        create._tournamentOptionToggle = Control<Toggle>("TournamentOption");
        create.MapIcon = Control<Image>("Icon");
        // After one frame the form offers two maps and two round types, selects team deathmatch,
        // shows the first map's splash and a room name starting with "Room ", and hides the
        // tournament option.
        Step();

        Assert.Equal(new[] { "Ocean", "Islands" }, create.GameMapButton.Content.ConvertAll(c => c.Name));
        Assert.Equal(new[] { "Deathmatch", "Team deathmatch" }, create.RoundTypeButton.Content.ConvertAll(c => c.DisplayName));
        Assert.Equal("BB_TEAMDEATHMATCH", create.RoundTypeButton.GetSelectedContent().Name);
        Assert.Equal("OceanSplash", create.MapIcon.sprite.name);
        Assert.StartsWith("Room ", create.ServerName.text);
        Assert.False(create._tournamentOptionToggle.gameObject.activeSelf);

        // Map selection wraps around: two steps forward from Ocean end on Ocean, and each change
        // updates the icon and the label.
        create.GameMapButton.SelectNext();
        Assert.Equal("IslandsSplash", create.MapIcon.sprite.name);
        Assert.Equal("Islands", create.GameMapButton.Label.text);
        create.GameMapButton.SelectNext();
        Assert.Equal("Ocean", create.GameMapButton.GetSelectedContent().Name);
        // One step back from Ocean gives Islands, and one step back from team deathmatch gives
        // deathmatch; the room must carry these values.
        create.GameMapButton.SelectPrevious();
        create.RoundTypeButton.SelectPrevious();

        create.Password.text = "secret";
        create._tournamentEnabledToggle.isOn = true;
        Step();
        // Once the tournament toggle is on, its option toggle appears on the next frame.
        Assert.True(create._tournamentOptionToggle.gameObject.activeSelf);
        // Starting creates the room with the name, the mode as an int, the map, password,
        // tournament flag and aircraft as custom properties, and shows the loading box; the map
        // level loads one frame later.
        create.OnTryStartGame();
        Room room = PhotonNetwork.room;
        Assert.Equal(create.ServerName.text, room.name);
        Assert.Equal((int)RoundType.BB_DEATHMATCH, room.customProperties["mode"]);
        Assert.Equal("Islands", room.customProperties["map"]);
        Assert.Equal("secret", room.customProperties["password"]);
        Assert.Equal(true, room.customProperties["tournament"]);
        Assert.Equal("Jet", room.customProperties["aircraft"]);
        Assert.True(loading.LoadingBox.activeSelf);
        Step();
        Assert.Equal("Islands", Application.loadedLevelName);
        // A game added after the load reads the round type back as deathmatch, and returning from
        // the form goes to the Multiplayer state.
        Add<bBPhotonGame>();
        Assert.Equal(RoundType.BB_DEATHMATCH, Utilities.GetRounType());
        create.ReturnBack();
        Assert.Equal(MainMenuUiState.UserInterfaceState.Multiplayer, state.UiState);
    }

    [Fact]
    public void LanguagesAreOrderedByNameAndSelectingOneChangesTheTranslation()
    {
        InterfacePage page = Add<InterfacePage>("Interface");
        page._gridTransform = Add<RectTransform>("Grid");
        var items = new Dictionary<string, UiLanguageItem>();
        // Items are added Russian first, so English being the grid's first child shows that the
        // page sorted them by name on its first frame.
        foreach (string language in new[] { "Russian", "English" })
        {
            UiLanguageItem item = Add<UiLanguageItem>(language, page._gridTransform.gameObject);
            item._language = language;
            item._selection = new GameObject("Mark");
            items[language] = item;
        }
        Step();

        Assert.Same(items["English"].transform, page._gridTransform.GetChild(0));
        Assert.True(items["English"]._selection.activeSelf);
        Assert.False(items["Russian"]._selection.activeSelf);

        // A click sets the current language and moves the selection mark, and both script
        // translations and level names follow it.
        items["Russian"].OnClick();
        Assert.Equal("Russian", LocalizationManager.CurrentLanguage);
        Assert.True(items["Russian"]._selection.activeSelf);
        Assert.False(items["English"]._selection.activeSelf);
        Assert.Equal("Награда", ScriptLocalization.Get("REWARD"));
        Assert.Equal("Океан", new LevelInfo { _levelName = "Ocean" }.LocalizedName);
    }

    [Fact]
    public void SavedOptionsAreAppliedWhenTheMenuStarts()
    {
        PlayerPrefs.SetFloat(bl_AllOptions.VOLUME_KEY, 0.25f);
        GameObject go = new GameObject("Settings");
        go.SetActive(false);
        // The object stays inactive until the applier has its options, and a second applier with
        // no options must not log anything.
        go.AddComponent<MainMenuSettingsApplyer>().Settings = go.AddComponent<bl_AllOptions>();
        Add<MainMenuSettingsApplyer>("Unset");
        go.SetActive(true);
        Step();
        Assert.Equal(0.25f, AudioListener.volume);
        // No quality was saved, so the level stays 0; a saved 3 takes effect only when
        // LoadAndApply runs again.
        Assert.Equal(0, QualitySettings.GetQualityLevel());

        PlayerPrefs.SetInt(bl_AllOptions.QUALITY_KEY, 3);
        go.GetComponent<bl_AllOptions>().LoadAndApply();
        Assert.Equal(3, QualitySettings.GetQualityLevel());
        Assert.Empty(Debug.Lines);
    }

    /// <summary>
    /// Builds the message box, currency, ads, analytics and a gold panel with a cooldown of 3, then
    /// steps one frame so they all start.
    /// </summary>
    static MainMenuUIGetGoldFromAdsPanel GoldPanel(out MainMenuUiMessageBox box, out CurrencyBehaviour currency)
    {
        box = Add<MainMenuUiMessageBox>("MessageBox");
        box.Box = new GameObject("Box");
        box.Title = Control<Text>("Title");
        box.Message = Control<Text>("Message");
        currency = Add<CurrencyBehaviour>("Currency");
        Add<AdsMediationBehaviour>("Ads");
        Add<AnalyticsBehaviour>("Analytics");
        MainMenuUIGetGoldFromAdsPanel panel = Add<MainMenuUIGetGoldFromAdsPanel>("GoldPanel");
        panel._timeDelayMax = 3;
        Step();
        return panel;
    }

    [Fact]
    public void GoldForAWatchedAdThenACooldown()
    {
        MainMenuUiMessageBox box;
        CurrencyBehaviour currency;
        MainMenuUIGetGoldFromAdsPanel panel = GoldPanel(out box, out currency);

        // A watched ad shows one rewarded video, pays 2 hard currency, states the amount in the
        // box and logs a Show Ads event keyed by the current level.
        panel.GetGold();
        Assert.Equal(new[] { "rewardedVideo" }, AdService.Shown);
        Assert.Equal("Reward", box.Title.text);
        Assert.Contains("You got <color=orange><size=40>2</size></color> gold coins", box.Message.text);
        Assert.Equal(2, (int)currency.GetCurency(CurrencyType.HARD).Value);
        Assert.Equal("Show Ads", Analytics.Events[0].Key);
        Assert.Equal(Application.loadedLevelName, Analytics.Events[0].Value["By Golds"]);

        // The cooldown starts at 3 and follows frame time: one 1-second frame leaves 2, and the
        // progress is (3 − 2) / 3 = 1/3.
        Assert.True(panel.IsTimer());
        Assert.Equal(3, panel.GetDelayTime());
        Step(1, 1f);
        Assert.Equal(2, panel.GetDelayTime());
        Assert.Equal(1f / 3, panel.GetDelayTimeProcent(), 4);
        // During the cooldown GetGold shows no ad; after two more seconds the timer is over and
        // the next ad raises the balance to 4.
        panel.GetGold();
        Assert.Single(AdService.Shown);
        Step(2, 1f);
        Assert.False(panel.IsTimer());
        panel.GetGold();
        Assert.Equal(4, (int)currency.GetCurency(CurrencyType.HARD).Value);
    }

    [Fact]
    public void NoAdReadyWarnsASkippedAdPaysNothingAndAnOwnCallbackTakesTheResult()
    {
        MainMenuUiMessageBox box;
        CurrencyBehaviour currency;
        MainMenuUIGetGoldFromAdsPanel panel = GoldPanel(out box, out currency);
        // With the timer off, each call below reaches the ad checks instead of the cooldown.
        panel._useTimer = false;

        AdService.Ready = false;
        // With no ad ready the box shows a warning, and its text changes when the internet is
        // unreachable; neither case pays or logs analytics.
        panel.GetGold();
        Assert.Equal("Warning", box.Title.text);
        Assert.Equal("Please try this feature later", box.Message.text);
        Application.internetReachability = NetworkReachability.NotReachable;
        panel.GetGold();
        Assert.Equal("Please switch on internet for unlock this feature", box.Message.text);
        Assert.Equal(0, (int)currency.GetCurency(CurrencyType.HARD).Value);
        Assert.Empty(Analytics.Events);

        AdService.Ready = true;
        AdService.Result = ShowResult.Skipped;
        // A skipped ad pays nothing.
        panel.GetGold();
        Assert.Equal(0, (int)currency.GetCurency(CurrencyType.HARD).Value);
        AdService.Result = ShowResult.Finished;
        ShowResult result = ShowResult.Failed;
        // With a callback, the finished result goes to the callback and the currency stays at 0,
        // so only plain GetGold pays.
        panel.GetGoldWithCallback(r => result = r);
        Assert.Equal(ShowResult.Finished, result);
        Assert.Equal(0, (int)currency.GetCurency(CurrencyType.HARD).Value);
    }
}
