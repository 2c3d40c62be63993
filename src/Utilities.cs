using UnityEngine;

public static class Utilities
{
    /// <summary>
    /// The round type of the game being played; none when no game is.
    /// </summary>
    public static RoundType GetRounType()
    {
        bBPhotonGame game = Object.FindObjectOfType<bBPhotonGame>();
        return game != null ? game._roundType : default(RoundType);
    }

    public static bool IsinternetEnabled()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
