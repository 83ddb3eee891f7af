using System.Globalization;

namespace WelreTro.Utils
{
    /// <summary>
    /// Picks the native or the English form of a text or a culture, after the user interface
    /// language: English (or no language) takes the English form.
    /// </summary>
    public static class LocalizeHelper
    {
        public static CultureInfo EnUS { get; } = CultureInfo.GetCultureInfo("en-US");

        public static NumberFormatInfo EnUSNumberFormatInfo => EnUS.NumberFormat;

        private static bool IsEnglish
        {
            get
            {
                string language = CultureInfo.CurrentUICulture.TwoLetterISOLanguageName;
                return language == "en" || language == CultureInfo.InvariantCulture.TwoLetterISOLanguageName;
            }
        }

        /// <summary>
        /// The culture that numbers are shown in.
        /// </summary>
        public static CultureInfo CultureInfo => IsEnglish ? EnUS : CultureInfo.GetCultureInfo("ru-RU");

        /// <summary>
        /// An empty English form falls back to the native one.
        /// </summary>
        public static string GetText(string native, string english)
        {
            return IsEnglish && !string.IsNullOrEmpty(english) ? english : native;
        }

        public static string GetText(string text)
        {
            return text;
        }
    }
}
