/*
 * Opens a popup browser on an address taken from the popup parameter: the second constructor
 * chains to the plain one and then turns a SingleStringModel's text into UriSource, which the view
 * binds to.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels {
    using Evvinor.Interface.Util;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Popup;
    using System;

    public class WebBrowserPopupVM : MusicStorePopupVMBase {
        private System.Uri _uriSource;

        #region Public Method

        /// <summary>
        /// Creates the popup with no address; UriSource stays null until set.
        /// </summary>
        public WebBrowserPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen) {
        }

        public WebBrowserPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : this(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen) {
            // A missing or wrong-typed parameter is logged and leaves UriSource null; a model
            // other than SingleStringModel is ignored without a log.
            PopupParam param = popupParam as PopupParam;
            if (param == null) {
                EvvinorLogger.Log("[MS] PopupParam is null.");
                return;
            }

            if (param.Model != null && param.Model is SingleStringModel) {
                SingleStringModel model = param.Model as SingleStringModel;
                if (model != null) {
                    if (model.Content != null) {
                        // Text that is not a valid absolute URI makes the Uri constructor throw
                        // here.
                        UriSource = new Uri(model.Content);
                    }
                    else {
                        EvvinorLogger.Log("[MS][WebBrowserPopup][WebBrowserPopupVM] (param.Model as SingleStringModel).Content is  null.");
                    }
                }
            }
        }

        #endregion Public Method
        #region Property

        public Uri UriSource {
            get { return _uriSource; }
            set {
                _uriSource = value;
                OnPropertyChanged("UriSource");
            }
        }

        #endregion Property
    }
}
