/*
 * Acts as a COM-visible bridge that a hosted browser page can call into to ask the surrounding
 * popup to close. ClosePopup raises the PopupCloseCompleted event, and the host that set this
 * object as a WebBrowser's ObjectForScripting subscribes to that event and closes itself in
 * response. Adding and removing handlers take a lock on the instance, so subscriptions from
 * different threads do not lose each other.
 */
using System;
using System.Windows.Controls;
using System.Windows;
using System.Windows.Media.Animation;
using System.Security.Permissions;

using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Helpers.WebBrowserOveray;
using Evvinor.Plugin.StoreLib.Utils;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Views.Controls;
using Evvinor.Plugin.MusicStore.ViewModels;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Evvinor.Plugin.StoreLib;
using System.Windows.Resources;
using Evvinor.Interface.Util;
using Evvinor.Plugin.StoreLib.Helpers;

namespace Evvinor.Plugin.MusicStore.Views.Popup
{
    /// <summary>
    /// ComVisible is needed for WebBrowser.ObjectForScripting to accept this object and expose its
    /// public members to page script.
    /// </summary>
    [ComVisibleAttribute(true)]
    [PermissionSetAttribute(SecurityAction.Demand, Name = "FullTrust")]
    public class ExternalObj
    {
        private PopupCloseEventHandler popupCloseCompleted;

        public event PopupCloseEventHandler PopupCloseCompleted
        {
            // MethodImplOptions.Synchronized locks on this instance for the duration of the
            // accessor, making the += and -= on the backing delegate atomic.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { popupCloseCompleted += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { popupCloseCompleted -= value; }
        }

        /// <summary>
        /// With no subscribers the backing delegate is null, so raising the event becomes a no-op
        /// instead of throwing.
        /// </summary>
        public void OnPopupCloseCompleted(EventArgs args)
        {
            if (popupCloseCompleted == null)
                return;

            popupCloseCompleted(this, args);
        }

        /// <summary>
        /// Public so that script in a page hosting this object can request the close; it sends
        /// empty EventArgs.
        /// </summary>
        public void ClosePopup()
        {
            OnPopupCloseCompleted(new EventArgs());
        }
    }
}
