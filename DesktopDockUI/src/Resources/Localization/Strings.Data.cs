using System.Collections.Generic;

namespace DesktopDockUI.Resources.Localization
{
    public partial class Strings
    {
        /// <summary>
        /// One table per language, keyed by the language code without its hyphen. English is the
        /// key language, so its table holds only its LANGCODE; another language is a table of the
        /// same form that maps each English text to its translation.
        /// </summary>
        static Strings()
        {
            Dictionary = new Dictionary<string, Dictionary<string, string>>
            {
                { "enUS", new Dictionary<string, string> { { "LANGCODE", "en-US" } } },
            };
        }
    }
}
