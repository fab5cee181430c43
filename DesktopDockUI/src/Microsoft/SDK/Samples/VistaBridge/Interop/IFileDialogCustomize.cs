/*
 * Declares the shell's file dialog customization interface for COM interop, so that a dialog
 * object can be cast to it and have extra controls added and read. Each method names its control
 * by a caller-chosen integer ID, and items inside a combo box, radio list or menu carry a second
 * ID. Calls go straight to the native object.
 */
using System.Runtime.InteropServices;

namespace Microsoft.SDK.Samples.VistaBridge.Interop
{
    /// <summary>
    /// The shell's IFileDialogCustomize (shobjidl.h); control states are CDCONTROLSTATEF flags.
    /// Method order must match the native vtable.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("e6fdd21a-163f-4975-9c8c-a69f1ba37034")]
    internal interface IFileDialogCustomize
    {
        /// <summary>
        /// These methods return void, so a failing HRESULT is thrown as an exception instead of
        /// being returned.
        /// </summary>
        void EnableOpenDropDown([In] int dwIDCtl);
        void AddMenu([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        void AddPushButton([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        void AddComboBox([In] int dwIDCtl);
        void AddRadioButtonList([In] int dwIDCtl);
        /// <summary>
        /// A C# bool marshals as the 4-byte Win32 BOOL by default, which matches bChecked.
        /// </summary>
        void AddCheckButton([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel, [In] bool bChecked);
        void AddEditBox([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszText);
        void AddSeparator([In] int dwIDCtl);
        void AddText([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszText);
        void SetControlLabel([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        void GetControlState([In] int dwIDCtl, [Out] out int pdwState);
        void SetControlState([In] int dwIDCtl, [In] int dwState);
        /// <summary>
        /// The marshaler turns the returned native string into a managed string and frees the
        /// native buffer.
        /// </summary>
        void GetEditBoxText([In] int dwIDCtl, [Out, MarshalAs(UnmanagedType.LPWStr)] out string ppszText);
        void SetEditBoxText([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszText);
        void GetCheckButtonState([In] int dwIDCtl, [Out] out bool pbChecked);
        void SetCheckButtonState([In] int dwIDCtl, [In] bool bChecked);
        /// <summary>
        /// Items added here are later read and chosen by the same dwIDItem through
        /// GetSelectedControlItem and SetSelectedControlItem.
        /// </summary>
        void AddControlItem([In] int dwIDCtl, [In] int dwIDItem, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        void RemoveControlItem([In] int dwIDCtl, [In] int dwIDItem);
        void RemoveAllControlItems([In] int dwIDCtl);
        void GetControlItemState([In] int dwIDCtl, [In] int dwIDItem, [Out] out int pdwState);
        void SetControlItemState([In] int dwIDCtl, [In] int dwIDItem, [In] int dwState);
        void GetSelectedControlItem([In] int dwIDCtl, [Out] out int pdwIDItem);
        void SetSelectedControlItem([In] int dwIDCtl, [In] int dwIDItem);
        /// <summary>
        /// Controls added after this call and before EndVisualGroup are placed in the group.
        /// </summary>
        void StartVisualGroup([In] int dwIDCtl, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
        void EndVisualGroup();
        void MakeProminent([In] int dwIDCtl);
        void SetControlItemText([In] int dwIDCtl, [In] int dwIDItem, [In, MarshalAs(UnmanagedType.LPWStr)] string pszLabel);
    }
}
