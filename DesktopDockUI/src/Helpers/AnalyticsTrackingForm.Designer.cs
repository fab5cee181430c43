namespace DesktopDockUI.Helpers
{
	partial class AnalyticsTrackingForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.WebBrowser TrackingBrowser;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private const int MAX_WAIT_SECONDS = 20;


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
            this.TrackingBrowser = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // TrackingBrowser
            // 
            this.TrackingBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TrackingBrowser.Location = new System.Drawing.Point(0, 0);
            this.TrackingBrowser.MinimumSize = new System.Drawing.Size(MAX_WAIT_SECONDS, MAX_WAIT_SECONDS);
            this.TrackingBrowser.Name = "webBrowser1";
            this.TrackingBrowser.Size = new System.Drawing.Size(MAX_WAIT_SECONDS, MAX_WAIT_SECONDS);
            this.TrackingBrowser.TabIndex = 0;
            // 
            // AnalyticsTrackingForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(1, 1);
            this.Controls.Add(this.TrackingBrowser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximumSize = new System.Drawing.Size(1, 1);
            this.Name = "AnalyticsTrackingForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Analytics";
            this.ResumeLayout(false);

		}

		#endregion
	}
}
