/// <summary>
/// An icon waiting to be loaded, handed to an IconHandler.
/// </summary>
public class IconToLoad
{
}
