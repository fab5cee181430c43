namespace DesktopDockUI.Dialogs.Panes
{
    partial class ToolsBackupRestore
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox Preview;
        private System.Windows.Forms.Label SnapshotTitle;
        private System.Windows.Forms.Label SnapshotTaken;
        private System.Windows.Forms.CheckBox SnapshotFirst;
        private System.Windows.Forms.Button Restore;
        private System.Windows.Forms.Button Rename;
        private System.Windows.Forms.Button Retake;
        private System.Windows.Forms.Button Delete;
        private System.Windows.Forms.Button Cancel;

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
            this.Preview = new System.Windows.Forms.PictureBox();
            this.SnapshotTitle = new System.Windows.Forms.Label();
            this.SnapshotTaken = new System.Windows.Forms.Label();
            this.SnapshotFirst = new System.Windows.Forms.CheckBox();
            this.Restore = new System.Windows.Forms.Button();
            this.Rename = new System.Windows.Forms.Button();
            this.Retake = new System.Windows.Forms.Button();
            this.Delete = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.Preview)).BeginInit();
            this.SuspendLayout();
            // 
            // Preview
            // 
            this.Preview.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.Preview.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Preview.Location = new System.Drawing.Point(16, 12);
            this.Preview.Name = "Preview";
            this.Preview.Size = new System.Drawing.Size(400, 250);
            this.Preview.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Preview.TabIndex = 0;
            this.Preview.TabStop = false;
            // 
            // SnapshotTitle
            // 
            this.SnapshotTitle.AutoEllipsis = true;
            this.SnapshotTitle.Font = new System.Drawing.Font("Segoe UI", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.SnapshotTitle.ForeColor = System.Drawing.Color.Black;
            this.SnapshotTitle.Location = new System.Drawing.Point(13, 270);
            this.SnapshotTitle.Name = "SnapshotTitle";
            this.SnapshotTitle.Size = new System.Drawing.Size(403, 22);
            this.SnapshotTitle.TabIndex = 1;
            this.SnapshotTitle.Text = "Snapshot";
            // 
            // SnapshotTaken
            // 
            this.SnapshotTaken.AutoSize = true;
            this.SnapshotTaken.ForeColor = System.Drawing.Color.DimGray;
            this.SnapshotTaken.Location = new System.Drawing.Point(14, 293);
            this.SnapshotTaken.Name = "SnapshotTaken";
            this.SnapshotTaken.Size = new System.Drawing.Size(40, 15);
            this.SnapshotTaken.TabIndex = 2;
            this.SnapshotTaken.Text = "Taken:";
            // 
            // SnapshotFirst
            // 
            this.SnapshotFirst.AutoSize = true;
            this.SnapshotFirst.Checked = true;
            this.SnapshotFirst.CheckState = System.Windows.Forms.CheckState.Checked;
            this.SnapshotFirst.ForeColor = System.Drawing.Color.Black;
            this.SnapshotFirst.Location = new System.Drawing.Point(17, 319);
            this.SnapshotFirst.Name = "SnapshotFirst";
            this.SnapshotFirst.Size = new System.Drawing.Size(318, 19);
            this.SnapshotFirst.TabIndex = 3;
            this.SnapshotFirst.Text = "Take a snapshot of my current desktop before restoring";
            this.SnapshotFirst.UseVisualStyleBackColor = true;
            // 
            // Restore
            // 
            this.Restore.ForeColor = System.Drawing.Color.Black;
            this.Restore.Location = new System.Drawing.Point(16, 350);
            this.Restore.Name = "Restore";
            this.Restore.Size = new System.Drawing.Size(75, 25);
            this.Restore.TabIndex = 4;
            this.Restore.Text = "Restore";
            this.Restore.UseVisualStyleBackColor = true;
            this.Restore.Click += new System.EventHandler(this.Restore_Click);
            // 
            // Rename
            // 
            this.Rename.ForeColor = System.Drawing.Color.Black;
            this.Rename.Location = new System.Drawing.Point(97, 350);
            this.Rename.Name = "Rename";
            this.Rename.Size = new System.Drawing.Size(75, 25);
            this.Rename.TabIndex = 5;
            this.Rename.Text = "Rename";
            this.Rename.UseVisualStyleBackColor = true;
            this.Rename.Click += new System.EventHandler(this.Rename_Click);
            // 
            // Retake
            // 
            this.Retake.ForeColor = System.Drawing.Color.Black;
            this.Retake.Location = new System.Drawing.Point(178, 350);
            this.Retake.Name = "Retake";
            this.Retake.Size = new System.Drawing.Size(75, 25);
            this.Retake.TabIndex = 6;
            this.Retake.Text = "Retake";
            this.Retake.UseVisualStyleBackColor = true;
            this.Retake.Click += new System.EventHandler(this.Retake_Click);
            // 
            // Delete
            // 
            this.Delete.ForeColor = System.Drawing.Color.Black;
            this.Delete.Location = new System.Drawing.Point(259, 350);
            this.Delete.Name = "Delete";
            this.Delete.Size = new System.Drawing.Size(75, 25);
            this.Delete.TabIndex = 7;
            this.Delete.Text = "Delete";
            this.Delete.UseVisualStyleBackColor = true;
            this.Delete.Click += new System.EventHandler(this.Delete_Click);
            // 
            // Cancel
            // 
            this.Cancel.ForeColor = System.Drawing.Color.Black;
            this.Cancel.Location = new System.Drawing.Point(341, 350);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(75, 25);
            this.Cancel.TabIndex = 8;
            this.Cancel.Text = "Cancel";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // ToolsBackupRestore
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(432, 388);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Delete);
            this.Controls.Add(this.Retake);
            this.Controls.Add(this.Rename);
            this.Controls.Add(this.Restore);
            this.Controls.Add(this.SnapshotFirst);
            this.Controls.Add(this.SnapshotTaken);
            this.Controls.Add(this.SnapshotTitle);
            this.Controls.Add(this.Preview);
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ToolsBackupRestore";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Snapshot";
            ((System.ComponentModel.ISupportInitialize)(this.Preview)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
