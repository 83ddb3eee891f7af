/*
 * Wraps one accepted WebSocket with a per-instance id, a cancellation source and a one-slot
 * semaphore that gates sending and closing. The constructor draws ClientId from a static counter
 * under a static lock. SendAsync and CloseAsync wait on the same semaphore, so a send never
 * overlaps a close or another send. Dispose closes the socket synchronously, and a send that hits
 * a disposed socket marks this wrapper disposed and reports the closure to Session. Session must
 * be set before OnWebSocketClosed runs, or before a send fails that way, since both read it.
 */
using System;
using System.Net.WebSockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

using WelreTro.Utils;

namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// Web socket object wrapper.
    /// </summary>
    public class WebSocketClient : IDisposable
    {
        /// <summary>
        /// Is object disposed.
        /// </summary>
        public bool Disposed { get; protected set; } = false;

        /// <summary>
        /// Access flag.
        /// </summary>
        protected SemaphoreSlim _AccessFlag { get; } = new SemaphoreSlim(1, 1);

        /// <summary>
        /// Construct object.
        /// </summary>
        public WebSocketClient()
        {
            // The lock keeps the read and increment of the shared counter atomic, so concurrent
            // constructors get distinct ids; the first instance gets 0, the next 1.
            lock ( _GlobalFlag )
            {
                ClientId = _Counter++;
            }

            // Cancelled by CloseAsync and by the disposed-socket path in SendAsync; SendAsync
            // passes its token to the socket.
            CancellationToken = new CancellationTokenSource();
        }

        /// <summary>
        /// Client Id.
        /// </summary>
        public int ClientId { get; }

        /// <summary>
        /// Dispose object.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );

            // The finalizer has nothing left to do after an explicit dispose.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose object.
        /// </summary>
        protected virtual void Dispose( bool disposing )
        {
            if ( !Disposed )
            {
                if ( disposing )
                {
                    // Blocks until the close finishes, and only on explicit dispose; the finalizer
                    // passes false and skips this.
                    CloseAsync().GetAwaiter().GetResult();
                }

                // Set only after closing, because CloseAsync returns at once when Disposed is
                // already true.
                Disposed = true;
            }
        }

        ~WebSocketClient()
        {
            Dispose( false );
        }

        /// <summary>
        /// Current session.
        /// </summary>
        public SessionInfo Session { get; set; }

        /// <summary>
        /// Current session Id.
        /// </summary>
        public string SessionId => Session.SessionId;

        /// <summary>
        /// Accepted web socket.
        /// </summary>
        public WebSocket Socket { get; set; }

        /// <summary>
        /// Cancellation token.
        /// </summary>
        public CancellationTokenSource CancellationToken { get; }

        /// <summary>
        /// Close socket.
        /// </summary>
        public async Task CloseAsync()
        {
            // After dispose this is a no-op.
            if ( Disposed )
            {
                return;
            }

            // Waits for any in-progress send to release the semaphore before cancelling and
            // closing.
            await _AccessFlag.WaitAsync();

            try
            {
                CancellationToken?.Cancel();

                //
                // Close socket

                if ( Socket != null && Socket.State == WebSocketState.Open )
                {
                    // The handshake starts only from Open and uses no token, so the source
                    // cancelled just above cannot abort it.
                    await Socket.CloseAsync( WebSocketCloseStatus.NormalClosure, string.Empty, System.Threading.CancellationToken.None );
                }
            }
            catch ( Exception ex )
            {
                // Errors are logged and swallowed, so Dispose does not throw from here.
                Log.Write( LogType.Error, $"WebSocketClient.CloseAsync: {ex.Message}\r\n{ex.StackTrace}" );
            }
            finally
            {
                // Released in finally so a failed close does not block later sends or closes.
                _AccessFlag.Release();
            }
        }

        /// <summary>
        /// Called on web socket closed.
        /// </summary>
        public event EventHandler<WebSocketClosedEventArgs> WebSocketClosed;

        /// <summary>
        /// On web socket closed.
        /// </summary>
        public virtual void OnWebSocketClosed( string msg, WebSocketCloseReason reason )
        {
            // Handlers run synchronously on the caller's thread before the trace line is written.
            WebSocketClosed?.Invoke( this, new WebSocketClosedEventArgs( msg, reason ) );

            if ( DebugHelper.Level != DebugLevel.None )
            {
                Log.Write( LogType.Trace, String.Format( "WebSocketClient.OnWebSocketClosed invoked (id={0}, session={1})", this.ClientId, this.SessionId ) );
            }
        }

        /// <summary>
        /// Send string data.
        /// </summary>
        /// <param name="s">Data to send.</param>
        /// <returns>Task.</returns>
        public async Task SendAsync( string s )
        {
            if ( Disposed )
            {
                return;
            }

            // One message at a time; a WebSocket allows only one outstanding send.
            await _AccessFlag.WaitAsync();

            try
            {
                //
                // Validate state

                if ( Socket != null && Socket.State == WebSocketState.Open )
                {
                    byte[] buffer = Encoding.UTF8.GetBytes( s );
                    // The whole string goes as one text message, with endOfMessage set to true.
                    await Socket.SendAsync( new ArraySegment<byte>( buffer ),
                        WebSocketMessageType.Text, true,
                        CancellationToken == null ? System.Threading.CancellationToken.None : CancellationToken.Token );
                }
            }
            catch ( ObjectDisposedException )
            {
                Log.Write( LogType.Trace, String.Format( "WebSocketClient.SendAsync Socket was disposed id={0}, session={1}", this.ClientId, this.SessionId ) );

                // Later sends and closes now return at once, and the session is told which
                // ClientId was lost.
                Disposed = true;
                CancellationToken?.Cancel();

                Session.OnWebSocketClosed( ClientId, "Disposed Socket", WebSocketCloseReason.DisposedSocket );
            }
            finally
            {
                // Released even when the send throws, so the semaphore is never left held.
                _AccessFlag.Release();
            }
        }

        /// <summary>
        /// Global flag.
        /// </summary>
        private static object _GlobalFlag { get; } = new object();

        /// <summary>
        /// Global counter.
        /// </summary>
        private static int _Counter { get; set; } = 0;
    }
}
