/*
 * Exercises the settings window with xUnit facts that each set a licence answer through Answer,
 * then build the window or one of its panels and read private fields by reflection through Get.
 * Windows Forms timers poll Application.OpenForms while a blocking call runs, recording each
 * window that appears and closing it so the call can return. Dispose resets the answer to
 * Deactivated after every fact, so a fact that ends purchased does not leak that state.
 * Settings.LastSettingsTab and Settings.QuickHideEnabled are static values that facts set before
 * building a panel.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DesktopDockUI;
using DesktopDockUI.NewUI;
using DesktopDockUI.NewUI.Base;
using DesktopDockUI.NewUI.Controls;
using DesktopDockUI.NewUI.Panels;
using Jalmetro.ApplicationServices;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The settings window: the licence gate in front of it, its navigation and the gating of
    /// its pages, with the licensing stand-in's answer set by each test.
    /// </summary>
    public class SettingsWindowTests : IDisposable
    {
        public void Dispose()
        {
            Answer(LicenseState.Deactivated);
        }

        /// <summary>
        /// The answer is set first and Features.Initalize runs after it, so Features is initialised
        /// against the new state rather than the previous one.
        /// </summary>
        static void Answer(LicenseState State)
        {
            Sas.SetAnswerForTest(State, 0);
            Features.Initalize();
        }

        /// <summary>
        /// GetField returns null for an unknown name, which makes this throw
        /// NullReferenceException; a field of the wrong type throws InvalidCastException.
        /// </summary>
        static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
        }

        static void Click(Control c)
        {
            // OnClick is protected, so reflection is the way to raise Click on a control that
            // offers no PerformClick.
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { EventArgs.Empty });
        }

        [Fact]
        public void UnpaidStartOpensNoWindow()
        {
            Answer(LicenseState.Deactivated);

            // Should the gate let the window through, this closes it so the test fails instead of
            // waiting on the modal window.
            // The licensing service's welcome (its stand-in) is answered with OK.
            bool Opened = false, Welcomed = false;
            // A Windows Forms timer ticks on the UI thread, and the modal loop inside DoNewUI
            // keeps pumping messages, so this handler runs while DoNewUI is still blocked.
            Timer Guard = new Timer { Interval = 200 };
            Guard.Tick += (a, b) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().ToList())
                {
                    if (f is NewUIDialog) Opened = true;
                    else Welcomed |= f.Text == "Welcome";
                    f.Close();
                }
            };
            Guard.Start();
            NewUIDialog.DoNewUI(IntPtr.Zero);
            Guard.Stop();

            Assert.True(Welcomed);
            Assert.False(Opened);
            Assert.Empty(Application.OpenForms.OfType<NewUIDialog>());
        }

        [Fact]
        public void LinksOpenTheirPagesOnceAndTheStoredTabReopens()
        {
            Answer(LicenseState.Purchased);
            // The stored tab is the page type's ToString text, which is the form the constructor
            // below matches against.
            Settings.LastSettingsTab = typeof(FeaturesQuickHide).ToString();

            NewUIPanel Panel = new NewUIPanel();
            Assert.IsType<FeaturesQuickHide>(Get<BaseControlPanel>(Panel, "CurrentPanel"));
            Assert.True(Get<NavLabel>(Panel, "FeaturesLinkQuickhide").Selected);

            Click(Get<NavLabel>(Panel, "LinkAbout"));
            BaseControlPanel About = Get<BaseControlPanel>(Panel, "CurrentPanel");
            Assert.IsType<About1UPAndJalmetro>(About);
            Assert.False(Get<NavLabel>(Panel, "FeaturesLinkQuickhide").Selected);

            // Switching away and back must return the same instance, showing that a page is built
            // once and then reused.
            Panel.SelectFeature(typeof(FeaturesQuickHide));
            Panel.SelectFeature(typeof(About1UPAndJalmetro));
            Assert.Same(About, Get<BaseControlPanel>(Panel, "CurrentPanel"));

            Click(Get<NavLabel>(Panel, "FeaturesLinkSnapshots"));
            Assert.Equal(typeof(FeaturesSnapshots).ToString(), Settings.LastSettingsTab);
            // Clicking a link stores its page's type name, and a fresh panel opens on that stored
            // page.
            Assert.IsType<FeaturesSnapshots>(Get<BaseControlPanel>(new NewUIPanel(), "CurrentPanel"));
        }

        [Fact]
        public void About_ShowsTheVersionReadsAPurchaseBackAndChecksForUpdates()
        {
            Answer(LicenseState.Deactivated);
            using (Form Window = new Form())
            {
                About1UPAndJalmetro About = new About1UPAndJalmetro();
                Window.Controls.Add(About);
                Window.Show();
                Assert.Equal("Version 3.0.0", Get<Label>(About, "label5").Text);

                // The licensing service's windows (its stand-in's), where the purchase is made.
                List<Form> Before = Application.OpenForms.Cast<Form>().ToList();
                List<string> Shown = new List<string>();
                Timer Service = new Timer { Interval = 100 };
                // Each new window is recorded by title. The answer turns Purchased before the
                // window closes, so the purchase click returns with Unlock hidden and Manage
                // shown.
                Service.Tick += (a, b) =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Except(Before).ToList())
                    {
                        Shown.Add(f.Text);
                        Sas.SetAnswerForTest(LicenseState.Purchased, 0);
                        f.Close();
                    }
                };
                Service.Start();
                Get<Button>(About, "UnlockPurchaseButton").PerformClick();
                Assert.False(Get<Button>(About, "UnlockPurchaseButton").Visible);
                Assert.True(Get<Button>(About, "ManageButton").Visible);
                Get<Button>(About, "UpdateButton").PerformClick();
                Service.Stop();
                // The order matters: the welcome comes from the purchase click and the update
                // check comes from the update button.
                Assert.Equal(new[] { "Welcome", "Update check" }, Shown);
            }
        }

        [Fact]
        public void UnpaidPagesAreDisabledUntilTheFeatureIsActivated()
        {
            Answer(LicenseState.Deactivated);
            // An empty tab lets the check below show that opening a disabled page stores nothing.
            Settings.LastSettingsTab = "";
            Settings.QuickHideEnabled = false;

            NewUIPanel Panel = new NewUIPanel();
            Panel.SelectFeature(typeof(FeaturesQuickHide));
            FeaturesQuickHide Page = (FeaturesQuickHide)Get<BaseControlPanel>(Panel, "CurrentPanel");
            CheckBox Option = Get<CheckBox>(Page, "OptionEnabled");

            Assert.False(Option.Enabled);
            // Ticking the disabled box must not reach Settings.QuickHideEnabled.
            Option.Checked = true;
            Assert.False(Settings.QuickHideEnabled);
            Assert.Equal("", Settings.LastSettingsTab);
            Assert.Equal("Fences has not been activated.", Get<Label>(Panel, "PurchaseText").Text);

            // The page already open becomes enabled without being rebuilt, and a newly built page
            // starts enabled.
            Answer(LicenseState.Purchased);
            Assert.True(Option.Enabled);
            Assert.True(Get<CheckBox>(new FeaturesQuickHide(), "OptionEnabled").Enabled);
        }
    }
}
