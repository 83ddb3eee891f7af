namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// A reply: the result code and its data or error text.
    /// </summary>
    public class ActRsl
    {
        public RslCode C { get; set; }

        public string D { get; set; }
    }

    /// <summary>
    /// A reply received over the socket, carrying the id of the request it answers.
    /// </summary>
    public class ActRslS : ActRsl
    {
        public int I { get; set; }
    }
}
