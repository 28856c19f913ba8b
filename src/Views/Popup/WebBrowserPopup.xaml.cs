/*
 * Shows a web page inside a popup and closes the popup either when the page asks it to or when the
 * browser navigates to one fixed address. The constructor that takes a popup parameter stores it
 * and hooks Loaded and Unloaded. On Loaded a WebBrowserOverlay is placed over a target element,
 * its WebBrowser gets an ExternalObj as the scripting object, and the URL carried in the
 * parameter's SingleStringModel is loaded. On Unloaded the browser is disposed.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Navigation;

using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Helpers.WebBrowserOveray;
using Evvinor.Plugin.StoreLib.Utils;
using Evvinor.Plugin.StoreLib;

namespace Evvinor.Plugin.MusicStore.Views.Popup
{
    public partial class WebBrowserPopup : PopupViewBase
    {
        /// <summary>
        /// Set by the parameterized constructor and read in the Loaded handler to find the URL to
        /// open.
        /// </summary>
        public IPopupParam PopupParameter { get; set; }
        /// <summary>
        /// Browser taken from the overlay when the popup loads; stays null if the overlay supplies
        /// none, which Unloaded checks before disposing.
        /// </summary>
        WebBrowser wb;

        /// <summary>
        /// One bridge object per popup; its close request is routed to Close in
        /// externalObj_PopupCloseCompleted.
        /// </summary>
        ExternalObj externalObj = new ExternalObj();

        /// <summary>
        /// On its own this constructor hooks no Loaded or Unloaded handler, so no browser is
        /// created or navigated.
        /// </summary>
        public WebBrowserPopup()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Chains to the default constructor first so InitializeComponent has created
        /// _webBrowserPlacementTarget before Loaded uses it.
        /// </summary>
        public WebBrowserPopup(IPopupParam popupParam) : this()
        {
            this.PopupParameter = popupParam;
            Loaded += WebBrowserPopup_Loaded;
            Unloaded += new RoutedEventHandler(WebBrowserPopup_Unloaded);
        }

        /// <summary>
        /// Disposing releases the browser the overlay created on Loaded.
        /// </summary>
        void WebBrowserPopup_Unloaded(object sender, RoutedEventArgs e)
        {
            if(wb != null)
                wb.Dispose();
        }

        /// <summary>
        /// The order matters: the scripting object and close handler are attached before any page
        /// is loaded, so a page can request closing as soon as it runs.
        /// </summary>
        void WebBrowserPopup_Loaded(object sender, RoutedEventArgs e)
        {
            WebBrowserOverlay overlay = new WebBrowserOverlay(_webBrowserPlacementTarget);
            wb = overlay.WebBrowser;
            // Without a browser nothing can be shown, so the popup stays open with empty content
            // and only a log line records it.
            if (wb == null)
            {
                Evvinor.Interface.Util.EvvinorLogger.Log("[MS][WebBrowserPopup, _Loaded, wb is null.");
                return;
            }

            // Page script can now reach ExternalObj's public members, including ClosePopup.
            wb.ObjectForScripting = externalObj;
            externalObj.PopupCloseCompleted += new PopupCloseEventHandler(externalObj_PopupCloseCompleted);


            // A missing parameter or one of another IPopupParam type leaves the browser blank but
            // still wired for close requests.
            if (null == PopupParameter)
                return;

            if ((PopupParameter is PopupParam) == false)
                return;

            PopupParam pp = PopupParameter as PopupParam;
            // Only a SingleStringModel model is read; its Content is taken as the address to open.
            if (pp.Model != null && pp.Model is SingleStringModel)
            {
                SingleStringModel info = pp.Model as SingleStringModel;
                if (info != null)
                {
                    if (info.Content != null)
                    {
                        // new Uri throws UriFormatException if Content is not a well-formed
                        // absolute URI, such as a bare relative path.
                        wb.Source = new Uri(info.Content);
                        wb.Navigating += new NavigatingCancelEventHandler(webBroweser_Navigating);
                    }
                    else
                        Evvinor.Interface.Util.EvvinorLogger.Log("[MS][WebBrowserPopup][WebBrowserPopup_Loaded] ((PopupParameter as PopupParam).Model as SingleStringModel).Content  is  null.");
                }
            }
        }

        /// <summary>
        /// Runs when page script calls ClosePopup on the bridge object.
        /// </summary>
        private void externalObj_PopupCloseCompleted(object sender, EventArgs args)
        {
            this.Close();
        }

        /// <summary>
        /// The match is exact and case-sensitive on AbsoluteUri, so the same page with a query
        /// string appended, e.g. "…proc.php?x=1", does not match and the popup stays open.
        /// </summary>
        private void webBroweser_Navigating(object sender, System.Windows.Navigation.NavigatingCancelEventArgs e)
        {
            if (e.Uri.AbsoluteUri == "https://ssl-gate.payment-gateway.example/evvinor/batchpay_pay_proc.php")
            {
                // DialogResult true tells the caller the flow reached the matching address before
                // the popup closed; a close requested through the bridge sets no result.
                base.DialogResult = true;
                Close();
            }
        }
    }
}
