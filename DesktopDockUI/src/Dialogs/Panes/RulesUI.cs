using System.Collections.Generic;
using System.Windows.Forms;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    public static class RulesUI
    {
        /// <summary>
        /// Above zero while a rule's editor is open: the sorting page then leaves its rows alone
        /// until the row that opened it has finished.
        /// </summary>
        public static int RefreshingLocked = 0;

        /// <summary>
        /// A fence's title as the rule lists show it.
        /// </summary>
        public static string FenceTitle(DeskGroup Group)
        {
            return Group.szTitle.Trim() == "" ? Localization.NSLocalizedString("Unnamed Fence") : Group.szTitle;
        }

        /// <summary>
        /// Fills a fence list: the "none" entry (-1), then every fence but folder views, with the
        /// fence of SelectedID selected.
        /// </summary>
        public static void FillFenceList(ComboBox Box, IEnumerable<DeskGroup> Groups, string NoneText, int SelectedID)
        {
            Box.Items.Add(new Utils.ComboBoxItem<int>(NoneText, -1));
            Box.SelectedIndex = 0;
            foreach (DeskGroup Group in Groups)
            {
                if (Group.IsFolderView)
                    continue;
                Box.Items.Add(new Utils.ComboBoxItem<int>(FenceTitle(Group), Group.ID));
                if (Group.ID == SelectedID)
                    Box.SelectedIndex = Box.Items.Count - 1;
            }
        }
    }
}
