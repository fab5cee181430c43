/*
 * Picks the UI language code whose language file exists on disk and caches it for the whole
 * process. The candidates come from the current UI culture in a fixed order: the Windows
 * three-letter name, then the ISO three-letter and two-letter codes, each first passed through rd
 * and then raw, and last a fixed string-table entry. Each candidate is looked up under a folder
 * below AppPaths.btt, and the first code that has a file wins. When logging is on, the candidates
 * and the result are traced.
 */
#define TRACE

using System;
using System.Diagnostics;

public static partial class LanguageResolver
{
    /// <summary>
    /// Resolves once and caches the result in ResolvedLanguage, so later calls return the cached value even if
    /// the UI culture has changed since.
    /// </summary>
    public static string ResolveLanguage()
    {
        if (ResolvedLanguage != null)
        {
            return ResolvedLanguage;
        }

        // Order decides priority, because the loop below stops at the first hit. The rd-mapped
        // forms beat the raw culture codes, and the string-table entry is only reached when none
        // of the culture codes has a file.
        string[] languageCodes =
            new[]
            {
                rd(System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName),
                rd(System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName),
                rd(System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName),
                System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterWindowsLanguageName,
                System.Globalization.CultureInfo.CurrentUICulture.ThreeLetterISOLanguageName,
                System.Globalization.CultureInfo.CurrentUICulture.TwoLetterISOLanguageName,
                StringTable.ahq(-389512971)
            };

        if (Logger.bzp())
        {
            Trace.WriteLine(StringTable.ahq(-389513017));
            Trace.WriteLine(StringTable.ahq(-389513025));

            foreach (string c in languageCodes)
            {
                Trace.WriteLine(StringTable.ahq(-389500447) + c + StringTable.ahq(-389500447));
            }
        }

        string appropriateFolder = string.Empty;

        foreach (string languageCode in languageCodes)
        {
            // A blank candidate is skipped so that a path made of only the fixed suffix or folder
            // name can never count as a match.
            if (languageCode.Trim() == string.Empty)
            {
                continue;
            }

            string languageFilePath =
                System.IO.Path.Combine(System.IO.Path.Combine(AppPaths.btt(), StringTable.ahq(-389513159)), languageCode + StringTable.ahq(-389513162));

            // Two layouts are accepted: a flat file named by the code plus a suffix, or a fixed
            // file name inside a subfolder named by the code. The flat file is checked first.
            if (!System.IO.File.Exists(languageFilePath))
            {
                languageFilePath =
                    System.IO.Path.Combine(
                        System.IO.Path.Combine(System.IO.Path.Combine(AppPaths.btt(), StringTable.ahq(-389513159)), languageCode),
                        StringTable.ahq(-389513214));
            }

            if (System.IO.File.Exists(languageFilePath))
            {
                appropriateFolder = languageCode;

                break;
            }
        }

        // Tracing.mz receives the chosen code, which is the empty string when no candidate had a
        // language file.
        Tracing.mz(appropriateFolder);

        if (Logger.bzp())
        {
            Trace.WriteLine(StringTable.ahq(-389513017));
            Trace.WriteLine(StringTable.ahq(-389500447) + appropriateFolder + StringTable.ahq(-389513065));
            Trace.WriteLine(StringTable.ahq(-389513017));
        }

        // When nothing matches, the empty string is cached, so ResolvedLanguage is non-null and the search is
        // not repeated.
        ResolvedLanguage = appropriateFolder;

        return ResolvedLanguage;
    }
}
