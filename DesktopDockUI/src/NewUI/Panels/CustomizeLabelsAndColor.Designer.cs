using DesktopDockUI.NewUI.Controls;
using System.Windows.Forms;

namespace DesktopDockUI.NewUI.Panels
{
	public partial class CustomizeLabelsAndColor
	{
		private void InitializeComponent()
		{
            this.ContentsPanel = new DesktopDockUI.NewUI.Controls.GuardedScrollFlowLayoutPanel();
            this.AlwaysThereCheckbox = new System.Windows.Forms.CheckBox();
            this.HomeCheckbox = new System.Windows.Forms.CheckBox();
            this.FullWidthPanel = new System.Windows.Forms.Panel();
            this.HeaderLabel = new System.Windows.Forms.Label();
            this.ClearwaterLayoutHeader = new DesktopDockUI.NewUI.Controls.FullWidthTablePanel();
            this.panel6 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.ClearwaterLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.DellFenceCountRight = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.DellFenceCountLeft = new System.Windows.Forms.ComboBox();
            this.label6 = new System.Windows.Forms.Label();
            this.ClearwaterLayoutPanel2 = new System.Windows.Forms.FlowLayoutPanel();
            this.ClearwaterEnabled = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.tableLayoutPanel5 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel5 = new System.Windows.Forms.Panel();
            this.Label_0Picture = new System.Windows.Forms.PictureBox();
            this.Label_2Picture = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.ShowLabels1 = new System.Windows.Forms.RadioButton();
            this.Label_1Picture = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            this.ShowLabels2 = new System.Windows.Forms.RadioButton();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.ShowLabels3 = new System.Windows.Forms.RadioButton();
            this.HeaderLabelDisclaimer = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new DesktopDockUI.NewUI.Controls.FullWidthTablePanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.OptionPerFenceCustomizeArea = new System.Windows.Forms.FlowLayoutPanel();
            this.OptionPerFenceCustomize = new System.Windows.Forms.ComboBox();
            this.ResetFenceAppearance = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.Picker = new DesktopDockUI.Dialogs.Panes.EffectsColorPicker();
            this.ResetFenceAppearance2 = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.tableLayoutPanel6 = new System.Windows.Forms.TableLayoutPanel();
            this.label4 = new System.Windows.Forms.Label();
            this.panel3 = new System.Windows.Forms.Panel();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.HelpAnimation = new System.Windows.Forms.PictureBox();
            this.BlurBackgroundsOption = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.Outline = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.HideScrollbars = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionFadeIcons = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.OptionTaskbarControls = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.SquareEdgesOption = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.ConfigureHideShortcutOverlay = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.tableLayoutPanel7 = new System.Windows.Forms.TableLayoutPanel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.HelpIndividualFenceSkinning = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.OptionResetCustomFences = new DesktopDockUI.Helpers.Controls.CustomLinkLabel();
            this.BottomOfPageScrollbarSpacer = new System.Windows.Forms.Panel();
            this.AnimateIconsCheckbox = new DesktopDockUI.NewUI.Controls.WrappingCheckBox();
            this.ContentsPanel.SuspendLayout();
            this.ClearwaterLayoutHeader.SuspendLayout();
            this.ClearwaterLayoutPanel.SuspendLayout();
            this.ClearwaterLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel5.SuspendLayout();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Label_0Picture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_2Picture)).BeginInit();
            this.tableLayoutPanel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Label_1Picture)).BeginInit();
            this.tableLayoutPanel3.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.OptionPerFenceCustomizeArea.SuspendLayout();
            this.tableLayoutPanel6.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HelpAnimation)).BeginInit();
            this.tableLayoutPanel7.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentsPanel
            // 
            this.ContentsPanel.AutoScroll = true;
            this.ContentsPanel.Controls.Add(this.AlwaysThereCheckbox);
            this.ContentsPanel.Controls.Add(this.HomeCheckbox);
            this.ContentsPanel.Controls.Add(this.FullWidthPanel);
            this.ContentsPanel.Controls.Add(this.HeaderLabel);
            this.ContentsPanel.Controls.Add(this.ClearwaterLayoutHeader);
            this.ContentsPanel.Controls.Add(this.ClearwaterLayoutPanel);
            this.ContentsPanel.Controls.Add(this.ClearwaterLayoutPanel2);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel5);
            this.ContentsPanel.Controls.Add(this.panel5);
            this.ContentsPanel.Controls.Add(this.HeaderLabelDisclaimer);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.OptionPerFenceCustomizeArea);
            this.ContentsPanel.Controls.Add(this.Picker);
            this.ContentsPanel.Controls.Add(this.ResetFenceAppearance2);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel6);
            this.ContentsPanel.Controls.Add(this.flowLayoutPanel1);
            this.ContentsPanel.Controls.Add(this.tableLayoutPanel7);
            this.ContentsPanel.Controls.Add(this.HelpIndividualFenceSkinning);
            this.ContentsPanel.Controls.Add(this.OptionResetCustomFences);
            this.ContentsPanel.Controls.Add(this.BottomOfPageScrollbarSpacer);
            this.ContentsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentsPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ContentsPanel.Location = new System.Drawing.Point(0, 0);
            this.ContentsPanel.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ContentsPanel.Name = "ContentsPanel";
            this.ContentsPanel.Padding = new System.Windows.Forms.Padding(32, 26, 0, 0);
            this.ContentsPanel.Size = new System.Drawing.Size(649, 1718);
            this.ContentsPanel.TabIndex = 22;
            this.ContentsPanel.WrapContents = false;
            // 
            // AlwaysThereCheckbox
            // 
            this.AlwaysThereCheckbox.Location = new System.Drawing.Point(32, 26);
            this.AlwaysThereCheckbox.Margin = new System.Windows.Forms.Padding(0);
            this.AlwaysThereCheckbox.Name = "AlwaysThereCheckbox";
            this.AlwaysThereCheckbox.Size = new System.Drawing.Size(0, 0);
            this.AlwaysThereCheckbox.TabIndex = 1;
            this.AlwaysThereCheckbox.UseVisualStyleBackColor = true;
            // 
            // HomeCheckbox
            // 
            this.HomeCheckbox.Enabled = false;
            this.HomeCheckbox.Location = new System.Drawing.Point(32, 26);
            this.HomeCheckbox.Margin = new System.Windows.Forms.Padding(0);
            this.HomeCheckbox.Name = "HomeCheckbox";
            this.HomeCheckbox.Size = new System.Drawing.Size(0, 0);
            this.HomeCheckbox.TabIndex = 0;
            this.HomeCheckbox.UseVisualStyleBackColor = true;
            // 
            // FullWidthPanel
            // 
            this.FullWidthPanel.Location = new System.Drawing.Point(32, 26);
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
            this.HeaderLabel.Location = new System.Drawing.Point(32, 28);
            this.HeaderLabel.Margin = new System.Windows.Forms.Padding(0, 0, 0, 42);
            this.HeaderLabel.Name = "HeaderLabel";
            this.HeaderLabel.Size = new System.Drawing.Size(453, 57);
            this.HeaderLabel.TabIndex = 0;
            this.HeaderLabel.Text = "Customize your Fences";
            // 
            // ClearwaterLayoutHeader
            // 
            this.ClearwaterLayoutHeader.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClearwaterLayoutHeader.ColumnCount = 2;
            this.ClearwaterLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ClearwaterLayoutHeader.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.ClearwaterLayoutHeader.Controls.Add(this.panel6, 1, 0);
            this.ClearwaterLayoutHeader.Controls.Add(this.label5, 0, 0);
            this.ClearwaterLayoutHeader.Location = new System.Drawing.Point(38, 127);
            this.ClearwaterLayoutHeader.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ClearwaterLayoutHeader.Name = "ClearwaterLayoutHeader";
            this.ClearwaterLayoutHeader.RowCount = 2;
            this.ClearwaterLayoutHeader.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.ClearwaterLayoutHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.ClearwaterLayoutHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.ClearwaterLayoutHeader.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.ClearwaterLayoutHeader.Size = new System.Drawing.Size(577, 38);
            this.ClearwaterLayoutHeader.TabIndex = 32;
            this.ClearwaterLayoutHeader.Visible = false;
            // 
            // panel6
            // 
            this.panel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel6.Location = new System.Drawing.Point(92, 20);
            this.panel6.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel6.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(455, 2);
            this.panel6.TabIndex = 5;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(0, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(92, 36);
            this.label5.TabIndex = 0;
            this.label5.Text = "Layout";
            // 
            // ClearwaterLayoutPanel
            // 
            this.ClearwaterLayoutPanel.AutoSize = true;
            this.ClearwaterLayoutPanel.ColumnCount = 2;
            this.ClearwaterLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ClearwaterLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.ClearwaterLayoutPanel.Controls.Add(this.DellFenceCountRight, 1, 1);
            this.ClearwaterLayoutPanel.Controls.Add(this.label7, 0, 1);
            this.ClearwaterLayoutPanel.Controls.Add(this.DellFenceCountLeft, 1, 0);
            this.ClearwaterLayoutPanel.Controls.Add(this.label6, 0, 0);
            this.ClearwaterLayoutPanel.Location = new System.Drawing.Point(94, 188);
            this.ClearwaterLayoutPanel.Margin = new System.Windows.Forms.Padding(62, 23, 6, 11);
            this.ClearwaterLayoutPanel.Name = "ClearwaterLayoutPanel";
            this.ClearwaterLayoutPanel.RowCount = 2;
            this.ClearwaterLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ClearwaterLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.ClearwaterLayoutPanel.Size = new System.Drawing.Size(388, 124);
            this.ClearwaterLayoutPanel.TabIndex = 4;
            this.ClearwaterLayoutPanel.Visible = false;
            // 
            // DellFenceCountRight
            // 
            this.DellFenceCountRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DellFenceCountRight.FormattingEnabled = true;
            this.DellFenceCountRight.Location = new System.Drawing.Point(248, 73);
            this.DellFenceCountRight.Margin = new System.Windows.Forms.Padding(7, 11, 7, 11);
            this.DellFenceCountRight.Name = "DellFenceCountRight";
            this.DellFenceCountRight.Size = new System.Drawing.Size(133, 40);
            this.DellFenceCountRight.TabIndex = 2;
            this.DellFenceCountRight.SelectedIndexChanged += new System.EventHandler(this.DellFenceCountRight_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label7.Location = new System.Drawing.Point(3, 62);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(235, 62);
            this.label7.TabIndex = 3;
            this.label7.Text = "Panels on right edge";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // DellFenceCountLeft
            // 
            this.DellFenceCountLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.DellFenceCountLeft.FormattingEnabled = true;
            this.DellFenceCountLeft.Location = new System.Drawing.Point(248, 11);
            this.DellFenceCountLeft.Margin = new System.Windows.Forms.Padding(7, 11, 7, 11);
            this.DellFenceCountLeft.Name = "DellFenceCountLeft";
            this.DellFenceCountLeft.Size = new System.Drawing.Size(133, 40);
            this.DellFenceCountLeft.TabIndex = 1;
            this.DellFenceCountLeft.SelectedIndexChanged += new System.EventHandler(this.DellFenceCountLeft_SelectedIndexChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label6.Location = new System.Drawing.Point(3, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(235, 62);
            this.label6.TabIndex = 0;
            this.label6.Text = "Panels on left edge";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ClearwaterLayoutPanel2
            // 
            this.ClearwaterLayoutPanel2.AutoSize = true;
            this.ClearwaterLayoutPanel2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClearwaterLayoutPanel2.Controls.Add(this.ClearwaterEnabled);
            this.ClearwaterLayoutPanel2.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.ClearwaterLayoutPanel2.Location = new System.Drawing.Point(91, 323);
            this.ClearwaterLayoutPanel2.Margin = new System.Windows.Forms.Padding(59, 0, 0, 54);
            this.ClearwaterLayoutPanel2.Name = "ClearwaterLayoutPanel2";
            this.ClearwaterLayoutPanel2.Size = new System.Drawing.Size(146, 48);
            this.ClearwaterLayoutPanel2.TabIndex = 37;
            this.ClearwaterLayoutPanel2.Visible = false;
            // 
            // ClearwaterEnabled
            // 
            this.ClearwaterEnabled.AutoSize = true;
            this.ClearwaterEnabled.ForeColor = System.Drawing.Color.Black;
            this.ClearwaterEnabled.Location = new System.Drawing.Point(8, 6);
            this.ClearwaterEnabled.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.ClearwaterEnabled.Name = "ClearwaterEnabled";
            this.ClearwaterEnabled.Size = new System.Drawing.Size(132, 36);
            this.ClearwaterEnabled.TabIndex = 3;
            this.ClearwaterEnabled.Tag = "14,3";
            this.ClearwaterEnabled.Text = "Enabled";
            this.ClearwaterEnabled.UseVisualStyleBackColor = true;
            this.ClearwaterEnabled.CheckedChanged += new System.EventHandler(this.ClearwaterEnabled_CheckedChanged);
            // 
            // tableLayoutPanel5
            // 
            this.tableLayoutPanel5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel5.ColumnCount = 2;
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel5.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel5.Controls.Add(this.label3, 0, 0);
            this.tableLayoutPanel5.Controls.Add(this.panel2, 1, 0);
            this.tableLayoutPanel5.Location = new System.Drawing.Point(38, 425);
            this.tableLayoutPanel5.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.tableLayoutPanel5.Name = "tableLayoutPanel5";
            this.tableLayoutPanel5.RowCount = 1;
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel5.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel5.Size = new System.Drawing.Size(969, 38);
            this.tableLayoutPanel5.TabIndex = 5;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(0, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(156, 36);
            this.label3.TabIndex = 3;
            this.label3.Text = "Show Labels";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel2.Location = new System.Drawing.Point(156, 21);
            this.panel2.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel2.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(783, 2);
            this.panel2.TabIndex = 5;
            // 
            // panel5
            // 
            this.panel5.AutoSize = true;
            this.panel5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.panel5.Controls.Add(this.Label_0Picture);
            this.panel5.Controls.Add(this.Label_2Picture);
            this.panel5.Controls.Add(this.tableLayoutPanel4);
            this.panel5.Controls.Add(this.Label_1Picture);
            this.panel5.Controls.Add(this.tableLayoutPanel3);
            this.panel5.Controls.Add(this.tableLayoutPanel2);
            this.panel5.Location = new System.Drawing.Point(94, 497);
            this.panel5.Margin = new System.Windows.Forms.Padding(62, 34, 6, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(786, 223);
            this.panel5.TabIndex = 0;
            // 
            // Label_0Picture
            // 
            this.Label_0Picture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Label_0Picture.Image = global::DesktopDockUI.Properties.Resources.Label1a;
            this.Label_0Picture.Location = new System.Drawing.Point(5, 0);
            this.Label_0Picture.Margin = new System.Windows.Forms.Padding(0);
            this.Label_0Picture.Name = "Label_0Picture";
            this.Label_0Picture.Size = new System.Drawing.Size(224, 146);
            this.Label_0Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Label_0Picture.TabIndex = 14;
            this.Label_0Picture.TabStop = false;
            this.Label_0Picture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_0Picture_Click);
            // 
            // Label_2Picture
            // 
            this.Label_2Picture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Label_2Picture.Image = global::DesktopDockUI.Properties.Resources.Label3a;
            this.Label_2Picture.Location = new System.Drawing.Point(552, 0);
            this.Label_2Picture.Margin = new System.Windows.Forms.Padding(0);
            this.Label_2Picture.Name = "Label_2Picture";
            this.Label_2Picture.Size = new System.Drawing.Size(224, 146);
            this.Label_2Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Label_2Picture.TabIndex = 12;
            this.Label_2Picture.TabStop = false;
            this.Label_2Picture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_2Picture_Click);
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.ColumnCount = 1;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Controls.Add(this.ShowLabels1, 0, 0);
            this.tableLayoutPanel4.Location = new System.Drawing.Point(0, 155);
            this.tableLayoutPanel4.Margin = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 1;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(234, 62);
            this.tableLayoutPanel4.TabIndex = 0;
            // 
            // ShowLabels1
            // 
            this.ShowLabels1.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ShowLabels1.AutoCheck = false;
            this.ShowLabels1.AutoSize = true;
            this.ShowLabels1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowLabels1.Location = new System.Drawing.Point(65, 0);
            this.ShowLabels1.Margin = new System.Windows.Forms.Padding(0);
            this.ShowLabels1.Name = "ShowLabels1";
            this.ShowLabels1.Size = new System.Drawing.Size(104, 39);
            this.ShowLabels1.TabIndex = 0;
            this.ShowLabels1.TabStop = true;
            this.ShowLabels1.Text = "Never";
            this.ShowLabels1.UseCompatibleTextRendering = true;
            this.ShowLabels1.UseVisualStyleBackColor = true;
            this.ShowLabels1.CheckedChanged += new System.EventHandler(this.ShowLabels1_CheckedChanged);
            this.ShowLabels1.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ShowLabels1_KeyUp);
            this.ShowLabels1.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_0Picture_Click);
            // 
            // Label_1Picture
            // 
            this.Label_1Picture.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Label_1Picture.Image = global::DesktopDockUI.Properties.Resources.Label2a;
            this.Label_1Picture.Location = new System.Drawing.Point(278, 0);
            this.Label_1Picture.Margin = new System.Windows.Forms.Padding(0);
            this.Label_1Picture.Name = "Label_1Picture";
            this.Label_1Picture.Size = new System.Drawing.Size(224, 146);
            this.Label_1Picture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Label_1Picture.TabIndex = 13;
            this.Label_1Picture.TabStop = false;
            this.Label_1Picture.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_1Picture_Click);
            // 
            // tableLayoutPanel3
            // 
            this.tableLayoutPanel3.ColumnCount = 1;
            this.tableLayoutPanel3.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Controls.Add(this.ShowLabels2, 0, 0);
            this.tableLayoutPanel3.Location = new System.Drawing.Point(272, 155);
            this.tableLayoutPanel3.Margin = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel3.Name = "tableLayoutPanel3";
            this.tableLayoutPanel3.RowCount = 1;
            this.tableLayoutPanel3.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel3.Size = new System.Drawing.Size(234, 62);
            this.tableLayoutPanel3.TabIndex = 1;
            // 
            // ShowLabels2
            // 
            this.ShowLabels2.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ShowLabels2.AutoCheck = false;
            this.ShowLabels2.AutoSize = true;
            this.ShowLabels2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowLabels2.Location = new System.Drawing.Point(14, 0);
            this.ShowLabels2.Margin = new System.Windows.Forms.Padding(0);
            this.ShowLabels2.Name = "ShowLabels2";
            this.ShowLabels2.Size = new System.Drawing.Size(205, 36);
            this.ShowLabels2.TabIndex = 0;
            this.ShowLabels2.TabStop = true;
            this.ShowLabels2.Text = "On Mouseover";
            this.ShowLabels2.UseVisualStyleBackColor = true;
            this.ShowLabels2.CheckedChanged += new System.EventHandler(this.ShowLabels2_CheckedChanged);
            this.ShowLabels2.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ShowLabels2_KeyUp);
            this.ShowLabels2.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_1Picture_Click);
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Controls.Add(this.ShowLabels3, 0, 0);
            this.tableLayoutPanel2.Location = new System.Drawing.Point(546, 155);
            this.tableLayoutPanel2.Margin = new System.Windows.Forms.Padding(6);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(234, 62);
            this.tableLayoutPanel2.TabIndex = 2;
            // 
            // ShowLabels3
            // 
            this.ShowLabels3.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.ShowLabels3.AutoCheck = false;
            this.ShowLabels3.AutoSize = true;
            this.ShowLabels3.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ShowLabels3.Location = new System.Drawing.Point(60, 0);
            this.ShowLabels3.Margin = new System.Windows.Forms.Padding(0);
            this.ShowLabels3.Name = "ShowLabels3";
            this.ShowLabels3.Size = new System.Drawing.Size(114, 39);
            this.ShowLabels3.TabIndex = 0;
            this.ShowLabels3.TabStop = true;
            this.ShowLabels3.Text = "Always";
            this.ShowLabels3.UseCompatibleTextRendering = true;
            this.ShowLabels3.UseVisualStyleBackColor = true;
            this.ShowLabels3.CheckedChanged += new System.EventHandler(this.ShowLabels3_CheckedChanged);
            this.ShowLabels3.KeyUp += new System.Windows.Forms.KeyEventHandler(this.ShowLabels3_KeyUp);
            this.ShowLabels3.MouseClick += new System.Windows.Forms.MouseEventHandler(this.Label_2Picture_Click);
            // 
            // HeaderLabelDisclaimer
            // 
            this.HeaderLabelDisclaimer.AutoSize = true;
            this.HeaderLabelDisclaimer.ForeColor = System.Drawing.Color.Black;
            this.HeaderLabelDisclaimer.Location = new System.Drawing.Point(97, 720);
            this.HeaderLabelDisclaimer.Margin = new System.Windows.Forms.Padding(65, 0, 6, 28);
            this.HeaderLabelDisclaimer.Name = "HeaderLabelDisclaimer";
            this.HeaderLabelDisclaimer.Size = new System.Drawing.Size(592, 32);
            this.HeaderLabelDisclaimer.TabIndex = 39;
            this.HeaderLabelDisclaimer.Text = "* Labels will still show on Folder Portals on mouseover";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label2, 0, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(38, 780);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(6, 0, 0, 21);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(577, 38);
            this.tableLayoutPanel1.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel1.Location = new System.Drawing.Point(332, 20);
            this.panel1.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel1.MaximumSize = new System.Drawing.Size(12728, 2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(215, 2);
            this.panel1.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(0, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(332, 36);
            this.label2.TabIndex = 0;
            this.label2.Text = "Background Style and Color";
            // 
            // OptionPerFenceCustomizeArea
            // 
            this.OptionPerFenceCustomizeArea.AutoSize = true;
            this.OptionPerFenceCustomizeArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.OptionPerFenceCustomizeArea.Controls.Add(this.OptionPerFenceCustomize);
            this.OptionPerFenceCustomizeArea.Controls.Add(this.ResetFenceAppearance);
            this.OptionPerFenceCustomizeArea.Location = new System.Drawing.Point(91, 839);
            this.OptionPerFenceCustomizeArea.Margin = new System.Windows.Forms.Padding(59, 0, 6, 16);
            this.OptionPerFenceCustomizeArea.Name = "OptionPerFenceCustomizeArea";
            this.OptionPerFenceCustomizeArea.Size = new System.Drawing.Size(490, 60);
            this.OptionPerFenceCustomizeArea.TabIndex = 1;
            this.OptionPerFenceCustomizeArea.WrapContents = false;
            // 
            // OptionPerFenceCustomize
            // 
            this.OptionPerFenceCustomize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.OptionPerFenceCustomize.FormattingEnabled = true;
            this.OptionPerFenceCustomize.Location = new System.Drawing.Point(6, 6);
            this.OptionPerFenceCustomize.Margin = new System.Windows.Forms.Padding(6);
            this.OptionPerFenceCustomize.Name = "OptionPerFenceCustomize";
            this.OptionPerFenceCustomize.Size = new System.Drawing.Size(287, 40);
            this.OptionPerFenceCustomize.TabIndex = 0;
            this.OptionPerFenceCustomize.SelectedIndexChanged += new System.EventHandler(this.OptionPerFenceCustomize_SelectedIndexChanged);
            // 
            // ResetFenceAppearance
            // 
            this.ResetFenceAppearance.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.ResetFenceAppearance.AutoSize = true;
            this.ResetFenceAppearance.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ResetFenceAppearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ResetFenceAppearance.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ResetFenceAppearance.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ResetFenceAppearance.LinkEnabled = true;
            this.ResetFenceAppearance.Location = new System.Drawing.Point(301, 14);
            this.ResetFenceAppearance.Margin = new System.Windows.Forms.Padding(2, 14, 6, 14);
            this.ResetFenceAppearance.Name = "ResetFenceAppearance";
            this.ResetFenceAppearance.Size = new System.Drawing.Size(183, 32);
            this.ResetFenceAppearance.TabIndex = 1;
            this.ResetFenceAppearance.Tag = "5,10";
            this.ResetFenceAppearance.Text = "Reset to default";
            this.ResetFenceAppearance.Visible = false;
            this.ResetFenceAppearance.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ResetFenceAppearance.Click += new System.EventHandler(this.ResetFenceAppearance_Click);
            // 
            // Picker
            // 
            this.Picker.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.Picker.AutoSize = true;
            this.Picker.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Picker.BackColor = System.Drawing.Color.White;
            this.Picker.FenceID = 0;
            this.Picker.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Picker.Location = new System.Drawing.Point(88, 920);
            this.Picker.Margin = new System.Windows.Forms.Padding(56, 5, 6, 27);
            this.Picker.Name = "Picker";
            this.Picker.Size = new System.Drawing.Size(913, 428);
            this.Picker.TabIndex = 2;
            this.Picker.SettingChanged += new System.EventHandler(this.Picker_SettingChanged);
            this.Picker.Load += new System.EventHandler(this.Picker_Load);
            // 
            // ResetFenceAppearance2
            // 
            this.ResetFenceAppearance2.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.ResetFenceAppearance2.AutoSize = true;
            this.ResetFenceAppearance2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ResetFenceAppearance2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ResetFenceAppearance2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ResetFenceAppearance2.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ResetFenceAppearance2.LinkEnabled = true;
            this.ResetFenceAppearance2.Location = new System.Drawing.Point(89, 1375);
            this.ResetFenceAppearance2.Margin = new System.Windows.Forms.Padding(57, 0, 6, 14);
            this.ResetFenceAppearance2.Name = "ResetFenceAppearance2";
            this.ResetFenceAppearance2.Size = new System.Drawing.Size(183, 32);
            this.ResetFenceAppearance2.TabIndex = 34;
            this.ResetFenceAppearance2.Tag = "5,10";
            this.ResetFenceAppearance2.Text = "Reset to default";
            this.ResetFenceAppearance2.Visible = false;
            this.ResetFenceAppearance2.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ResetFenceAppearance2.Click += new System.EventHandler(this.ResetFenceAppearance2_Click);
            // 
            // tableLayoutPanel6
            // 
            this.tableLayoutPanel6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel6.ColumnCount = 2;
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel6.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel6.Controls.Add(this.label4, 0, 0);
            this.tableLayoutPanel6.Controls.Add(this.panel3, 1, 0);
            this.tableLayoutPanel6.Location = new System.Drawing.Point(38, 1444);
            this.tableLayoutPanel6.Margin = new System.Windows.Forms.Padding(6, 23, 0, 11);
            this.tableLayoutPanel6.Name = "tableLayoutPanel6";
            this.tableLayoutPanel6.RowCount = 1;
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel6.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel6.Size = new System.Drawing.Size(969, 38);
            this.tableLayoutPanel6.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(0, 0);
            this.label4.Margin = new System.Windows.Forms.Padding(0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(222, 36);
            this.label4.TabIndex = 3;
            this.label4.Text = "Additional Tweaks";
            // 
            // panel3
            // 
            this.panel3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel3.Location = new System.Drawing.Point(222, 21);
            this.panel3.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel3.MaximumSize = new System.Drawing.Size(462, 2);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(462, 2);
            this.panel3.TabIndex = 5;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.AutoSize = true;
            this.flowLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel1.Controls.Add(this.HelpAnimation);
            this.flowLayoutPanel1.Controls.Add(this.AnimateIconsCheckbox);
            this.flowLayoutPanel1.Controls.Add(this.BlurBackgroundsOption);
            this.flowLayoutPanel1.Controls.Add(this.Outline);
            this.flowLayoutPanel1.Controls.Add(this.HideScrollbars);
            this.flowLayoutPanel1.Controls.Add(this.OptionFadeIcons);
            this.flowLayoutPanel1.Controls.Add(this.OptionTaskbarControls);
            this.flowLayoutPanel1.Controls.Add(this.SquareEdgesOption);
            this.flowLayoutPanel1.Controls.Add(this.ConfigureHideShortcutOverlay);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(91, 1493);
            this.flowLayoutPanel1.Margin = new System.Windows.Forms.Padding(59, 0, 0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(615, 572);
            this.flowLayoutPanel1.TabIndex = 4;
            // 
            // HelpAnimation
            // 
            this.HelpAnimation.Image = global::DesktopDockUI.Properties.Resources.FeatureCustomizationStill;
            this.HelpAnimation.Location = new System.Drawing.Point(5, 10);
            this.HelpAnimation.Margin = new System.Windows.Forms.Padding(5, 10, 0, 16);
            this.HelpAnimation.Name = "HelpAnimation";
            this.HelpAnimation.Size = new System.Drawing.Size(437, 214);
            this.HelpAnimation.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.HelpAnimation.TabIndex = 40;
            this.HelpAnimation.TabStop = false;
            // 
            // BlurBackgroundsOption
            // 
            this.BlurBackgroundsOption.AutoSize = true;
            this.BlurBackgroundsOption.ForeColor = System.Drawing.Color.Black;
            this.BlurBackgroundsOption.Location = new System.Drawing.Point(8, 246);
            this.BlurBackgroundsOption.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.BlurBackgroundsOption.Name = "BlurBackgroundsOption";
            this.BlurBackgroundsOption.Size = new System.Drawing.Size(586, 36);
            this.BlurBackgroundsOption.TabIndex = 41;
            this.BlurBackgroundsOption.Tag = "14,3";
            this.BlurBackgroundsOption.Text = "Translucent Fence backgrounds (Windows 10 only)";
            this.BlurBackgroundsOption.UseVisualStyleBackColor = true;
            this.BlurBackgroundsOption.CheckedChanged += new System.EventHandler(this.BlurBackgroundsOption_CheckedChanged);
            // 
            // Outline
            // 
            this.Outline.AutoSize = true;
            this.Outline.ForeColor = System.Drawing.Color.Black;
            this.Outline.Location = new System.Drawing.Point(8, 294);
            this.Outline.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.Outline.Name = "Outline";
            this.Outline.Size = new System.Drawing.Size(258, 36);
            this.Outline.TabIndex = 0;
            this.Outline.Tag = "5,11";
            this.Outline.Text = "Outline Fence areas";
            this.Outline.UseVisualStyleBackColor = true;
            this.Outline.CheckedChanged += new System.EventHandler(this.Outline_CheckedChanged);
            // 
            // HideScrollbars
            // 
            this.HideScrollbars.AutoSize = true;
            this.HideScrollbars.ForeColor = System.Drawing.Color.Black;
            this.HideScrollbars.Location = new System.Drawing.Point(8, 342);
            this.HideScrollbars.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.HideScrollbars.Name = "HideScrollbars";
            this.HideScrollbars.Size = new System.Drawing.Size(400, 36);
            this.HideScrollbars.TabIndex = 2;
            this.HideScrollbars.Tag = "5,12";
            this.HideScrollbars.Text = "Fade out scrollbars when inactive";
            this.HideScrollbars.UseVisualStyleBackColor = true;
            this.HideScrollbars.CheckedChanged += new System.EventHandler(this.HideScrollbars_CheckedChanged);
            // 
            // OptionFadeIcons
            // 
            this.OptionFadeIcons.AutoSize = true;
            this.OptionFadeIcons.ForeColor = System.Drawing.Color.Black;
            this.OptionFadeIcons.Location = new System.Drawing.Point(8, 390);
            this.OptionFadeIcons.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.OptionFadeIcons.Name = "OptionFadeIcons";
            this.OptionFadeIcons.Size = new System.Drawing.Size(601, 36);
            this.OptionFadeIcons.TabIndex = 3;
            this.OptionFadeIcons.Tag = "14,3";
            this.OptionFadeIcons.Text = "Fade-in faded Fences when the mouse is over them";
            this.OptionFadeIcons.UseVisualStyleBackColor = true;
            this.OptionFadeIcons.CheckedChanged += new System.EventHandler(this.OptionFadeIcons_CheckedChanged);
            // 
            // OptionTaskbarControls
            // 
            this.OptionTaskbarControls.AutoSize = true;
            this.OptionTaskbarControls.ForeColor = System.Drawing.Color.Black;
            this.OptionTaskbarControls.Location = new System.Drawing.Point(8, 438);
            this.OptionTaskbarControls.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.OptionTaskbarControls.Name = "OptionTaskbarControls";
            this.OptionTaskbarControls.Size = new System.Drawing.Size(552, 36);
            this.OptionTaskbarControls.TabIndex = 3;
            this.OptionTaskbarControls.Tag = "14,3";
            this.OptionTaskbarControls.Text = "Show titlebar buttons on Fences on mouseover";
            this.OptionTaskbarControls.UseVisualStyleBackColor = true;
            this.OptionTaskbarControls.Visible = false;
            this.OptionTaskbarControls.CheckedChanged += new System.EventHandler(this.OptionTaskbarControls_CheckedChanged);
            // 
            // SquareEdgesOption
            // 
            this.SquareEdgesOption.AutoSize = true;
            this.SquareEdgesOption.ForeColor = System.Drawing.Color.Black;
            this.SquareEdgesOption.Location = new System.Drawing.Point(8, 486);
            this.SquareEdgesOption.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.SquareEdgesOption.Name = "SquareEdgesOption";
            this.SquareEdgesOption.Size = new System.Drawing.Size(420, 36);
            this.SquareEdgesOption.TabIndex = 3;
            this.SquareEdgesOption.Tag = "14,3";
            this.SquareEdgesOption.Text = "Show Fences with rounded corners";
            this.SquareEdgesOption.UseVisualStyleBackColor = true;
            this.SquareEdgesOption.CheckedChanged += new System.EventHandler(this.SquareEdgesOption_CheckedChanged);
            // 
            // ConfigureHideShortcutOverlay
            // 
            this.ConfigureHideShortcutOverlay.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.ConfigureHideShortcutOverlay.AutoSize = true;
            this.ConfigureHideShortcutOverlay.Cursor = System.Windows.Forms.Cursors.Hand;
            this.ConfigureHideShortcutOverlay.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ConfigureHideShortcutOverlay.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.ConfigureHideShortcutOverlay.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ConfigureHideShortcutOverlay.LinkEnabled = true;
            this.ConfigureHideShortcutOverlay.Location = new System.Drawing.Point(0, 534);
            this.ConfigureHideShortcutOverlay.Margin = new System.Windows.Forms.Padding(0, 6, 6, 6);
            this.ConfigureHideShortcutOverlay.Name = "ConfigureHideShortcutOverlay";
            this.ConfigureHideShortcutOverlay.Size = new System.Drawing.Size(424, 32);
            this.ConfigureHideShortcutOverlay.TabIndex = 4;
            this.ConfigureHideShortcutOverlay.Tag = "5,10";
            this.ConfigureHideShortcutOverlay.Text = "Hide shortcut arrows on desktop icons";
            this.ConfigureHideShortcutOverlay.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.ConfigureHideShortcutOverlay.Click += new System.EventHandler(this.ConfigureHideShortcutOverlay_Click);
            // 
            // tableLayoutPanel7
            // 
            this.tableLayoutPanel7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLayoutPanel7.ColumnCount = 2;
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel7.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel7.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel7.Controls.Add(this.panel4, 1, 0);
            this.tableLayoutPanel7.Location = new System.Drawing.Point(38, 2105);
            this.tableLayoutPanel7.Margin = new System.Windows.Forms.Padding(6, 40, 0, 11);
            this.tableLayoutPanel7.Name = "tableLayoutPanel7";
            this.tableLayoutPanel7.RowCount = 1;
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel7.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 38F));
            this.tableLayoutPanel7.Size = new System.Drawing.Size(969, 38);
            this.tableLayoutPanel7.TabIndex = 5;
            this.tableLayoutPanel7.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Margin = new System.Windows.Forms.Padding(0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(301, 36);
            this.label1.TabIndex = 3;
            this.label1.Text = "Per-Fence Customization";
            // 
            // panel4
            // 
            this.panel4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panel4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(183)))), ((int)(((byte)(183)))), ((int)(((byte)(183)))));
            this.panel4.Location = new System.Drawing.Point(301, 21);
            this.panel4.Margin = new System.Windows.Forms.Padding(0, 6, 30, 0);
            this.panel4.MaximumSize = new System.Drawing.Size(418, 2);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(418, 2);
            this.panel4.TabIndex = 5;
            // 
            // HelpIndividualFenceSkinning
            // 
            this.HelpIndividualFenceSkinning.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.HelpIndividualFenceSkinning.AutoSize = true;
            this.HelpIndividualFenceSkinning.Cursor = System.Windows.Forms.Cursors.Hand;
            this.HelpIndividualFenceSkinning.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpIndividualFenceSkinning.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.HelpIndividualFenceSkinning.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpIndividualFenceSkinning.LinkEnabled = true;
            this.HelpIndividualFenceSkinning.Location = new System.Drawing.Point(91, 2154);
            this.HelpIndividualFenceSkinning.Margin = new System.Windows.Forms.Padding(59, 0, 8, 16);
            this.HelpIndividualFenceSkinning.Name = "HelpIndividualFenceSkinning";
            this.HelpIndividualFenceSkinning.Size = new System.Drawing.Size(555, 32);
            this.HelpIndividualFenceSkinning.TabIndex = 5;
            this.HelpIndividualFenceSkinning.Tag = "5,10";
            this.HelpIndividualFenceSkinning.Text = "How to adjust the appearance of individual Fences";
            this.HelpIndividualFenceSkinning.Visible = false;
            this.HelpIndividualFenceSkinning.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.HelpIndividualFenceSkinning.Click += new System.EventHandler(this.HelpIndividualFenceSkinning_Click);
            // 
            // OptionResetCustomFences
            // 
            this.OptionResetCustomFences.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(51)))), ((int)(((byte)(153)))), ((int)(((byte)(255)))));
            this.OptionResetCustomFences.AutoSize = true;
            this.OptionResetCustomFences.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OptionResetCustomFences.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.OptionResetCustomFences.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.OptionResetCustomFences.LinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.OptionResetCustomFences.LinkEnabled = true;
            this.OptionResetCustomFences.Location = new System.Drawing.Point(91, 2202);
            this.OptionResetCustomFences.Margin = new System.Windows.Forms.Padding(59, 0, 8, 16);
            this.OptionResetCustomFences.Name = "OptionResetCustomFences";
            this.OptionResetCustomFences.Size = new System.Drawing.Size(444, 32);
            this.OptionResetCustomFences.TabIndex = 4;
            this.OptionResetCustomFences.Tag = "5,10";
            this.OptionResetCustomFences.Text = "Reset all individually-customized Fences";
            this.OptionResetCustomFences.Visible = false;
            this.OptionResetCustomFences.VisitedLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(102)))), ((int)(((byte)(204)))));
            this.OptionResetCustomFences.Click += new System.EventHandler(this.OptionResetCustomFences_Click);
            // 
            // BottomOfPageScrollbarSpacer
            // 
            this.BottomOfPageScrollbarSpacer.Location = new System.Drawing.Point(32, 2250);
            this.BottomOfPageScrollbarSpacer.Margin = new System.Windows.Forms.Padding(0);
            this.BottomOfPageScrollbarSpacer.Name = "BottomOfPageScrollbarSpacer";
            this.BottomOfPageScrollbarSpacer.Size = new System.Drawing.Size(254, 139);
            this.BottomOfPageScrollbarSpacer.TabIndex = 31;
            // 
            // AnimateIconsCheckbox
            // 
            this.AnimateIconsCheckbox.AutoSize = true;
            this.AnimateIconsCheckbox.ForeColor = System.Drawing.Color.Black;
            this.AnimateIconsCheckbox.Location = new System.Drawing.Point(8, 246);
            this.AnimateIconsCheckbox.Margin = new System.Windows.Forms.Padding(8, 6, 6, 6);
            this.AnimateIconsCheckbox.Name = "animateIconsCheckbox";
            this.AnimateIconsCheckbox.Size = new System.Drawing.Size(384, 36);
            this.AnimateIconsCheckbox.TabIndex = 42;
            this.AnimateIconsCheckbox.Tag = "14,3";
            this.AnimateIconsCheckbox.Text = "Animate icons when they move";
            this.AnimateIconsCheckbox.UseVisualStyleBackColor = true;
            this.AnimateIconsCheckbox.CheckedChanged += new System.EventHandler(this.AnimateIconsCheckbox_CheckedChanged);
            // 
            // CustomizeLabelsAndColor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.ContentsPanel);
            this.Name = "CustomizeLabelsAndColor";
            this.Size = new System.Drawing.Size(649, 1718);
            this.VisibleChanged += new System.EventHandler(this.CustomizeLabelsAndColor_VisibleChanged);
            this.ContentsPanel.ResumeLayout(false);
            this.ContentsPanel.PerformLayout();
            this.ClearwaterLayoutHeader.ResumeLayout(false);
            this.ClearwaterLayoutHeader.PerformLayout();
            this.ClearwaterLayoutPanel.ResumeLayout(false);
            this.ClearwaterLayoutPanel.PerformLayout();
            this.ClearwaterLayoutPanel2.ResumeLayout(false);
            this.ClearwaterLayoutPanel2.PerformLayout();
            this.tableLayoutPanel5.ResumeLayout(false);
            this.tableLayoutPanel5.PerformLayout();
            this.panel5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.Label_0Picture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Label_2Picture)).EndInit();
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Label_1Picture)).EndInit();
            this.tableLayoutPanel3.ResumeLayout(false);
            this.tableLayoutPanel3.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.OptionPerFenceCustomizeArea.ResumeLayout(false);
            this.OptionPerFenceCustomizeArea.PerformLayout();
            this.tableLayoutPanel6.ResumeLayout(false);
            this.tableLayoutPanel6.PerformLayout();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.flowLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.HelpAnimation)).EndInit();
            this.tableLayoutPanel7.ResumeLayout(false);
            this.tableLayoutPanel7.PerformLayout();
            this.ResumeLayout(false);

        }

		private GuardedScrollFlowLayoutPanel ContentsPanel;

		private CheckBox AlwaysThereCheckbox;

		private System.Windows.Forms.Label HeaderLabel;
		private System.Windows.Forms.Label label2;
		private DesktopDockUI.NewUI.Controls.FullWidthTablePanel tableLayoutPanel1;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.PictureBox Label_2Picture;
		private System.Windows.Forms.PictureBox Label_1Picture;
		private System.Windows.Forms.PictureBox Label_0Picture;
		private System.Windows.Forms.RadioButton ShowLabels1;
		private System.Windows.Forms.RadioButton ShowLabels2;
		private System.Windows.Forms.RadioButton ShowLabels3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel5;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label label3;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox HideScrollbars;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox Outline;
		private DesktopDockUI.Dialogs.Panes.EffectsColorPicker Picker;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel6;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
		private System.Windows.Forms.Panel FullWidthPanel;
		private System.Windows.Forms.Panel panel5;
		private System.Windows.Forms.Panel BottomOfPageScrollbarSpacer;
		private System.Windows.Forms.FlowLayoutPanel OptionPerFenceCustomizeArea;
		private System.Windows.Forms.ComboBox OptionPerFenceCustomize;
		private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
		private DesktopDockUI.Helpers.Controls.CustomLinkLabel ResetFenceAppearance;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox OptionFadeIcons;
		private DesktopDockUI.Helpers.Controls.CustomLinkLabel OptionResetCustomFences;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel7;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Label label1;
		private DesktopDockUI.Helpers.Controls.CustomLinkLabel HelpIndividualFenceSkinning;
		private System.Windows.Forms.CheckBox HomeCheckbox;
		private System.Windows.Forms.PictureBox HelpAnimation;
		private DesktopDockUI.Helpers.Controls.CustomLinkLabel ConfigureHideShortcutOverlay;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox OptionTaskbarControls;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox SquareEdgesOption;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox BlurBackgroundsOption;
		private DesktopDockUI.NewUI.Controls.FullWidthTablePanel ClearwaterLayoutHeader;
		private System.Windows.Forms.Panel panel6;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.ComboBox DellFenceCountLeft;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox DellFenceCountRight;
		private DesktopDockUI.Helpers.Controls.CustomLinkLabel ResetFenceAppearance2;
		private System.Windows.Forms.TableLayoutPanel ClearwaterLayoutPanel;
		private System.Windows.Forms.FlowLayoutPanel ClearwaterLayoutPanel2;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox ClearwaterEnabled;
		private System.Windows.Forms.Label HeaderLabelDisclaimer;
		private DesktopDockUI.NewUI.Controls.WrappingCheckBox AnimateIconsCheckbox;
	}
}
