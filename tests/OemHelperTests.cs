/*
 * Runs the OEM helper's Main through reflection with chosen switches and drives its OPK and
 * Welcome screens through test subclasses. The tests check exit codes, registry settings and the
 * welcome text. Xunit makes a new instance for each test, so the constructor resets Program's
 * static state before every one. Screens that run their own message loop are driven by Windows
 * Forms timers, which tick on that loop. One timer plays the user, and another closes a screen
 * left open, so a failure ends the test instead of hanging it.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DesktopDockUI;
using Fences.OEM.HP;
using Microsoft.Win32;
using Xunit;
using Program = Fences.OEM.HP.Program;

namespace Tests
{
    /// <summary>
    /// The OEM helper program: its switch dispatch and the welcome and OPK screens, driven through
    /// the screens' own controls (the button texts pass their clicks on to the buttons).
    /// </summary>
    public class OemHelperTests
    {
        /// <summary>
        /// Subclassing gives access to the screen's protected controls; Show in the constructor
        /// makes the form live before any click is sent.
        /// </summary>
        class TestOPK : OPK
        {
            public TestOPK() { Show(); }
            public void Enable() { InvokeOnClick(OKBtnText1, EventArgs.Empty); }
            /// <summary>
            /// The checkbox is set before the click, so its value is in place when the cancel
            /// handler runs.
            /// </summary>
            public void Decline(bool RemindMe) { RemindMeAgain.Checked = RemindMe; InvokeOnClick(CancelBtnText, EventArgs.Empty); }
        }

        class TestWelcome : Welcome
        {
            /// <summary>
            /// The details text is built in the Welcome constructor, so a fresh instance reflects
            /// the registry and desktop state at that moment.
            /// </summary>
            public string Details { get { return DetailsText.Text; } }
        }

        public OemHelperTests()
        {
            Program.IsInDesigner = false;
            Program.FullArgumentString = "";
            // Each test starts the program afresh: it takes its one screen mutex once per process.
            typeof(Program).GetField("mutex", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        }

        static int RunMain(params string[] args)
        {
            // Main is non-public, so it is reached by reflection; args is wrapped in its own
            // object array so it arrives as Main's single string[] parameter instead of being
            // spread into separate arguments.
            return (int)typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { args });
        }

        static object DelayedRelaunch()
        {
            // Null when either the Settings key or the DelayedRelaunch value is missing.
            using (RegistryKey Key = Settings.GetKey("Settings", false))
                return Key == null ? null : Key.GetValue("DelayedRelaunch");
        }

        // Template turns the first close into a fade-out that ends with a second Close().
        static void FadeEnds(Form form)
        {
            // The handler's own close must not have disposed the form yet; Close on a shown,
            // non-modal form disposes it, so IsDisposed turning true marks this second close as
            // the one that went through.
            Assert.False(form.IsDisposed);
            form.Close();
            Assert.True(form.IsDisposed);
        }

        [Fact]
        public void NoKnownSwitchExitsWithOne()
        {
            // Without a switch Main exits with 1; FullArgumentString is cleared between the two
            // runs, as the constructor does before each test.
            Assert.Equal(1, RunMain());
            Program.FullArgumentString = "";
            Assert.Equal(1, RunMain("/settings"));
        }

        [Fact]
        public void SecondWelcomeScreenInTheSessionIsSkipped()
        {
            // This has to be the name the program gives its welcome-screen mutex for this session
            // and user, so that holding it makes Main see a welcome screen already open.
            string name = "FencesOEMUIWelcomeScreen" + System.Diagnostics.Process.GetCurrentProcess().SessionId + Environment.UserName;
            ManualResetEvent held = new ManualResetEvent(false), done = new ManualResetEvent(false);
            // Held on a separate thread because a Mutex belongs to the thread that acquired it and
            // must be released there; the thread waits on done so the mutex stays held through the
            // whole run.
            Thread first = new Thread(() => { Mutex m = new Mutex(true, name); held.Set(); done.WaitOne(); m.ReleaseMutex(); });
            first.Start();
            // Main must not start before the mutex is really held.
            held.WaitOne();
            // Should a second welcome screen open, this closes it so the test fails instead of
            // waiting on it.
            bool Opened = false;
            // Ticks only while a message loop runs on this thread, which is exactly when a welcome
            // screen would be open.
            System.Windows.Forms.Timer Guard = new System.Windows.Forms.Timer { Interval = 200 };
            Guard.Tick += (a, b) =>
            {
                foreach (Welcome w in Application.OpenForms.OfType<Welcome>().ToList())
                {
                    Opened = true;
                    w.Dispose();
                }
            };
            Guard.Start();
            try
            {
                // A skipped welcome screen still counts as success, so the exit code is 0.
                Assert.Equal(0, RunMain("/welcome"));
            }
            finally
            {
                // Runs even when an assertion fails, so the holding thread always releases the
                // mutex and ends.
                Guard.Stop();
                done.Set();
                first.Join();
            }
            Assert.False(Opened);
        }

        [Fact]
        public void QuickHideTipAnimatesAndGotItClosesIt()
        {
            // The user waits for the double-click to play, then clicks "Got it!"; should the screen
            // stay open, the guard closes it so the test fails instead of waiting.
            int Frames = 0;
            System.Drawing.Image Seen = null;
            bool Stuck = false;
            // User polls every 50 ms; Guard gives the whole run 15 s before it closes the tip.
            System.Windows.Forms.Timer User = new System.Windows.Forms.Timer { Interval = 50 };
            System.Windows.Forms.Timer Guard = new System.Windows.Forms.Timer { Interval = 15000 };
            User.Tick += (a, b) =>
            {
                QuickHideTip Tip = Application.OpenForms.OfType<QuickHideTip>().FirstOrDefault();
                // The first ticks may come before Main has opened the tip.
                if (Tip == null)
                    return;
                PictureBox Picture = (PictureBox)Tip.Controls.Find("pictureBox1", true)[0];
                // DrawFrame assigns a new bitmap for each frame, so each change of Image counts
                // one frame. Frames counts only the changes seen, and the 10 ms fade frames can
                // pass between polls. The first image seen counts too, as Seen starts null, so 4
                // means the still frame plus three click frames, about 1.5 s plus 240 ms in.
                if (Picture.Image != Seen)
                {
                    Seen = Picture.Image;
                    Frames++;
                }
                if (Frames < 4)
                    return;
                // Stopped before the click, so no second click is sent while the tip fades out.
                User.Stop();
                Control GotIt = Tip.Controls.Find("OKBtnText", true)[0];
                // OnMouseClick is protected on Control, so reflection raises it as a left click at
                // (5, 5); the tip closes from MouseClick handlers, not Click.
                typeof(Control).GetMethod("OnMouseClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(GotIt, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
            };
            Guard.Tick += (a, b) =>
            {
                // Set before disposing, so the assertion after Main returns can tell a forced
                // close from a normal one.
                Stuck = true;
                foreach (QuickHideTip Tip in Application.OpenForms.OfType<QuickHideTip>().ToList())
                    Tip.Dispose();
            };
            User.Start();
            Guard.Start();

            // Main returns once the tip has closed, either by the click or by the guard.
            Assert.Equal(0, RunMain("/quickhide"));
            User.Stop();
            Guard.Stop();
            Assert.False(Stuck);
            Assert.True(Frames >= 4);
        }

        [Fact]
        public void EnableTurnsFencesOnAndClearsTheRelaunch()
        {
            Settings.Disabled = true;
            Settings.RespondedToOPK = false;
            // A pending relaunch of 5 is stored first, so the test can show that enabling removes
            // it.
            Settings.SetDelayedRelaunchRegkey(5);

            TestOPK opk = new TestOPK();
            opk.Enable();
            // The Enable click has started the close, and FadeEnds finishes it before the settings
            // are read.
            FadeEnds(opk);

            Assert.False(Settings.Disabled);
            Assert.True(Settings.RespondedToOPK);
            Assert.Null(DelayedRelaunch());
        }

        [Fact]
        public void DeclineStoresTheDelayOnceFiveFirstThenOne()
        {
            // Fences start disabled and unanswered, as before a first OPK response.
            Settings.Disabled = true;
            Settings.RespondedToOPK = false;

            TestOPK opk = new TestOPK();
            // The first decline with the reminder stores a delay of 5; declining again with it
            // stores 1; declining without it removes the value, while Fences stay disabled
            // throughout.
            opk.Decline(true);
            FadeEnds(opk);
            Assert.True(Settings.Disabled);
            Assert.Equal(5, DelayedRelaunch());

            opk = new TestOPK();
            opk.Decline(true);
            FadeEnds(opk);
            Assert.Equal(1, DelayedRelaunch());

            opk = new TestOPK();
            opk.Decline(false);
            FadeEnds(opk);
            Assert.Null(DelayedRelaunch());
        }

        [Fact]
        public void WelcomeTextFollowsTheNumberOfFencesAndTheDesktopShortcut()
        {
            string shortcut = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory), "Welcome to Fences.lnk");
            string intro = Localization.Translate(13, 2, "Your new HP comes with a new feature named \"Fences\", designed to help keep your desktop clean and organized.") + "\n\n";
            string one = Localization.Translate(13, 20, "To help you on your way, we've created a starter Fence on your desktop. Move, size and customize it to your liking.");
            string many = Localization.Translate(13, 3, "To help you on your way, we've created a few starter Fences on your desktop. Move, size and customize them to your liking.");
            string hint = Localization.TranslateBlankIfMissing(13, 21, "Double-click the icon \"Welcome to Fences\" on your desktop to learn more.");
            // The default value of the Groups key holds the fence count that the welcome text
            // reads.
            using (RegistryKey Groups = Settings.GetKey("Groups", true))
            {
                try
                {
                    // One fence gives the singular sentence and three give the plural one; the
                    // hint, after a space, appears only once the desktop shortcut exists.
                    Groups.SetValue("", "1");
                    Assert.Equal(intro + one, new TestWelcome().Details);

                    Groups.SetValue("", "3");
                    Assert.Equal(intro + many, new TestWelcome().Details);

                    // The desktop folder may not exist for the test user, so it is created before
                    // the shortcut is written.
                    Directory.CreateDirectory(Path.GetDirectoryName(shortcut));
                    File.WriteAllText(shortcut, "");
                    Assert.Equal(intro + many + " " + hint, new TestWelcome().Details);
                }
                finally
                {
                    // Removes the shortcut and the count so later tests see neither; DeleteValue
                    // with false does not throw if the value is already gone.
                    File.Delete(shortcut);
                    Groups.DeleteValue("", false);
                }
            }
        }
    }
}
