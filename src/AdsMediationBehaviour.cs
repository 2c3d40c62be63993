using UnityEngine;
using UnityEngine.Advertisements;

/// <summary>
/// Ads through the mediation: a rewarded or a standard video from the ad service.
/// </summary>
public class AdsMediationBehaviour : MonoBehaviour
{
    /// <summary>
    /// Shows an ad of the type; false when none is ready, else onResult gets the ad's result.
    /// </summary>
    public bool ShowAds(AdType type, System.Action<ShowResult> onResult)
    {
        return AdService.Show(type == AdType.REWARDED ? "rewardedVideo" : "video", onResult);
    }
}
