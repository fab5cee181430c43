using System;
using DesktopDockUI.NewUI.Base;

namespace DesktopDockUI.NewUI.Panels
{
    public class FencesHome : BaseControlPanel
    {
        public static void EnableDisableOption_CheckedChangedStatic(object sender, EventArgs e)
        {
        }
    }
}
