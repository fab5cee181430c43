using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// Shows one snapshot and lets the user restore, retake, rename or delete it. The choice is
    /// left in Result for the caller to carry out; a rename is written into the SnapshotInfo.
    /// </summary>
    public partial class ToolsBackupRestore : Form
    {
        public enum RestoreResult
        {
            None,
            Delete,
            Restore,
            RestoreAndSnapshot,
            Retake
        }

        public RestoreResult Result = RestoreResult.None;

        public bool Renamed = false;

        private ToolsPaneA.SnapshotInfo Snapshot;

        public ToolsBackupRestore(ToolsPaneA.SnapshotInfo Snapshot)
        {
            InitializeComponent();
            AcceptButton = Restore;
            CancelButton = Cancel;

            this.Snapshot = Snapshot;
            Program.TransformAllControl(this);
            Localization.Translate(this);

            SnapshotTitle.Text = Snapshot.Title;
            SnapshotTaken.Text = Localization.NSLocalizedString("Taken:") + " " + Snapshot.Timestamp.ToString();

            // The image is copied so the file stays free for a delete or retake.
            string ImagePath = Path.Combine(Constants.Dirs.BackupsDir, Snapshot.GUID + ".png");
            try
            {
                using (Bitmap b = new Bitmap(ImagePath))
                    Preview.Image = new Bitmap(b);
            }
            catch { }
        }

        private void Restore_Click(object sender, EventArgs e)
        {
            Result = SnapshotFirst.Checked ? RestoreResult.RestoreAndSnapshot : RestoreResult.Restore;
            Close();
        }

        private void Retake_Click(object sender, EventArgs e)
        {
            Result = RestoreResult.Retake;
            Close();
        }

        private void Delete_Click(object sender, EventArgs e)
        {
            Result = RestoreResult.Delete;
            Close();
        }

        private void Rename_Click(object sender, EventArgs e)
        {
            if (new ToolsBackupRename(Snapshot, false).ShowDialog(this) != DialogResult.OK)
                return;
            Renamed = true;
            SnapshotTitle.Text = Snapshot.Title;
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            Result = RestoreResult.None;
            Close();
        }
    }
}
