/*
 * Dialog that renames the fence that was under the mouse in its OLD_OEMLayoutBuilder owner. OnLoad
 * copies the fence's label into the text box. OnClosed writes the text back only when the dialog
 * closed with OK, then calls the owner's LayoutUpdated.
 */
using System;
using System.Windows.Forms;
using DesktopDockUI.OEMLayouts;

namespace DesktopDockUI.Dialogs
{
    /// <summary>
    /// Renames the fence under the mouse in the owning OLD_OEMLayoutBuilder.
    /// </summary>
    public class OEMFenceRename : Form
    {
        private TextBox LabelBox = new TextBox();
        private Button OK = new Button();
        private Button Cancel = new Button();
        private OEMLayoutFence Fence;

        public OEMFenceRename()
        {
            Text = "Rename Fence";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(300, 80);
            LabelBox.SetBounds(12, 12, 276, 23);
            OK.SetBounds(132, 45, 75, 23);
            OK.Text = "OK";
            OK.DialogResult = DialogResult.OK;
            Cancel.SetBounds(213, 45, 75, 23);
            Cancel.Text = "Cancel";
            Cancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { LabelBox, OK, Cancel });
            AcceptButton = OK;
            CancelButton = Cancel;
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The cast requires an owner of type OLD_OEMLayoutBuilder.
            Fence = ((OLD_OEMLayoutBuilder)Owner).FenceOver;
            // Fence stays null here, so OnClosed changes nothing.
            if (Fence == null) { Close(); return; }
            LabelBox.Text = Fence.Label;
        }

        protected override void OnClosed(EventArgs e)
        {
            // Esc, Cancel and the window's close box leave the label untouched. The Fence check
            // covers the early Close in OnLoad.
            if (DialogResult == DialogResult.OK && Fence != null)
            {
                Fence.Label = LabelBox.Text;
                ((OLD_OEMLayoutBuilder)Owner).LayoutUpdated();
            }
            base.OnClosed(e);
        }
    }
}
