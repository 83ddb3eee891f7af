/*
 * Six log types valued 0 to 5, plus mixed-case aliases.
 */
namespace WelreTro.Utils
{
    public enum LogType
    {
        NONE,
        INFO,
        WARNING,
        DEBUG,
        ERROR,
        EXCEPTION,
        Info = INFO,
        Warning = WARNING,
        Debug = DEBUG,
        /// <summary>
        /// Trace shares DEBUG's value.
        /// </summary>
        Trace = DEBUG,
        Error = ERROR
    }
}
