/*
 * A promotional pane that sends the user to web pages and records whether they declined or clicked
 * through. Two static helpers start the default browser on a product or purchase page with a
 * reference code, and show a message box if that fails. The feature pictures and the visit button
 * call these helpers with a prefix that differs per source plus the dotted-free version. The two
 * buttons then write Settings.NoThanksToPromo and close the hosting form. Mouse handlers on the
 * pane and most child controls share drag state that moves the parent control. A Paint handler
 * draws a one-pixel border.
 */
#region Imports

using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion

namespace DesktopDockUI.Dialogs.Panes {
    /// <summary>
    /// Represents a pane for promoting Fences Pro
    /// </summary>
    public class FencesProPanePromo : BasePane {
        /// <summary>
        /// Opens the product page with RefID appended to the query as given, without escaping. If
        /// the browser cannot be launched, the plain address is shown in a message box instead.
        /// </summary>
        public static void OpenProductPage(string RefID) {
            // With a URL string, Process.Start hands the address to the shell to open. Any
            // exception it throws is swallowed by the bare catch. The message box then has no
            // owner window, because the method is static.
            try {
                Process.Start("http://www.vendor.example/products/fencespro/default.asp?ref=" + RefID);
            }
            catch {
                MessageBox.Show
                    (
                        null,
                        "There was a problem opening your internet browser.\n\n" +
                        "Please visit \"http://www.vendor.example/products/fencespro/\" for more information about Fences Pro!",
                        "Fences",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk
                    );
            }
        }

        /// <summary>
        /// Same fallback as OpenProductPage, but opens the purchase page.
        /// </summary>
        public static void OpenPurchasePage(string RefID) {
            // Callers in this class pass a short prefix followed by
            // FencesVersion.VersionBase_NoDots, so the query tells the click sources apart.
            try {
                Process.Start("http://www.vendor.example/products/fencespro/purchase.asp?ref=" + RefID);
            }
            catch {
                MessageBox.Show
                    (
                        null,
                        "There was a problem opening your internet browser.\n\n" +
                        "Please visit \"http://www.vendor.example/products/fencespro/\" for more information about Fences Pro!",
                        "Fences",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Asterisk
                    );
            }
        }

        private void NoThanks_MouseDown(object sender, MouseEventArgs e) {
            // Only "Yes" stores the decline. "No" leaves the setting unchanged, and the pane
            // closes either way.
            if
                (
                    MessageBox.Show
                        (
                            this,
                            "Are you sure you don't want to learn more about Fences Pro?\n\n" +
                            "If you choose 'no', you'll be reminded at another time.\n" +
                            "If you choose 'yes', you won't be bothered again.",
                            "Learn about Fences Pro",
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Asterisk
                        ) == DialogResult.Yes
                ) {
                // Declining stores 1, while VisitWebsiteLink_MouseDown stores 2, so the two
                // outcomes stay distinguishable in the same setting.
                Settings.NoThanksToPromo = 1;
            }

            // Closes the form that contains the pane rather than hiding the pane itself.
            ParentForm.Close();
        }

        private void VisitWebsiteLink_MouseDown(object sender, MouseEventArgs e) {
            // The click-through is recorded before the browser is launched, so it is saved even if
            // the launch fails.
            Settings.NoThanksToPromo = 2;

            // For a VersionBase_NoDots of 123, the reference passed is fd_vw123.
            OpenPurchasePage("fd_vw" + FencesVersion.VersionBase_NoDots);
            ParentForm.Close();
        }

        private void NoThanks_MouseEnter(object sender, EventArgs e) {
            // ProLink4M is shown only while hovering, and MouseLeave restores ProLink4, the same
            // image InitializeComponent assigns.
            NoThanks.Image = Properties.Resources.ProLink4M;
        }

        private void NoThanks_MouseLeave(object sender, EventArgs e) {
            NoThanks.Image = Properties.Resources.ProLink4;
        }

        private void VisitWebsiteLink_MouseEnter(object sender, EventArgs e) {
        }

        private void VisitWebsiteLink_MouseLeave(object sender, EventArgs e) {
        }

        /// <summary>
        /// The feature pictures open the product page rather than the purchase page, using the
        /// prefixes fd_ft1 and fd_ft2.
        /// </summary>
        private void Feature1Pic_Click(object sender, EventArgs e) {
            OpenProductPage("fd_ft1" + FencesVersion.VersionBase_NoDots);
        }

