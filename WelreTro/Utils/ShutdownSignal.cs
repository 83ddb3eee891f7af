using System.Threading.Tasks;

namespace WelreTro.Utils
{
    /// <summary>
    /// Set once when the program closes; the background loops poll or wait on it.
    /// </summary>
    public static class ShutdownSignal
    {
        private static readonly TaskCompletionSource<bool> stopped =
            new TaskCompletionSource<bool>(TaskCreationOptions.RunContinuationsAsynchronously);

        public static bool NeedToStop => stopped.Task.IsCompleted;

        public static void Set()
        {
            stopped.TrySetResult(true);
        }

        /// <summary>
        /// True when the time passed with the program still running, false once it is stopping.
        /// </summary>
        public static async Task<bool> WaitAsync(int milliseconds)
        {
            await Task.WhenAny(Task.Delay(milliseconds), stopped.Task);
            return !NeedToStop;
        }
    }
}
