namespace DataPro.Client.Localizations
{
    /// <summary>
    /// Texts read through LocalizeHelper.GetText(string), which returns them as they are.
    /// </summary>
    public static class GlobalStrings
    {
        public const string ATTENTION_TEXT = "Attention";

        public const string SITE_INVALID_MESSAGE_TEXT = "The site must be a whole number of at least 10.";

        public const string COMPANY_IS_REQUIRED_NOTE_MESSAGE_TEXT = "The company is required.";
    }
}
