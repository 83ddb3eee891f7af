using System;
using System.IO;

namespace WelreTro.Utils
{
    /// <summary>
    /// Appends one line per entry to the log file: local time, type and message.
    /// </summary>
    public static class Log
    {
        private static readonly object writeLock = new object();

        public static string LogPath { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DataPro", "DataPro.log");

        public static void Write(LogType type, string message)
        {
            if (string.IsNullOrEmpty(LogPath)) return;
            lock (writeLock)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(LogPath)));
                    File.AppendAllText(LogPath, $"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{type}] {message}{Environment.NewLine}");
                }
                catch (IOException)
                {
                }
            }
        }
    }
}
