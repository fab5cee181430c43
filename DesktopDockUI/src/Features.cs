using System;
using System.Collections.Generic;
using DesktopDockUI.NewUI.Base;
using Jalmetro.ApplicationServices;

namespace DesktopDockUI
{
    /// <summary>
    /// The licence state of each feature as the licensing service last gave it. A state of 10 or
    /// less means the feature may not be used.
    /// </summary>
    public static class Features
    {
        public delegate void FeatureActivatedEventHandler(FeatureID Feature);
        public static event FeatureActivatedEventHandler FeatureActivated;

        static Dictionary<FeatureID, LicenseState> States = new Dictionary<FeatureID, LicenseState>();

        public class StateList
        {
            public LicenseState this[FeatureID Feature] { get { return GetState(Feature); } }
        }

        public class PurchasedList
        {
            public bool this[FeatureID Feature] { get { return IsActivated_Purchased(Feature); } }
            // One purchase covers every panel.
            public bool this[BaseControlPanel Panel] { get { return IsActivated_Purchased(FeatureID.All); } }
        }

        public class UsableList
        {
            public bool this[FeatureID Feature] { get { return (int)GetState(Feature) > 10; } }
        }

        public static readonly StateList Feature_State = new StateList();
        public static readonly PurchasedList Purchased_Real = new PurchasedList();
        public static readonly UsableList Purchased_AlwaysTrue = new UsableList();

        public static LicenseState GetState(FeatureID Feature)
        {
            if (!States.ContainsKey(Feature))
                States[Feature] = Sas.GetFeatureState((int)Feature);
            return States[Feature];
        }

        public static bool IsActivated_Purchased(FeatureID Feature)
        {
            return GetState(Feature) == LicenseState.Purchased;
        }

        /// <summary>
        /// Asks the licensing service again; raises FeatureActivated when the feature has become
        /// usable or changed to another usable state.
        /// </summary>
        public static void TestForLicense(FeatureID Feature)
        {
            LicenseState Old;
            bool Known = States.TryGetValue(Feature, out Old);
            States[Feature] = Sas.GetFeatureState((int)Feature);

            if (Known && States[Feature] != Old && (int)States[Feature] > 10 && FeatureActivated != null)
                FeatureActivated(Feature);
        }

        public static void Initalize()
        {
            foreach (FeatureID Feature in Enum.GetValues(typeof(FeatureID)))
                TestForLicense(Feature);
        }
    }

    public static class SASWelcomeScreen
    {
        /// <summary>
        /// The licensing service's welcome; a purchase or activation made there is read back.
        /// </summary>
        public static void Show(IntPtr owner)
        {
            Sas.ShowHostedUi("Welcome", owner);
            Features.Initalize();
        }
    }
}
