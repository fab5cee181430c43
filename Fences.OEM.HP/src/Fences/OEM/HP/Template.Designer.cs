using System;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using Fences.OEM.HP.Properties;
using Fences.OEM.HP.Helpers.CustomControls;
using DesktopDockUI.Helpers;
using DesktopDockUI;

namespace Fences.OEM.HP
{
    partial class Template
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.CloseBtn = new Fences.OEM.HP.Helpers.CustomControls.TransparentPictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.CloseBtn)).BeginInit();
            this.SuspendLayout();
            // 
            // CloseBtn
            // 
            this.CloseBtn.BackColor = System.Drawing.Color.Transparent;
            this.CloseBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.CloseBtn.Image = global::Fences.OEM.HP.Properties.Resources.CloseBtnD;
            this.CloseBtn.Location = new System.Drawing.Point(737, 13);
            this.CloseBtn.Name = "CloseBtn";
            this.CloseBtn.PassThroughMouseMessages = false;
            this.CloseBtn.Size = new System.Drawing.Size(10, 9);
            this.CloseBtn.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.CloseBtn.TabIndex = 0;
            this.CloseBtn.TabStop = false;
            this.CloseBtn.MouseLeave += new System.EventHandler(this.CloseBtn_MouseLeave);
            this.CloseBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.CloseBtn_MouseClick);
            this.CloseBtn.MouseEnter += new System.EventHandler(this.CloseBtn_MouseEnter);
            // 
            // Template
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImage = global::Fences.OEM.HP.Properties.Resources.Back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(758, 342);
            this.Controls.Add(this.CloseBtn);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = global::Fences.OEM.HP.Properties.Resources.Fences;
            this.Name = "Template";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Template";
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Template_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Template_MouseDown);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Template_MouseMove);
            ((System.ComponentModel.ISupportInitialize)(this.CloseBtn)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // ---------------------------------------------------------------------------
        // Form member variables
        // ---------------------------------------------------------------------------
        #region Member variables
        TransparentPictureBox CloseBtn;
        #endregion

        // ---------------------------------------------------------------------------
        // Form, class, & window variables
        // ---------------------------------------------------------------------------
        #region Variables

        private double Alpha = 0.0;

        private bool CloseBtnMouseovered = false;

        private Bitmap CloseImageA;
        private Bitmap CloseImageB;

        protected bool DidFadeOut = false;

        private LayeredForm Shadow;

        private Rectangle ShadowBounds = new Rectangle();

        // ---------------------------------------------------------------------------
        // Dragging
        // ---------------------------------------------------------------------------
        private Point DraggingStartCursorPos = new Point();
        private Point DraggingStartWindowPos = new Point();

        private bool Dragging = false;

        #endregion
        // ---------------------------------------------------------------------------
        // Resources
        // ---------------------------------------------------------------------------

        protected static string GetResourcesFolder()
        {
            return Path.Combine(new FileInfo(Application.ExecutablePath).DirectoryName, "OEM\\Screens\\" + DesktopDockUI.Settings.OEM_THEME);
        }
        protected static Bitmap LoadImage(Bitmap FromResources, string ResourceName)
        {
            // Built-in
            var FilePath = Path.Combine(new FileInfo(Application.ExecutablePath).DirectoryName, "OEM\\Screens\\" + DesktopDockUI.Settings.OEM_THEME + "\\" + ResourceName + ".png");
            if (!File.Exists(FilePath)) return FromResources;

            // Load
            try { FromResources = new Bitmap(FilePath); }
            catch { }
            return FromResources;
        }
    }
}
