/*
 * Three cycle lengths valued in seconds: 1, 60 and 3600.
 */
namespace WelreTro.Utils
{
    public enum StatsCycle
    {
        Second = 1,
        Minute = 60,
        Hour = 3600
    }
}
