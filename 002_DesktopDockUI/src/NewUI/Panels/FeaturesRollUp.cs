using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    public class FeaturesRollUp : BaseControlPanel
    {
    }
}
