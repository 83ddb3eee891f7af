using System.Collections.Concurrent;

namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// A logged-in session and the sockets open in it, by client id.
    /// </summary>
    public class SessionInfo
    {
        public string SessionId { get; set; }

        public ConcurrentDictionary<int, WebSocketClient> Clients { get; } = new ConcurrentDictionary<int, WebSocketClient>();

        /// <summary>
        /// Drops the closed socket from the session and tells it why it closed.
        /// </summary>
        public void OnWebSocketClosed(int clientId, string message, WebSocketCloseReason reason)
        {
            if (Clients.TryRemove(clientId, out WebSocketClient client))
            {
                client.OnWebSocketClosed(message, reason);
            }
        }
    }
}
