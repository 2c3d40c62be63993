using UnityEngine;

/// <summary>
/// State of the main menu's user interface; MainMenuUiBehaviour opens the panel of the current
/// state on every frame.
/// </summary>
public class MainMenuUiState : MonoBehaviour
{
    public enum UserInterfaceState
    {
        Connection,
        MainMenu,
        PlayGame,
        Multiplayer,
        WeaponCustomization,
        WeaponShop,
        WeaponPreview,
        Inventory,
        Settings,
        Statistics,
        PremiumMenu,
        PlayerInfo,
        DailyReward,
        CustomGames,
        Packages
    }

    public UserInterfaceState UiState;

    /// <summary>
    /// Whether the next panel switch fades the screen
    /// </summary>
    private bool _fadeoutChangeState = true;

    public void ChangeState(UserInterfaceState state)
    {
        UiState = state;
    }

    public bool GetFadeoutChangeState()
    {
        return _fadeoutChangeState;
    }

    public void SetFadeoutChangeState(bool fade)
    {
        _fadeoutChangeState = fade;
    }
}
