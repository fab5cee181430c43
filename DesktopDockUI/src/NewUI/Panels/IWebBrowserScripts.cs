/*
 * Defines a COM-visible dual interface, so its methods can be called through IDispatch late
 * binding or through the vtable.
 */
using System;
using System.Runtime.InteropServices;

namespace DesktopDockUI.NewUI.Panels
{
    [ComVisible(true)]
    [Guid("866C8DBC-45DB-46D7-AA7A-F3AF19896BDF")]
    [InterfaceType(ComInterfaceType.InterfaceIsDual)]
    public interface IWebBrowserScripts
    {
        String GetProductDescription();
        void NotifyPurchase(String Product, String Email, String SerialNumber);
        void StartUsingNewFeature();
        /// <summary>
        /// The feature is passed as a string, not as the FeatureID enum.
        /// </summary>
        Boolean IsStartUsingNewFeatureAvailable(string FeatureID);
    }

}
