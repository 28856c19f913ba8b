// Stand-in for StoreLib's provider set: the data, navigation, popup, sign-in and download providers and the store name a store is built from.
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.SignIn;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.StoreLib
{
    public class ContentsProviderInfo
    {
        private readonly StoreDataProviderBase _dataProvider;
        private readonly INavigationProvider _navigationProvider;
        private IPopupProvider _popupProvider;
        private readonly ISignInProvider _signInProvider;
        private readonly IDownloadProvider _downloadProvider;
        private readonly string _storeName;

        public ContentsProviderInfo(StoreDataProviderBase dataProvider, INavigationProvider navigationProvider, IPopupProvider popupProvider,
                                    ISignInProvider signInProvider, IDownloadProvider downloadProvider, string storeName)
        {
            _dataProvider = dataProvider;
            _navigationProvider = navigationProvider;
            _popupProvider = popupProvider;
            _signInProvider = signInProvider;
            _downloadProvider = downloadProvider;
            _storeName = storeName;
        }

        public StoreDataProviderBase GetDataProvider()
        {
            return _dataProvider;
        }

        public INavigationProvider GetNavigationProvider()
        {
            return _navigationProvider;
        }

        public IPopupProvider GetPopupProvider()
        {
            return _popupProvider;
        }

        /// <summary>
        /// The popup provider shows WPF windows: a store joins it where its views start.
        /// </summary>
        public void SetPopupProvider(IPopupProvider popupProvider)
        {
            _popupProvider = popupProvider;
        }

        public ISignInProvider GetSignInProvider()
        {
            return _signInProvider;
        }

        public IDownloadProvider GetDownloadProvider()
        {
            return _downloadProvider;
        }

        public string GetStoreName()
        {
            return _storeName;
        }
    }
}
