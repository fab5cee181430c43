/*
 * Shows a font picker exported from a native helper library, calling the 64-bit or 32-bit export
 * to match the process. ShowDialog passes the current font fields and a callback delegate to the
 * native call. Whenever native code invokes that callback, the private OnApply copies the new
 * values into the public fields and raises Apply, so handlers can read the choice while the dialog
 * is still open. The native return value becomes the DialogResult.
 */
namespace DesktopDockUI.NewUI.Panels.CustomizePane
{
    using System;
    using System.Windows.Forms;
    using System.Runtime.InteropServices;

    internal class FontDialogNative
    {
        [UnmanagedFunctionPointer(System.Runtime.InteropServices.CallingConvention.StdCall, CharSet = CharSet.Unicode)]
        public delegate void ChooseFontApplyCallback(string FontNameNew, double FontSizeNew, int FontWeight, int FontItalics);

        public string FontName = "";
        /// <summary>
        /// 400 is the normal weight on the usual 100–900 font weight scale.
        /// </summary>
        public int FontWeight = 400;
        public int FontItalics = 0;
        public double FontSize = 0;

        public event EventHandler Apply;
        /// <summary>
        /// Kept in a field so the delegate stays reachable for the object's lifetime and is not
        /// garbage-collected while native code may still call it.
        /// </summary>
        public ChooseFontApplyCallback ApplyCallbackPtr;

        [DllImport("DesktopDock64.dll", CharSet = CharSet.Unicode, EntryPoint = "ChooseFontDlg")]
        private static extern int ChooseFont64(string FontName, double FontSize, int FontWeight, int FontItalics, ChooseFontApplyCallback Callback);

        [DllImport("DesktopDock.dll", CharSet = CharSet.Unicode, EntryPoint = "ChooseFontDlg")]
        private static extern int ChooseFont32(string FontName, double FontSize, int FontWeight, int FontItalics, ChooseFontApplyCallback Callback);

        private static int ChooseFont(string FontName, double FontSize, int FontWeight, int FontItalics, ChooseFontApplyCallback Callback)
        {
            int Result = 0;

            // Both imports bind the same ChooseFontDlg entry point, and each library is loaded
            // only on its first call, so only the one matching the process bitness is loaded.
            if (Utils.Is64BitMode())
                Result = ChooseFont64(FontName, FontSize, FontWeight, FontItalics, Callback);
            else
                Result = ChooseFont32(FontName, FontSize, FontWeight, FontItalics, Callback);

            return Result;
        }

        public FontDialogNative()
        {
            ApplyCallbackPtr = new ChooseFontApplyCallback(OnApply);
        }

        public DialogResult ShowDialog()
        {
            return ShowDialog(null);
        }

        public DialogResult ShowDialog(IWin32Window Owner)
        {
            IntPtr OwnerHandle = IntPtr.Zero;

            if (Owner != null)
                OwnerHandle = Owner.Handle;

            DialogResult Result = DialogResult.OK;

            int R = ChooseFont(FontName, FontSize, FontWeight, FontItalics, ApplyCallbackPtr);

            try
            {
                // The native integer maps straight onto the enum, e.g. 1 gives OK and 2 gives
                // Cancel.
                Result = (DialogResult)R;
            }
            catch
            {
            }

            return Result;
        }

        private void OnApply(string FontNameNew, double FontSizeNew, int FontWeightNew, int FontItalicsNew)
        {
            try
            {
                FontName = FontNameNew;
                FontSize = FontSizeNew;
                FontWeight = FontWeightNew;
                FontItalics = FontItalicsNew;
            }
            catch
            {
            }

            // The fields are updated first, so Apply handlers read the new font.
            OnApply();
        }

        private void OnApply()
        {
            if (Apply != null)
                Apply(this, new EventArgs());
        }


    }
}
