/*
 * Three debug levels with implicit values 0, 1 and 2.
 */
namespace WelreTro.Utils
{
    public enum DebugLevel
    {
        None,
        Basic,
        Full,
    }
}
