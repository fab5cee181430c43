namespace DesktopDockUI.NewUI.Panels
{
    partial class About1UPAndJalmetro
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.AboutFencesLink = new System.Windows.Forms.Label();
            this.fullWidthTablePanel1 = new DesktopDockUI.NewUI.Controls.FullWidthTablePanel();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.CopyrightLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.UnlockPurchaseButton = new System.Windows.Forms.Button();
            this.ManageButton = new System.Windows.Forms.Button();
            this.UpdateButton = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.LangPicker = new System.Windows.Forms.ComboBox();
            this.LangChangeWarning = new System.Windows.Forms.Label();
            this.ResetSettings = new System.Windows.Forms.Button();
            this.tableLayoutPanel1.SuspendLayout();
            this.ContentsPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.fullWidthTablePanel1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.ContentsPanel, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 150F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1322, 892);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.panel3);
            this.ContentsPanel.Controls.Add(this.fullWidthTablePanel1);
            this.ContentsPanel.Controls.Add(this.CopyrightLabel);
            this.ContentsPanel.Controls.Add(this.label6);
            this.ContentsPanel.Controls.Add(this.label3);
            this.ContentsPanel.Controls.Add(this.flowLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.LangChangeWarning);
            this.ContentsPanel.Controls.Add(this.UnlockPurchaseButton);
            this.ContentsPanel.Controls.Add(this.ManageButton);
            this.ContentsPanel.Controls.Add(this.UpdateButton);
            this.ContentsPanel.Controls.Add(this.ResetSettings);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(32, 38, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(1322, 742);
            this.ContentsPanel.TabIndex = 36;
            this.ContentsPanel.WrapContents = false;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.label5);
            this.panel3.Controls.Add(this.pictureBox1);
            this.panel3.Controls.Add(this.AboutFencesLink);
            this.panel3.Location = new System.Drawing.Point(37, 38);
            this.panel3.Margin = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1050, 122);
            this.panel3.TabIndex = 31;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(102, 50);
            this.label5.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(124, 41);
            this.label5.TabIndex = 3;
            this.label5.Text = "Version ";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pictureBox1.Image = global::DesktopDockUI.Properties.Resources.Fences48;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(6);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(96, 96);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            // 
            // AboutFencesLink
            // 
            this.AboutFencesLink.AutoSize = true;
            this.AboutFencesLink.Cursor = System.Windows.Forms.Cursors.Hand;
            this.AboutFencesLink.Font = new System.Drawing.Font("Segoe UI", 12.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.AboutFencesLink.Location = new System.Drawing.Point(101, 5);
            this.AboutFencesLink.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.AboutFencesLink.Name = "AboutFencesLink";
            this.AboutFencesLink.Size = new System.Drawing.Size(305, 46);
            this.AboutFencesLink.TabIndex = 3;
            this.AboutFencesLink.Text = "Jalmetro Fences®";
            this.AboutFencesLink.Click += new System.EventHandler(this.AboutFencesLink_Click);
            // 
            // fullWidthTablePanel1
            // 
            this.fullWidthTablePanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.fullWidthTablePanel1.ColumnCount = 2;
            this.fullWidthTablePanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.fullWidthTablePanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.fullWidthTablePanel1.Controls.Add(this.label7, 0, 0);
            this.fullWidthTablePanel1.Controls.Add(this.panel1, 1, 0);
            this.fullWidthTablePanel1.Location = new System.Drawing.Point(34, 160);
            this.fullWidthTablePanel1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 11);
            this.fullWidthTablePanel1.Name = "fullWidthTablePanel1";
            this.fullWidthTablePanel1.RowCount = 1;
            this.fullWidthTablePanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.fullWidthTablePanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.fullWidthTablePanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.fullWidthTablePanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.fullWidthTablePanel1.Size = new System.Drawing.Size(1254, 38);
            this.fullWidthTablePanel1.TabIndex = 22;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(0, 0);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(216, 36);
            this.label7.TabIndex = 0;
            this.label7.Text = "Legal Information";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel1.Location = new System.Drawing.Point(216, 21);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1008, 2);
            this.panel1.TabIndex = 5;
            // 
            // CopyrightLabel
            // 
            this.CopyrightLabel.AutoSize = true;
            this.CopyrightLabel.Location = new System.Drawing.Point(34, 214);
            this.CopyrightLabel.Margin = new System.Windows.Forms.Padding(2, 5, 6, 10);
            this.CopyrightLabel.Name = "CopyrightLabel";
            this.CopyrightLabel.Size = new System.Drawing.Size(725, 32);
            this.CopyrightLabel.TabIndex = 33;
            this.CopyrightLabel.Text = "Copyright © 2008-#### Jalmetro Corporation. All Rights Reserved.";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(34, 261);
            this.label6.Margin = new System.Windows.Forms.Padding(2, 5, 6, 10);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(771, 32);
            this.label6.TabIndex = 32;
            this.label6.Text = "\"Fences\" and the term \"Fence\" are trademarks of Jalmetro Corporation.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(34, 308);
            this.label3.Margin = new System.Windows.Forms.Padding(2, 5, 6, 10);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(482, 32);
            this.label3.TabIndex = 32;
            this.label3.Text = "Designed and developed by Alex Morgan.";
            // 
            // UnlockPurchaseButton
            // 
            this.UnlockPurchaseButton.Location = new System.Drawing.Point(38, 533);
            this.UnlockPurchaseButton.Margin = new System.Windows.Forms.Padding(6, 26, 6, 6);
            this.UnlockPurchaseButton.Name = "UnlockPurchaseButton";
            this.UnlockPurchaseButton.Size = new System.Drawing.Size(370, 50);
            this.UnlockPurchaseButton.TabIndex = 35;
            this.UnlockPurchaseButton.Text = "Unlock previous purchase";
            this.UnlockPurchaseButton.UseVisualStyleBackColor = true;
            this.UnlockPurchaseButton.Click += new System.EventHandler(this.UnlockPurchaseButton_Click);
            // 
            // ManageButton
            // 
            this.ManageButton.Location = new System.Drawing.Point(38, 615);
            this.ManageButton.Margin = new System.Windows.Forms.Padding(6, 26, 6, 6);
            this.ManageButton.Name = "ManageButton";
            this.ManageButton.Size = new System.Drawing.Size(370, 50);
            this.ManageButton.TabIndex = 36;
            this.ManageButton.Text = "Manage product key";
            this.ManageButton.UseVisualStyleBackColor = true;
            this.ManageButton.Click += new System.EventHandler(this.ManageButton_Click);
            // 
            // UpdateButton
            // 
            this.UpdateButton.Location = new System.Drawing.Point(38, 697);
            this.UpdateButton.Margin = new System.Windows.Forms.Padding(6, 26, 6, 6);
            this.UpdateButton.Name = "UpdateButton";
            this.UpdateButton.Size = new System.Drawing.Size(370, 50);
            this.UpdateButton.TabIndex = 37;
            this.UpdateButton.Text = "Check for updates";
            this.UpdateButton.UseVisualStyleBackColor = true;
            this.UpdateButton.Click += new System.EventHandler(this.UpdateButton_Click);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.label1);
            this.flowLayoutPanel1.Controls.Add(this.LangPicker);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(35, 376);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(3, 26, 3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(512, 82);
            this.flowLayoutPanel1.TabIndex = 40;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(0, 4);
            this.label1.Margin = new System.Windows.Forms.Padding(0, 4, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(119, 32);
            this.label1.TabIndex = 39;
            this.label1.Text = "Language";
            this.label1.Visible = false;
            this.label1.Click += new System.EventHandler(this.label1_Click);
            // 
            // LangPicker
            // 
            this.LangPicker.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.LangPicker.FormattingEnabled = true;
            this.LangPicker.Location = new System.Drawing.Point(3, 39);
            this.LangPicker.Name = "LangPicker";
            this.LangPicker.Size = new System.Drawing.Size(506, 40);
            this.LangPicker.TabIndex = 41;
            this.LangPicker.DropDown += new System.EventHandler(this.LangPicker_DropDown);
            this.LangPicker.SelectedIndexChanged += new System.EventHandler(this.LangPicker_SelectedIndexChanged);
            // 
            // LangChangeWarning
            // 
            this.LangChangeWarning.AutoSize = true;
            this.LangChangeWarning.Location = new System.Drawing.Point(35, 465);
            this.LangChangeWarning.Margin = new System.Windows.Forms.Padding(3, 4, 3, 10);
            this.LangChangeWarning.Name = "LangChangeWarning";
            this.LangChangeWarning.Size = new System.Drawing.Size(491, 32);
            this.LangChangeWarning.TabIndex = 42;
            this.LangChangeWarning.Text = "* Log out for language change to take effect";
            this.LangChangeWarning.Visible = false;
            // 
            // ResetSettings
            // 
            this.ResetSettings.Location = new System.Drawing.Point(38, 779);
            this.ResetSettings.Margin = new System.Windows.Forms.Padding(6, 26, 6, 6);
            this.ResetSettings.Name = "ResetSettings";
            this.ResetSettings.Size = new System.Drawing.Size(370, 50);
            this.ResetSettings.TabIndex = 38;
            this.ResetSettings.Text = "Reset to defaults";
            this.ResetSettings.UseVisualStyleBackColor = true;
            this.ResetSettings.Click += new System.EventHandler(this.ResetSettings_Click);
            // 
            // About1UPAndJalmetro
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "About1UPAndJalmetro";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.fullWidthTablePanel1.ResumeLayout(false);
            this.fullWidthTablePanel1.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
