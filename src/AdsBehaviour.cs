using UnityEngine;

/// <summary>
/// The game's plain (non-mediation) ads over the ad service.
/// </summary>
public class AdsBehaviour : MonoBehaviour
{
    /// <summary>
    /// True when the ad service has an ad ready to show.
    /// </summary>
    public bool AnyCampingIsReady()
    {
        return AdService.Ready;
    }

    /// <summary>
    /// Shows a rewarded video, an interstitial or a plain video ad.
    /// </summary>
    public void ShowAds(bool rewarded, bool interstitial)
    {
        string placement = rewarded ? "rewardedVideo" : interstitial ? "interstitial" : "video";
        if (!AdService.Show(placement))
        {
            Debug.LogError("No ads ready: " + placement);
        }
    }
}
