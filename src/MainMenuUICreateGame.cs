/*
 * Drives the panel for creating an online match. On start it fills the map selector with levels
 * that allow the online mode and the round selector with the two deathmatch round types, proposes
 * a random room name, and keeps the map picture in step with the chosen map. Scene references are
 * looked up in Awake, so they exist before Start fills the selectors. When the player confirms,
 * the selected names, room name, password and tournament flag go to Hangar.CreateMatch, and the
 * loading box is switched on.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuUiCreateGame : MainMenuUiPanelBase
{
    /// <summary>
    /// Loading box behaviour reference
    /// </summary>
    private MainMenuUiLoadingBoxBehaviour _loadingBox;

    /// <summary>
    /// State behaviour for change user interface
    /// </summary>
    private MainMenuUiState _uiStateBehaviour;

    /// <summary>
    /// Photon online behaviour
    /// </summary>
    private Hangar _photonMainMenu;

    private LevelSystem _levelSystem;

    /// <summary>
    /// Input field reference that include server name
    /// </summary>
    public InputField ServerName;


    /// <summary>
    /// Input field reference that include server password
    /// </summary>
    public InputField Password;


    /// <summary>
    /// Reference to for arrow button that select selected round
    /// </summary>
    public ArrowButton RoundTypeButton;

    /// <summary>
    /// Reference to for arrow button that select selected game map
    /// </summary>
    public ArrowButton GameMapButton;

    public Toggle _tournamentEnabledToggle;
    public Toggle _tournamentOptionToggle;

    /// <summary>
    /// Reference to map icon
    /// </summary>
    public Image MapIcon;
    

    private void Awake()
    {
        _uiStateBehaviour = FindObjectOfType<MainMenuUiState>();
        _photonMainMenu = FindObjectOfType<Hangar>();
        _levelSystem = FindObjectOfType<LevelSystem>();
        _loadingBox = FindObjectOfType<MainMenuUiLoadingBoxBehaviour>();
    }

    private void Update() {
        // Runs every frame, so the tournament option is visible only while the tournament toggle
        // is on.
        _tournamentOptionToggle.gameObject.SetActive(_tournamentEnabledToggle.isOn);
    }

    void Start()
    {
        GameMapButton.OnContenChanged = OnMapChanged;

        GameMapButton.Content = new List<ArrowButtonContent>();

        // clear arrow button old values
        GameMapButton.Content.Clear();

        foreach (var lvl in _levelSystem.LevelList)
        {
            // Thanks to the break, a level is listed once even if ONLINE appears among its modes
            // more than once.
            bool add = false;

            foreach (var gameMode in lvl._gameModes)
            {
                if (gameMode == GameTypeMode.ONLINE)
                {
                    add = true;
                    break;
                }
            }

            if (add)
            {
                // Name keeps the internal level name used for later lookups and for CreateMatch;
                // DisplayName carries the localized text.
                GameMapButton.Content.Add(new ArrowButtonContent() { Name = lvl._levelName, DisplayName = lvl.LocalizedName });
            }
        }
  
        RoundTypeButton.Content = new List<ArrowButtonContent>();

        // clear arrow button old valules
        RoundTypeButton.Content.Clear();

        foreach (string roundType in System.Enum.GetNames(typeof(RoundType)))
        {
            if (
                roundType == RoundType.BB_DEATHMATCH.ToString()
                || roundType == RoundType.BB_TEAMDEATHMATCH.ToString()
                )
            {
                // The enum name serves both as the localization key and as the value
                // OnTryStartGame compares against.
                RoundTypeButton.Content.Add(new ArrowButtonContent() { Name = roundType, DisplayName = ScriptLocalization.Get(roundType) });
            }
        }

        // With only the two deathmatch entries, this picks whichever of them Enum.GetNames
        // returned later.
        RoundTypeButton.SelectLast();
        GameMapButton.SelectFirst();

        ServerName.text = _photonMainMenu.GenerateRandomRoomName();
    }

    public void OnMapChanged(ArrowButtonContent content)
    {
        Sprite spr = null;

        // There is no break, so if two levels share a name the last one's splash wins; with no
        // match the icon is set to null.
        foreach (var lvl in _levelSystem.LevelList)
        {
            if (lvl._levelName == content.Name)
            {
                spr = lvl._mapSplash;
            }
        }

        if (MapIcon != null)
        {
            MapIcon.sprite = spr;
        }
    }

    public override void ReturnBack()
    {
        base.ReturnBack();
        _uiStateBehaviour.ChangeState(MainMenuUiState.UserInterfaceState.Multiplayer);
    }

    public void OnTryStartGame()
    {
        string roundName = RoundTypeButton.GetSelectedContent().Name;

        string mapName = GameMapButton.GetSelectedContent().Name;

        string roomName = ServerName.text;

        string password = Password.text;

        bool tournament = _tournamentEnabledToggle.isOn;
        // Stays 1 if the selected round name matches neither branch below.
        int gameMode = 1;

            if (roundName == "BB_DEATHMATCH")
            {
                gameMode = (int)RoundType.BB_DEATHMATCH;
            }
            if (roundName == "BB_TEAMDEATHMATCH")
            {
                gameMode = (int)RoundType.BB_TEAMDEATHMATCH;
            }

            // The tournament loadout values are the static defaults from MainMenuUiTournament,
            // whatever the tournament flag is.
            _photonMainMenu.CreateMatch(
                gameMode,
                mapName,
                roomName,
                password,
                tournament,
                MainMenuUiTournament.DefaultAicraft,
                MainMenuUiTournament.DefaultGun,
                MainMenuUiTournament.DefaultMissiles
                );

            if (_loadingBox != null)
            {
                _loadingBox.StateLoading(true);
            }

    }
    public void OnServerNameEntered()
    {
    }
    public void OnPasswordEntered()
    {
    }

}
