using System.Windows.Forms;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    public class FeaturesMoreCustomization : BaseControlPanel
    {
        public static bool ExtraCustomizionEnabled;
        public static event MethodInvoker ExtraCustomizionEnabledChanged;
    }
}
