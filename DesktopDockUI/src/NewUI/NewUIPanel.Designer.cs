namespace DesktopDockUI.NewUI
{
    partial class NewUIPanel
    {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.MainTablePanel = new System.Windows.Forms.TableLayoutPanel();
			this.NavPanel = new DesktopDockUI.Controls.BufferedFlowLayoutPanel();
			this.LinkIntroduction = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkCustomization = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkSwipe = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkFolderView = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkRollUp = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkQuickhide = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkSnapshots = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkAutoOrganize = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.FeaturesLinkKioskMode = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.LinkAbout = new DesktopDockUI.NewUI.Controls.NavLabel();
			this.OuterContents = new System.Windows.Forms.Panel();
			this.AdPanel = new System.Windows.Forms.Panel();
			this.AdPanelFeatureAvailable = new System.Windows.Forms.TableLayoutPanel();
			this.AdPanelYellowHilight = new System.Windows.Forms.Panel();
			this.AdPanelBuyArea = new System.Windows.Forms.TableLayoutPanel();
			this.PurchaseText = new System.Windows.Forms.Label();
			this.panel7 = new System.Windows.Forms.Panel();
			this.AdPanelBuyAllButton = new System.Windows.Forms.Button();
			this.AdPanelFeatureNotAvailable = new System.Windows.Forms.TableLayoutPanel();
			this.AdPanelNotAvailableYellowHilight = new System.Windows.Forms.Panel();
			this.UnavailableText = new System.Windows.Forms.Label();
			this.Contents = new System.Windows.Forms.Panel();
			this.MainTablePanel.SuspendLayout();
			this.NavPanel.SuspendLayout();
			this.OuterContents.SuspendLayout();
			this.AdPanel.SuspendLayout();
			this.AdPanelFeatureAvailable.SuspendLayout();
			this.AdPanelBuyArea.SuspendLayout();
			this.panel7.SuspendLayout();
			this.AdPanelFeatureNotAvailable.SuspendLayout();
			this.SuspendLayout();
			// 
			// MainTablePanel
			// 
			this.MainTablePanel.ColumnCount = 2;
			this.MainTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 450F));
			this.MainTablePanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MainTablePanel.Controls.Add(this.NavPanel, 0, 0);
			this.MainTablePanel.Controls.Add(this.OuterContents, 1, 0);
			this.MainTablePanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.MainTablePanel.Location = new System.Drawing.Point(0, 0);
			this.MainTablePanel.Margin = new System.Windows.Forms.Padding(0);
			this.MainTablePanel.Name = "MainTablePanel";
			this.MainTablePanel.RowCount = 1;
			this.MainTablePanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.MainTablePanel.Size = new System.Drawing.Size(1515, 901);
			this.MainTablePanel.TabIndex = 1;
			// 
			// NavPanel
			// 
			this.NavPanel.Controls.Add(this.LinkIntroduction);
			this.NavPanel.Controls.Add(this.FeaturesLinkCustomization);
			this.NavPanel.Controls.Add(this.FeaturesLinkSwipe);
			this.NavPanel.Controls.Add(this.FeaturesLinkFolderView);
			this.NavPanel.Controls.Add(this.FeaturesLinkRollUp);
			this.NavPanel.Controls.Add(this.FeaturesLinkQuickhide);
			this.NavPanel.Controls.Add(this.FeaturesLinkSnapshots);
			this.NavPanel.Controls.Add(this.FeaturesLinkAutoOrganize);
			this.NavPanel.Controls.Add(this.FeaturesLinkKioskMode);
			this.NavPanel.Controls.Add(this.LinkAbout);
			this.NavPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.NavPanel.Location = new System.Drawing.Point(0, 0);
			this.NavPanel.Margin = new System.Windows.Forms.Padding(0);
			this.NavPanel.Name = "NavPanel";
			this.NavPanel.Size = new System.Drawing.Size(450, 901);
			this.NavPanel.TabIndex = 0;
			this.NavPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.NavPanel_Paint);
			// 
			// LinkIntroduction
			// 
			this.LinkIntroduction.AlwaysBold = false;
			this.LinkIntroduction.AlwaysStrikeout = false;
			this.LinkIntroduction.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.LinkIntroduction.BackColor = System.Drawing.Color.Transparent;
			this.LinkIntroduction.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LinkIntroduction.Data = false;
			this.NavPanel.SetFlowBreak(this.LinkIntroduction, true);
			this.LinkIntroduction.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.LinkIntroduction.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.LinkIntroduction.Indented = false;
			this.LinkIntroduction.LinkEnabled = true;
			this.LinkIntroduction.Location = new System.Drawing.Point(0, 0);
			this.LinkIntroduction.Margin = new System.Windows.Forms.Padding(0);
			this.LinkIntroduction.Name = "LinkIntroduction";
			this.LinkIntroduction.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.LinkIntroduction.PairedWith = "";
			this.LinkIntroduction.PairedWithBold = "";
			this.LinkIntroduction.Selected = false;
			this.LinkIntroduction.Size = new System.Drawing.Size(450, 90);
			this.LinkIntroduction.TabIndex = 0;
			this.LinkIntroduction.TabStop = true;
			this.LinkIntroduction.Text = "Home";
			this.LinkIntroduction.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkCustomization
			// 
			this.FeaturesLinkCustomization.AlwaysBold = false;
			this.FeaturesLinkCustomization.AlwaysStrikeout = false;
			this.FeaturesLinkCustomization.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkCustomization.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkCustomization.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkCustomization.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkCustomization, true);
			this.FeaturesLinkCustomization.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkCustomization.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkCustomization.Indented = false;
			this.FeaturesLinkCustomization.LinkEnabled = true;
			this.FeaturesLinkCustomization.Location = new System.Drawing.Point(0, 90);
			this.FeaturesLinkCustomization.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkCustomization.Name = "FeaturesLinkCustomization";
			this.FeaturesLinkCustomization.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkCustomization.PairedWith = "BuyNowPrice2";
			this.FeaturesLinkCustomization.PairedWithBold = "";
			this.FeaturesLinkCustomization.Selected = false;
			this.FeaturesLinkCustomization.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkCustomization.TabIndex = 1;
			this.FeaturesLinkCustomization.TabStop = true;
			this.FeaturesLinkCustomization.Text = "Color && appearance";
			this.FeaturesLinkCustomization.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkSwipe
			// 
			this.FeaturesLinkSwipe.AlwaysBold = false;
			this.FeaturesLinkSwipe.AlwaysStrikeout = false;
			this.FeaturesLinkSwipe.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkSwipe.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkSwipe.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkSwipe.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkSwipe, true);
			this.FeaturesLinkSwipe.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkSwipe.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkSwipe.Indented = false;
			this.FeaturesLinkSwipe.LinkEnabled = true;
			this.FeaturesLinkSwipe.Location = new System.Drawing.Point(0, 180);
			this.FeaturesLinkSwipe.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkSwipe.Name = "FeaturesLinkSwipe";
			this.FeaturesLinkSwipe.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkSwipe.PairedWith = "BuyNowPrice3";
			this.FeaturesLinkSwipe.PairedWithBold = "";
			this.FeaturesLinkSwipe.Selected = false;
			this.FeaturesLinkSwipe.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkSwipe.TabIndex = 2;
			this.FeaturesLinkSwipe.TabStop = true;
			this.FeaturesLinkSwipe.Text = "Desktop Pages";
			this.FeaturesLinkSwipe.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkFolderView
			// 
			this.FeaturesLinkFolderView.AlwaysBold = false;
			this.FeaturesLinkFolderView.AlwaysStrikeout = false;
			this.FeaturesLinkFolderView.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkFolderView.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkFolderView.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkFolderView.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkFolderView, true);
			this.FeaturesLinkFolderView.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkFolderView.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkFolderView.Indented = false;
			this.FeaturesLinkFolderView.LinkEnabled = true;
			this.FeaturesLinkFolderView.Location = new System.Drawing.Point(0, 270);
			this.FeaturesLinkFolderView.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkFolderView.Name = "FeaturesLinkFolderView";
			this.FeaturesLinkFolderView.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkFolderView.PairedWith = "BuyNowPrice5";
			this.FeaturesLinkFolderView.PairedWithBold = "";
			this.FeaturesLinkFolderView.Selected = false;
			this.FeaturesLinkFolderView.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkFolderView.TabIndex = 3;
			this.FeaturesLinkFolderView.TabStop = true;
			this.FeaturesLinkFolderView.Text = "Folder Portals";
			this.FeaturesLinkFolderView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkRollUp
			// 
			this.FeaturesLinkRollUp.AlwaysBold = false;
			this.FeaturesLinkRollUp.AlwaysStrikeout = false;
			this.FeaturesLinkRollUp.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkRollUp.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkRollUp.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkRollUp.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkRollUp, true);
			this.FeaturesLinkRollUp.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkRollUp.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkRollUp.Indented = false;
			this.FeaturesLinkRollUp.LinkEnabled = true;
			this.FeaturesLinkRollUp.Location = new System.Drawing.Point(0, 360);
			this.FeaturesLinkRollUp.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkRollUp.Name = "FeaturesLinkRollUp";
			this.FeaturesLinkRollUp.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkRollUp.PairedWith = "BuyNowPrice5";
			this.FeaturesLinkRollUp.PairedWithBold = "";
			this.FeaturesLinkRollUp.Selected = false;
			this.FeaturesLinkRollUp.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkRollUp.TabIndex = 4;
			this.FeaturesLinkRollUp.TabStop = true;
			this.FeaturesLinkRollUp.Text = "Roll-up Fences";
			this.FeaturesLinkRollUp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkQuickhide
			// 
			this.FeaturesLinkQuickhide.AlwaysBold = false;
			this.FeaturesLinkQuickhide.AlwaysStrikeout = false;
			this.FeaturesLinkQuickhide.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkQuickhide.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkQuickhide.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkQuickhide.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkQuickhide, true);
			this.FeaturesLinkQuickhide.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkQuickhide.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkQuickhide.Indented = false;
			this.FeaturesLinkQuickhide.LinkEnabled = true;
			this.FeaturesLinkQuickhide.Location = new System.Drawing.Point(0, 450);
			this.FeaturesLinkQuickhide.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkQuickhide.Name = "FeaturesLinkQuickhide";
			this.FeaturesLinkQuickhide.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkQuickhide.PairedWith = "BuyNowPrice1";
			this.FeaturesLinkQuickhide.PairedWithBold = "";
			this.FeaturesLinkQuickhide.Selected = false;
			this.FeaturesLinkQuickhide.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkQuickhide.TabIndex = 5;
			this.FeaturesLinkQuickhide.TabStop = true;
			this.FeaturesLinkQuickhide.Text = "Quick-hide";
			this.FeaturesLinkQuickhide.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkSnapshots
			// 
			this.FeaturesLinkSnapshots.AlwaysBold = false;
			this.FeaturesLinkSnapshots.AlwaysStrikeout = false;
			this.FeaturesLinkSnapshots.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkSnapshots.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkSnapshots.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkSnapshots.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkSnapshots, true);
			this.FeaturesLinkSnapshots.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkSnapshots.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkSnapshots.Indented = false;
			this.FeaturesLinkSnapshots.LinkEnabled = true;
			this.FeaturesLinkSnapshots.Location = new System.Drawing.Point(0, 540);
			this.FeaturesLinkSnapshots.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkSnapshots.Name = "FeaturesLinkSnapshots";
			this.FeaturesLinkSnapshots.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkSnapshots.PairedWith = "BuyNowPrice6";
			this.FeaturesLinkSnapshots.PairedWithBold = "";
			this.FeaturesLinkSnapshots.Selected = false;
			this.FeaturesLinkSnapshots.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkSnapshots.TabIndex = 6;
			this.FeaturesLinkSnapshots.TabStop = true;
			this.FeaturesLinkSnapshots.Text = "Layout && snapping";
			this.FeaturesLinkSnapshots.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkAutoOrganize
			// 
			this.FeaturesLinkAutoOrganize.AlwaysBold = false;
			this.FeaturesLinkAutoOrganize.AlwaysStrikeout = false;
			this.FeaturesLinkAutoOrganize.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkAutoOrganize.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkAutoOrganize.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkAutoOrganize.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkAutoOrganize, true);
			this.FeaturesLinkAutoOrganize.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkAutoOrganize.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkAutoOrganize.Indented = false;
			this.FeaturesLinkAutoOrganize.LinkEnabled = true;
			this.FeaturesLinkAutoOrganize.Location = new System.Drawing.Point(0, 630);
			this.FeaturesLinkAutoOrganize.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkAutoOrganize.Name = "FeaturesLinkAutoOrganize";
			this.FeaturesLinkAutoOrganize.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkAutoOrganize.PairedWith = "BuyNowPrice4";
			this.FeaturesLinkAutoOrganize.PairedWithBold = "";
			this.FeaturesLinkAutoOrganize.Selected = false;
			this.FeaturesLinkAutoOrganize.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkAutoOrganize.TabIndex = 7;
			this.FeaturesLinkAutoOrganize.TabStop = true;
			this.FeaturesLinkAutoOrganize.Text = "Sorting && organizing";
			this.FeaturesLinkAutoOrganize.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// FeaturesLinkKioskMode
			// 
			this.FeaturesLinkKioskMode.AlwaysBold = false;
			this.FeaturesLinkKioskMode.AlwaysStrikeout = false;
			this.FeaturesLinkKioskMode.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.FeaturesLinkKioskMode.BackColor = System.Drawing.Color.Transparent;
			this.FeaturesLinkKioskMode.Cursor = System.Windows.Forms.Cursors.Hand;
			this.FeaturesLinkKioskMode.Data = false;
			this.NavPanel.SetFlowBreak(this.FeaturesLinkKioskMode, true);
			this.FeaturesLinkKioskMode.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.FeaturesLinkKioskMode.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.FeaturesLinkKioskMode.Indented = false;
			this.FeaturesLinkKioskMode.LinkEnabled = true;
			this.FeaturesLinkKioskMode.Location = new System.Drawing.Point(0, 720);
			this.FeaturesLinkKioskMode.Margin = new System.Windows.Forms.Padding(0);
			this.FeaturesLinkKioskMode.Name = "FeaturesLinkKioskMode";
			this.FeaturesLinkKioskMode.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.FeaturesLinkKioskMode.PairedWith = "BuyNowPrice5";
			this.FeaturesLinkKioskMode.PairedWithBold = "";
			this.FeaturesLinkKioskMode.Selected = false;
			this.FeaturesLinkKioskMode.Size = new System.Drawing.Size(450, 90);
			this.FeaturesLinkKioskMode.TabIndex = 8;
			this.FeaturesLinkKioskMode.TabStop = true;
			this.FeaturesLinkKioskMode.Text = "Kiosk mode";
			this.FeaturesLinkKioskMode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// LinkAbout
			// 
			this.LinkAbout.AlwaysBold = false;
			this.LinkAbout.AlwaysStrikeout = false;
			this.LinkAbout.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.LinkAbout.BackColor = System.Drawing.Color.Transparent;
			this.LinkAbout.Cursor = System.Windows.Forms.Cursors.Hand;
			this.LinkAbout.Data = false;
			this.LinkAbout.Font = new System.Drawing.Font("Segoe UI", 11.25F);
			this.LinkAbout.ForeColor = System.Drawing.Color.FromArgb(21, 28, 85);
			this.LinkAbout.Indented = false;
			this.LinkAbout.LinkEnabled = true;
			this.LinkAbout.Location = new System.Drawing.Point(0, 810);
			this.LinkAbout.Margin = new System.Windows.Forms.Padding(0);
			this.LinkAbout.Name = "LinkAbout";
			this.LinkAbout.Padding = new System.Windows.Forms.Padding(42, 0, 0, 0);
			this.LinkAbout.PairedWith = "";
			this.LinkAbout.PairedWithBold = "";
			this.LinkAbout.Selected = false;
			this.LinkAbout.Size = new System.Drawing.Size(450, 90);
			this.LinkAbout.TabIndex = 9;
			this.LinkAbout.TabStop = true;
			this.LinkAbout.Text = "About";
			this.LinkAbout.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.LinkAbout.Click += new System.EventHandler(this.HeaderAbout_Click);
			// 
			// OuterContents
			// 
			this.OuterContents.Controls.Add(this.AdPanel);
			this.OuterContents.Controls.Add(this.Contents);
			this.OuterContents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.OuterContents.Location = new System.Drawing.Point(450, 0);
			this.OuterContents.Margin = new System.Windows.Forms.Padding(0);
			this.OuterContents.Name = "OuterContents";
			this.OuterContents.Size = new System.Drawing.Size(1065, 901);
			this.OuterContents.TabIndex = 1;
			// 
			// AdPanel
			// 
			this.AdPanel.BackColor = System.Drawing.Color.White;
			this.AdPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.AdPanel.Controls.Add(this.AdPanelFeatureAvailable);
			this.AdPanel.Controls.Add(this.AdPanelFeatureNotAvailable);
			this.AdPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.AdPanel.Location = new System.Drawing.Point(0, 805);
			this.AdPanel.Margin = new System.Windows.Forms.Padding(0);
			this.AdPanel.Name = "AdPanel";
			this.AdPanel.Size = new System.Drawing.Size(1065, 96);
			this.AdPanel.TabIndex = 3;
			// 
			// AdPanelFeatureAvailable
			// 
			this.AdPanelFeatureAvailable.ColumnCount = 1;
			this.AdPanelFeatureAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.AdPanelFeatureAvailable.Controls.Add(this.AdPanelYellowHilight, 0, 0);
			this.AdPanelFeatureAvailable.Controls.Add(this.AdPanelBuyArea, 0, 1);
			this.AdPanelFeatureAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdPanelFeatureAvailable.Location = new System.Drawing.Point(0, 0);
			this.AdPanelFeatureAvailable.Margin = new System.Windows.Forms.Padding(0);
			this.AdPanelFeatureAvailable.Name = "AdPanelFeatureAvailable";
			this.AdPanelFeatureAvailable.RowCount = 2;
			this.AdPanelFeatureAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.AdPanelFeatureAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.AdPanelFeatureAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 40F));
			this.AdPanelFeatureAvailable.Size = new System.Drawing.Size(1063, 94);
			this.AdPanelFeatureAvailable.TabIndex = 0;
			// 
			// AdPanelYellowHilight
			// 
			this.AdPanelYellowHilight.BackColor = System.Drawing.Color.FromArgb(242, 177, 0);
			this.AdPanelYellowHilight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdPanelYellowHilight.Location = new System.Drawing.Point(2, 2);
			this.AdPanelYellowHilight.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
			this.AdPanelYellowHilight.Name = "AdPanelYellowHilight";
			this.AdPanelYellowHilight.Size = new System.Drawing.Size(1059, 12);
			this.AdPanelYellowHilight.TabIndex = 0;
			// 
			// AdPanelBuyArea
			// 
			this.AdPanelBuyArea.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.AdPanelBuyArea.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.AdPanelBuyArea.ColumnCount = 2;
			this.AdPanelBuyArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 52.69784F));
			this.AdPanelBuyArea.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 47.30216F));
			this.AdPanelBuyArea.Controls.Add(this.PurchaseText, 0, 0);
			this.AdPanelBuyArea.Controls.Add(this.panel7, 1, 0);
			this.AdPanelBuyArea.Location = new System.Drawing.Point(0, 14);
			this.AdPanelBuyArea.Margin = new System.Windows.Forms.Padding(0);
			this.AdPanelBuyArea.MinimumSize = new System.Drawing.Size(757, 80);
			this.AdPanelBuyArea.Name = "AdPanelBuyArea";
			this.AdPanelBuyArea.RowCount = 1;
			this.AdPanelBuyArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.AdPanelBuyArea.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 80F));
			this.AdPanelBuyArea.Size = new System.Drawing.Size(1063, 80);
			this.AdPanelBuyArea.TabIndex = 1;
			// 
			// PurchaseText
			// 
			this.PurchaseText.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
			this.PurchaseText.Location = new System.Drawing.Point(0, 0);
			this.PurchaseText.Margin = new System.Windows.Forms.Padding(0);
			this.PurchaseText.Name = "PurchaseText";
			this.PurchaseText.Size = new System.Drawing.Size(560, 80);
			this.PurchaseText.TabIndex = 0;
			this.PurchaseText.Text = "days left in your free trial";
			this.PurchaseText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// panel7
			// 
			this.panel7.Controls.Add(this.AdPanelBuyAllButton);
			this.panel7.Location = new System.Drawing.Point(560, 0);
			this.panel7.Margin = new System.Windows.Forms.Padding(0);
			this.panel7.Name = "panel7";
			this.panel7.Size = new System.Drawing.Size(400, 80);
			this.panel7.TabIndex = 1;
			// 
			// AdPanelBuyAllButton
			// 
			this.AdPanelBuyAllButton.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.AdPanelBuyAllButton.Location = new System.Drawing.Point(14, 14);
			this.AdPanelBuyAllButton.Margin = new System.Windows.Forms.Padding(0);
			this.AdPanelBuyAllButton.Name = "AdPanelBuyAllButton";
			this.AdPanelBuyAllButton.Size = new System.Drawing.Size(326, 53);
			this.AdPanelBuyAllButton.TabIndex = 0;
			this.AdPanelBuyAllButton.Text = "";
			this.AdPanelBuyAllButton.UseVisualStyleBackColor = true;
			this.AdPanelBuyAllButton.Click += new System.EventHandler(this.AdPanelBuyAllButton_Click);
			// 
			// AdPanelFeatureNotAvailable
			// 
			this.AdPanelFeatureNotAvailable.ColumnCount = 1;
			this.AdPanelFeatureNotAvailable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.AdPanelFeatureNotAvailable.Controls.Add(this.AdPanelNotAvailableYellowHilight, 0, 0);
			this.AdPanelFeatureNotAvailable.Controls.Add(this.UnavailableText, 0, 1);
			this.AdPanelFeatureNotAvailable.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdPanelFeatureNotAvailable.Location = new System.Drawing.Point(0, 0);
			this.AdPanelFeatureNotAvailable.Margin = new System.Windows.Forms.Padding(0);
			this.AdPanelFeatureNotAvailable.Name = "AdPanelFeatureNotAvailable";
			this.AdPanelFeatureNotAvailable.RowCount = 2;
			this.AdPanelFeatureNotAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 14F));
			this.AdPanelFeatureNotAvailable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.AdPanelFeatureNotAvailable.Size = new System.Drawing.Size(1063, 94);
			this.AdPanelFeatureNotAvailable.TabIndex = 5;
			this.AdPanelFeatureNotAvailable.Visible = false;
			// 
			// AdPanelNotAvailableYellowHilight
			// 
			this.AdPanelNotAvailableYellowHilight.BackColor = System.Drawing.Color.FromArgb(242, 177, 0);
			this.AdPanelNotAvailableYellowHilight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.AdPanelNotAvailableYellowHilight.Location = new System.Drawing.Point(2, 2);
			this.AdPanelNotAvailableYellowHilight.Margin = new System.Windows.Forms.Padding(2, 2, 2, 0);
			this.AdPanelNotAvailableYellowHilight.Name = "AdPanelNotAvailableYellowHilight";
			this.AdPanelNotAvailableYellowHilight.Size = new System.Drawing.Size(1059, 12);
			this.AdPanelNotAvailableYellowHilight.TabIndex = 0;
			// 
			// UnavailableText
			// 
			this.UnavailableText.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.UnavailableText.AutoSize = true;
			this.UnavailableText.Location = new System.Drawing.Point(300, 38);
			this.UnavailableText.Margin = new System.Windows.Forms.Padding(0);
			this.UnavailableText.Name = "UnavailableText";
			this.UnavailableText.Size = new System.Drawing.Size(463, 32);
			this.UnavailableText.TabIndex = 1;
			this.UnavailableText.Text = "This feature requires Windows 7 or better.";
			this.UnavailableText.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// Contents
			// 
			this.Contents.Dock = System.Windows.Forms.DockStyle.Fill;
			this.Contents.Location = new System.Drawing.Point(0, 0);
			this.Contents.Margin = new System.Windows.Forms.Padding(0);
			this.Contents.Name = "Contents";
			this.Contents.Size = new System.Drawing.Size(1065, 901);
			this.Contents.TabIndex = 0;
			// 
			// NewUIPanel
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.MainTablePanel);
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(6, 6, 6, 6);
			this.Name = "NewUIPanel";
			this.Size = new System.Drawing.Size(1515, 901);
			this.MainTablePanel.ResumeLayout(false);
			this.NavPanel.ResumeLayout(false);
			this.OuterContents.ResumeLayout(false);
			this.AdPanel.ResumeLayout(false);
			this.AdPanelFeatureAvailable.ResumeLayout(false);
			this.AdPanelBuyArea.ResumeLayout(false);
			this.panel7.ResumeLayout(false);
			this.AdPanelFeatureNotAvailable.ResumeLayout(false);
			this.AdPanelFeatureNotAvailable.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.Panel AdPanel;
		private System.Windows.Forms.Panel Contents;
		private System.Windows.Forms.TableLayoutPanel AdPanelFeatureAvailable;
		private System.Windows.Forms.Panel AdPanelYellowHilight;
		private System.Windows.Forms.TableLayoutPanel AdPanelBuyArea;
		private System.Windows.Forms.Label PurchaseText;
		private System.Windows.Forms.TableLayoutPanel AdPanelFeatureNotAvailable;
		private System.Windows.Forms.Panel AdPanelNotAvailableYellowHilight;
		private System.Windows.Forms.Label UnavailableText;
		private System.Windows.Forms.Panel panel7;
		private System.Windows.Forms.Button AdPanelBuyAllButton;
		internal DesktopDockUI.Controls.BufferedFlowLayoutPanel NavPanel;
		internal System.Windows.Forms.TableLayoutPanel MainTablePanel;
		internal System.Windows.Forms.Panel OuterContents;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkSnapshots;
		internal DesktopDockUI.NewUI.Controls.NavLabel LinkIntroduction;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkQuickhide;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkFolderView;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkSwipe;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkAutoOrganize;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkRollUp;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkKioskMode;
		internal DesktopDockUI.NewUI.Controls.NavLabel FeaturesLinkCustomization;
		internal DesktopDockUI.NewUI.Controls.NavLabel LinkAbout;
    }
}
