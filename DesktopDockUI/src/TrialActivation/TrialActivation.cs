/*
 * Maps the license state reported for all features onto a four-value trial status, and gives the
 * trial's remaining days both raw and grouped into coarse ranges for analytics. It also holds a
 * URL-encoding wrapper and a one-pixel borderless form that only supplies a window handle for the
 * purchase call and closes once shown. Each property queries the licensing calls again on every
 * read, so nothing is cached.
 */
using System;
using System.Windows.Forms;
using Jalmetro.ApplicationServices;

namespace DesktopDockUI.TrialActivation
{
    /// <summary>
    /// The trial as the licensing service reports it.
    /// </summary>
    public static class TrialActivation
    {
        public enum ActivationStatus
        {
            NotAttempted,
            Valid,
            Invalid,
            Expired
        }

        public static ActivationStatus Status
        {
            get
            {
                // A trial state maps to Valid and an expired trial to Expired; any other state
                // falls through to NotAttempted.
                LicenseState State = Features.GetState(FeatureID.All);
                if (State == LicenseState.Trial) return ActivationStatus.Valid;
                if (State == LicenseState.Trial_Expired) return ActivationStatus.Expired;
                return ActivationStatus.NotAttempted;
            }
        }

        public static int DaysRemaining
        {
            get { return Sas.GetTrialDaysRemaining((int)FeatureID.All); }
        }

        public static bool IsTrialNotExpired
        {
            // True only for a running trial; an expired trial or any non-trial state gives false.
            get { return Status == ActivationStatus.Valid; }
        }

        public static string DaysRemainingBucketedForAnalytics
        {
            get
            {
                // Read once so every comparison sees the same count. Example: 9 fails the 1-7 test
                // and lands in "8-14"; zero or a negative count gives "0".
                int Days = DaysRemaining;
                if (Days <= 0) return "0";
                if (Days <= 7) return "1-7";
                if (Days <= 14) return "8-14";
                if (Days <= 21) return "15-21";
                return "22+";
            }
        }
    }

    public static class HttpUtils
    {
        public static string UrlEncode(string value)
        {
            return System.Web.HttpUtility.UrlEncode(value);
        }
    }

    /// <summary>
    /// Runs the store purchase with this form as parent, then closes.
    /// </summary>
    public class PurchaseDialog : Form
    {
        public PurchaseDialog()
        {
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            FormBorderStyle = FormBorderStyle.None;
            // Borderless, 1x1 and kept off the taskbar, so only the purchase UI it owns is seen.
            Size = new System.Drawing.Size(1, 1);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Handle exists by OnShown, so it can act as owner; Close runs once Purchase returns.
            SDDLC.Purchase(Handle);
            Close();
        }
    }
}
