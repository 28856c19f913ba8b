/*
 * Base view model for music store pages. It offers commands for navigation, sign-in checks,
 * wishlist add and delete, downloads and SNS, and sends every data request through
 * MusicStoreManager with OnModelLoaded as the callback. Commands that need an account check the
 * sign-in state, show the sign-in popup and check again before they act. Before songs or music
 * videos are downloaded or added to the wishlist, a holdback query goes out over one shared
 * CookieHelper. Its XML reply decides which items go on, and the follow-up UI is queued on the WPF
 * dispatcher. OnModelLoaded handles wishlist results, session checks and service notices, and
 * clears the loading flags that RegisterLoadingItemInfo set by reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using System.Xml.Linq;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.SNS;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.UI.Controls;
using Evvinor.UI.Dialogs;

using System.Windows.Threading;
using System.Windows;
using System.Windows.Controls;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Helpers;
using System.Net;
using Evvinor.Interface.Util;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public abstract class MusicStoreVMBase: ContentsStoreVMBase, IContentsAddableVMToWishList, IContentsDeletableVMInWishList
    {
        #region Constructor

        public MusicStoreVMBase()
            : base()
        {
        }
        #endregion

        #region Command

        /// <summary>
        /// Each command field below is created the first time its property is read and then reused,
        /// so a binding always gets the same ICommand instance for the life of the view model.
        /// </summary>
        private ICommand _popupCommand = null;
        private ICommand navigateAlbumDetailCommand = null;
        private ICommand navigateMusicVideoDetailCommand = null;
        private ICommand _navigateMyDownloadCommand = null;
        private ICommand _navigateArtistDetailCommand = null;
        private ICommand _checkLoginCommand = null;
        private ICommand _navigateWishListCommand = null;
        private ICommand _navigateMyAccountCommand = null;
        private ICommand _addContentsToWishListCommand = null;


        /// <summary>
        /// Backing field for SystemNotice, filled by OnModelLoaded when a ServiceAvailabilityNotice
        /// reply arrives.
        /// </summary>
        private ServiceAvailabilityNotice _SystemNotice = null;
        private ICommand _reloadViewCommand = null;
        private RelayCommand _itemSelectionChangedCommand = null;
        private ICommand _postMsgToFacebookCommand = null;
        private ICommand _postMsgToTwitterCommand = null;
        private ICommand _deleteContentsInWishListCommand = null;
        private ICommand _normalDownloadCommand;

        public ICommand PopupCommand
        {
            get
            {
                if (_popupCommand == null)
                {
                    _popupCommand = new RelayCommand(param =>
                    {
                        this.OnPopup(param);
                    });
                }
                return _popupCommand;
            }
        }

        /// <summary>
        /// Only Enum parameters open a popup, wrapped in a PopupParam. Any other parameter,
        /// including null, is ignored and nothing is logged.
        /// </summary>
        private void OnPopup(object param)
        {
            if (param is Enum)
            {
              MusicStoreManager.Instance.Popup(new PopupParam(param as Enum));
            }
        }


        public ICommand NavigateAlbumDetailCommand
        {
            get
            {
                if (navigateAlbumDetailCommand == null)
                {
                    navigateAlbumDetailCommand = new RelayCommand(param =>
                    {
                        this.OnNavigateAlbumDetail(param);
                    });
                }
                return navigateAlbumDetailCommand;
            }
        }
        /// <summary>
        /// AlbumDetail
        /// </summary>
        /// <param name="param"></param>
        private void OnNavigateAlbumDetail(object param)
        {
            // Starts from an empty Album so that a Song or MusicVideo can become an album
            // reference by copying its album uid, title and artist uid. Any other parameter type
            // navigates with this empty Album.
            Album model = new Album();
            if (param is Album)
            {
                // An Album parameter is used directly, so the detail view gets the caller's own
                // instance and not a copy.
                model = param as Album;
            }
            else if (param is Song)
            {
                model.AlbumUid = (param as Song).AlbumUid;
                model.AlbumTitle = (param as Song).AlbumTitle;
                model.ArtistUid = (param as Song).ArtistUid;
            }
            else if (param is MusicVideo)
            {
                model.AlbumUid = (param as MusicVideo).AlbumUid;
                model.AlbumTitle = (param as MusicVideo).AlbumTitle;
                model.ArtistUid = (param as MusicVideo).ArtistUid;
            }

            if (model == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateAlbumDetail] model is null 페이지 이동불가.");
                return;
            }

            this.NavigateView(MusicStoreViewTypes.AlbumDetailView, model);
        }

        public ICommand NavigateMusicVideoDetailCommand
        {
            get
            {
                if (navigateMusicVideoDetailCommand == null)
                {
                    navigateMusicVideoDetailCommand = new RelayCommand(param =>
                    {
                        this.OnNavigateMusicVideoDetail(param);
                    });
                }
                return navigateMusicVideoDetailCommand;
            }
        }
        /// <summary>
        /// VideoDetail
        /// </summary>
        /// <param name="param"></param>
        private void OnNavigateMusicVideoDetail(object param)
        {
            // Only a MusicVideo is accepted. Any other type, or null, gives a null model here,
            // which is logged and does not navigate.
            MusicVideo model = param as MusicVideo;
            if (model == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMusicVideoDetail] model is null");
                return;
            }

            this.NavigateView(MusicStoreViewTypes.VideoDetailView, model);
        }

        public ICommand NavigateMyDownloadCommand
        {
            get
            {
                if (_navigateMyDownloadCommand == null)
                {
                    _navigateMyDownloadCommand = new RelayCommand(param =>
                    {
                        this.OnNavigateMyDownload(param);
                    });
                }
                return _navigateMyDownloadCommand;
            }
        }

        private void OnNavigateMyDownload(object param)
        {
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMyDownload] param is null");
                return;
            }

            // The parameter must be an enum member. Its ToString gives the member name, which
            // reaches the download view as a SingleStringModel.
            if (param is Enum)
            {
                // Sign-in gate shared by several commands here. When signed out, the sign-in popup
                // is shown and the state is read again after Popup returns. The action goes on
                // only if that second read reports the user as signed in.
                if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                {
                 MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));
                    
                    if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                        return;
                }

                NavigateView(MusicStoreViewTypes.MyDownloadView, new SingleStringModel(param.ToString()));
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMyDownload] param type is wrong");
            }
        }

        public ICommand NavigateArtistDetailCommand
        {
            get
            {
                if(_navigateArtistDetailCommand == null)
                {
                    _navigateArtistDetailCommand = new RelayCommand(param =>
                        {
                            this.OnNavigateArtistDetail(param);
                        });
                }
                return _navigateArtistDetailCommand;
            }
        }
        /// <summary>
        /// ArtistDetail
        /// </summary>
        /// <param name="param"></param>
        private void OnNavigateArtistDetail(object param)
        {
            // Builds an Artist from the uid and name of an Album, Song or MusicVideo. An Artist
            // parameter is used as it is, and any other type navigates with an empty Artist.
            Artist model = new Artist();
            if (param is Artist)
            {
                model = param as Artist;
            }
            else if (param is Album)
            {
                model.ArtistUid = (param as Album).ArtistUid;
                model.ArtistName = (param as Album).ArtistName;
            }
            else if (param is Song)
            {
                model.ArtistUid = (param as Song).ArtistUid;
                model.ArtistName = (param as Song).ArtistName;
            }
            else if (param is MusicVideo)
            {
                model.ArtistUid = (param as MusicVideo).ArtistUid;
                model.ArtistName = (param as MusicVideo).ArtistName;
            }

            if (model == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateArtistDetail] model is null");
            }

            this.NavigateView(MusicStoreViewTypes.ArtistDetailView, model);
        }

        public ICommand CheckLoginCommand
        {
            get
            {
                if (_checkLoginCommand == null)
                {
                    _checkLoginCommand = new RelayCommand(param =>
                        {
                            this.OnCheckLogin(param);
                        });
                }
                return _checkLoginCommand;
            }
        }

        private void OnCheckLogin(object param)
        {
            // The sign-in popup appears only when the provider reports the user as signed out.
            // Nothing else happens here afterwards, whatever the outcome.
            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
            {
             MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));
                MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState();
            }
        }

        public ICommand NavigateWishListCommand
        {
            get
            {
                if (_navigateWishListCommand == null)
                {
                    _navigateWishListCommand = new RelayCommand(param =>
                        {
                            this.OnNavigateWishList(param);
                        });
                }
                return _navigateWishListCommand;
            }
        }

        private void OnNavigateWishList(object param)
        {
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateWishList] param is null");
                return;
            }

            // Only a WishListType value navigates. Its ToString text becomes the wishlist view's
            // SingleStringModel, and any other non-null type is dropped without a log entry.
            if (param is WishListType)
            {
                this.NavigateView(MusicStoreViewTypes.WishListView, new SingleStringModel(param.ToString()));
            }
        }

        public ICommand NavigateMyAccountCommand
        {
            get
            {
                if (_navigateMyAccountCommand == null)
                {
                    _navigateMyAccountCommand = new RelayCommand(param =>
                        {
                            this.OnNavigateMyAccount(param);
                        });
                }
                return _navigateMyAccountCommand;
            }
        }

        private void OnNavigateMyAccount(object param)
        {
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMyAccount] param is null");
                return;
            }

            // My-account navigation needs a string parameter, passed on as the view's
            // SingleStringModel, and it goes through the same sign-in gate as the download view.
            if (param is string)
            {
                if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                {
                 MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));
                    if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                        return;
                }

                this.NavigateView(MusicStoreViewTypes.MyAccountView, new SingleStringModel(param.ToString()));
            }
        }


        /// <summary>
        /// WishList.ContentsAddableVM에서 추가된 부분으로서, 곡 정보를 Wishlist에 추가시킨다.(Track, Album, MostPopularTrack에서 사용)
        /// </summary>
        public ICommand AddContentsToWishListCommand
        {
            get
            {
                if (_addContentsToWishListCommand == null)
                {
                    _addContentsToWishListCommand = new RelayCommand(param =>
                    {
                        this.OnAddContentsToWishList(param);
                    });
                }
                return _addContentsToWishListCommand;
            }
        }

        /// <summary>
        /// Adds content to the wishlist after the sign-in gate. What gets added depends on the
        /// shape of the parameter.
        /// </summary>
        private void OnAddContentsToWishList(object param)
        {
            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
            {
                MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));
                if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                    return;
            }

            if (param is IContentsStoreModel)
            {
                // A store model of one of the six song, album or video types is sent as a single
                // WishList_AddContents request, with no holdback check. Other store models are
                // logged and dropped.
                if (param is Song || param is SongList || param is Album || param is AlbumList || param is MusicVideo || param is MusicVideoList)
                {
                    RequestData(new DataRequestParam(DataRequestTypes.WishList_AddContents, param as IContentsStoreModel));
                }
                else
                {
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnAddContentsToWishList] param is wrong");
                }
            }
            else if (param is MusicStoreDragDropObject)
            {
                // Dragged items skip the holdback check. Their Items list is wrapped in a
                // SelectedItemsIListModel and requested as it stands.
                RequestData(new DataRequestParam(DataRequestTypes.WishList_AddContents, new SelectedItemsIListModel((param as MusicStoreDragDropObject).Items)));
            }
            else
            {
                // With no parameter or an unrelated one, the current list selection is used.
                // Nothing happens if no selection has been recorded yet.
                if (SelectedItems == null)
                    return;
                
                CheckHoldbackInfoWishList(SelectedItems);
            }
        }

        /// <summary>
        /// Callback for every RequestData call in this class. The switch first handles wishlist
        /// results, session checks and service notices. Then any Error model starts a follow-up
        /// check, and last, the loading flag registered for the request type is cleared. Every
        /// early return in the switch or the error branch also skips that last clearing step.
        /// </summary>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            if (args == null)
            {
                MusicStoreManager.Instance.Plugin.EvvinorLogger.Log("MusicStoreVMBase-OnModelLoaded-args is null");
                return;
            }
            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                // Add and delete share one branch. OnResult shows the server's message, then the
                // wishlist subject is given the model that was sent in the request, not the result
                // model.
                case DataRequestTypes.WishList_AddContents:

                case DataRequestTypes.WishList_DeleteContents:
                    {
                        OnResult(args.Model);
                        MusicStoreManager.Instance.WishListSubject.UpdateWishList(args.DataRequestParam.Model);
                    }
                    break;
                case DataRequestTypes.SessionAvailable:
                    // The session check has answered, so the shared flag that makes later errors
                    // be ignored is cleared before anything else.
                    CommonResource.IsCheckingSessionAvailable = false;
                    bool sessionAvailable = MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState();
                    // If the provider already reports the user as signed out, the reply needs no
                    // further handling.
                    if (sessionAvailable == false)
                        return;
                    // The server's answer is expected as text. A non-text reply such as an Error
                    // is logged and ends handling here.
                    SingleStringModel singleString = args.Model as SingleStringModel;
                    if (singleString == null)
                    {
                        if (args.Model is Error)
                        {
                            Error err = args.Model as Error;
                            if (err != null)
                            {
                                MusicStoreManager.Instance.Plugin.EvvinorLogger.Log(err.ErrorCode + ":" + err.ErrorMsg);
                            } else {
                                EvvinorLogger.Log("[MS][MusicStoreVMBase][OnModelLoaded] args.Model as Error  is  null.");
                            }
                        }
                        return;
                    }
                    // Only the text "false", in any letter case, logs the user out and goes on to
                    // the shared steps after the switch. Any other text, including empty, returns
                    // at once. For example "False" logs out, while "true" returns.
                    if (!string.IsNullOrEmpty(singleString.Content) && singleString.Content.ToLower() == "false")
                    {
                        MusicStoreManager.Instance.CPInfo.GetSignInProvider().Logout(string.Empty);
                    }
                    else
                    {
                        return;
                    }
                    break;

                case DataRequestTypes.ServiceAvailabilityNotice:
                    // A notice model shows the notice layer and stores the notice for binding, and
                    // an Error hides the layer. Either way the check is marked finished by setting
                    // the flag to false. Because false is not null, a later 503 error will not
                    // request the notice again.
                    if (args.Model is ServiceAvailabilityNotice)
                    {
                        IsVisibleForSystemNoticeLayer = true;
                        SystemNotice = (ServiceAvailabilityNotice)args.Model;
                    }
                    if (args.Model is Error)
                    {
                        IsVisibleForSystemNoticeLayer = false;
                    }
					IsCheckingSystemNotice = false;
					break;
            }

            // Error follow-up: while a session check or a notice check is still outstanding,
            // further errors are ignored so that no second check starts.
            if (args.Model is Error)
            {
                if (CommonResource.IsCheckingSessionAvailable || IsCheckingSystemNotice == true)
                {
                    return;
                }
                else if (args.Model as Error != null && (args.Model as Error).StatusCode == HttpStatusCode.ServiceUnavailable && !IsCheckingSystemNotice.HasValue)
                {
                    // A 503 reply requests the service notice only while IsCheckingSystemNotice is
                    // still null, so this happens at most once per instance. Example: the first
                    // 503 sends a notice request. After its reply sets the flag to false, a later
                    // 503 goes to the session check instead.
                    RequestData(new DataRequestParam(DataRequestTypes.ServiceAvailabilityNotice, null));
                    IsCheckingSystemNotice = true;
                }
                else
                {
                    // Any other error is treated as a possible expired session. The flag lives in
                    // CommonResource and is read by every instance, and it is set so that errors
                    // arriving meanwhile hit the guard above.
                    CommonResource.IsCheckingSessionAvailable = true;
                    RequestData(new DataRequestParam(DataRequestTypes.SessionAvailable, null));
                }
            }
            // Clears the loading flag registered for this reply's request type, if there is one
            // (see RegisterLoadingItemInfo).
            this.UnregisterLoadingItemInfo(args);
            
        }

        /// <summary>
        /// Bound notice content. The setter always raises PropertyChanged, even when the same
        /// notice is assigned again.
        /// </summary>
        public ServiceAvailabilityNotice SystemNotice
        {
            get { return _SystemNotice; }
            set
            {
                _SystemNotice = value;
                this.OnPropertyChanged("SystemNotice");
            }
        }
        public ICommand ReloadViewCommand
        {
            get
            {
                if (_reloadViewCommand == null)
                {
                    _reloadViewCommand = new RelayCommand(param =>
                    {
                        this.OnReloadView(param);
                    });
                }
                return _reloadViewCommand;
            }
        }

        private void OnReloadView(object param)
        {
            // Refreshes whatever view model MusicStoreManager is currently displaying, which need
            // not be this instance.
            MusicStoreManager.Instance.DisplayingVM.RefreshView();
        }

        public virtual ICommand ItemSelectionChangedCommand
        {
            get
            {
                if (_itemSelectionChangedCommand == null)
                {
                    // The can-execute delegate always returns true, so this command is never
                    // disabled.
                    _itemSelectionChangedCommand = new RelayCommand(ItemSelectionChangedCommand_Execute, param => { return true; });
                }
                return _itemSelectionChangedCommand;
            }
        }

        public virtual void ItemSelectionChangedCommand_Execute(object sender)
        {
            // Locks on this instance so that overlapping calls apply their selection updates one
            // at a time.
            lock (this)
            {
                SelectionChangedEventArgs e = sender as SelectionChangedEventArgs;
                if (e != null)
                {
                    MultiDragListView view = e.OriginalSource as MultiDragListView;
                    if (view != null)
                    {
                        if (view.SelectedItems != null)
                        {
                            // IsAllSelected follows the list. It becomes true when every item of a
                            // non-empty list is selected, for example 5 of 5. Otherwise it is
                            // switched off only if it was on, for example at 3 of 5, which avoids
                            // a change notification when it is already false.
                            if (view.Items.Count != 0 && view.Items.Count == view.SelectedItems.Count)
                                IsAllSelected = true;
                            else if (IsAllSelected)
                                IsAllSelected = false;
                            // The list's SelectedItems reference is stored, not a copy, and
                            // OnItemSelectionChanged runs after every store.
                            this.SelectedItems = view.SelectedItems;
                            this.OnItemSelectionChanged();
                        }
                        else
                        {
                            this.SelectedItems = view.SelectedItems;
                            this.OnItemSelectionChanged();
                        }
                    }
                    else
                    {
                        // When the event comes from another kind of control, only the items added
                        // by this change are kept, not the whole selection.
                        this.SelectedItems = e.AddedItems;
                        this.OnItemSelectionChanged();
                    }
                }
            }
        }

        /// <summary>
        /// Assigned by the Facebook and Twitter handlers below. It holds whichever service was
        /// chosen last.
        /// </summary>
        public ISNSService SNSService
        {
            get;
            set;
        }

        public ICommand PostMsgToFacebookCommand
        {
            get
            {
                if (_postMsgToFacebookCommand == null)
                {
                    _postMsgToFacebookCommand = new RelayCommand(param =>
                    {
                        this.OnPostMsgToFacebookCommand(param);
                    });
                }
                return _postMsgToFacebookCommand;
            }
        }

        public ICommand PostMsgToTwitterCommand
        {
            get
            {
                if (_postMsgToTwitterCommand == null)
                {
                    _postMsgToTwitterCommand = new RelayCommand(param =>
                     {
                         this.OnPostMsgToTwitterCommand(param);
                     });
                }
                return _postMsgToTwitterCommand;
            }
        }

        /// <summary>
        /// The base handlers only create a service and ignore the parameter. Any posting has to
        /// come from an override.
        /// </summary>
        protected virtual void OnPostMsgToFacebookCommand(object param)
        {
            this.SNSService = new SNSFacebookService();
        }

        protected virtual void OnPostMsgToTwitterCommand(object param)
        {
            this.SNSService = new SNSTwitterService();
        }


        /// <summary>
        /// WishList.ContentsDeletableVM에서 추가된 부분으로서, 곡 정보를 Wishlist에서 삭제시킨다. (WishListVM에서 사용)
        /// </summary>
        public ICommand DeleteContentsInWishListCommand
        {
            get
            {
                if (_deleteContentsInWishListCommand == null)
                {
                    _deleteContentsInWishListCommand = new RelayCommand(param =>
                     {
                         this.OnDeleteContentsInWishList(param);
                     });
                }
                return _deleteContentsInWishListCommand;
            }
        }

        /// <summary>
        /// Only songs, music videos and their lists can be deleted. Albums and any other type are
        /// logged and refused. IsWishLoading is raised before the request is sent.
        /// </summary>
        private void OnDeleteContentsInWishList(object param)
        {
            if (param is Song || param is SongList || param is MusicVideo || param is MusicVideoList)
            {
                IsWishLoading = true;
                RequestData(new DataRequestParam(DataRequestTypes.WishList_DeleteContents, param as IContentsStoreModel));
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnDeleteContentsInWishList] param is wrong");
            }
        }

        /// <summary>
        /// 일반다운로드시 권한 체크.
        /// </summary>
        public ICommand NormalDownloadCommand
        {
            get
            {
                if (_normalDownloadCommand == null)
                {
                    _normalDownloadCommand = new RelayCommand(param =>
                     {
                         this.OnNormalDownload(param);
                     }, NormalDownload_CanExecute);
                }
                return _normalDownloadCommand;
            }
        }

        /// <summary>
        /// Always true in this class, so the download command stays enabled unless an override says
        /// otherwise.
        /// </summary>
        protected virtual bool NormalDownload_CanExecute(object param)
        {
            return true;
        }

        /// <summary>
        /// Runs the sign-in gate, then picks a path. An Album goes straight to the download popup
        /// as a whole, and any other song or video parameter goes through the holdback check first.
        /// Without such a parameter, the current selection is used.
        /// </summary>
        private void OnNormalDownload(object param)
        {
            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
            {
            MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));
                if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                    return;
            }
            if (param is Song || param is SongList || param is Album || param is AlbumList || param is MusicVideo || param is MusicVideoList)
            {
                if (param is Album)
                {
                    DownloadGoods model = new DownloadGoods();
                    model.DownloadList = param as IContentsStoreModel;
                    // Every download popup built in this class sets this same marker value.
                    model.MyComputerDirectDragDownload = "NoDirectDrag";
                  MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, model));

                    //다운로드 후 위시리스트에서 효과만 사라지도록
                    if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                    {
                        MusicStoreManager.Instance.DisplayingVM.RefreshView();
                        MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
                    }
                }
                else
                {
                    CheckHoldbackInfo(param);
                }
            }
            else if (SelectedItems != null && SelectedItems.Count > 0)
            {
                // Only the type of the first selected item is tested. If it is an Album, the whole
                // selection goes to the download popup without a holdback check.
                if (SelectedItems[0] is Album)
                {
                    DownloadGoods model = new DownloadGoods();
                    model.DownloadList = new SelectedItemsIListModel(SelectedItems);
                    model.MyComputerDirectDragDownload = "NoDirectDrag";
                    MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, model));

                    //다운로드 후 위시리스트에서 효과만 사라지도록
                    if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                    {
                        MusicStoreManager.Instance.DisplayingVM.RefreshView();
                        MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
                    }
                }
                else
                {
                    CheckHoldbackInfo(SelectedItems);
                }
            }
        }
        /// <summary>
        /// Holdback check for one item. A Song's SongUid or a MusicVideo's MusicVideoUid is queried
        /// with contentType song or mv, and the reply decides whether the download popup opens.
        /// Other types send an empty uid with contentType song.
        /// </summary>
        private void CheckHoldbackInfo(object param)
        {
            bool isMV = false;
            string uriString = string.Empty;
            string uidSongList = string.Empty;
            if (param is Song)
            {
                uidSongList = ((Song)param).SongUid;
            }
            else if (param is MusicVideo)
            {
                isMV = true;
                uidSongList = ((MusicVideo)param).MusicVideoUid;
            }

            // The CookieHelper is one instance per view model, so handlers from earlier checks sit
            // on the same event. This clearing call comes before the new request and the new
            // handler.
            ST_ServiceCookieHelper.ClearHttpRequestCompletedEvent();
            if (isMV)
            {
                uriString = string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=mv", CommonResource.KTDomainName, uidSongList);
            }
            else
            {
                uriString = string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=song", CommonResource.KTDomainName, uidSongList);
            }
            ST_ServiceCookieHelper.HttpWebRequestAsync(uriString);

            ST_ServiceCookieHelper.HttpRequestCompleted += (object sender, HttpRequestDataEventArgs args) =>
            {
                if (args.Data == null)
                    return;
                // XDocument.Parse throws on text that is not XML, and nothing in this handler
                // catches it.
                XDocument doc = XDocument.Parse(args.Data);
                List<XElement> songElements = new List<XElement>();
                // A reply whose root has a HoldbackInfoList child counts as a success. Each
                // HoldbackInfo child is one restricted item, and an empty list means nothing is
                // held back.
                XElement resultListElement = doc.Root.Element("HoldbackInfoList");
                if (doc.Root.Element("HoldbackInfoList") != null)
                {
                    foreach (XElement listElement in resultListElement.Elements("HoldbackInfo"))
                    {
                        songElements.Add(listElement);
                    }

                    // The UI work is queued on the application's WPF dispatcher, because message
                    // boxes and popups must run on the UI thread. The handler itself returns right
                    // after queuing.
                    System.Windows.Threading.Dispatcher dp = Application.Current.Dispatcher;
                    dp.BeginInvoke(new Action(() =>
                    {

                        // For a single item, any holdback entry blocks the download: the notice
                        // box is shown and nothing else happens. Otherwise a music video first
                        // needs the alarm popup to return true, then the download popup opens. The
                        // song branch below follows the same steps.
                        if (isMV)
                        {
                            if (songElements.Count > 0)
                            {
                                EvvinorMessageBox.Show("권리사의 요청에 의해 일정기간 동안 음악감상 서비스가 제한된 일부 곡은 재생목록에서 제외됩니다.", "안내");
                                return;
                            }
                            if (param is MusicVideo || param is MusicVideoList)
                            {
                                IPopupProvider popup = MusicStoreManager.Instance.CPInfo.GetPopupProvider();
                               PopupParam targetParam = new PopupParam(MusicStorePopupTypes.StoreVideoAlarmMessageBox, null, "알림");
                                if(!popup.Popup(targetParam))
                                    return;
                            }
                            MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, new DownloadGoods { DownloadList = param as IContentsStoreModel ,MyComputerDirectDragDownload="NoDirectDrag"}));
                            // The displayed view model's type text is checked for WishListVM. If
                            // it matches, that view is refreshed and the wishlist subject is sent
                            // null, so the wishlist page updates after the popup.
                            if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                            {
                                MusicStoreManager.Instance.DisplayingVM.RefreshView();
                                MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
                            }

                        }
                        else
                        {
                            if (songElements.Count > 0)
                            {
                                EvvinorMessageBox.Show("권리사의 요청에 의해 일정기간 동안 음악감상 서비스가 제한된 일부 곡은 재생목록에서 제외됩니다.", "안내");
                                return;
                            }

                            if (param is MusicVideo || param is MusicVideoList)
                            {
                                IPopupProvider popup = MusicStoreManager.Instance.CPInfo.GetPopupProvider();
                              PopupParam targetParam = new PopupParam(MusicStorePopupTypes.StoreVideoAlarmMessageBox, null, "알림");
                                if(!popup.Popup(targetParam))
                                    return;
                            }
                            MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, new DownloadGoods { DownloadList = param as IContentsStoreModel ,MyComputerDirectDragDownload="NoDirectDrag"}));
                            if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                            {
                                MusicStoreManager.Instance.DisplayingVM.RefreshView();
                                MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
                            }
                        }

                    }));
                    return;
                }

                // Reached only when the reply has no HoldbackInfoList. It is logged as a parse
                // failure, and if Error/ErrorCode equals 503, the service notice is requested.
                EvvinorLogger.Log(string.Format("[MusicStore] CheckHoldbackInfo Response : {0}", "xml Parsing Failed"));
                XElement errorElement = doc.Root.Element("Error");
                if (errorElement != null && errorElement.Element("ErrorCode") != null)
                {
                    // 서비스 점검 중(503)이면 서비스 공지를 보여준다.
                    if (errorElement.Element("ErrorCode").Value == ((int)HttpStatusCode.ServiceUnavailable).ToString())
                    {
                        RequestData(new DataRequestParam(DataRequestTypes.ServiceAvailabilityNotice, null));
                    }
                }
            };


        }

        /// <summary>
        /// Holdback check before a selection is added to the wishlist. Song and music video uids
        /// are joined into one query, and the request's hash code is kept so that only its own
        /// reply is handled. Restricted items are dropped and the rest are sent as one
        /// WishList_AddContents request.
        /// </summary>
        private void CheckHoldbackInfoWishList(IList iList)
        {
            bool isFirst = true;
            bool isMV = false;
            string uriString = string.Empty;
            string uidSongList = string.Empty;
            string uidMvList = string.Empty;

            // Example: songs with uids A, B and C give uidSongList "A_B_C". isFirst only decides
            // whether an underscore goes before the uid.
            foreach (object obj in iList)
            {

                // An Album hands off to CheckHoldbackInfo and stops the loop, so items after it
                // are not collected.
                if (obj is Album)
                {
                    CheckHoldbackInfo(obj as Album);
                    break;
                }
                    
                else if (obj is MusicVideo)
                {
                    isMV = true;
                    MusicVideo objItem = obj as MusicVideo;

                    if (objItem != null)
                    {
                        if (isFirst)
                        {
                            uidMvList += objItem.MusicVideoUid;
                        }
                        else
                        {
                            uidMvList = uidMvList + "_" + objItem.MusicVideoUid;
                        }
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                    }
                }

                else
                {
                    Song objItem = obj as Song;

                    if (objItem != null)
                    {
                        if (isFirst)
                        {
                            uidSongList += objItem.SongUid;
                        }
                        else
                        {
                            uidSongList = uidSongList + "_" + objItem.SongUid;
                        }
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                    }
                }
            }

            ST_ServiceCookieHelper.ClearHttpRequestCompletedEvent();
            // When no song uid was collected and the first item is an Album, its AlbumUid is sent
            // as the song list. iList[0] is read here, so the list must not be empty.
            if (uidSongList == String.Empty && iList[0] != null && iList[0] is Album)
            {
                uidSongList = (iList[0] as Album).AlbumUid;
            }

            // If any music video was seen, the query uses the video uid list with contentType mv.
            // Otherwise it uses the song list with contentType song.
            if (isMV)
            {
                uriString = string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=mv", CommonResource.KTDomainName, uidMvList);
            }
            else
            {
                uriString = string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=song", CommonResource.KTDomainName, uidSongList);
            }
            // The returned hash code tags this request. The handler compares it with
            // args.ReqHashCode, so replies to other requests on the same helper are ignored.
            int hashCode = ST_ServiceCookieHelper.HttpWebRequestAsync(uriString);

            ST_ServiceCookieHelper.HttpRequestCompleted += (object sender, HttpRequestDataEventArgs args) =>
            {
                if (args.ReqHashCode != hashCode)
                    return;
                if (args.Data == null)
                    return;
                XDocument doc = XDocument.Parse(args.Data);
                List<XElement> songElements = new List<XElement>();
                XElement resultListElement = doc.Root.Element("HoldbackInfoList");
                if (doc.Root.Element("HoldbackInfoList") != null)
                {
                    foreach (XElement listElement in resultListElement.Elements("HoldbackInfo"))
                    {
                        songElements.Add(listElement);
                    }

                    System.Windows.Threading.Dispatcher dp = Application.Current.Dispatcher;
                    dp.BeginInvoke(new Action(() =>
                    {

                        // With holdback entries, each item is compared with every entry's MvUid or
                        // SongUid, and it is kept only if none matches. Example: selection A, B
                        // and C with an entry for B adds A and C, then shows the notice.
                        if (songElements.Count > 0)
                        {
                            if (isMV)
                            {

                                List<MusicVideo> mvRestrictedDeleteList = new List<MusicVideo>();
                                foreach (MusicVideo mv in iList)
                                {
                                    bool isRestricted = false;
                                    foreach (XElement item in songElements)
                                    {
                                        string songUid = item.Element("MvUid").Value.ToString();
                                        if (mv.MusicVideoUid == songUid)
                                        {
                                            isRestricted = true;
                                        }
                                    }
                                    if (!isRestricted)
                                        mvRestrictedDeleteList.Add(mv);
                                }
                                RequestData(new DataRequestParam(DataRequestTypes.WishList_AddContents, new SelectedItemsIListModel(mvRestrictedDeleteList)));
                            }
                            else
                            {
                                List<Song> songRestrictedDeleteList = new List<Song>();
                                foreach (Song song in iList)
                                {
                                    bool isRestricted = false;
                                    foreach (XElement item in songElements)
                                    {
                                        string songUid = item.Element("SongUid").Value.ToString();
                                        if (song.SongUid == songUid)
                                        {
                                            isRestricted = true;
                                        }
                                    }
                                    if (!isRestricted)
                                        songRestrictedDeleteList.Add(song);
                                }
                                RequestData(new DataRequestParam(DataRequestTypes.WishList_AddContents, new SelectedItemsIListModel(songRestrictedDeleteList)));
                                
                            }
                           EvvinorMessageBox.Show("권리사의 요청에 의해 일정기간 동안 음악감상 서비스가 제한된 일부 곡은 장바구니에서 제외됩니다.", "안내");
                            return;
                        }


                        // With no holdback entries, the current SelectedItems are added as a
                        // whole.
                        RequestData(new DataRequestParam(DataRequestTypes.WishList_AddContents, new SelectedItemsIListModel(SelectedItems)));

                    }));
                    return;

                }

                EvvinorLogger.Log(string.Format("[MusicStore] CheckHoldbackInfo Response : {0}", "xml Parsing Failed"));
                XElement errorElement = doc.Root.Element("Error");
                if (errorElement != null && errorElement.Element("ErrorCode") != null)
                {
                    // 서비스 점검 중(503)이면 서비스 공지를 보여준다.
                    if (errorElement.Element("ErrorCode").Value == ((int)HttpStatusCode.ServiceUnavailable).ToString())
                    {
                        RequestData(new DataRequestParam(DataRequestTypes.ServiceAvailabilityNotice, null));
                    }
                }
            };


        }
        /// <summary>
        /// Holdback check for a selection before download. It gathers uids the same way as
        /// CheckHoldbackInfoWishList, but the allowed items go to the download popup instead of the
        /// wishlist.
        /// </summary>
        private void CheckHoldbackInfo(IList iList)
        {
            bool isFirst = true;
            bool isMV = false;
            string uriString = string.Empty;
            string uidSongList = string.Empty;
            string uidMvList = string.Empty;

            foreach (object obj in iList)
            {

                if (obj is Album)
                {
                    CheckHoldbackInfo(obj as Album);
                    break;
                }

                else if (obj is MusicVideo)
                {
                    isMV = true;
                    MusicVideo objItem = obj as MusicVideo;

                    if (objItem != null)
                    {
                        if (isFirst)
                        {
                            uidMvList += objItem.MusicVideoUid;
                        }
                        else
                        {
                            uidMvList = uidMvList + "_" + objItem.MusicVideoUid;
                        }
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                    }
                }

                else
                {
                    Song objItem = obj as Song;

                    if (objItem != null)
                    {
                        if (isFirst)
                        {
                            uidSongList += objItem.SongUid;
                        }
                        else
                        {
                            uidSongList = uidSongList + "_" + objItem.SongUid;
                        }
                        if (isFirst)
                        {
                            isFirst = false;
                        }
                    }
                }
            }

            ST_ServiceCookieHelper.ClearHttpRequestCompletedEvent();
            if (uidSongList == String.Empty && iList[0] != null && iList[0] is Album)
            {
                uidSongList = (iList[0] as Album).AlbumUid;
            }

            if (isMV)
            {
                uriString = string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=mv", CommonResource.KTDomainName, uidMvList);
            }
            else
            {
                uriString = string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=song", CommonResource.KTDomainName, uidSongList);
            }

            // The request is sent only if at least one uid was gathered. Otherwise hashCode stays
            // 0 and no query goes out.
            int hashCode = 0;
            if((uidMvList + uidSongList).Length >0)
                hashCode = ST_ServiceCookieHelper.HttpWebRequestAsync(uriString);

            ST_ServiceCookieHelper.HttpRequestCompleted += (object sender, HttpRequestDataEventArgs args) =>
            {
                if (args.ReqHashCode != hashCode)
                    return;
                if (args.Data == null)
                    return;
                XDocument doc = XDocument.Parse(args.Data);
                List<XElement> songElements = new List<XElement>();
                XElement resultListElement = doc.Root.Element("HoldbackInfoList");
                if (doc.Root.Element("HoldbackInfoList") != null)
                {
                    foreach (XElement listElement in resultListElement.Elements("HoldbackInfo"))
                    {
                        songElements.Add(listElement);
                    }

                    System.Windows.Threading.Dispatcher dp = Application.Current.Dispatcher;
                    dp.BeginInvoke(new Action(() =>
                    {

                        if (songElements.Count > 0)
                        {
                            if (isMV)
                            {

                                List<MusicVideo> mvRestrictedDeleteList = new List<MusicVideo>();
                                foreach (MusicVideo mv in iList)
                                {
                                    bool isRestricted = false;
                                    foreach (XElement item in songElements)
                                    {
                                        string songUid = item.Element("MvUid").Value.ToString();
                                        if (mv.MusicVideoUid == songUid)
                                        {
                                            isRestricted = true;
                                        }
                                    }
                                    if (!isRestricted)
                                        mvRestrictedDeleteList.Add(mv);
                                }
                                // The video branch opens the download popup only if some video
                                // remains after filtering. The song branch below opens it even
                                // when its filtered list is empty.
                                if(mvRestrictedDeleteList.Count >0)
                                {
                                    DownloadGoods model = new DownloadGoods();
									model.DownloadList = new SelectedItemsIListModel(mvRestrictedDeleteList);
									model.MyComputerDirectDragDownload = "NoDirectDrag";

									MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, model));

                                    if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                                    {
                                        MusicStoreManager.Instance.DisplayingVM.RefreshView();
                                        MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
                                    }
                                }
                            }
                            else
                            {
                                List<Song> songRestrictedDeleteList = new List<Song>();
                                foreach (Song song in iList)
                                {
                                    bool isRestricted = false;
                                    foreach (XElement item in songElements)
                                    {
                                        string songUid = item.Element("SongUid").Value.ToString();
                                        if (song.SongUid == songUid)
                                        {
                                            isRestricted = true;
                                        }
                                    }
                                    if (!isRestricted)
                                        songRestrictedDeleteList.Add(song);
                                }
								DownloadGoods model = new DownloadGoods();
								model.DownloadList = new SelectedItemsIListModel(songRestrictedDeleteList);
								model.MyComputerDirectDragDownload = "NoDirectDrag";

								MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, model));

                                if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                                {
                                    MusicStoreManager.Instance.DisplayingVM.RefreshView();
                                    MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
                                }
                            }
                            // The notice box is shown after the popup step whenever any holdback
                            // entry came back, including when the video branch opened no popup.
                            EvvinorMessageBox.Show("권리사의 요청에 의해 일정기간 동안 음악감상 서비스가 제한된 일부 곡은 재생목록에서 제외됩니다.", "안내");
                            return;

                        }


						// No holdback entries: the whole list goes to the download popup.
						DownloadGoods downloadModel = new DownloadGoods();
						downloadModel.DownloadList = new SelectedItemsIListModel(iList);
						downloadModel.MyComputerDirectDragDownload = "NoDirectDrag";

						MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, downloadModel));

                        if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                        {
                            MusicStoreManager.Instance.DisplayingVM.RefreshView();
                            MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
                        }

                    }));
                    return;

                }

                EvvinorLogger.Log(string.Format("[MusicStore] CheckHoldbackInfo Response : {0}", "xml Parsing Failed"));
                XElement errorElement = doc.Root.Element("Error");
                if (errorElement != null && errorElement.Element("ErrorCode") != null)
                {
                    // 서비스 점검 중(503)이면 서비스 공지를 보여준다.
                    if (errorElement.Element("ErrorCode").Value == ((int)HttpStatusCode.ServiceUnavailable).ToString())
                    {
                        RequestData(new DataRequestParam(DataRequestTypes.ServiceAvailabilityNotice, null));
                    }
                }
            };


        }
        #endregion

        #region MusicStoreVMBase's Properties

        /// <summary>
        /// Created on first use and then kept, so every holdback request of this view model goes
        /// through one CookieHelper and shares its completion event.
        /// </summary>
        private CookieHelper _ST_CookieHelper = null;
        private CookieHelper ST_ServiceCookieHelper
        {
            get
            {
                if (_ST_CookieHelper == null)
                {
                    _ST_CookieHelper = new CookieHelper();
                }

                return _ST_CookieHelper;
            }
        }

        public bool IsFailToLoadView
        {
            get { return _isFailToLoadView; }
            set
            {
                this._isFailToLoadView = value;
                OnPropertyChanged("IsFailToLoadView");
            }
        }
        /// <summary>
        /// Turned on when OnModelLoaded receives a ServiceAvailabilityNotice, and turned off when
        /// that request returns an Error.
        /// </summary>
        public bool IsVisibleForSystemNoticeLayer
        {
            get { return _isVisibleForSystemNoticeLayer; }
            set
            {
                this._isVisibleForSystemNoticeLayer = value;
                OnPropertyChanged("IsVisibleForSystemNoticeLayer");
            }
        }

        /// <summary>
        /// Maps each pending request type to the name of the bool property that shows its loading
        /// state. RegisterLoadingItemInfo fills it, UnregisterLoadingItemInfo empties it, and it is
        /// created on first read.
        /// </summary>
        public Dictionary<Enum, String> RequestDataTypesInPage
        {
            get
            {
                if (this._requestDataTypesInPage == null)
                    this._requestDataTypesInPage = new Dictionary<Enum, string>();
                return _requestDataTypesInPage;
            }
        }

        /// <summary>
        /// True while RequestDataTypesInPage has any entry. It is virtual, so a derived page may
        /// change what it reports.
        /// </summary>
        public virtual bool IsNowPageLoading
        {
            get { return this._isNowPageLoading; }
            set
            {
                _isNowPageLoading = value;
                OnPropertyChanged("IsNowPageLoading");
            }
        }
        /// <summary>
        /// Set true by OnDeleteContentsInWishList before its request. It can also be named as the
        /// loading property in RequestData.
        /// </summary>
        public bool IsWishLoading
        {
            get { return this._isWishLoading; }
            set
            {
                _isWishLoading = value;
                OnPropertyChanged("IsWishLoading");
            }
        }
        public bool IsEnable
        {
            get
            {
                return _isEnable;
            }
            set
            {
                _isEnable = value;
                OnPropertyChanged("IsEnable");
            }
        }
        /// <summary>
        /// Select-all state, kept in step with the list by ItemSelectionChangedCommand_Execute.
        /// </summary>
        public bool IsAllSelected
        {
            get { return _isAllSelected; }
            set
            {
                _isAllSelected = value;
                OnPropertyChanged("IsAllSelected");
            }
        }

        /// <summary>
        /// Three states: null before any notice request, true while one is outstanding, and false
        /// after its reply. Only null lets a 503 error start a notice request.
        /// </summary>
        bool? IsCheckingSystemNotice = null;
        private bool _isFailToLoadView = false;
        private bool _isVisibleForSystemNoticeLayer = false;
        private bool _isEnable = true;
        private Dictionary<Enum, String> _requestDataTypesInPage;
        private bool _isNowPageLoading = false;
        private bool _isWishLoading = false;
        private bool _isAllSelected = false;

        #endregion

        #region MusicStoreVMBase's Methods

        /// <summary>
        /// Does nothing here. An override is needed for a refresh to do any work.
        /// </summary>
        public override void Refresh()
        {
        }

        /// <summary>
        /// Does nothing here, so no data is requested at start unless an override does it.
        /// </summary>
        protected override void RequestInitializingData()
        {
        }

        /// <summary>
        /// The parameter must be a MusicStoreViewTypes value. A failed cast, or anything Navigate
        /// throws, is caught and only logged. The method is sealed, so derived pages cannot change
        /// it.
        /// </summary>
        protected sealed override void OnNavigate(object param)
        {
            try
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam((MusicStoreViewTypes)param, null));
            }
            catch
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigate] wrong param");
            }
        }

        /// <summary>
        /// Goes straight to MusicStoreManager's history and ignores the parameter, as the forward
        /// handler below also does.
        /// </summary>
        protected sealed override void OnNavigateBack(object param)
        {
            MusicStoreManager.Instance.NavigateBack();
        }

        protected sealed override void OnNavigateForward(object param)
        {
            MusicStoreManager.Instance.NavigateForward();
        }

        /// <summary>
        /// Sets the named bool property to true by reflection, records the request type under that
        /// name and recomputes IsNowPageLoading. Example: (WishList_AddContents, "IsWishLoading")
        /// sets both IsWishLoading and IsNowPageLoading to true. Registering the same type again
        /// keeps the first name. An unknown name makes GetProperty return null, and the exception
        /// from SetValue is swallowed, so nothing is recorded.
        /// </summary>
        public virtual void RegisterLoadingItemInfo(Enum type, string propertyName)
        {
            try 
            {
                this.GetType().GetProperty(propertyName).SetValue(this, true, null);
                if (!this.RequestDataTypesInPage.ContainsKey(type))
                    this.RequestDataTypesInPage.Add(type, propertyName);
                IsNowPageLoading = this.RequestDataTypesInPage.Count > 0;
            }
            catch(Exception)
            { }
        }

        /// <summary>
        /// Reverse of RegisterLoadingItemInfo for the reply's request type. It sets the recorded
        /// property to false, removes the entry, and makes IsNowPageLoading false once no request
        /// is pending. Types that were never registered are ignored, and exceptions are swallowed.
        /// </summary>
        private void UnregisterLoadingItemInfo(ModelLoadedEventArgs args)
        {
            try 
            {
                if (this.RequestDataTypesInPage.ContainsKey(args.DataRequestParam.DataRequestType))
                {
                    string propertyName = this.RequestDataTypesInPage[args.DataRequestParam.DataRequestType];
                    this.GetType().GetProperty(propertyName).SetValue(this, false, null);
                    this.RequestDataTypesInPage.Remove(args.DataRequestParam.DataRequestType);
                IsNowPageLoading = this.RequestDataTypesInPage.Count != 0; 
                }
            }
            catch (Exception)
            { }
        }

        /// <summary>
        /// Wraps the view type and model in a NavigationParam for MusicStoreManager.Navigate. The
        /// overload below also passes the request type the target view should use.
        /// </summary>
        protected void NavigateView(MusicStoreViewTypes viewType, IContentsStoreModel model)
        {    
            NavigationParam param = new NavigationParam(viewType, model); 
            MusicStoreManager.Instance.Navigate(param);
        }

        protected void NavigateView(MusicStoreViewTypes viewType, DataRequestTypes dataRequestType, IContentsStoreModel model)
        {
            NavigationParam param = new NavigationParam(viewType, dataRequestType, model);
            MusicStoreManager.Instance.Navigate(param);
        }

        /// <summary>
        /// Sends the request without touching any loading flag. The reply comes back through
        /// OnModelLoaded.
        /// </summary>
        public void RequestData(IDataRequestParam dataRequestParam)
        {
            MusicStoreManager.Instance.RequestData(dataRequestParam, OnModelLoaded);
        }

        public void RequestData(IDataRequestParam dataRequestParam, string propertyName)
        {
            // Registration comes before the request. If MusicStoreManager answered synchronously,
            // registering afterwards would leave the flag set with nothing left to clear it.
            RegisterLoadingItemInfo(dataRequestParam.DataRequestType, propertyName);
			MusicStoreManager.Instance.RequestData(dataRequestParam, OnModelLoaded);
        }

        /// <summary>
        /// Handles the Result of a wishlist add or delete, where ResultCode "1" counts as success.
        /// A non-empty message is shown in a message box either way, and on success the displayed
        /// view is refreshed if it is the wishlist view. A model that is not a Result is ignored.
        /// </summary>
        private void OnResult(object param)
        {
            Result result = param as Result;
            if (result != null)
            {
                if (!result.ResultCode.Equals("1"))
                {
                    if(!String.IsNullOrEmpty(result.Message))
                        EvvinorMessageBox.Show(result.Message, CommonResource.StringResource.MS_RES0326);
                    
                }
                else if (result.ResultCode.Equals("1"))
                {
                    if (result.Message != String.Empty)
                        EvvinorMessageBox.Show(result.Message, CommonResource.StringResource.MS_RES0326);
                    if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
                    {
                        MusicStoreManager.Instance.DisplayingVM.RefreshView();
                    }
                }
            }
        }

        /// <summary>
        /// Hook called after each selection update in ItemSelectionChangedCommand_Execute. It is
        /// empty in this class.
        /// </summary>
        public virtual void OnItemSelectionChanged()
        {
        }

        #endregion
    }
}
