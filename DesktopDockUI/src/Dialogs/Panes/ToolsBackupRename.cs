using System;
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// Asks for a snapshot's title. OK writes the text into the SnapshotInfo; the caller saves it.
    /// </summary>
    public partial class ToolsBackupRename : Form
    {
        private ToolsPaneA.SnapshotInfo Snapshot;

        public ToolsBackupRename(ToolsPaneA.SnapshotInfo Snapshot, bool IsNewSnapshot)
        {
            InitializeComponent();
            AcceptButton = OK;
            CancelButton = Cancel;

            this.Snapshot = Snapshot;
            if (!IsNewSnapshot)
                Text = "Rename snapshot";
            NameBox.Text = Snapshot.Title;

            Program.TransformAllControl(this);
            Localization.Translate(this);
        }

        private void OK_Click(object sender, EventArgs e)
        {
            // A blank name keeps the current title.
            if (NameBox.Text.Trim() != "")
                Snapshot.Title = NameBox.Text.Trim();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
