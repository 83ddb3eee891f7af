/*
 * Reports whether the entry assembly's company attribute, uppercased, equals "WELRETRO", working
 * this out once and caching it in a static field.
 */
using System.Reflection;

namespace WelreTro.Utils {
    public class LicenseHelper {
        /// <summary>
        /// -1 not yet checked, 1 valid, 0 not valid.
        /// </summary>
        private static int _valid = -1;

        public static bool Valid {
            get {
                if (_valid == -1) {
                    // Defaults to valid, so no entry assembly or no company attribute counts as
                    // valid.
                    _valid = 1;
                    var entry = Assembly.GetEntryAssembly();
                    if (entry != null) {
                        var attr = entry.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                        if (attr != null && attr.Length > 0) {
                            _valid = ((AssemblyCompanyAttribute)attr[0]).Company.ToUpper() == "WELRETRO" ? 1 : 0;
                        }
                    }
                }
                return _valid == 1;
            }
        }
    }
}
