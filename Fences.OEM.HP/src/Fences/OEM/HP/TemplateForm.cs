/*
 * A borderless base window that fades in when shown, fades out before it closes, can be dragged by
 * its body, and carries a separate layered shadow window. The constructor loads theme images,
 * leaves Alpha at 0 so the form starts invisible, then creates the shadow and starts FadeIn,
 * except in the designer. Alpha is shared by both fade timers, and every tick copies the form's
 * opacity to the shadow. OnClosing cancels the first close request and runs FadeOut_Close, which
 * sets DidFadeOut so that its own final Close call goes through. Move, resize, visibility and
 * position messages all feed UpdateShadow and UpdateShadowZOrder.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using Fences.OEM.HP.Helpers;
using DesktopDockUI;
using DesktopDockUI.Helpers;
using Fences.OEM.HP.Properties;

namespace Fences.OEM.HP
{
    public partial class Template : System.Windows.Forms.Form
    {
        private ToolTip toolTip1 = new ToolTip();

        // Window messages that require the shadow to be updated
        private const int WM_ACTIVATE = 0x0006;
        private const int WM_WINDOWPOSCHANGING = 0x0046;
        private const int WM_WINDOWPOSCHANGED = 0x0047;

        // SetWindowPos flags
        private const uint SWP_NOSIZE = 0x0001;
        /// <summary>
        /// These flags are combined in UpdateShadowZOrder so that SetWindowPos ignores its zero
        /// position and size arguments and leaves activation alone. Only the z-order changes.
        /// </summary>
        private const uint SWP_NOMOVE = 0x0002;
        private const uint SWP_NOACTIVATE = 0x0010;
           
        // ---------------------------------------------------------------------------
        // Template general constructor
        // ---------------------------------------------------------------------------
        public Template()
        {
            InitializeComponent();

            // A Back.png in the theme folder replaces the built-in background. The built-in
            // resource is kept when the file is missing or fails to load.
            BackgroundImage = LoadImage(Resources.Back, "Back");

            // Try to load the transparency settings
            try
            {
                // In the designer the form is drawn fully opaque. At run time Alpha is still 0, so
                // the window is invisible until the FadeIn ticks raise it. Any exception while
                // enabling transparency is ignored.
                if (Program.IsInDesigner)
                    Alpha = 1;

                AllowTransparency = true;
                Opacity = Alpha;
            }
            catch { }

            // Allow for flicker-free drawing
            SetStyle(
                ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);

            // The shadow is created before the fade starts, so each fade tick can apply the same
            // opacity to it.
            if (!Program.IsInDesigner)
            {
                // Create the shadow
                this.CreateShadow();

                // Default appearance animation
                this.FadeIn();
            }

            // These 2 things don't make sense on this form, so turn them off
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            // Set X/Y pos for the close button
            var StyleIni = Path.Combine(Template.GetResourcesFolder(), "Style.ini");
            // Style.ini can move the close button. The designer position (737, 13) is passed as
            // the fallback for each coordinate.
            CloseBtn.Location = new Point(
                Utils.Ini_GetInt(StyleIni, "CloseButton", "x", CloseBtn.Location.X),
                Utils.Ini_GetInt(StyleIni, "CloseButton", "y", CloseBtn.Location.Y)
                );

            // Close button tooltip
            toolTip1.AutoPopDelay = 4000;
            // The tooltip appears after one second of hovering and hides after four. ShowAlways
            // lets it appear even while the form is not the active window.
            toolTip1.InitialDelay = 1000;
            toolTip1.ReshowDelay = 500;
            toolTip1.ShowAlways = true;
            toolTip1.SetToolTip(this.CloseBtn, Localization.Translate(2, 3, "Close"));

            // Update close button
            UpdateCloseBtn();
        }

        // ---------------------------------------------------------------------------
        // Updates the close button image (because it changes for mouseover)
        // ---------------------------------------------------------------------------
        protected void UpdateCloseBtn()
        {
            // Both images are loaded once and cached in fields, so hovering back and forth does
            // not reread the theme files. The call in the constructor also replaces the designer's
            // built-in image with the themed one.
            if (CloseImageA == null) CloseImageA = LoadImage(Resources.CloseBtnD,    "CloseBtnD");
            if (CloseImageB == null) CloseImageB = LoadImage(Resources.CloseBtnM,    "CloseBtnM");
            Bitmap Img = CloseImageA;
            if (CloseBtnMouseovered) Img = CloseImageB;
            // The image is reassigned only when the wanted bitmap differs from the current one.
            if (CloseBtn.Image != Img) CloseBtn.Image = Img;
        }

        // ---------------------------------------------------------------------------
        // Animates the opacity to 1
        // ---------------------------------------------------------------------------
        public void FadeIn()
        {
            // Each call creates its own timer, which adds 0.1 every 10 ms. The clamp is what makes
            // the stop test exact: ten additions of 0.1 leave 0.9999999999999999, and the eleventh
            // addition is clamped to exactly 1.
            Timer FadeTimer = new Timer();
            FadeTimer.Interval = 10;
            FadeTimer.Tick += (a, e) =>
            {
                double NewOpacity = Alpha + 0.1; Alpha = Math.Min(1, Math.Max(0, NewOpacity));
                try
                {
                    Opacity = Alpha;
                    if (Shadow != null) Shadow.SetOpacity(Opacity);
                }
                catch { }

                if (Alpha == 1 || Alpha == 0)
                    FadeTimer.Stop();
            };
            FadeTimer.Start();
        }

        // ---------------------------------------------------------------------------
        // Animates the opacity to 0
        // ---------------------------------------------------------------------------
        protected override void OnClosing(CancelEventArgs e)
        {
            // The first close request is cancelled and turned into a fade. When the fade ends, it
            // calls Close again with DidFadeOut set, so that call reaches base.OnClosing and the
            // window really closes.
            if (!DidFadeOut) {
                e.Cancel = true;
                FadeOut_Close();
            } else
                base.OnClosing(e);
        }
        /// <summary>
        /// Opacity drops by 0.1 every 10 ms from the current Alpha. Clamping at 0 guarantees the
        /// stop test is reached even when repeated subtraction leaves a tiny remainder. At 0 the
        /// timer stops and Close runs through OnClosing a second time.
        /// </summary>
        public void FadeOut_Close()
        {
            // Don't do this again...
            DidFadeOut = true;

            // Animate
            Timer FadeTimer = new Timer();
            FadeTimer.Interval = 10;
            FadeTimer.Tick += (a, e) =>
            {
                double NewOpacity = Alpha - 0.1; Alpha = Math.Min(1, Math.Max(0, NewOpacity));
                try
                {
                    Opacity = Alpha;
                    if (Shadow != null) Shadow.SetOpacity(Opacity);
                }
                catch { }

                if (Alpha == 1 || Alpha == 0) {
                    FadeTimer.Stop();
                    Close();
                }
            };
            FadeTimer.Start();
        }

        // ---------------------------------------------------------------------------
        // CreateShadow
        // Adds a shadow to your form!
        // ---------------------------------------------------------------------------
        private void CreateShadow()
        {
            // Calling this again has no effect, so only one shadow window ever exists per form.
            if (Shadow != null) return;

            // The shadow starts at the form's own bounds and at the form's current opacity, which
            // is 0 at startup. UpdateShadow later enlarges it and moves it into place.
            Shadow = new LayeredForm();
            Shadow.MoveOnNextRedraw(Location.X, Location.Y);
            Shadow.ResizeOnNextRedraw(Width, Height);
            Shadow.SetOpacity(base.Opacity);
            Shadow.SetVisible(base.Visible);
            this.Move += (a, e) => { UpdateShadow(); };
            this.SizeChanged += (a, e) => { UpdateShadow(); };
            // The shadow is shown and hidden together with the form. When the form becomes
            // visible, the shadow bounds are recomputed and redrawn.
            this.VisibleChanged += (a, e) =>
            {
                Shadow.SetVisible(base.Visible);
                if (base.Visible)
                {
                    UpdateShadow();
                    Shadow.Redraw();
                }
            };

            // Keep shadow behind parent
            this.GotFocus += (a, e) => { UpdateShadowZOrder(); };

            // Paint wizard shadow
            this.Shadow.Paint += Shadow_OnPaint;

            // Update shadow
            Shadow.Redraw();
        }
        /// <summary>
        /// The shadow is the form's bounds grown by 5 px left and top, 7 px right and 8 px bottom.
        /// For example, a 758x342 form at (100,100) gives a 770x355 shadow at (95,95). Unchanged
        /// bounds are skipped. A pure move uses MoveNow without repainting. A size change queues
        /// the new position and size and redraws.
        /// </summary>
        public void UpdateShadow()
        {
            if (Shadow == null || Shadow.BaseForm.IsDisposed || this.IsDisposed) return;

            // Calculate the new bounds for the shadow
            Rectangle NewShadowBounds = Bounds;
            NewShadowBounds.Y -= 5; NewShadowBounds.Height += 5;        // Shadow space above and below form
            NewShadowBounds.Height += 8;   // Extra space for the close button(?)
            NewShadowBounds.X -= 5; NewShadowBounds.Width += 5;         // Shadow space left and right of the form
            NewShadowBounds.Width += 7;    // Extra space for the close button(?)

            // Update?
            if (ShadowBounds == NewShadowBounds) return;

            // Changed position?
            if (NewShadowBounds.Size == ShadowBounds.Size)
            {
                Shadow.MoveNow(NewShadowBounds.X, NewShadowBounds.Y);
            }
            else
            {
                Shadow.MoveOnNextRedraw(NewShadowBounds.X, NewShadowBounds.Y);
                Shadow.ResizeOnNextRedraw(NewShadowBounds.Width, NewShadowBounds.Height);
                Shadow.Redraw();
            }

            ShadowBounds = NewShadowBounds;
        }
        public void UpdateShadowZOrder()
        {
            if (Shadow == null || Shadow.BaseForm.IsDisposed || this.IsDisposed) return;
            // Passing this form's handle as the insert-after window places the shadow directly
            // beneath the form in the z-order.
            DesktopDockUI.Win32.SetWindowPos(Shadow.BaseForm.Handle, Handle, 0, 0, 0, 0, SWP_NOMOVE | SWP_NOACTIVATE | SWP_NOSIZE);
        }
        /// <summary>
        /// The shadow is drawn as a frame from eight pieces: 14 px corners, plus edges stretched
        /// from the middle 10 px strip of their source images. No centre piece is drawn, so the
        /// cleared interior stays transparent. For a 770x355 area, the top edge spans 742 px and
        /// the side edges 327 px. Areas under 100 px in either direction are only cleared, which
        /// also keeps the edge widths from going negative.
        /// </summary>
        private void Shadow_OnPaint(object sender, PaintEventArgs e)
        {
            e.Graphics.Clear(Color.FromArgb(0, 0, 0, 0));
            var ClipR = e.ClipRectangle;
            int ClipW = ClipR.Width, ClipH = ClipR.Height;
            if (e.ClipRectangle.Width < 100 || e.ClipRectangle.Height < 100) return;

            int SIZE = 14;

            e.Graphics.DrawImage(Resources.Shadow1, new Rectangle(0, 0, SIZE, SIZE), 0, 0, SIZE, SIZE, GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.Shadow2, new Rectangle(SIZE, 0, ClipW - SIZE * 2, SIZE), 2, 0, SIZE - 4, SIZE, GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.Shadow3, new Rectangle(ClipW - SIZE, 0, SIZE, SIZE), 0, 0, SIZE, SIZE, GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.Shadow4, new Rectangle(0, SIZE, SIZE, ClipH - SIZE * 2), 0, 2, SIZE, SIZE - 4, GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.Shadow6, new Rectangle(ClipW - SIZE, SIZE, SIZE, ClipH - SIZE * 2), 0, 2, SIZE, SIZE - 4, GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.Shadow7, new Rectangle(0, ClipH - SIZE, SIZE, SIZE), 0, 0, SIZE, SIZE, GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.Shadow8, new Rectangle(SIZE, ClipH - SIZE, ClipW - SIZE * 2, SIZE), 2, 0, SIZE - 4, SIZE, GraphicsUnit.Pixel);
            e.Graphics.DrawImage(Resources.Shadow9, new Rectangle(ClipW - SIZE, ClipH - SIZE, SIZE, SIZE), 0, 0, SIZE, SIZE, GraphicsUnit.Pixel);
        }

        // ---------------------------------------------------------------------------
        // WndProc
        // This is what delivers windows messages to the window.
        // Here we can intercept them to turn them off, and we can also get notified when the window
        // is moved, resized, etc.
        // ---------------------------------------------------------------------------
        protected override void WndProc(ref Message m)
        {
            // Update shadow?
            switch (m.Msg)
            {
                // The z-order is fixed before the default handling and the bounds are resynced
                // after it. These messages return here, so base.WndProc runs once for them.
                case WM_WINDOWPOSCHANGED:
                case WM_WINDOWPOSCHANGING:
                case WM_ACTIVATE:
                    UpdateShadowZOrder();
                    base.WndProc(ref m);
                    UpdateShadow();
                    return;
            }

            // ---------------------------------
            // Pass message onto the built-in handler for processing
            // ---------------------------------

            base.WndProc(ref m);
        }

        // ---------------------------------------------------------------------------
        // CreateParams
        // This value contains the parameters used to create the window.
        // ---------------------------------------------------------------------------
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cParams = base.CreateParams;

                // Return CreateParams
                return cParams;
            }
        }

        // ---------------------------------------------------------------------------
        // UI dragging
        // ---------------------------------------------------------------------------
        private void StartDragMove()
        {
            // Start dragging window
            Dragging = true;
            // Capture keeps mouse moves coming to the form even when a fast drag leaves its area.
            // Both positions are in screen coordinates, so the offset does not shift as the window
            // moves.
            Capture = true;
            DraggingStartCursorPos = Control.MousePosition;
            DraggingStartWindowPos = Location;
        }
        private void Template_MouseMove(object sender, MouseEventArgs e)
        {
            if (!Dragging) return;
            // If the left button is no longer held, the drag ends instead of moving the window.
            // Example: a drag started with the cursor at (500,300) and the window at (100,100),
            // with the cursor now at (520,310), moves the window to (120,110).
            if ((e.Button & MouseButtons.Left) != MouseButtons.Left) { Template_MouseUp(sender, e); return; }

            // Move window to new position
            Point NewPos = new Point(DraggingStartWindowPos.X + (Control.MousePosition.X - DraggingStartCursorPos.X),
                                     DraggingStartWindowPos.Y + (Control.MousePosition.Y - DraggingStartCursorPos.Y));
            this.Location = NewPos;

            // Update shadow position
            UpdateShadow();
        }
        private void Template_MouseUp(object sender, MouseEventArgs e)
        {
            if (!Dragging) return;

            // Stop dragging window
            Dragging = false;
            Capture = false;
        }
        /// <summary>
        /// Any mouse button starts a drag, but the first move without the left button held ends it
        /// again.
        /// </summary>
        private void Template_MouseDown(object sender, MouseEventArgs e)
        {
            StartDragMove();
        }

        // Close button!
        private void CloseBtn_MouseEnter(object sender, EventArgs e)
        {
            CloseBtnMouseovered = true;
            UpdateCloseBtn();
        }
        private void CloseBtn_MouseLeave(object sender, EventArgs e)
        {
            CloseBtnMouseovered = false;
            UpdateCloseBtn();
        }
        private void CloseBtn_MouseClick(object sender, MouseEventArgs e)
        {
            // Close goes through OnClosing, so the window fades out first.
            this.Close();
        }
    }
}
