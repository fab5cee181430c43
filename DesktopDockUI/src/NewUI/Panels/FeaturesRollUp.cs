/*
 * A settings page whose one check box is bound to Settings.RollupEnabled: Initalize loads the box
 * from the setting, and each later change writes it back and calls Settings.UpdateDesktop.
 */
using System;
using System.Windows.Forms;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    /// <summary>
    /// Roll-up: the option that lets fences be rolled up into their title bars.
    /// </summary>
    public class FeaturesRollUp : BaseControlPanel
    {
        private Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private Label HeaderLabel;
        private Label HeaderText;
        private Controls.WrappingCheckBox OptionEnabled;

        public FeaturesRollUp()
        {
            InitializeComponent();

            RegisterFeature("RollUp");
            FeatureTelemetryID = "Rollup";

            Initalize();
        }

        protected override void Initalize()
        {
            OptionEnabled.Checked = Settings.RollupEnabled;
            base.Initalize();
        }

        private void OptionEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Changes made while Initalized is false are not written back to Settings.
            if (!Initalized) return;
            Settings.RollupEnabled = OptionEnabled.Checked;
            Settings.UpdateDesktop();
        }

        private void InitializeComponent()
        {
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.OptionEnabled = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.ContentsPanel.SuspendLayout();
            this.SuspendLayout();
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.OptionEnabled);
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
            this.HeaderLabel.Text = "Roll-up Fences";
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 16);
            this.HeaderText.MaximumSize = new System.Drawing.Size(610, 0);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Text = "Roll a fence up into its title bar to free space on your desktop, and down again to see its icons.";
            this.OptionEnabled.AutoSize = true;
            this.OptionEnabled.ForeColor = System.Drawing.Color.Black;
            this.OptionEnabled.Margin = new System.Windows.Forms.Padding(20, 6, 3, 3);
            this.OptionEnabled.Name = "OptionEnabled";
            this.OptionEnabled.Text = "Allow fences to be rolled up";
            this.OptionEnabled.UseVisualStyleBackColor = true;
            this.OptionEnabled.CheckedChanged += new System.EventHandler(this.OptionEnabled_CheckedChanged);
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FeaturesRollUp";
            this.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
