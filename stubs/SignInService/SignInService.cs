// Stand-in for the front-end's online sign-in (registration) service, which can't be had here.
// It refuses every login, so the program runs as unregistered.
namespace SignInService
{
    public static class SignIn
    {
        public static bool TryLogin(string userName, string password)
        {
            return false;
        }
    }
}
