/*
 * COM interface with IUnknown layout and a fixed GUID through which Windows Media Player drives a
 * UI plugin: it hands over the player core, creates and destroys the plugin window under a parent
 * handle, shows property pages, exchanges named properties and forwards keyboard messages.
 */
using System;
using System.Runtime.InteropServices;
using WMPLib;

namespace Landevik.WMP
{
    [ComVisible(true)]
    [Guid("4C5E8F9F-AD3E-4bf9-9753-FCD30D6D38DD")]
    [InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IWMPPluginUI
    {
        /// <summary>
        /// Member order must stay as declared, since an IUnknown-based COM interface is laid out in
        /// declaration order.
        /// </summary>
        void SetCore([MarshalAs(UnmanagedType.Interface)]IWMPCore pCore);
        IntPtr Create(IntPtr hwndParent);
        void Destroy();
        void DisplayPropertyPage(IntPtr hwndParent);
        Object GetProperty(string pwszName);
        void SetProperty(string pwszName, [In] ref Object pvarProperty);
        void TranslateAccelerator(IntPtr lpmsg);
    }
}
