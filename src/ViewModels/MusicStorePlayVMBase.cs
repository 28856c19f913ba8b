/*
 * Base view model for music store lists that can play content. Most commands act on their
 * parameter, or fall back to the first entry of SelectedItems when the parameter is null. Song and
 * playlist actions go to MusicStoreManager.Instance.PlaylistManager. Playing a music video first
 * pauses the player and applies an age check through the sign-in provider. It then sends an
 * asynchronous HoldbackInfo request through a shared CookieHelper. The response handler runs its
 * UI work on the application dispatcher, and either stops the player and shows a notice or opens
 * the video popup for the model stored in currentContentsStoreModel.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Evvinor.MVVM;
using System.Windows.Input;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Interface.MainUI;
using Evvinor.Interface.Framework;
using GongSolutions.Wpf.DragDrop;
using System.Windows;
using Evvinor.Plugin.MusicStore.ViewModels.Helper;
using System.Net;
using System.Windows.Threading;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Multimedia.MediaPlay;
using Evvinor.Interface.Util;
using System.Net.Cache;
using Evvinor.UI.Dialogs;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.Helpers;
using System.Xml.Linq;


namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Implements IDragSource through StartDrag, so selected items can be dragged out of the list
    /// with thumbnails fetched by GetThumbnail.
    /// </summary>
    public class MusicStorePlayVMBase : MusicStoreNavigationVMBase, IMusicStorePlaylist, IMusicStorePlay, IDragSource
    {
        /// <summary>
        /// Passes a null navigation parameter, so ViewType stays unset for models built this way.
        /// </summary>
        public MusicStorePlayVMBase()
            : base(null)
        {
        }

        public MusicStorePlayVMBase(INavigationParam param)
            : base(param)
        {
        }

        ICommand _viewLyricsCommand;
        public virtual ICommand ViewLyricsCommand
        {
            get
            {
                if (_viewLyricsCommand == null)
                    _viewLyricsCommand = new RelayCommand(param => OnViewLyricsCommand(param));
                return _viewLyricsCommand;
            }
        }
        /// <summary>
        /// Only a Song parameter opens the lyrics popup; any other value is ignored without
        /// logging.
        /// </summary>
        void OnViewLyricsCommand(object param)
        {
            if (param is Models.Song)
            {
                MusicStoreManager.Instance.Popup(new StoreLib.Popup.PopupParam(MusicStorePopupTypes.Lyrics, param as Models.Song));
            }
        }
        ICommand _playSongsCommand;
        public ICommand PlaySongsCommand
        {
            get
            {
                if (_playSongsCommand == null)
                    _playSongsCommand = new RelayCommand(param => OnPlaySongsCommand(param));
                return _playSongsCommand;
            }
        }
        /// <summary>
        /// Needs a SongList with at least one song. The whole list is handed to the playlist
        /// manager, and playback starts at its first song. An empty SongList does nothing, while a
        /// non-SongList parameter is only logged.
        /// </summary>
        void OnPlaySongsCommand(object param)
        {
            if (param is SongList)
            {
                SongList songList = param as SongList;
                if (songList != null && songList.Songs.Count > 0)
                {
                    MusicStoreManager.Instance.PlaylistManager.PlaybackItems(null, songList.Songs.ToList(), songList.Songs[0]);
                }
            }
            else
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] Fail to load the model.");
        }


        ICommand _playSongsInAlbumCommand;
        public virtual ICommand PlaySongsInAlbumCommand
        {
            get
            {
                if (_playSongsInAlbumCommand == null)
                    _playSongsInAlbumCommand = new RelayCommand(param => OnPlaySongsInAlbumCommand(param));
                return _playSongsInAlbumCommand;
            }
        }

        /// <summary>
        /// An explicit Album parameter wins. A null parameter falls back to the first selected
        /// item, but only if that item is an Album. Any other parameter type plays nothing. A new
        /// PlaySongsInAlbumVM is created for each call and does the actual playback.
        /// </summary>
        void OnPlaySongsInAlbumCommand(object param)
        {
            Album albumData = null;
            if (param == null)
            {
                if (SelectedItems != null && SelectedItems.Count > 0 && SelectedItems[0] is Album)
                {
                    albumData = SelectedItems[0] as Album;
                }
            }
            else if (param is Album)
            {
                albumData = param as Album;
            }

            if (albumData != null)
            {
                PlaySongsInAlbumVM playSongsInAlbumVM = new PlaySongsInAlbumVM(albumData);
                playSongsInAlbumVM.PlaySongItems();
            }
        }


        ICommand _playMusicVideoCommand;
        public virtual ICommand PlayMusicVideoCommand
        {
            get
            {
                if (_playMusicVideoCommand == null)
                    _playMusicVideoCommand = new RelayCommand(param => OnPlayMusicVideo(param));
                return _playMusicVideoCommand;
            }
        }

        /// <summary>
        /// Holds the model whose holdback check is in flight. The response handler reads it to
        /// decide what the video popup shows. Each new check overwrites it, and a blocked result
        /// clears it.
        /// </summary>
        IContentsStoreModel currentContentsStoreModel = null;

        /// <summary>
        /// Created on first use and kept for the life of the view model, so all holdback requests
        /// share one helper and its completion event.
        /// </summary>
        CookieHelper ST_ServiceCookieHelper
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
        CookieHelper _ST_CookieHelper = null;
        /// <summary>
        /// A null model does nothing. The music video uid is taken from a Song or a MusicVideo; any
        /// other model type leaves the uid list empty in the URL.
        /// </summary>
        private void CheckHoldbackInfo(IContentsStoreModel contentsStoreModel)
        {
            if (contentsStoreModel == null)
            {
                return;
            }

            currentContentsStoreModel = contentsStoreModel;
            string uids = string.Empty;

            if (contentsStoreModel is Song)
            {
                uids = (contentsStoreModel as Song).MusicVideoUid;
            }
            else if (contentsStoreModel is MusicVideo)
            {
                uids = (contentsStoreModel as MusicVideo).MusicVideoUid;
            }

            string url = string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=mv", CommonResource.KTDomainName, uids);
            // Removing before adding keeps at most one subscription of this handler. Without it,
            // repeated calls before a response arrives would run the handler several times for one
            // reply.
            ST_ServiceCookieHelper.HttpRequestCompleted -= HoldbackInfoRequestCompleted;
            ST_ServiceCookieHelper.HttpRequestCompleted += HoldbackInfoRequestCompleted;
            ST_ServiceCookieHelper.HttpWebRequestAsync(url);
        }

        /// <summary>
        /// Unsubscribes first, so each request is answered once. It then parses the response body
        /// as XML and looks for a HoldbackInfoList under the root. Exceptions, such as malformed
        /// XML or a missing root, are only logged, and neither the notice nor the popup appears.
        /// </summary>
        void HoldbackInfoRequestCompleted(object sender, StoreLib.Helpers.HttpRequestDataEventArgs args)
        {
            try
            {
                ST_ServiceCookieHelper.HttpRequestCompleted -= HoldbackInfoRequestCompleted;

                EvvinorLogger.Log(string.Format("[MusicStore] CheckHoldbackInfo Response : {0}", args.Data.Replace("\n", "")));

                XDocument inputDocument = XDocument.Parse(args.Data);
                List<XElement> mapping_models = new List<XElement>();
                XElement mapping_root = inputDocument.Root.Element("HoldbackInfoList");
                // A missing list is treated as a parse failure below; only a present list decides
                // between blocking and playing.
                if (inputDocument.Root.Element("HoldbackInfoList") != null)
                {
                    foreach (XElement e1 in mapping_root.Elements("HoldbackInfo"))
                    {
                        mapping_models.Add(e1);
                    }

                    // Any HoldbackInfo entry blocks playback. For example, one entry stops the
                    // player and shows the notice, while zero entries open the video popup.
                    if (mapping_models != null && mapping_models.Count > 0)
                    {
                        // UI work is posted to the application dispatcher because this handler is
                        // raised by the request helper, not by a UI event.
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            Player.Stop();

                            EvvinorMessageBox.Show(string.Format("해당 곡은 권리사의 요청으로 일정기간 동안 음악감상 서비스가 불가능합니다."), "안내");
                            currentContentsStoreModel = null;
                        }));
                    }
                    else
                    {
                        Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                        {
                            // Uses the stored field rather than anything in the response, so the
                            // popup shows the model from the most recent CheckHoldbackInfo call.
                            MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Video, currentContentsStoreModel));
                        }));

                    }

                }
                else
                {
                    EvvinorLogger.Log(string.Format("[MusicStore] CheckHoldbackInfo Response : {0}", "xml Parsing Failed"));

                    Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                    {
                        Player.Stop();
                    }));
                }
            }
            catch (Exception e)
            {
                EvvinorLogger.Log(string.Format("[MusicStore] Music CheckStreaming Exception Message : {0} - devlog", e.Message));
                EvvinorLogger.Log(string.Format("[MusicStore] Music CheckStreaming Exception Message : {0} - devlog", e.Source));
            }
        }

        /// <summary>
        /// A playing player is paused first, so audio and the video popup do not run together; a
        /// missing player is only logged.
        /// </summary>
        void OnPlayMusicVideo(object param)
        {
            if (Player != null)
            {
                if (Player.IsPlaying)
                {
                    Player.Pause();
                }
            }
            else
            {
                EvvinorLogger.Log("[MS][MusicStorePlayVMBase][OnPlayMusicVideo] Player  is  null.");
            }

            if (param == null)
            {
                if (SelectedItems != null && SelectedItems.Count > 0)
                {
                    // Re-enters this command with the first selected item. If that item is neither
                    // a Song nor a MusicVideo, the second pass does nothing.
                    PlayMusicVideoCommand.Execute(SelectedItems[0]);
                }
            }
            else if (param is Song || param is MusicVideo)
            {

                // Set from the grade of whichever type the parameter is; for example, a Song with
                // grade Nineteen makes it true.
                bool startAdultMV = false;

                if (param is Song)
                {
                    if ( (param as Song).MusicVideoViewGrade == MusicVideoGrade.Nineteen)
                    {
                        startAdultMV = true;
                    }
                    else
                    {
                        startAdultMV = false;
                    }
                }

                if (param is MusicVideo)
                {
                    if ((param as MusicVideo).MusicVideoViewGrade == MusicVideoGrade.Nineteen)
                    {
                        startAdultMV = true;
                    }
                    else
                    {
                        startAdultMV = false;
                    }
                }


                // Adult content needs a signed-in adult account. A signed-in non-adult gets a
                // message and stops here, while a signed-in adult goes on to the holdback check.
                if (startAdultMV)
                {
                    if (MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                    {
                        if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetIsAdult())
                        {
                            EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0259, CommonResource.StringResource.MS_RES0032);
                            return;
                        }
                        CheckHoldbackInfo(param as IContentsStoreModel);
                    }
                    else
                    {
                        // When not signed in, the user is asked Yes/No. Answering No ends the
                        // command without playing anything.
                        if (EvvinorMessageBox.Show("해당 곡은 19세 이상만 미리듣기가 가능합니다. \n로그인 하시겠습니까?", "미리듣기", MessageBoxButton.YesNo, MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));
                            // The sign-in state is read again after the popup call returns, so
                            // playback continues only if the user is signed in and adult at that
                            // point.
                            if (MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState() == false)
                                return;
                            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetIsAdult())
                            {
                                EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0259, CommonResource.StringResource.MS_RES0032);
                                return;
                            }
                            CheckHoldbackInfo(param as IContentsStoreModel);
                        }

                    }

                }
                else
                {
                    // Content below the adult grade skips every sign-in check and goes straight to
                    // the holdback request.
                    CheckHoldbackInfo(param as IContentsStoreModel);
                }
            }
        }


        ICommand _playBackCommand;
        public virtual ICommand PlayBackCommand
        {
            get
            {
                if (_playBackCommand == null)
                    _playBackCommand = new RelayCommand(PlayBackCommand_Execute, PlayBackCommand_CanExecute);
                return _playBackCommand;
            }
        }

        /// <summary>
        /// Always enabled; subclasses can override it to disable playback.
        /// </summary>
        public virtual bool PlayBackCommand_CanExecute(object sender)
        {
            return true;
        }
        /// <summary>
        /// A Song parameter plays a one-item list holding just that song. A null parameter plays
        /// the whole selection starting at its first entry, which the cast leaves null when that
        /// entry is not a Song. Any other parameter plays nothing.
        /// </summary>
        public virtual void PlayBackCommand_Execute(object param)
        {
            Song selectedItem = null;
            IList selectedItems = SelectedItems;
            if (param is Song)
            {
                selectedItem = param as Song;

                selectedItems = new List<Song>();
                selectedItems.Add(selectedItem);
                PlaylistManager.PlaybackItems(null, selectedItems, param as Song);
            }
            else if (param == null && SelectedItems != null && SelectedItems.Count > 0)
            {
                selectedItem = SelectedItems[0] as Song;

                PlaylistManager.PlaybackItems(null, selectedItems, selectedItem);
            }
        }

        ICommand _pauseCommand;
        public virtual ICommand PauseCommand
        {
            get
            {
                if (_pauseCommand == null)
                    _pauseCommand = new RelayCommand(PauseCommand_Execute, PauseCommand_CanExecute);
                return _pauseCommand;
            }
        }

        public virtual bool PauseCommand_CanExecute(object sender)
        {
            return true;
        }
        /// <summary>
        /// Acts only when a Song is passed, but pauses through the playlist manager without using
        /// that song.
        /// </summary>
        public virtual void PauseCommand_Execute(object param)
        {
            if (param is Song)
            {
                PlaylistManager.Pause();
            }
        }

        ICommand _playStopCommand;
        public virtual ICommand PlayStopCommand
        {
            get
            {
                if (_playStopCommand == null)
                    _playStopCommand = new RelayCommand(PlayStopCommand_Execute, PlayStopCommand_CanExecute);
                return _playStopCommand;
            }
        }

        public virtual bool PlayStopCommand_CanExecute(object sender)
        {
            return true;
        }
        /// <summary>
        /// Resets the passed song's own state to Ready before stopping, so its display no longer
        /// shows it as playing.
        /// </summary>
        public virtual void PlayStopCommand_Execute(object param)
        {
            if (param is Song)
            {
                (param as Song).PlayState = PlayStates.Ready;
                PlaylistManager.PlayStop();
            }
        }

        RelayCommand _addAlbumToPlaylistCommand;
        public ICommand AddAlbumToPlaylistCommand
        {
            get
            {
                if (_addAlbumToPlaylistCommand == null)
                    _addAlbumToPlaylistCommand = new RelayCommand(param => AddAlbumToPlaylistCommand_Execute(param));
                return _addAlbumToPlaylistCommand;
            }
        }

        /// <summary>
        /// The parameter becomes the target playlist, or null if it is not an IPluginPlaylist. A
        /// fresh PlaylistSongsInAlbumVM then loads the songs of the current selection into it.
        /// </summary>
        void AddAlbumToPlaylistCommand_Execute(object param)
        {
            var playlist = param as IPluginPlaylist;
            PlaylistSongsInAlbumVM vm = new PlaylistSongsInAlbumVM(playlist);
            vm.LoadSongItems(SelectedItems);
        }

        RelayCommand _addToPlaylistCommand;
        public virtual ICommand AddToPlaylistCommand
        {
            get
            {
                if (_addToPlaylistCommand == null)
                    _addToPlaylistCommand = new RelayCommand(AddToPlaylistCommand_Execute, AddToPlaylistCommand_CanExecute);
                return _addToPlaylistCommand;
            }
        }

        public virtual bool AddToPlaylistCommand_CanExecute(object sender)
        {
            return true;
        }
        /// <summary>
        /// The command parameter is the target playlist; the current selection is what gets added.
        /// </summary>
        public virtual void AddToPlaylistCommand_Execute(object sender)
        {
            PlaylistManager.AddToPlaylist(sender as IPluginPlaylist, SelectedItems);
        }

        RelayCommand _addPlaylistCommand;
        public virtual ICommand AddPlaylistCommand
        {
            get
            {
                if (_addPlaylistCommand == null)
                    _addPlaylistCommand = new RelayCommand(param => AddPlaylistCommand_Execute(param), AddPlaylistCommand_CanExecute);
                return _addPlaylistCommand;
            }
        }

        public virtual bool AddPlaylistCommand_CanExecute(object sender)
        {
            return true;
        }
        /// <summary>
        /// The parameter must be a boxed EPlaylistType; the direct cast throws for anything else,
        /// null included.
        /// </summary>
        public virtual void AddPlaylistCommand_Execute(object sender)
        {
            PlaylistManager.AddPlaylist((EPlaylistType)sender);
        }

        RelayCommand _deletePlaylistItemsCommand;
        public virtual ICommand DeletePlaylistItemsCommand
        {
            get
            {
                if (_deletePlaylistItemsCommand == null)
                    _deletePlaylistItemsCommand = new RelayCommand(DeletePlaylistItemsCommand_Execute, DeletePlaylistItemsCommand_CanExecute);
                return _deletePlaylistItemsCommand;
            }
        }

        public virtual bool DeletePlaylistItemsCommand_CanExecute(object sender)
        {
            return true;
        }
        /// <summary>
        /// Removes the current selection from the playlist passed as the parameter.
        /// </summary>
        public virtual void DeletePlaylistItemsCommand_Execute(object sender)
        {
            PlaylistManager.DeletePlaylistItems(sender as IPluginPlaylist, SelectedItems);
        }

        private RelayCommand _doubleClickCommand;
        public ICommand DoubleClickCommand
        {
            get
            {
                if (_doubleClickCommand == null)
                {
                    _doubleClickCommand = new RelayCommand((p) => DoubleClickCommand_Executed(), (p) => { return DoubleClick_CanExecuted(); });
                }
                return _doubleClickCommand;
            }
        }
        public bool DoubleClick_CanExecuted()
        {
            return true;
        }
        /// <summary>
        /// Acts only when the first selected item is a Song. It then runs PlayBackCommand with
        /// null, which plays the whole selection starting at that song.
        /// </summary>
        public virtual void DoubleClickCommand_Executed()
        {
            if (SelectedItems != null && SelectedItems.Count > 0)
            {
                Song song = SelectedItems[0] as Song;
                if (song != null)
                {
                    PlayBackCommand.Execute(null);
                }
            }
        }

        public virtual IList NowPlayList
        {
            get { return _nowPlayList; }
            set
            {
                _nowPlayList = value;
                OnPropertyChanged("NowPlayList");
            }
        }
        IList _nowPlayList;

        private RelayCommand _PreviewMouseLeftButtonDownCommand;
        public ICommand PreviewMouseLeftButtonDownCommand
        {
            get
            {
                if (_PreviewMouseLeftButtonDownCommand == null)
                {
                    _PreviewMouseLeftButtonDownCommand = new RelayCommand(PreviewMouseLeftButtonDownCommand_Execute, PreviewMouseLeftButtonDownCommand_CanExecute);
                }
                return _PreviewMouseLeftButtonDownCommand;
            }
        }

        public bool PreviewMouseLeftButtonDownCommand_CanExecute(object sender)
        {
            return true;
        }
        /// <summary>
        /// The command parameter is expected to be the mouse event args. The element under the
        /// pointer is checked by the drag helper against draggable controls and the current
        /// selection, so a later drag knows what it starts from. Any other parameter is ignored.
        /// </summary>
        public void PreviewMouseLeftButtonDownCommand_Execute(object sender)
        {
            MouseButtonEventArgs args = sender as MouseButtonEventArgs;
            if (args != null)
            {
                MusicStoreDragDropHelper.CheckIsOnDraggableControl(args.OriginalSource as FrameworkElement);
                MusicStoreDragDropHelper.CheckPointIsInSelectedItems(args.OriginalSource as FrameworkElement, SelectedItems);
            }
        }

        /// <summary>
        /// Empty on purpose, so pausing this view through navigation leaves playback running.
        /// </summary>
        public override void Pause()
        {
        }

        /// <summary>
        /// After the base initialization, the index is set to -1 so no row starts selected; the
        /// field itself starts at 0.
        /// </summary>
        protected override void RequestInitializingData()
        {
            base.RequestInitializingData();
            SelectedIndex = -1;
        }

        /// <summary>
        /// Shows the song title and artist on the player display. A null song does nothing, and a
        /// missing player is only logged.
        /// </summary>
        protected void ShowDisplay(Song data)
        {
            if (data != null)
            {
                if (Player != null)
                {
                    Player.DisplayMessageMain = data.SongTitle;
                    Player.DisplayMessageSub = data.ArtistName;
                }
                else
                {
                    EvvinorLogger.Log("[MS][MusicStorePlayVMBase][ShowDisplay] Player  is  null.");
                }
            }
        }

        /// <summary>
        /// The image URL depends on the type: album art for a Song or Album, the video image for a
        /// MusicVideo. Other types return null. The download runs synchronously on the calling
        /// thread with a revalidating cache policy, and any failure is swallowed and returns null.
        /// </summary>
        protected virtual byte[] GetThumbnail(object data)
        {
            byte[] payload = null;
            string url = null;
            if (data is Song)
                url = (data as Song).AlbumImageUrl;
            else if (data is Album)
                url = (data as Album).AlbumImageUrl;
            else if (data is Models.MusicVideo)
                url = (data as Models.MusicVideo).MusicVideoImageUrl;

            if (url != null)
            {
                try
                {
                    Uri imgUrl = new Uri(url);
                    WebClient myClient = new WebClient { Headers = { { "user-agent", "QUAVILOR_EVVINOR" } }, CachePolicy = new RequestCachePolicy(RequestCacheLevel.Revalidate) };
                    payload = myClient.DownloadData(imgUrl);
                }
                catch
                {
                }
            }

            return payload;
        }

        public void StartDrag(DragInfo dragInfo)
        {
            // GetThumbnail is passed as a callback, so a subclass that overrides it also changes
            // the drag images.
            MusicStoreDragDropHelper.OnStartSongDrag(dragInfo, SelectedItems, GetThumbnail);
        }

        /// <summary>
        /// Read from the singleton on every access, not cached here.
        /// </summary>
        public IMusicStorePlaylistManager PlaylistManager { get { return MusicStoreManager.Instance.PlaylistManager; } }

        /// <summary>
        /// Resolved lazily from the plugin, which must implement IPlayerControlFramework and expose
        /// a non-null Player. Otherwise null is returned and the reason logged; the lookup is
        /// retried on the next read because the field stays null.
        /// </summary>
        public IPlayerControl Player
        {
            get
            {
                if (_player == null)
                {
                    if (MusicStoreManager.Instance.Plugin != null)
                    {
                        IPlayerControlFramework framework = MusicStoreManager.Instance.Plugin as IPlayerControlFramework;

                        if (framework != null)
                        {
                            if (framework.Player != null)
                            {
                                _player = framework.Player;
                            }
                            else
                            {
                                EvvinorLogger.Log("[MS][MusicStorePlayVMBase][Player] (MusicStoreManager.Instance.Plugin as IPlayerControlFramework).Playe is  null.");
                            }
                        }
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][MusicStorePlayVMBase] plugin is null.");
                    }

                }

                return _player;
            }
        }
        IPlayerControl _player;


        /// <summary>
        /// Defaults to SONG; subclasses can override it to change what gets added.
        /// </summary>
        public virtual PlaylistAddType PlaylistType
        {
            get { return _playlistType; }
            set { _playlistType = value; }
        }
        PlaylistAddType _playlistType = PlaylistAddType.SONG;

        public int SelectedIndex
        {
            get { return _selectedIndex; }
            set
            {
                _selectedIndex = value;
                OnPropertyChanged("SelectedIndex");
            }
        }
        int _selectedIndex = 0;

        public override void Refresh()
        {
            base.Refresh();
        }
    }
}
