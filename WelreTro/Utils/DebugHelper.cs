namespace WelreTro.Utils
{
    /// <summary>
    /// The amount of debug detail that the program writes to its log.
    /// </summary>
    public static class DebugHelper
    {
        public static DebugLevel Level { get; set; } = DebugLevel.None;
    }
}
