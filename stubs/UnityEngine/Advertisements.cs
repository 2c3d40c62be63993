// Stand-in of the engine's advertisements module (not Unity): the result of a shown ad.
namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }
}
