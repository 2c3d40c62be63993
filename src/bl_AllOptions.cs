using UnityEngine;

/// <summary>
/// The player's options: graphics quality and sound volume, saved in PlayerPrefs.
/// </summary>
public class bl_AllOptions : MonoBehaviour
{
    public const string QUALITY_KEY = "Options_Quality";
    public const string VOLUME_KEY = "Options_Volume";

    /// <summary>
    /// Reads the saved options back and applies them; an option never saved keeps its current value.
    /// </summary>
    public void LoadAndApply()
    {
        QualitySettings.SetQualityLevel(PlayerPrefs.GetInt(QUALITY_KEY, QualitySettings.GetQualityLevel()));
        AudioListener.volume = PlayerPrefs.GetFloat(VOLUME_KEY, AudioListener.volume);
    }
}
