using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.Dialogs.Panes
{
    public class OrganizePane : BaseControlPanel
    {
    }
}
