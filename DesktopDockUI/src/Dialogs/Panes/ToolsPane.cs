using System.Windows.Forms;

namespace DesktopDockUI.Dialogs.Panes
{
    public class ToolsPane : BasePane
    {
        /// <summary>
        /// Shows the child pane at Index and hides the others.
        /// </summary>
        public void SwitchToPane(int Index)
        {
            for (int i = 0; i < Controls.Count; i++)
                Controls[i].Visible = (i == Index);
        }
    }
}
