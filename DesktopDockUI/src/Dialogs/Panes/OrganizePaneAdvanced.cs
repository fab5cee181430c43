using System.Drawing;
using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    /// <summary>
    /// The advanced view of the rules: one element per fence, each listing the rules that send
    /// icons to it.
    /// </summary>
    public class OrganizePaneAdvanced : UserControl
    {
        static OrganizePaneAdvanced MainPanel;
        static readonly Color[] ElementColors = { Color.FromArgb(236, 243, 252), Color.FromArgb(245, 245, 245) };
        private FlowLayoutPanel Elements;

        public OrganizePaneAdvanced(RuleSettings Rules)
        {
            MainPanel = this;
            Elements = new FlowLayoutPanel();
            Elements.FlowDirection = FlowDirection.TopDown;
            Elements.WrapContents = false;
            Elements.AutoScroll = true;
            Elements.Dock = DockStyle.Fill;
            Controls.Add(Elements);
            BackColor = Color.White;

            foreach (DeskGroup Group in new DeskGroupSettings().Groups)
            {
                if (Group.IsFolderView)
                    continue;
                Elements.Controls.Add(new OrganizePaneElement(Group, Rules, ElementColors[Elements.Controls.Count % ElementColors.Length]));
            }
        }

        /// <summary>
        /// Takes the focus back from a criterion's text box, which ends its edit.
        /// </summary>
        public static void SetMainPanelActive()
        {
            if (MainPanel != null && !MainPanel.IsDisposed)
                MainPanel.Focus();
        }
    }
}
