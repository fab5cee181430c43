using Fences.OEM.HP.Helpers.CustomControls;

namespace Fences.OEM.HP
{
	partial class OPK
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		protected TransparentLabel HeaderText;
		protected TransparentLabel DetailsText;
		protected TransparentPanel OKBtn;
		protected TransparentLabel OKBtnText1;
		protected TransparentPanel CancelBtn;
		protected TransparentLabel CancelBtnText;
		protected TransparentPictureBox pictureBox1;
		protected TransparentLabel DetailsText2;
		protected TransparentPictureBox pictureBox2;
		protected TransparentLinkLabel LearnMoreLink;
		protected Helpers.CustomControls.TransparentCheckbox RemindMeAgain;
		private System.Windows.Forms.Button OKBtnReal;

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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OPK));
			this.HeaderText = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
			this.DetailsText = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
			this.OKBtn = new Fences.OEM.HP.Helpers.CustomControls.TransparentPanel();
			this.OKBtnText1 = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
			this.CancelBtn = new Fences.OEM.HP.Helpers.CustomControls.TransparentPanel();
			this.CancelBtnText = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
			this.pictureBox1 = new Fences.OEM.HP.Helpers.CustomControls.TransparentPictureBox();
			this.DetailsText2 = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
			this.pictureBox2 = new Fences.OEM.HP.Helpers.CustomControls.TransparentPictureBox();
			this.LearnMoreLink = new Fences.OEM.HP.Helpers.CustomControls.TransparentLinkLabel();
			this.RemindMeAgain = new Fences.OEM.HP.Helpers.CustomControls.TransparentCheckbox();
			this.OKBtnReal = new System.Windows.Forms.Button();
			this.OKBtn.SuspendLayout();
			this.CancelBtn.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			this.SuspendLayout();
			// 
			// HeaderText
			// 
			this.HeaderText.BackColor = System.Drawing.Color.Transparent;
			this.HeaderText.Font = new System.Drawing.Font("Segoe UI", 15.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.HeaderText.ForeColor = System.Drawing.Color.FromArgb(64, 64, 64);
			this.HeaderText.Location = new System.Drawing.Point(54, -1);
			this.HeaderText.Name = "HeaderText";
			this.HeaderText.PassThroughMouseMessages = true;
			this.HeaderText.Size = new System.Drawing.Size(635, 37);
			this.HeaderText.TabIndex = 0;
			this.HeaderText.Tag = "13,16";
			this.HeaderText.Text = "Fences for HP";
			this.HeaderText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DetailsText
			// 
			this.DetailsText.BackColor = System.Drawing.Color.Transparent;
			this.DetailsText.Font = new System.Drawing.Font("Segoe UI", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DetailsText.ForeColor = System.Drawing.Color.FromArgb(217, 217, 217);
			this.DetailsText.Location = new System.Drawing.Point(32, 51);
			this.DetailsText.Name = "DetailsText";
			this.DetailsText.PassThroughMouseMessages = true;
			this.DetailsText.Size = new System.Drawing.Size(347, 133);
			this.DetailsText.TabIndex = 0;
			this.DetailsText.Text = resources.GetString("DetailsText.Text");
			this.DetailsText.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// OKBtn
			// 
			this.OKBtn.BackColor = System.Drawing.Color.Transparent;
			this.OKBtn.BackgroundImage = global::Fences.OEM.HP.Properties.Resources.Button1D;
			this.OKBtn.Controls.Add(this.OKBtnText1);
			this.OKBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.OKBtn.Location = new System.Drawing.Point(27, 186);
			this.OKBtn.Name = "OKBtn";
			this.OKBtn.Size = new System.Drawing.Size(320, 46);
			this.OKBtn.TabIndex = 2;
			this.OKBtn.MouseLeave += new System.EventHandler(this.OKBtn_MouseLeave);
			this.OKBtn.Click += new System.EventHandler(this.OKBtn_MouseClick);
			this.OKBtn.MouseEnter += new System.EventHandler(this.OKBtn_MouseEnter);
			// 
			// OKBtnText1
			// 
			this.OKBtnText1.BackColor = System.Drawing.Color.Transparent;
			this.OKBtnText1.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.OKBtnText1.ForeColor = System.Drawing.Color.White;
			this.OKBtnText1.Location = new System.Drawing.Point(15, 14);
			this.OKBtnText1.Name = "OKBtnText1";
			this.OKBtnText1.PassThroughMouseMessages = true;
			this.OKBtnText1.Size = new System.Drawing.Size(286, 19);
			this.OKBtnText1.TabIndex = 0;
			this.OKBtnText1.Tag = "13,12";
			this.OKBtnText1.Text = "Enable Fences";
			this.OKBtnText1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// CancelBtn
			// 
			this.CancelBtn.BackColor = System.Drawing.Color.Transparent;
			this.CancelBtn.BackgroundImage = global::Fences.OEM.HP.Properties.Resources.Button2D;
			this.CancelBtn.Controls.Add(this.CancelBtnText);
			this.CancelBtn.Cursor = System.Windows.Forms.Cursors.Hand;
			this.CancelBtn.Location = new System.Drawing.Point(27, 235);
			this.CancelBtn.Name = "CancelBtn";
			this.CancelBtn.Size = new System.Drawing.Size(320, 46);
			this.CancelBtn.TabIndex = 2;
			this.CancelBtn.MouseLeave += new System.EventHandler(this.CancelBtn_MouseLeave);
			this.CancelBtn.Click += new System.EventHandler(this.CancelBtn_MouseClick);
			this.CancelBtn.MouseEnter += new System.EventHandler(this.CancelBtn_MouseEnter);
			// 
			// CancelBtnText
			// 
			this.CancelBtnText.BackColor = System.Drawing.Color.Transparent;
			this.CancelBtnText.Font = new System.Drawing.Font("Segoe UI", 9.75F, ((System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.CancelBtnText.ForeColor = System.Drawing.Color.FromArgb(235, 233, 228);
			this.CancelBtnText.Location = new System.Drawing.Point(15, 11);
			this.CancelBtnText.Name = "CancelBtnText";
			this.CancelBtnText.PassThroughMouseMessages = true;
			this.CancelBtnText.Size = new System.Drawing.Size(286, 22);
			this.CancelBtnText.TabIndex = 0;
			this.CancelBtnText.Tag = "13,14";
			this.CancelBtnText.Text = "Do not enable Fences";
			this.CancelBtnText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox1.Image = global::Fences.OEM.HP.Properties.Resources.QuickHideScreenshotA;
			this.pictureBox1.Location = new System.Drawing.Point(423, 54);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.PassThroughMouseMessages = true;
			this.pictureBox1.Size = new System.Drawing.Size(305, 265);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 4;
			this.pictureBox1.TabStop = false;
			// 
			// DetailsText2
			// 
			this.DetailsText2.BackColor = System.Drawing.Color.Transparent;
			this.DetailsText2.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.DetailsText2.ForeColor = System.Drawing.Color.FromArgb(170, 176, 179);
			this.DetailsText2.Location = new System.Drawing.Point(51, 289);
			this.DetailsText2.Margin = new System.Windows.Forms.Padding(0);
			this.DetailsText2.Name = "DetailsText2";
			this.DetailsText2.PassThroughMouseMessages = true;
			this.DetailsText2.Size = new System.Drawing.Size(364, 28);
			this.DetailsText2.TabIndex = 0;
			this.DetailsText2.Tag = "13,15";
			this.DetailsText2.Text = "To configure Fences, open the Fences application in your start menu.";
			this.DetailsText2.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// pictureBox2
			// 
			this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
			this.pictureBox2.Image = global::Fences.OEM.HP.Properties.Resources.Fences16;
			this.pictureBox2.Location = new System.Drawing.Point(32, 310);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.PassThroughMouseMessages = false;
			this.pictureBox2.Size = new System.Drawing.Size(16, 16);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 5;
			this.pictureBox2.TabStop = false;
			// 
			// LearnMoreLink
			// 
			this.LearnMoreLink.ActiveLinkColor = System.Drawing.Color.FromArgb(0, 146, 200);
			this.LearnMoreLink.AutoSize = true;
			this.LearnMoreLink.BackColor = System.Drawing.Color.Transparent;
			this.LearnMoreLink.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LearnMoreLink.LinkColor = System.Drawing.Color.FromArgb(0, 176, 240);
			this.LearnMoreLink.Location = new System.Drawing.Point(50, 317);
			this.LearnMoreLink.Name = "LearnMoreLink";
			this.LearnMoreLink.Size = new System.Drawing.Size(100, 12);
			this.LearnMoreLink.TabIndex = 1;
			this.LearnMoreLink.TabStop = true;
			this.LearnMoreLink.Tag = "13,17";
			this.LearnMoreLink.Text = "Click here to learn more.";
			this.LearnMoreLink.VisitedLinkColor = System.Drawing.Color.FromArgb(0, 176, 240);
			this.LearnMoreLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.LearnMoreLink_LinkClicked);
			// 
			// RemindMeAgain
			// 
			this.RemindMeAgain.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.RemindMeAgain.AutoSize = true;
			this.RemindMeAgain.BackColor = System.Drawing.Color.Transparent;
			this.RemindMeAgain.Font = new System.Drawing.Font("Segoe UI", 6.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.RemindMeAgain.ForeColor = System.Drawing.Color.FromArgb(170, 176, 179);
			this.RemindMeAgain.Location = new System.Drawing.Point(589, 315);
			this.RemindMeAgain.Name = "RemindMeAgain";
			this.RemindMeAgain.Size = new System.Drawing.Size(141, 16);
			this.RemindMeAgain.TabIndex = 2;
			this.RemindMeAgain.Tag = "13,7";
			this.RemindMeAgain.Text = "Please remind me again later.";
			this.RemindMeAgain.UseVisualStyleBackColor = true;
			// 
			// OKBtnReal
			// 
			this.OKBtnReal.Location = new System.Drawing.Point(325, 406);
			this.OKBtnReal.Name = "OKBtnReal";
			this.OKBtnReal.Size = new System.Drawing.Size(75, 23);
			this.OKBtnReal.TabIndex = 0;
			this.OKBtnReal.Text = "OK";
			this.OKBtnReal.UseVisualStyleBackColor = true;
			this.OKBtnReal.Click += new System.EventHandler(this.OKBtn_MouseClick);
			// 
			// OPK
			// 
			this.AcceptButton = this.OKBtnReal;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.ClientSize = new System.Drawing.Size(758, 342);
			this.Controls.Add(this.OKBtnReal);
			this.Controls.Add(this.RemindMeAgain);
			this.Controls.Add(this.LearnMoreLink);
			this.Controls.Add(this.pictureBox2);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.DetailsText2);
			this.Controls.Add(this.CancelBtn);
			this.Controls.Add(this.OKBtn);
			this.Controls.Add(this.DetailsText);
			this.Controls.Add(this.HeaderText);
			this.Location = new System.Drawing.Point(0, 0);
			this.Name = "OPK";
			this.Tag = "13,16";
			this.Text = "Fences for HP";
			this.Controls.SetChildIndex(this.HeaderText, 0);
			this.Controls.SetChildIndex(this.DetailsText, 0);
			this.Controls.SetChildIndex(this.OKBtn, 0);
			this.Controls.SetChildIndex(this.CancelBtn, 0);
			this.Controls.SetChildIndex(this.DetailsText2, 0);
			this.Controls.SetChildIndex(this.pictureBox1, 0);
			this.Controls.SetChildIndex(this.pictureBox2, 0);
			this.Controls.SetChildIndex(this.LearnMoreLink, 0);
			this.Controls.SetChildIndex(this.RemindMeAgain, 0);
			this.Controls.SetChildIndex(this.OKBtnReal, 0);
			this.OKBtn.ResumeLayout(false);
			this.CancelBtn.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
