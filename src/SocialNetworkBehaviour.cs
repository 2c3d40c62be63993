using UnityEngine;

/// <summary>
/// The menu's social links.
/// </summary>
public class SocialNetworkBehaviour : MonoBehaviour
{
    public string _rateUsUrl = "market://details?id=com.game";

    /// <summary>
    /// Opens the game's store page for rating.
    /// </summary>
    public void OpenRateUS()
    {
        Application.OpenURL(_rateUsUrl);
    }
}
