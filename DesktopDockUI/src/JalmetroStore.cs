/*
 * Opens a modal purchase dialog when a feature purchase begins; a public static flag marks the
 * store enabled.
 */
using DesktopDockUI.TrialActivation;

namespace DesktopDockUI
{
    public static class JalmetroStore
    {
        public static bool Enabled = true;

        public static void BeginPurchaseExperience(FeatureID NewFeature)
        {
            var dlg = new PurchaseDialog();
            dlg.ShowDialog();
            return;
        }
    }
}
