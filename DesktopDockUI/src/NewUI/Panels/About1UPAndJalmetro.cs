using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using DesktopDockUI.NewUI.Base;
using DesktopDockUI.Properties;
using DesktopDockUI.NewUI.Controls;
using Jalmetro.ApplicationServices;
using Microsoft.Win32;

namespace DesktopDockUI.NewUI.Panels
{
    public partial class About1UPAndJalmetro : BaseControlPanel
    {
        private TableLayoutPanel tableLayoutPanel1;
        private GuardedScrollFlowLayoutPanel ContentsPanel;
        private Panel panel3;
        private Label label5;
        private Label AboutFencesLink;
        private PictureBox pictureBox1;
        private FullWidthTablePanel fullWidthTablePanel1;
        private Panel panel1;
        private Label label7;
        private Label CopyrightLabel;
        private Label label6;
        private Label label3;
        private Button UnlockPurchaseButton;
        private Button ManageButton;
        private Button UpdateButton;
        private Button ResetSettings;
        private FlowLayoutPanel flowLayoutPanel1;
        private Label label1;
        private ComboBox LangPicker;
        private Label LangChangeWarning;

        /// <summary>
        /// LangPicker_SelectedIndexChanged ignores events while this is false, so filling or
        /// reselecting the picker in code never writes Settings.ForcedUserLang.
        /// </summary>
        private bool Initialized = false;
        /// <summary>
        /// Read only once, in the constructor. UpdateEnabled uses this copy, so a later change to
        /// WL.Clearwater.IsEnabled is not seen by this panel.
        /// </summary>
        private bool WL_Cached = false;

        public About1UPAndJalmetro()
        {
            InitializeComponent();

            // This must run before UpdateEnabled below, because UpdateEnabled branches on
            // WL_Cached.
            WL_Cached = WL.Clearwater.IsEnabled;
            label5.Text = string.Format(Localization.NSLocalizedString("Version {0}"), FencesVersion.VersionBase);

            if (WL_Cached)
            {
                // Trim drops any trailing whitespace from the localized version text before the
                // edition suffix is appended.
                label5.Text = label5.Text.Trim() + " – " +Localization.NSLocalizedString("Torritix Canvas edition");
            }

            CopyrightLabel.Text = CopyrightLabel.Text.Replace("####", DateTime.Now.Year.ToString());
            Features.FeatureActivated += new Features.FeatureActivatedEventHandler(Features_FeatureActivated);
            
            UpdateEnabled();

            pictureBox1.SizeMode = PictureBoxSizeMode.Zoom;
            pictureBox1.Image = Properties.Resources.Fences128;
            label7.Text = Localization.NSLocalizedString("Legal Information");

            CopyrightLabel.Text = string.Format(Localization.NSLocalizedString("Copyright © {0}-{1} {2}. All Rights Reserved."), "2008", DateTime.Now.Year.ToString(), "Jalmetro Corporation");

            label6.Text = string.Format(Localization.NSLocalizedString("\"Fences\" and the term \"Fence\" are trademarks of {0}."), "Jalmetro Corporation");
            label6.Text = "";

            // label6 ends up as two lines joined by a newline: the registered-trademark sentence,
            // then the trademark sentence.
            label6.Text += string.Format(Localization.NSLocalizedString("Fences® is a Registered Trademark of {0}.", "Do not localize the words Fence, Fences, (R), or Jalmetro Corporation"), "Jalmetro Corporation");
            label6.Text += "\n";
            label6.Text += string.Format(Localization.NSLocalizedString("Fence™ is a Trademark of {0}.", "Do not localize the words Fence, Fences, (R), or Jalmetro Corporation"), "Jalmetro Corporation");

            label3.Text = string.Format(Localization.NSLocalizedString("Designed and developed by {0}."), "Alex Morgan");


            ResetSettings.Text = Localization.NSLocalizedString("Reset to defaults");

            // "Reset to defaults" has 17 characters, and 17 × 1.2 = 20.4. A translation of 21 or
            // more characters therefore calls GrowWidth(ResetSettings, 1.75), and the wide-UI
            // branch below may call it again.
            if(ResetSettings.Text.Length > "Reset to defaults".Length * 1.2)
                Localization.GrowWidth(ResetSettings, 1.75);

            if (NewUIDialog.IsWideLocalizedUI)
            {
                Localization.GrowWidth(UnlockPurchaseButton, 1.4);
                Localization.GrowWidth(ManageButton, 1.4);
                Localization.GrowWidth(UpdateButton, 1.4);
                Localization.GrowWidth(ResetSettings, 1.4);
            }

            // RefreshLanguages restores Initialized to its value on entry, which is still false
            // here. Setting the initial selection therefore does not save a language; the panel
            // becomes live on the next line.
            RefreshLanguages();
            Initialized = true;
        }

