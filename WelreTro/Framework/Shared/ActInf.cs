namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// A request: the action name and its payload.
    /// </summary>
    public class ActInf
    {
        public string A { get; set; }

        public string P { get; set; }
    }

    /// <summary>
    /// A request whose payload the client encrypts with the session's secret key.
    /// </summary>
    public class ActInfo : ActInf
    {
        public bool EncryptInput { get; set; }
    }

    /// <summary>
    /// A request sent over the socket, with the id that its reply carries back.
    /// </summary>
    public class ActInfS : ActInf
    {
        public int I { get; set; }

        public ActInfS()
        {
        }

        public ActInfS(ActInf act, int requestId = -1, bool exactOrder = false)
        {
            A = act.A;
            P = act.P;
            I = requestId;
        }

        /// <summary>
        /// A request id of -1 keeps the source's id.
        /// </summary>
        public ActInfS(ActInfS act, int requestId = -1)
        {
            A = act.A;
            P = act.P;
            I = requestId == -1 ? act.I : requestId;
        }
    }
}
