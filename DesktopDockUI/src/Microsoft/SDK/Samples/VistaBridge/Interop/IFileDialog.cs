/*
 * Declares HRESULT codes and the COM callback interface that the Windows file dialog calls when
 * its custom controls change. The interface derives from IUnknown and is identified by its fixed
 * GUID.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Security;
using System.Windows.Forms;

namespace Microsoft.SDK.Samples.VistaBridge.Interop
{
    /// <summary>
    /// The enum is backed by long so that codes such as 0x80070057, which are above the Int32
    /// maximum, fit as positive values.
    /// </summary>
    internal enum HRESULT : long
    {
        S_FALSE = 1,
        S_OK = 0,
        E_INVALIDARG = 0x80070057,
        E_OUTOFMEMORY = 0x8007000E
    }

    /// <summary>
    /// ComImport with this GUID binds to the native interface, so the methods must keep their
    /// declared order to match its vtable slots.
    /// </summary>
    [ComImport]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    [Guid("36116642-D713-4b97-9B83-7484A9D00433")]
    internal interface IFileDialogControlEvents
    {
        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnItemSelected(
            [In, MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc,
            [In] int dwIDCtl,
            [In] int dwIDItem);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnButtonClicked(
            [In, MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc,
            [In] int dwIDCtl);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnCheckButtonToggled(
            [In, MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc,
            [In] int dwIDCtl,
            [In] bool bChecked);

        [MethodImplAttribute(MethodImplOptions.InternalCall)]
        void OnControlActivating(
            [In, MarshalAs(UnmanagedType.Interface)] IFileDialogCustomize pfdc,
            [In] int dwIDCtl);

     
    }
}
