// Starts the game as the engine would start its first scene: the game server stand-in, the main menu's
// objects with their real components, then frames until the menu loads its next level.
using System;
using System.Collections.Generic;
using System.Threading;
using GameServer;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Builds the scene in order: the server first so the backend's URL can point at it, then the
    /// backend and other singletons, the HUD and the menu panels, and only then runs frames.
    /// </summary>
    public static void Main()
    {
        const string key = "host-key";
        // Disposing ends the server only after the frame loop and the summary line have run.
        using (PhpServer server = new PhpServer(key))
        {
            server.Start();
            // Both the secure and the plain protocol become plain http, so every request goes to
            // the server's base URL without TLS.
            PhpVersionTest.SecureProtocol = PhpVersionTest.Protocol = "http://";
            PhpVersionTest.baseUrl = server.BaseUrl;

            GameObject backend = new GameObject("PhpVersionTest");
            // The backend is given the same key the server was created with.
            backend.AddComponent<PhpVersionTest>().hashKey = key;
            backend.AddComponent<BB_PlayerInfo>();
            new GameObject("SocialNetwork").AddComponent<SocialNetwork>();
            new GameObject("Customizer").AddComponent<BB_Customizer>();
            new GameObject("Main Camera").AddComponent<CameraControl>();
            new GameObject("GUI").AddComponent<BB_GUI>();
            new GameObject("SkillSystem").AddComponent<SkillSystem>();

            MainMenuHud hud = new GameObject("MainMenuHud").AddComponent<MainMenuHud>();
            hud._connectionWindow = new GameObject("ConnectionWindow");
            hud._registrationWindow = new GameObject("RegistrationWindow");
            hud._loadingWin = new GameObject("LoadingWindow");
            hud._loadingProc = new GameObject("LoadingText").AddComponent<UnityEngine.UI.Text>();
            MainMenuUiBehaviour ui = AddMenuPanels();

            // Frames run until the menu has loaded the level named Loduot or until engine time
            // reaches 60 seconds, so a menu that never moves on still ends.
            while (Application.loadedLevelName != "Loduot" && Time.time < 60f)
            {
                // Each step is given a fixed thirtieth of a second as its frame time.
                EngineLoop.Step(1f / 30f);
                Thread.Sleep(5);
            }
            // Money and gold read 0 if no profile has arrived from the server, since GetMoney
            // returns 0 while Kostyl.profile_from_json is null.
            Console.WriteLine("Level: " + Application.loadedLevelName + ", loading " + hud._loadingProc.text
                + ", money " + BB_PlayerInfo.instance.GetMoney(0) + ", gold " + BB_PlayerInfo.instance.GetMoney(1)
                + ", menu panel " + ui.GetCurrentPanel().GetPanelId());
        }
    }

    /// <summary>The menu's panels and what they use, where the menu scene holds them; closed panels start when opened.</summary>
    static MainMenuUiBehaviour AddMenuPanels()
    {
        new GameObject("UiState").AddComponent<MainMenuUiState>();
        new GameObject("Hangar").AddComponent<Hangar>();
        new GameObject("LevelSystem").AddComponent<LevelSystem>();
        new GameObject("Currency").AddComponent<CurrencyBehaviour>();
        new GameObject("Ads").AddComponent<AdsMediationBehaviour>();
        new GameObject("Analytics").AddComponent<AnalyticsBehaviour>();
        GameObject options = new GameObject("Options");
        // The settings applier and the options it applies share one object.
        options.AddComponent<MainMenuSettingsApplyer>().Settings = options.AddComponent<bl_AllOptions>();

        MainMenuUiLoadingBoxBehaviour loading = new GameObject("LoadingBox").AddComponent<MainMenuUiLoadingBoxBehaviour>();
        loading.LoadingBox = Child("Box", loading.gameObject);
        // The box starts hidden until something shows it.
        loading.LoadingBox.SetActive(false);
        MainMenuUiMessageBox messageBox = new GameObject("MessageBox").AddComponent<MainMenuUiMessageBox>();
        messageBox.Box = Child("Box", messageBox.gameObject);
        messageBox.Title = Child("Title", messageBox.Box).AddComponent<Text>();
        messageBox.Message = Child("Message", messageBox.Box).AddComponent<Text>();
        // Title and Message live under Box, so hiding Box hides both.
        messageBox.Box.SetActive(false);

        MainMenuUiPanel mainMenu = Panel("MainMenu");
        Child("GetGoldFromAds", mainMenu.Panel).AddComponent<MainMenuUIGetGoldFromAdsPanel>();

        MainMenuUiPanel customGames = Panel("CustomGames");
        // The create-game form sits on the panel's own object, and each of its inputs is a
        // separately named child of that panel.
        MainMenuUiCreateGame create = customGames.Panel.AddComponent<MainMenuUiCreateGame>();
        create.ServerName = Child("ServerName", customGames.Panel).AddComponent<InputField>();
        create.Password = Child("Password", customGames.Panel).AddComponent<InputField>();
        create.RoundTypeButton = Child("RoundType", customGames.Panel).AddComponent<ArrowButton>();
        create.GameMapButton = Child("GameMap", customGames.Panel).AddComponent<ArrowButton>();
        create._tournamentEnabledToggle = Child("Tournament", customGames.Panel).AddComponent<Toggle>();
        create._tournamentOptionToggle = Child("TournamentOption", customGames.Panel).AddComponent<Toggle>();
        create.MapIcon = Child("MapIcon", customGames.Panel).AddComponent<Image>();

        MainMenuUiPanel settings = Panel("Settings");
        InterfacePage page = Child("Interface", settings.Panel).AddComponent<InterfacePage>();
        page._gridTransform = Child("Grid", page.gameObject).AddComponent<RectTransform>();
        // One language item per entry, each with a Selection child, placed under the grid and
        // given the same name as its object in _language.
        foreach (string language in new[] { "English", "Russian" })
        {
            UiLanguageItem item = Child(language, page._gridTransform.gameObject).AddComponent<UiLanguageItem>();
            item._language = language;
            item._selection = Child("Selection", item.gameObject);
        }

        MainMenuUiBehaviour ui = new GameObject("MainMenuUi").AddComponent<MainMenuUiBehaviour>();
        // The list order puts LoadingMain first; LoadingMain, PlayGame and Multiplayer are bare
        // panels with no children.
        ui.PanelsList = new List<MainMenuUiPanel> { Panel("LoadingMain"), mainMenu, Panel("PlayGame"), Panel("Multiplayer"), customGames, settings };
        return ui;
    }

    /// <summary>
    /// Creates a named object and parents it under the given object's transform, returning the
    /// child so callers can add components.
    /// </summary>
    static GameObject Child(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        go.transform.SetParent(parent.transform);
        return go;
    }

    static MainMenuUiPanel Panel(string id)
    {
        GameObject go = new GameObject(id);
        // Panels start inactive, and the id given is both the object name and _panelId.
        go.SetActive(false);
        return new MainMenuUiPanel { _panelId = id, Panel = go };
    }
}
