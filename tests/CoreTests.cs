/*
 * Checks that settings survive a round trip: each test writes through one object or call, then
 * reads the result back through a fresh instance or a direct settings load. The tests therefore
 * share persisted storage across runs, and the counter test compares against the value it finds
 * before it starts. The language test changes static state and restores it in a finally block.
 */
using System.Collections.Generic;
using DesktopDockUI;
using DesktopDockUI.Simulation;
using Xunit;

namespace Tests
{
    public class CoreTests
    {
        [Fact]
        public void RulesSavedAndLoadedBackKeepRulesAndDescriptions()
        {
            Rule rule = new Rule("Work~ reports|<name>:[:0:report|<size>:<:1024:", "1|3|0|0");
            Assert.True(rule.Valid);
            new RuleSettings(new List<Rule> { rule, new Rule("Pictures|<name>:]:0:.png", "0|4|1|0") }).Save();

            // A new RuleSettings built with no list reads what Save stored, so the asserts check
            // the persisted copy rather than the list in memory.
            RuleSettings loaded = new RuleSettings();

            Assert.Equal(2, loaded.Rules.Count);
            Assert.Equal("Work: reports", loaded.Rules[0].Description);
            Assert.Equal(2, loaded.Rules[0].Criterion.Count);
            Assert.Equal(3, loaded.Rules[0].TargetGroupID);
            Assert.False(loaded.Rules[1].Enabled);
            // Matching auto descriptions show that the criteria themselves survived the round
            // trip, not just their count.
            Assert.Equal(rule.GetAutoDescription(), loaded.Rules[0].GetAutoDescription());
        }

        [Fact]
        public void FenceRecordWrittenAndReadBack()
        {
            DeskGroupSettings groups = new DeskGroupSettings(2);
            groups.Groups[1].szTitle = "My Apps";
            groups.Groups[1].x = 40;
            groups.Groups[1].cy = 300;
            groups.Save();

            // The test expects the entry set at index 1 of a two-group collection to be found
            // again by ID 2.
            DeskGroup read = new DeskGroupSettings().FindGroupByID(2);

            Assert.Equal("My Apps", read.szTitle);
            Assert.Equal(40, read.x);
            Assert.Equal(300, read.cy);
        }

        [Fact]
        public void IncrementCountsInStatsKey()
        {
            string key = Constants.Registry.FencesMainKey + "\\Stats\\testVariable";
            // The starting count is read first, with a default of 0, so the check still holds when
            // earlier runs left a value.
            int before = Utils.SettingsHelp.LoadCU(key, "clicks", 0);

            Telemetry.Increment("test", "clicks", null);
            // The test expects both calls to add to the count, and only this call's non-null
            // argument to set the flag checked under testBinary.
            Telemetry.Increment("test", "clicks", "seen");

            Assert.Equal(before + 2, Utils.SettingsHelp.LoadCU(key, "clicks", 0));
            Assert.True(Utils.SettingsHelp.LoadCU(Constants.Registry.FencesMainKey + "\\Stats\\testBinary", "seen", false));
        }

        [Fact]
        public void ForcedLanguageWithoutDataFallsBackToEnglish()
        {
            // The program looks strings up only once it runs (not in the designer). The language
            // tables are built once per process: drop them so the forced language is read.
            Program.IsInDesigner = false;
            System.Reflection.FieldInfo Tables = typeof(Localization).GetField("LocalizedDictionary", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static);
            Settings.ForcedUserLang = "de-DE";
            Tables.SetValue(null, null);
            try
            {
                Assert.Equal("de-DE", Localization.LangIdUsing);
                // Without German data, both lookups are expected to return the English text
                // unchanged.
                Assert.Equal("Folders", Localization.NSLocalizedString("Folders"));
                Assert.Equal("recommended", Localization.Translate(13, 13, "recommended"));
                // A control that the fallback left in English is found and hidden.
                System.Windows.Forms.Label Header = new System.Windows.Forms.Label { Text = "Folders", Tag = "13,1" };
                Localization.HideIfTranslationMissing(Header);
                Assert.False(Header.Visible);
            }
            finally
            {
                // Clearing the tables again makes later tests rebuild them with no forced
                // language.
                Settings.ForcedUserLang = "";
                Tables.SetValue(null, null);
            }
        }
    }
}
