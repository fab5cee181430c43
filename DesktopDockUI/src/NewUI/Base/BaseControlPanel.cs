/*
 * A base WinForms panel that turns its child controls on or off depending on whether a feature is
 * purchased (or in an unexpired trial) and is available on this Windows version. A subclass calls
 * RegisterFeature. That call either hides the "not yet purchased" placeholders or disables every
 * non-Panel control and remembers which ones it switched off. A purchase event clears the
 * availability cache and runs registration again. A feature-activation event re-enables the
 * remembered controls and calls Initalize once the panel qualifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using System.Drawing;
using DesktopDockUI.NewUI.Base;
using DesktopDockUI.NewUI.Panels;

namespace DesktopDockUI.NewUI.Base
{
    public class BaseControlPanel : UserControl
    {

        public string FeatureTelemetryID = "";
        protected bool Initalized=false;

        string FeatureID = "";

        /// <summary>
        /// Filled by DisableAll and replaced with an empty list after re-enabling, so only controls
        /// this panel switched off are ever restored.
        /// </summary>
        List<Control> ControlsDisabledForUnpurchased = new List<Control>();

        object DetectPurchasedCached = null;
        /// <summary>
        /// Boxed bool where null means "not computed yet"; ResetDetectionCache sets it back to null
        /// to force IsAvailable to recompute.
        /// </summary>
        object DetectAvailableCached = null;

        private System.ComponentModel.IContainer components = null;

        protected static bool Windows8TouchFeaturesEnabled = true;

        public BaseControlPanel()
        {
            InitializeComponent();



            // The cache is cleared before RegisterFeature so that registration sees fresh
            // availability; it reuses the FeatureID stored by the last RegisterFeature call.
            NewUIPanel.PurchaseMade += (a, b) => { ResetDetectionCache(); RegisterFeature(FeatureID); };

            Features.FeatureActivated += new Features.FeatureActivatedEventHandler(Features_FeatureActivated);
        }

        /// <summary>
        /// The activated feature's identity is not checked, so any activation makes this panel
        /// re-test itself.
        /// </summary>
        void Features_FeatureActivated(FeatureID Feature)
        {
            if (!IsPurchased) return;
            if (!IsAvailable) return;
            // An empty list means nothing was disabled or it was already restored, so Initalize is
            // not called again in that case.
            if (ControlsDisabledForUnpurchased.Count == 0) return;

            foreach (Control c in ControlsDisabledForUnpurchased)
            {
                try
                {
                    // An exception from one control is swallowed so the remaining controls still
                    // get enabled.
                    c.Enabled = true;
                }
                catch { }
            }

            // A fresh list makes a later activation return early at the count check.
            ControlsDisabledForUnpurchased = new List<Control>();

            RemoveNotYetPurchasedSpacer();

            Initalize();
        }

        /// <summary>
        /// Hooks into the standard Features_Purchased method that automatically updates
        /// any controls that should only work for registered clients.
        /// </summary>
        /// <param name="FeatureID">The Feature to Scan for when determining whether the user has access to all features on the panel.</param>
        protected void RegisterFeature(string FeatureID)
        {
            this.FeatureID = FeatureID;
           
            // When the feature is not usable, every control except HomeCheckbox is disabled.
            if (IsPurchased && IsAvailable)
                RemoveNotYetPurchasedSpacer();
            else
                DisableAll();
      
        }

        /// <summary>
        /// Returns true if the user can use this feature.
        /// </summary>
        public virtual bool IsPurchased
        {
            get
            {
                bool p = Features.Purchased_Real[this];
                // The trial is consulted only when the real purchase flag is false.
                if (!p)
                    p |= TrialActivation.TrialActivation.IsTrialNotExpired;

                return p;
            }
        }

        /// <summary>
        /// Returns true if the feature is available.
        /// </summary>
        public virtual bool IsAvailable
        {
            get
            {
                if (DetectAvailableCached != null) return (bool)DetectAvailableCached;
                // Defaults to true; only the checks below can set it to false.
                DetectAvailableCached=true;

                // On a system where IsWin7 is false, FeaturesDesktopSwipe and FeaturesFolderViews
                // become unavailable; otherwise, DisableFeaturesForWB can only rule out
                // FeaturesDesktopSwipe.
                if (!Utils.IsWin7())
                {
                    if (this is FeaturesDesktopSwipe) DetectAvailableCached = false;
                    if (this is FeaturesFolderViews) DetectAvailableCached = false;
                   
                }
                else if (Utils.DisableFeaturesForWB())
                {
                    if (this is FeaturesDesktopSwipe) DetectAvailableCached = false;
                }

                return (bool)DetectAvailableCached;
            }
        }


        public void ResetDetectionCache()
        {
            DetectAvailableCached = null;
            DetectPurchasedCached = null;
        }


        protected void RemoveNotYetPurchasedSpacer()
        {
            foreach (Control c in this.Controls)
                RemoveNotYetPurchasedSpacer(c);
        }

        protected void RemoveNotYetPurchasedSpacer(Control c)
        {
            if (c.Name == "NotYetPurchasedSpacer")
                c.Visible = false;
            if (c.Name.Contains("HideIfPurchased"))
                c.Visible = false;
            // Recursion follows only Panel containers, so matching controls nested in other
            // container types stay visible.
            if (c is Panel)
                foreach (Control k in c.Controls)
                    RemoveNotYetPurchasedSpacer(k);
        }

        protected void DisableAll()
        {
            foreach (Control c in this.Controls)
                DisableAll(c);
        }

        protected void DisableAll(Control c)
        {
            // HomeCheckbox is forced enabled and returned early, so any children it has are not
            // visited.
            if (c.Name == "HomeCheckbox") //the checkbox at the top of this panel (to toggle whether these features are available.)
            {
                c.Enabled = true;
                return;
            }
            if (c is Panel)
                foreach (Control k in c.Controls)
                    DisableAll(k);
            else
            {
                // The Contains check stops duplicates when DisableAll runs more than once, such as
                // after repeated purchase events.
                if (!ControlsDisabledForUnpurchased.Contains(c))
                    ControlsDisabledForUnpurchased.Add(c);
                c.Enabled = false;
            }
        }



        /// <summary>
        /// Subclasses override this to build their content; the base version only records that
        /// initialization ran.
        /// </summary>
        protected virtual void Initalize()
        {
				Initalized=true;
        }




        private void BaseControlPanel_Load(object sender, EventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(96F, 96F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.AutoScroll = true;
            this.BackColor = Color.White;
            this.BorderStyle = BorderStyle.FixedSingle;
            this.Font = new Font("Segoe UI", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new Padding(0);
            this.Name = "BaseControlPanel";
            this.Size = new Size(663, 448);
            this.Load += new EventHandler(this.BaseControlPanel_Load);
            this.ResumeLayout(false);
        }

    }
}
