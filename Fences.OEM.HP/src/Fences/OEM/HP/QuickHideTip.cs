/*
 * Shows a topmost tip about quick-hide with a looping animation. The animation shows a still
 * screenshot with the cursor over it, then a double-click, then a cross-fade to the other
 * screenshot, and then the same from there back again. The constructor loads the images and texts
 * and starts AnimationTimer on the first still frame. Each tick advances Frame, draws through
 * DrawFrame and sets the interval for the next tick, so one timer runs the whole loop. DrawFrame
 * builds a fresh bitmap for every frame and swaps it into pictureBox1. Clicking OK closes the
 * window.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using DesktopDockUI;
using Fences.OEM.HP.Properties;

namespace Fences.OEM.HP
{
    public partial class QuickHideTip : Template
    {
        // Animation: screenshot A with the cursor, a double-click, a cross-fade to B; then the
        // same from B back to A.
        readonly Point PtCursorImage = new Point(60, 117);
        /// <summary>
        /// Hold on each still screenshot, in milliseconds; it is also the wait before the first
        /// tick.
        /// </summary>
        private const int InitalFramePauseLenght = 1500;
        /// <summary>
        /// Each of frames 1 to 4 stays up this long, so the press, release, press, release take 4 ×
        /// 120 = 480 ms before the fade starts.
        /// </summary>
        private const int DoubleClickPauseLength = 120;
        private const int TransitionFrameSpeed = 10;
        /// <summary>
        /// Frames 5 to 13 fade, with Fade = (Frame - 4) / 10 running from 0.1 to 0.9; frame 14 (4 +
        /// 10) ends the fade by making the other screenshot the still frame at full strength.
        /// </summary>
        private const int TransitionFrameCount = 10;

        /// <summary>
        /// Loaded once in the constructor and reused for every frame; DrawFrame draws onto copies,
        /// so these bitmaps stay unchanged.
        /// </summary>
        private Bitmap ScreenshotA, ScreenshotB, CursorImage, CursorClickingImage;
        // 0 is the still frame, 1-4 the double-click, then the cross-fade frames
        private int Frame = 0;
        /// <summary>
        /// Which screenshot is the still frame and the fade's starting point; it flips when a fade
        /// ends, so the next loop runs the other way.
        /// </summary>
        private bool ShowingB = false;

        public QuickHideTip()
        {
            // Must run before the lines below, which set up the controls it creates.
            InitializeComponent();

            // Update images
            OKBtn.BackgroundImage = LoadImage(Resources.Button1D, "Button1D");
            ScreenshotA = LoadImage(Resources.QuickHideScreenshotA, "QuickHideScreenshotA");
            ScreenshotB = LoadImage(Resources.QuickHideScreenshotB, "QuickHideScreenshotB");
            CursorImage = LoadImage(Resources.Cursor, "Cursor");
            CursorClickingImage = LoadImage(Resources.CursorClicking, "CursorClicking");
            UpdateCloseBtn();

            // Translate UI
            Program.TransformAllControl(this);
            this.TopMost = true;
            Localization.Translate(HeaderText);
            // The window title takes the header text only after Translate has run on it.
            this.Text = HeaderText.Text;

            // Body text
            DetailsText.Text = Localization.Translate(13, 5, "Fences can hide all of your desktop icons and Fences at once, leaving just your wallpaper.") + "\n\n" +
                Localization.Translate(13, 6, "Double-click on any blank space on your desktop to hide them.") + " " +
                Localization.Translate(13, 18, "Double-click again and they'll return.") + "\n\n" +
                Localization.Translate(13, 19, "To keep a Fence visible, right-click it and exclude it from quick-hide.");
            // Runs once the four translated sentences are joined, so it works on the final text.
            Localization.ShrinkTextToFit(DetailsText);

            // OK!
            Localization.Translate(OKBtnText);

            // Text colors from .ini file?
            var StyleIni = Path.Combine(Template.GetResourcesFolder(), "Style.ini");
            HeaderText.ForeColor = Utils.Ini_GetHexColor(StyleIni, "TextColor", "Header", HeaderText.ForeColor);
            DetailsText.ForeColor = Utils.Ini_GetHexColor(StyleIni, "TextColor", "Details", DetailsText.ForeColor);
            OKBtnText.ForeColor = Utils.Ini_GetHexColor(StyleIni, "TextColor", "OK", OKBtnText.ForeColor);

            // Start on screenshot A
            DrawFrame(false, 0);
            // The first tick, the first press of the double-click, comes after this still pause.
            AnimationTimer.Interval = InitalFramePauseLenght;
            AnimationTimer.Start();
        }

        // ---------------------------------------------------------------------------
        // Animation
        // ---------------------------------------------------------------------------
        private void AnimationTimer_Tick(object sender, EventArgs e)
        {
            Frame++;
            // Frames 1 to 4: odd frames are presses and even frames are releases, giving press,
            // release, press, release.
            if (Frame <= 4)
            {
                // Odd frames press the button, even frames release it
                DrawFrame(Frame % 2 == 1, 0);
                AnimationTimer.Interval = DoubleClickPauseLength;
            }
            else if (Frame < 4 + TransitionFrameCount)
            {
                // Example: Frame 7 gives Fade (7 - 4) / 10 = 0.3, with the next tick 10 ms later.
                DrawFrame(false, (double)(Frame - 4) / TransitionFrameCount);
                AnimationTimer.Interval = TransitionFrameSpeed;
            }
            else
            {
                // The other screenshot is now the still frame
                ShowingB = !ShowingB;
                // Back to the still frame; the next tick starts the double-click on the screenshot
                // that was just faded in.
                Frame = 0;
                DrawFrame(false, 0);
                AnimationTimer.Interval = InitalFramePauseLenght;
            }
        }
        private void DrawFrame(bool Clicking, double Fade)
        {
            // From is the current still screenshot and To the one being faded in; they swap roles
            // whenever ShowingB flips.
            Bitmap From = ShowingB ? ScreenshotB : ScreenshotA;
            Bitmap To = ShowingB ? ScreenshotA : ScreenshotB;
            Bitmap Pointer = Clicking ? CursorClickingImage : CursorImage;

            // A copy of From at its own size, so drawing never alters the stored screenshot.
            Bitmap Image = new Bitmap(From, From.Size);
            using (Graphics g = Graphics.FromImage(Image))
            {
                // Still frames and click frames have Fade 0 and show From alone; otherwise To is
                // laid over it through the matrix GetAlphaMatrix builds from Fade.
                if (Fade > 0)
                    g.DrawImage(To, new Rectangle(0, 0, To.Width, To.Height), 0, 0, To.Width, To.Height, GraphicsUnit.Pixel, GraphicsUtils.GetAlphaMatrix(Fade));
                // Drawn last, so the cursor sits above both screenshots, at PtCursorImage and at
                // its own size, on every frame.
                g.DrawImage(Pointer, new Rectangle(PtCursorImage.X, PtCursorImage.Y, Pointer.Width, Pointer.Height), 0, 0, Pointer.Width, Pointer.Height, GraphicsUnit.Pixel);
            }
            // The previous frame's bitmap is disposed only after the PictureBox holds the new one,
            // so it never shows a disposed image and only one frame bitmap stays alive.
            var OldImage = pictureBox1.Image;
            pictureBox1.Image = Image;
            if (OldImage != null)
                OldImage.Dispose();
        }

        // ---------------------------------------------------------------------------
        // OK button
        // ---------------------------------------------------------------------------
        private void OKBtn_MouseEnter(object sender, EventArgs e)
        {
            // Hover and leave swap between the two button images, loading the image afresh on each
            // event.
            OKBtn.BackgroundImage = LoadImage(Resources.Button1M, "Button1M");
        }
        private void OKBtn_MouseLeave(object sender, EventArgs e)
        {
            OKBtn.BackgroundImage = LoadImage(Resources.Button1D, "Button1D");
        }
        private void OKBtn_MouseClick(object sender, MouseEventArgs e)
        {
            // Both the drawn button and OKBtnReal close the window in the same way.
            this.Close();
        }
        private void OKBtnReal_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
