namespace DesktopDockUI.Dialogs.Panes
{
    partial class FencesPaneOEM
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label HelpLabelHideIcons;
        protected System.Windows.Forms.LinkLabel HideIconsLink;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.HelpLabelHideIcons = new System.Windows.Forms.Label();
            this.HideIconsLink = new System.Windows.Forms.LinkLabel();
            this.HelpTextPanel.SuspendLayout();
            this.PageStart.SuspendLayout();
            this.SuspendLayout();
            // 
            // LabelFenceLink
            // 
            this.LabelFenceLink.Location = new System.Drawing.Point(145, 54);
            this.LabelFenceLink.Size = new System.Drawing.Size(111, 32);
            this.LabelFenceLink.TabIndex = 1;
            // 
            // AdjustFenceLink
            // 
            this.AdjustFenceLink.Location = new System.Drawing.Point(256, 54);
            this.AdjustFenceLink.Size = new System.Drawing.Size(111, 32);
            this.AdjustFenceLink.TabIndex = 2;
            // 
            // CreateFenceLink
            // 
            this.CreateFenceLink.Location = new System.Drawing.Point(34, 54);
            this.CreateFenceLink.Size = new System.Drawing.Size(111, 32);
            // 
            // HelpTextPanel
            // 
            this.HelpTextPanel.Controls.Add(this.HelpLabelHideIcons);
            this.HelpTextPanel.Controls.SetChildIndex(this.HelpLabelHideIcons, 0);
            // 
            // PageStart
            // 
            this.PageStart.Controls.Add(this.HideIconsLink);
            this.PageStart.Controls.SetChildIndex(this.HideIconsLink, 0);
            this.PageStart.Controls.SetChildIndex(this.CreateFenceLink, 0);
            this.PageStart.Controls.SetChildIndex(this.AdjustFenceLink, 0);
            this.PageStart.Controls.SetChildIndex(this.LabelFenceLink, 0);
            this.PageStart.Controls.SetChildIndex(this.HelpTextPanel, 0);
            // 
            // HelpLabelHideIcons
            // 
            this.HelpLabelHideIcons.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpLabelHideIcons.ForeColor = System.Drawing.Color.Black;
            this.HelpLabelHideIcons.Location = new System.Drawing.Point(30, 0);
            this.HelpLabelHideIcons.Margin = new System.Windows.Forms.Padding(0);
            this.HelpLabelHideIcons.Name = "HelpLabelHideIcons";
            this.HelpLabelHideIcons.Size = new System.Drawing.Size(471, 54);
            this.HelpLabelHideIcons.TabIndex = 4;
            this.HelpLabelHideIcons.Tag = "4,39";
            this.HelpLabelHideIcons.Text = "To hide your desktop icons, double click blank space on your desktop. To bring your icons back, double-click blank space again.";
            // 
            // HideIconsLink
            // 
            this.HideIconsLink.ActiveLinkColor = System.Drawing.Color.Maroon;
            this.HideIconsLink.Location = new System.Drawing.Point(367, 54);
            this.HideIconsLink.Name = "HideIconsLink";
            this.HideIconsLink.Size = new System.Drawing.Size(130, 32);
            this.HideIconsLink.TabIndex = 3;
            this.HideIconsLink.TabStop = true;
            this.HideIconsLink.Tag = "11,58";
            this.HideIconsLink.Text = "Hide desktop icons";
            this.HideIconsLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.HideIconsLink.UseCompatibleTextRendering = true;
            this.HideIconsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HideIconsLink_LinkClicked);
            // 
            // FencesPaneOEM
            // 
            this.Name = "FencesPaneOEM";
            this.HelpTextPanel.ResumeLayout(false);
            this.PageStart.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
