// Stands in for the maker's licensing service (Jalmetro.ApplicationServices): answers not activated, unpaid.
using System;
using System.Windows.Forms;

namespace Jalmetro.ApplicationServices
{
    /// <summary>
    /// Values of 10 or less mean the product may not be used.
    /// </summary>
    public enum LicenseState
    {
        Deactivated = 0,
        Trial_Expired = 1,
        Trial = 11,
        Purchased = 12
    }

    public static class Sas
    {
        static LicenseState State = LicenseState.Deactivated;
        static int TrialDays = 0;

        /// <summary>
        /// Only a test's own call may give another answer than unpaid.
        /// </summary>
        public static void SetAnswerForTest(LicenseState state, int trialDaysRemaining)
        {
            State = state;
            TrialDays = trialDaysRemaining;
        }

        public static LicenseState GetFeatureState(int featureId)
        {
            return State;
        }

        public static int GetTrialDaysRemaining(int featureId)
        {
            return TrialDays;
        }

        /// <summary>
        /// No hosted UI here: a plain window says so and shows the state the service answers.
        /// </summary>
        public static void ShowHostedUi(string page, IntPtr owner)
        {
            using (Form F = new Form() { Text = page, StartPosition = FormStartPosition.CenterScreen, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink })
            {
                FlowLayoutPanel P = new FlowLayoutPanel() { FlowDirection = FlowDirection.TopDown, AutoSize = true, Padding = new Padding(12) };
                P.Controls.Add(new Label() { Text = "The licensing service is not available here.\nLicence state: " + State, AutoSize = true });
                Button OK = new Button() { Text = "OK", DialogResult = DialogResult.OK };
                P.Controls.Add(OK);
                F.Controls.Add(P);
                F.AcceptButton = OK;
                F.ShowDialog();
            }
        }

        /// <summary>No update service here either: the same plain window says so.</summary>
        public static void ManualUpdateCheck(IntPtr owner)
        {
            ShowHostedUi("Update check", owner);
        }
    }
}
