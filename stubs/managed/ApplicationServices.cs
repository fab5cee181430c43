// Stands in for the maker's licensing service (Jalmetro.ApplicationServices): answers not activated, unpaid.
using System;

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
        /// No hosted UI here: shows nothing.
        /// </summary>
        public static void ShowHostedUi(string page, IntPtr owner)
        {
        }

        public static void ManualUpdateCheck(IntPtr owner)
        {
        }
    }
}
