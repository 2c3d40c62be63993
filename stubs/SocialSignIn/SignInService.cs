// Plain stand-in of the social network's sign-in service (not the real one): it signs in at once the
// user its setting names.
namespace SocialSignIn
{
    public static class SignInService
    {
        /// <summary>The id of the user who signs in (the setting); null or empty: nobody signs in.</summary>
        public static string UserId = "1";

        /// <summary>The signed-in user's id, or null.</summary>
        public static string Login()
        {
            return string.IsNullOrEmpty(UserId) ? null : UserId;
        }
    }
}