        private void Feature2Pic_Click(object sender, EventArgs e) {
            OpenProductPage("fd_ft2" + FencesVersion.VersionBase_NoDots);
        }

        private void FencesProPanePromo_Paint(object sender, PaintEventArgs e) {
            Rectangle tmpRect = this.ClientRectangle;
            // DrawRectangle covers Width+1 by Height+1 pixels. Shrinking by one keeps the right
            // and bottom edges inside the client area, for example columns 0..520 on a
            // 521-pixel-wide pane.
            tmpRect.Width -= 1;
            tmpRect.Height -= 1;

            e.Graphics.DrawRectangle(Pens.Black, tmpRect);
        }

        #region Dragging functionality

        /// <summary>
        /// MouseDown takes both snapshots in screen coordinates. MouseMove adds the mouse's
        /// movement since then to ParentAtStart. IsDragging gates MouseMove so that plain hovering
        /// moves nothing.
        /// </summary>
        private Point MouseAtStart;
        private Point ParentAtStart;
        private bool IsDragging = false;

        private void FencesProPanePromo_MouseDown(object sender, MouseEventArgs e) {
            // Capture sends later moves to this pane, including drags that start on the child
            // labels wired to this handler.
            this.Capture = true;
            this.IsDragging = true;

            // Screen coordinates are used because moving the parent would shift the
            // control-relative ones.
            MouseAtStart = Control.MousePosition;
            // A drag requires the pane to have a Parent, since its location is read here and
            // written on every move.
            ParentAtStart = this.Parent.Location;
        }

        private void FencesProPanePromo_MouseMove(object sender, MouseEventArgs e) {
            if (!this.IsDragging) return; // No dragging to do! :-)

            // Ends the drag if the left button was released without a MouseUp reaching the pane.
            if ((e.Button & System.Windows.Forms.MouseButtons.Left) != System.Windows.Forms.MouseButtons.Left) {
                this.IsDragging = false;
                try {
                    // Releasing capture sits in a try with an empty catch, so the drag ends even
                    // if that call throws.
                    if (this.Capture) {
                        this.Capture = false;
                    }
                }
                catch {
                }
                return;
            }

            // The parent form moves by the mouse's screen offset. For example, mouse
            // (500,300)→(530,290) with the parent at (100,100) gives (130,90).
            this.Parent.Location = new System.Drawing.Point(
                ParentAtStart.X + (Control.MousePosition.X - MouseAtStart.X),
                ParentAtStart.Y + (Control.MousePosition.Y - MouseAtStart.Y)
            );
        }

        private void FencesProPanePromo_MouseUp(object sender, MouseEventArgs e) {
            // Because capture was taken on MouseDown, the button release arrives here even when
            // the press began on a child label.
            if (this.Capture) {
                this.Capture = false;
            }
            this.IsDragging = false;
        }


        #endregion

