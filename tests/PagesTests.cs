using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DesktopDockUI;
using DesktopDockUI.Dialogs.Panes;
using DesktopDockUI.NewUI.Panels;
using DesktopDockUI.Simulation;
using Jalmetro.ApplicationServices;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings pages behind the licence gate: each control writes its registry value and
    /// tells the host, whose notifier window the native stand-in logs to DESKTOPDOCK_HOST_LOG.
    /// </summary>
    public class PagesTests : IDisposable
    {
        /// <summary>
        /// Log lines start with the message number followed by a space, which HostMessages matches.
        /// </summary>
        static readonly uint UpdateDesktop = (uint)Win32.NotifierMessage.UPDATE_DESKTOP;
        /// <summary>
        /// GetTempFileName creates the empty file, so HostMessages can read it even before any
        /// message arrives.
        /// </summary>
        readonly string HostLog = Path.GetTempFileName();

        public PagesTests()
        {
            Environment.SetEnvironmentVariable("DESKTOPDOCK_HOST_LOG", HostLog);
            // Features.Initalize runs after the answer is set, so it starts with the Purchased
            // answer in place.
            Sas.SetAnswerForTest(LicenseState.Purchased, 0);
            Features.Initalize();
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("DESKTOPDOCK_HOST_LOG", null);
            File.Delete(HostLog);
            Sas.SetAnswerForTest(LicenseState.Deactivated, 0);
            Features.Initalize();
        }

        static T Get<T>(object o, string name)
        {
            // Looks the field up on the object's runtime type, public or not; a private field
            // declared on a base class is not found, and a wrong name ends in a
            // NullReferenceException.
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Call(object o, string name, params object[] args)
        {
            // Only non-public instance methods are found; the tests pass handler arguments as
            // (sender, e).
            o.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(o, args);
        }

        int HostMessages(uint msg)
        {
            // The trailing space keeps numbers apart: message 12 counts lines starting "12 " but
            // not "123 ".
            return File.ReadAllLines(HostLog).Count(l => l.StartsWith(msg + " "));
        }

        /// <summary>The snapshot list, once the thread that loads it has handed its result to this one.</summary>
        static ListView LoadedList(FeaturesSnapshots Page)
        {
            ListView List = Get<ListView>(Page, "BackupsList");
            // LargeIcon is the sign that the loader thread has delivered its result; after 5 s the
            // caller's own assertion fails instead.
            Pump(5000, () => List.View == View.LargeIcon);
            return List;
        }

        /// <summary>Handles this thread's messages for the given time, or until Done.</summary>
        static void Pump(int Milliseconds, Func<bool> Done = null)
        {
            // Example: 5000 ms allows 200 rounds of 25 ms, and 400 ms allows 16; Done is checked
            // before each round, so an already finished wait returns at once.
            for (int i = 0; i < Milliseconds / 25 && (Done == null || !Done()); i++)
            {
                // DoEvents lets timers tick and lets work handed over from other threads run on
                // this one.
                Application.DoEvents();
                System.Threading.Thread.Sleep(25);
            }
        }

        [Fact]
        public void ColorAndAppearance_WritesSettingsAndPerFenceValues()
        {
            // Known starting values, one fence titled "Work", and no per-fence settings for fence
            // 1.
            Settings.Outline = false;
            Settings.LabelMode = 0;
            Settings.Visibility = Settings.VisibilityDefault;
            DeskGroupSettings Groups = new DeskGroupSettings(1);
            Groups.Groups[0].szTitle = "Work";
            Groups.Save();
            Settings.PerFenceSettings[1].Reset();

            using (CustomizeLabelsAndColor Page = new CustomizeLabelsAndColor())
            {
                // Setting Checked raises the page's change handler, which writes the setting at
                // once.
                Get<CheckBox>(Page, "Outline").Checked = true;
                Assert.True(Settings.Outline);
                // The first label picture maps to LabelMode 1 and checks the ShowLabels2 radio
                // button.
                Call(Page, "Label_1Picture_Click", Page, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
                Assert.Equal(1, Settings.LabelMode);
                Assert.True(Get<RadioButton>(Page, "ShowLabels2").Checked);

                EffectsColorPicker Picker = Get<EffectsColorPicker>(Page, "Picker");
                Get<TrackBar>(Picker, "Opacity").Value = 200;
                // 200 is stored as Visibility = 200 / 255 ≈ 0.784; multiplying by 255 and rounding
                // gives 200 back.
                Assert.Equal(200, (int)Math.Round(Settings.Visibility * 255));

                // One fence chosen: the picker writes that fence's own values only.
                ComboBox Selector = Get<ComboBox>(Page, "OptionPerFenceCustomize");
                // Index 2 selects the fence with FenceID 1, as the next line asserts.
                Selector.SelectedIndex = 2;
                Assert.Equal(1, Picker.FenceID);
                Get<TrackBar>(Picker, "Opacity").Value = 50;
                Assert.True(Settings.PerFenceSettings[1].AnySet);
                // The global Visibility keeps the 200 set before the fence was chosen.
                Assert.Equal(200, (int)Math.Round(Settings.Visibility * 255));

                Call(Page, "ResetFenceAppearance_Click", Page, EventArgs.Empty);
                Assert.False(Settings.PerFenceSettings[1].AnySet);
            }
            // The five changes above should have sent at least five UPDATE_DESKTOP messages
            // between them.
            Assert.True(HostMessages(UpdateDesktop) >= 5);
        }

        [Fact]
        public void QuickHide_WritesSettings()
        {
            // Every quick-hide option starts off, so each assertion below sees a change.
            Settings.QuickHideEnabled = false;
            Settings.QuickHideAutoHideOnIdle = 0;
            Settings.QuickHideAutoShowWhenActive = 0;
            Settings.QuickHideAutoShowOnBoot = false;

            using (FeaturesQuickHide Page = new FeaturesQuickHide())
            {
                Get<CheckBox>(Page, "OptionEnabled").Checked = true;
                Assert.True(Settings.QuickHideEnabled);
                Get<CheckBox>(Page, "OptionShowOnBoot").Checked = true;
                Assert.True(Settings.QuickHideAutoShowOnBoot);

                // The 30-second option is picked first, so turning auto-hide on stores 30000 ms.
                Get<RadioButton>(Page, "OptionAutoHideIdle30").Checked = true;
                Get<CheckBox>(Page, "OptionAutoHideIdle").Checked = true;
                Assert.Equal(30000, Settings.QuickHideAutoHideOnIdle);
                // Turning auto-hide on also turns auto-show on.
                Assert.Equal((int)Settings.ShowFences.OnMouseActivity_Interval, Settings.QuickHideAutoShowWhenActive);

                // Re-enabling keeps show-at-startup locked while an idle delay is stored.
                Get<CheckBox>(Page, "OptionEnabled").Checked = false;
                Get<CheckBox>(Page, "OptionEnabled").Checked = true;
                // Show-at-startup stays disabled while the 30000 ms idle delay is still stored.
                Assert.False(Get<CheckBox>(Page, "OptionShowOnBoot").Enabled);
            }
            Assert.True(HostMessages(UpdateDesktop) >= 4);
        }

        [Fact]
        public void LayoutAndSnapshots_WritesSettings()
        {
            Settings.AdjustGroupsForResolution = false;
            Settings.StoreGroupDataPerResolution = false;
            Settings.SnapLineUpFences = false;
            // -1 and 180 are starting values; the page must show 180 on its slider once loaded.
            Settings.SnapPadding = -1;
            Settings.IsFlickingEnabled = true;
            Settings.FlickSensitivity = 180;

            // The snapshot page loads its list from this folder, so it has to exist.
            Directory.CreateDirectory(Constants.Dirs.BackupsDir);
            using (FeaturesSnapshots Page = new FeaturesSnapshots())
            {
                Assert.Equal(View.LargeIcon, LoadedList(Page).View);
                Assert.Equal(180, Get<TrackBar>(Page, "FlickSensitivity").Value);

                Get<RadioButton>(Page, "OptionPreserveLayoutPerResolution").Checked = true;
                // Keeping the layout per resolution sets both flags, and the scaling option then
                // clears the per-resolution store.
                Assert.True(Settings.AdjustGroupsForResolution);
                Assert.True(Settings.StoreGroupDataPerResolution);
                Get<RadioButton>(Page, "OptionPreserveLayoutScale").Checked = true;
                Assert.False(Settings.StoreGroupDataPerResolution);

                Get<CheckBox>(Page, "OptionSnapInLine").Checked = true;
                Assert.True(Settings.SnapLineUpFences);
                // The pixel count is set before the checkbox, so turning spacing on writes 12.
                Get<NumericUpDown>(Page, "OptionSnapSpacingPixels").Value = 12;
                Get<CheckBox>(Page, "OptionSnapSpacing").Checked = true;
                Assert.Equal(12, Settings.SnapPadding);
                // The checkbox is flipped from whatever it shows now, so the check holds from
                // either starting state.
                Get<CheckBox>(Page, "AutoTakeSnapshots").Checked = !Settings.AutoTakeSnapshots;
                Assert.Equal(Get<CheckBox>(Page, "AutoTakeSnapshots").Checked, Settings.AutoTakeSnapshots);

                Get<TrackBar>(Page, "FlickSensitivity").Value = 60;
                // Setting TrackBar.Value in code does not raise Scroll, which fires on user moves,
                // so the handler is called by hand.
                Call(Page, "FlickSensitivity_Scroll", Page, EventArgs.Empty);
                Assert.Equal(60, Settings.FlickSensitivity);
            }
            Assert.True(HostMessages(UpdateDesktop) >= 3);
        }

        [Fact]
        public void DesktopPages_WritesSwipeSettings()
        {
            Settings.Swipe.Swipe_Enabled = false;
            Settings.Swipe.Swipe_SwitchViaDragEdge = false;
            Settings.Swipe.Swipe_DesktopCount = 1;

            using (FeaturesDesktopSwipe Page = new FeaturesDesktopSwipe())
            {
                Get<CheckBox>(Page, "OptionEnabled").Checked = true;
                Assert.True(Settings.Swipe.Swipe_Enabled);
                Get<CheckBox>(Page, "OptionViaDragEdge").Checked = true;
                Assert.True(Settings.Swipe.Swipe_SwitchViaDragEdge);
                Get<CheckBox>(Page, "OptionViaKeyboard").Checked = true;
                Assert.True(Settings.Swipe.Swipe_SwitchViaMouseWheel);

                // The count is set before choosing the finite option, so 4 is stored; the infinite
                // option then stores 1.
                Get<NumericUpDown>(Page, "OptionCountFiniteCount").Value = 4;
                Get<RadioButton>(Page, "OptionCountFinite").Checked = true;
                Assert.Equal(4, Settings.Swipe.Swipe_DesktopCount);
                Get<RadioButton>(Page, "OptionCountInfinite").Checked = true;
                Assert.Equal(1, Settings.Swipe.Swipe_DesktopCount);
            }
            Assert.True(HostMessages(UpdateDesktop) >= 4);
        }

        [Fact]
        public void Snapshot_TakeRenameRestore_BringsKeysBack()
        {
            // The layout to snapshot: two fences, the first titled "Before", an Icons value Note,
            // and LabelMode 2.
            DeskGroupSettings Groups = new DeskGroupSettings(2);
            Groups.Groups[0].szTitle = "Before";
            Groups.Save();
            using (RegistryKey Icons = Settings.GetKey("Icons", true))
                Icons.SetValue("Note", "kept");
            Settings.LabelMode = 2;

            File.Delete(Path.Combine(Constants.Dirs.BackupsDir, "TestSnapshot_thumb.png"));     // from an earlier run
            Assert.True(ToolsPaneA.TakeSnapshot(0, false, "Saved", "TestSnapshot", false, false));
            string Xml = Path.Combine(Constants.Dirs.BackupsDir, "TestSnapshot.xml");
            // Reads the snapshot back from the XML that TakeSnapshot wrote, so its stored title
            // can be checked.
            ToolsPaneA.SnapshotInfo Snapshot = (ToolsPaneA.SnapshotInfo)DesktopDockUI.Helpers.ObjectSerializer.Deserialize(typeof(ToolsPaneA.SnapshotInfo), Xml);
            Assert.Equal("Saved", Snapshot.Title);

            // The page lists only snapshots with a thumbnail, made from the desktop's image.
            using (FeaturesSnapshots Page = new FeaturesSnapshots())
            {
                ListView List = LoadedList(Page);
                ListViewItem Item = List.Items.Cast<ListViewItem>().Single(i => i.Text == "Saved");
                // A selection cleared before its dialog opens leaves the next one opening it.
                Item.Selected = true;
                List.SelectedItems.Clear();
                Pump(400);
                bool Opened = false;
                // Plays the user by closing any restore dialog that opens, and records that one
                // did.
                Timer User = new Timer { Interval = 100 };
                User.Tick += (a, b) =>
                {
                    foreach (ToolsBackupRestore Dialog in Application.OpenForms.OfType<ToolsBackupRestore>().ToList())
                    {
                        Opened = true;
                        Dialog.Close();
                    }
                };
                User.Start();
                // Selecting the item again must open the restore dialog; 600 ms of pumping gives
                // the timer about six ticks.
                Item.Selected = true;
                Pump(600);
                User.Stop();
                Assert.True(Opened);
            }

            using (ToolsBackupRename Rename = new ToolsBackupRename(Snapshot, false))
            {
                Rename.Show();
                Get<TextBox>(Rename, "NameBox").Text = "Renamed";
                // The dialog writes the new name into the Snapshot object it was given, which the
                // next assertion reads.
                Get<Button>(Rename, "OK").PerformClick();
            }
            Assert.Equal("Renamed", Snapshot.Title);

            // The layout changes after the snapshot.
            new DeskGroupSettings(1).Save();
            using (RegistryKey Icons = Settings.GetKey("Icons", true))
                Icons.DeleteValue("Note");
            Settings.LabelMode = 0;

            // RestoreSnapshot also restarts the program; only its registry part runs here.
            MethodInfo Restore = typeof(ToolsPaneA).GetMethod("SettingsRestoreHelper", BindingFlags.Static | BindingFlags.NonPublic);
            // Each key is restored from the data the snapshot saved for it.
            Restore.Invoke(null, new object[] { "Groups", Snapshot.Groups });
            Restore.Invoke(null, new object[] { "Icons", Snapshot.Icons });
            Restore.Invoke(null, new object[] { "Settings", Snapshot.Settings });

            Groups = new DeskGroupSettings();
            // The groups come back as saved: two fences, the first still "Before", since the
            // rename changed only the snapshot's title.
            Assert.Equal(2, Groups.Groups.Count);
            Assert.Equal("Before", Groups.Groups[0].szTitle);
            using (RegistryKey Icons = Settings.GetKey("Icons", false))
                Assert.Equal("kept", Icons.GetValue("Note"));
            Assert.Equal(2, Settings.LabelMode);
        }
    }
}
