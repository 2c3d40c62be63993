/// <summary>
/// How far a vehicle has locked one target.
/// </summary>
[System.Serializable]
public class VehicelTargetibles
{
    public Targetable Target;

    /// <summary>
    /// Lock progress from 0 to 1; the lock is complete at 1.
    /// </summary>
    public float LockProcent;

    /// <summary>
    /// From 0 to 1: the HUD tints the marker from red toward white as it grows.
    /// </summary>
    public float TargetHighlight;

    public bool Locked
    {
        get { return LockProcent >= 1f; }
    }

    public float GetLockProcent()
    {
        return LockProcent;
    }

    public float GetTargetHighlight()
    {
        return TargetHighlight;
    }
}
