namespace DesktopDockUI.NewUI.Panels {
    partial class FeaturesQuickHide {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HomeCheckbox = new System.Windows.Forms.CheckBox();
            this.FullWidthPanel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.HeaderText = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel1 = new DesktopDockUI.NewUI.Controls.FullWidthTablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.HelpUsing = new System.Windows.Forms.LinkLabel();
            this.HelpExclusions = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.OptionExcludeDockedFences = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionAutoHideIdle = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionAutoHideIdleChoices = new System.Windows.Forms.FlowLayoutPanel();
            this.OptionAutoHideIdle0 = new System.Windows.Forms.RadioButton();
            this.OptionAutoHideIdle1 = new System.Windows.Forms.RadioButton();
            this.OptionAutoHideIdle30 = new System.Windows.Forms.RadioButton();
            this.OptionAutoHideIdle120 = new System.Windows.Forms.RadioButton();
            this.OptionAutoHideIdle600 = new System.Windows.Forms.RadioButton();
            this.OptionAutoShow = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionAutoShowChoices = new System.Windows.Forms.FlowLayoutPanel();
            this.OptionAutoShowOnDrag = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.OptionEnabled = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionShowOnBoot = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.BottomOfPageScrollbarSpacer = new System.Windows.Forms.Panel();
            this.QuickhideOptionsExpansionCompensation = new System.Windows.Forms.Panel();
            this.ContentsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.OptionAutoHideIdleChoices.SuspendLayout();
            this.OptionAutoShowChoices.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HomeCheckbox);
            this.ContentsPanel.Controls.Add(this.FullWidthPanel);
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.HeaderText);
            this.ContentsPanel.Controls.Add(this.pictureBox1);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.HelpUsing);
            this.ContentsPanel.Controls.Add(this.HelpExclusions);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel2);
            this.ContentsPanel.Controls.Add(this.OptionEnabled);
            this.ContentsPanel.Controls.Add(this.OptionExcludeDockedFences);
            this.ContentsPanel.Controls.Add(this.OptionAutoHideIdle);
            this.ContentsPanel.Controls.Add(this.OptionAutoHideIdleChoices);
            this.ContentsPanel.Controls.Add(this.OptionAutoShow);
            this.ContentsPanel.Controls.Add(this.OptionAutoShowChoices);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel3);
            this.ContentsPanel.Controls.Add(this.OptionShowOnBoot);
            this.ContentsPanel.Controls.Add(this.BottomOfPageScrollbarSpacer);
            this.ContentsPanel.Controls.Add(this.QuickhideOptionsExpansionCompensation);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(16, 14, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.TabIndex = 11;
            this.ContentsPanel.WrapContents = false;
            // 
            // HomeCheckbox
            // 
            this.HomeCheckbox.Enabled = false;
            this.HomeCheckbox.Location = new System.Drawing.Point(16, 14);
            this.HomeCheckbox.Margin = new System.Windows.Forms.Padding(0);
            this.HomeCheckbox.Name = "HomeCheckbox";
            this.HomeCheckbox.Size = new System.Drawing.Size(0, 0);
            this.HomeCheckbox.TabIndex = 40;
            this.HomeCheckbox.UseVisualStyleBackColor = true;
            // 
            // FullWidthPanel
            // 
            this.FullWidthPanel.Location = new System.Drawing.Point(16, 14);
            this.FullWidthPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FullWidthPanel.Name = "FullWidthPanel";
            this.FullWidthPanel.Size = new System.Drawing.Size(200, 1);
            this.FullWidthPanel.TabIndex = 12;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.HeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.HeaderLabel.Location = new System.Drawing.Point(16, 15);
            this.HeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 4);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(192, 30);
            this.HeaderLabel.TabIndex = 30;
            this.HeaderLabel.Text = "Desktop quick-hide";
            // 
            // HeaderText
            // 
            this.HeaderText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
            this.HeaderText.AutoSize = true;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 11.25F);
            this.HeaderText.ForeColor = System.Drawing.Color.Black;
            this.HeaderText.Location = new System.Drawing.Point(17, 49);
            this.HeaderText.Margin = new System.Windows.Forms.Padding(1, 0, 0, 16);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.Size = new System.Drawing.Size(592, 20);
            this.HeaderText.TabIndex = 34;
            this.HeaderText.Tag = "15,144";
            this.HeaderText.Text = "Quickly hide && show your desktop icons by double-clicking blank space on your des" +
                "ktop";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::DesktopDockUI.Properties.Resources.FeatureQuickhide1;
            this.pictureBox1.Location = new System.Drawing.Point(21, 85);
            this.pictureBox1.Margin = new System.Windows.Forms.Padding(5, 0, 0, 22);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(193, 125);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 39;
            this.pictureBox1.TabStop = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(18, 232);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(626, 19);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(105, 17);
            this.label2.TabIndex = 0;
            this.label2.Text = "Using quick-hide";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel1.Location = new System.Drawing.Point(105, 10);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(506, 1);
            this.panel1.TabIndex = 5;
            // 
            // HelpUsing
            // 
            this.HelpUsing.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.HelpUsing.AutoSize = true;
            this.HelpUsing.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpUsing.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpUsing.Location = new System.Drawing.Point(33, 256);
            this.HelpUsing.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.HelpUsing.Name = "HelpUsing";
            this.HelpUsing.Size = new System.Drawing.Size(67, 15);
            this.HelpUsing.TabIndex = 0;
            this.HelpUsing.TabStop = true;
            this.HelpUsing.Tag = "15,139";
            this.HelpUsing.Text = "How to use";
            this.HelpUsing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpUsing_LinkClicked);
            // 
            // HelpExclusions
            // 
            this.HelpExclusions.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.HelpExclusions.AutoSize = true;
            this.HelpExclusions.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpExclusions.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpExclusions.Location = new System.Drawing.Point(33, 277);
            this.HelpExclusions.Margin = new System.Windows.Forms.Padding(17, 3, 3, 3);
            this.HelpExclusions.Name = "HelpExclusions";
            this.HelpExclusions.Size = new System.Drawing.Size(183, 15);
            this.HelpExclusions.TabIndex = 6;
            this.HelpExclusions.TabStop = true;
            this.HelpExclusions.Tag = "15,139";
            this.HelpExclusions.Text = "How to exclude individual Fences";
            this.HelpExclusions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.HelpExclusions_LinkClicked);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel2.ColumnCount = 2;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(17, 313);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(1, 18, 0, 2);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(627, 19);
            this.tableLayoutPanel2.TabIndex = 20;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(54, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Settings";
            // 
            // panel2
            // 
            this.panel2.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel2.BackColor = System.Drawing.Color.FromArgb(183, 183, 183);
            this.panel2.Location = new System.Drawing.Point(54, 10);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel2.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(558, 1);
            this.panel2.TabIndex = 5;
            // 
            // OptionExcludeDockedFences
            // 
            this.OptionExcludeDockedFences.AutoSize = true;
            this.OptionExcludeDockedFences.Location = new System.Drawing.Point(36, 365);
            this.OptionExcludeDockedFences.Margin = new System.Windows.Forms.Padding(20, 3, 3, 3);
            this.OptionExcludeDockedFences.Name = "OptionExcludeDockedFences";
            this.OptionExcludeDockedFences.Size = new System.Drawing.Size(259, 19);
            this.OptionExcludeDockedFences.TabIndex = 41;
            this.OptionExcludeDockedFences.Text = "Exclude fences docked to edge of the screen";
            this.OptionExcludeDockedFences.UseVisualStyleBackColor = true;
            this.OptionExcludeDockedFences.Visible = false;
            this.OptionExcludeDockedFences.CheckedChanged += new System.EventHandler(this.OptionExcludeDockedFences_CheckedChanged);
            // 
            // OptionAutoHideIdle
            // 
            this.OptionAutoHideIdle.AutoSize = true;
            this.OptionAutoHideIdle.Location = new System.Drawing.Point(36, 390);
            this.OptionAutoHideIdle.Margin = new System.Windows.Forms.Padding(20, 3, 3, 0);
            this.OptionAutoHideIdle.Name = "OptionAutoHideIdle";
            this.OptionAutoHideIdle.Size = new System.Drawing.Size(300, 19);
            this.OptionAutoHideIdle.TabIndex = 3;
            this.OptionAutoHideIdle.Text = "Automatically hide icons when desktop is not in use";
            this.OptionAutoHideIdle.UseVisualStyleBackColor = true;
            this.OptionAutoHideIdle.CheckedChanged += new System.EventHandler(this.OptionAutoHideIdle_CheckedChanged);
            // 
            // OptionAutoHideIdleChoices
            // 
            this.OptionAutoHideIdleChoices.AutoSize = true;
            this.OptionAutoHideIdleChoices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OptionAutoHideIdleChoices.Controls.Add(this.OptionAutoHideIdle0);
            this.OptionAutoHideIdleChoices.Controls.Add(this.OptionAutoHideIdle1);
            this.OptionAutoHideIdleChoices.Controls.Add(this.OptionAutoHideIdle30);
            this.OptionAutoHideIdleChoices.Controls.Add(this.OptionAutoHideIdle120);
            this.OptionAutoHideIdleChoices.Controls.Add(this.OptionAutoHideIdle600);
            this.OptionAutoHideIdleChoices.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.OptionAutoHideIdleChoices.Location = new System.Drawing.Point(54, 409);
            this.OptionAutoHideIdleChoices.Margin = new System.Windows.Forms.Padding(38, 0, 3, 0);
            this.OptionAutoHideIdleChoices.Name = "OptionAutoHideIdleChoices";
            this.OptionAutoHideIdleChoices.Size = new System.Drawing.Size(112, 95);
            this.OptionAutoHideIdleChoices.TabIndex = 4;
            this.OptionAutoHideIdleChoices.WrapContents = false;
            // 
            // OptionAutoHideIdle0
            // 
            this.OptionAutoHideIdle0.AutoSize = true;
            this.OptionAutoHideIdle0.Location = new System.Drawing.Point(0, 0);
            this.OptionAutoHideIdle0.Margin = new System.Windows.Forms.Padding(0);
            this.OptionAutoHideIdle0.Name = "OptionAutoHideIdle0";
            this.OptionAutoHideIdle0.Size = new System.Drawing.Size(91, 19);
            this.OptionAutoHideIdle0.TabIndex = 0;
            this.OptionAutoHideIdle0.TabStop = true;
            this.OptionAutoHideIdle0.Text = "Immediately";
            this.OptionAutoHideIdle0.UseVisualStyleBackColor = true;
            this.OptionAutoHideIdle0.CheckedChanged += new System.EventHandler(this.OptionAutoHideIdle_CheckedChanged);
            // 
            // OptionAutoHideIdle1
            // 
            this.OptionAutoHideIdle1.AutoSize = true;
            this.OptionAutoHideIdle1.Location = new System.Drawing.Point(0, 19);
            this.OptionAutoHideIdle1.Margin = new System.Windows.Forms.Padding(0);
            this.OptionAutoHideIdle1.Name = "OptionAutoHideIdle1";
            this.OptionAutoHideIdle1.Size = new System.Drawing.Size(101, 19);
            this.OptionAutoHideIdle1.TabIndex = 1;
            this.OptionAutoHideIdle1.TabStop = true;
            this.OptionAutoHideIdle1.Text = "After 1 second";
            this.OptionAutoHideIdle1.UseVisualStyleBackColor = true;
            this.OptionAutoHideIdle1.CheckedChanged += new System.EventHandler(this.OptionAutoHideIdle_CheckedChanged);
            // 
            // OptionAutoHideIdle30
            // 
            this.OptionAutoHideIdle30.AutoSize = true;
            this.OptionAutoHideIdle30.Location = new System.Drawing.Point(0, 38);
            this.OptionAutoHideIdle30.Margin = new System.Windows.Forms.Padding(0);
            this.OptionAutoHideIdle30.Name = "OptionAutoHideIdle30";
            this.OptionAutoHideIdle30.Size = new System.Drawing.Size(112, 19);
            this.OptionAutoHideIdle30.TabIndex = 2;
            this.OptionAutoHideIdle30.TabStop = true;
            this.OptionAutoHideIdle30.Text = "After 30 seconds";
            this.OptionAutoHideIdle30.UseVisualStyleBackColor = true;
            this.OptionAutoHideIdle30.CheckedChanged += new System.EventHandler(this.OptionAutoHideIdle_CheckedChanged);
            // 
            // OptionAutoHideIdle120
            // 
            this.OptionAutoHideIdle120.AutoSize = true;
            this.OptionAutoHideIdle120.Location = new System.Drawing.Point(0, 57);
            this.OptionAutoHideIdle120.Margin = new System.Windows.Forms.Padding(0);
            this.OptionAutoHideIdle120.Name = "OptionAutoHideIdle120";
            this.OptionAutoHideIdle120.Size = new System.Drawing.Size(106, 19);
            this.OptionAutoHideIdle120.TabIndex = 3;
            this.OptionAutoHideIdle120.TabStop = true;
            this.OptionAutoHideIdle120.Text = "After 2 minutes";
            this.OptionAutoHideIdle120.UseVisualStyleBackColor = true;
            this.OptionAutoHideIdle120.CheckedChanged += new System.EventHandler(this.OptionAutoHideIdle_CheckedChanged);
            // 
            // OptionAutoHideIdle600
            // 
            this.OptionAutoHideIdle600.AutoSize = true;
            this.OptionAutoHideIdle600.Location = new System.Drawing.Point(0, 76);
            this.OptionAutoHideIdle600.Margin = new System.Windows.Forms.Padding(0);
            this.OptionAutoHideIdle600.Name = "OptionAutoHideIdle600";
            this.OptionAutoHideIdle600.Size = new System.Drawing.Size(112, 19);
            this.OptionAutoHideIdle600.TabIndex = 4;
            this.OptionAutoHideIdle600.TabStop = true;
            this.OptionAutoHideIdle600.Text = "After 10 minutes";
            this.OptionAutoHideIdle600.UseVisualStyleBackColor = true;
            this.OptionAutoHideIdle600.CheckedChanged += new System.EventHandler(this.OptionAutoHideIdle_CheckedChanged);
            // 
            // OptionAutoShow
            // 
            this.OptionAutoShow.AutoSize = true;
            this.OptionAutoShow.Location = new System.Drawing.Point(36, 510);
            this.OptionAutoShow.Margin = new System.Windows.Forms.Padding(20, 6, 3, 1);
            this.OptionAutoShow.Name = "OptionAutoShow";
            this.OptionAutoShow.Size = new System.Drawing.Size(284, 19);
            this.OptionAutoShow.TabIndex = 5;
            this.OptionAutoShow.Text = "Automatically show icons when desktop is in use";
            this.OptionAutoShow.UseVisualStyleBackColor = true;
            this.OptionAutoShow.CheckedChanged += new System.EventHandler(this.OptionAutoShow_CheckedChanged);
            // 
            // OptionAutoShowChoices
            // 
            this.OptionAutoShowChoices.AutoSize = true;
            this.OptionAutoShowChoices.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OptionAutoShowChoices.Controls.Add(this.OptionAutoShowOnDrag);
            this.OptionAutoShowChoices.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.OptionAutoShowChoices.Location = new System.Drawing.Point(54, 530);
            this.OptionAutoShowChoices.Margin = new System.Windows.Forms.Padding(38, 0, 3, 0);
            this.OptionAutoShowChoices.Name = "OptionAutoShowChoices";
            this.OptionAutoShowChoices.Size = new System.Drawing.Size(354, 20);
            this.OptionAutoShowChoices.TabIndex = 4;
            this.OptionAutoShowChoices.WrapContents = false;
            // 
            // OptionAutoShowOnDrag
            // 
            this.OptionAutoShowOnDrag.AutoSize = true;
            this.OptionAutoShowOnDrag.Location = new System.Drawing.Point(0, 1);
            this.OptionAutoShowOnDrag.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.OptionAutoShowOnDrag.Name = "OptionAutoShowOnDrag";
            this.OptionAutoShowOnDrag.Size = new System.Drawing.Size(354, 19);
            this.OptionAutoShowOnDrag.TabIndex = 5;
            this.OptionAutoShowOnDrag.Text = "Automatically show icons when drag/dropping to the desktop";
            this.OptionAutoShowOnDrag.UseVisualStyleBackColor = true;
            this.OptionAutoShowOnDrag.CheckedChanged += new System.EventHandler(this.OptionAutoShow_CheckedChanged);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel3.ColumnCount = 2;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel3.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(17, 568);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(1, 18, 0, 2);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 19F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(627, 19);
            this.tableLayoutPanel3.TabIndex = 20;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(115, 17);
            this.label3.TabIndex = 0;
            this.label3.Text = "Additional options";
            // 
            // panel3
            // 
            this.panel3.Anchor = System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panel3.BackColor = System.Drawing.Color.FromArgb(183, 183, 183);
            this.panel3.Location = new System.Drawing.Point(115, 10);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 3, 15, 0);
            this.panel3.MaximumSize = new System.Drawing.Size(6364, 1);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(497, 1);
            this.panel3.TabIndex = 5;
            // 
            // OptionEnabled
            // 
            this.OptionEnabled.AutoSize = true;
            this.OptionEnabled.ForeColor = System.Drawing.Color.Black;
            this.OptionEnabled.Location = new System.Drawing.Point(36, 340);
            this.OptionEnabled.Margin = new System.Windows.Forms.Padding(20, 6, 3, 3);
            this.OptionEnabled.Name = "OptionEnabled";
            this.OptionEnabled.Size = new System.Drawing.Size(68, 19);
            this.OptionEnabled.TabIndex = 1;
            this.OptionEnabled.Tag = "14,3";
            this.OptionEnabled.Text = "Enabled";
            this.OptionEnabled.UseVisualStyleBackColor = true;
            this.OptionEnabled.CheckedChanged += new System.EventHandler(this.OptionEnabled_CheckedChanged);
            // 
            // OptionShowOnBoot
            // 
            this.OptionShowOnBoot.AutoSize = true;
            this.OptionShowOnBoot.Location = new System.Drawing.Point(36, 595);
            this.OptionShowOnBoot.Margin = new System.Windows.Forms.Padding(20, 6, 3, 3);
            this.OptionShowOnBoot.Name = "OptionShowOnBoot";
            this.OptionShowOnBoot.Size = new System.Drawing.Size(178, 19);
            this.OptionShowOnBoot.TabIndex = 2;
            this.OptionShowOnBoot.Text = "Always show icons at startup";
            this.OptionShowOnBoot.UseVisualStyleBackColor = true;
            this.OptionShowOnBoot.CheckedChanged += new System.EventHandler(this.OptionShowOnBoot_CheckedChanged);
            // 
            // BottomOfPageScrollbarSpacer
            // 
            this.BottomOfPageScrollbarSpacer.Location = new System.Drawing.Point(16, 617);
            this.BottomOfPageScrollbarSpacer.Margin = new System.Windows.Forms.Padding(0);
            this.BottomOfPageScrollbarSpacer.Name = "BottomOfPageScrollbarSpacer";
            this.BottomOfPageScrollbarSpacer.Size = new System.Drawing.Size(127, 70);
            this.BottomOfPageScrollbarSpacer.TabIndex = 31;
            // 
            // QuickhideOptionsExpansionCompensation
            // 
            this.QuickhideOptionsExpansionCompensation.Location = new System.Drawing.Point(16, 687);
            this.QuickhideOptionsExpansionCompensation.Margin = new System.Windows.Forms.Padding(0);
            this.QuickhideOptionsExpansionCompensation.Name = "QuickhideOptionsExpansionCompensation";
            this.QuickhideOptionsExpansionCompensation.Size = new System.Drawing.Size(127, 0);
            this.QuickhideOptionsExpansionCompensation.TabIndex = 32;
            this.QuickhideOptionsExpansionCompensation.Visible = false;
            // 
            // FeaturesQuickHide
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FeaturesQuickHide";
            this.Size = new System.Drawing.Size(661, 638);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.OptionAutoHideIdleChoices.ResumeLayout(false);
            this.OptionAutoHideIdleChoices.PerformLayout();
            this.OptionAutoShowChoices.ResumeLayout(false);
            this.OptionAutoShowChoices.PerformLayout();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private System.Windows.Forms.Panel FullWidthPanel;
        private System.Windows.Forms.Label HeaderLabel;
        private DesktopDockUI.NewUI.Controls.FullWidthTablePanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private Controls.WrappingCheckBox OptionEnabled;
        private System.Windows.Forms.Panel BottomOfPageScrollbarSpacer;
        private System.Windows.Forms.Label HeaderText;
        private System.Windows.Forms.LinkLabel HelpExclusions;
        private Controls.WrappingCheckBox OptionShowOnBoot;
        private Controls.WrappingCheckBox OptionAutoHideIdle;
        private Controls.WrappingCheckBox OptionAutoShow;
        private System.Windows.Forms.LinkLabel HelpUsing;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.CheckBox HomeCheckbox;
        private System.Windows.Forms.FlowLayoutPanel OptionAutoHideIdleChoices;
        private System.Windows.Forms.RadioButton OptionAutoHideIdle0;
        private System.Windows.Forms.RadioButton OptionAutoHideIdle1;
        private System.Windows.Forms.RadioButton OptionAutoHideIdle30;
        private System.Windows.Forms.RadioButton OptionAutoHideIdle120;
        private System.Windows.Forms.RadioButton OptionAutoHideIdle600;
		private System.Windows.Forms.Panel QuickhideOptionsExpansionCompensation;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.FlowLayoutPanel OptionAutoShowChoices;
        private Controls.WrappingCheckBox OptionAutoShowOnDrag;
        private Controls.WrappingCheckBox OptionExcludeDockedFences;
    }
}
