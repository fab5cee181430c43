/*
 * Shows the settings UI in one of two ways: as a standalone modal dialog, or as a NewUIPanel
 * embedded inside an existing window whose handle is passed to DoNewUI. The cached
 * LocalizationMultiplier compares localized label lengths with their English originals, and the
 * constructor widens the layout when that ratio is high. The constructor restores the last saved
 * bounds, and NewUIDialog_MovedSized writes them back in the same comma format. In the embedded
 * path, a 1 ms timer repeatedly looks for a better host window, reparents the panel into it, and
 * follows its size. A private message loop keeps this running until one of the tracked windows is
 * destroyed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace DesktopDockUI.NewUI
{
    public partial class NewUIDialog : Form
    {
        /// <summary>
        /// Win32 indexes and flags used with GetWindowLong/SetWindowLong, GetWindow and GetAncestor
        /// in DoNewUI.
        /// </summary>
        const uint GWL_STYLE = 0xFFFFFFF0;
        const uint GWL_EXSTYLE = 0xFFFFFFEC;
        const uint WS_CHILD = 0x40000000;
        const uint WS_EX_CONTROLPARENT = 0x00010000;
        const int GW_HWNDNEXT = 2;
        const int GW_CHILD = 5;
        const int GA_ROOT = 2;

        // Some languages (e.g. German) require a wider layout due to part of the UI being localized.
        static object _LocalizationMultiplier = null;
        /// <summary>
        /// Computed on first read and cached boxed in _LocalizationMultiplier, so null means not
        /// yet computed. It is the largest ratio of localized length to English length over the
        /// sampled labels, and never below 1. For example, if "Saturation:" (11 chars) becomes 17
        /// chars, the ratio is 17/11 ≈ 1.55.
        /// </summary>
        public static double LocalizationMultiplier
        {
            get
            {
                if (_LocalizationMultiplier != null) { return (double)_LocalizationMultiplier; }

                double Multiplier = 1;

                Multiplier = Math.Max(Multiplier, (double)Localization.NSLocalizedString("Transparency:").Length / (double)"Transparency:".Length);
                Multiplier = Math.Max(Multiplier, (double)Localization.NSLocalizedString("Color intensity:").Length / (double)"Color intensity:".Length);

                Multiplier = Math.Max(Multiplier, (double)Localization.NSLocalizedString("Saturation:").Length / (double)"Saturation:".Length);
                Multiplier = Math.Max(Multiplier, (double)Localization.NSLocalizedString("Transparency:").Length / (double)"Transparency:".Length);
                Multiplier = Math.Max(Multiplier, (double)Localization.NSLocalizedString("Perform automatic layout").Length / (double)"Perform automatic layout".Length);

                _LocalizationMultiplier = Multiplier;
                return Multiplier;
            }
        }
        /// <summary>
        /// If the 13-char "Transparency:" localizes to 15 chars, the ratio is 15/13 ≈ 1.154, which
        /// is above 1.15 and counts as wide.
        /// </summary>
        public static bool IsWideLocalizedUI { get { return LocalizationMultiplier > 1.15; } }

        public NewUIDialog()
        {
            this.InitializeComponent();

            if (IsWideLocalizedUI)
            {
                // Grows the form by 25% in width and 15% in height, then widens the first table
                // column and each link by 25% so longer text fits.
                Localization.GrowWidth(this, 1.25);
                Localization.GrowHeight(this, 1.15);

                Localization.GrowColumnWidth(this.panel1.MainTablePanel.ColumnStyles[0], 1.25);
                Localization.GrowWidth(this.panel1.LinkIntroduction, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkCustomization, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkSwipe, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkFolderView, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkRollUp, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkQuickhide, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkSnapshots, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkAutoOrganize, 1.25);
                Localization.GrowWidth(this.panel1.FeaturesLinkKioskMode, 1.25);
                Localization.GrowWidth(this.panel1.LinkAbout, 1.25);
            }

            // Centered by default; this is replaced only when saved bounds parse and fit fully on
            // one screen.
            this.StartPosition = FormStartPosition.CenterScreen;
            if (!WL.Clearwater.IsEnabled)
            {
                try
                {
                    String LastSettingsBounds = Settings.LastSettingsBounds;

                    if (!String.IsNullOrEmpty(LastSettingsBounds))
                    {
                        // Expects "left,top,width,height" as written by NewUIDialog_MovedSized.
                        // Any other part count is ignored, and a parse failure lands in the empty
                        // catch, so the centered start stays.
                        String[] components = LastSettingsBounds.Split(",".ToCharArray());

                        if (components.Length == 4)
                        {
                            Rectangle NewBounds = new Rectangle(int.Parse(components[0]), int.Parse(components[1]), int.Parse(components[2]), int.Parse(components[3]));
                                
                            // Make sure the window is displayed on one of the currently attached devices
                            Boolean OnscreenPosition = false;
                            foreach(Screen s in Screen.AllScreens)
                            {
                                // Contains needs the whole rectangle inside a single screen, so a
                                // window saved across two monitors or partly offscreen is not
                                // restored.
                                if (!s.Bounds.Contains(NewBounds)) { continue; }

                                OnscreenPosition = true;
                                break;
                            }

                            if (OnscreenPosition)
                            {
                                this.StartPosition = FormStartPosition.Manual;
                                this.Bounds = NewBounds;
                            }
                        }
                    }
                }
                catch { }
            }
            // Subscribed after Bounds is applied, so restoring the saved bounds does not trigger a
            // save.
            this.SizeChanged += NewUIDialog_MovedSized;
            this.Move += NewUIDialog_MovedSized;

            Activated += NewUIDialog_Activated;

            if (WL.Clearwater.IsEnabled)
            {
                this.Text = Localization.NSLocalizedString("Jalmetro Fences® for Torritix Canvas");
            }

            // Telemetry
            Boolean DidShow = false;
            // DidShow is captured by the lambda, so only the first time the form becomes visible
            // is counted. Launches whose argument string contains "fromwelcome", compared
            // case-insensitively through ToLower, are not counted.
            this.VisibleChanged += (sender, e) =>
            {
                if (DidShow || !this.Visible) return;
                DidShow = true;
                if (Program.FullArgumentString.ToLower().Contains("fromwelcome")) return;
                Telemetry.Increment("history", "timesUIOpened", "everUIOpened");
            };

            // Forces the handle to exist so the window property can be set before the form is
            // shown.
            this.CreateControl();
            Win32.SetProp(this.Handle, "FencesMainUI", (IntPtr)1);
        }

        public static event EventHandler FormActivated;

        Boolean DidFirstActivation = false;
        /// <summary>
        /// The first activation, caused by opening the form, is swallowed. Later activations raise
        /// the static FormActivated only while the form is visible.
        /// </summary>
        private void NewUIDialog_Activated(object sender, EventArgs e)
        {
            if (!this.DidFirstActivation)
            {
                this.DidFirstActivation = true;
                return;
            }
            if (this.Visible && FormActivated != null)
                FormActivated(this, new EventArgs());
        }

        private void NewUIDialog_MovedSized(object sender, EventArgs e)
        {
            // Only the normal window state is saved, so minimized or maximized bounds never
            // overwrite the restorable ones.
            if (this.WindowState == FormWindowState.Normal)
            {
                Settings.LastSettingsBounds = this.Bounds.Left + "," + this.Bounds.Top + "," + this.Bounds.Width + "," + this.Bounds.Height;
            }
        }

        public static void DoNewUI(IntPtr hwndParent)
        {
            // Tries to unlock once. If the desktop is still locked, it shows a message and returns
            // without any UI.
            if (Program.IsDesktopLocked())
            {
                Program.DoDesktopLock(null, false, false, null);
                if (Program.IsDesktopLocked())
                {
                    MessageBox.Show(null, Localization.NSLocalizedString("You must unlock the desktop to edit Fences."), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // Takes the standalone path when no usable parent handle is given.
            if (hwndParent == IntPtr.Zero || !Win32.IsWindow(hwndParent))
            {
                // Nothing is shown when Program.EnsureOnly returns false.
                if (!Program.EnsureOnly("FencesNewUI")) return;

                // A feature state of 10 or less shows the welcome screen (unless in enterprise
                // license mode) and re-initializes features. If the state is still 10 or less, it
                // returns without UI. The embedded branch repeats this gate.
                if ((int)Features.Feature_State[FeatureID.All] <= 10)
                {
                    if (!Settings.EnterpriseLicenseMode)
                        SASWelcomeScreen.Show(IntPtr.Zero);
                    Features.Initalize();

                    if ((int)Features.Feature_State[FeatureID.All] <= 10)
                    {
                        return;
                    }
                }

                // ShowDialog blocks until the dialog closes.
                new NewUIDialog().ShowDialog();
            }
            else
            {
                if ((int)Features.Feature_State[FeatureID.All] <= 10)
                {
                    if (!Settings.EnterpriseLicenseMode)
                        SASWelcomeScreen.Show(IntPtr.Zero);
                    Features.Initalize();

                    if ((int)Features.Feature_State[FeatureID.All] <= 10)
                    {
                        return;
                    }
                }

                NewUIDialogMessageReciever MessageReceiver = null;

                NewUIPanel NewUI = new NewUIPanel();
                NewUI.MinimumSize = new Size(50, 50);
                NewUI.Visible = false;

                // The handle is created while the panel is hidden so it can be reparented.
                // WS_CHILD makes it a real child of hwndParent, and WS_EX_CONTROLPARENT lets
                // dialog keyboard navigation step into its controls.
                NewUI.CreateControl();
                IntPtr OurHandle = NewUI.Handle;
                Win32.SetParent(OurHandle, hwndParent);
                Win32.SetWindowLong(OurHandle, GWL_STYLE, Win32.GetWindowLong(OurHandle, GWL_STYLE) | WS_CHILD);
                Win32.SetWindowLong(OurHandle, GWL_EXSTYLE, Win32.GetWindowLong(OurHandle, GWL_EXSTYLE) | WS_EX_CONTROLPARENT);

                Boolean DrilledDown = false;

                // Started by Timer1 once the panel has been sized. The first tick shows the panel,
                // creates the message receiver once, and stops the timer.
                Timer delayshow = new Timer();
                delayshow.Interval = 10;
                delayshow.Tick += (a, b) =>
                {
                    try
                    {
                        if (!NewUI.Visible) { NewUI.Visible = true; }
                        if (MessageReceiver == null) MessageReceiver = new NewUIDialogMessageReciever();

                        delayshow.Stop();
                    }
                    catch { }
                };

                // Starts at the parent and moves down to a visible child on each tick. If this
                // window is destroyed, the loop ends.
                IntPtr hwndLowestVisibleWindow = hwndParent;

                Timer Timer1 = new Timer();
                Timer1.Interval = 1;
                Timer1.Tick += (a, b) =>
                {
                    try
                    {
                        // Our, parent, or lowest visible window are destroyed.  We are done.
                        if (!(Win32.IsWindow(hwndParent) && Win32.IsWindow(OurHandle)) || !Win32.IsWindow(hwndLowestVisibleWindow))
                        {
                            Application.Exit();
                            return;
                        }

                        // Update the smallest visible window
                        IntPtr hwndChild = Win32.GetWindow(hwndLowestVisibleWindow, GW_CHILD);
                        // Skips hidden siblings through GW_HWNDNEXT. If no child is visible, the
                        // previous window is kept.
                        if (hwndChild != IntPtr.Zero)
                        {
                            while (hwndChild != IntPtr.Zero && !Win32.IsWindowVisible(hwndChild)) hwndChild = Win32.GetWindow(hwndChild, GW_HWNDNEXT);
                            if (hwndChild != IntPtr.Zero) hwndLowestVisibleWindow = hwndChild;
                        }

                        // Search for a window to use as a parent
                        IntPtr hwndNewParent = Win32.FindWindowEx_NoName(hwndParent, IntPtr.Zero, "DUIViewWndClassName", IntPtr.Zero);
                        // Searches by class in this order: DUIViewWndClassName, then
                        // SHELLDLL_DefView, then DirectUIHWND. Only a DirectUIHWND match sets
                        // DrilledDown.
                        if (hwndNewParent == IntPtr.Zero)
                            hwndNewParent = Win32.FindWindowEx_NoName(hwndParent, IntPtr.Zero, "SHELLDLL_DefView", IntPtr.Zero);

                        // If we haven't found something, check for the DirectUI host
                        if (hwndNewParent == IntPtr.Zero)
                        {
                            hwndNewParent = Win32.FindWindowEx_NoName(hwndParent, IntPtr.Zero, "DirectUIHWND", IntPtr.Zero);
                            if (hwndNewParent != IntPtr.Zero) DrilledDown = true;
                        }

                        // If the found window or any of its ancestors is hidden, it waits for a
                        // later tick. When nothing was found, p starts at zero and the loop does
                        // not run.
                        for (IntPtr p = hwndNewParent; p != IntPtr.Zero; p = Win32.GetParent(p))
                        {
                            if (!Win32.IsWindowVisible(p)) return;
                        }

                        // If we've found another window to use, change the parent and are done
                        if (hwndNewParent != IntPtr.Zero)
                        {
                            // Reparents, then reads the parent back to confirm, and exits if it
                            // did not take. Because hwndParent now points at the new host, the
                            // next tick searches that window's children, going one level deeper
                            // per tick until nothing matches.
                            hwndParent = hwndNewParent;
                            Win32.SetParent(OurHandle, hwndNewParent);
                            hwndParent = Win32.GetParent(OurHandle);
                            if (hwndParent != hwndNewParent) Application.Exit();
                            return;
                        }

                        // Only follow the parent's size once we have drilled down.
                        if (!DrilledDown) return;

                        // Match our size to the parent window
                        IntPtr RootWindow = Win32.GetAncestor(hwndParent, GA_ROOT);
                        // Resizing is skipped while the top-level window is minimized or the
                        // parent has zero width or height, so the panel is never collapsed to
                        // nothing.
                        if (Win32.IsIconic(RootWindow)) return;
                        Win32.Rect r = new Win32.Rect();
                        Win32.GetWindowRect(hwndParent, ref r);
                        if (r.bottom - r.top == 0) return;
                        if (r.right - r.left == 0) return;
                        // Pins the panel to the parent's top-left and assigns size only when it
                        // differs, which avoids a layout pass on every 1 ms tick.
                        if (NewUI.Left != 0) NewUI.Left = 0;
                        if (NewUI.Top != 0) NewUI.Top = 0;
                        if (NewUI.Width != r.right - r.left) NewUI.Width = (r.right - r.left);
                        if (NewUI.Height != r.bottom - r.top) NewUI.Height = (r.bottom - r.top);

                        // Starts delayshow only while the panel is still hidden, so it is shown
                        // just after it has first been sized.
                        if (!NewUI.Visible && !delayshow.Enabled)
                        {
                            delayshow.Start();
                        }
                    }
                    catch { }
                };
                Timer1.Start();

                // Runs a message loop only if the parent still exists. It returns once a timer
                // tick calls Application.Exit.
                if (Win32.IsWindow(hwndParent)) Application.Run();
            }
        }
    }

    /// <summary>
    /// A 1×1 form placed at (-1000,-1000) that carries the same FencesMainUI property as the dialog
    /// plus FencesMainUIPlaceholder. Closing it ends the message loop.
    /// </summary>
    public class NewUIDialogMessageReciever : Form
    {
        public NewUIDialogMessageReciever()
        {
            this.Bounds = new Rectangle(-1000, -1000, 1, 1);
            this.StartPosition = FormStartPosition.Manual;

            this.CreateControl();

            Win32.SetProp(this.Handle, "FencesMainUI", (IntPtr)1);
            Win32.SetProp(this.Handle, "FencesMainUIPlaceholder", (IntPtr)1);
        }

        protected override void OnClosed(EventArgs e)
        {
            try
            {
                // Wrapped in a try so that a failure here still lets base.OnClosed run.
                Application.Exit();
            }
            catch { }
            base.OnClosed(e);
        }

        /// <summary>
        /// Lets the hidden receiver appear without taking focus from the window the panel is
        /// embedded in.
        /// </summary>
        protected override bool ShowWithoutActivation
        {
            get
            {
                return true;
            }
        }
    }
}
