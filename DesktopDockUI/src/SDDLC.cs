/*
 * Calls purchase and activation entry points in a native licensing library, picking its 32- or
 * 64-bit DLL at runtime. The parameterless Purchase and Activate show a tiny borderless modal
 * form. When that form first becomes visible, a callback passed to Utils.QuickTimer runs the
 * native call with the form's handle as parent, stores the result and closes the form, so
 * ShowDialog returns with Result set. The handle-taking overloads skip the native call when all
 * features are already purchased, log the native result and re-check the license afterwards.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DesktopDockUI
{
    public class SDDLC
    {
        [DllImport("SDDLC.dll", EntryPoint = "PurchaseFeature", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern uint PurchaseFeature32(IntPtr caller, IntPtr parent, string appName, int productID, int featureID, int mode);

        [DllImport("SDDLC64.dll", EntryPoint = "PurchaseFeature", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern uint PurchaseFeature64(IntPtr caller, IntPtr parent, string appName, int productID, int featureID, int mode);

        /// <summary>
        /// Both imports share one entry-point name and signature, so only Is64BitMode decides which
        /// DLL is called and callers never see the split.
        /// </summary>
        private static uint PurchaseFeature(IntPtr caller, IntPtr parent, string appName, int productID, int featureID, int mode)
        {
            return Utils.Is64BitMode() ? PurchaseFeature64(caller, parent, appName, productID, featureID, mode) : PurchaseFeature32(caller, parent, appName, productID, featureID, mode);
        }

        /// <summary>
        /// Gives the native dialog a real window handle to use as parent and runs it inside a modal
        /// loop; the 1x1 size, no border and no taskbar entry keep the form itself out of sight.
        /// </summary>
        private class InvokeForm : Form
        {
            private bool IsPurchase;
            /// <summary>
            /// Stays 0 until the callback runs; Purchase() and Activate() read it after ShowDialog
            /// returns.
            /// </summary>
            public uint Result = 0;

            public InvokeForm(bool IsPurchase)
            {
                this.IsPurchase = IsPurchase;

                ShowInTaskbar = false;
                StartPosition = FormStartPosition.CenterScreen;
                FormBorderStyle = FormBorderStyle.None;
                this.Size = new System.Drawing.Size(1, 1);
            }

            /// <summary>
            /// Keeps the native call from running again if the form's visibility changes later.
            /// </summary>
            private bool DidShow = false;

            protected override void OnVisibleChanged(EventArgs e)
            {
                if (!DidShow && this.Visible)
                {
                    DidShow = true;
                    // The native call runs from this callback, not directly in the visibility
                    // handler; Close afterwards ends the ShowDialog loop in Purchase() or
                    // Activate().
                    Utils.QuickTimer(1, delegate(object sender, EventArgs args)
                    {
                        if (IsPurchase)
                            Result = Purchase(this.Handle);
                        else
                            Result = SDDLC.Activate(this.Handle);

                        Close();
                    });
                }

                base.OnVisibleChanged(e);
            }
        }

        public static uint Purchase()
        {
            InvokeForm Dlg = new InvokeForm(true);
            Dlg.ShowDialog();
            return Dlg.Result;
        }

        public static uint Purchase(IntPtr Parent)
        {
            // Returns 0 with no native call when the all-features license is already held, so a 0
            // result can also mean "already owned".
            if (Features.Purchased_Real[FeatureID.All])
                return 0;

            // The loaded library handle is passed to the native call as its caller argument.
            IntPtr I = Win32.LoadLibraryEx("FencesRegRes.dll", IntPtr.Zero, 0x00000020);
            uint Ret = PurchaseFeature(I, Parent, "Fences2", 2240, 2240, 0);

            Error.Log("SDDLC PurchaseFeature returned " + Ret);

            // Code 4 is logged as a failure to reach the servers. In that case the purchase page
            // opens in the default browser, and if starting that process throws, a message box
            // points the user to the store site.
            if (Ret == 4)
            {
                Error.Log("SDDLC PurchaseFeature failed to reach servers. Opening webpage.");

                try
                {
                    Process.Start("http://redirects.store.example/fences/2.0/purchase");
                }
                catch
                {
                    System.Windows.Forms.MessageBox.Show("Could not open web browser.\n\nPlease visit http://www.store.example to purchase Fences.");
                }
            }

            // Re-reads license state whatever Ret was, so Features reflects a purchase that may
            // have just completed.
            Features.TestForLicense(FeatureID.All);

            return Ret;
        }

        [DllImport("SDDLC.dll", EntryPoint = "ActivateFeatures", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern uint ActivateFeatures32(IntPtr caller, IntPtr parent, string appName, int productID);

        [DllImport("SDDLC64.dll", EntryPoint = "ActivateFeatures", ExactSpelling = true, CharSet = CharSet.Ansi)]
        private static extern uint ActivateFeatures64(IntPtr caller, IntPtr parent, string appName, int productID);

        private static uint ActivateFeatures(IntPtr caller, IntPtr parent, string appName, int productID)
        {
            return Utils.Is64BitMode() ? ActivateFeatures64(caller, parent, appName, productID) : ActivateFeatures32(caller, parent, appName, productID);
        }

        /// <summary>
        /// Uses the same hidden-form path as Purchase(), but IsPurchase is false, so the callback
        /// calls Activate(IntPtr).
        /// </summary>
        public static uint Activate()
        {
            InvokeForm Dlg = new InvokeForm(false);
            Dlg.ShowDialog();
            return Dlg.Result;
        }

        /// <summary>
        /// Mirrors Purchase(IntPtr) without the browser fallback: the native result is only logged,
        /// then the license is re-checked.
        /// </summary>
        public static uint Activate(IntPtr Parent)
        {
            if (Features.Purchased_Real[FeatureID.All])
                return 0;

            IntPtr I = Win32.LoadLibraryEx("FencesRegRes.dll", IntPtr.Zero, 0x00000020);
            uint Ret = ActivateFeatures(I, Parent, "Fences2", 2240);

            Error.Log("SDDLC ActivateFeatures returned " + Ret);

            Features.TestForLicense(FeatureID.All);

            return Ret;
        }
    }
}
