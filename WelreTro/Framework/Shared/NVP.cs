namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// A name with its typed value.
    /// </summary>
    public class NVP
    {
        public string Name { get; set; }

        public object Value { get; set; }
    }
}
