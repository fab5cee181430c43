/*
 * The getting-started page, whose check box switches fences on or off by writing the inverse of
 * its state to Settings.Disabled. The page re-reads the setting whenever it is shown, and the
 * write itself lives in a public static handler that other pages' check boxes can share.
 */
using System;
using System.Windows.Forms;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    /// <summary>
    /// The getting-started page, with the option that switches the fences on and off.
    /// </summary>
    public class FencesHome : BaseControlPanel
    {
        private Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private Label HeaderLabel;
        private Label HeaderText;
        private Controls.WrappingCheckBox EnableDisableOption;
        private Label GettingStartedText;

        public FencesHome()
        {
            InitializeComponent();

            RegisterFeature("Home");
            FeatureTelemetryID = "Home";

            Initalize();
        }

        protected override void Initalize()
        {
            EnableDisableOption.Checked = !Settings.Disabled;
            base.Initalize();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            // The other pages have the same option, so it is read again each time this page shows.
            if (Visible && Initalized)
                Initalize();
            base.OnVisibleChanged(e);
        }

        private void EnableDisableOption_CheckedChanged(object sender, EventArgs e)
        {
            if (!Initalized) return;
            EnableDisableOption_CheckedChangedStatic(sender, e);
        }

        /// <summary>
        /// Shared by every page's enable option: the sender's check state becomes Settings.Disabled
        /// (inverted) and the host is told to re-read the settings.
        /// </summary>
        public static void EnableDisableOption_CheckedChangedStatic(object sender, EventArgs e)
        {
            // The sender must be a CheckBox; any other sender throws InvalidCastException.
            CheckBox Option = (CheckBox)sender;
            // Returns when nothing would change: re-reading on show sets Checked to !Disabled, so
            // with Disabled false the box becomes checked, !Checked equals Disabled, and neither
            // the setting nor UpdateDesktop is touched.
            if (Settings.Disabled == !Option.Checked)
                return;
            Settings.Disabled = !Option.Checked;
            Settings.UpdateDesktop();
        }

        private void InitializeComponent()
        {
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.EnableDisableOption = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.GettingStartedText = new System.Windows.Forms.Label();
            this.ContentsPanel.SuspendLayout();
            this.SuspendLayout();
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.EnableDisableOption);
            this.ContentsPanel.Controls.Add(this.GettingStartedText);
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
            this.HeaderLabel.Text = "Getting started";
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 16);
            this.HeaderText.MaximumSize = new System.Drawing.Size(610, 0);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Text = "A fence is a shaded area on your desktop that keeps icons together.";
            this.EnableDisableOption.AutoSize = true;
            this.EnableDisableOption.ForeColor = System.Drawing.Color.Black;
            this.EnableDisableOption.Margin = new System.Windows.Forms.Padding(20, 6, 3, 12);
            this.EnableDisableOption.Name = "EnableDisableOption";
            this.EnableDisableOption.Text = "Show fences on my desktop";
            this.EnableDisableOption.UseVisualStyleBackColor = true;
            this.EnableDisableOption.CheckedChanged += new System.EventHandler(this.EnableDisableOption_CheckedChanged);
            this.GettingStartedText.AutoSize = true;
            this.GettingStartedText.ForeColor = System.Drawing.Color.Black;
            this.GettingStartedText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 16);
            this.GettingStartedText.MaximumSize = new System.Drawing.Size(610, 0);
            this.GettingStartedText.Name = "GettingStartedText";
            this.GettingStartedText.Text = "Choose a page on the left to change how your fences look, sort new icons into them, or take snapshots of your layout.";
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FencesHome";
            this.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
