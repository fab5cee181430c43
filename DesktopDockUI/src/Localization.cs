/*
 * Picks the UI language once, from a forced setting or the thread's UI culture, and loads a
 * primary and a fallback string table from Strings.Dictionary; the English source text is the
 * lookup key. LoadNSLocalizedStrings must have run before any lookup, and every public entry point
 * calls it itself, so callers need no set-up order. Translate(Control) walks a control tree, swaps
 * each text for its translation and records the first-pass result in the control's Tag, which
 * GetTranslationState and IsTranslationMissing read back later. Around this sit layout helpers
 * that shrink or sync fonts and scale sizes, an INI-based language-name map, a file re-encoder and
 * a tab-separated line splitter.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Diagnostics;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Globalization;
using System.Security.Policy;



using CDText = DesktopDockUI.Localization;

namespace DesktopDockUI
{
    /// <summary>
    /// All state here is static and process-wide; the two string tables are filled once and then
    /// only read.
    /// </summary>
    public static class Localization
    {     
        public static List<List<string>> LookupDictionary = null;

        /// <summary>
        /// Guards the one-time build in LoadNSLocalizedStrings; together with the null check on
        /// LocalizedDictionary before the lock, it lets later calls skip locking.
        /// </summary>
        private static Object NSLocalizedStringsBuildLock = new Object();
        /// <summary>
        /// Stays null when a forced language cannot be resolved, and the English defaults then
        /// apply.
        /// </summary>
        private static System.Globalization.CultureInfo NSLocalizedStringsCulture = null;
        private static bool NSLocalizedStringsCultureIsEnglish = false;
        private static string NSLocalizedStringsCultureLangId = "";
        /// <summary>
        /// Lower bound in points for ShrinkTextToFit; the shrinking loop stops once the size is at
        /// or below it.
        /// </summary>
        const float MinimumFontSize = 7;

        public static bool IsEnglish
        {
            get
            {
                LoadNSLocalizedStrings();
                return NSLocalizedStringsCultureIsEnglish;
            }
        }

        public static string LangIdUsing
        {
            get
            {
                LoadNSLocalizedStrings();
                return NSLocalizedStringsCultureLangId;
            }
        }


        /// <summary>
        /// The primary table is keyed by the culture name without hyphens (e.g. "pt-BR" gives
        /// "ptBR"), and the backup by the base language (e.g. "pt"). Keys are English text with \n
        /// line breaks.
        /// </summary>
        private static Dictionary<string, string> LocalizedDictionary = null;
        private static Dictionary<string, string> LocalizedDictionaryBackup = null;

        /// <summary>
        /// Win32 INI reader used by Ini_GetString; it copies the value, or the given default, into
        /// the buffer.
        /// </summary>
        [DllImport("kernel32", CharSet = CharSet.Unicode)]
        private static extern int GetPrivateProfileStringW(string section, string key, string def, StringBuilder retVal, int size, string filePath);


        public static void LoadNSLocalizedStrings()
        {
            // A non-null LocalizedDictionary marks the build as finished, so this fast path avoids
            // the lock.
            if (Localization.LocalizedDictionary != null) return;
            lock (NSLocalizedStringsBuildLock)
            {
                // Checked again under the lock because another thread may have finished the build
                // while this one waited.
                if (Localization.LocalizedDictionary != null) return;                

                // A forced language setting takes precedence over the thread's UI culture.
                string LangCode = Settings.ForcedUserLang;
                if (String.IsNullOrEmpty(LangCode))
                {
                    NSLocalizedStringsCulture = System.Threading.Thread.CurrentThread.CurrentUICulture;
                }
                else
                {
                    try
                    {
                        // The pseudo-locale names map to one fixed culture id, and any other code
                        // is parsed as an IETF tag. If parsing fails, the error is logged and the
                        // culture stays null.
                        if (LangCode == "psudo" || LangCode == "qps" || LangCode == "qps-ploc")                                                            
                            NSLocalizedStringsCulture = CultureInfo.GetCultureInfo(1281);                        
                        else NSLocalizedStringsCulture = System.Globalization.CultureInfo.GetCultureInfoByIetfLanguageTag(LangCode);
                    }
                    catch (Exception excp)
                    {
                        Error.Log("Cannot load language " + LangCode, excp);
                    }
                }

                // Defaults for the case where no culture was resolved: English, with the empty
                // table created below.
                NSLocalizedStringsCultureLangId = "en-US";
                NSLocalizedStringsCultureIsEnglish = true;

                if (NSLocalizedStringsCulture != null)
                {
                    string LangCodeIetf = NSLocalizedStringsCulture.Name;
                    string LangCodeIetfPlain = LangCodeIetf.Replace("-", "");
                    // Only en-US counts as English; en-GB, for instance, still goes through the
                    // table lookup.
                    NSLocalizedStringsCultureIsEnglish = LangCodeIetf.ToLower() == "en-us";
                    NSLocalizedStringsCultureLangId = LangCodeIetf;

                    Error.LogMessage("UI-Language: " + LangCodeIetf);

                    if (!String.IsNullOrEmpty(LangCodeIetf) && !NSLocalizedStringsCultureIsEnglish)
                    {
                        DesktopDockUI.Resources.Localization.Strings.Dictionary.TryGetValue(LangCodeIetfPlain, out LocalizedDictionary);
                        // The short code is the part before the first hyphen, or the whole name if
                        // there is none: "de-AT" gives "de", "fr" gives "fr".
                        string LangCodeShort = LangCodeIetf.Substring(0, LangCodeIetf.IndexOf('-') < 0 ? LangCodeIetf.Length : LangCodeIetf.IndexOf('-'));
                        // Every Chinese variant falls back to the zhCN table, whatever its region
                        // or script.
                        if (LangCodeIetf.ToLower().StartsWith("zh-")) LangCodeShort = "zhCN";
                        DesktopDockUI.Resources.Localization.Strings.Dictionary.TryGetValue(LangCodeShort, out LocalizedDictionaryBackup);
                        // When no table exists for the exact name, the base-language table becomes
                        // the primary one and there is no backup.
                        if (LocalizedDictionary == null)
                        {
                            LocalizedDictionary = LocalizedDictionaryBackup;
                            LocalizedDictionaryBackup = null;
                        }
                    }
                }

                // The empty table also marks the build as finished, so English and unknown
                // languages do not rebuild on each call; their lookups return the input unchanged.
                if (LocalizedDictionary == null)
                    LocalizedDictionary = new Dictionary<string, string>();
            }
            return;
        }

        public static string NSLocalizedString(string str)
        {
            return LocalizeStringInternal(str);
        }

        public static string LocalizeStringInternal(string str)
        {
            // In the forms designer the text comes back untouched, and no table is loaded.
            if (Program.IsInDesigner)
            {
                return str;
            }

            // Keys are stored with \n only, so Windows line breaks are normalized before lookup;
            // when nothing matches, this normalized text is what is returned.
            str = str.Replace("\r\n", "\n");
            LoadNSLocalizedStrings();
            string L = null;
            if (LocalizedDictionary != null) LocalizedDictionary.TryGetValue(str, out L);
            // The backup table is asked when the primary has no entry, an empty one, or one equal
            // to the English key, such as a regional table that left a string untranslated.
            if (String.IsNullOrEmpty(L) || str == L)
            {
                if (LocalizedDictionaryBackup != null) LocalizedDictionaryBackup.TryGetValue(str, out L);
            }

            return String.IsNullOrEmpty(L) ? str : L;            
        }

        public static string NSLocalizedString(string str, string Note)
        {
            return LocalizeStringInternal(str);            
        }

        /// <summary>
        /// With OriginalIfMissing false, a string missing from the loaded language table gives "".
        /// Without a table (English, or no data for the language) the English text comes back.
        /// </summary>
        public static string NSLocalizedString(string str, bool OriginalIfMissing)
        {
            string L = LocalizeStringInternal(str);
            // Count > 0 tells a real table apart from the empty one used for English or missing
            // data. The comparison repeats the \n normalization so that an untranslated string
            // matches its own key.
            if (!OriginalIfMissing && LocalizedDictionary != null && LocalizedDictionary.Count > 0 && L == str.Replace("\r\n", "\n"))
                return "";
            return L;
        }

        /// <summary>
        /// The numbered form of the older screens. English is the key, so section and id only
        /// name the string's place there.
        /// </summary>
        public static string Translate(uint Section, uint Id, string English)
        {
            return NSLocalizedString(English, true);
        }

        public static string TranslateBlankIfMissing(uint Section, uint Id, string English)
        {
            return NSLocalizedString(English, false);
        }

        private static string PsudoLanguage(string str)
        {
            str = str.Replace("{0}", "|");
            str = str.Replace("{1}", "`");
            str = str.Replace("{2}", "@");

            StringBuilder sb = new StringBuilder(str.Length * 2 + 2);
            string src = str.ToUpper();
            for (int i = 0; i < src.Length; i++)
            {
                char c = src[i];
                sb.Append(c);
                sb.Append(c);
            }

            str = sb.ToString();
            str = str.Replace("|", "{0}");
            str = str.Replace("`", "{1}");
            str = str.Replace("@", "{2}");

            return str;
        }


        /// <summary>
        /// Sets every control to the smallest font size found among them. Zero marks "not yet set"
        /// in the first pass, and an empty array changes nothing.
        /// </summary>
        public static void SyncControlFontSizes(Control[] controls)
        {
            float MinSize = 0;
            foreach (Control c in controls)
            {
                if (MinSize == 0) MinSize = c.Font.Size;
                else MinSize = Math.Min(MinSize, c.Font.Size);
            }

            foreach (Control c in controls)
            {
                if (MinSize == c.Font.Size)
                {
                    continue;
                }

                // If the font cannot be created at that size, the control keeps its current font.
                try
                {
                    c.Font = new Font(c.Font.FontFamily, MinSize, c.Font.Style);
                }
                catch { };
            }
        }


        /// <summary>
        /// Answers for a table stored under exactly this code. English codes are never incomplete,
        /// and a missing table always is.
        /// </summary>
        public static bool IsLocalizationIncomplete(string LangCodeShort)
        {
            if (LangCodeShort.ToLower() == "en" || LangCodeShort.ToLower() == "enUS".ToLower() || LangCodeShort.ToLower() == "en-US".ToLower())
                return false;

            Dictionary<string, string> strings = null;
            DesktopDockUI.Resources.Localization.Strings.Dictionary.TryGetValue(LangCodeShort, out strings);
            if (strings == null) return true;

            // Two fixed keys serve as a probe: if either is absent or left in English, the
            // language counts as incomplete.
            string key = "Manage product key"; string val; strings.TryGetValue(key, out val);
            if (val == null || val == key) return true;
            key = "Getting started with Fences"; strings.TryGetValue(key, out val);
            if (val == null || val == key) return true;

            return false;
        }

        public static bool IsTranslationMissing(Control c)
        {
            // Translates the control first if its tag is still in the untranslated form. The
            // result is true only for a non-English UI where that first pass left the text
            // unchanged.
            if (GetTranslationState(c) == ControlTranslationState.NotYetTranslated)
                Translate(c);            

            if (GetTranslationState(c) == ControlTranslationState.ContentsNotChanged && !IsEnglish)
                return true;

            return false;
        }

        public static void HideIfTranslationMissing(Control c)
        {
            if (IsTranslationMissing(c)) c.Visible = false;
        }

        /// <summary>
        /// Marker tags written by Translate(Control) on its first pass. They replace the original
        /// tag, so later passes can no longer change the recorded state.
        /// </summary>
        private static string WASTRANSLATED_WASCHANGE = "<Translation-WasChange>";
        private static string WASTRANSLATED_NOCHANGE = "<Translation-NoChange>";
        private static string DetectedLanguage = null;

        public enum ControlTranslationState
        {
            NotTranslatable,
            NotYetTranslated,
            ContentsChanged,            
            ContentsNotChanged
        }

        public static ControlTranslationState GetTranslationState(Control control)
        {
            // The tag encodes the state. A string containing a comma means not yet translated, and
            // the two markers record the first-pass outcome. Anything else, including a non-string
            // tag, counts as not translatable.
            if (control.Tag == null || !(control.Tag is string)) return ControlTranslationState.NotTranslatable;
            if (((string)control.Tag).Contains(",")) return ControlTranslationState.NotYetTranslated;
            if ((string)control.Tag == WASTRANSLATED_WASCHANGE) return ControlTranslationState.ContentsChanged;
            if ((string)control.Tag == WASTRANSLATED_NOCHANGE) return ControlTranslationState.ContentsNotChanged;
            return ControlTranslationState.NotTranslatable;
        }


        public static void ShrinkTextToFit(Control control)
        {
            // On XP the control is left unchanged.
            if (Utils.IsXP()) return; // XP Compatible

            // A parent is needed because the available width also depends on the room left inside
            // it.
            if (control.Parent == null) return;
            string ct = control.Text.ToLower();

            try
            {
                using (Graphics g = control.CreateGraphics())
                {
                    float fontSize = control.Font.Size;
                    // At most 10 passes. Each pass lowers the size by 1 point, or by 2 when the
                    // wrapped text is over 40 pixels tall; for example, a size of 12 with text 50
                    // pixels tall goes to 10.
                    int retries = 10;
                    while (fontSize > MinimumFontSize)
                    {
                        if (retries == 0)
                        {
                            break;
                        }

                        using (Font f = new Font(control.Font.FontFamily, fontSize, control.Font.Style))
                        {
                            // The width allowed is the smaller of the parent's room right of the
                            // control and the control's own width less padding, each with 4 pixels
                            // of slack; height gets the same slack.
                            int w1 = control.Parent.Width - control.Left + 4;
                            int w2 = control.Width - control.Padding.Horizontal + 4;
                            int maxWidth = Math.Min(w2, w1);
                            int maxHeight = control.Height - control.Padding.Vertical + 4;

                            // MeasureString wraps at maxWidth, so only the height has to be
                            // compared.
                            SizeF size = g.MeasureString(control.Text, f, maxWidth);
                            if (size.Height <= maxHeight)
                            {
                                // it fits, stop shrinking
                                break;
                            }

                            fontSize--;

                            if (size.Height > 40) fontSize--;
                        }
                        retries--;
                    }

                    // The font is reassigned even when the first pass already fit, in which case
                    // the size is unchanged. Any failure leaves the control as it was.
                    control.Font = new Font(control.Font.FontFamily, fontSize, control.Font.Style);
                }
            }
            catch
            {
            };
        }

        /// <summary>
        /// Translates the control and its whole subtree in place, parent before children, and
        /// returns the same control.
        /// </summary>
        public static Control Translate(Control control)
        {
            if (Program.IsInDesigner) return control;

            string Orgtext = control.Text;

            if (Orgtext == "Keep Fences lined up when moving") Orgtext = Orgtext;
            if (Orgtext == "How to create a folder portal") Orgtext = Orgtext;
            if (Orgtext == "Layout tools and snapshots") Orgtext = Orgtext;
            if (Orgtext == "Don't preserve my desktop layout") Orgtext = Orgtext;

            if (!String.IsNullOrEmpty(Orgtext))
            {
                string T = LocalizeStringInternal(Orgtext);
                // Assigns only when the text changes, so the text of untranslated controls is left
                // untouched. The tag marks whether the first translation changed it.
                if (Orgtext != T)
                    control.Text = T;
                // The tag is set only on the first pass, while it still holds its comma form; on
                // later calls the text is looked up again but the marker stays.
                if (GetTranslationState(control) == ControlTranslationState.NotYetTranslated)
                    control.Tag = Orgtext != T ? WASTRANSLATED_WASCHANGE : WASTRANSLATED_NOCHANGE;
            }

            // This group type holds two extra texts outside Text, and both are looked up as well.
            DesktopDockUI.Dialogs.Panes.OrganizePaneRuleGroup RuleGroup = control as DesktopDockUI.Dialogs.Panes.OrganizePaneRuleGroup;
            if (RuleGroup != null)
            {
                if (!String.IsNullOrEmpty(RuleGroup.AddMoreLinkText)) RuleGroup.AddMoreLinkText = LocalizeStringInternal(RuleGroup.AddMoreLinkText);
                if (!String.IsNullOrEmpty(RuleGroup.GroupTitle)) RuleGroup.GroupTitle = LocalizeStringInternal(RuleGroup.GroupTitle);
            }

            foreach (Control c in control.Controls)
                Translate(c);

            try
            {
                // On OEM builds, ellipses are removed from each control's text after translation;
                // the step runs at every level of the recursion.
                if (Settings.IsOEM)
                {
                    control.Text = control.Text.Replace("...", "");
                    control.Text = control.Text.Replace("…", "");
                }
            }
            catch { };

            return control;
        }

        //--
        // Hard translate via map
        //--

        public static string Ini_GetString(string IniPath, string Section, string Key, string defaultValue)
        {
            // A blank key returns the default without calling the API.
            if (Key == null || Key.Trim() == "") return defaultValue;
            // Values longer than the 5000-character buffer are cut short by the API.
            StringBuilder sb = new StringBuilder(5000);
            int r = GetPrivateProfileStringW(Section, Key, defaultValue, sb, 5000, IniPath);
            return sb.ToString();
        }

        /// <summary>
        /// An empty result, from a missing key or an empty value, is replaced by DefaultValue.
        /// </summary>
        public static string TranslateWithMap(string LangCode, string DefaultValue)
        {
            string Mapped = TranslateWithMap(LangCode);
            if (Mapped == "") Mapped = DefaultValue;
            return Mapped;
        }

        public static string TranslateWithMap(string LangCode)
        {
            if (LangCode == null || LangCode.Trim() == "") return "";
            // The map is read from lang\langmap.ini under the program folder, with the language
            // code as the key in its Languages section.
            string IniPath = Path.Combine(Path.Combine(Program.CurrentFolder, "lang"), "langmap.ini");
            return Ini_GetString(IniPath, "Languages", LangCode, "");
        }


        //--
        //    For Reading
        //--        

        public static void ConvertFileToUnicode(string FileToConvert)
        {
            try
            {
                Encoding UsedEncoding = Encoding.Unicode;
                // File.OpenText starts out as UTF-8 and switches CurrentEncoding when it finds a
                // byte order mark on the first read, so the encoding is sampled only after lines
                // have been read.
                using (StreamReader sr = File.OpenText(FileToConvert))
                {
                    try
                    {
                        UsedEncoding = sr.CurrentEncoding;
                        sr.ReadLine();
                        UsedEncoding = sr.CurrentEncoding;
                        sr.ReadLine();
                        UsedEncoding = sr.CurrentEncoding;
                    }
                    catch { };
                }

                // Files found to be anything but UTF-16 or ASCII, UTF-8 included, are rewritten as
                // UTF-16 with a byte order mark. Write failures are traced, and other errors are
                // swallowed.
                if (!UsedEncoding.Equals(Encoding.Unicode) && !UsedEncoding.Equals(Encoding.ASCII))
                {
                    string strData = File.ReadAllText(FileToConvert);                    
                    try
                    {
                        File.WriteAllText(FileToConvert, strData, Encoding.Unicode);                        
                    }
                    catch (Exception excp)
                    {
                        Trace.WriteLine("ERROR: Could not convert file from encoding '" + UsedEncoding.ToString() + "' to 'Unicode': " + FileToConvert + " " + excp.Message);
                    }
                }
            }
            catch { };
        }

        public static string AutoDetectLanguage()
        {
            return "";
        }


        //--
        // CSV Line Parsing
        //--

        public static string[] ParseCSVLine(string Str)
        {
            // Splits on tabs outside quotes. Quotes are dropped, and a doubled quote inside quotes
            // gives one quote mark. Each tab becomes a NUL before the final split, so a<TAB>"b""c"
            // gives [a, b"c]; a NUL already in the input would split too.
            bool Quoting = false;
            string n = "";
            int l = Str.Length;
            for (int i = 0; i < l; i++)
            {
                if (Quoting && Str[i] == '"' && l > i + 1 && Str[i + 1] == '"')
                {
                    n += "\"";
                    i++;
                    continue;
                }
                if (!Quoting && Str[i] == '\t') n += "\0";
                else if (Str[i] == '"') Quoting = !Quoting;
                else n += Str[i];
            }
            return n.Split("\0".ToCharArray());
        }

        internal static int GrowWidth(Control c, double f)
        {
            var oldWidth = c.Width;
            // The size is scaled by f with rounding, and the change in pixels is returned: width
            // 80 with f 1.25 becomes 100 and gives 20.
            c.Width = (int)Math.Round(c.Width * f);
            return c.Width - oldWidth;
        }

        internal static int GrowHeight(Control c, double f)
        {
            var oldHeight = c.Height;
            c.Height = (int)Math.Round(c.Height * f);
            return c.Height - oldHeight;
        }

        internal static int GrowColumnWidth(ColumnStyle columnStyle, double f)
        {
            // The width is truncated to int before and after scaling, so fractional widths are
            // lost from the returned change.
            var oldWidth = (int)columnStyle.Width;
            columnStyle.Width = (float)Math.Round(columnStyle.Width * f);
            return (int)columnStyle.Width - oldWidth;
        }
    }
}
