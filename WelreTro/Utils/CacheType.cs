namespace WelreTro.Utils
{
    /// <summary>
    /// How long a cache entry lives: never expires, expires after a period without reads, or
    /// expires at a fixed time.
    /// </summary>
    public enum CacheType
    {
        None,
        Persistence,
        Sliding,
        Absolute
    }
}
