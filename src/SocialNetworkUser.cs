/// <summary>
/// The signed-in social network user.
/// </summary>
public class SocialNetworkUser
{
    /// <summary>
    /// The user's id after the network's prefix, e.g. "vk12345".
    /// </summary>
    public string UserIdWidthPrefix;
}
