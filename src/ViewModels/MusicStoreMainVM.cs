/*
 * Drives the store's main screen. It loads start-up data, follows sign-in and navigation state,
 * and turns dragged songs and albums into playlist entries. Refresh and RequestInitializingData
 * send six data requests. OnModelLoaded records a tri-state flag for five of them; once
 * IsLoadAllModel reports all true, it runs auto sign-in and the first navigation to the main view,
 * and when any flag is false it marks the store as failed. Navigation and sign-in events rebuild
 * NavigatableVMs, ViewNameTree, the back/forward flags and the signed-in user from
 * MusicStoreManager.Instance. Drag-and-drop and key handling call into the shared PlaylistManager.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using GongSolutions.Wpf.DragDrop;
using Evvinor.Interface.Framework;
using Evvinor.Interface.Util;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.SignIn;
using Evvinor.Plugin.StoreLib.Utils;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.UI.Dialogs;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Acts as both the main shell view model and the drop target for playlist drags. It also
    /// implements ISearchContents through OnSearchContents.
    /// </summary>
    public class MusicStoreMainVM : MusicStoreVMBase, IDropTarget, ISearchContents
    {

        #region Field_Properties

        public IPlugin Plugin { get; set; }
        /// <summary>
        /// Backing fields for the lazily created commands below. Each getter builds its
        /// RelayCommand on first access and returns the same instance afterwards, so bindings keep
        /// a stable command object.
        /// </summary>
        private ICommand _navigateMusicMainCommand;
        private ICommand _navigateVideoMainCommand;
        private ICommand _searchContentsCommand;
        private ICommand _signOutCommand;
        private ICommand _NavigateQuavilorMobile;
        private ICommand _reloadStoreCommand;
        private RelayCommand _KeyUpCommand;
        /// <summary>
        /// Filled from the SeviceMobileServiceNotice response in OnModelLoaded; a response of any
        /// other type leaves it null.
        /// </summary>
        private NoticeQuavilorMobilService QuavilorMobileServiceData;
        private Uri QuavilorMobileURI;
        #endregion

        #region Properties

        private ObservableCollection<MusicStoreNavigationVMBase> _navigatableVMs;
        /// <summary>
        /// 네비게이션 해야 하는 ViewModel.
        /// 네비게이션 시 Navigation, 2Depth 에서 3Depth 에 해당하는 뷰모델(ServerStore)가 추가겜.
        /// Navigation Request 에 따라 View 가 변경됨.
        /// Header List가 이동하는 데에 쓰임.
        /// </summary>
        public ObservableCollection<MusicStoreNavigationVMBase> NavigatableVMs
        {
            get
            {
                // Created lazily, so the getter never returns null, even after DeleteVMForLiteMode
                // has dropped the backing collection.
                if (_navigatableVMs == null)
                {
                    _navigatableVMs = new ObservableCollection<MusicStoreNavigationVMBase>();
                }

                return _navigatableVMs;
            }
        }

        private bool _signInState;
        /// <summary>
        /// 로긴 상태
        /// </summary>
        public bool SignInState
        {
            get { return _signInState; }
            set { _signInState = value; OnPropertyChanged("SignInState"); }
        }

        private bool _signProgress;
        /// <summary>
        /// 로그인 과정인지 
        /// </summary>
        public bool SignProgress
        {
            get { return _signProgress; }
            set { _signProgress = value; OnPropertyChanged("SignProgress"); }
        }

        private CategoryList _storeAlbumCategoryList;
        /// <summary>
        /// 스토어 앨범 카테고리 리스트
        /// </summary>
        public CategoryList StoreAlbumCategoryList
        {
            get { return _storeAlbumCategoryList; }
            set { _storeAlbumCategoryList = value; OnPropertyChanged("StoreAlbumCategoryList"); }
        }

        /// <summary>
        /// 스토어 설정 정보 (Delivery URL, Corp Code, Corp Pwd, Taxation Type 등)
        /// </summary>
        public StoreSetting StoreSettings
        {
            // Reads through to the shared CommonResource setting each time. This property raises
            // no change notification of its own when that setting is replaced.
            get { return CommonResource.StoreSetting; }
        }

        private ObservableCollection<ILinemapItem> viewNameTree;
        /// <summary>
        /// 상단 네비게이션을 위한 리스트 (View Controller 에안에 선이 그려지는 녀석)
        /// </summary>
        public ObservableCollection<ILinemapItem> ViewNameTree
        {
            get { return viewNameTree; }
            set { viewNameTree = value; this.OnPropertyChanged("ViewNameTree"); }
        }

        private string _currentContentsType;
        /// <summary>
        /// 현재 탐색하고 있는 컨텐츠 종류 (Music, Video, etc...)
        /// </summary>
        public string CurrentContentsType
        {
            get { return _currentContentsType; }
            set
            {
                _currentContentsType = value;
                this.OnPropertyChanged("CurrentContentsType");
            }
        }

        private bool _isFirstLoading;
        /// <summary>
        /// 시작하면서 스토어가 초기화 할 때 상황 Bar 혹은 다음 버튼 활성화 여부로 사용됨.
        /// </summary>
        public bool IsFirstLoading
        {
            // Set true when loading starts and back to false once OnModelLoaded reaches a final
            // success or failure outcome.
            get { return _isFirstLoading; }
            set
            {
                _isFirstLoading = value;
                this.OnPropertyChanged("IsFirstLoading");
            }
        }

        /// <summary>
        /// Guards the one-time navigation to StoreMainView in OnModelLoaded. It is set true there,
        /// and this class never clears it, so later full loads on the same instance do not navigate
        /// again.
        /// </summary>
        public bool IsNavigateMainView { get; set; }

        private bool _isCheckMode = false;
        /// <summary>
        /// 현재 체크 모드 인지 - Album Detail 에서 주로 쓰인다.
        /// </summary>
        public bool IsCheckMode
        {
            get
            {
                return _isCheckMode;
            }
            set
            {
                _isCheckMode = value;
                this.OnPropertyChanged("IsCheckMode");
            }
        }

        private bool _enabledBack;
        /// <summary>
        /// 뒤로 가기 버튼 활성화 여부
        /// </summary>
        public bool EnabledBack
        {
            get
            {
                return _enabledBack;
            }
            set
            {
                _enabledBack = value;
                this.OnPropertyChanged("EnabledBack");
            }
        }

        private bool _enabledForward;
        /// <summary>
        /// 앞으로 가기 버튼 활성화 여부
        /// </summary>
        public bool EnabledForward
        {
            get
            {
                return _enabledForward;
            }
            set
            {
                _enabledForward = value;
                this.OnPropertyChanged("EnabledForward");
            }
        }

        private string _signInUserID;
        /// <summary>
        /// 로그인 한 유저 ID
        /// </summary>
        public string SignInUserID
        {
            get
            {
                return _signInUserID;
            }
            set
            {
                _signInUserID = value;
                this.OnPropertyChanged("SignInUserID");
            }
        }

        private Country _currentCountry;
        /// <summary>
        /// 현재 국가별 로컬을 뜻하는 국가 코드. 
        /// </summary>
        public Country CurrentCountry
        {
            get
            {
                return _currentCountry;
            }
            set
            {
                _currentCountry = value;
                this.OnPropertyChanged("CurrentCountry");
            }
        }

        private WishListControlVM _wishListControlVM;
        public WishListControlVM WishListControlVM
        {
            get
            {
                return _wishListControlVM;
            }
            set
            {
                _wishListControlVM = value;
                this.OnPropertyChanged("WishListControlVM");
            }
        }

        private string _searchContent;
        public string SearchContent
        {
            get
            {
                return _searchContent;
            }
            set
            {
                _searchContent = value;
                this.OnPropertyChanged("SearchContent");
            }
        }

        // 불필요한 컨트롤 영역의 Dim 처리 목적의 상태값
        private bool _isDimedToAutoLogin = true;
        /// <summary>
        /// Starts true. AutoSignInProcess sets it false just before calling Login, and every
        /// handled sign-in result (success, failure, logout, session expiry, invalid user) sets it
        /// back to true.
        /// </summary>
        public bool IsDimedToAutoLogin
        {
            get
            {
                return _isDimedToAutoLogin;
            }
            set
            {
                _isDimedToAutoLogin = value;
                OnPropertyChanged("IsDimedToAutoLogin");
            }
        }

        private bool _isShowQuavilorMobileNotice;
        public bool IsShowQuavilorMobileNotice
        {
            get { return _isShowQuavilorMobileNotice; }
            set { _isShowQuavilorMobileNotice = value; this.OnPropertyChanged("IsShowQuavilorMobileNotice"); }
        }

        private string _quavilorMobileImagePath;
        public string QuavilorMobileImagePath
        {
            get { return _quavilorMobileImagePath; }
            set { _quavilorMobileImagePath = value; this.OnPropertyChanged("QuavilorMobileImagePath"); }
        }

        #endregion


        #region Command_Properties

        /// <summary>
        /// MusicStore를 navigate할 때 필요한 command
        /// </summary>
        public ICommand NavigateMusicMainCommand
        {
            get
            {
                if (_navigateMusicMainCommand == null)
                    _navigateMusicMainCommand = new RelayCommand(param => this.OnNavigateMusicMain(param));
                return _navigateMusicMainCommand;
            }
        }

        /// <summary>
        /// VideoStore를 navigate할 때 필요한 command
        /// </summary>
        public ICommand NavigateVideoMainCommand
        {
            get
            {
                if (_navigateVideoMainCommand == null)
                    _navigateVideoMainCommand = new RelayCommand(param => this.OnNavigateVideoMain(param));
                return _navigateVideoMainCommand;
            }
        }


        /// <summary>
        /// Search할 때 필요한 command
        /// </summary>
        public ICommand SearchContentsCommand
        {
            get
            {
                if (_searchContentsCommand == null)
                    _searchContentsCommand = new RelayCommand(param => this.OnSearchContents(param));
                return _searchContentsCommand;
            }
        }

        /// <summary>
        /// Logout할 때 노출안되도록 처리하는 command
        /// </summary>
        public ICommand SignOutCommand
        {
            get
            {
                if (_signOutCommand == null)
                    _signOutCommand = new RelayCommand(param => this.OnSignOut(param));
                return _signOutCommand;
            }
        }

        /// <summary>
        /// Playlist Rename Command
        /// </summary>
        public ICommand RenamePlaylistCommand { get { return MusicStoreManager.Instance.PlaylistManager.RenamePlaylistCommand; } }

        public ICommand NavigateQuavilorMobile
        {
            get
            {
                if (_NavigateQuavilorMobile == null)
                    _NavigateQuavilorMobile = new RelayCommand(param => this.OnNavigateQuavilorMobile(param));
                return _NavigateQuavilorMobile;
            }
        }

        private void OnNavigateQuavilorMobile(object param)
        {
            // Hands the URI text to explorer, which opens it with the shell's default handler for
            // that kind of address.
            System.Diagnostics.Process.Start("explorer", QuavilorMobileURI.ToString());
        }

        /// <summary>
        /// 스토어를 Reload한다.
        /// </summary>
        public ICommand ReloadStoreCommand
        {
            get
            {
                if (_reloadStoreCommand == null)
                    _reloadStoreCommand = new RelayCommand(param => this.OnReloadStore(param));
                return _reloadStoreCommand;
            }
        }

        private void OnReloadStore(object param)
        {
            // The failure flag is cleared first so that the reload is treated as a fresh attempt.
            // OnModelLoaded sets it again if this attempt fails.
            CommonResource.StaticStoreInfo.IsFailToLoadStore = false;
            Refresh();
        }

        public ICommand KeyUpCommand
        {
            get
            {
                if (_KeyUpCommand == null)
                {
                    // CanExecute always returns true, so the binding never disables key handling;
                    // filtering happens inside KeyUpCommand_Execute.
                    _KeyUpCommand = new RelayCommand(
                       param => this.KeyUpCommand_Execute(param),
                       (object canexecute) => { return true; });
                }
                return _KeyUpCommand;
            }
        }

        /// <summary>
        /// Only the Delete key is acted on, and only when the event came from a TreeViewItem whose
        /// header is an IPluginTreeItem bound to an IPluginPlaylist. In that case the playlist is
        /// removed through PlaylistManager.DeletePlaylistCore. Any other key, source or data
        /// context returns without effect.
        /// </summary>
        public void KeyUpCommand_Execute(object sender)
        {
            KeyEventArgs _keyEventArgs = sender as KeyEventArgs;

            if (_keyEventArgs != null)
            {
                TreeViewItem _targetPlaylistTreeItem = _keyEventArgs.OriginalSource as TreeViewItem;

                if (_targetPlaylistTreeItem == null || _targetPlaylistTreeItem.Header == null) return;

                IPluginTreeItem _targetItemHeader = _targetPlaylistTreeItem.Header as IPluginTreeItem;

                if (_targetItemHeader == null || _targetItemHeader.DataContext == null) return;

                IPluginPlaylist _targetPlaylist;

                switch (_keyEventArgs.Key)
                {
                    case Key.Delete:
                        if (_targetItemHeader.DataContext is IPluginPlaylist)
                        {
                            _targetPlaylist = _targetItemHeader.DataContext as IPluginPlaylist;

                            if (_targetPlaylist != null)
                            {
                                MusicStoreManager.Instance.PlaylistManager.DeletePlaylistCore(_targetPlaylist);
                            }
                        }
                        break;
                }
            }
        }

        #endregion
        #region DragAndDrop

        /// <summary>
        /// Selecting a playlist first makes this plugin the host tree's current plugin if another
        /// one is active, then opens the playlist. BUY_LIST playlists open in BuyMusicPlaylistView;
        /// every other playlist type opens in StreamingPlaylistView. Deselecting returns to the
        /// music store home, whatever playlist was passed.
        /// </summary>
        public void OnPlaylistSelected(IPluginPlaylist playlist, bool isSelected)
        {
            if (isSelected)
            {
                if (playlist != null)
                {
                    if (MusicStoreManager.Instance.Plugin.PluginHost.PluginTree.CurrentPlugin != MusicStoreManager.Instance.Plugin)
                    {
                        MusicStoreManager.Instance.Plugin.PluginHost.PluginTree.CurrentPlugin = MusicStoreManager.Instance.Plugin;
                    }

                    MusicStoreManager.Instance.Navigate(
                        new NavigationParam(playlist.PlaylistType == 
                        Evvinor.Interface.Multimedia.EPlaylistType.BUY_LIST ?
                        MusicStoreViewTypes.BuyMusicPlaylistView :
                        MusicStoreViewTypes.StreamingPlaylistView,
                        new PlayListModel(playlist)));
                }
            }
            else
            {
                MusicStoreManager.Instance.NavigateMusicStore();
            }
        }


        public void OnDeletePlaylist(IPluginPlaylist playlist)
        {
        }

        /// <summary>
        /// Chooses the drag cursor and highlight for a playlist target. A VIDEO playlist accepts
        /// any payload as a Move. Song, Album and IList payloads are a Copy. A DataObject carrying
        /// a MusicStoreDragDropObject is a Copy when its first item is a Song or Album and a Move
        /// otherwise. Any other payload leaves Effects as it was.
        /// </summary>
        public void DragOver(GongSolutions.Wpf.DragDrop.DropInfo dropInfo, IPluginPlaylist playlist)
        {
            if (dropInfo == null || playlist == null)
            {
                EvvinorLogger.Log("[MS][MusicStoreMainVM][DragOver] dropInfo or playlist is null.");
                return;
            }

            if (playlist != null && playlist.PlaylistType == Evvinor.Interface.Multimedia.EPlaylistType.VIDEO)
            {
                dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                dropInfo.Effects = DragDropEffects.Move;
            }
            else if (dropInfo.Data is Song || (dropInfo.Data is Album|| dropInfo.Data is IList))
            {
                dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                dropInfo.Effects = DragDropEffects.Copy;
            }
            else if (dropInfo.Data != null && dropInfo.Data is DataObject)
            {
                DataObject dataObject = dropInfo.Data as DataObject;

                if (dataObject != null)
                {
                    MusicStoreDragDropObject dragDropObject = dataObject.GetData(MusicStoreDragDropObject.DataObjectKey) as MusicStoreDragDropObject;

                    if (dragDropObject != null)
                    {
                        // Only the first item decides the effect; a mixed selection is judged by
                        // whatever was dragged first.
                        if (dragDropObject.Items[0] is Song || dragDropObject.Items[0] is Album)
                        {
                            dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                            dropInfo.Effects = DragDropEffects.Copy;
                        }
                        else
                        {
                            dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                            dropInfo.Effects = DragDropEffects.Move;
                        }
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][MusicStoreMainVM][DragOver] DataObject  is  null.");
                    }
                }
            }
        }

        /// <summary>
        /// Applies a drop to the target playlist. When the target is null, a new CUSTOM playlist is
        /// created first, titled after the first dropped song or album with apostrophes removed;
        /// for example, "It's" becomes "Its". Songs go straight to AddToPlaylist. Albums go through
        /// PlaylistSongsInAlbumVM.LoadSongItems so that their songs are loaded. The payload types
        /// mirror those accepted in DragOver.
        /// </summary>
        public void Drop(GongSolutions.Wpf.DragDrop.DropInfo dropInfo, IPluginPlaylist playlist)
        {
            // 단일건
            if (dropInfo.Data is Song)
            {
                List<Song> dragObjects = new List<Song>();
                dragObjects.Add(dropInfo.Data as Song);

                if (playlist == null) // create new playlist
                {
                    String newTitle = (dropInfo.Data as Song).SongTitle.Replace("'", "");
                    String newUDN = MusicStoreManager.Instance.PlaylistManager.AddPlaylist(Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM, newTitle);
                    playlist = new PluginPlaylist(newUDN, Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM);
                }

                MusicStoreManager.Instance.PlaylistManager.AddToPlaylist(playlist, dragObjects);
            }
            // 앨범인 경우
            else if (dropInfo.Data is Album)
            {
                List<Album> dragAlbum = new List<Album>();
                dragAlbum.Add(dropInfo.Data as Album);

                if (playlist == null) // create new playlist
                {
                    String newTitle = (dropInfo.Data as Album).AlbumTitle.Replace("'", "");
                    String newUDN = MusicStoreManager.Instance.PlaylistManager.AddPlaylist(Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM, newTitle);
                    playlist = new PluginPlaylist(newUDN, Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM);
                }
                // Album songs are not added here directly; LoadSongItems takes the album list and
                // works against the playlist passed to the constructor.
                PlaylistSongsInAlbumVM AddSongFromMusicStore = new PlaylistSongsInAlbumVM(playlist);
                AddSongFromMusicStore.LoadSongItems(dragAlbum);
            }
            // 복수건
            else if (dropInfo.Data is IList)
            {
                // A list is handled only when its first element is a Song. Lists starting with any
                // other type fall through without adding anything.
                if ((dropInfo.Data as IList)[0] is Song)
                {
                    if (playlist == null) // create new playlist
                    {
                        String newTitle = ((Song)(dropInfo.Data as IList)[0]).SongTitle.Replace("'", "");
                        String newUDN = MusicStoreManager.Instance.PlaylistManager.AddPlaylist(Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM, newTitle);
                        playlist = new PluginPlaylist(newUDN, Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM);
                    }

                    MusicStoreManager.Instance.PlaylistManager.AddToPlaylist(playlist, (dropInfo.Data) as IList);

                }
            }
            else if (dropInfo.Data is DataObject)
            {
                MusicStoreDragDropObject dragDropObject = (dropInfo.Data as DataObject).GetData(MusicStoreDragDropObject.DataObjectKey) as MusicStoreDragDropObject;

                if (dragDropObject != null)
                {
                    IList dragObjects = dragDropObject.Items;

                    if (dragObjects[0] is Song)
                    {
                        if (playlist == null) // create new playlist
                        {
                            String newTitle = ((Song)dragObjects[0]).SongTitle.Replace("'", "");
                            String newUDN = MusicStoreManager.Instance.PlaylistManager.AddPlaylist(Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM, newTitle);
                            playlist = new PluginPlaylist(newUDN, Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM);
                        }

                        MusicStoreManager.Instance.PlaylistManager.AddToPlaylist(playlist, dragObjects);

                    }
                    else if (dragObjects[0] is Album)
                    {
                        // Each album gets its own PlaylistSongsInAlbumVM, but a playlist is
                        // created only for the first non-null album, since playlist is no longer
                        // null afterwards. For example, dropping albums A and B with no target
                        // yields one new playlist titled A that receives both albums.
                        foreach (var _item in dragObjects)
                        {
                            if (_item != null)
                            {
                                List<Album> dragAlbum = new List<Album>();
                                dragAlbum.Add(_item as Album);

                                if (playlist == null) // create new playlist
                                {
                                    String newTitle = (_item as Album).AlbumTitle.Replace("'", "");
                                    String newUDN = MusicStoreManager.Instance.PlaylistManager.AddPlaylist(Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM, newTitle);
                                    playlist = new PluginPlaylist(newUDN, Evvinor.Interface.Multimedia.EPlaylistType.CUSTOM);
                                }
                                PlaylistSongsInAlbumVM AddSongFromMusicStore = new PlaylistSongsInAlbumVM(playlist);
                                AddSongFromMusicStore.LoadSongItems(dragAlbum);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Overload without a playlist target: only DataObject payloads are marked as a Move; other
        /// payloads leave the drop effect unchanged.
        /// </summary>
        public void DragOver(GongSolutions.Wpf.DragDrop.DropInfo dropInfo)
        {
            if (dropInfo.Data is DataObject)
            {
                dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                dropInfo.Effects = DragDropEffects.Move;
            }
        }

        public void Drop(GongSolutions.Wpf.DragDrop.DropInfo dropInfo)
        {
        }
        #endregion

        /// <summary>
        /// Subscribes to navigation and sign-in events on the shared manager, then creates the wish
        /// list VM and registers it as WishListSubject. The sign-in handler calls UpdateWishList on
        /// that subject after every state change. The country is seeded with the literal code and
        /// name shown, and the playlist manager is initialised last.
        /// </summary>
        public MusicStoreMainVM(IPlugin plugin)
        {
            Plugin = plugin;

            MusicStoreManager.Instance.NavigationHelper.Navigated += NavigationHelper_Navigated;
            MusicStoreManager.Instance.NavigationHelper.NavigateStatusChanged += NavigationHelper_NavigateStatusChanged;
            MusicStoreManager.Instance.CPInfo.GetSignInProvider().SignInStateChanged += MusicStoreMainVM_SignInStateChanged;

            WishListControlVM = new WishListControlVM();
            MusicStoreManager.Instance.WishListSubject = WishListControlVM;
            CurrentCountry = new Country
            {
                CountryCode = "450",
                CountryName = "Korea"
            };

            // Initialize Playlist Manager
            MusicStoreManager.Instance.PlaylistManager.Init();
        }

        /// <summary>
        /// Mirrors the navigation history's back/forward availability onto the bound button flags.
        /// </summary>
        private void NavigationHelper_NavigateStatusChanged(NavigateChangedEventArgs args)
        {
            EnabledBack = args.EnabledBack;
            EnabledForward = args.EnabledForward;
        }

        /// <summary>
        /// 로그인 상태에 따라 메뉴를 변경준다.
        /// </summary>
        /// <param name="e"></param>
        private void MusicStoreMainVM_SignInStateChanged(object sender, SignInStateChangedEventArgs e)
        {
            // 로그인 성공
            if (e.SignInState == SignInStates.SignInSuccess)
            {
                // A successful sign-in also pushes device information through the sign-in
                // provider, after the local state has been updated.
                SignInState = true;
                SignInUserID = e.UserInfo.UserID;

                // 자동 로그인 처리 완료
                IsDimedToAutoLogin = true;
                MusicStoreManager.Instance.CPInfo.GetSignInProvider().UpdateDeviceInfoForEvvinorHost();
            }
            else if (
                e.SignInState == SignInStates.LogoutSuccess ||
                e.SignInState == SignInStates.SessionExpired ||
                e.SignInState == SignInStates.InvalidUser)
            {
                // For logout, session expiry or an invalid user, the history is cleared and the
                // visible view model list is rebuilt from DisplayingVM, as in
                // NavigationHelper_Navigated. Failures here are logged instead of propagated.
                SignInState = false;
                SignInUserID = String.Empty;

                // 자동 로그인 처리 완료
                IsDimedToAutoLogin = true;

                MusicStoreManager.Instance.NavigateClear();


                if (NavigatableVMs.Count != 0)
                {
                    for (int i = 0; i < NavigatableVMs.Count; i++)
                    {
                        try
                        {
                            // Each slot is nulled before Clear, so bound views see a replace for
                            // every element before the reset.
                            NavigatableVMs[i] = null;
                        }
                        catch
                        {
                            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[MusicStoreMainVM_SignInStateChanged] NavigatableVMs");
                        }
                    }
                }
                try
                {
                    NavigatableVMs.Clear();
                    NavigatableVMs.Add(MusicStoreManager.Instance.DisplayingVM as MusicStoreNavigationVMBase);
                    ViewNameTree = MusicStoreManager.Instance.DisplayingVM.Linemap;
                }
                catch (Exception)
                {
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[MusicStoreMainVM_SignInStateChanged] NavigatableVMs");
                }
            }
            // 로그인 실패
            else if (e.SignInState == SignInStates.SignInFail)
            {
                // A failed sign-in only resets local state; navigation is left as it is. States
                // not matched by any branch change nothing except the wish list refresh below.
                SignInState = false;
                SignInUserID = String.Empty;

                // 자동 로그인 처리 완료
                IsDimedToAutoLogin = true;
            }

            // Runs for every sign-in state, including unhandled ones, passing null to
            // UpdateWishList.
            MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
        }
        /// <summary>
        /// A full reload: base refresh, then the same six start-up requests as the first load.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            IsFirstLoading = true;
            RequestInitializingData();
        }

        /// <summary>
        /// Sends the six start-up requests. OnModelLoaded handles each of these request types. The
        /// mobile-service notice is not one of the five flags checked by IsLoadAllModel, so it
        /// never blocks or fails the load.
        /// </summary>
        protected override void RequestInitializingData()
        {
            IsFirstLoading = true;
            base.RequestInitializingData();

            RequestData(new DataRequestParam(DataRequestTypes.SeviceMobileServiceNotice, null));
            RequestData(new DataRequestParam(DataRequestTypes.StoreSetting, null));
            RequestData(new DataRequestParam(DataRequestTypes.StoreStringResource, null));
            RequestData(new DataRequestParam(DataRequestTypes.CPStringResource, null));
            RequestData(new DataRequestParam(DataRequestTypes.StoreAlbumCategoryList, null));
            RequestData(new DataRequestParam(DataRequestTypes.GoodsAgreement, null));
        }

        /// <summary>
        /// Tri-state load flags: null means no response yet, true means loaded, false means an
        /// Error or an unusable model. They are reset to null only after a failed load, so a later
        /// attempt starts from a clean state.
        /// </summary>
        private bool? _isLoadCategoryList;   // Load category List. (Music ,Video)
        private bool? _isLoadStoreSetting; // Store Setting
        private bool? _isLoadStringResource; // Country String Resource
        private bool? _isLoadCPStringResource; // CP String Resource
        private bool? _isLoadGoodsAgreement; // 동의 사항

        private static Predicate<object> fw;

        /// <summary>
        /// Records the outcome of one start-up response, then checks the combined state. When all
        /// five flags are true and the main view has not been shown yet, it runs auto sign-in,
        /// clears the failure flag, navigates to StoreMainView, reports ONLINE and may show the
        /// mobile notice popup. When the state is false, it flags failure, resets the flags and
        /// reports SERVERERROR. While results are still pending (null), a Result model marks the
        /// store as failed.
        /// </summary>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            string requestType = Enum.GetName(typeof(DataRequestTypes), (DataRequestTypes)args.DataRequestParam.DataRequestType);
            // The model type name is logged, or "NULL" when the response carried no model.
            string modelType = (args.Model == null) ? "NULL" : args.Model.GetType().ToString();
            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log(String.Format("[OnModelLoaded] - reqType:{0} modelType:{1}", requestType, modelType), LOG_LEVEL.INFO);

            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.StoreAlbumCategoryList:
                    // An Error response fails the `as` cast and leaves the list null, so the
                    // category images are copied only from a real CategoryList.
                    StoreAlbumCategoryList = args.Model as CategoryList;
                    if (StoreAlbumCategoryList != null)
                    {
                        CommonResource.VideoMainCategoryImage = StoreAlbumCategoryList.VideoMainCategoryImage;
                        CommonResource.MusicMainCategoryImage = StoreAlbumCategoryList.MusicMainCategoryImage;
                    }

                    if (args.Model is Error)
                    {
                        _isLoadCategoryList = false;
                    }
                    else if (StoreAlbumCategoryList == null)
                    {
                        _isLoadCategoryList = false;
                    }
                    else
                    {
                        _isLoadCategoryList = true;                        
                    }
                    break;


                case DataRequestTypes.StoreSetting:
                    // Success is judged by CommonResource.StoreSetting rather than by the returned
                    // model, so the shared setting must be populated by the time this response is
                    // handled.
                    if (args.Model is Error)
                    {
                        _isLoadStoreSetting = false;
                    }
                    else if (CommonResource.StoreSetting == null)
                    {
                        _isLoadStoreSetting = false;
                    }
                    else
                    {
                        _isLoadStoreSetting = true;
                    }
                    break;

                case DataRequestTypes.StoreStringResource:

                    if (args.Model is Error)
                    {
                        _isLoadStringResource = false;
                    }
                    else if (CommonResource.StringResource == null)
                    {
                        _isLoadStringResource = false;
                    }
                    else
                    {
                        _isLoadStringResource = true;
                    }
                    break;

                case DataRequestTypes.CPStringResource:
                    // Unlike the two cases above, this one accepts any non-null, non-Error model.
                    if (args.Model is Error)
                    {
                        _isLoadCPStringResource = false;
                    }
                    else if (args.Model == null)
                    {
                        _isLoadCPStringResource = false;
                    }
                    else
                    {
                        _isLoadCPStringResource = true;
                    }
                    break;

                case DataRequestTypes.GoodsAgreement:
                    // Only an AgreementList counts as loaded, and it is the only model this case
                    // stores into CommonResource.
                    if (args.Model is Error)
                    {
                        _isLoadGoodsAgreement = false;
                    }
                    else if (args.Model is AgreementList)
                    {
                        _isLoadGoodsAgreement = true;
                        CommonResource.Agreements = args.Model as AgreementList;
                    }
                    else
                    {
                        _isLoadGoodsAgreement = false;
                    }
                    break;
                case DataRequestTypes.SeviceMobileServiceNotice:
                    QuavilorMobileServiceData = args.Model as NoticeQuavilorMobilService;
                    if (QuavilorMobileServiceData != null)
                    {
                        // A State of "none", compared case-insensitively after trimming, hides the
                        // notice. Otherwise the notice shows only while today is earlier than the
                        // end date. If the end date fails to parse, TryParse leaves
                        // DateTime.MinValue, today compares as later, and the notice stays hidden.
                        if (QuavilorMobileServiceData.State.ToString().ToLower().Trim().Equals("none"))
                        {
                            IsShowQuavilorMobileNotice = false;
                        }
                        else
                        {
                            DateTime endTime;
                            DateTime.TryParse(QuavilorMobileServiceData.NoticeEndDateString, out endTime);
                            DateTime now = DateTime.Today;

                            if (now.CompareTo(endTime) >= 0)
                            {
                                IsShowQuavilorMobileNotice = false;
                            }
                            else
                            {
                                IsShowQuavilorMobileNotice = true;
                            }
                        }
                        // The notice state is passed to the manager whether or not the notice is
                        // shown.
                        MusicStoreManager.Instance.SetQuavilorMobileServiceNoticeState(QuavilorMobileServiceData.State);
                    }
                    break;

                default:
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] fail to load the Model");
                    break;
            }


            // TIV 꺼진 상태
            // 이전에 TIV 가 켜져 있다가 Store 로딩하려면 StaticStoreInfo.IsFailToLoadStore 를 다시 false로 바꿔줘야 한다.
            if (IsLoadAllModel() == true && IsNavigateMainView == false)
            {
                AutoSignInProcess();
                CommonResource.StaticStoreInfo.IsFailToLoadStore = false;
                IsFirstLoading = false;
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.StoreMainView, null));
                IsNavigateMainView = true;

                MusicStoreManager.Instance.SetStoreStatus(StoreStatus.ONLINE);

                // The popup is skipped when the stored DonotPopupNoticeDate falls on today, so a
                // dismissal suppresses it only for the current day.
                if (_isShowQuavilorMobileNotice == true)
                {
                    bool donotShow = Properties.Settings.Default.DonotPopupNoticeDate.Date.Equals(DateTime.Today);
                    if (donotShow == false)
                    {
                        IPopupProvider popup = MusicStoreManager.Instance.CPInfo.GetPopupProvider();
                        PopupParam param = new PopupParam(MusicStorePopupTypes.QuavilorMobileNotice, null, "알림");
                        popup.Popup(param);
                    }
                }
            }
            else if (IsLoadAllModel() == false)
            {
                // TIV 꺼진 상태 (이전에 TIV 가 켜져 있다가 Store 로딩하려면, 
                // TIV 로 다시 로딩할 수 있도록 StaticStoreInfo.IsFailToLoadStore 를 다시 true 로 바꿔줘야 한다.)
                CommonResource.StaticStoreInfo.IsFailToLoadStore = true;
                // The flags are cleared to null so that the next Refresh starts from a clean state
                // instead of failing again on stale false values.
                IsFirstLoading = false;

                _isLoadCategoryList = null;
                _isLoadStoreSetting = null;
                _isLoadCPStringResource = null;
                _isLoadStringResource = null;
                _isLoadGoodsAgreement = null;

                MusicStoreManager.Instance.SetStoreStatus(StoreStatus.SERVERERROR);
            }
            else if (args.Model is Result)
            {
                if (CommonResource.StaticStoreInfo.IsFailToLoadStore == false)
                {
                    CommonResource.StaticStoreInfo.IsFailToLoadStore = true;
                    IsFirstLoading = false;
                }
            }
        }

        /// <summary>
        /// Runs only when the AutoSignInOption setting is on and both stored credentials are
        /// non-empty. If decrypting either value throws, auto sign-in and the saved-ID option are
        /// turned off, the stored credentials are blanked and saved, and no login is attempted. On
        /// success the screen is dimmed before Login is called; the SignInStateChanged handler
        /// lifts the dim.
        /// </summary>
        private void AutoSignInProcess()
        {
            RijndaelEncryption rm = new RijndaelEncryption();
            if (Properties.Settings.Default.AutoSignInOption)
            {
                if (
                    String.IsNullOrEmpty(Properties.Settings.Default.UserID) ||
                    String.IsNullOrEmpty(Properties.Settings.Default.UserPwd))
                {
                    return;
                }

                string userID = String.Empty;
                string userPwd = String.Empty;
                try
                {
                    userID = rm.DecryptStringUnique(Properties.Settings.Default.UserID);
                    userPwd = rm.DecryptStringUnique(Properties.Settings.Default.UserPwd);
                }
                catch 
                {
                    Properties.Settings.Default.AutoSignInOption = false;
                    Properties.Settings.Default.SaveIDOption = false;
                    Properties.Settings.Default.UserID = String.Empty;
                    Properties.Settings.Default.UserPwd = String.Empty;
                    Properties.Settings.Default.Save();
                    MusicStoreManager.Instance.Plugin.EvvinorLogger.Log("[MusicStoreMainVM]AutoSignInProcess() - Fail to DecryptStringUnique ");
                    return;
                }
                IsDimedToAutoLogin = false;
                MusicStoreManager.Instance.CPInfo.GetSignInProvider().Login(userID, userPwd);
            }
        }

        /// <summary>
        /// 모든 데이터들이 로드 됬는지 검사한다.
        /// 모델들이 초기화 되기 전 모두가 비우되어 있는 상태(초기)이라면 Null 을 반환한다.
        /// </summary>
        /// <returns></returns>
        private bool? IsLoadAllModel()
        {
            // Returns true when all five flags are true and null when any flag is still null;
            // otherwise it returns false. For example, four true and one null gives null, while
            // four true and one false gives false, which triggers the failure branch in
            // OnModelLoaded.
            if (_isLoadCategoryList == true && _isLoadStoreSetting == true && _isLoadCPStringResource == true
                && _isLoadStringResource == true && _isLoadGoodsAgreement == true)
            {
                return true;
            }

            if (_isLoadCategoryList == null || _isLoadStoreSetting == null || _isLoadCPStringResource == null
                || _isLoadStringResource == null || _isLoadGoodsAgreement == null)
            {
                return null;
            }
            return false;
        }

        private void OnNavigateMusicMain(object param)
        {
            // A null parameter is logged and ignored; a non-null parameter that is not an
            // IContentsStoreModel is ignored without logging.
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMusicMain] param is null");
                return;
            }

            if (param is IContentsStoreModel)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMusicMain] " + param.ToString());
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.MusicMainView, param as IContentsStoreModel));
            }
        }

        private void OnNavigateVideoMain(object param)
        {
            // No type check here: a parameter that is not an IContentsStoreModel becomes a null
            // model in the navigation request.
            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.VideoMainView, param as IContentsStoreModel));
        }

        /// <summary>
        /// After every navigation, NavigatableVMs is reduced to the single view model now on
        /// display, and the linemap and content type are taken from that same view model.
        /// </summary>
        private void NavigationHelper_Navigated(NavigationEventArgs args)
        {
            if (NavigatableVMs.Count != 0)
            {
                for (int i = 0; i < NavigatableVMs.Count; i++)
                {
                    NavigatableVMs[i] = null;
                }
            }
            NavigatableVMs.Clear();
            NavigatableVMs.Add(MusicStoreManager.Instance.DisplayingVM as MusicStoreNavigationVMBase);
            ViewNameTree = MusicStoreManager.Instance.DisplayingVM.Linemap;
            CurrentContentsType = MusicStoreManager.Instance.DisplayingVM.ContentsType;
        
        }

        public void OnSearchContents(object param)
        {
            // The text is trimmed before the check, so input made only of whitespace is rejected
            // with the error message box, as null input is. Otherwise the trimmed text is sent to
            // SearchResultView.
            string searchContent = this.SearchContent == null ? null : this.SearchContent.Trim();
            if (searchContent == null || String.IsNullOrEmpty(searchContent.Trim()))
            {
                EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0285, CommonResource.StringResource.MS_RES0286,
                  MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.SearchResultView, new SingleStringModel(searchContent)));
        }

        private void OnSignOut(object param)
        {
            // Only asks the provider to log out; local state is reset when the provider raises
            // SignInStateChanged.
            MusicStoreManager.Instance.CPInfo.GetSignInProvider().Logout(String.Empty);
        }

        /// <summary>
        /// Clears and detaches the selection collections of the current view models but keeps the
        /// view models themselves.
        /// </summary>
        public void UnloadPlugin()
        {
            foreach (var navigatableVM in NavigatableVMs)
            {
                if (navigatableVM != null && navigatableVM.SelectedItems != null)
                {
                    navigatableVM.SelectedItems.Clear();
                    navigatableVM.SelectedItems = null;
                }
            }
        }

        /// <summary>
        /// Goes beyond UnloadPlugin: each view model is also disposed through ViewModelBase and the
        /// backing collection is dropped. A later read of NavigatableVMs creates a new, empty
        /// collection.
        /// </summary>
        public void DeleteVMForLiteMode()
        {
            if (NavigatableVMs != null)
            {
                foreach (var navigatableVM in NavigatableVMs)
                {
                    if (navigatableVM != null && navigatableVM.SelectedItems != null)
                    {
                        navigatableVM.SelectedItems.Clear();
                        navigatableVM.SelectedItems = null;
                    }
                    if (navigatableVM != null)
                    {
                        (navigatableVM as ViewModelBase).Dispose();
                    }
                }
                _navigatableVMs.Clear();
                _navigatableVMs = null;
            }
        }
    }
}
