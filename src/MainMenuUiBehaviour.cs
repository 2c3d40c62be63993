/*
 * Keeps the panel that matches the current main menu state open. Every frame, UpdateState reads
 * the state from the scene's MainMenuUiState, turns it into a panel id string and calls OpenPanel.
 * OpenPanel opens that panel together with any panels listed in its AdditionPanels and closes the
 * others. A one-shot flag on the state controller lets a state change skip the screen fade; after
 * a no-fade opening the flag is set back to true.
 */
using I2.Loc;
using System.Collections.Generic;
using UnityEngine;

public class MainMenuUiBehaviour : MonoBehaviour
{
    /// <summary>
    /// fadeout speed
    /// </summary>
    public const float FADEOUTSPEED = 1.0f;      

    /// <summary>
    /// Reference to current panel
    /// </summary>
    private MainMenuUiPanel _currentPanel;

    /// <summary>
    /// UiStateController cached
    /// </summary>
    private MainMenuUiState _uiStateBehaviour;

    /// <summary>
    /// Panel list
    /// </summary>
    public List<MainMenuUiPanel> PanelsList;

    protected void Awake()
    {
        _uiStateBehaviour = FindObjectOfType<MainMenuUiState>();
    }

    void Update()
    {
        UpdateState();
    }

    private void UpdateState()
    {
        if (_uiStateBehaviour == null)
        {
            // This is thrown every frame while the controller is missing, because Awake looks it
            // up only once.
            throw new System.NullReferenceException("MainMenuUiState controller is missed");
        }

        bool fade = _uiStateBehaviour.GetFadeoutChangeState();

        // Stays empty for any state not listed below, and OpenPanel then returns without touching
        // the panels.
        string panelID = string.Empty;

        switch (_uiStateBehaviour.UiState)
        {
            case MainMenuUiState.UserInterfaceState.Connection:
                // Each id must equal what a panel in PanelsList returns from GetPanelId, or
                // OpenPanel throws.
                panelID = "LoadingMain";
                break;

            case MainMenuUiState.UserInterfaceState.MainMenu:
                panelID = "MainMenu";
                break;

            case MainMenuUiState.UserInterfaceState.PlayGame:
                panelID = "PlayGame";
                break;

            case MainMenuUiState.UserInterfaceState.Multiplayer:
                panelID = "Multiplayer";
                break;

            case MainMenuUiState.UserInterfaceState.WeaponCustomization:
                panelID = "WeaponCustomization";
                break;

            case MainMenuUiState.UserInterfaceState.WeaponShop:
                panelID = "WeaponShop";
                break;

            case MainMenuUiState.UserInterfaceState.WeaponPreview:
                panelID = "WeaponPreview";
                break;

            case MainMenuUiState.UserInterfaceState.Inventory:
                panelID = "Inventory";
                break;

            case MainMenuUiState.UserInterfaceState.Settings:
                panelID = "Settings";
                break;

            case MainMenuUiState.UserInterfaceState.Statistics:
                panelID = "Statistics";
                break;

            case MainMenuUiState.UserInterfaceState.PremiumMenu:
                panelID = "PremiumMenu";
                break;

            case MainMenuUiState.UserInterfaceState.PlayerInfo:
                panelID = "PlayerInfo";
                break;

            case MainMenuUiState.UserInterfaceState.DailyReward:
                panelID = "DailyReward";
                break;

            case MainMenuUiState.UserInterfaceState.CustomGames:
                panelID = "CustomGames";
                break;

            case MainMenuUiState.UserInterfaceState.Packages:
                panelID = "Packages";
                break;

            default:
                break;
        }

        OpenPanel(panelID, true, fade);

        if (!fade)
        {
            // Resetting the flag makes the skip apply to a single opening; from the next frame
            // fading is allowed again.
            _uiStateBehaviour.SetFadeoutChangeState(true);
        }
    }

    private void CloseAllPanels(bool force = true)
    {
        foreach (var item in PanelsList)
        {
            item.ClosePanel(force);
        }
    }

    /// <summary>
    /// Get panel widget by id
    /// </summary>
    /// <param name="panelId"></param>
    /// <returns></returns>
    public MainMenuUiPanel GetPanelById(string panelId)
    {
        foreach (var item in PanelsList)
        {
            // This is a linear search, so if ids repeat, the first panel with a matching id wins.
            if (item.GetPanelId() == panelId)
            {
                return item;
            }
        }

        Debug.LogError("Cant find ui panel by name: " + panelId);
        return null;
    }


    private MainMenuUiPanel OpenPanel(string panelId, bool closeAllOtherPanels = true, bool fadeOut = true, bool force = false)
    {
        if (string.IsNullOrEmpty(panelId))
        {
            return null;
        }

        MainMenuUiPanel panel = GetPanelById(panelId);

        if (panel == null)
        {
            // A state whose id has no matching panel stops the menu here, after GetPanelById has
            // already logged an error.
            throw new System.NullReferenceException("Currend panel by ID: " + panelId + " is null");
        }


        foreach (var item in PanelsList)
        {
            // close other panels with id that does not match to selected panel
            if (item.GetPanelId() != panelId && closeAllOtherPanels)
            {
                bool state = false;
                // A panel that appears in the selected panel's AdditionPanels is opened alongside
                // it instead of being closed; matching is done by GameObject.
                foreach (var f in panel.AdditionPanels)
                {
                    if (f.gameObject == item.Panel.gameObject)
                    {
                        item.OpenPanel(force);
                        state = true;
                    }
                }

                if (!state)
                {
                    item.ClosePanel(force);
                }
            }
            else {
                // When closeAllOtherPanels is false, every panel reaches this branch and is
                // opened, and _currentPanel ends up as the last one in the list.
                if (fadeOut)
                {
                    // UpdateState calls this every frame, so the fade is gated on GetPanelState
                    // returning false rather than started on each call.
                    if (!item.GetPanelState())
                    {
                        ScreenFade.FadeOut(MainMenuUiBehaviour.FADEOUTSPEED);
                    }
                }

                item.OpenPanel(force);
                _currentPanel = item;
            }
        }
     
        if (panel == null)
        {
            Debug.LogError("Cant find ui panel by name: " + panelId);
            return null;
        }
        return panel;
    }


    public MainMenuUiPanel GetCurrentPanel() {
        return _currentPanel;
    }
}
