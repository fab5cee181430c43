/*
 * Defines two time-based criteria and the rule model that keeps them in the registry.
 * Criteria_TimeOfDay stores a time as minutes after midnight, and Criteria_DayOfWeek stores a day
 * as an index from Sunday. Each one turns its numbers into display text and parses that text back.
 * A Rule holds a name, an ordered list of criteria and target settings, and serializes into two
 * '|'-separated strings: one for the name and criteria, one for the target. RuleSettings loads up
 * to 50 rules from numbered registry values under a per-language key, and writes them back only
 * after a load has succeeded, deleting unused slots.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using
System.Text.RegularExpressions;

using FileTypeAndIcon;
using System.Drawing;

using System.Globalization;

namespace DesktopDockUI.Simulation
{
    /// <summary>
    /// Time-of-day criterion whose parameters are minutes after midnight, so 14:30 is held as 14 *
    /// 60 + 30 = 870.
    /// </summary>
    public class Criteria_TimeOfDay : Criteria
    {

        /// <summary>
        /// The constructor passes this tag to the base class as the identifier of this criterion
        /// type; 'new' hides the base member of the same name.
        /// </summary>
        public new static string CriteriaMethod { get { return "<timeofday>"; } }
        public static string CriteriaDesc { get { return Localization.NSLocalizedString("By the time of the day..."); } }
        public static string CriteriaTitle { get { return Localization.NSLocalizedString("File was created"); } }

        public override string CriteriaAdjective
        {
            get { return Localization.NSLocalizedString("Icons created"); }
        }

        /// <summary>
        /// Each entry is the operator character, a '|' and the localized label; 'b' is the negated
        /// form of the 'B' range.
        /// </summary>
        protected override string[] CriteriaOperators 
        {
            get
            {
                return new string[]
                { 
                    "<|" + Localization.NSLocalizedString("before"),
                    ">|" + Localization.NSLocalizedString("after"), 
                    "B|" + Localization.NSLocalizedString("between"),
                    "b|" + WordNot + " " + Localization.NSLocalizedString("between"),
                };
            }
        }

        /// <summary>
        /// Only the range operators 'B' and 'b' ask for two values; '&lt;' and '&gt;' ask for one.
        /// </summary>
        public override ParamsRequested CritiaParamsRequested
        {
            get { if (Operator == 'B' || Operator == 'b') return Criteria.ParamsRequested.Param1And2_BothInts_UInt64_UInt64; else return Criteria.ParamsRequested.Param1Only_UInt64; }
        }

        /// <summary>
        /// The word shown between the two times of a range, as in "between 9:00 and 17:00".
        /// </summary>
        public override string CriteriaParamJoinClause
        {
            get { if (Operator == 'B' || Operator == 'b') return Localization.NSLocalizedString("and"); else return ""; }
        }

        public override string CriteriaParamSuffixClause
        {
            get { if (Operator == 'B' || Operator == 'b') return ""; else return ""; }
        }

        /// <summary>
        /// Formats a time and keeps the text only if DateTime.Parse can read it back, so that any
        /// text shown to the user can later be fed into ParseParam. It tries the short time string
        /// first, then the "t" pattern in the UI culture, then in the current culture. The last
        /// fallback is a fixed "HH:mm" pattern, which is returned without that check.
        /// </summary>
        static string ToShortTimeString(DateTime Time)
        {
            string It = Time.ToShortTimeString();
            try { DateTime result = DateTime.Parse(It); return It; } catch { }
            It = Time.ToString("t", System.Globalization.CultureInfo.CurrentUICulture);
            try { DateTime result = DateTime.Parse(It); return It; } catch { }
            It = Time.ToString("t", System.Globalization.CultureInfo.CurrentCulture);
            try { DateTime result = DateTime.Parse(It); return It; } catch { }
            It = Time.ToString("HH:mm");
            return It;
        }

        /// <summary>
        /// Twenty-four choices, one per whole hour: index 0 is the localized "Midnight", index 12
        /// is "Noon", and the rest are formatted times. A fixed calendar day is used because only
        /// the hour and minute matter.
        /// </summary>
        string[] DefaultParams
        {
            get
            {
                return new string[]
                { 
                    Localization.NSLocalizedString("Midnight"),
                    ToShortTimeString(new DateTime(1984, 8, 29, 01, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 02, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 03, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 04, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 05, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 06, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 07, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 08, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 09, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 10, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 11, 0, 0)),
                    Localization.NSLocalizedString("Noon"),
                    ToShortTimeString(new DateTime(1984, 8, 29, 13, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 14, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 15, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 16, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 17, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 18, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 19, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 20, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 21, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 22, 0, 0)),
                    ToShortTimeString(new DateTime(1984, 8, 29, 23, 0, 0)),
                };
            }
        }

        public override string[] DefaultParams1  
        {
            get
            {
                return DefaultParams;
            }
        }

        public override string[] DefaultParams2  
        {
            get
            {
                return DefaultParams;
            }
        }

        /// <summary>
        /// Converts a stored minute count into text for parameter 1 or 2. Values that format to
        /// exactly 12:00 or 00:00 are shown as "Noon" or "Midnight", and a value that cannot be
        /// turned into a time falls back to DefaultParams[0].
        /// </summary>
        string ToStringParam(int ParamIndex)
        {
            ulong Minutes = Param;
            if (ParamIndex == 2) Minutes = Param2;

            string Value = "";
            try { 
                // The hour is Minutes / 60 and the minute is Minutes % 60, so 870 gives 14:30. A
                // count of 1440 or more gives an hour of 24 or above, so the DateTime constructor
                // throws. The exception is caught, Value stays empty, and the fallback below is
                // used.
                Value = ToShortTimeString(new System.DateTime(1984, 8, 29, (int)Minutes / 60, (int)Minutes % 60, 0)); 
            } 
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("ERROR PARSING INT TO DATE: " + Minutes.ToString() + " \n " + e.Message);
            }

            // The comparison is made on formatted text, so it matches whatever 12:00 and 00:00
            // look like in the current culture.
            if (Value == ToShortTimeString(new System.DateTime(1984, 8, 29, 12, 0, 0))) Value = Localization.NSLocalizedString("Noon");
            if (Value == ToShortTimeString(new System.DateTime(1984, 8, 29, 0, 0, 0))) Value = Localization.NSLocalizedString("Midnight");

            // An empty result only occurs after the conversion failed above; DefaultParams[0] is
            // the localized "Midnight", so an out-of-range count displays as midnight.
            if (Value.Trim() == "")
            {
                Value = DefaultParams[0];
                System.Diagnostics.Trace.WriteLine("'" + Minutes.ToString() + "minutes' unable to resolve. Using default value " + Value);
            }
            else
            {
                System.Diagnostics.Trace.WriteLine("'" + Minutes.ToString() + "minutes' resolved to " + Value);
            }
        
            return Value;
        }

        public override string ToStringParam1()
        {
            return ToStringParam(1);
        }

        public override string ToStringParam2()
        {
            return ToStringParam(2);
        }

        /// <summary>
        /// Parses user text into minutes after midnight for parameter 1 or 2, returning false and
        /// leaving the stored value unchanged on failure.
        /// </summary>
        bool ParseParam(string value, int ParamIndex)
        {
            value = value.Trim().ToLower();
            string CurrentStep = "";
            try
            {
                DateTime ParsedTime = DateTime.Now;
                // The match is by substring, so any input that contains the localized word for
                // noon or midnight anywhere in it is taken as that time.
                if (value.ToLower().Contains(Localization.NSLocalizedString("Noon").ToLower()))
                {
                    CurrentStep = "Parsed noon";
                    ParsedTime = new DateTime(1984, 8, 29, 12, 0, 0);
                }
                else if (value.ToLower().Contains(Localization.NSLocalizedString("Midnight").ToLower()))
                {
                    CurrentStep = "Parsed midnight";
                    ParsedTime = new DateTime(1984, 8, 29, 0, 0, 0);
                }
                else
                {
                    CurrentStep = "Parsing full value";
                    // DateTime.Parse uses the current culture, and its date part is ignored; only
                    // the hour and minute are kept below.
                    ParsedTime = DateTime.Parse(value);
                }

                System.Diagnostics.Trace.WriteLine("Parsed date from " + value);
                System.Diagnostics.Trace.WriteLine(value + " parsed to " + ParsedTime.ToString() + " (" + ParsedTime.Hour + ":" + ParsedTime.Minute + ")");

                // Seconds are dropped: "12:45:30 pm" becomes 12 * 60 + 45 = 765.
                ulong Minutes = (ulong)(ParsedTime.Hour * 60 + ParsedTime.Minute);
                // The first value goes into Param as a number. The second is written as text into
                // ParamString, while ToStringParam reads it back through Param2.
                if (ParamIndex == 1) Param = Minutes;
                else if (ParamIndex == 2) ParamString = Minutes + "";
            }
            catch (Exception e)
            {
                // CurrentStep records which branch was running when the parse threw, so the trace
                // shows whether the noon, midnight or general parse failed.
                System.Diagnostics.Trace.WriteLine("ERROR PARSING DATE TO INT: " + value + " \n " + CurrentStep + " : " + e.Message);
                return false;
            }

            return true;
        }

        public override bool ParseParam1(string value)
        {
            return ParseParam(value, 1);
        }

        public override bool ParseParam2(string value)
        {
            return ParseParam(value, 2);
        }

        /// <summary>
        /// The default is '&lt;' with 0 minutes, that is, before midnight.
        /// </summary>
        public Criteria_TimeOfDay() : this('<', 0, "") { }
        internal Criteria_TimeOfDay(char Operator, ulong Param, string ParamString) : base(Criteria_TimeOfDay.CriteriaMethod, Operator, Param, ParamString) { }

    }




    /// <summary>
    /// Day-of-week criterion whose parameter is an index from 0 (Sunday) to 6 (Saturday). The
    /// weekend and weekday operators need no parameter.
    /// </summary>
    public class Criteria_DayOfWeek : Criteria
    {

        public new static string CriteriaMethod { get { return "<dayofweek>"; } }
        public static string CriteriaDesc { get { return Localization.NSLocalizedString("By the day of the week..."); } }
        public static string CriteriaTitle { get { return Localization.NSLocalizedString("File was created"); } }

        public override string CriteriaAdjective
        {
            get { return Localization.NSLocalizedString("Icons created"); }
        }

        protected override string[] CriteriaOperators
        {
            get
            {
                // Each entry is the operator character, a '|' and its label. '!' and 'b' negate
                // '=' and 'B', and 'W' and 'w' stand for the weekend and weekday tests.
                return new string[]
                { 
                    "=|" + Localization.NSLocalizedString("on"),
                    "!|" + WordNot + " " + Localization.NSLocalizedString("on"),
                    "B|" + Localization.NSLocalizedString("between"),
                    "b|" + WordNot + " " + Localization.NSLocalizedString("between"),
                    "<|" + Localization.NSLocalizedString("before"),
                    ">|" + Localization.NSLocalizedString("after"), 
                    "W|" + Localization.NSLocalizedString("on a weekend"),
                    "w|" + Localization.NSLocalizedString("on a weekday"),
                };
            }
        }

        public override ParamsRequested CritiaParamsRequested
        {
            // Operators 'W', 'w', 'S', 'M', 'U', 'D', 'H', 'F' and 'A' ask for no parameter. 'B'
            // and 'b' ask for two values, and any other operator ('=', '!', '<', '>') asks for
            // one.
            get { if (!(Operator != 'W' && Operator != 'w' && Operator != 'S' && Operator != 'S' && Operator != 'M' && Operator != 'M' && Operator != 'U' && Operator != 'U' && Operator != 'D' && Operator != 'D' && Operator != 'H' && Operator != 'H' && Operator != 'F' && Operator != 'F' && Operator != 'A') || Operator == 'A') return Criteria.ParamsRequested.None; else if (Operator == 'B' || Operator == 'b') return Criteria.ParamsRequested.Param1And2_BothInts_UInt64_UInt64; else return Criteria.ParamsRequested.Param1Only_UInt64; }
        }

        public override string CriteriaParamJoinClause
        {
            get { if (Operator == 'B' || Operator == 'b') return Localization.NSLocalizedString("and"); else return ""; }
        }

        public override string CriteriaParamSuffixClause
        {
            get { if (Operator == 'B' || Operator == 'b') return ""; else return ""; }
        }

        /// <summary>
        /// Built from the DayOfWeek enum names, in enum order, so each array index equals the enum
        /// value: Sunday is 0 and Saturday is 6.
        /// </summary>
        string[] DefaultParams
        {
            get
            {
                return new string[]
                { 
                    DayOfWeek.Sunday.ToString(),
                    DayOfWeek.Monday.ToString(),
                    DayOfWeek.Tuesday.ToString(),
                    DayOfWeek.Wednesday.ToString(),
                    DayOfWeek.Thursday.ToString(),
                    DayOfWeek.Friday.ToString(),
                    DayOfWeek.Saturday.ToString(),
                };
            }
        }

        public override string[] DefaultParams1
        {
            get
            {
                return DefaultParams;
            }
        }

        public override string[] DefaultParams2  
        {
            get
            {
                return DefaultParams;
            }
        }

        string ToStringParam(int ParamIndex)
        {
            // The stored value is cast to int and clamped: anything below 0 or above 6 shows as
            // Sunday, so a Param of 9 displays as Sunday.
            int DayIndex = (int)Param;
            if (ParamIndex == 2) DayIndex = (int)Param2;
            if (DayIndex < 0) DayIndex = 0;
            else if (DayIndex > 6) DayIndex = 0;
            return DefaultParams[DayIndex];
        }

        public override string ToStringParam1()
        {
            return ToStringParam(1);
        }

        public override string ToStringParam2()
        {
            return ToStringParam(2);
        }

        /// <summary>
        /// Accepts only a full day name matched without regard to case, so "monday" stores 1.
        /// Abbreviations and numbers are rejected with false.
        /// </summary>
        bool ParseParam(string value, int ParamIndex)
        {
            value = value.Trim().ToLower();
            try
            {
                int DayIndex = -1;

                // Matches against the enum names that DefaultParams supplies, which are also the
                // names ToStringParam produces, so displayed values always parse back.
                for (int i = 0; i < 7; i++)
                {
                    if (value.ToLower() == DefaultParams[i].ToLower())
                    {
                        DayIndex = i;
                        break;
                    }
                }

                // Thrown only so that the catch below logs the failure and returns false.
                if (DayIndex < 0) throw new Exception(Localization.NSLocalizedString("Not a valid day."));

                if (ParamIndex == 1) Param = (ulong)DayIndex;
                else if (ParamIndex == 2) ParamString = DayIndex + "";
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.WriteLine("ERROR PARSING DAYOFWEEK TO INT: " + value + " \n " + e.Message);
                return false;
            }

            return true;
        }

        public override bool ParseParam1(string value)
        {
            return ParseParam(value, 1);
        }

        public override bool ParseParam2(string value)
        {
            return ParseParam(value, 2);
        }

        /// <summary>
        /// Both parameters report that they cannot be edited as free text, while their choices come
        /// from DefaultParams1 and DefaultParams2.
        /// </summary>
        public override bool Param1Editable
        {
            get
            {
                return false;
            }
        }
        public override bool Param2Editable
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// The default is 'W', the weekend test, which needs no parameter.
        /// </summary>
        public Criteria_DayOfWeek() : this('W', 0, "") { }
        internal Criteria_DayOfWeek(char Operator, ulong Param, string ParamString) : base(Criteria_DayOfWeek.CriteriaMethod, Operator, Param, ParamString) { }

    }


    /// <summary>
    /// The full ordered set of rules, loaded from and saved to the registry, with SuccessfulLoad
    /// guarding Save.
    /// </summary>
    public class RuleSettings
    {

        /// <summary>
        /// Registry slots run from "00" to "49"; rules beyond the fiftieth are neither loaded nor
        /// saved.
        /// </summary>
        public const uint MAX_RULES = 50;
        public List<Rule> Rules = new List<Rule>();
        public bool SuccessfulLoad = false;

        /// <summary>
        /// Reads the registry at once. If reading fails, SuccessfulLoad stays false, and Save then
        /// does nothing.
        /// </summary>
        public RuleSettings()
        {
            Reload();
        }

        /// <summary>
        /// Wraps an existing list without reading the registry; it keeps that same list object and
        /// marks the set as loaded.
        /// </summary>
        public RuleSettings(List<Rule> RulesToUse)
        {
            SuccessfulLoad = true;
            Rules = RulesToUse;
        }

        /// <summary>
        /// While a language is forced for the session, rules are kept under a separate key with the
        /// language appended, such as "Rules-" plus that language, so each language's rules stay
        /// apart.
        /// </summary>
        public static string RulesKeyName
        {
            get
            {
                if (Settings.ForcedLanguage_ThisSessionOnly != "") return "Rules-" + Settings.ForcedLanguage_ThisSessionOnly;
                return @"Rules";
            }
        }

        /// <summary>
        /// Reads all slots into a fresh RuleSettings and returns true only when the loaded rules
        /// differ from the current ones and have replaced them. It returns false when nothing
        /// changed or the read failed.
        /// </summary>
        public bool Reload()
        {
            List<Rule> RulesToUse = new List<Rule>();
            // The list constructor marks a set as loaded, so the flag is cleared here and set
            // again only once the read gets through.
            RuleSettings NewRules = new RuleSettings(RulesToUse);
            NewRules.SuccessfulLoad = false;

            Microsoft.Win32.RegistryKey Key = null;

            try
            {
                Key = Settings.GetKey(RulesKeyName, true);
                if (Key != null)
                {
                    // Slot i is named with two digits, so i = 7 reads "07" for the criteria string
                    // and "07_Target" for the target string.
                    for (uint i = 0; i < MAX_RULES; i++)
                    {
                        string NumberString = i + "";
                        NumberString = NumberString.PadLeft(2,'0');

                        string ValueName_NonTarget = NumberString;
                        string ValueName_Target = NumberString + "_Target";

                        try
                        {
                            string NonTargetValue = (string)Key.GetValue(ValueName_NonTarget, "");
                            string TargetValue = (string)Key.GetValue(ValueName_Target, "");

                            // A slot is used only when both of its values are non-empty, and a
                            // rule with no valid criteria is dropped. Empty slots are skipped
                            // without ending the loop, so gaps close up on the next Save.
                            if (NonTargetValue != null && NonTargetValue != "" && TargetValue != null && TargetValue != "")
                            {
                                Rule NewRule = new Rule(NonTargetValue, TargetValue);
                                if (NewRule.Valid)
                                {
                                    RulesToUse.Add(NewRule);
                                }
                            }
                        }
                        catch
                        {
                        }
                    }
                }

                // Also reached when the key is null, so a missing key counts as a successful load
                // of zero rules.
                NewRules.SuccessfulLoad = true;
            }
            catch
            {
            }

            // The key is closed whether the read succeeded or threw.
            if (Key != null) Key.Close();

            // Set before the early return, so Save is enabled when nothing changed, but not after
            // a failed read, which would wipe the stored rules.
            if (NewRules.SuccessfulLoad) SuccessfulLoad = true;

            // On first construction with no stored rules, the empty loaded set equals the empty
            // current list, so this returns false while SuccessfulLoad has already become true
            // above.
            if (this.Equals(NewRules) || (!NewRules.SuccessfulLoad)) return false;

            // Replaces the whole list object instead of editing it, so callers holding the old
            // list keep the old rules.
            Rules = NewRules.Rules;
            SuccessfulLoad = NewRules.SuccessfulLoad;

            SuccessfulLoad = true;

            return true;

        }

        /// <summary>
        /// Writes rule i into slot i for every existing rule and deletes the values of the
        /// remaining slots up to 49. This way a list that has shrunk leaves no stale rules behind.
        /// </summary>
        public void Save()
        {
            if (!SuccessfulLoad) return;

            Microsoft.Win32.RegistryKey Key = null;

            try
            {
                Key = Settings.GetKey(RulesKeyName, true);
                if (Key != null)
                {
                    for (uint i = 0; i < MAX_RULES; i++)
                    {
                        if (Rules.Count > i)
                        {
                            Rules[(int)i].Save(Key, i);
                        }
                        else
                        {
                            string NumberString = i + "";
                            NumberString = NumberString.PadLeft(2, '0');

                            string ValueName_NonTarget = NumberString;
                            string ValueName_Target = NumberString + "_Target";

                            // Passing false means a value that is already absent raises no error;
                            // the try blocks also ensure that one failed delete doesn't stop the
                            // rest.
                            try { Key.DeleteValue(ValueName_NonTarget, false); }
                            catch { }

                            try { Key.DeleteValue(ValueName_Target, false); }
                            catch { }

                        }
                    }

                }
            }
            catch
            {
            }

            if (Key != null) Key.Close();
        }

        /// <summary>
        /// Cleans a parameter string prior to use in serializing to a string with a delimiter
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public static string CleanParameterString(string Input)
        {
            // Maps each of the three delimiter characters '`', '|' and ':' to a shade character,
            // so "a|b:c" becomes "a▒b░c". A null input gives "".
            if (Input == null) return "";
            return Input.Replace('`','▓').Replace('|', '▒').Replace(':', '░'); 
        }

        /// <summary>
        /// Restores a parameter string that was cleaned for serializing to a string with a delimiter
        /// </summary>
        /// <param name="Input"></param>
        /// <returns></returns>
        public static string ReverseCleanParameterString(string Input)
        {
            // The inverse of CleanParameterString. Text that already held one of the shade
            // characters before cleaning comes back as the delimiter character.
            if (Input == null) return "";
            return Input.Replace('▓','`').Replace('▒', '|').Replace('░', ':'); //Note: that the weird characters are supposed to go AFTER the normal characters (not that it really matters, but just to allow for logical extensibility)
        }

        /// <summary>
        /// Allows objects to be tested by value
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is RuleSettings)) return false;
            RuleSettings Other = (RuleSettings)obj;
            // Compares by value and by order: the same rules in a different order are not equal.
            if (Other.Rules.Count != Rules.Count) return false;

            for (int i = 0; i < Rules.Count; i++)
            {
                if (!Other.Rules[i].Equals(Rules[i]))
                    return false;
            }

            return true;
        }



    }

    /// <summary>
    /// A named, ordered list of criteria plus target settings (enabled flag, target group,
    /// placement and built-in ID).
    /// </summary>
    public class Rule
    {

        /// <summary>
        /// Non-zero IDs mark built-in rules. GetAutoDescription and GetImage pick fixed labels and
        /// icons by these values, and 0 means no built-in ID.
        /// </summary>
        public static class AutoGeneratedRuleID
        {
            public const int MAGIC_FOLDERS = 10;
            public const int MAGIC_DOCUMENTS = 20;
            public const int MAGIC_IMAGES = 30;
            public const int MAGIC_MUSIC_VIDEO = 40;
            public const int MAGIC_DOWNLOADS = 50;
            public const int MAGIC_LINKS = 60;
            public const int MAGIC_PROGRAM = 70;
            public const int MAGIC_CONTAINS = 80;
            public const int MAGIC_STARTS_ENDS_WITH = 90;
            public const int MAGIC_TIME_OF_DAY = 100;
            public const int MAGIC_DAY_OF_WEEK = 110;
            public const int MAGIC_SIZE = 120;
        }

        /// <summary>
        /// Shared counter that gives each rule created through Rule() the next number, starting at
        /// 1.
        /// </summary>
        static uint _IndexOfLoadMAX = 1;
        uint _IndexOfLoad = 0;

        public uint IndexOfLoad
        {
            get
            {
                return _IndexOfLoad;
            }
        }

        /// <summary>
        /// Order matters: ToString_Data writes the criteria in this order, and GetAutoDescription
        /// and GetImage look mainly at the first one.
        /// </summary>
        public List<Criteria> Criterion = new List<Criteria>();
        string _Name = "";
        public bool NameWasAutoGenerated = false;

        private string Name_WithAutogeneratedMarkings
        {
            get
            {
                if (NameWasAutoGenerated)
                {
                    return "{" + Name + "}";
                }
                else
                {
                    return Name;
                }
            }
        }

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                string valueString = value;
                if (valueString.StartsWith("{") && valueString.EndsWith("}"))
                {
                    valueString = valueString.Substring(1, valueString.Length - 2);
                    NameWasAutoGenerated = true;
                }

                // Removes '`' and '|', the same characters CleanParameterString treats as
                // delimiters, and removes '<' and '>'. ':' is kept as '~', which Description turns
                // back into ':', so "A:B" is stored as "A~B".
                _Name = valueString.Replace("`", "").Replace("|", "").Replace(":", "~").Replace("<", "").Replace(">", "");
            }
        }
        public bool Enabled = true;
        /// <summary>
        /// A rule counts as valid once it has at least one criterion; Reload drops rules that are
        /// not valid.
        /// </summary>
        public bool Valid
        {
            get
            {
                return (Criterion.Count > 0);
            }
        }

        // Target attributes
        public int TargetGroupID = -1;
        public bool PlaceAtEndOfTargetGroup = true;
        public int AutoGeneratedID = 0;
        public bool AddCriteriaOnDiscover = false;

        /// <summary>
        /// Each rule created here takes the next number from the shared counter, so the first three
        /// get 1, 2 and 3.
        /// </summary>
        public Rule()
        {
            _IndexOfLoad = _IndexOfLoadMAX;
            _IndexOfLoadMAX++;
        }

        public Rule(bool Enabled, string Name, int AutoGeneratedID)
        {
            this.Enabled = Enabled;
            this.Name = Name;
            this.AutoGeneratedID = AutoGeneratedID;
        }

        /// <summary>
        /// Create a rule from the provided strings (serialized by ToString_Data and ToString_Target)
        /// </summary>
        public Rule(string RuleString,string TargetString) : this()
        {
            int Index = 0;
            foreach (string s in TargetString.Split("|".ToCharArray()))
            {
                if (Index == 0)
                {
                    Enabled = (s == "0") ? false : true;
                }
                else if (Index == 1)
                {
                    // A segment that fails to parse sets TargetGroupID to 0 rather than leaving it
                    // at -1, because TryParse zeroes its out argument.
                    Int32.TryParse(s, out TargetGroupID);
                }
                else if (Index == 2)
                {
                    PlaceAtEndOfTargetGroup = (s == "0") ? false : true;
                }
                else if (Index == 3)
                {
                    Int32.TryParse(s, out AutoGeneratedID);
                }
                Index++;
            }

            Index = 0;

            foreach (string s in RuleString.Split("|".ToCharArray()))
            {
                if (Index == 0)
                { 
                    Name = s; //no need to reverse-clean this string, since we saved it "clean"
                }
                else
                {
                    // The first segment is the name and each later one is one criterion. The
                    // trailing '|' written by ToString_Data yields an empty last segment, which is
                    // loaded like the rest and kept only if valid.
                    Criteria C = Criteria.LoadCriteria(s);
                    if (!C.Valid) 
                    {
                        // Skipping the Index increment is harmless, because Index only tells the
                        // name segment apart from the rest.
                        continue; 
                    }
                    Criterion.Add(C);
                }
                Index++;
            }
        }

        /// <summary>
        /// Uses the same two-digit slot names that RuleSettings reads. Registry exceptions
        /// propagate, and RuleSettings.Save catches them.
        /// </summary>
        public void Save(Microsoft.Win32.RegistryKey Key, uint Index)
        {
            string NumberString = Index + "";
            NumberString = NumberString.PadLeft(2, '0');
            string ValueName_NonTarget = NumberString;
            string ValueName_Target = NumberString + "_Target";
            Key.SetValue(ValueName_NonTarget, ToString_Data());
            Key.SetValue(ValueName_Target, ToString_Target());
        }

        /// <summary>
        /// The display name, with the '~' stored in place of ':' turned back into ':'; a '~' the
        /// user typed also shows as ':'.
        /// </summary>
        public string Description
        {
            get
            {
                return Name.Replace("~", ":");
            }
        }

        /// <summary>
        /// Built-in IDs get fixed labels. Otherwise the label is the first criterion's description,
        /// plus a count of the other criteria, and an empty result gives "".
        /// </summary>
        public string GetAutoDescription()
        {
            if (Criterion.Count == 0)
            {
                return "";
            }

            if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_FOLDERS)
            {
                return Localization.NSLocalizedString("Folders");
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_DOCUMENTS)
            {
                return Localization.NSLocalizedString("Documents");
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_IMAGES)
            {

                return Localization.NSLocalizedString("Images");
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_MUSIC_VIDEO)
            {
                return Localization.NSLocalizedString("Music & Video");
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_DOWNLOADS)
            {
                return Localization.NSLocalizedString("Downloads");
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_LINKS)
            {
                return Localization.NSLocalizedString("Web Links");
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_PROGRAM)
            {
                return Localization.NSLocalizedString("Program Shortcuts");
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_CONTAINS)
            {
                return "{" + Localization.NSLocalizedString("Icons whose name contains...") + "}";
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_STARTS_ENDS_WITH)
            {
                return "{" + Localization.NSLocalizedString("Icons whose name starts/ends with...") + "}";
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_TIME_OF_DAY)
            {
                return "{" + Localization.NSLocalizedString("Icons created during certain times of the day...") + "}";
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_DAY_OF_WEEK)
            {
                return "{" + Localization.NSLocalizedString("Icons created on certain days of the week...") + "}";
            }
            else if (AutoGeneratedID == Rule.AutoGeneratedRuleID.MAGIC_SIZE)
            {
                return "{" + Localization.NSLocalizedString("Icons with file sizes greater than...") + "}";
            }
            else
            {
                // For three criteria whose first one describes itself as "Name contains x", the
                // result is "Name contains x (+ 2 more criteria)".
                string FinalString = Criterion[0].GetAutoDescription();

                if (FinalString.Trim() == "") return "";

                if (Criterion.Count > 1)
                {
                    // The check stops a second "more criteria" suffix from being added when the
                    // description already contains one; a type's own "(+N other types)" doesn't.
                    if (!FinalString.Contains(" more criteria)"))
                        FinalString = FinalString + " (+ " + (Criterion.Count-1).ToString() + " more criteria)";
                }
                return FinalString;
            }
        }

        public void UpdateAutoDescription()
        {
            if (!NameWasAutoGenerated) return;
            if (Criterion.Count == 0) return;
            Name = GetAutoDescription();
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Produces the name, then each criterion, each followed by '|', for example
        /// "{Images}|c1|c2|", which the string constructor reads back.
        /// </summary>
        public string ToString_Data()
        {
            string FinalString = "";
            FinalString += Name_WithAutogeneratedMarkings + "|";
            foreach (Criteria C in Criterion)
                FinalString += C.ToString() + "|";

            return FinalString;
        }

        /// <summary>
        /// Always four '|'-separated fields; the defaults give "1|-1|1|0".
        /// </summary>
        public string ToString_Target()
        {
            string FinalString = "";
            FinalString += (Enabled ? "1" : "0") + "|";
            FinalString += TargetGroupID.ToString() + "|";
            FinalString += (PlaceAtEndOfTargetGroup ? "1" : "0") + "|";
            FinalString += AutoGeneratedID.ToString();
            return FinalString;
        }

        /// <summary>
        /// Compares the name, the target string (which covers Enabled, the target group, placement
        /// and built-in ID) and the criteria in order. NameWasAutoGenerated is not compared.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            if (!(obj is Rule)) return false;

            Rule Other = (Rule)obj;

            if (Other.Name != this.Name) return false;
            if (Other.ToString_Target() != this.ToString_Target()) return false;
            if (Other.Criterion.Count != this.Criterion.Count) return false;
            for (int i = 0; i < this.Criterion.Count; i++)
            {
                if (!Other.Criterion[i].Equals(this.Criterion[i]))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// If this rule is one of the built-in ones, we'll provide an icon to represent it
        /// </summary>
        /// <returns></returns>
        public Bitmap GetImage()
        {
            // Picks an icon in order: the built-in ID's icon, then an icon based on a single
            // criterion's type, then the first criterion's own image, then the generic icon.
            if (Criterion.Count == 0) return Program.ScaleBitmap(Properties.Resources.SortIcon_Other, Properties.Resources.SortIcon_Other_2x, true);
            Bitmap BestIcon = null;

            switch (AutoGeneratedID)
            {
                case Rule.AutoGeneratedRuleID.MAGIC_FOLDERS:
                    // A built-in ID gives its icon only if the first criterion still has the
                    // expected type; otherwise the fallbacks below decide.
                    if (!(Criterion[0] is Simulation.Criteria_Type)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Folder, Properties.Resources.SortIcon_Folder_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_DOCUMENTS:
                    if (!(Criterion[0] is Simulation.Criteria_Type)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Document, Properties.Resources.SortIcon_Document_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_IMAGES:
                    if (!(Criterion[0] is Simulation.Criteria_Type)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Image, Properties.Resources.SortIcon_Image_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_MUSIC_VIDEO:
                    if (!(Criterion[0] is Simulation.Criteria_Type)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Music, Properties.Resources.SortIcon_Music_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_DOWNLOADS:
                    if (!(Criterion[0] is Simulation.Criteria_Type)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Downloads, Properties.Resources.SortIcon_Downloads_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_LINKS:
                    if (!(Criterion[0] is Simulation.Criteria_Type)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_WebLink, Properties.Resources.SortIcon_WebLink_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_PROGRAM:
                    if (!(Criterion[0] is Simulation.Criteria_Type)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_ProgramLink, Properties.Resources.SortIcon_ProgramLink_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_CONTAINS:
                    if (!(Criterion[0] is Simulation.Criteria_Name)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Name, Properties.Resources.SortIcon_Name_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_STARTS_ENDS_WITH:
                    if (!(Criterion[0] is Simulation.Criteria_Name)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Name, Properties.Resources.SortIcon_Name_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_TIME_OF_DAY:
                    if (!(Criterion[0] is Simulation.Criteria_DayOfWeek) && !(Criterion[0] is Simulation.Criteria_TimeOfDay)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Date, Properties.Resources.SortIcon_Date_2x, true);
                    break;
                case Rule.AutoGeneratedRuleID.MAGIC_DAY_OF_WEEK:
                    if (!(Criterion[0] is Simulation.Criteria_DayOfWeek) && !(Criterion[0] is Simulation.Criteria_TimeOfDay)) break;
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Date, Properties.Resources.SortIcon_Date_2x, true);
                    break;
                // No fixed icon for the size rule, so it goes to the fallbacks.
                case Rule.AutoGeneratedRuleID.MAGIC_SIZE:
                    break;
                default:
                    break;
            }

            // The type-based choice applies only to rules with exactly one criterion.
            if (BestIcon == null && Criterion.Count == 1)
            {
                if (Criterion[0] is Simulation.Criteria_Name)
                {
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Name, Properties.Resources.SortIcon_Name_2x, true);
                }
                else if (Criterion[0] is Simulation.Criteria_Target)
                {
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Target, Properties.Resources.SortIcon_Target_2x, true);
                }
                else if (Criterion[0] is Simulation.Criteria_DayOfWeek)
                {
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Date, Properties.Resources.SortIcon_Date_2x, true);
                }
                else if (Criterion[0] is Simulation.Criteria_TimeOfDay)
                {
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Date, Properties.Resources.SortIcon_Date_2x, true);
                }
                else if (Criterion[0] is Simulation.Criteria_Modified)
                {
                    BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Date, Properties.Resources.SortIcon_Date_2x, true);
                }
                else if (Criterion[0] is Simulation.Criteria_Type && Criterion[0].Operator == '=')
                {
                    try
                    {
                        Criteria_Type c = (Criteria_Type)Criterion[0];
                        // Uses the first extension in the comma list, trimmed of spaces and dots,
                        // so " .jpg, .png" gives "jpg". A result that still contains a space is
                        // skipped.
                        string ext = c.ParamString.Split(",".ToCharArray())[0].Trim(" .".ToCharArray());
                        if (!ext.Contains(" "))
                        {
                            // A null icon leaves BestIcon unset, so the next fallback applies; any
                            // exception is only logged.
                            Icon SimilarFileTypeIcon = RegisteredFileType.ExtractIconFromExtension(ext, false);
                            if (SimilarFileTypeIcon != null)
                                BestIcon = SimilarFileTypeIcon.ToBitmap();
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.WriteLine("Failure getting icon for Criteria_Type \n" + e.Message + " \n" + e.StackTrace);
                    }
                }
            }

            // Defers to the first criterion's own image, and if that is null as well, uses the
            // generic icon.
            if (BestIcon == null && Criterion.Count > 0) BestIcon = Criterion[0].GetImage();
            if (BestIcon == null) BestIcon = Program.ScaleBitmap(Properties.Resources.SortIcon_Other, Properties.Resources.SortIcon_Other_2x, true);
            return BestIcon;
        }

        /// <summary>
        /// Check to see if this is a 'dummy' rule.
        /// 
        /// Note: This will occur when a 'new' rule is added by the user and they've not configured it yet
        /// </summary>
        public bool IsRuleEmpty
        {
            get
            {
                // One criterion with Param 0, a blank ParamString and at least one declared
                // parameter type counts as not yet set up.
                if (Criterion.Count == 0) return true;
                if (Criterion.Count == 1
                    && Criterion[0].Param == 0
                    && Criterion[0].ParamString.Trim() == ""
                    && (Criterion[0].CriteriaParam1Type != null || Criterion[0].CriteriaParam2Type != null)) //Day-of-week has no parameters
                {
                    // Day-of-week and time-of-day are excluded because 0 is a real value for them
                    // (Sunday, or midnight), not an unset one.
                    if (!(Criterion[0] is Criteria_DayOfWeek) && !(Criterion[0] is Criteria_TimeOfDay))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Check to see if this rule needs configuring
        /// </summary>
        public bool RuleNeedsConfiguring
        {
            get
            {
                // True for rules with no criteria, for empty rules, and for auto-named built-in
                // rules still carrying a placeholder label.
                if (Criterion.Count == 0) return true;
                if (IsRuleEmpty) return true;
                // The placeholder labels from GetAutoDescription, such as "Icons whose name
                // contains...", end in "...", so a built-in rule keeps this flag until it is
                // renamed.
                if (AutoGeneratedID != 0 && NameWasAutoGenerated && Name.EndsWith("...")) return true;
                return false;
            }
        }

    }

}
