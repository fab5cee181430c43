using DesktopDockUI.NewUI.Base;
using DesktopDockUI.Simulation;

namespace DesktopDockUI.Dialogs.Panes
{
    public class OrganizePane : BaseControlPanel
    {
        public static RuleSettings Rules = new RuleSettings();

        public static Rule GetAutoRule(int presetId)
        {
            return null;
        }

        public void RefreshGroupBasedSettings()
        {
        }

        public void RefreshGroupBasedSettings(bool a, bool b)
        {
        }
    }
}
