/*
 * A process-wide singleton for a music store plugin. It sends navigation, popups and web data
 * requests to the providers it gets from CPInfo, tracks whether the store is online, and saves
 * download folders, notice settings and auto sign-in data in application settings. Call Create
 * before using Instance; Destroy disposes the instance and clears it. A search made while the
 * store is not online is parked in ExternalSearchingKeyword and run by SetStoreStatus once the
 * status becomes ONLINE.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using GongSolutions.Wpf.DragDrop;
using Evvinor.Interface.Device;
using Evvinor.Interface.Framework;
using Evvinor.Locale;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.SignIn;
using Evvinor.Plugin.StoreLib.Utils;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.MusicStore.Properties;


namespace Evvinor.Plugin.MusicStore.Core
{
    public sealed class MusicStoreManager : ContentsStoreManager
    {
        #region Member

        /// <summary>
        /// Holds the single instance. Create sets it and Destroy clears it, so Instance returns
        /// null before Create and after Destroy.
        /// </summary>
        private static volatile MusicStoreManager s_instance = null;

        private MusicStorePlaylistManager _playlistManager;
        private StoreStatus _storeStatus;

        #endregion

        /// <summary>
        /// Disposes the instance and resets the field. A second call finds null and does nothing.
        /// </summary>
        public static void Destroy()
        {
            if (s_instance != null)
            {
                s_instance.Dispose();
                s_instance = null;
            }
        }

        /// <summary>
        /// If an instance already exists, this only logs (through the existing Instance) and goes
        /// on, so the lock then swaps in a new instance without disposing the old one.
        /// </summary>
        public static void Create(IPlugin plugin, ContentsProviderInfo cpInfo)
        {
            if (s_instance != null)
            {
                Instance.Plugin.PluginHost.EvvinorLogger.Log("[Create] InvalidOperationException(\"MusicStoreManager can be created only once.\")");
            }
            lock (typeof(MusicStoreManager))
            {
                s_instance = new MusicStoreManager(plugin, cpInfo);
            }
        }

        public static MusicStoreManager Instance
        {
            get
            {
                return s_instance;
            }
        }

        public IMusicStorePlaylistManager PlaylistManager
        {
            get
            {
                // Created lazily from Plugin on first access. No lock guards this check.
                if (_playlistManager == null)  _playlistManager = new MusicStorePlaylistManager(Plugin);

                return _playlistManager;
            }
        }

        #region Implement
        /// <summary>
        /// Private so that only Create can build the manager. The status starts as OFFLINE, and
        /// Plugin is assigned before InitializeHelpers runs.
        /// </summary>
        private MusicStoreManager(IPlugin plugin, ContentsProviderInfo cpInfo) : base(cpInfo)
        {
            StoreStatus = StoreStatus.OFFLINE;
            Plugin = plugin;

            InitializeHelpers();
        }

        #region Public  Method

        public override void InitializeHelpers()
        {
            base.InitializeHelpers();
        }

        public string QuavilorMobileNoticeState { get; set; }

        /// <summary>
        /// Replays a deferred search when the store comes online. For example,
        /// SearchContents("jazz") while OFFLINE stores "jazz"; SetStoreStatus(ONLINE) then
        /// navigates to SearchResultView with "jazz" and clears the keyword so it is not replayed
        /// again. OFFLINE and SERVERERROR only record the status.
        /// </summary>
        public void SetStoreStatus(StoreStatus storeStatus)
        {
            StoreStatus = storeStatus;
            switch (StoreStatus)
            {
                case StoreStatus.ONLINE:
                    if (!string.IsNullOrEmpty(ExternalSearchingKeyword))
                    {
                        Instance.Navigate(new NavigationParam(MusicStoreViewTypes.SearchResultView, new SingleStringModel(ExternalSearchingKeyword)));
                        ExternalSearchingKeyword = string.Empty;
                    }
                    break;
                case StoreStatus.OFFLINE:
                case StoreStatus.SERVERERROR:
                    break;
            }
        }

        /// <summary>
        /// Returns false when CPInfo is missing or it gives no popup provider. Otherwise it returns
        /// whatever the provider's Popup reports.
        /// </summary>
        public bool Popup(IPopupParam popupParam)
        {
            if (CPInfo == null)
                Instance.Plugin.PluginHost.EvvinorLogger.Log("[Popup] InvalidOperationException(\"ContentProvider Info 가 없습니다.\")");

            if (CPInfo != null)
            {
                var popupProvider = CPInfo.GetPopupProvider();
                if (popupProvider == null)
                {
                    Instance.Plugin.PluginHost.EvvinorLogger.Log("[Popup] provider is null");
                    return false;
                }
                return popupProvider.Popup(popupParam);
            }
            return false;
        }

        /// <summary>
        /// A null keyword is ignored, and any other keyword is converted with ToString. Online, the
        /// search result view opens at once. Offline or after a server error, the keyword is kept
        /// for SetStoreStatus, and a later call overwrites an earlier one.
        /// </summary>
        public void SearchContents(object keyword)
        {
            if (keyword == null)
                return;

            switch (StoreStatus)
            {
                case StoreStatus.ONLINE:
                    Instance.Navigate(new NavigationParam(MusicStoreViewTypes.SearchResultView, new SingleStringModel(keyword.ToString())));
                    break;
                case StoreStatus.OFFLINE:
                case StoreStatus.SERVERERROR:
                    ExternalSearchingKeyword = keyword.ToString();
                    break;
            }
        }

        /// <summary>
        /// Returns to the store's main view. If the main view is already shown it does nothing, and
        /// from either playlist view it goes back in history instead of pushing a new main view.
        /// The ViewType cast assumes the displayed view model uses MusicStoreViewTypes values.
        /// </summary>
        public void NavigateMusicStore()
        {
            if (this.DisplayingVM == null)
            {
                Instance.Plugin.PluginHost.EvvinorLogger.Log("[MusicStoreManager] NavigateMusicStore() - the DisplayingVM is null !");
                return;
            }

            if ((MusicStoreViewTypes)this.DisplayingVM.ViewType == MusicStoreViewTypes.StoreMainView)
            {
                return;
            }

            if ((MusicStoreViewTypes)this.DisplayingVM.ViewType == MusicStoreViewTypes.StreamingPlaylistView ||
                (MusicStoreViewTypes)this.DisplayingVM.ViewType == MusicStoreViewTypes.BuyMusicPlaylistView)
            {
                NavigateBack();
                return;
            }

            Navigate(new NavigationParam(MusicStoreViewTypes.StoreMainView));
        }

        /// <summary>
        /// Asks the navigation provider for a view model for param. If the provider or the view
        /// model is missing, it only logs a view model creation error and navigates nowhere.
        /// </summary>
        public void Navigate(INavigationParam param)
        {
            if (CPInfo == null)
                Instance.Plugin.PluginHost.EvvinorLogger.Log("[Navigate] InvalidOperationException(\"ContentProvider Info 가 없습니다.\")");

            if (CPInfo != null)
            {
                var navigationProvider = CPInfo.GetNavigationProvider();
                INavigatableVM navigateVM = null;

                if (navigationProvider != null)
                {
                    navigateVM = navigationProvider.CreateVM(param);
                }

                if (navigateVM != null)
                {
                    // A linemap is built only when a view is already displayed, from the current
                    // view to the new one, so the first navigation gets no linemap.
                    if (DisplayingVM != null)
                    {
                        if (param == null)
                            navigateVM.Linemap = LinemapMaker.CreateLinemap(DisplayingVM, navigateVM, null);
                        else
                            navigateVM.Linemap = LinemapMaker.CreateLinemap(DisplayingVM, navigateVM, param);
                    }
                    
                    // DisplayingVM is switched before NavigationHelper.Navigate runs. If
                    // navigation throws, the exception is logged, but DisplayingVM already points
                    // to the new view model.
                    DisplayingVM = null;
                    DisplayingVM = navigateVM;
                    try
                    {
                        NavigationHelper.Navigate(new NavigationInfo(navigateVM));
                    }
                    catch (Exception ex)
                    {
                        Instance.Plugin.PluginHost.EvvinorLogger.Log("[Navigate] Navigation Exception ===>" + ex.ToString());
                    }
                }
                else
                {
                    Instance.Plugin.PluginHost.EvvinorLogger.Log("[Navigate] 뷰모델 생성 오류");
                }
            }
        }

        /// <summary>
        /// Back, Forward and Clear pass straight through to NavigationHelper and do not touch
        /// DisplayingVM here.
        /// </summary>
        public void NavigateBack()
        {
            NavigationHelper.Back();
        }

        public void NavigateForward()
        {
            NavigationHelper.Forward();
        }

        public void NavigateClear()
        {
            NavigationHelper.Clear();
        }

        /// <summary>
        /// Sends the request to the data provider's RequestWebData with the caller's callback. If
        /// CPInfo or the data provider is missing, nothing is sent and the callback is never
        /// invoked.
        /// </summary>
        public void RequestData(IDataRequestParam dataRequestParam, Action<ModelLoadedEventArgs> requestCallBack)
        {
            if (CPInfo == null)
                Instance.Plugin.PluginHost.EvvinorLogger.Log("[RequestData] InvalidOperationException(\"ContentProvider Info 가 없습니다.\")");

            if (CPInfo != null)
            {
                var dataProvider = CPInfo.GetDataProvider();
                if (dataProvider != null)
                {
                    dataProvider.RequestWebData(dataRequestParam, requestCallBack);
                }
            }
        }

        /// <summary>
        /// Stores the state in lower case, using the current culture's ToLower. A null argument
        /// throws NullReferenceException.
        /// </summary>
        public void SetQuavilorMobileServiceNoticeState(string _state)
        {
            QuavilorMobileNoticeState = _state.ToLower();
        }

        /// <summary>
        /// Returns the stored state typed as object. It stays null until a state has been set.
        /// </summary>
        public object GetQuavilorMobileServiceNoticeState()
        {
            return QuavilorMobileNoticeState;
        }
        #endregion

        #region Get/Set Properties

        public string GetDownloadMusicFolderPath()
        {
            return Settings.Default.DownloadMusicFolder.ToString();
        }

        public string GetDownloadVideoFolderPath()
        {
            return Settings.Default.DownloadVideoFolder.ToString();
        }

        /// <summary>
        /// Returns false and logs the message if assigning or saving throws. If Save is what
        /// failed, the new path is still assigned in memory.
        /// </summary>
        public bool SetDownloadMusicFolderPath(string path)
        {
            bool result = true;
            try
            {
                Settings.Default.DownloadMusicFolder = path;
                Settings.Default.Save();
            }
            catch (Exception e)
            {
                result = false;
                this.Plugin.EvvinorLogger.Log(e.Message);
            }
            return result;
        }

        /// <summary>
        /// Works like SetDownloadMusicFolderPath, but for the video download folder setting.
        /// </summary>
        public bool SetDownloadVideoFolderPath(string path)
        {
            bool result = true;
            try
            {
                Settings.Default.DownloadVideoFolder = path;
                Settings.Default.Save();
            }
            catch (Exception e)
            {
                result = false;
                this.Plugin.EvvinorLogger.Log(e.Message);
            }

            return result;
        }
        /// <summary>
        /// Saves the date the notice popup was dismissed for. It returns false and logs the message
        /// if the assignment or Save throws.
        /// </summary>
        public bool SetIsTodayNotPopup(DateTime dateTime)
        {
            try
            {
                Settings.Default.DonotPopupNoticeDate = dateTime;
                Settings.Default.Save();
            }
            catch (Exception e)
            {
                this.Plugin.EvvinorLogger.Log(e.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Returns null unless auto sign-in is enabled and both the stored ID and the stored
        /// password are non-empty. In that case it decrypts both with DecryptStringUnique into a
        /// new User.
        /// </summary>
        public User GetAutoLoginUserInfo()
        {
            User getUser = null;

            // 자동로그인 Option 이 활성화 되어있고, UserIdString, Pwd 가 null 이 아닐 경우 
            if (Settings.Default.AutoSignInOption && !String.IsNullOrEmpty(Settings.Default.UserID) && !String.IsNullOrEmpty(Settings.Default.UserPwd))
            {
                getUser       = new User();
                var encryptor = new RijndaelEncryption();
                getUser.UserID   = encryptor.DecryptStringUnique(Settings.Default.UserID);             // Setting 에 저장되어있던 UserID Decrypt
                getUser.Password = encryptor.DecryptStringUnique(Settings.Default.UserPwd);            // Setting 에 저장되어있던 UserPwd Decrypt
            }
            return getUser;
        }

        #endregion
        #endregion

        #region IPluginHost Members

        public IPlugin Plugin { get; set; }

        public IWishListSubject WishListSubject { get; set; }

        /// <summary>
        /// The setter is private, so only the constructor and SetStoreStatus change the status.
        /// </summary>
        public StoreStatus StoreStatus
        {
            get { return _storeStatus; }
            private set { _storeStatus = value; }
        }

        /// <summary>
        /// The search waiting for the store to come online. It is set by SearchContents and emptied
        /// by SetStoreStatus after the search runs.
        /// </summary>
        public string ExternalSearchingKeyword { get; set; }

        /// <summary>
        /// Each read queries the device center again, passing false, and returns that call's list.
        /// </summary>
        public IList<IDeviceInfo> DeviceList
        {
            get
            {
                return Plugin.PluginHost.DeviceCenter.GetDeviceListForPelroLix(false);
            }
        }

        #endregion

    }

    /// <summary>
    /// Event arguments that carry the plugin playlist an event refers to.
    /// </summary>
    public sealed class PlaylistEventArgs : EventArgs
    {
        public IPluginPlaylist Playlist { get; set; }

        public PlaylistEventArgs(IPluginPlaylist playlist)
        {
            Playlist = playlist;
        }
    }
}
