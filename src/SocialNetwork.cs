using SocialSignIn;
using UnityEngine;

/// <summary>
/// Social network facade: initializes and signs the player in through the network's sign-in service.
/// PhpVersionTest waits for Status and CurrentUser.
/// </summary>
public class SocialNetwork : MonoBehaviour
{
    public static SocialNetworkStatus Status;
    public static SocialNetwork Instance;

    /// <summary>
    /// Whether the page is served over https, and whether it was opened with the network's launch parameters.
    /// </summary>
    public static bool IsHttps;
    public static bool IsUrlParamsIsSet;

    public string _prefix = "vk";
    public SocialNetworkUser CurrentUser;

    void Awake()
    {
        Instance = this;
        Status = SocialNetworkStatus.Initializing;
    }

    void Start()
    {
        Status = SocialNetworkStatus.Initialized;

        string userId = SignInService.Login();
        if (userId != null)
        {
            CurrentUser = new SocialNetworkUser { UserIdWidthPrefix = _prefix + userId };
        }
    }
}
