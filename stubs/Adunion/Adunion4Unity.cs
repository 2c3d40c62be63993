// Plain stand-in of the Adunion4Unity sharing SDK (not the SDK): a share is only counted.
public class Adunion4Unity
{
    public static Adunion4Unity Instance = new Adunion4Unity();

    /// <summary>How many times the game shared to Facebook.</summary>
    public int FbShares;

    public void ShareFb()
    {
        FbShares++;
    }
}
