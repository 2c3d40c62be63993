// Plain stand-in of the ad service (not a real ad network): an ad is ready unless Ready is set false;
// a shown ad plays at once, is recorded in Shown and ends with Result (finished unless set).
using System;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public static class AdService
{
    public static bool Ready = true;
    public static ShowResult Result = ShowResult.Finished;
    public static readonly List<string> Shown = new List<string>();

    /// <summary>Shows an ad of the placement; false when none is ready.</summary>
    public static bool Show(string placement, Action<ShowResult> onResult = null)
    {
        if (!Ready) return false;
        Shown.Add(placement);
        if (onResult != null) onResult(Result);
        return true;
    }

    public static void Reset() { Ready = true; Result = ShowResult.Finished; Shown.Clear(); }
}
