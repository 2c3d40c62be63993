/// <summary>
/// A nation a ship belongs to.
/// </summary>
[System.Serializable]
public class Nation
{
    public NationType Type;
}
