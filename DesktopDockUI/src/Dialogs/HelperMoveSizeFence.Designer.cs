namespace DesktopDockUI.Dialogs
{
    partial class HelperMoveSizeFence
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label HelpLabel;
        private System.Windows.Forms.PictureBox HelpPicture;
        private System.Windows.Forms.Button OK;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.HelpLabel = new System.Windows.Forms.Label();
            this.HelpPicture = new System.Windows.Forms.PictureBox();
            this.OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.HelpPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // HelpLabel
            // 
            this.HelpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.HelpLabel.ForeColor = System.Drawing.Color.Black;
            this.HelpLabel.Location = new System.Drawing.Point(12, 285);
            this.HelpLabel.Name = "HelpLabel";
            this.HelpLabel.Size = new System.Drawing.Size(349, 38);
            this.HelpLabel.TabIndex = 1;
            this.HelpLabel.Tag = "4,23";
            this.HelpLabel.Text = "INSTRUCTION TEXT GOES HERE";
            // 
            // HelpPicture
            // 
            this.HelpPicture.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.HelpPicture.Image = global::DesktopDockUI.Properties.Resources.HelpMove;
            this.HelpPicture.Location = new System.Drawing.Point(16, 12);
            this.HelpPicture.Name = "HelpPicture";
            this.HelpPicture.Size = new System.Drawing.Size(346, 264);
            this.HelpPicture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.HelpPicture.TabIndex = 3;
            this.HelpPicture.TabStop = false;
            // 
            // OK
            // 
            this.OK.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.OK.ForeColor = System.Drawing.Color.Black;
            this.OK.Location = new System.Drawing.Point(287, 336);
            this.OK.Name = "OK";
            this.OK.Size = new System.Drawing.Size(75, 23);
            this.OK.TabIndex = 0;
            this.OK.Tag = "2,1";
            this.OK.Text = "OK";
            this.OK.UseVisualStyleBackColor = true;
            this.OK.Click += new System.EventHandler(this.OK_Click);
            // 
            // HelperMoveSizeFence
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(377, 368);
            this.Controls.Add(this.OK);
            this.Controls.Add(this.HelpPicture);
            this.Controls.Add(this.HelpLabel);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelperMoveSizeFence";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Fences";
            ((System.ComponentModel.ISupportInitialize)(this.HelpPicture)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
