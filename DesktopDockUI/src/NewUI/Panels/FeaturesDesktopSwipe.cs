/*
 * Shows the settings page for desktop pages and a small animated demo of switching between them.
 * Initalize copies the stored swipe settings into the controls. Each change handler then writes
 * one setting back and calls Settings.UpdateDesktop_Post, and every handler returns early while
 * Initalized is false. A WinForms timer drives the demo: each tick advances SwipePercent, and
 * UpdateSwipeAnimation draws three page images over a background, shifted by the eased progress.
 * The fixed-page-count handler first measures which page indexes icons and groups use, and asks
 * before saving a count smaller than that range.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using DesktopDockUI.Simulation;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    /// <summary>
    /// The animation fields below are shared by the timer tick, OnVisibleChanged and
    /// UpdateSwipeAnimation. Only the UI thread touches them, because a WinForms Timer raises Tick
    /// on that thread.
    /// </summary>
    public class FeaturesDesktopSwipe : BaseControlPanel
    {        
        /// <summary>
        /// UpdateSwipeAnimation draws these four bitmaps on every frame. The three page images are
        /// placed one background width apart, and if any of the four is null, drawing is skipped.
        /// </summary>
        private Bitmap ScreenBackground = Program.ScaleSolid2xBitmap(Properties.Resources.FeatureSwipe_2x);
        private Bitmap Screen0 = Program.ScaleSolid2xBitmap(Properties.Resources.FeatureSwipeScreen1_2x);
        private Bitmap Screen1 = Program.ScaleSolid2xBitmap(Properties.Resources.FeatureSwipeScreen2_2x);
        private Bitmap Screen2 = Program.ScaleSolid2xBitmap(Properties.Resources.FeatureSwipeScreen3_2x);
        private List<AnimationFrame> Frames = new List<AnimationFrame>();

        /// <summary>
        /// SwipeScreen is the page at the left of the demo, kept within 0..2. SwipeDirection is +1
        /// or -1. SwipePercent is the progress of the current swipe, from 0 up to about 1.
        /// </summary>
        private int SwipeScreen = 0;
        private int SwipeDirection = 1;
        private double SwipePercent = 0;
        /// <summary>
        /// SleepBetweenSwipes is a Timer.Interval in milliseconds, used as the pause between
        /// swipes.
        /// </summary>
        private int SleepBetweenSwipes = 100;
        /// <summary>
        /// AnimationSpeed is the fraction of a page added to SwipePercent on each tick.
        /// </summary>
        private double AnimationSpeed = 0.1;
        private Timer AnimationTimer = null;
        /// <summary>
        /// Despite its name, BaseAnimationSpeed is a timer interval in milliseconds, so a larger
        /// value gives a slower animation.
        /// </summary>
        private int BaseAnimationSpeed = 10;

        public class AnimationFrame
        {
            /// <summary>
            /// SwipeOffset is stored as given. The two cursor values are fractions of the screen
            /// size, which CursorOffset eases and scales to pixels. NextFrameDelay is a delay to
            /// use before the next frame.
            /// </summary>
            public double SwipeOffset;
            public double CursorOffsetX;
            public double CursorOffsetY;
            public bool CursorClicking;
            public int NextFrameDelay;
            public AnimationFrame(double SwipeOffset, double CursorOffsetX, double CursorOffsetY, bool CursorClicking, int NextFrameDelay)
            {
                this.SwipeOffset = SwipeOffset;
                this.CursorOffsetX = CursorOffsetX;
                this.CursorOffsetY = CursorOffsetY;
                this.CursorClicking = CursorClicking;
                this.NextFrameDelay = NextFrameDelay;
            }

            public Point CursorOffset(Size SizeScreen)
            {
                // The cursor offset passes through the cubic curve before scaling. For example, an
                // X of 0.5 on a 200-pixel-wide screen gives 25 pixels.
                return new Point((int)Math.Round((double)SizeScreen.Width * SmoothBow(CursorOffsetX)),
                    (int)Math.Round((double)SizeScreen.Height * SmoothBow(CursorOffsetY)));
            }
        }

        /// <summary>
        /// The order matters. InitializeComponent creates the controls that Initalize fills, and
        /// InitSwipeAnimation sets the step sizes and creates the timer before the first frame is
        /// drawn.
        /// </summary>
        public FeaturesDesktopSwipe()
        {
            InitializeComponent();
            Initalize();

            // The touch help link and the touch option appear only when
            // Windows8TouchFeaturesEnabled is true.
            HelpTouch.Visible = Windows8TouchFeaturesEnabled;
            OptionViaTouch.Visible = Windows8TouchFeaturesEnabled;

            InitSwipeAnimation();
            // Draws the first frame straight away, so the picture box shows the composed demo
            // instead of the designer image before the timer starts.
            UpdateSwipeAnimation();

            RegisterFeature("Swipe");

            this.FeatureTelemetryID = "Pages";

            
        }

        /// <summary>
        /// Setting Checked or Text here raises the change handlers. Their Initalized check keeps
        /// these assignments from being treated as user edits.
        /// </summary>
        protected override void Initalize()
        {
            // The feature shows as enabled only when the product is purchased, whatever the stored
            // setting says.
            OptionEnabled.Checked = this.IsPurchased && Settings.Swipe.Swipe_Enabled;

            // Animation style: 0 means no animation, 1 means regular, 2 means regular with bounce.
            // Bounce can only be picked while animation is on.
            OptionAnimateRegular.Checked = Settings.Swipe.Swipe_AnimationStyle > 0;
            OptionAnimateBounce.Checked = Settings.Swipe.Swipe_AnimationStyle == 2;
            OptionAnimateBounce.Enabled = OptionAnimateRegular.Checked;

            OptionViaDragEdge.Checked = Settings.Swipe.Swipe_SwitchViaDragEdge;
            OptionViaDualDrag.Checked = Settings.Swipe.Swipe_SwitchViaDualDrag;
            OptionViaMiddleDrag.Checked = Settings.Swipe.Swipe_SwitchViaMiddleDrag;
            OptionViaKeyboard.Checked = Settings.Swipe.Swipe_SwitchViaKeyboard;
            OptionViaTouch.Checked = Settings.Swipe.Swipe_SwitchViaTouch;

            OptionUnhideIcons.Checked = Settings.Swipe.Swipe_ShowIconsOnInitate;

            // Only 2..9 counts as a fixed page count, which matches the spinner's range. Any other
            // stored value, including 1, shows as unlimited, with 6 as the spinner's suggested
            // value.
            OptionCountFinite.Checked = (Settings.Swipe.Swipe_DesktopCount > 1) && (Settings.Swipe.Swipe_DesktopCount < 10);
            OptionCountInfinite.Checked = !OptionCountFinite.Checked;
            OptionCountFiniteCountPanel.Visible = OptionCountFinite.Checked;
            if (OptionCountFinite.Checked)
                OptionCountFiniteCount.Text = Settings.Swipe.Swipe_DesktopCount.ToString();
            else
                OptionCountFiniteCount.Text = "6";
            
            // base.Initalize runs last, after every control holds its stored value.
            base.Initalize();
        }

        /// <summary>
        /// Starts the demo from page 0 whenever the page becomes visible, and stops the timer when
        /// it is hidden.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            // Until InitSwipeAnimation has created the timer, visibility changes are ignored here.
            if (this.IsDisposed || (AnimationTimer == null))
                return;
                
            // The timer state is compared with visibility, so a repeated notification with an
            // unchanged Visible value does not restart the animation.
            if (AnimationTimer.Enabled != this.Visible)
            {
                if (this.Visible)
                {
                    // reset the animation state
                    SwipeScreen = 0;
                    SwipeDirection = 1;
                    SwipePercent = 0;
                    // The first interval is the pause, so the first swipe begins 600 ms after the
                    // page appears.
                    AnimationTimer.Interval = SleepBetweenSwipes;
                    UpdateSwipeAnimation();
                }
                AnimationTimer.Enabled = this.Visible;
            }
            base.OnVisibleChanged(e);
        }

        private static double SmoothCurve(double d)
        {
            // Cosine ease-in-out that maps 0..1 onto 0..1. For example, 0.5 gives 0.5.
            return (0.5 - 0.5 * Math.Cos(Math.PI * d));
        }

        /// <summary>
        /// With no elasticity this is a plain cube, for example 0.2 gives 0.008.
        /// </summary>
        private static double SmoothBow(double d)
        {
            return SmoothBow(d, 0);
        }

        /// <summary>
        /// Every c gives 0 at d = 0 and 1 at d = 1. A positive c dips below 0 early on, for example
        /// c = 1 and d = 0.25 give 0.0625 · (0.5 - 1) = -0.03125.
        /// </summary>
        private static double SmoothBow(double d, double CoeffOfElast)
        {
            // Computes d² · ((c + 1)·d - c). With c = 0 this is d³; for example, 0.5 gives 0.125.
            return Math.Pow(d, 2) * ((CoeffOfElast + 1) * d - CoeffOfElast);
        }

        private static double SmoothBowInverted(double d)
        {
            // Mirrors SmoothBow, giving an ease-out curve: fast at the start and slow at the end.
            return 1-SmoothBow(1-d);
        }

        /// <summary>
        /// A positive c overshoots past 1 near the end, for example c = 1 and d = 0.75 give 1 -
        /// (-0.03125) = 1.03125.
        /// </summary>
        private static double SmoothBowInverted(double d, double CoeffOfElast)
        {
            return 1 - SmoothBow(1 - d, CoeffOfElast);
        }

        /// <summary>
        /// Each call creates and subscribes a new Timer. OnVisibleChanged does nothing until this
        /// has run.
        /// </summary>
        public void InitSwipeAnimation()
        {
            // These values replace the field defaults. Each frame advances 1/16 of a page every 40
            // ms, with a 600 ms pause between swipes.
            AnimationSpeed = 1.0 / 16;
            BaseAnimationSpeed = 4 * 10;
            SleepBetweenSwipes = 6 * 100;

            SwipeScreen = 0;
            SwipeDirection = 1;
            SwipePercent = 0;
            // The timer is created disabled. OnVisibleChanged starts it and stops it, so the demo
            // only animates while the page is shown.
            AnimationTimer = new Timer();
            AnimationTimer.Interval = SleepBetweenSwipes;
            AnimationTimer.Tick += new EventHandler(AnimationTimer_Tick);
        }

        /// <summary>
        /// Each tick advances the swipe by one step. When a swipe finishes, the tick moves to the
        /// next page and switches the timer to a pause interval.
        /// </summary>
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            if (this.IsDisposed)
            {
                // Timer ticks that arrive after disposal stop the timer instead of drawing.
                AnimationTimer.Enabled = false;
                return;
            }

            // Pauses between swipes run at a longer interval. The first tick after a pause
            // switches back to the 40 ms frame rate, and that tick already advances the swipe.
            if (AnimationTimer.Interval != BaseAnimationSpeed)
                AnimationTimer.Interval = BaseAnimationSpeed;

            SwipePercent += AnimationSpeed;

            // The threshold sits below 1 so that a run of AnimationSpeed steps landing just under
            // 1 still completes the swipe. With a step of 1/16 this takes 16 frames, about 640 ms
            // at 40 ms per frame.
            if (SwipePercent >= 0.99)
            {
                SwipeScreen += SwipeDirection;
                SwipePercent = 0;

                // The previous direction is kept so that a turnaround can be detected. Starting
                // from 0 with +1, the pages go 0→1 (pause 600), 1→2 (turn to -1, pause 1200), 2→1
                // (pause 600), then 1→0 (turn to +1, pause 1200), and the cycle repeats.
                int PreviousSwipeDirection = SwipeDirection;

                // SwipeScreen moves back and forth over 0..2, turning around at either end. The
                // clamps below keep it inside that range.
                if ((SwipeScreen <= 0) || (SwipeScreen >= 2))
                    SwipeDirection *= -1;

                if (SwipeScreen < 0) SwipeScreen = 0;
                if (SwipeScreen > 2) SwipeScreen = 2;

                // The tick that first sees this pause interval restores BaseAnimationSpeed before
                // it advances again.
                AnimationTimer.Interval = SleepBetweenSwipes;

                // A change of direction means the end page was reached, so the pause there is
                // doubled to 1200 ms.
                if (SwipeDirection != PreviousSwipeDirection)
                    AnimationTimer.Interval = SleepBetweenSwipes * 2;                    
            }


            // Every tick redraws, including ticks that only start a pause, where SwipePercent has
            // just been reset to 0.
            UpdateSwipeAnimation();
        }

        /// <summary>
        /// Composes one demo frame into a new 32-bit ARGB bitmap the size of the background, then
        /// swaps it into DemoScreen.
        /// </summary>
        public void UpdateSwipeAnimation()
        {
            // If any demo bitmap failed to load, the picture box keeps the image it already has.
            if (ScreenBackground == null || Screen0 == null || Screen1 == null || Screen2 == null)
                return;

            if (IsDisposed)
                return;

            // A new bitmap is built on every frame and replaces the picture box image.
            Bitmap b = new Bitmap(ScreenBackground.Width, ScreenBackground.Height, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
            using (Graphics g = Graphics.FromImage(b))
            {
                g.DrawImage(ScreenBackground,
                    new Rectangle(0, 0, ScreenBackground.Width, ScreenBackground.Height),
                    0, 0, ScreenBackground.Width, ScreenBackground.Height, GraphicsUnit.Pixel);

                // With a border of 0, rc covers the whole background, so positions are whole
                // multiples of its width.
                int BorderWidth = 0;
                Rectangle rc = new Rectangle(BorderWidth, BorderWidth,
                    ScreenBackground.Width-BorderWidth*2, ScreenBackground.Height-BorderWidth*2);
                                
                // Cubic ease-out of the swipe progress, signed by direction. For example,
                // SwipePercent 0.5 gives 1 - 0.5³ = 0.875, so the pages are already 87.5% of the
                // way across halfway through the swipe.
                double ScreenPositionOffset = SmoothBowInverted(SwipePercent) * SwipeDirection;

                {
                    Bitmap screen = Screen0;
                    int i = 0;
                    // Page i is drawn at (i - SwipeScreen - offset) widths from the left. At the
                    // end of a swipe the offset reaches ±1. The tick then moves SwipeScreen one
                    // step and resets the offset to 0, so the positions line up and the picture
                    // does not jump.
                    g.DrawImage(screen, new Rectangle(rc.X + (int)Math.Round(((0 - SwipeScreen - ScreenPositionOffset + i) * rc.Width)), rc.Y, screen.Width, screen.Height), 0, 0, screen.Width, screen.Height, GraphicsUnit.Pixel);
                }
                {
                    // Example with width W, SwipeScreen 1, direction +1 and SwipePercent 0.5, so
                    // the offset is 0.875: page 0 starts at -1.875W, page 1 at -0.875W and page 2
                    // at 0.125W. Graphics clips whatever falls outside the bitmap.
                    Bitmap screen = Screen1;
                    int i = 1;
                    g.DrawImage(screen, new Rectangle(rc.X + (int)Math.Round(((0 - SwipeScreen - ScreenPositionOffset + i) * rc.Width)), rc.Y, screen.Width, screen.Height), 0, 0, screen.Width, screen.Height, GraphicsUnit.Pixel);
                }
                {
                    // Each page is drawn at its own pixel size, while the spacing uses the
                    // background width.
                    Bitmap screen = Screen2;
                    int i = 2;
                    g.DrawImage(screen, new Rectangle(rc.X + (int)Math.Round(((0 - SwipeScreen - ScreenPositionOffset + i) * rc.Width)), rc.Y, screen.Width, screen.Height), 0, 0, screen.Width, screen.Height, GraphicsUnit.Pixel);
                }
            }
            // The new image is assigned before the old one is disposed, so the picture box never
            // holds a disposed image, and each frame releases the one before it.
            Image OldImage = DemoScreen.Image;
            DemoScreen.Image = b;
            if (OldImage != null)
                OldImage.Dispose();
        }

        private void OptionEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Like the other handlers, this ignores changes while Initalized is false, so filling
            // the controls from settings does not write them back.
            if (!Initalized)
                return;

            // Without a purchase, toggling the box is not saved.
            if (!IsPurchased)
                return;

            // The stored flag changes only here, after the purchase check.
            Settings.Swipe.Swipe_Enabled = OptionEnabled.Checked;
            Settings.UpdateDesktop_Post();
        }

        private void OptionAnimateRegular_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            // This mapping also appears in OptionAnimateBounce_CheckedChanged. The two must stay
            // identical.
            if (!OptionAnimateRegular.Checked)
                Settings.Swipe.Swipe_AnimationStyle = 0;
            else if (OptionAnimateBounce.Checked)
                Settings.Swipe.Swipe_AnimationStyle = 2;
            else
                Settings.Swipe.Swipe_AnimationStyle = 1;

            // Unchecking the regular box leaves the bounce box checked but disabled. Style 0 is
            // stored then, and re-checking regular stores 2 again because bounce is still checked.
            OptionAnimateBounce.Enabled = OptionAnimateRegular.Checked;

            Settings.UpdateDesktop_Post();
        }

        /// <summary>
        /// Each of these simple handlers copies one checkbox into one setting and then calls
        /// Settings.UpdateDesktop_Post.
        /// </summary>
        private void OptionViaDragEdge_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            Settings.Swipe.Swipe_SwitchViaDragEdge = OptionViaDragEdge.Checked;
            Settings.UpdateDesktop_Post();
        }

        private void OptionViaDualDrag_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            Settings.Swipe.Swipe_SwitchViaDualDrag = OptionViaDualDrag.Checked;
            Settings.UpdateDesktop_Post();
        }

        private void OptionViaKeyboard_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            Settings.Swipe.Swipe_SwitchViaKeyboard = OptionViaKeyboard.Checked;
            // One checkbox controls both the keyboard and the mouse-wheel switching settings, as
            // its label says (Alt+arrows or Alt+MouseWheel).
            Settings.Swipe.Swipe_SwitchViaMouseWheel = OptionViaKeyboard.Checked;
            Settings.UpdateDesktop_Post();
        }

        private void OptionViaTouch_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            Settings.Swipe.Swipe_SwitchViaTouch = OptionViaTouch.Checked;
            Settings.UpdateDesktop_Post();
        }

        private void OptionCountInfinite_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;

            // Radio buttons also raise this event when they become unchecked. Only the button
            // being checked acts.
            if (!OptionCountInfinite.Checked)
                return;

            // A stored count of 1 means unlimited pages. Initalize reads it back that way.
            Settings.Swipe.Swipe_DesktopCount = 1;
            // Unchecking the other button raises its CheckedChanged, which returns at once because
            // that button is no longer checked.
            OptionCountFinite.Checked = false;
            OptionCountFiniteCountPanel.Visible = OptionCountFinite.Checked;
            Settings.UpdateDesktop_Post();
        }

        private void OptionCountFinite_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;

            if (!OptionCountFinite.Checked)
                return;
            // The same holds here: the unlimited handler sees itself unchecked and returns without
            // saving.
            OptionCountInfinite.Checked = false;
            OptionCountFiniteCountPanel.Visible = OptionCountFinite.Checked;
            // Choosing a fixed count does not change the spinner, so the current spinner value is
            // saved through the ValueChanged handler.
            if (OptionCountFinite.Checked)
                OptionCountFiniteCount_ValueChanged(OptionCountFiniteCount, e);
        }

        /// <summary>
        /// Saves a fixed page count from 2 to 9. It runs both when the spinner changes and when
        /// OptionCountFinite_CheckedChanged calls it.
        /// </summary>
        private void OptionCountFiniteCount_ValueChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;

            if (!OptionCountFinite.Checked)
                return;

            // Values outside 2..9 are never saved as a fixed count.
            if (OptionCountFiniteCount.Value < 2)
                return;
            if (OptionCountFiniteCount.Value >= 10)
                return;

            // The page range comes from the IconElement and DeskGroup collections that these two
            // objects expose.
            IconElementSettings Icons = new IconElementSettings();
            DeskGroupSettings Groups = new DeskGroupSettings();

            // Both ends start at 0, so page 0 is always inside the range. The range then widens to
            // cover every icon's and group's SwipeIndex.
            int CurrentRangeFirst = 0;
            int CurrentRangeLast = 0;
            foreach (IconElement e_icon in Icons.Icons)
                CurrentRangeFirst = Math.Min(CurrentRangeFirst, e_icon.SwipeIndex);
            foreach (IconElement e_icon in Icons.Icons)
                CurrentRangeLast = Math.Max(CurrentRangeLast, e_icon.SwipeIndex);
            foreach (DeskGroup e_group in Groups.Groups)
                CurrentRangeFirst = Math.Min(CurrentRangeFirst, e_group.SwipeIndex);
            foreach (DeskGroup e_group in Groups.Groups)
                CurrentRangeLast = Math.Max(CurrentRangeLast, e_group.SwipeIndex);
            // This is the number of pages from the lowest to the highest index. For example,
            // indexes -1 and 2 give 4.
            int CurrentRangeCount = CurrentRangeLast - CurrentRangeFirst + 1;

            // Example: icons on pages 0..3 give a range of 4, so choosing 3 asks for confirmation.
            // Choosing 4 or more saves without asking.
            if (CurrentRangeCount > OptionCountFiniteCount.Value)
            {
                if (MessageBox.Show(this,
                    Localization.NSLocalizedString("Warning: you have selected to condense your desktop to less screens than you are currently using. Icons will be moved to your current desktop as needed.\n\nContinue?"),
                    "Fences", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    // If the user declines, the controls are reset from the stored settings, the
                    // same way Initalize fills them, and nothing is saved.
                    OptionCountFinite.Checked = (Settings.Swipe.Swipe_DesktopCount > 1) && (Settings.Swipe.Swipe_DesktopCount < 10);
                    OptionCountInfinite.Checked = !OptionCountFinite.Checked;
                    OptionCountFiniteCountPanel.Visible = OptionCountFinite.Checked;
                    if (OptionCountFinite.Checked)
                        OptionCountFiniteCount.Text = Settings.Swipe.Swipe_DesktopCount.ToString();
                    else
                        OptionCountFiniteCount.Text = "6";
                    return;
                }
            }

            // The checks above leave a value of 2..9, so the decimal-to-int cast is exact.
            Settings.Swipe.Swipe_DesktopCount = (int)OptionCountFiniteCount.Value;
            Settings.UpdateDesktop_Post();
        }

        private void OptionUnhideIcons_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            Settings.Swipe.Swipe_ShowIconsOnInitate = OptionUnhideIcons.Checked;
            Settings.UpdateDesktop_Post();
        }

        /// <summary>
        /// While the regular box is checked, toggling this box switches the stored style between 1
        /// and 2.
        /// </summary>
        private void OptionAnimateBounce_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            if (!OptionAnimateRegular.Checked)
                Settings.Swipe.Swipe_AnimationStyle = 0;
            else if (OptionAnimateBounce.Checked)
                Settings.Swipe.Swipe_AnimationStyle = 2;
            else
                Settings.Swipe.Swipe_AnimationStyle = 1;
            Settings.UpdateDesktop_Post();
        }

        private void OptionViaMiddleDrag_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized)
                return;
            Settings.Swipe.Swipe_SwitchViaMiddleDrag = OptionViaMiddleDrag.Checked;
            Settings.UpdateDesktop_Post();
        }
        
        /// <summary>
        /// Each of the help links shows a fixed localized text in an information box and changes no
        /// settings.
        /// </summary>
        private void HelpMouse_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(this, Localization.NSLocalizedString("Switch to another page using your mouse, grab and pull the left or right edge of your desktop. Alternatively, you can also press both mouse buttons and drag from anywhere on your desktop, or likewise drag using your middle mouse button."), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void HelpKeyboard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(this, Localization.NSLocalizedString("Switch to another page using your keyboard, activate the desktop by clicking on it, and then press the left or right arrow keys while holding Alt. Alternatively, you can also hold Alt and use your mouse wheel while the desktop is activated."), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void HelpTouch_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(this, Localization.NSLocalizedString("Switch to another page on your touch-enabled system, drag your desktop left or right using two-fingers."), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void HelpMoveIcons_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(this, Localization.NSLocalizedString("To move an icon or a Fence between pages, drag the icon or Fence to the left or right edge of the screen, and hold it there for a moment. The desktop will switch pages so that you may drop it there. You may create as many pages left/right as you wish."), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        private void CreateNewPageHelpLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(this, Localization.NSLocalizedString("To create a new desktop page, drag an icon or a Fence to the edge of your screen. Hold it there a moment, and your desktop will switch pages. Drop the icon or Fence to place it on this new page."), "Fences", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Disposes the designer's component container, when there is one, before the base control
        /// is disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HomeCheckbox = new System.Windows.Forms.CheckBox();
            this.FullWidthPanel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.DemoScreen = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new DesktopDockUI.NewUI.Controls.FullWidthTablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.HelpMouse = new System.Windows.Forms.LinkLabel();
            this.HelpKeyboard = new System.Windows.Forms.LinkLabel();
            this.CreateNewPageHelpLink = new System.Windows.Forms.LinkLabel();
            this.HelpTouch = new System.Windows.Forms.LinkLabel();
            this.HelpMoveIcons = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.OptionEnabled = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionAnimateBounce = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.OptionViaDragEdge = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionViaDualDrag = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionViaMiddleDrag = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionViaKeyboard = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionViaTouch = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.OptionCountInfinite = new DesktopDockUI.NewUI.Controls.WrappingRadioButton();
            this.OptionCountFinite = new DesktopDockUI.NewUI.Controls.WrappingRadioButton();
            this.OptionCountFiniteCountPanel = new System.Windows.Forms.Panel();
            this.OptionCountFiniteCount = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.OptionAnimateRegular = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionUnhideIcons = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.BottomOfPageScrollbarSpacer = new System.Windows.Forms.Panel();
            this.ContentsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DemoScreen)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.OptionCountFiniteCountPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionCountFiniteCount)).BeginInit();
            this.tableLayoutPanel5.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HomeCheckbox);
            this.ContentsPanel.Controls.Add(this.FullWidthPanel);
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.DemoScreen);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.HelpMouse);
            this.ContentsPanel.Controls.Add(this.HelpKeyboard);
            this.ContentsPanel.Controls.Add(this.CreateNewPageHelpLink);
            this.ContentsPanel.Controls.Add(this.HelpTouch);
            this.ContentsPanel.Controls.Add(this.HelpMoveIcons);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel2);
            this.ContentsPanel.Controls.Add(this.OptionEnabled);
            this.ContentsPanel.Controls.Add(this.OptionAnimateBounce);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel4);
            this.ContentsPanel.Controls.Add(this.OptionViaDragEdge);
            this.ContentsPanel.Controls.Add(this.OptionViaDualDrag);
            this.ContentsPanel.Controls.Add(this.OptionViaMiddleDrag);
            this.ContentsPanel.Controls.Add(this.OptionViaKeyboard);
            this.ContentsPanel.Controls.Add(this.OptionViaTouch);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel3);
            this.ContentsPanel.Controls.Add(this.OptionCountInfinite);
            this.ContentsPanel.Controls.Add(this.OptionCountFinite);
            this.ContentsPanel.Controls.Add(this.OptionCountFiniteCountPanel);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel5);
            this.ContentsPanel.Controls.Add(this.OptionAnimateRegular);
            this.ContentsPanel.Controls.Add(this.OptionUnhideIcons);
            this.ContentsPanel.Controls.Add(this.BottomOfPageScrollbarSpacer);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(16, 14, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(618, 594);
            this.ContentsPanel.TabIndex = 0;
            this.ContentsPanel.WrapContents = false;
            // 
            // HomeCheckbox
            // 
            this.HomeCheckbox.Enabled = false;
            this.HomeCheckbox.Location = new System.Drawing.Point(16, 14);
            this.HomeCheckbox.Margin = new System.Windows.Forms.Padding(0);
            this.HomeCheckbox.Name = "HomeCheckbox";
            this.HomeCheckbox.Size = new System.Drawing.Size(0, 0);
            this.HomeCheckbox.TabIndex = 0;
            this.HomeCheckbox.UseVisualStyleBackColor = true;
            // 
            // FullWidthPanel
            // 
            this.FullWidthPanel.Location = new System.Drawing.Point(16, 14);
            this.FullWidthPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FullWidthPanel.Name = "FullWidthPanel";
            this.FullWidthPanel.Size = new System.Drawing.Size(200, 1);
            this.FullWidthPanel.TabIndex = 12;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.HeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.HeaderLabel.Location = new System.Drawing.Point(16, 15);
            this.HeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(150, 30);
            this.HeaderLabel.TabIndex = 30;
            this.HeaderLabel.Text = "Desktop Pages";
            // 
            // HeaderText
            // 
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Location = new System.Drawing.Point(17, 49);
            this.HeaderText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 2);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Size = new System.Drawing.Size(578, 80);
            this.HeaderText.TabIndex = 34;
            this.HeaderText.Tag = "15,144";
            this.HeaderText.Text = "Access multiple screens of icons by grabbing and pulling the edge of your screen," +
                " just like on your mobile phone. Use them to keep different parts of your comput" +
                "ing life separate.\r\n\r\n";
            // 
            // DemoScreen
            // 
            this.DemoScreen.Image = global::DesktopDockUI.Properties.Resources.FeatureSwipe;
            this.DemoScreen.Location = new System.Drawing.Point(21, 131);
            this.DemoScreen.Margin = new System.Windows.Forms.Padding(5, 0, 0, 22);
            this.DemoScreen.Name = "DemoScreen";
            this.DemoScreen.Size = new System.Drawing.Size(193, 125);
            this.DemoScreen.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.DemoScreen.TabIndex = 39;
            this.DemoScreen.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(18, 278);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(583, 19);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(132, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Using desktop pages";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel1.Location = new System.Drawing.Point(132, 10);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(436, 1);
            this.panel1.TabIndex = 5;
            // 
            // HelpMouse
            // 
            this.HelpMouse.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.HelpMouse.AutoSize = true;
            this.HelpMouse.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpMouse.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpMouse.Location = new System.Drawing.Point(33, 302);
            this.HelpMouse.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.HelpMouse.Name = "HelpMouse";
            this.HelpMouse.Size = new System.Drawing.Size(141, 15);
            this.HelpMouse.TabIndex = 0;
            this.HelpMouse.TabStop = true;
            this.HelpMouse.Tag = "15,139";
            this.HelpMouse.Text = "How to use with a mouse";
            this.HelpMouse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpMouse_LinkClicked);
            // 
            // HelpKeyboard
            // 
            this.HelpKeyboard.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.HelpKeyboard.AutoSize = true;
            this.HelpKeyboard.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpKeyboard.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpKeyboard.Location = new System.Drawing.Point(33, 323);
            this.HelpKeyboard.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.HelpKeyboard.Name = "HelpKeyboard";
            this.HelpKeyboard.Size = new System.Drawing.Size(154, 15);
            this.HelpKeyboard.TabIndex = 1;
            this.HelpKeyboard.TabStop = true;
            this.HelpKeyboard.Tag = "15,139";
            this.HelpKeyboard.Text = "How to use with a keyboard";
            this.HelpKeyboard.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpKeyboard_LinkClicked);
            // 
            // CreateNewPageHelpLink
            // 
            this.CreateNewPageHelpLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.CreateNewPageHelpLink.AutoSize = true;
            this.CreateNewPageHelpLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.CreateNewPageHelpLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.CreateNewPageHelpLink.Location = new System.Drawing.Point(33, 344);
            this.CreateNewPageHelpLink.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.CreateNewPageHelpLink.Name = "CreateNewPageHelpLink";
            this.CreateNewPageHelpLink.Size = new System.Drawing.Size(189, 15);
            this.CreateNewPageHelpLink.TabIndex = 40;
            this.CreateNewPageHelpLink.TabStop = true;
            this.CreateNewPageHelpLink.Tag = "15,139";
            this.CreateNewPageHelpLink.Text = "How to create a new desktop page";
            this.CreateNewPageHelpLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CreateNewPageHelpLink_LinkClicked);
            // 
            // HelpTouch
            // 
            this.HelpTouch.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.HelpTouch.AutoSize = true;
            this.HelpTouch.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpTouch.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpTouch.Location = new System.Drawing.Point(33, 365);
            this.HelpTouch.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.HelpTouch.Name = "HelpTouch";
            this.HelpTouch.Size = new System.Drawing.Size(223, 15);
            this.HelpTouch.TabIndex = 2;
            this.HelpTouch.TabStop = true;
            this.HelpTouch.Tag = "15,139";
            this.HelpTouch.Text = "How to use with a touch-enabled system";
            this.HelpTouch.Visible = false;
            this.HelpTouch.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpTouch_LinkClicked);
            // 
            // HelpMoveIcons
            // 
            this.HelpMoveIcons.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.HelpMoveIcons.AutoSize = true;
            this.HelpMoveIcons.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpMoveIcons.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpMoveIcons.Location = new System.Drawing.Point(33, 386);
            this.HelpMoveIcons.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.HelpMoveIcons.Name = "HelpMoveIcons";
            this.HelpMoveIcons.Size = new System.Drawing.Size(259, 15);
            this.HelpMoveIcons.TabIndex = 40;
            this.HelpMoveIcons.TabStop = true;
            this.HelpMoveIcons.Tag = "15,139";
            this.HelpMoveIcons.Text = "How to move icons or fences between desktops";
            this.HelpMoveIcons.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpMoveIcons_LinkClicked);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(17, 422);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(1, 18, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(584, 19);
            this.tableLayoutPanel2.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Settings";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel2.Location = new System.Drawing.Point(54, 10);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel2.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(515, 1);
            this.panel2.TabIndex = 5;
            // 
            // OptionEnabled
            // 
            this.OptionEnabled.AutoSize = true;
            this.OptionEnabled.ForeColor = System.Drawing.Color.Black;
            this.OptionEnabled.Location = new System.Drawing.Point(36, 449);
            this.OptionEnabled.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionEnabled.Name = "OptionEnabled";
            this.OptionEnabled.Size = new System.Drawing.Size(68, 19);
            this.OptionEnabled.TabIndex = 3;
            this.OptionEnabled.Tag = "14,3";
            this.OptionEnabled.Text = "Enabled";
            this.OptionEnabled.UseVisualStyleBackColor = true;
            this.OptionEnabled.CheckedChanged += new System.EventHandler(this.OptionEnabled_CheckedChanged);
            // 
            // OptionAnimateBounce
            // 
            this.OptionAnimateBounce.AutoSize = true;
            this.OptionAnimateBounce.ForeColor = System.Drawing.Color.Black;
            this.OptionAnimateBounce.Location = new System.Drawing.Point(36, 475);
            this.OptionAnimateBounce.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionAnimateBounce.Name = "OptionAnimateBounce";
            this.OptionAnimateBounce.Size = new System.Drawing.Size(220, 19);
            this.OptionAnimateBounce.TabIndex = 4;
            this.OptionAnimateBounce.Tag = "14,3";
            this.OptionAnimateBounce.Text = "Lightly bounce after switching pages";
            this.OptionAnimateBounce.UseVisualStyleBackColor = true;
            this.OptionAnimateBounce.CheckedChanged += new System.EventHandler(this.OptionAnimateBounce_CheckedChanged);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(17, 513);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(1, 18, 0, 2);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(584, 19);
            this.tableLayoutPanel4.TabIndex = 20;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(94, 17);
            this.label5.TabIndex = 0;
            this.label5.Text = "Page switching";
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel5.Location = new System.Drawing.Point(94, 10);
            this.panel5.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel5.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(475, 1);
            this.panel5.TabIndex = 5;
            // 
            // OptionViaDragEdge
            // 
            this.OptionViaDragEdge.AutoSize = true;
            this.OptionViaDragEdge.ForeColor = System.Drawing.Color.Black;
            this.OptionViaDragEdge.Location = new System.Drawing.Point(36, 540);
            this.OptionViaDragEdge.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionViaDragEdge.Name = "OptionViaDragEdge";
            this.OptionViaDragEdge.Size = new System.Drawing.Size(296, 19);
            this.OptionViaDragEdge.TabIndex = 5;
            this.OptionViaDragEdge.Tag = "14,3";
            this.OptionViaDragEdge.Text = "Switch pages by pulling edge of screen with mouse";
            this.OptionViaDragEdge.UseVisualStyleBackColor = true;
            this.OptionViaDragEdge.CheckedChanged += new System.EventHandler(this.OptionViaDragEdge_CheckedChanged);
            // 
            // OptionViaDualDrag
            // 
            this.OptionViaDualDrag.AutoSize = true;
            this.OptionViaDualDrag.ForeColor = System.Drawing.Color.Black;
            this.OptionViaDualDrag.Location = new System.Drawing.Point(36, 566);
            this.OptionViaDualDrag.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionViaDualDrag.Name = "OptionViaDualDrag";
            this.OptionViaDualDrag.Size = new System.Drawing.Size(279, 19);
            this.OptionViaDualDrag.TabIndex = 6;
            this.OptionViaDualDrag.Tag = "14,3";
            this.OptionViaDualDrag.Text = "Switch pages with left+right mouse button drag";
            this.OptionViaDualDrag.UseVisualStyleBackColor = true;
            this.OptionViaDualDrag.CheckedChanged += new System.EventHandler(this.OptionViaDualDrag_CheckedChanged);
            // 
            // OptionViaMiddleDrag
            // 
            this.OptionViaMiddleDrag.AutoSize = true;
            this.OptionViaMiddleDrag.ForeColor = System.Drawing.Color.Black;
            this.OptionViaMiddleDrag.Location = new System.Drawing.Point(36, 592);
            this.OptionViaMiddleDrag.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionViaMiddleDrag.Name = "OptionViaMiddleDrag";
            this.OptionViaMiddleDrag.Size = new System.Drawing.Size(266, 19);
            this.OptionViaMiddleDrag.TabIndex = 7;
            this.OptionViaMiddleDrag.Tag = "14,3";
            this.OptionViaMiddleDrag.Text = "Switch pages with middle mouse button drag";
            this.OptionViaMiddleDrag.UseVisualStyleBackColor = true;
            this.OptionViaMiddleDrag.CheckedChanged += new System.EventHandler(this.OptionViaMiddleDrag_CheckedChanged);
            // 
            // OptionViaKeyboard
            // 
            this.OptionViaKeyboard.AutoSize = true;
            this.OptionViaKeyboard.ForeColor = System.Drawing.Color.Black;
            this.OptionViaKeyboard.Location = new System.Drawing.Point(36, 618);
            this.OptionViaKeyboard.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionViaKeyboard.Name = "OptionViaKeyboard";
            this.OptionViaKeyboard.Size = new System.Drawing.Size(341, 19);
            this.OptionViaKeyboard.TabIndex = 8;
            this.OptionViaKeyboard.Tag = "14,3";
            this.OptionViaKeyboard.Text = "Switch pages with Alt+Left / Alt+Right, or Alt+MouseWheel";
            this.OptionViaKeyboard.UseVisualStyleBackColor = true;
            this.OptionViaKeyboard.CheckedChanged += new System.EventHandler(this.OptionViaKeyboard_CheckedChanged);
            // 
            // OptionViaTouch
            // 
            this.OptionViaTouch.AutoSize = true;
            this.OptionViaTouch.ForeColor = System.Drawing.Color.Black;
            this.OptionViaTouch.Location = new System.Drawing.Point(36, 644);
            this.OptionViaTouch.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionViaTouch.Name = "OptionViaTouch";
            this.OptionViaTouch.Size = new System.Drawing.Size(296, 19);
            this.OptionViaTouch.TabIndex = 9;
            this.OptionViaTouch.Tag = "14,3";
            this.OptionViaTouch.Text = "Switch pages with two-finger drag (touch-systems)";
            this.OptionViaTouch.UseVisualStyleBackColor = true;
            this.OptionViaTouch.CheckedChanged += new System.EventHandler(this.OptionViaTouch_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(17, 682);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(1, 18, 0, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(584, 19);
            this.tableLayoutPanel3.TabIndex = 20;
            this.tableLayoutPanel3.Visible = false;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(120, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Number of screens";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel3.Location = new System.Drawing.Point(120, 10);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel3.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(449, 1);
            this.panel3.TabIndex = 5;
            // 
            // OptionCountInfinite
            // 
            this.OptionCountInfinite.AutoSize = true;
            this.OptionCountInfinite.Location = new System.Drawing.Point(39, 705);
            this.OptionCountInfinite.Margin = new System.Windows.Forms.Padding(23, 2, 3, 3);
            this.OptionCountInfinite.Name = "OptionCountInfinite";
            this.OptionCountInfinite.Size = new System.Drawing.Size(298, 19);
            this.OptionCountInfinite.TabIndex = 10;
            this.OptionCountInfinite.TabStop = true;
            this.OptionCountInfinite.Text = "Allow me to place icons on as many pages as I want";
            this.OptionCountInfinite.UseVisualStyleBackColor = true;
            this.OptionCountInfinite.Visible = false;
            this.OptionCountInfinite.CheckedChanged += new System.EventHandler(this.OptionCountInfinite_CheckedChanged);
            // 
            // OptionCountFinite
            // 
            this.OptionCountFinite.AutoSize = true;
            this.OptionCountFinite.Location = new System.Drawing.Point(39, 729);
            this.OptionCountFinite.Margin = new System.Windows.Forms.Padding(23, 2, 3, 3);
            this.OptionCountFinite.Name = "OptionCountFinite";
            this.OptionCountFinite.Size = new System.Drawing.Size(390, 19);
            this.OptionCountFinite.TabIndex = 11;
            this.OptionCountFinite.TabStop = true;
            this.OptionCountFinite.Text = "Set a fixed number of pages, and wrap around upon reaching the end";
            this.OptionCountFinite.UseVisualStyleBackColor = true;
            this.OptionCountFinite.Visible = false;
            this.OptionCountFinite.CheckedChanged += new System.EventHandler(this.OptionCountFinite_CheckedChanged);
            // 
            // OptionCountFiniteCountPanel
            // 
            this.OptionCountFiniteCountPanel.AutoSize = true;
            this.OptionCountFiniteCountPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OptionCountFiniteCountPanel.Controls.Add(this.OptionCountFiniteCount);
            this.OptionCountFiniteCountPanel.Controls.Add(this.label4);
            this.OptionCountFiniteCountPanel.Location = new System.Drawing.Point(59, 751);
            this.OptionCountFiniteCountPanel.Margin = new System.Windows.Forms.Padding(43, 0, 0, 0);
            this.OptionCountFiniteCountPanel.Name = "OptionCountFiniteCountPanel";
            this.OptionCountFiniteCountPanel.Size = new System.Drawing.Size(96, 23);
            this.OptionCountFiniteCountPanel.TabIndex = 12;
            this.OptionCountFiniteCountPanel.Visible = false;
            // 
            // OptionCountFiniteCount
            // 
            this.OptionCountFiniteCount.Location = new System.Drawing.Point(1, 0);
            this.OptionCountFiniteCount.Margin = new System.Windows.Forms.Padding(0);
            this.OptionCountFiniteCount.Maximum = new decimal(new int[] {
            9,
            0,
            0,
            0});
            this.OptionCountFiniteCount.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.OptionCountFiniteCount.Name = "OptionCountFiniteCount";
            this.OptionCountFiniteCount.Size = new System.Drawing.Size(42, 23);
            this.OptionCountFiniteCount.TabIndex = 1;
            this.OptionCountFiniteCount.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.OptionCountFiniteCount.ValueChanged += new System.EventHandler(this.OptionCountFiniteCount_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(46, 3);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 15);
            this.label4.TabIndex = 0;
            this.label4.Text = "Screens";
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label6, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel6, 1, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(17, 792);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(1, 18, 0, 2);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(584, 19);
            this.tableLayoutPanel5.TabIndex = 20;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(0, 0);
            this.label6.Margin = new System.Windows.Forms.Padding(0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(116, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Additional settings";
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel6.Location = new System.Drawing.Point(116, 10);
            this.panel6.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel6.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(453, 1);
            this.panel6.TabIndex = 5;
            // 
            // OptionAnimateRegular
            // 
            this.OptionAnimateRegular.AutoSize = true;
            this.OptionAnimateRegular.ForeColor = System.Drawing.Color.Black;
            this.OptionAnimateRegular.Location = new System.Drawing.Point(36, 819);
            this.OptionAnimateRegular.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionAnimateRegular.Name = "OptionAnimateRegular";
            this.OptionAnimateRegular.Size = new System.Drawing.Size(176, 19);
            this.OptionAnimateRegular.TabIndex = 14;
            this.OptionAnimateRegular.Tag = "14,3";
            this.OptionAnimateRegular.Text = "Animate the page-switching";
            this.OptionAnimateRegular.UseVisualStyleBackColor = true;
            this.OptionAnimateRegular.CheckedChanged += new System.EventHandler(this.OptionAnimateRegular_CheckedChanged);
            // 
            // OptionUnhideIcons
            // 
            this.OptionUnhideIcons.AutoSize = true;
            this.OptionUnhideIcons.ForeColor = System.Drawing.Color.Black;
            this.OptionUnhideIcons.Location = new System.Drawing.Point(36, 845);
            this.OptionUnhideIcons.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionUnhideIcons.Name = "OptionUnhideIcons";
            this.OptionUnhideIcons.Size = new System.Drawing.Size(332, 19);
            this.OptionUnhideIcons.TabIndex = 13;
            this.OptionUnhideIcons.Tag = "14,3";
            this.OptionUnhideIcons.Text = "If hidden, unhide my desktop icons when switching pages";
            this.OptionUnhideIcons.UseVisualStyleBackColor = true;
            this.OptionUnhideIcons.CheckedChanged += new System.EventHandler(this.OptionUnhideIcons_CheckedChanged);
            // 
            // BottomOfPageScrollbarSpacer
            // 
            this.BottomOfPageScrollbarSpacer.Location = new System.Drawing.Point(16, 865);
            this.BottomOfPageScrollbarSpacer.Margin = new System.Windows.Forms.Padding(0);
            this.BottomOfPageScrollbarSpacer.Name = "BottomOfPageScrollbarSpacer";
            this.BottomOfPageScrollbarSpacer.Size = new System.Drawing.Size(127, 70);
            this.BottomOfPageScrollbarSpacer.TabIndex = 31;
            // 
            // FeaturesDesktopSwipe
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FeaturesDesktopSwipe";
            this.Size = new System.Drawing.Size(618, 594);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DemoScreen)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.OptionCountFiniteCountPanel.ResumeLayout(false);
            this.OptionCountFiniteCountPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionCountFiniteCount)).EndInit();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Stays null unless the designer adds components, which is why Dispose checks for null.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// A top-down, non-wrapping, auto-scrolling flow of every control on the page, in the order
        /// they are added in InitializeComponent.
        /// </summary>
        private Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private System.Windows.Forms.Panel FullWidthPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.Label HeaderText;
        /// <summary>
        /// Its Image is replaced on every animation frame, and Zoom mode scales each composite into
        /// the 193×125 box.
        /// </summary>
        private System.Windows.Forms.PictureBox DemoScreen;
        private Controls.FullWidthTablePanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private LinkLabel HelpMouse;
        private LinkLabel HelpKeyboard;
        private LinkLabel HelpTouch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private Controls.WrappingCheckBox OptionEnabled;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        /// <summary>
        /// A blank 70-pixel-high panel placed after the last option at the bottom of the flow.
        /// </summary>
        private System.Windows.Forms.Panel BottomOfPageScrollbarSpacer;
        private Controls.WrappingCheckBox OptionAnimateRegular;
        /// <summary>
        /// Both radio buttons and their section header are hidden in the designer, and nothing in
        /// this class makes them visible.
        /// </summary>
        private Controls.WrappingRadioButton OptionCountInfinite;
        private Controls.WrappingRadioButton OptionCountFinite;
        private System.Windows.Forms.Panel OptionCountFiniteCountPanel;
        private System.Windows.Forms.Label label4;
        private Controls.WrappingCheckBox OptionUnhideIcons;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label5;
        private Controls.WrappingCheckBox OptionViaDragEdge;
        private Controls.WrappingCheckBox OptionViaDualDrag;
        private Controls.WrappingCheckBox OptionViaKeyboard;
        private Controls.WrappingCheckBox OptionViaTouch;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.Label label6;
        private Controls.WrappingCheckBox OptionAnimateBounce;
        /// <summary>
        /// The designer limits this spinner to 2..9, the same range the code treats as a fixed page
        /// count.
        /// </summary>
        private System.Windows.Forms.NumericUpDown OptionCountFiniteCount;
        private Controls.WrappingCheckBox OptionViaMiddleDrag;
        private LinkLabel HelpMoveIcons;
        /// <summary>
        /// The designer gives it a size of 0×0 and disables it, so it can be neither seen nor
        /// clicked.
        /// </summary>
        private System.Windows.Forms.CheckBox HomeCheckbox;
        private LinkLabel CreateNewPageHelpLink;
    }
}
