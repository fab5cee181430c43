using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    public class RuleEditor : Form
    {
        public Rule RuleToEdit;
        public bool RuleMarkedForDelete;

        public RuleEditor(Rule RuleToEdit)
        {
            this.RuleToEdit = RuleToEdit;
        }
    }
}
