namespace WelreTro.Framework.Shared
{
    /// <summary>
    /// The compact date formats used in transferred values; a date-only text padded with zeros
    /// parses as midnight under the date and time format.
    /// </summary>
    public static class ConvertHelper
    {
        public const string JDateFormat = "yyyyMMdd";

        public const string JDateTimeFormat = "yyyyMMddHHmmss";
    }
}
