/*
 * Settings panel with two clickable colour spectra, an opacity slider, a font link and a live
 * preview of a fence. Every value is read and written through the private properties at the end of
 * the class. These send each value to the all-fences settings when FenceID is -1, and to
 * PerFenceSettings[FenceID] otherwise. Each user change goes through Changed: the desktop is
 * updated first, then the preview is redrawn, then SettingChanged is raised. UpdateFromSettings
 * works the other way, copying stored values into the controls. The Updating flag keeps that copy
 * from being written back as a user change.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using DesktopDockUI.Helpers;
using DesktopDockUI.NewUI.Panels.CustomizePane;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// Background colour, text colour, opacity and label font of all fences (FenceID -1) or of one
    /// fence (its own values in the Skinning key). Every change is written at once, posted to the
    /// desktop and reported through SettingChanged.
    /// </summary>
    public class EffectsColorPicker : UserControl
    {
        /// <summary>
        /// Raised after every user change and after ResetToDefault, once the new value has been
        /// stored and posted.
        /// </summary>
        public event EventHandler SettingChanged;

        public LinkLabel ChangeLabelFont = new LinkLabel();
        public Label HelpIconOpacity = new Label();

        private PictureBox BackgroundSpectrum = new PictureBox();
        private PictureBox TextSpectrum = new PictureBox();
        private TrackBar Opacity = new TrackBar();
        private PictureBox Preview = new PictureBox();
        private ToolTip Tips = new ToolTip();

        /// <summary>
        /// True while UpdateFromSettings sets the slider, so Opacity_ValueChanged ignores that
        /// change.
        /// </summary>
        private bool Updating = false;

        private int _FenceID = -1;
        /// <summary>
        /// -1 selects the all-fences values; any other value is used as a key into
        /// Settings.PerFenceSettings. Setting it reloads the slider and preview for that target.
        /// </summary>
        public int FenceID
        {
            get { return _FenceID; }
            set
            {
                _FenceID = value;
                UpdateFromSettings();
            }
        }

        public EffectsColorPicker()
        {
            TableLayoutPanel Table = new TableLayoutPanel();
            Table.AutoSize = true;
            Table.ColumnCount = 3;
            Table.Location = new Point(0, 0);

            // Sizes are in the 192 DPI units of the page that holds this picker, which scales them.
            foreach (PictureBox P in new PictureBox[] { BackgroundSpectrum, TextSpectrum })
            {
                // The handler is attached before the size is set on the next line, so the first
                // bitmap is drawn by that assignment. Every later resize draws a new spectrum at
                // the new size.
                P.SizeChanged += delegate { P.Image = DrawSpectrum(P.Width, P.Height); };
                P.Size = new Size(544, 144);
                P.Cursor = Cursors.Cross;
                P.Margin = new Padding(6, 6, 6, 24);
                P.MouseDown += Spectrum_Mouse;
                // Handling MouseMove as well as MouseDown lets a left-button drag pick colours
                // continuously.
                P.MouseMove += Spectrum_Mouse;
            }

            Opacity.Minimum = 0;
            // The slider works in alpha units: 0 is fully transparent and 255 fully opaque.
            Opacity.Maximum = 255;
            Opacity.TickFrequency = 32;
            Opacity.Width = 544;
            Opacity.ValueChanged += Opacity_ValueChanged;

            HelpIconOpacity.Text = "?";
            HelpIconOpacity.AutoSize = true;
            HelpIconOpacity.ForeColor = Color.FromArgb(0, 102, 204);
            HelpIconOpacity.Cursor = Cursors.Help;
            Tips.SetToolTip(HelpIconOpacity, Localization.NSLocalizedString("Lower opacity lets more of your wallpaper show through the fence background."));

            ChangeLabelFont.Text = Localization.NSLocalizedString("Change label font...");
            ChangeLabelFont.AutoSize = true;
            ChangeLabelFont.LinkBehavior = LinkBehavior.HoverUnderline;
            ChangeLabelFont.LinkColor = Color.FromArgb(0, 102, 204);
            ChangeLabelFont.LinkClicked += ChangeLabelFont_LinkClicked;

            Preview.Size = new Size(600, 400);
            Preview.Margin = new Padding(48, 6, 6, 6);
            Preview.Paint += Preview_Paint;

            Table.Controls.Add(new Label() { Text = Localization.NSLocalizedString("Background color"), AutoSize = true }, 0, 0);
            Table.Controls.Add(BackgroundSpectrum, 0, 1);
            Table.Controls.Add(new Label() { Text = Localization.NSLocalizedString("Text color"), AutoSize = true }, 0, 2);
            Table.Controls.Add(TextSpectrum, 0, 3);
            Table.Controls.Add(new Label() { Text = Localization.NSLocalizedString("Background opacity"), AutoSize = true }, 0, 4);
            Table.Controls.Add(Opacity, 0, 5);
            Table.Controls.Add(HelpIconOpacity, 1, 5);
            Table.Controls.Add(ChangeLabelFont, 0, 6);
            Table.Controls.Add(Preview, 2, 1);
            Table.SetRowSpan(Preview, 5);
            Controls.Add(Table);

            // Loads the all-fences values, because FenceID starts at -1.
            UpdateFromSettings();
        }

        /// <summary>
        /// Hue runs left to right; the top half fades from white to the full colour and the bottom
        /// half from the full colour to black. The last 16 columns are a white-to-black strip.
        /// </summary>
        private static Bitmap DrawSpectrum(int Width, int Height)
        {
            Bitmap b = new Bitmap(Width, Height);
            for (int x = 0; x < Width; x++)
                for (int y = 0; y < Height; y++)
                    b.SetPixel(x, y, SpectrumColor(x, y, Width, Height));
            return b;
        }

        private static Color SpectrumColor(int x, int y, int Width, int Height)
        {
            // Clamping makes a drag past the edge pick the nearest edge colour, not an
            // out-of-range value.
            x = Math.Max(0, Math.Min(Width - 1, x));
            y = Math.Max(0, Math.Min(Height - 1, y));
            int Half = Height / 2;
            if (x >= Width - 16)
            {
                // Example with Height 144: y = 0 gives 255 (white), and y = 143 gives 255 -
                // 143*255/143 = 0 (black).
                int Gray = 255 - y * 255 / (Height - 1);
                return Color.FromArgb(Gray, Gray, Gray);
            }
            // The hue runs from 0 at column 0 to 255 at column Width - 17, the last column before
            // the grey strip. Example with Width 544: x = 527 gives 255.
            float Hue = x * 255f / (Width - 17);
            if (y < Half)
                return HSBColor.FromHSB(new HSBColor(Hue, y * 255f / Half, 255));
            // Brightness falls from 255 at the middle row. Example with Height 144 (Half 72): y =
            // 143 gives 255 - 71*255/72, about 3, which is near black.
            return HSBColor.FromHSB(new HSBColor(Hue, 255, 255 - (y - Half) * 255f / (Height - Half)));
        }

        public void UpdateFromSettings()
        {
            Updating = true;
            // Converts the 0-1 fraction to the slider's range. Example: 0.5 * 255 = 127.5, and
            // Math.Round rounds it to even, giving 128.
            Opacity.Value = (int)Math.Round(Visibility * 255);
            Updating = false;
            InvalidatePreview();
        }

        public void InvalidatePreview()
        {
            Preview.Invalidate();
        }

        /// <summary>
        /// All fences go back to white text on black at the default opacity in Segoe UI 18; one
        /// fence drops its own values and follows the all-fences values again.
        /// </summary>
        public void ResetToDefault()
        {
            // The all-fences branch writes fixed defaults. The per-fence branch asks that fence's
            // settings to reset and does not touch the shared values.
            if (FenceID == -1)
            {
                Settings.TextColor = Color.White;
                Settings.Color = Color.Black;
                Settings.Visibility = Settings.VisibilityDefault;
                Settings.FontName = "Segoe UI";
                Settings.FontSize = 18.0;
                Settings.FontWeight = 400;
                Settings.FontItalics = 0;
            }
            else
                Settings.PerFenceSettings[FenceID].Reset();
            // Changed comes first so the desktop and listeners get the reset values.
            // UpdateFromSettings then moves the slider without posting again.
            Changed();
            UpdateFromSettings();
        }

        private void Changed()
        {
            // Posts the whole current settings to the desktop before listeners hear of the change.
            Settings.UpdateDesktop_Post();
            InvalidatePreview();
            if (SettingChanged != null)
                SettingChanged(this, new EventArgs());
        }

        private void Spectrum_Mouse(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left)
                return;
            PictureBox P = (PictureBox)sender;
            Color C = SpectrumColor(e.X, e.Y, P.Width, P.Height);
            // Uses sender to decide which setting gets the colour under the pointer, computed the
            // same way the bitmap was drawn.
            if (P == BackgroundSpectrum)
                BackgroundColor = C;
            else
                TextColor = C;
            Changed();
        }

        private void Opacity_ValueChanged(object sender, EventArgs e)
        {
            if (Updating)
                return;
            // The round trip is not exact. Example: slider 128 stores 128/255 ≈ 0.502, which reads
            // back as 128.
            Visibility = Opacity.Value / 255.0;
            Changed();
        }

        private void ChangeLabelFont_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FontDialogNative Dlg = new FontDialogNative();
            Dlg.FontName = FontName;
            Dlg.FontSize = FontSize;
            Dlg.FontWeight = FontWeight;
            Dlg.FontItalics = FontItalics;
            // The dialog may apply several choices before it closes; each one is written at once.
            Dlg.Apply += delegate(object a, EventArgs b)
            {
                FontName = Dlg.FontName;
                FontSize = Dlg.FontSize;
                FontWeight = Dlg.FontWeight;
                FontItalics = Dlg.FontItalics;
                Changed();
            };
            // Passing the containing form as owner keeps the font dialog modal to it.
            Dlg.ShowDialog(FindForm());
        }

        private void Preview_Paint(object sender, PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            Rectangle All = Preview.ClientRectangle;
            using (LinearGradientBrush Wallpaper = new LinearGradientBrush(All, Color.FromArgb(30, 90, 160), Color.FromArgb(120, 180, 220), 45f))
                g.FillRectangle(Wallpaper, All);

            // The preview fence is inset proportionally. Example: a 600x400 preview gives a
            // rectangle at (75, 66), 450 wide and 266 tall.
            Rectangle Fence = new Rectangle(All.Width / 8, All.Height / 6, All.Width * 3 / 4, All.Height * 2 / 3);
            using (GraphicsPath Path = GraphicsHelp.CreateRoundedRectanglePath(Fence, 6))
            using (SolidBrush Back = new SolidBrush(Color.FromArgb((int)Math.Round(Visibility * 255), BackgroundColor)))
                g.FillPath(Back, Path);

            // A weight of 600 or more draws bold. Any non-zero FontItalics value draws italic.
            FontStyle Style = (FontWeight >= 600 ? FontStyle.Bold : FontStyle.Regular) | (FontItalics != 0 ? FontStyle.Italic : FontStyle.Regular);
            // The preview text is drawn at three quarters of FontSize, in pixels, and never below
            // 6. Example: 18 gives 13.5 pixels.
            using (Font F = new Font(FontName, (float)Math.Max(6, FontSize * 0.75), Style, GraphicsUnit.Pixel))
            using (SolidBrush Text = new SolidBrush(TextColor))
            {
                StringFormat Centered = new StringFormat() { Alignment = StringAlignment.Center };
                // The title is centred across the fence, 6 pixels below its top edge.
                g.DrawString(Localization.NSLocalizedString("Fence title"), F, Text, new RectangleF(Fence.X, Fence.Y + 6, Fence.Width, F.Height + 4), Centered);
            }
        }

        #region Values of all fences or of FenceID

        /// <summary>
        /// Each getter and setter checks FenceID at the moment it is called. Changing FenceID
        /// therefore redirects every later read and write without copying any values.
        /// </summary>
        private Color BackgroundColor
        {
            get { return FenceID == -1 ? Settings.Color : Settings.PerFenceSettings[FenceID].Color; }
            set { if (FenceID == -1) Settings.Color = value; else Settings.PerFenceSettings[FenceID].Color = value; }
        }

        private Color TextColor
        {
            get { return FenceID == -1 ? Settings.TextColor : Settings.PerFenceSettings[FenceID].TextColor; }
            set { if (FenceID == -1) Settings.TextColor = value; else Settings.PerFenceSettings[FenceID].TextColor = value; }
        }

        private double Visibility
        {
            get { return FenceID == -1 ? Settings.Visibility : Settings.PerFenceSettings[FenceID].Visibility; }
            set { if (FenceID == -1) Settings.Visibility = value; else Settings.PerFenceSettings[FenceID].Visibility = value; }
        }

        private string FontName
        {
            get { return FenceID == -1 ? Settings.FontName : Settings.PerFenceSettings[FenceID].FontName; }
            set { if (FenceID == -1) Settings.FontName = value; else Settings.PerFenceSettings[FenceID].FontName = value; }
        }

        private double FontSize
        {
            get { return FenceID == -1 ? Settings.FontSize : Settings.PerFenceSettings[FenceID].FontSize; }
            set { if (FenceID == -1) Settings.FontSize = value; else Settings.PerFenceSettings[FenceID].FontSize = value; }
        }

        private int FontWeight
        {
            get { return FenceID == -1 ? Settings.FontWeight : Settings.PerFenceSettings[FenceID].FontWeight; }
            set { if (FenceID == -1) Settings.FontWeight = value; else Settings.PerFenceSettings[FenceID].FontWeight = value; }
        }

        private int FontItalics
        {
            get { return FenceID == -1 ? Settings.FontItalics : Settings.PerFenceSettings[FenceID].FontItalics; }
            set { if (FenceID == -1) Settings.FontItalics = value; else Settings.PerFenceSettings[FenceID].FontItalics = value; }
        }

        #endregion
    }
}
