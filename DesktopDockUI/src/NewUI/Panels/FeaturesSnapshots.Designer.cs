namespace DesktopDockUI.NewUI.Panels
{
    partial class FeaturesSnapshots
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
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.HomeCheckbox = new System.Windows.Forms.CheckBox();
            this.FullWidthPanel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new DesktopDockUI.NewUI.Controls.FullWidthTablePanel();
            this.label2 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.OptionPreserveLayoutNone = new DesktopDockUI.NewUI.Controls.WrappingRadioButton();
            this.OptionPreserveLayoutScale = new DesktopDockUI.NewUI.Controls.WrappingRadioButton();
            this.OptionPreserveLayoutPerResolution = new DesktopDockUI.NewUI.Controls.WrappingRadioButton();
            this.OptionIconsFollowPrimaryScreen = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionPreserveLayoutResetArea = new System.Windows.Forms.Panel();
            this.OptionPreserveLayoutReset = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label5 = new System.Windows.Forms.Label();
            this.panel5 = new System.Windows.Forms.Panel();
            this.OptionSnapInLine = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.OptionSnapSpacing = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionSnapSpacingPixels = new System.Windows.Forms.NumericUpDown();
            this.OptionSnapSpacingPixelsText = new System.Windows.Forms.Label();
            this.OptionSnapSize = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.TipDisableSnapping = new System.Windows.Forms.Label();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.AutoTakeSnapshots = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.BackupsList = new DesktopDockUI.Controls.BufferedListview();
            this.PerformAutoLayout = new System.Windows.Forms.Button();
            this.BackupsTakeShot = new System.Windows.Forms.Button();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel2 = new System.Windows.Forms.Panel();
            this.FlickSensitivityReset = new System.Windows.Forms.LinkLabel();
            this.FlickSensitivityLabelA = new System.Windows.Forms.Label();
            this.FlickSensitivityLabelB = new System.Windows.Forms.Label();
            this.FlickSensitivity = new System.Windows.Forms.TrackBar();
            this.FlickingEnabled = new System.Windows.Forms.CheckBox();
            this.FlickSensitivityLabel = new System.Windows.Forms.Label();
            this.BottomOfPageScrollbarSpacer = new System.Windows.Forms.Panel();
            this.ContentsPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.OptionPreserveLayoutResetArea.SuspendLayout();
            this.tableLayoutPanel4.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionSnapSpacingPixels)).BeginInit();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel3.SuspendLayout();
            this.tableLayoutPanel3.SuspendLayout();
            this.flowLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlickSensitivity)).BeginInit();
            this.SuspendLayout();
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.HomeCheckbox);
            this.ContentsPanel.Controls.Add(this.FullWidthPanel);
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.label4);
            this.ContentsPanel.Controls.Add(this.OptionPreserveLayoutNone);
            this.ContentsPanel.Controls.Add(this.OptionPreserveLayoutScale);
            this.ContentsPanel.Controls.Add(this.OptionPreserveLayoutPerResolution);
            this.ContentsPanel.Controls.Add(this.OptionIconsFollowPrimaryScreen);
            this.ContentsPanel.Controls.Add(this.OptionPreserveLayoutResetArea);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel4);
            this.ContentsPanel.Controls.Add(this.OptionSnapInLine);
            this.ContentsPanel.Controls.Add(this.flowLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.OptionSnapSize);
            this.ContentsPanel.Controls.Add(this.TipDisableSnapping);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel2);
            this.ContentsPanel.Controls.Add(this.AutoTakeSnapshots);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel5);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel3);
            this.ContentsPanel.Controls.Add(this.flowLayoutPanel2);
            this.ContentsPanel.Controls.Add(this.BottomOfPageScrollbarSpacer);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(32, 28, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(1192, 1116);
            this.ContentsPanel.TabIndex = 10;
            this.ContentsPanel.WrapContents = false;
            // 
            // HomeCheckbox
            // 
            this.HomeCheckbox.Enabled = false;
            this.HomeCheckbox.Location = new System.Drawing.Point(32, 28);
            this.HomeCheckbox.Margin = new System.Windows.Forms.Padding(0);
            this.HomeCheckbox.Name = "HomeCheckbox";
            this.HomeCheckbox.Size = new System.Drawing.Size(0, 0);
            this.HomeCheckbox.TabIndex = 1;
            this.HomeCheckbox.UseVisualStyleBackColor = true;
            // 
            // FullWidthPanel
            // 
            this.FullWidthPanel.Location = new System.Drawing.Point(32, 28);
            this.FullWidthPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FullWidthPanel.Name = "FullWidthPanel";
            this.FullWidthPanel.Size = new System.Drawing.Size(400, 2);
            this.FullWidthPanel.TabIndex = 12;
            // 
            // HeaderLabel
            // 
            this.HeaderLabel.AutoSize = true;
            this.HeaderLabel.Font = new System.Drawing.Font("Segoe UI", 15.75F);
            this.HeaderLabel.ForeColor = System.Drawing.Color.Black;
            this.HeaderLabel.Location = new System.Drawing.Point(32, 30);
            this.HeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 36);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(591, 57);
            this.HeaderLabel.TabIndex = 30;
            this.HeaderLabel.Text = "Layout features and snapshots";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(34, 123);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(2, 0, 0, 4);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1124, 38);
            this.tableLayoutPanel1.TabIndex = 22;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(301, 36);
            this.label2.TabIndex = 0;
            this.label2.Text = "Layout auto-adjustments";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel1.Location = new System.Drawing.Point(301, 21);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(793, 2);
            this.panel1.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(70, 175);
            this.label4.Margin = new System.Windows.Forms.Padding(38, 10, 6, 14);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(347, 32);
            this.label4.TabIndex = 29;
            this.label4.Text = "On screen resolution changes...";
            // 
            // OptionPreserveLayoutNone
            // 
            this.OptionPreserveLayoutNone.AutoSize = true;
            this.OptionPreserveLayoutNone.Location = new System.Drawing.Point(78, 225);
            this.OptionPreserveLayoutNone.Margin = new System.Windows.Forms.Padding(46, 4, 6, 6);
            this.OptionPreserveLayoutNone.Name = "OptionPreserveLayoutNone";
            this.OptionPreserveLayoutNone.Size = new System.Drawing.Size(408, 36);
            this.OptionPreserveLayoutNone.TabIndex = 0;
            this.OptionPreserveLayoutNone.TabStop = true;
            this.OptionPreserveLayoutNone.Text = "Don't preserve my desktop layout";
            this.OptionPreserveLayoutNone.UseVisualStyleBackColor = true;
            this.OptionPreserveLayoutNone.CheckedChanged += new System.EventHandler(this.OptionPreserveLayout_CheckedChanged);
            // 
            // OptionPreserveLayoutScale
            // 
            this.OptionPreserveLayoutScale.AutoSize = true;
            this.OptionPreserveLayoutScale.Location = new System.Drawing.Point(78, 273);
            this.OptionPreserveLayoutScale.Margin = new System.Windows.Forms.Padding(46, 6, 6, 6);
            this.OptionPreserveLayoutScale.Name = "OptionPreserveLayoutScale";
            this.OptionPreserveLayoutScale.Size = new System.Drawing.Size(574, 36);
            this.OptionPreserveLayoutScale.TabIndex = 1;
            this.OptionPreserveLayoutScale.TabStop = true;
            this.OptionPreserveLayoutScale.Text = "Preserve my desktop layout by scaling my Fences";
            this.OptionPreserveLayoutScale.UseVisualStyleBackColor = true;
            this.OptionPreserveLayoutScale.CheckedChanged += new System.EventHandler(this.OptionPreserveLayout_CheckedChanged);
            // 
            // OptionPreserveLayoutPerResolution
            // 
            this.OptionPreserveLayoutPerResolution.AutoSize = true;
            this.OptionPreserveLayoutPerResolution.Location = new System.Drawing.Point(78, 321);
            this.OptionPreserveLayoutPerResolution.Margin = new System.Windows.Forms.Padding(46, 6, 6, 6);
            this.OptionPreserveLayoutPerResolution.Name = "OptionPreserveLayoutPerResolution";
            this.OptionPreserveLayoutPerResolution.Size = new System.Drawing.Size(681, 36);
            this.OptionPreserveLayoutPerResolution.TabIndex = 2;
            this.OptionPreserveLayoutPerResolution.TabStop = true;
            this.OptionPreserveLayoutPerResolution.Text = "Store my Fences' positions on a per-screen-resolution basis";
            this.OptionPreserveLayoutPerResolution.UseVisualStyleBackColor = true;
            this.OptionPreserveLayoutPerResolution.CheckedChanged += new System.EventHandler(this.OptionPreserveLayout_CheckedChanged);
            // 
            // OptionIconsFollowPrimaryScreen
            // 
            this.OptionIconsFollowPrimaryScreen.AutoSize = true;
            this.OptionIconsFollowPrimaryScreen.Location = new System.Drawing.Point(78, 371);
            this.OptionIconsFollowPrimaryScreen.Margin = new System.Windows.Forms.Padding(46, 8, 6, 6);
            this.OptionIconsFollowPrimaryScreen.Name = "OptionIconsFollowPrimaryScreen";
            this.OptionIconsFollowPrimaryScreen.Size = new System.Drawing.Size(684, 36);
            this.OptionIconsFollowPrimaryScreen.TabIndex = 4;
            this.OptionIconsFollowPrimaryScreen.Text = "When I plug in a new primary monitor, move my icons to it.";
            this.OptionIconsFollowPrimaryScreen.UseVisualStyleBackColor = true;
            this.OptionIconsFollowPrimaryScreen.CheckedChanged += new System.EventHandler(this.OptionIconsFollowPrimaryScreen_CheckedChanged);
            // 
            // OptionPreserveLayoutResetArea
            // 
            this.OptionPreserveLayoutResetArea.AutoSize = true;
            this.OptionPreserveLayoutResetArea.Controls.Add(this.OptionPreserveLayoutReset);
            this.OptionPreserveLayoutResetArea.Location = new System.Drawing.Point(110, 421);
            this.OptionPreserveLayoutResetArea.Margin = new System.Windows.Forms.Padding(78, 8, 6, 6);
            this.OptionPreserveLayoutResetArea.Name = "OptionPreserveLayoutResetArea";
            this.OptionPreserveLayoutResetArea.Size = new System.Drawing.Size(531, 32);
            this.OptionPreserveLayoutResetArea.TabIndex = 33;
            // 
            // OptionPreserveLayoutReset
            // 
            this.OptionPreserveLayoutReset.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.OptionPreserveLayoutReset.AutoSize = true;
            this.OptionPreserveLayoutReset.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.OptionPreserveLayoutReset.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.OptionPreserveLayoutReset.Location = new System.Drawing.Point(0, 0);
            this.OptionPreserveLayoutReset.Margin = new System.Windows.Forms.Padding(0);
            this.OptionPreserveLayoutReset.Name = "OptionPreserveLayoutReset";
            this.OptionPreserveLayoutReset.Size = new System.Drawing.Size(531, 32);
            this.OptionPreserveLayoutReset.TabIndex = 3;
            this.OptionPreserveLayoutReset.TabStop = true;
            this.OptionPreserveLayoutReset.Tag = "15,139";
            this.OptionPreserveLayoutReset.Text = "Reset saved settings for other screen resolutions";
            this.OptionPreserveLayoutReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.OptionPreserveLayoutReset_LinkClicked);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel4.Controls.Add(this.label5, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.panel5, 1, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(34, 503);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(2, 44, 0, 6);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 2;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(1124, 38);
            this.tableLayoutPanel4.TabIndex = 45;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(234, 36);
            this.label5.TabIndex = 0;
            this.label5.Text = "Snapping / spacing";
            // 
            // panel5
            // 
            this.panel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel5.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel5.Location = new System.Drawing.Point(234, 20);
            this.panel5.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel5.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(860, 2);
            this.panel5.TabIndex = 5;
            // 
            // OptionSnapInLine
            // 
            this.OptionSnapInLine.AutoSize = true;
            this.OptionSnapInLine.ForeColor = System.Drawing.Color.Black;
            this.OptionSnapInLine.Location = new System.Drawing.Point(78, 553);
            this.OptionSnapInLine.Margin = new System.Windows.Forms.Padding(46, 6, 6, 6);
            this.OptionSnapInLine.Name = "OptionSnapInLine";
            this.OptionSnapInLine.Size = new System.Drawing.Size(429, 36);
            this.OptionSnapInLine.TabIndex = 42;
            this.OptionSnapInLine.Tag = "14,3";
            this.OptionSnapInLine.Text = "Keep Fences lined up when moving";
            this.OptionSnapInLine.UseVisualStyleBackColor = true;
            this.OptionSnapInLine.CheckedChanged += new System.EventHandler(this.OptionSnapInLine_CheckedChanged);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.OptionSnapSpacing);
            this.flowLayoutPanel1.Controls.Add(this.OptionSnapSpacingPixels);
            this.flowLayoutPanel1.Controls.Add(this.OptionSnapSpacingPixelsText);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(72, 599);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(40, 4, 0, 2);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(669, 46);
            this.flowLayoutPanel1.TabIndex = 44;
            this.flowLayoutPanel1.WrapContents = false;
            // 
            // OptionSnapSpacing
            // 
            this.OptionSnapSpacing.AutoSize = true;
            this.OptionSnapSpacing.ForeColor = System.Drawing.Color.Black;
            this.OptionSnapSpacing.Location = new System.Drawing.Point(6, 4);
            this.OptionSnapSpacing.Margin = new System.Windows.Forms.Padding(6, 4, 0, 6);
            this.OptionSnapSpacing.Name = "OptionSnapSpacing";
            this.OptionSnapSpacing.Size = new System.Drawing.Size(262, 36);
            this.OptionSnapSpacing.TabIndex = 0;
            this.OptionSnapSpacing.Tag = "14,3";
            this.OptionSnapSpacing.Text = "Keep Fences spaced";
            this.OptionSnapSpacing.UseVisualStyleBackColor = true;
            this.OptionSnapSpacing.CheckedChanged += new System.EventHandler(this.OptionSnapSpacing_CheckedChanged);
            // 
            // OptionSnapSpacingPixels
            // 
            this.OptionSnapSpacingPixels.AutoSize = true;
            this.flowLayoutPanel1.SetFlowBreak(this.OptionSnapSpacingPixels, true);
            this.OptionSnapSpacingPixels.Location = new System.Drawing.Point(268, 0);
            this.OptionSnapSpacingPixels.Margin = new System.Windows.Forms.Padding(0);
            this.OptionSnapSpacingPixels.Name = "OptionSnapSpacingPixels";
            this.OptionSnapSpacingPixels.Size = new System.Drawing.Size(70, 39);
            this.OptionSnapSpacingPixels.TabIndex = 1;
            this.OptionSnapSpacingPixels.ValueChanged += new System.EventHandler(this.OptionSnapSpacingPixels_ValueChanged);
            // 
            // OptionSnapSpacingPixelsText
            // 
            this.OptionSnapSpacingPixelsText.AutoSize = true;
            this.OptionSnapSpacingPixelsText.Location = new System.Drawing.Point(344, 6);
            this.OptionSnapSpacingPixelsText.Margin = new System.Windows.Forms.Padding(6, 6, 36, 6);
            this.OptionSnapSpacingPixelsText.Name = "OptionSnapSpacingPixelsText";
            this.OptionSnapSpacingPixelsText.Size = new System.Drawing.Size(289, 32);
            this.OptionSnapSpacingPixelsText.TabIndex = 2;
            this.OptionSnapSpacingPixelsText.Text = "pixels apart when moving";
            // 
            // OptionSnapSize
            // 
            this.OptionSnapSize.AutoSize = true;
            this.OptionSnapSize.ForeColor = System.Drawing.Color.Black;
            this.OptionSnapSize.Location = new System.Drawing.Point(78, 653);
            this.OptionSnapSize.Margin = new System.Windows.Forms.Padding(46, 6, 6, 6);
            this.OptionSnapSize.Name = "OptionSnapSize";
            this.OptionSnapSize.Size = new System.Drawing.Size(880, 36);
            this.OptionSnapSize.TabIndex = 43;
            this.OptionSnapSize.Tag = "14,3";
            this.OptionSnapSize.Text = "Keep Fences sized to even multiples of icons (1x1, 2x2, 3x2, etc) when resizing";
            this.OptionSnapSize.UseVisualStyleBackColor = true;
            this.OptionSnapSize.CheckedChanged += new System.EventHandler(this.OptionSnapSize_CheckedChanged);
            // 
            // TipDisableSnapping
            // 
            this.TipDisableSnapping.AutoSize = true;
            this.TipDisableSnapping.ForeColor = System.Drawing.Color.Gray;
            this.TipDisableSnapping.Location = new System.Drawing.Point(72, 701);
            this.TipDisableSnapping.Margin = new System.Windows.Forms.Padding(40, 6, 6, 6);
            this.TipDisableSnapping.Name = "TipDisableSnapping";
            this.TipDisableSnapping.Size = new System.Drawing.Size(500, 32);
            this.TipDisableSnapping.TabIndex = 46;
            this.TipDisableSnapping.Text = "Disable snapping at any time by holding shift";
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
            this.tableLayoutPanel2.Location = new System.Drawing.Point(34, 783);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(2, 44, 0, 4);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(1124, 38);
            this.tableLayoutPanel2.TabIndex = 20;
            this.tableLayoutPanel2.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(214, 36);
            this.label1.TabIndex = 0;
            this.label1.Text = "Layout snapshots";
            this.label1.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel2.Location = new System.Drawing.Point(214, 21);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel2.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(880, 2);
            this.panel2.TabIndex = 5;
            this.panel2.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // AutoTakeSnapshots
            // 
            this.AutoTakeSnapshots.AutoSize = true;
            this.AutoTakeSnapshots.ForeColor = System.Drawing.Color.Black;
            this.AutoTakeSnapshots.Location = new System.Drawing.Point(78, 837);
            this.AutoTakeSnapshots.Margin = new System.Windows.Forms.Padding(46, 12, 6, 6);
            this.AutoTakeSnapshots.Name = "AutoTakeSnapshots";
            this.AutoTakeSnapshots.Size = new System.Drawing.Size(851, 36);
            this.AutoTakeSnapshots.TabIndex = 26;
            this.AutoTakeSnapshots.Tag = "14,3";
            this.AutoTakeSnapshots.Text = "Automatically take daily backup snapshots (most recent 3 days will be kept)";
            this.AutoTakeSnapshots.UseVisualStyleBackColor = true;
            this.AutoTakeSnapshots.CheckedChanged += new System.EventHandler(this.AutoTakeSnapshots_CheckedChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 1;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.tableLayoutPanel5.Controls.Add(this.panel3, 0, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(34, 883);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(2, 4, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.Size = new System.Drawing.Size(1124, 326);
            this.tableLayoutPanel5.TabIndex = 20;
            this.tableLayoutPanel5.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // panel3
            // 
            this.panel3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel3.Controls.Add(this.BackupsList);
            this.panel3.Controls.Add(this.PerformAutoLayout);
            this.panel3.Controls.Add(this.BackupsTakeShot);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(44, 0);
            this.panel3.Margin = new System.Windows.Forms.Padding(44, 0, 48, 0);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(1032, 362);
            this.panel3.TabIndex = 27;
            // 
            // BackupsList
            // 
            this.BackupsList.Alignment = System.Windows.Forms.ListViewAlignment.Left;
            this.BackupsList.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BackupsList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
            this.BackupsList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.BackupsList.Location = new System.Drawing.Point(2, 2);
            this.BackupsList.Margin = new System.Windows.Forms.Padding(0);
            this.BackupsList.Name = "BackupsList";
            this.BackupsList.Size = new System.Drawing.Size(1028, 250);
            this.BackupsList.TabIndex = 0;
            this.BackupsList.UseCompatibleStateImageBehavior = false;
            this.BackupsList.SelectedIndexChanged += new System.EventHandler(this.BackupsList_SelectedIndexChanged);
            this.BackupsList.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // PerformAutoLayout
            // 
            this.PerformAutoLayout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PerformAutoLayout.ForeColor = System.Drawing.Color.Black;
            this.PerformAutoLayout.Location = new System.Drawing.Point(402, 272);
            this.PerformAutoLayout.Margin = new System.Windows.Forms.Padding(0);
            this.PerformAutoLayout.Name = "PerformAutoLayout";
            this.PerformAutoLayout.Size = new System.Drawing.Size(332, 52);
            this.PerformAutoLayout.TabIndex = 1;
            this.PerformAutoLayout.Tag = "6,10";
            this.PerformAutoLayout.Text = "Perform automatic layout";
            this.PerformAutoLayout.UseCompatibleTextRendering = true;
            this.PerformAutoLayout.UseVisualStyleBackColor = true;
            this.PerformAutoLayout.Click += new System.EventHandler(this.PerformAutoLayout_Click);
            // 
            // BackupsTakeShot
            // 
            this.BackupsTakeShot.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BackupsTakeShot.ForeColor = System.Drawing.Color.Black;
            this.BackupsTakeShot.Location = new System.Drawing.Point(760, 272);
            this.BackupsTakeShot.Margin = new System.Windows.Forms.Padding(0);
            this.BackupsTakeShot.Name = "BackupsTakeShot";
            this.BackupsTakeShot.Size = new System.Drawing.Size(272, 52);
            this.BackupsTakeShot.TabIndex = 1;
            this.BackupsTakeShot.Tag = "6,10";
            this.BackupsTakeShot.Text = "Take snapshot";
            this.BackupsTakeShot.UseCompatibleTextRendering = true;
            this.BackupsTakeShot.UseVisualStyleBackColor = true;
            this.BackupsTakeShot.Click += new System.EventHandler(this.BackupsTakeShot_Click);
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
            this.tableLayoutPanel3.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(34, 1253);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(2, 44, 0, 4);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 72F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(1124, 38);
            this.tableLayoutPanel3.TabIndex = 20;
            this.tableLayoutPanel3.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(332, 36);
            this.label3.TabIndex = 0;
            this.label3.Text = "Touch-based layout abilities";
            this.label3.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel4.Location = new System.Drawing.Point(332, 21);
            this.panel4.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel4.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(762, 2);
            this.panel4.TabIndex = 5;
            this.panel4.EnabledChanged += new System.EventHandler(this.ALWAYSENDABLED_EnabledChanged);
            // 
            // flowLayoutPanel2
            // 
            this.flowLayoutPanel2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.flowLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel2.Controls.Add(this.FlickSensitivityReset);
            this.flowLayoutPanel2.Controls.Add(this.FlickSensitivityLabelA);
            this.flowLayoutPanel2.Controls.Add(this.FlickSensitivityLabelB);
            this.flowLayoutPanel2.Controls.Add(this.FlickSensitivity);
            this.flowLayoutPanel2.Controls.Add(this.FlickingEnabled);
            this.flowLayoutPanel2.Controls.Add(this.FlickSensitivityLabel);
            this.flowLayoutPanel2.Location = new System.Drawing.Point(72, 1299);
            this.flowLayoutPanel2.Margin = new System.Windows.Forms.Padding(40, 4, 0, 2);
            this.flowLayoutPanel2.Name = "flowLayoutPanel2";
            this.flowLayoutPanel2.Size = new System.Drawing.Size(1086, 190);
            this.flowLayoutPanel2.TabIndex = 44;
            // 
            // FlickSensitivityReset
            // 
            this.FlickSensitivityReset.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(84)))), ((int)(((byte)(141)))), ((int)(((byte)(212)))));
            this.FlickSensitivityReset.AutoSize = true;
            this.FlickSensitivityReset.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.FlickSensitivityReset.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.FlickSensitivityReset.Location = new System.Drawing.Point(748, 78);
            this.FlickSensitivityReset.Margin = new System.Windows.Forms.Padding(34, 6, 6, 6);
            this.FlickSensitivityReset.Name = "FlickSensitivityReset";
            this.FlickSensitivityReset.Size = new System.Drawing.Size(72, 32);
            this.FlickSensitivityReset.TabIndex = 22;
            this.FlickSensitivityReset.TabStop = true;
            this.FlickSensitivityReset.Tag = "15,139";
            this.FlickSensitivityReset.Text = "Reset";
            this.FlickSensitivityReset.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.FlickSensitivityReset_LinkClicked);
            // 
            // FlickSensitivityLabelA
            // 
            this.FlickSensitivityLabelA.Location = new System.Drawing.Point(166, 120);
            this.FlickSensitivityLabelA.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.FlickSensitivityLabelA.Name = "FlickSensitivityLabelA";
            this.FlickSensitivityLabelA.Size = new System.Drawing.Size(156, 46);
            this.FlickSensitivityLabelA.TabIndex = 19;
            this.FlickSensitivityLabelA.Text = "Less";
            // 
            // FlickSensitivityLabelB
            // 
            this.FlickSensitivityLabelB.Location = new System.Drawing.Point(574, 120);
            this.FlickSensitivityLabelB.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.FlickSensitivityLabelB.Name = "FlickSensitivityLabelB";
            this.FlickSensitivityLabelB.Size = new System.Drawing.Size(156, 46);
            this.FlickSensitivityLabelB.TabIndex = 19;
            this.FlickSensitivityLabelB.Text = "More";
            this.FlickSensitivityLabelB.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // FlickSensitivity
            // 
            this.FlickSensitivity.Location = new System.Drawing.Point(154, 76);
            this.FlickSensitivity.Margin = new System.Windows.Forms.Padding(6);
            this.FlickSensitivity.Maximum = 250;
            this.FlickSensitivity.Minimum = 25;
            this.FlickSensitivity.Name = "FlickSensitivity";
            this.FlickSensitivity.Size = new System.Drawing.Size(590, 90);
            this.FlickSensitivity.TabIndex = 17;
            this.FlickSensitivity.Text = "FlickSensitivity";
            this.FlickSensitivity.TickStyle = System.Windows.Forms.TickStyle.None;
            this.FlickSensitivity.Value = 100;
            this.FlickSensitivity.Scroll += new System.EventHandler(this.FlickSensitivity_Scroll);
            // 
            // FlickingEnabled
            // 
            this.FlickingEnabled.AutoSize = true;
            this.FlickingEnabled.Location = new System.Drawing.Point(6, 16);
            this.FlickingEnabled.Margin = new System.Windows.Forms.Padding(6);
            this.FlickingEnabled.Name = "FlickingEnabled";
            this.FlickingEnabled.Size = new System.Drawing.Size(816, 36);
            this.FlickingEnabled.TabIndex = 16;
            this.FlickingEnabled.Tag = "14,4";
            this.FlickingEnabled.Text = "Enable \"flicking\" icons into fences (intended for touch-enabled systems)";
            this.FlickingEnabled.UseVisualStyleBackColor = true;
            this.FlickingEnabled.CheckedChanged += new System.EventHandler(this.FlickingEnabled_CheckedChanged);
            // 
            // FlickSensitivityLabel
            // 
            this.FlickSensitivityLabel.Location = new System.Drawing.Point(8, 78);
            this.FlickSensitivityLabel.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.FlickSensitivityLabel.Name = "FlickSensitivityLabel";
            this.FlickSensitivityLabel.Size = new System.Drawing.Size(156, 68);
            this.FlickSensitivityLabel.TabIndex = 18;
            this.FlickSensitivityLabel.Tag = "14,5";
            this.FlickSensitivityLabel.Text = "Sensitivity:";
            this.FlickSensitivityLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // BottomOfPageScrollbarSpacer
            // 
            this.BottomOfPageScrollbarSpacer.Location = new System.Drawing.Point(32, 1491);
            this.BottomOfPageScrollbarSpacer.Margin = new System.Windows.Forms.Padding(0);
            this.BottomOfPageScrollbarSpacer.Name = "BottomOfPageScrollbarSpacer";
            this.BottomOfPageScrollbarSpacer.Size = new System.Drawing.Size(254, 140);
            this.BottomOfPageScrollbarSpacer.TabIndex = 31;
            // 
            // FeaturesSnapshots
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ContentsPanel);
            this.Name = "FeaturesSnapshots";
            this.Size = new System.Drawing.Size(1192, 1116);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.OptionPreserveLayoutResetArea.ResumeLayout(false);
            this.OptionPreserveLayoutResetArea.PerformLayout();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.OptionSnapSpacingPixels)).EndInit();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.flowLayoutPanel2.ResumeLayout(false);
            this.flowLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FlickSensitivity)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel ContentsPanel;
        private System.Windows.Forms.Panel FullWidthPanel;
        private DesktopDockUI.NewUI.Controls.FullWidthTablePanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label4;
        private DesktopDockUI.NewUI.Controls.WrappingRadioButton OptionPreserveLayoutNone;
        private DesktopDockUI.NewUI.Controls.WrappingRadioButton OptionPreserveLayoutScale;
        private DesktopDockUI.NewUI.Controls.WrappingRadioButton OptionPreserveLayoutPerResolution;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label1;
        private DesktopDockUI.NewUI.Controls.WrappingCheckBox AutoTakeSnapshots;
        private System.Windows.Forms.Label HeaderLabel;
        private System.Windows.Forms.Panel BottomOfPageScrollbarSpacer;
        private DesktopDockUI.NewUI.Controls.WrappingCheckBox OptionIconsFollowPrimaryScreen;
        private System.Windows.Forms.CheckBox HomeCheckbox;
        private System.Windows.Forms.LinkLabel OptionPreserveLayoutReset;
        private System.Windows.Forms.Panel OptionPreserveLayoutResetArea;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Label label5;
        private DesktopDockUI.NewUI.Controls.WrappingCheckBox OptionSnapInLine;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private DesktopDockUI.NewUI.Controls.WrappingCheckBox OptionSnapSpacing;
        private System.Windows.Forms.NumericUpDown OptionSnapSpacingPixels;
        private System.Windows.Forms.Label OptionSnapSpacingPixelsText;
        private DesktopDockUI.NewUI.Controls.WrappingCheckBox OptionSnapSize;
        private System.Windows.Forms.Label TipDisableSnapping;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel flowLayoutPanel2;
        private System.Windows.Forms.Label FlickSensitivityLabelB;
        private System.Windows.Forms.TrackBar FlickSensitivity;
        private System.Windows.Forms.CheckBox FlickingEnabled;
        private System.Windows.Forms.Label FlickSensitivityLabel;
        private System.Windows.Forms.LinkLabel FlickSensitivityReset;
        private System.Windows.Forms.Label FlickSensitivityLabelA;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
        private System.Windows.Forms.Panel panel3;
        private DesktopDockUI.Controls.BufferedListview BackupsList;
        private System.Windows.Forms.Button PerformAutoLayout;
        private System.Windows.Forms.Button BackupsTakeShot;
    }
}
