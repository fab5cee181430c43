namespace DesktopDockUI.Dialogs.Panes
{
    partial class OrganizePaneRule
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.CheckBox RuleEnabled;
        private System.Windows.Forms.PictureBox RuleImage;
        private Helpers.Controls.CustomLinkLabel RuleDescLink;
        private System.Windows.Forms.Label JoiningLabel;
        private System.Windows.Forms.LinkLabel FenceSelectionLink;
        private Helpers.Controls.CustomLinkLabel RuleDescLink2;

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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.RuleEnabled = new System.Windows.Forms.CheckBox();
            this.JoiningLabel = new System.Windows.Forms.Label();
            this.FenceSelectionLink = new System.Windows.Forms.LinkLabel();
            this.RuleImage = new System.Windows.Forms.PictureBox();
            this.RuleDescLink2 = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.RuleDescLink = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            ((System.ComponentModel.ISupportInitialize)(this.RuleImage)).BeginInit();
            this.SuspendLayout();
            // 
            // RuleEnabled
            // 
            this.RuleEnabled.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RuleEnabled.Location = new System.Drawing.Point(0, 3);
            this.RuleEnabled.Margin = new System.Windows.Forms.Padding(0);
            this.RuleEnabled.Name = "RuleEnabled";
            this.RuleEnabled.Size = new System.Drawing.Size(21, 17);
            this.RuleEnabled.TabIndex = 0;
            this.RuleEnabled.Text = "      ";
            this.RuleEnabled.UseVisualStyleBackColor = true;
            this.RuleEnabled.CheckedChanged += new System.EventHandler(this.RuleEnabled_CheckedChanged);
            // 
            // JoiningLabel
            // 
            this.JoiningLabel.AutoSize = true;
            this.JoiningLabel.Location = new System.Drawing.Point(78, 2);
            this.JoiningLabel.Name = "JoiningLabel";
            this.JoiningLabel.Size = new System.Drawing.Size(41, 15);
            this.JoiningLabel.TabIndex = 3;
            this.JoiningLabel.Text = " go to ";
            // 
            // FenceSelectionLink
            // 
            this.FenceSelectionLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.FenceSelectionLink.AutoSize = true;
            this.FenceSelectionLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.FenceSelectionLink.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.FenceSelectionLink.Location = new System.Drawing.Point(116, 2);
            this.FenceSelectionLink.Name = "FenceSelectionLink";
            this.FenceSelectionLink.Size = new System.Drawing.Size(45, 15);
            this.FenceSelectionLink.TabIndex = 2;
            this.FenceSelectionLink.TabStop = true;
            this.FenceSelectionLink.Text = "Folders";
            this.FenceSelectionLink.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.FenceSelectionLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FenceSelectionLink_LinkClicked);
            // 
            // RuleImage
            // 
            this.RuleImage.Image = global::DesktopDockUI.Properties.Resources.SortIcon_Folder;
            this.RuleImage.Location = new System.Drawing.Point(20, 2);
            this.RuleImage.Name = "RuleImage";
            this.RuleImage.Size = new System.Drawing.Size(16, 17);
            this.RuleImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.RuleImage.TabIndex = 1;
            this.RuleImage.TabStop = false;
            // 
            // RuleDescLink2
            // 
            this.RuleDescLink2.ActiveLinkColor = System.Drawing.Color.Black;
            this.RuleDescLink2.AutoSize = true;
            this.RuleDescLink2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RuleDescLink2.ForeColor = System.Drawing.Color.Red;
            this.RuleDescLink2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.RuleDescLink2.LinkColor = System.Drawing.Color.Red;
            this.RuleDescLink2.LinkEnabled = true;
            this.RuleDescLink2.Location = new System.Drawing.Point(42, 2);
            this.RuleDescLink2.Name = "RuleDescLink2";
            this.RuleDescLink2.Size = new System.Drawing.Size(45, 15);
            this.RuleDescLink2.TabIndex = 1;
            this.RuleDescLink2.TabStop = true;
            this.RuleDescLink2.Text = "Folders";
            this.RuleDescLink2.Visible = false;
            this.RuleDescLink2.VisitedLinkColor = System.Drawing.Color.Red;
            this.RuleDescLink2.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RuleDescLink_LinkClicked);
            this.RuleDescLink2.Click += new System.EventHandler(this.RuleDescLink2_Click);
            // 
            // RuleDescLink
            // 
            this.RuleDescLink.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.RuleDescLink.AutoEllipsis = true;
            this.RuleDescLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.RuleDescLink.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.RuleDescLink.LinkColor = System.Drawing.Color.Black;
            this.RuleDescLink.LinkEnabled = true;
            this.RuleDescLink.Location = new System.Drawing.Point(38, 2);
            this.RuleDescLink.Name = "RuleDescLink";
            this.RuleDescLink.Size = new System.Drawing.Size(45, 15);
            this.RuleDescLink.TabIndex = 1;
            this.RuleDescLink.TabStop = true;
            this.RuleDescLink.Text = "Folders";
            this.RuleDescLink.VisitedLinkColor = System.Drawing.Color.Black;
            this.RuleDescLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.RuleDescLink_LinkClicked);
            // 
            // OrganizePaneRule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.FenceSelectionLink);
            this.Controls.Add(this.RuleImage);
            this.Controls.Add(this.RuleEnabled);
            this.Controls.Add(this.RuleDescLink2);
            this.Controls.Add(this.RuleDescLink);
            this.Controls.Add(this.JoiningLabel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForeColor = System.Drawing.Color.Black;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "OrganizePaneRule";
            this.Size = new System.Drawing.Size(198, 32);
            ((System.ComponentModel.ISupportInitialize)(this.RuleImage)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
