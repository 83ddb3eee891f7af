/*
 * Gives each session state a fixed number, from not logged in (0) to deleted (4).
 */
namespace WelreTro.Framework.Shared
{
    public enum SessionStatus
    {
        NotLoggedIn = 0,
        LoggedIn = 1,
        SessionReset =  2,
        KickedOut = 3,
        Deleted = 4
    }
}