        /// <summary>
        /// Recomputes button visibility when a feature is activated, so a purchase made elsewhere
        /// updates this panel without reopening it.
        /// </summary>
        private void Features_FeatureActivated(FeatureID Feature)
        {
            UpdateEnabled();
        }

        /// <summary>
        /// In white-label mode only Reset is shown. Otherwise, Unlock shows until FeatureID.All is
        /// purchased, and Manage shows once it is purchased unless an edition or enterprise flag
        /// excludes it. Update is hidden for enterprise, OEM and volume builds, and Reset is
        /// hidden.
        /// </summary>
        private void UpdateEnabled()
        {
            if(WL_Cached)
            {
                UnlockPurchaseButton.Visible = false;
                ManageButton.Visible = false;
                UpdateButton.Visible = false;
                ResetSettings.Visible = true;
            }
            else
            {
                UnlockPurchaseButton.Visible = !Features.Purchased_Real[FeatureID.All];
                ManageButton.Visible = Features.Purchased_Real[FeatureID.All] && !Settings.IsSteamEdition && !Settings.EnterpriseLicenseMode;
                UpdateButton.Visible = !Settings.EnterpriseLicenseMode && !Settings.IsOEM && !Settings.IsVolumeEdition;
                ResetSettings.Visible = false;
            }
        }

        /// <summary>
        /// This panel reports itself as purchased and available whatever the Features state.
        /// </summary>
        public override bool IsPurchased { get { return true; } }
        public override bool IsAvailable { get { return true; } }

        /// <summary>
        /// These handlers check the live WL.IsEnabled, not WL_Cached, and do nothing when it is
        /// set. Process.Start hands the address to the default handler, and any launch exception is
        /// swallowed, so a failure leaves the panel unchanged.
        /// </summary>
        private void OneUpLogo_Click(object sender, EventArgs e)
        {
            if (WL.IsEnabled) return;

            try
            {
                Process.Start("http://www.1upindustries.example/?fencesabout");
            }
            catch
            {
            }
        }

        private void JalmetroLogo_Click(object sender, EventArgs e)
        {
            if (WL.IsEnabled) return;

            try
            {
                Process.Start("http://www.jalmetro.example/?fencesabout");
            }
            catch
            {
            }
        }

        /// <summary>
        /// The icon and the product-name label open the same product page.
        /// </summary>
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (WL.IsEnabled) return;

            try
            {
                Process.Start("http://www.jalmetro.example/products/fences/?fencesabout");
            }
            catch
            {
            }
        }

        private void AboutFencesLink_Click(object sender, EventArgs e)
        {
            if (WL.IsEnabled) return;

            try
            {
                Process.Start("http://www.jalmetro.example/products/fences/?fencesabout");
            }
            catch
            {
            }
        }

        /// <summary>
        /// The button is disabled and a wait cursor shown around the SASWelcomeScreen.Show call,
        /// then both are restored. UpdateEnabled runs afterwards because a purchase may have been
        /// unlocked in that screen.
        /// </summary>
        private void UnlockPurchaseButton_Click(object sender, EventArgs e)
        {
            UnlockPurchaseButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
            SASWelcomeScreen.Show(TopLevelControl.Handle);
            Cursor = Cursors.Arrow;
            UnlockPurchaseButton.Enabled = true;

            UpdateEnabled();
        }

