/*
 * A settings page of fixed text: a heading, a description and a link whose click shows a localized
 * message box on how to create a portal. The constructor builds the controls, registers the page
 * under the FolderViews feature with its telemetry ID, then calls Initalize.
 */
using System.Windows.Forms;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    /// <summary>
    /// Folder Portals: fences that show the contents of a folder. The page is available on
    /// Windows 7 or better only (BaseControlPanel.IsAvailable).
    /// </summary>
    public class FeaturesFolderViews : BaseControlPanel
    {
        private Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private Label HeaderLabel;
        private Label HeaderText;
        private LinkLabel HelpCreate;

        public FeaturesFolderViews()
        {
            InitializeComponent();

            RegisterFeature("FolderViews");
            FeatureTelemetryID = "Portals";

            Initalize();
        }

        private void HelpCreate_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            MessageBox.Show(Localization.NSLocalizedString("To create a Folder Portal, right click blank space on your desktop, choose to create a fence that shows a folder, and pick the folder."), Localization.NSLocalizedString("Folder Portals"), MessageBoxButtons.OK, MessageBoxIcon.Information);
        }

        /// <summary>
        /// Lays the controls out top-down, without wrapping, in a scrolling panel that fills the
        /// page.
        /// </summary>
        private void InitializeComponent()
        {
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.HelpCreate = new System.Windows.Forms.LinkLabel();
            this.ContentsPanel.SuspendLayout();
            this.SuspendLayout();
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.HelpCreate);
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
            this.HeaderLabel.Text = "Folder Portals";
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 16);
            this.HeaderText.MaximumSize = new System.Drawing.Size(610, 0);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Text = "A Folder Portal is a fence that shows the contents of any folder on your PC, so you can open its files from the desktop.";
            this.HelpCreate.AutoSize = true;
            this.HelpCreate.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpCreate.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.HelpCreate.Name = "HelpCreate";
            this.HelpCreate.Text = "How to create a folder portal";
            this.HelpCreate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpCreate_LinkClicked);
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FeaturesFolderViews";
            this.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
