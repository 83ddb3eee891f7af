// Stand-in for the AutoUpdater.NET package, written from the program's calls: Start fetches the
// update file at the given address in the background and raises CheckForUpdateEvent, with Error
// set when the fetch failed. It shows no dialog and installs nothing.
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace AutoUpdaterDotNET
{
    public delegate void CheckForUpdateEventHandler(UpdateInfoEventArgs args);

    public class UpdateInfoEventArgs : EventArgs
    {
        public Exception Error { get; set; }
    }

    public static class AutoUpdater
    {
        public static event CheckForUpdateEventHandler CheckForUpdateEvent;

        public static void Start(string appCastUrl)
        {
            Task.Run(async () =>
            {
                UpdateInfoEventArgs args = new UpdateInfoEventArgs();
                try
                {
                    using (HttpClient client = new HttpClient())
                    {
                        await client.GetStringAsync(new Uri(appCastUrl));
                    }
                }
                catch (Exception ex)
                {
                    args.Error = ex;
                }
                CheckForUpdateEvent?.Invoke(args);
            });
        }
    }
}