        private void ManageButton_Click(object sender, EventArgs e)
        {
            ManageButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
            SASWelcomeScreen.Show(TopLevelControl.Handle);
            Cursor = Cursors.Arrow;
            ManageButton.Enabled = true;

            UpdateEnabled();
        }

        /// <summary>
        /// Same disable-and-wait-cursor pattern around Sas.ManualUpdateCheck. Visibility is not
        /// recomputed because none of it depends on update state.
        /// </summary>
        private void UpdateButton_Click(object sender, EventArgs e)
        {
            UpdateButton.Enabled = false;
            Cursor = Cursors.WaitCursor;
            Sas.ManualUpdateCheck(TopLevelControl.Handle);
            Cursor = Cursors.Arrow;
            UpdateButton.Enabled = true;
        }

        /// <summary>
        /// After a Yes confirmation, deletes the listed subkey trees under the main key in HKCU.
        /// CreateSubKey opens the key, or creates it if absent. Deletion runs only when that key
        /// path contains "fences", compared case-insensitively.
        /// </summary>
        private void ResetSettings_Click(object sender, EventArgs e)
        {
            string Name = Localization.NSLocalizedString("Fences® for Torritix Canvas");
            string Message = string.Format(Localization.NSLocalizedString("This will reset {0} to its default factory settings. Continue?"), Name);

            if(MessageBox.Show(null, Message, Constants.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {

                try
                {
                    string key = Constants.Registry.FencesMainKey;

                    if (key.ToLower().Contains("fences"))
                    {
                        using (RegistryKey regkey = Registry.CurrentUser.CreateSubKey(key))
                        {
                            List<string> names = new List<string>(regkey.GetSubKeyNames());
                            // GetSubKeyNames returns names in their stored casing and
                            // List.Contains is case-sensitive, hence both spellings. Registry
                            // names are case-insensitive, so DeleteSubKeyTree with the capitalized
                            // name removes either spelling.
                            if (names.Contains("Groups") || names.Contains("groups")) regkey.DeleteSubKeyTree("Groups");
                            if (names.Contains("ViewStates") || names.Contains("viewstates")) regkey.DeleteSubKeyTree("ViewStates");
                            if (names.Contains("Settings") || names.Contains("settings")) regkey.DeleteSubKeyTree("Settings");
                            if (names.Contains("NavHistory") || names.Contains("navhistory")) regkey.DeleteSubKeyTree("NavHistory");
                            if (names.Contains("Tips") || names.Contains("tips")) regkey.DeleteSubKeyTree("Tips");
                        }
                    }
                }
                catch(Exception ex)
                {
                    Error.Log("ResetSettings_Click", ex);
                    MessageBox.Show(Localization.NSLocalizedString("There was a problem resetting your settings. Please try again."));
                }

                // The desktop reload runs whether or not the deletion succeeded, because the catch
                // above only logs and informs the user.
                Settings.UpdateDesktop_FullReload_Post();

                // The stored edge values are removed only when WL.Clearwater.EdgedLocked is false.
                if(!WL.Clearwater.EdgedLocked)
                {
                    Utils.SettingsHelp.DeleteValueCU("SOFTWARE\\Torritix\\Canvas", "EdgeLeft");
                    Utils.SettingsHelp.DeleteValueCU("SOFTWARE\\Torritix\\Canvas", "EdgeRight");
                }
                    
            }

        }

        /// <summary>
        /// Static, so it is captured once per process on the first RefreshLanguages call, and every
        /// panel instance compares against it. A null setting becomes "" so this capture happens
        /// only once.
        /// </summary>
        private static string OriginalForcedLangCode = null;

        private void RefreshLanguages()
        {
            var init = Initialized;
            Initialized = false;

            if(OriginalForcedLangCode == null)
            {
                OriginalForcedLangCode = Settings.ForcedUserLang;
                if(OriginalForcedLangCode == null)
                    OriginalForcedLangCode = "";
            }
            // Both lookup maps are rebuilt on each refresh, keyed by the same display names that
            // are put into the picker.
            LangPicker.Items.Clear();
            LangNamesToLangCodes.Clear();
            LangNamesToLangCodesShort.Clear();

            List<string> NamesList = new List<string>();
            foreach (string ShortLangCode in Resources.Localization.Strings.Dictionary.Keys)
            {
                try
                {
                    // An unknown tag makes GetCultureInfoByIetfLanguageTag throw. That language is
                    // logged and skipped, and the rest still load.
                    var LangCode = Resources.Localization.Strings.Dictionary[ShortLangCode]["LANGCODE"];

                    CultureInfo info = CultureInfo.GetCultureInfoByIetfLanguageTag(LangCode);

                    var Name = info.DisplayName + " (" + LangCode + ")";
                    LangNamesToLangCodesShort[Name] = ShortLangCode;
                    LangNamesToLangCodes[Name] = LangCode;

                    NamesList.Add(Name);
                }
                catch (Exception ex)
                {
                    Error.Log(ex);
                }
            }

            NamesList.Sort();

            var SelectedIndex = 0;

            // Index 0 is the system-language entry and index 1 the separator. SelectedIndex stays
            // 0 when no listed language matches the forced setting.
            LangPicker.Items.Add(Localization.NSLocalizedString("Use system language") + " (" + Thread.CurrentThread.CurrentUICulture.Name + ")");
            LangPicker.Items.Add(Localization.NSLocalizedString("---"));

            foreach (var Name in NamesList)
            {
                var LangCode = LangNamesToLangCodes[Name];
                var ShortLangCode = LangNamesToLangCodesShort[Name];

                var IsPseudolocalized = LangCode == "qps-ploc";
                var IsSelected = LangCode.ToLower() == (Settings.ForcedUserLang ?? "").ToLower();
                var IsIncomplete = Localization.IsLocalizationIncomplete(ShortLangCode);

                // Pseudo-localized and incomplete languages are hidden unless they are the current
                // choice or Shift alone is held while the list is built. Because the list is
                // rebuilt on each dropdown, holding Shift while opening it reveals them.
                var HideLanguage = (IsPseudolocalized || IsIncomplete) && !IsSelected && ModifierKeys != Keys.Shift;

                if (HideLanguage)
                    continue;

                LangPicker.Items.Add(Name);

                // This is the position after the two fixed entries and any hidden languages. For
                // example, if the match is the third visible language, it is at index 4.
                if (IsSelected)
                    SelectedIndex = LangPicker.Items.Count - 1;
            }

            // The SelectedIndexChanged this may raise is ignored, because Initialized is false
            // until the next line restores it.
            LangPicker.SelectedIndex = SelectedIndex;

            Initialized = init;
        }

        private void label1_Click(object sender, EventArgs e)
        {

        }

        private void LangPicker_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Initialized)
                return;

            // A separator pick or an empty selection rebuilds the list, which reselects the entry
            // for the current setting.
            if (LangPicker.SelectedIndex < 0 || (string)LangPicker.Items[LangPicker.SelectedIndex] == "---")
            {
                RefreshLanguages();
            }
            else
            {
                var Name = (string)LangPicker.Items[LangPicker.SelectedIndex];
                var NewLangCode = "";


                // The system-language entry is not in the map, so it leaves NewLangCode as "",
                // which clears any forced language.
                if (LangNamesToLangCodes.ContainsKey(Name))
                    NewLangCode = LangNamesToLangCodes[Name];


                Settings.ForcedUserLang = NewLangCode;
                // For example, if the panel first loaded with "" and the user picks "de-DE", the
                // warning shows; picking the system entry again hides it.
                LangChangeWarning.Visible = OriginalForcedLangCode != NewLangCode;
            }
        }
        /// <summary>
        /// Maps a display name such as "German (Germany) (de-DE)" to its full language tag; the
        /// second map gives the string dictionary key.
        /// </summary>
        private Dictionary<string, string> LangNamesToLangCodes = new Dictionary<string, string>();
        private Dictionary<string, string> LangNamesToLangCodesShort = new Dictionary<string, string>();

        /// <summary>
        /// Rebuilding on every open re-reads the setting and the Shift state each time the list is
        /// shown.
        /// </summary>
        private void LangPicker_DropDown(object sender, EventArgs e)
        {
            RefreshLanguages();
        }
    }

}
