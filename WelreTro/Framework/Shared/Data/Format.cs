using WelreTro.Utils;

namespace WelreTro.Framework.Shared.Data
{
    /// <summary>
    /// Message texts of the data layer.
    /// </summary>
    public static class Format
    {
        public static class SeriesCacheTexts
        {
            public static readonly string[] TextList =
            {
                LocalizeHelper.GetText("Ошибка записи серии", "Series write error")
            };
        }
    }
}
