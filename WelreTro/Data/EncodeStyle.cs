using System;

namespace WelreTro.Data
{
    /// <summary>
    /// Attribute class for choise parsing method for encode strings into UTF-8
    /// </summary>
    public class EncodeStyle : Attribute
    {
        /// <summary>
        /// Encoding string Mode
        /// </summary>
        public EncodeMode Mode { get; set; }
        /// <summary>
        /// Replace separators chars in TSV string by spaces for sven if they replaced to /t symbol sequense before
        /// </summary>
        public Boolean ReplaceSeperators { get; set; } = false;

        /// <summary>
        /// Convert is the default mode when the attribute is used without arguments.
        /// </summary>
        public EncodeStyle(EncodeMode mode = EncodeMode.Convert)
        {
            Mode = mode;
        }
    }
}
