/*
 * Shows a fixed dialog with a picture and one instruction line on moving or resizing a desktop
 * fence, the case chosen by the constructor's TypeOfDlg argument; OK closes it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DesktopDockUI.Dialogs
{
    public partial class HelperMoveSizeFence : Form
    {
        public enum TypeOfDlg
        {
            Move,
            Resize
        }

        public HelperMoveSizeFence(TypeOfDlg Type)
        {
            InitializeComponent();
            // Enter and Escape both press OK, so either key closes the dialog through OK_Click.
            AcceptButton = OK;
            CancelButton = OK;

            Program.TransformAllControl(this);
            // The per-type text below is set after this pass, so it replaces whatever this pass
            // put in HelpLabel.
            Localization.Translate(this);        

            if (Type == TypeOfDlg.Move)
            {
                HelpLabel.Text = Localization.Translate(4, 23, "To move a fence, on your desktop, grab the label or top-area of the fence with your mouse and drag.");
                HelpPicture.Image = Properties.Resources.HelpMove;
            } 
            else if(Type == TypeOfDlg.Resize)
            {
                HelpLabel.Text = Localization.Translate(4, 24, "To resize a fence, on your desktop, grab any edge of the fence with your mouse and drag.");
                HelpPicture.Image = Properties.Resources.HelpResize;
            }
        }

        private void OK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
