/*
 * Dialog that edits the icon order of one fence in place. On load it takes FenceOver from its
 * owner and lists that fence's Shortcuts. Up, Down and Remove change the list directly and then
 * rebuild the ListBox from it, so the ListBox always mirrors Fence.Shortcuts. The owner must be an
 * OLD_OEMLayoutBuilder, because both OnLoad and OnClosed cast Owner to that type. On close the
 * owner is told the layout changed, unless there was no fence to edit.
 */
using System;
using System.Windows.Forms;
using DesktopDockUI.OEMLayouts;

namespace DesktopDockUI.Dialogs
{
    /// <summary>
    /// Lists the icons of the fence under the mouse in the owning OLD_OEMLayoutBuilder, to
    /// reorder or remove them. Changes go straight to the fence.
    /// </summary>
    public class OEMFenceConfigure : Form
    {
        private ListBox IconList = new ListBox();
        private Button UpBtn = new Button();
        private Button DownBtn = new Button();
        private Button RemoveBtn = new Button();
        private Button CloseBtn = new Button();
        private OEMLayoutFence Fence;

        public OEMFenceConfigure()
        {
            Text = "Edit icons";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(360, 260);
            IconList.SetBounds(12, 12, 255, 236);
            // Each item is an OEMShortcut object, and the list shows its OriginalTitle property.
            IconList.DisplayMember = "OriginalTitle";
            UpBtn.SetBounds(273, 12, 75, 23);
            UpBtn.Text = "Up";
            UpBtn.Click += (a, b) => MoveSelected(-1);
            DownBtn.SetBounds(273, 41, 75, 23);
            DownBtn.Text = "Down";
            DownBtn.Click += (a, b) => MoveSelected(1);
            RemoveBtn.SetBounds(273, 70, 75, 23);
            RemoveBtn.Text = "Remove";
            RemoveBtn.Click += (a, b) =>
            {
                if (IconList.SelectedIndex < 0) return;
                Fence.Shortcuts.RemoveAt(IconList.SelectedIndex);
                // The argument is computed before FillList clears the list, so the same index
                // stays selected, or the new last one. Example: removing index 2 of 3 leaves 2
                // items and selects index 1. Removing the only item gives -1, which means no
                // selection.
                FillList(Math.Min(IconList.SelectedIndex, Fence.Shortcuts.Count - 1));
            };
            CloseBtn.SetBounds(273, 225, 75, 23);
            CloseBtn.Text = "Close";
            CloseBtn.DialogResult = DialogResult.OK;
            Controls.AddRange(new Control[] { IconList, UpBtn, DownBtn, RemoveBtn, CloseBtn });
            AcceptButton = CloseBtn;
            // Close is both the accept and the cancel button, so Enter and Esc just close the
            // dialog. Edits are already applied, and there is nothing to undo.
            CancelButton = CloseBtn;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Owner must be set, by showing the dialog with an owner, and must be an
            // OLD_OEMLayoutBuilder; otherwise this line throws.
            Fence = ((OLD_OEMLayoutBuilder)Owner).FenceOver;
            // With no fence under the mouse the dialog closes at once. Fence stays null, so
            // OnClosed skips LayoutUpdated.
            if (Fence == null) { Close(); return; }
            FillList(-1);
        }

        private void FillList(int Selected)
        {
            IconList.Items.Clear();
            foreach (OEMShortcut Shortcut in Fence.Shortcuts)
                IconList.Items.Add(Shortcut);
            // -1 leaves nothing selected.
            IconList.SelectedIndex = Selected;
        }

        /// <summary>
        /// Moves the selected icon by Offset places; nothing happens at either end of the list.
        /// </summary>
        private void MoveSelected(int Offset)
        {
            int i = IconList.SelectedIndex;
            // Example: with 3 icons and index 2 selected, Down gives 2 + 1 = 3, which is not below
            // 3, so nothing moves.
            if (i < 0 || i + Offset < 0 || i + Offset >= Fence.Shortcuts.Count) return;
            OEMShortcut Shortcut = Fence.Shortcuts[i];
            Fence.Shortcuts.RemoveAt(i);
            Fence.Shortcuts.Insert(i + Offset, Shortcut);
            FillList(i + Offset);
        }

        protected override void OnClosed(EventArgs e)
        {
            // Runs for every way of closing. Only a dialog that actually loaded a fence reports
            // the change.
            if (Fence != null)
                ((OLD_OEMLayoutBuilder)Owner).LayoutUpdated();
            base.OnClosed(e);
        }
    }
}
