/*
 * Event data for a closed web socket: a message and a close reason, both fixed at construction.
 */
using System;

namespace WelreTro.Framework.Shared
{
    public class WebSocketClosedEventArgs : EventArgs
    {
        public string Message { get; }
        public WebSocketCloseReason Reason { get; }
        public WebSocketClosedEventArgs(string message, WebSocketCloseReason reason)
        {
            Message = message;
            Reason = reason;
        }
    }
}
