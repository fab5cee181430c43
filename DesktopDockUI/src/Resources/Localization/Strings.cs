/*
 * Exposes one static, read-only nested string table on a partial class.
 */
using System.Collections.Generic;

namespace DesktopDockUI.Resources.Localization
{
    public partial class Strings
    {
        /// <summary>
        /// Each outer key maps to its own string-to-string dictionary.
        /// </summary>
        public static readonly Dictionary<string, Dictionary<string, string>> Dictionary;
    }
}
