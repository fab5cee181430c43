/*
 * Lets the user choose a custom wallpaper file and display mode, applying each change to the
 * desktop at once and undoing it on any close except OK. The constructor captures the original
 * path and mode from Settings, fills the label and combo box, then hooks FormClosing to restore
 * those originals. Picking a file writes the path and reloads straight away. Changing the mode
 * writes the setting and starts a 150 ms timer, so one reload follows a burst of changes. OK_Click
 * marks the result as OK so the closing handler keeps the new values.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO;

namespace DesktopDockUI.Dialogs
{
	public class Win7Starter_ChangeWallpaper : System.Windows.Forms.Form
	{
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.ComboBox ViewMode;
		private System.Windows.Forms.Button OK;
		private System.Windows.Forms.Button Cancel;
		private System.Windows.Forms.Label CurrentWallpaper;
		private System.Windows.Forms.LinkLabel ChooseNewWallpaper;
        /// <summary>
        /// Originals captured at open; the closing handler compares the current settings with these
        /// to decide whether to restore and reload.
        /// </summary>
        private string OriginalWallpaper = "";
        private int OriginalWallpaperMode;
        private bool Initalized = false;
        private Timer UpdateDelayed;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Win7Starter_ChangeWallpaper()
		{
            // If either check triggers, the constructor closes the form and returns before the
            // timer, the controls or the closing handler are created.
            if (Settings.IsProVersion == false)
            {
                Close();
                return;
            }
            if (Settings.IsOEM || Settings.OemHelperExeExists)
            {
                Close();
                return;
            }
            UpdateDelayed = new Timer();
            UpdateDelayed.Interval = 150;
            // The tick stops the timer first, so each burst of changes gives only one full reload.
            UpdateDelayed.Tick += (sender, e) =>
                {
                    UpdateDelayed.Stop();
                    Settings.UpdateDesktop_FullReload();
                };
            
            InitializeComponent();

            // Read before any edit is possible, so a later Cancel restores exactly what was stored
            // when the dialog opened.
            OriginalWallpaper = Settings.Win7Starter_CustomWallpaper;
            OriginalWallpaperMode = Settings.Win7Starter_CustomWallpaperMode;

            CurrentWallpaper.Text = Settings.Win7Starter_CustomWallpaper;
            if (CurrentWallpaper.Text == "")
            {
                // Display text only; the setting itself stays empty and is not written here.
                CurrentWallpaper.Text = "(Default windows wallpaper)";
            }

            // The combo index is the stored mode (0 Centered to 4 Fill); a stored value outside
            // 0..4 leaves nothing selected.
            if (OriginalWallpaperMode >= 0 && OriginalWallpaperMode < ViewMode.Items.Count)
            {
                ViewMode.SelectedIndex = OriginalWallpaperMode;
            }
            // Set only after the saved mode is selected, so that selection does not write the
            // setting back or start a reload.
            Initalized = true;

            // Only OK_Click sets OK, so any other way of closing reports Cancel.
            this.DialogResult = DialogResult.Cancel;
            // Any close other than OK restores both values captured above, and reloads only if
            // either one changed.
            this.FormClosing += (sender, e) =>
                {
                    if (this.DialogResult != DialogResult.OK &&
                        (Settings.Win7Starter_CustomWallpaper != OriginalWallpaper ||
                         Settings.Win7Starter_CustomWallpaperMode != OriginalWallpaperMode))
                    {
                        Settings.Win7Starter_CustomWallpaper = OriginalWallpaper;
                        Settings.Win7Starter_CustomWallpaperMode = OriginalWallpaperMode;
                        Settings.UpdateDesktop_FullReload();
                    }
                };
            Localization.Translate(this);
		}

		private void Win7Starter_ChangeWallpaper_Load(object sender, System.EventArgs e)
		{

		}

		private void ChooseNewWallpaper_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{

            try
            {
                string dir = "";
                // An empty path skips FileInfo, and Directory.Exists("") is false, so the file
                // dialog keeps its own start folder. The catch ignores paths FileInfo rejects.
                if (Settings.Win7Starter_CustomWallpaper != "")
                {
                    dir = (new System.IO.FileInfo(Settings.Win7Starter_CustomWallpaper)).DirectoryName;
                }
                if (Directory.Exists(dir))
                {
                    this.openFileDialog1.InitialDirectory = dir;
                }
            }
            catch { }
            // Cancelling the file dialog, or a chosen name that no longer exists, leaves the
            // settings and label untouched.
            if (this.openFileDialog1.ShowDialog() != DialogResult.OK) 
                return;
            if (File.Exists(this.openFileDialog1.FileName) == false)
                return;
            // The new file is applied at once, and Cancel restores the original. Choosing the same
            // file again causes no reload.
            if (Settings.Win7Starter_CustomWallpaper != this.openFileDialog1.FileName)
            {
                // The setting and the label are updated together, so the dialog shows the path
                // that the reload applies.
                Settings.Win7Starter_CustomWallpaper = this.openFileDialog1.FileName;
                CurrentWallpaper.Text = Settings.Win7Starter_CustomWallpaper;
                Settings.UpdateDesktop_FullReload();
            }
		}

		private void ViewMode_SelectedIndexChanged(object sender, System.EventArgs e)
		{
            if (Initalized == false)
                return;
            // A negative index means nothing is selected and writes nothing.
            if (ViewMode.SelectedIndex < 0)
                return;
            if (Settings.Win7Starter_CustomWallpaperMode != ViewMode.SelectedIndex)
            {
                // Written at once, while OriginalWallpaperMode still holds the opening value for a
                // later restore.
                Settings.Win7Starter_CustomWallpaperMode = ViewMode.SelectedIndex;
                
                //Use this to fix the randomness of the way windows handles wallpapers.
                UpdateDelayed.Enabled = false;
                // Disabling and then re-enabling restarts the 150 ms countdown, so quick mode
                // changes produce one reload after the last one.
                UpdateDelayed.Enabled = true;
            }
		}

		private void OK_Click(object sender, System.EventArgs e)
		{
            // Setting OK before Close makes the FormClosing handler skip its restore, so the
            // applied wallpaper and mode stay.
            this.DialogResult = DialogResult.OK;
			Close();
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
            // The FormClosing handler restores the original settings.
            this.DialogResult = DialogResult.Cancel; 
            // Also reached through Esc, because the designer makes this button the form's
            // CancelButton.
            Close();
		}

		protected override void Dispose( bool disposing )
		{
			// Only an explicit Dispose call releases the designer's component container; the base
			// form is disposed in either case.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.ViewMode = new System.Windows.Forms.ComboBox();
            this.OK = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.CurrentWallpaper = new System.Windows.Forms.Label();
            this.ChooseNewWallpaper = new System.Windows.Forms.LinkLabel();
            this.SuspendLayout();
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.Title = "Choose Wallpaper";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(125, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Current Wallpaper:";
            // 
            // ViewMode
            // 
            this.ViewMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ViewMode.FormattingEnabled = true;
            this.ViewMode.Items.AddRange(new object[] {
            "Centered",
            "Tiled",
            "Stretched",
            "Fit",
            "Fill"});
            this.ViewMode.Location = new System.Drawing.Point(249, 53);
            this.ViewMode.Name = "ViewMode";
            this.ViewMode.Size = new System.Drawing.Size(121, 23);
            this.ViewMode.TabIndex = 1;
            this.ViewMode.SelectedIndexChanged += new System.EventHandler(this.ViewMode_SelectedIndexChanged);
            // 
            // OK
            // 
            this.OK.ForeColor = System.Drawing.Color.Black;
            this.OK.Location = new System.Drawing.Point(191, 93);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(87, 27);
            this.OK.TabIndex = 3;
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.ForeColor = System.Drawing.Color.Black;
            this.Cancel.Location = new System.Drawing.Point(284, 93);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(87, 27);
            this.Cancel.TabIndex = 3;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // CurrentWallpaper
            // 
            this.CurrentWallpaper.AutoEllipsis = true;
            this.CurrentWallpaper.ForeColor = System.Drawing.Color.Black;
            this.CurrentWallpaper.Location = new System.Drawing.Point(12, 33);
            this.CurrentWallpaper.Name = "CurrentWallpaper";
            this.CurrentWallpaper.Size = new System.Drawing.Size(358, 15);
            this.CurrentWallpaper.TabIndex = 0;
            this.CurrentWallpaper.Text = "c:\\desktop\\image.jpg";
            // 
            // ChooseNewWallpaper
            // 
            this.ChooseNewWallpaper.AutoSize = true;
            this.ChooseNewWallpaper.Location = new System.Drawing.Point(12, 59);
            this.ChooseNewWallpaper.Name = "ChooseNewWallpaper";
            this.ChooseNewWallpaper.Size = new System.Drawing.Size(135, 15);
            this.ChooseNewWallpaper.TabIndex = 4;
            this.ChooseNewWallpaper.TabStop = true;
            this.ChooseNewWallpaper.Text = "Choose a new wallpaper";
            this.ChooseNewWallpaper.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ChooseNewWallpaper_LinkClicked);
            // 
            // Win7Starter_ChangeWallpaper
            // 
            this.AcceptButton = this.OK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(382, 130);
            this.Controls.Add(this.ChooseNewWallpaper);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.ViewMode);
            this.Controls.Add(this.CurrentWallpaper);
            this.Controls.Add(this.label1);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = global::DesktopDockUI.Properties.Resources.Fences;
            this.Name = "Win7Starter_ChangeWallpaper";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Change Wallpaper";
            this.Load += new System.EventHandler(this.Win7Starter_ChangeWallpaper_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
		}
		#endregion
	}
}
