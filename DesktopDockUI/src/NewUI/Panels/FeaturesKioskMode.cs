/*
 * A settings page whose one check box shows and changes the desktop lock held by Program.
 * Initalize copies the current lock state into the box; after that, each change is handed to
 * Program.DoDesktopLock with the owning form, and the box is then set from the lock state read
 * back.
 */
using System;
using System.Windows.Forms;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    /// <summary>
    /// Kiosk mode: locks the desktop so that fences and icons stay as they are.
    /// </summary>
    public class FeaturesKioskMode : BaseControlPanel
    {
        private Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private Label HeaderLabel;
        private Label HeaderText;
        private Controls.WrappingCheckBox OptionLocked;

        public FeaturesKioskMode()
        {
            InitializeComponent();

            RegisterFeature("KioskMode");
            FeatureTelemetryID = "Kiosk";

            Initalize();
        }

        protected override void Initalize()
        {
            OptionLocked.Checked = Program.IsDesktopLocked();
            base.Initalize();
        }

        private void OptionLocked_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            // Locking asks first; a declined lock leaves the box as the desktop is.
            Program.DoDesktopLock(FindForm(), OptionLocked.Checked, OptionLocked.Checked, null);
            // Setting Checked raises CheckedChanged again only if the value differs, which
            // re-enters this handler with the state just read.
            OptionLocked.Checked = Program.IsDesktopLocked();
        }

        private void InitializeComponent()
        {
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.OptionLocked = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.ContentsPanel.SuspendLayout();
            this.SuspendLayout();
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.OptionLocked);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(16, 14, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.WrapContents = false;
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.HeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.HeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Text = "Kiosk mode";
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 16);
            this.HeaderText.MaximumSize = new System.Drawing.Size(610, 0);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Text = "Lock the desktop so that nobody can move, rename or delete your fences and icons. Unlock it here to make changes again.";
            this.OptionLocked.AutoSize = true;
            this.OptionLocked.ForeColor = System.Drawing.Color.Black;
            this.OptionLocked.Margin = new System.Windows.Forms.Padding(20, 6, 3, 3);
            this.OptionLocked.Name = "OptionLocked";
            this.OptionLocked.Text = "Lock the desktop";
            this.OptionLocked.UseVisualStyleBackColor = true;
            this.OptionLocked.CheckedChanged += new System.EventHandler(this.OptionLocked_CheckedChanged);
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FeaturesKioskMode";
            this.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
