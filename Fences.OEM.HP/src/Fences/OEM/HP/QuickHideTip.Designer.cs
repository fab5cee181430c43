using System;
using System.Windows.Forms;
using System.Drawing;
using Fences.OEM.HP.Properties;
using Fences.OEM.HP.Helpers.CustomControls;
using DesktopDockUI.Helpers;
using DesktopDockUI;

namespace Fences.OEM.HP
{
    partial class QuickHideTip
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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.HeaderText = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
            this.DetailsText = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
            this.OKBtn = new Fences.OEM.HP.Helpers.CustomControls.TransparentPanel();
            this.OKBtnText = new Fences.OEM.HP.Helpers.CustomControls.TransparentLabel();
            this.pictureBox1 = new Fences.OEM.HP.Helpers.CustomControls.TransparentPictureBox();
            this.OKBtnReal = new System.Windows.Forms.Button();
            this.AnimationTimer = new System.Windows.Forms.Timer(this.components);
            this.OKBtn.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // HeaderText
            // 
            this.HeaderText.BackColor = System.Drawing.Color.Transparent;
            this.HeaderText.Font = new System.Drawing.Font("Segoe UI Semibold", 20F, System.Drawing.FontStyle.Bold);
            this.HeaderText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(252)))), ((int)(((byte)(252)))), ((int)(((byte)(252)))));
            this.HeaderText.Location = new System.Drawing.Point(22, 57);
            this.HeaderText.Name = "HeaderText";
            this.HeaderText.PassThroughMouseMessages = true;
            this.HeaderText.Size = new System.Drawing.Size(382, 37);
            this.HeaderText.TabIndex = 0;
            this.HeaderText.Tag = "13,4";
            this.HeaderText.Text = "Desktop quick-hide";
            // 
            // DetailsText
            // 
            this.DetailsText.BackColor = System.Drawing.Color.Transparent;
            this.DetailsText.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DetailsText.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(180)))), ((int)(((byte)(186)))), ((int)(((byte)(189)))));
            this.DetailsText.Location = new System.Drawing.Point(26, 111);
            this.DetailsText.Margin = new System.Windows.Forms.Padding(0);
            this.DetailsText.Name = "DetailsText";
            this.DetailsText.PassThroughMouseMessages = true;
            this.DetailsText.Size = new System.Drawing.Size(337, 144);
            this.DetailsText.TabIndex = 0;
            this.DetailsText.Text = "Double-click on any blank space on your desktop to hide your icons and Fences.";
            // 
            // OKBtn
            // 
            this.OKBtn.BackColor = System.Drawing.Color.Transparent;
            this.OKBtn.BackgroundImage = global::Fences.OEM.HP.Properties.Resources.Button1D;
            this.OKBtn.Controls.Add(this.OKBtnText);
            this.OKBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.OKBtn.Location = new System.Drawing.Point(35, 257);
            this.OKBtn.Name = "OKBtn";
            this.OKBtn.Size = new System.Drawing.Size(320, 46);
            this.OKBtn.TabIndex = 2;
            this.OKBtn.MouseLeave += new System.EventHandler(this.OKBtn_MouseLeave);
            this.OKBtn.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OKBtn_MouseClick);
            this.OKBtn.MouseEnter += new System.EventHandler(this.OKBtn_MouseEnter);
            // 
            // OKBtnText
            // 
            this.OKBtnText.BackColor = System.Drawing.Color.Transparent;
            this.OKBtnText.Font = new System.Drawing.Font("Segoe UI", 10F);
            this.OKBtnText.ForeColor = System.Drawing.Color.White;
            this.OKBtnText.Location = new System.Drawing.Point(15, 11);
            this.OKBtnText.Name = "OKBtnText";
            this.OKBtnText.PassThroughMouseMessages = true;
            this.OKBtnText.Size = new System.Drawing.Size(286, 24);
            this.OKBtnText.TabIndex = 0;
            this.OKBtnText.Tag = "13,9";
            this.OKBtnText.Text = "Got it!";
            this.OKBtnText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::Fences.OEM.HP.Properties.Resources.QuickHideScreenshotA;
            this.pictureBox1.Location = new System.Drawing.Point(410, 51);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.PassThroughMouseMessages = true;
            this.pictureBox1.Size = new System.Drawing.Size(305, 265);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 3;
            this.pictureBox1.TabStop = false;
            // 
            // OKBtnReal
            // 
            this.OKBtnReal.Location = new System.Drawing.Point(239, 419);
            this.OKBtnReal.Name = "OKBtnReal";
            this.OKBtnReal.Size = new System.Drawing.Size(75, 23);
            this.OKBtnReal.TabIndex = 4;
            this.OKBtnReal.Text = "OK";
            this.OKBtnReal.UseVisualStyleBackColor = true;
            this.OKBtnReal.Click += new System.EventHandler(this.OKBtnReal_Click);
            // 
            // AnimationTimer
            // 
            this.AnimationTimer.Tick += new System.EventHandler(this.AnimationTimer_Tick);
            // 
            // QuickHideTip
            // 
            this.AcceptButton = this.OKBtnReal;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(758, 342);
            this.Controls.Add(this.OKBtnReal);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.OKBtn);
            this.Controls.Add(this.DetailsText);
            this.Controls.Add(this.HeaderText);
            this.Location = new System.Drawing.Point(0, 0);
            this.Name = "QuickHideTip";
            this.Tag = "13,4";
            this.Text = "Desktop quick-hide";
            this.Controls.SetChildIndex(this.HeaderText, 0);
            this.Controls.SetChildIndex(this.DetailsText, 0);
            this.Controls.SetChildIndex(this.OKBtn, 0);
            this.Controls.SetChildIndex(this.pictureBox1, 0);
            this.Controls.SetChildIndex(this.OKBtnReal, 0);
            this.OKBtn.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        // ---------------------------------------------------------------------------
        // Wizard member variables
        // ---------------------------------------------------------------------------
        #region Member variables
        protected TransparentLabel HeaderText;
        protected TransparentLabel DetailsText;
        protected TransparentPanel OKBtn;
        protected TransparentLabel OKBtnText;
        protected TransparentPictureBox pictureBox1;
        private Button OKBtnReal;
        private Timer AnimationTimer;
        #endregion
    }
}
