using UnityEngine;

/// <summary>
/// Tournament settings of the main menu: the loadout every player of a tournament match flies with.
/// </summary>
public class MainMenuUiTournament : MonoBehaviour
{
    public static string DefaultAicraft;
    public static string DefaultGun;
    public static string DefaultMissiles;

    public string _aircraft;
    public string _gun;
    public string _missiles;

    void Awake()
    {
        DefaultAicraft = _aircraft;
        DefaultGun = _gun;
        DefaultMissiles = _missiles;
    }
}