        public FencesProPanePromo() {
            InitializeComponent();

            // Double buffering avoids flicker when the background image is repainted during a
            // drag.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Every label, the three thin panels, panel1, panel2 and the pane itself route MouseDown
        /// to the drag handler. The picture boxes have their own handlers instead, so pressing them
        /// starts no drag. Layout stays suspended and each PictureBox stays in BeginInit until the
        /// matching ResumeLayout and EndInit calls near the end.
        /// </summary>
        private void InitializeComponent() {
            this.label12 = new Label();
            this.panel1 = new Panel();
            this.Feature2Pic = new PictureBox();
            this.Feature1Pic = new PictureBox();
            this.label2 = new Label();
            this.label14 = new Label();
            this.label13 = new Label();
            this.label11 = new Label();
            this.label1 = new Label();
            this.label10 = new Label();
            this.label3 = new Label();
            this.label9 = new Label();
            this.label5 = new Label();
            this.label8 = new Label();
            this.label6 = new Label();
            this.label15 = new Label();
            this.label7 = new Label();
            this.label4 = new Label();
            this.linkLabel1 = new LinkLabel();
            this.NoThanks = new PictureBox();
            this.VisitWebsiteLink = new PictureBox();
            this.panel2 = new Panel();
            this.panel4 = new Panel();
            this.label16 = new Label();
            this.panel3 = new Panel();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Feature2Pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Feature1Pic)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoThanks)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.VisitWebsiteLink)).BeginInit();
            this.SuspendLayout();
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.BackColor = Color.Transparent;
            this.label12.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label12.ForeColor = Color.Black;
            this.label12.Location = new Point(21, 76);
            this.label12.Name = "label12";
            this.label12.Size = new Size(145, 22);
            this.label12.TabIndex = 28;
            this.label12.Text = "Available Pro Features";
            this.label12.UseCompatibleTextRendering = true;
            this.label12.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // panel1
            // 
            this.panel1.BackColor = Color.White;
            this.panel1.Controls.Add(this.Feature2Pic);
            this.panel1.Controls.Add(this.Feature1Pic);
            this.panel1.ForeColor = Color.Black;
            this.panel1.Location = new Point(13, 155);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(493, 223);
            this.panel1.TabIndex = 32;
            this.panel1.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // Feature2Pic
            // 
            this.Feature2Pic.BackColor = Color.Transparent;
            this.Feature2Pic.Cursor = Cursors.Hand;
            this.Feature2Pic.Image = Properties.Resources.ProFeature2;
            this.Feature2Pic.Location = new Point(265, 6);
            this.Feature2Pic.Name = "Feature2Pic";
            this.Feature2Pic.Size = new Size(220, 213);
            this.Feature2Pic.SizeMode = PictureBoxSizeMode.AutoSize;
            this.Feature2Pic.TabIndex = 0;
            this.Feature2Pic.TabStop = false;
            this.Feature2Pic.Click += new EventHandler(this.Feature2Pic_Click);
            // 
            // Feature1Pic
            // 
            this.Feature1Pic.BackColor = Color.Transparent;
            this.Feature1Pic.Cursor = Cursors.Hand;
            this.Feature1Pic.Image = Properties.Resources.ProFeature1;
            this.Feature1Pic.Location = new Point(10, 6);
            this.Feature1Pic.Name = "Feature1Pic";
            this.Feature1Pic.Size = new Size(220, 213);
            this.Feature1Pic.SizeMode = PictureBoxSizeMode.AutoSize;
            this.Feature1Pic.TabIndex = 0;
            this.Feature1Pic.TabStop = false;
            this.Feature1Pic.Click += new EventHandler(this.Feature1Pic_Click);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = Color.Transparent;
            this.label2.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = Color.Black;
            this.label2.Location = new Point(33, 96);
            this.label2.Name = "label2";
            this.label2.Size = new Size(44, 21);
            this.label2.TabIndex = 26;
            this.label2.Text = "Sorting";
            this.label2.UseCompatibleTextRendering = true;
            this.label2.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.BackColor = Color.Transparent;
            this.label14.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label14.ForeColor = Color.Black;
            this.label14.Location = new Point(33, 115);
            this.label14.Name = "label14";
            this.label14.Size = new Size(124, 21);
            this.label14.TabIndex = 31;
            this.label14.Text = "Automatic-organizing";
            this.label14.UseCompatibleTextRendering = true;
            this.label14.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.BackColor = Color.Transparent;
            this.label13.Font = new Font("Segoe UI", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label13.ForeColor = Color.Black;
            this.label13.Location = new Point(275, 76);
            this.label13.Name = "label13";
            this.label13.Size = new Size(127, 22);
            this.label13.TabIndex = 30;
            this.label13.Text = "More Coming Soon";
            this.label13.UseCompatibleTextRendering = true;
            this.label13.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.BackColor = Color.Transparent;
            this.label11.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.label11.ForeColor = Color.Black;
            this.label11.Location = new Point(21, 137);
            this.label11.Name = "label11";
            this.label11.Size = new Size(11, 20);
            this.label11.TabIndex = 27;
            this.label11.Text = "\u009F";
            this.label11.UseCompatibleTextRendering = true;
            this.label11.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = Color.Transparent;
            this.label1.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = Color.Black;
            this.label1.Location = new Point(288, 134);
            this.label1.Name = "label1";
            this.label1.Size = new Size(182, 21);
            this.label1.TabIndex = 18;
            this.label1.Text = "Skinning && added customization";
            this.label1.UseCompatibleTextRendering = true;
            this.label1.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.BackColor = Color.Transparent;
            this.label10.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.label10.ForeColor = Color.Black;
            this.label10.Location = new Point(276, 118);
            this.label10.Name = "label10";
            this.label10.Size = new Size(11, 20);
            this.label10.TabIndex = 20;
            this.label10.Text = "\u009F";
            this.label10.UseCompatibleTextRendering = true;
            this.label10.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.BackColor = Color.Transparent;
            this.label3.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = Color.Black;
            this.label3.Location = new Point(288, 97);
            this.label3.Name = "label3";
            this.label3.Size = new Size(103, 21);
            this.label3.TabIndex = 19;
            this.label3.Text = "Folding-up fences";
            this.label3.UseCompatibleTextRendering = true;
            this.label3.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.BackColor = Color.Transparent;
            this.label9.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.label9.ForeColor = Color.Black;
            this.label9.Location = new Point(276, 98);
            this.label9.Name = "label9";
            this.label9.Size = new Size(11, 20);
            this.label9.TabIndex = 21;
            this.label9.Text = "\u009F";
            this.label9.UseCompatibleTextRendering = true;
            this.label9.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.BackColor = Color.Transparent;
            this.label5.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = Color.Black;
            this.label5.Location = new Point(288, 115);
            this.label5.Name = "label5";
            this.label5.Size = new Size(148, 21);
            this.label5.TabIndex = 24;
            this.label5.Text = "Arrange icons to any edge";
            this.label5.UseCompatibleTextRendering = true;
            this.label5.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = Color.Transparent;
            this.label8.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.label8.ForeColor = Color.Black;
            this.label8.Location = new Point(276, 137);
            this.label8.Name = "label8";
            this.label8.Size = new Size(11, 20);
            this.label8.TabIndex = 25;
            this.label8.Text = "\u009F";
            this.label8.UseCompatibleTextRendering = true;
            this.label8.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = Color.Transparent;
            this.label6.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = Color.Black;
            this.label6.Location = new Point(34, 134);
            this.label6.Name = "label6";
            this.label6.Size = new Size(216, 21);
            this.label6.TabIndex = 22;
            this.label6.Text = "Same low-profile && low system-impact";
            this.label6.UseCompatibleTextRendering = true;
            this.label6.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.BackColor = Color.Transparent;
            this.label15.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.label15.ForeColor = Color.Black;
            this.label15.Location = new Point(21, 118);
            this.label15.Name = "label15";
            this.label15.Size = new Size(11, 20);
            this.label15.TabIndex = 23;
            this.label15.Text = "\u009F";
            this.label15.UseCompatibleTextRendering = true;
            this.label15.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = Color.Transparent;
            this.label7.Font = new Font("Wingdings", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(2)));
            this.label7.ForeColor = Color.Black;
            this.label7.Location = new Point(21, 98);
            this.label7.Name = "label7";
            this.label7.Size = new Size(11, 20);
            this.label7.TabIndex = 29;
            this.label7.Text = "\u009F";
            this.label7.UseCompatibleTextRendering = true;
            this.label7.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.BackColor = Color.Transparent;
            this.label4.Font = new Font("Segoe UI", 12.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = Color.Black;
            this.label4.Location = new Point(68, 13);
            this.label4.Margin = new Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new Size(297, 23);
            this.label4.TabIndex = 35;
            this.label4.Text = "Get more to love with \"Fences Pro\"!";
            this.label4.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // linkLabel1
            // 
            this.linkLabel1.ActiveLinkColor = Color.FromArgb(51, 153, 255);
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.BackColor = Color.Transparent;
            this.linkLabel1.Font = new Font("Segoe UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.linkLabel1.ForeColor = Color.Black;
            this.linkLabel1.LinkArea = new LinkArea(0, 0);
            this.linkLabel1.LinkBehavior = LinkBehavior.HoverUnderline;
            this.linkLabel1.LinkColor = SystemColors.ControlText;
            this.linkLabel1.Location = new Point(71, 36);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new Size(367, 22);
            this.linkLabel1.TabIndex = 36;
            this.linkLabel1.Text = "Fences Pro is the best of Fences and much more, for only $20";
            this.linkLabel1.UseCompatibleTextRendering = true;
            this.linkLabel1.VisitedLinkColor = Color.FromArgb(0, 102, 204);
            this.linkLabel1.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // NoThanks
            // 
            this.NoThanks.Cursor = Cursors.Hand;
            this.NoThanks.Image = Properties.Resources.ProLink4;
            this.NoThanks.Location = new Point(241, 410);
            this.NoThanks.Name = "NoThanks";
            this.NoThanks.Size = new Size(73, 32);
            this.NoThanks.SizeMode = PictureBoxSizeMode.AutoSize;
            this.NoThanks.TabIndex = 34;
            this.NoThanks.TabStop = false;
            this.NoThanks.MouseLeave += new EventHandler(this.NoThanks_MouseLeave);
            this.NoThanks.MouseDown += new MouseEventHandler(this.NoThanks_MouseDown);
            this.NoThanks.MouseEnter += new EventHandler(this.NoThanks_MouseEnter);
            // 
            // VisitWebsiteLink
            // 
            this.VisitWebsiteLink.Cursor = Cursors.Hand;
            this.VisitWebsiteLink.Location = new Point(320, 410);
            this.VisitWebsiteLink.Name = "VisitWebsiteLink";
            this.VisitWebsiteLink.Size = new Size(190, 32);
            this.VisitWebsiteLink.SizeMode = PictureBoxSizeMode.AutoSize;
            this.VisitWebsiteLink.TabIndex = 17;
            this.VisitWebsiteLink.TabStop = false;
            this.VisitWebsiteLink.MouseLeave += new EventHandler(this.VisitWebsiteLink_MouseLeave);
            this.VisitWebsiteLink.MouseDown += new MouseEventHandler(this.VisitWebsiteLink_MouseDown);
            this.VisitWebsiteLink.MouseEnter += new EventHandler(this.VisitWebsiteLink_MouseEnter);
            // 
            // panel2
            // 
            this.panel2.BackColor = Color.Transparent;
            this.panel2.BackgroundImage = Properties.Resources.Fences48;
            this.panel2.Location = new Point(16, 11);
            this.panel2.Name = "panel2";
            this.panel2.Size = new Size(48, 48);
            this.panel2.TabIndex = 38;
            this.panel2.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // panel4
            // 
            this.panel4.BackColor = Color.FromArgb(90, 90, 90);
            this.panel4.Location = new Point(1, 67);
            this.panel4.Margin = new Padding(0);
            this.panel4.Name = "panel4";
            this.panel4.Size = new Size(519, 1);
            this.panel4.TabIndex = 39;
            this.panel4.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.BackColor = Color.Transparent;
            this.label16.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.label16.ForeColor = Color.Silver;
            this.label16.Location = new Point(16, 383);
            this.label16.Name = "label16";
            this.label16.Size = new Size(487, 20);
            this.label16.TabIndex = 22;
            this.label16.Text = "Continue using Fences for free, or upgrade to 'Fences Pro' today! This will be your only reminder.";
            this.label16.UseCompatibleTextRendering = true;
            this.label16.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // panel3
            // 
            this.panel3.BackColor = Color.FromArgb(90, 90, 90);
            this.panel3.Location = new Point(1, 380);
            this.panel3.Margin = new Padding(0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new Size(519, 1);
            this.panel3.TabIndex = 39;
            this.panel3.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            // 
            // FencesProPanePromo
            // 
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackgroundImage = Properties.Resources.ProPromoBack;
            this.Controls.Add(this.panel4);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.NoThanks);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.VisitWebsiteLink);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label3);
            this.Name = "FencesProPanePromo";
            this.Size = new Size(521, 458);
            this.Paint += new PaintEventHandler(this.FencesProPanePromo_Paint);
            this.MouseMove += new MouseEventHandler(this.FencesProPanePromo_MouseMove);
            this.MouseDown += new MouseEventHandler(this.FencesProPanePromo_MouseDown);
            this.MouseUp += new MouseEventHandler(this.FencesProPanePromo_MouseUp);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Feature2Pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Feature1Pic)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.NoThanks)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.VisitWebsiteLink)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
            ldr.br.load_resources(this);
        }

        /// <summary>
        /// Of these controls, only NoThanks is used outside InitializeComponent, where its hover
        /// handlers swap its image.
        /// </summary>
        private PictureBox NoThanks;
        private Label label12;
        private Panel panel1;
        private PictureBox Feature2Pic;
        private PictureBox Feature1Pic;
        private Label label2;
        private PictureBox VisitWebsiteLink;
        private Label label14;
        private Label label13;
        private Label label11;
        private Label label1;
        private Label label10;
        private Label label3;
        private Label label9;
        private Label label5;
        private Label label8;
        private Label label6;
        private Label label15;
        private Label label7;
        private Label label4;
        private LinkLabel linkLabel1;
        private Panel panel2;
        private Panel panel4;
        private Label label16;
        private Panel panel3;

        #endregion
    }
}
