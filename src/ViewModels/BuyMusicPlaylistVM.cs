/*
 * Shows a playlist of local song files, building its song list from the playlist manager's current
 * items merged with rows of a playlist table matched by file path. The constructor reads the
 * playlist from the navigation model, runs Init, then subscribes to the shared manager's
 * playlist-deleted event and the player's next, previous and specific-item events. Close removes
 * those handlers. Init reruns after a deletion, so the list, the selection and NowPlayList stay in
 * step. Selected songs can be dragged out as file paths with album-art thumbnails, sent to a
 * connected device one file at a time, played, or used as a search query.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows;
using System.Windows.Input;

using GongSolutions.Wpf.DragDrop;

using Evvinor.Interface.Device;
using Evvinor.Interface.Framework;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Multimedia.MediaPlay;
using Evvinor.Interface.Util;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.UI.Dialogs;


namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class BuyMusicPlaylistVM : MusicStorePlayVMBase, IDragSource, IDragInfoObject, Evvinor.Plugin.MusicStore.Interfaces.ISearchContents
    {
        #region IDraggable
        /// <summary>
        /// Stores this view model in the drag data under the IDragInfoObject type, so a drop target
        /// can read DragFrom and DragContentsType from it.
        /// </summary>
        private void SetDropSource(DataObject dobj)
        {
            dobj.SetData(typeof(IDragInfoObject), this);
        }

        /// <summary>
        /// Passes the selected items to the shared drag helper with three callbacks: one maps each
        /// item to its file path, GetThumbnail supplies album art, and SetDropSource attaches this
        /// object to the data.
        /// </summary>
        public void StartDrag(DragInfo dragInfo)
        {
            MusicStoreDragDropHelper.OnStartFileDrag(dragInfo, this.SelectedItems,
                obj =>
                {
                    // Non-Song items map to an empty string rather than null.
                    var song = obj as Song;
                    if (song != null)
                        return song.StreamingUrl;
                    return string.Empty;
                }, GetThumbnail, SetDropSource);
        }

        public DragFromType DragFrom
        {
            get { return DragFromType.Playlist; }
        }

        public EContentsType DragContentsType
        {
            get { return EContentsType.MUSIC; }
        }

        #endregion IDraggable
        public IPluginPlaylist Playlist { get; set; }

        /// <summary>
        /// The command is created on first access and then reused, so bindings always get the same
        /// instance.
        /// </summary>
        private RelayCommand _transferPlaylistItemsToDeviceCommand;
        public ICommand TransferPlaylistItemsToDeviceCommand
        {
            get
            {
                if (_transferPlaylistItemsToDeviceCommand == null)
                    _transferPlaylistItemsToDeviceCommand = new RelayCommand(TransferPlaylistItemsToDeviceCommand_Execute, TransferPlaylistItemsToDeviceCommand_CanExecute);

                return _transferPlaylistItemsToDeviceCommand;
            }
        }

        /// <summary>
        /// The command is enabled only while the manager reports at least one device, and a null
        /// device list counts as none.
        /// </summary>
        public bool TransferPlaylistItemsToDeviceCommand_CanExecute(object sender)
        {
            return (MusicStoreManager.Instance.DeviceList != null &&
                MusicStoreManager.Instance.DeviceList.Count > 0);
        }

        /// <summary>
        /// The target device must be the command parameter. Any other parameter, or a null
        /// selection, does nothing.
        /// </summary>
        public void TransferPlaylistItemsToDeviceCommand_Execute(object param)
        {
            var deviceWrapper = param as IDeviceConnectionInfo;
            if (deviceWrapper != null)
            {
                var deviceHelper = MusicStoreManager.Instance.Plugin.PluginHost.DeviceCenter.GetDeviceHelper(deviceWrapper.Parent);

                if (SelectedItems != null)
                {
                    string path;
                    // Each selected Song is checked and sent separately, so a missing file shows
                    // its own message without stopping the others. Non-Song items are skipped.
                    foreach (var item in SelectedItems)
                    {
                        if (item is Song)
                        {
                            path = (item as Song).StreamingUrl;
                            // The path must exist on the local disk. A missing file gets a message
                            // naming its path instead of a transfer.
                            if (!File.Exists(path))
                            {
                                EvvinorMessageBox.Show("전송 실패 :" + path);
                            }
                            else
                            {
                                // Each call sends one path, replaces an existing copy on the
                                // device and shows a dialog. If there is no helper for the device,
                                // the file is skipped without a message.
                                if (deviceHelper != null)
                                    deviceHelper.TransferToDevice(new TransferDeviceASyncParam(deviceWrapper, new string[] { path }, null),
                                       TransferDeviceASyncFlag.ReplaceExisting |
                                       TransferDeviceASyncFlag.AutoFix |
                                       TransferDeviceASyncFlag.ShowDialog);
                            }
                        }
                    }
                }
            }
        }

        private string _title;
        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged("Title");
            }
        }
        /// <summary>
        /// The collection is created on first read. Init refills this same instance with Clear and
        /// Add, which ObservableCollection reports to bindings, whereas assigning through the
        /// setter raises no change notification.
        /// </summary>
        public ObservableCollection<Song> SongList
        {
            get
            {
                if (_songList == null)
                    _songList = new ObservableCollection<Song>();
                return _songList;
            }
            set
            {
                _songList = value;
            }
        }
        private ObservableCollection<Song> _songList;

        /// <summary>
        /// Working copy built by Init. Its Songs list is the source that SongList is filled from.
        /// </summary>
        public SongList TempSongList { get; set; }

        /// <summary>
        /// Deletion is blocked while any selected song is playing. A null selection disables it, an
        /// empty one enables it, and null entries are ignored.
        /// </summary>
        public override bool DeletePlaylistItemsCommand_CanExecute(object sender)
        {
            if (SelectedItems != null)
            {
                foreach (var item in SelectedItems)
                {
                    if (item != null)
                    {
                        if (((Song)item).PlayState == PlayStates.PLAYING)
                            return false;
                    }
                }
                return true;
            }

            return false;
        }

        /// <summary>
        /// Deletes through the base class with this playlist as the target, then rebuilds the list
        /// so removed songs disappear and positions are recounted.
        /// </summary>
        public override void DeletePlaylistItemsCommand_Execute(object sender)
        {
            base.DeletePlaylistItemsCommand_Execute(Playlist);

            Init();
        }

        /// <summary>
        /// A Song parameter starts playback from that song; otherwise the first selected item is
        /// used, and with nothing selected nothing plays. The current NowPlayList is passed as the
        /// queue.
        /// </summary>
        public override void PlayBackCommand_Execute(object sender)
        {
            if (sender is Song)
            {
                PlaylistManager.PlaybackItems(Playlist, NowPlayList, sender as Song);
            }
            else
            {
                if (SelectedItems != null && SelectedItems.Count > 0)
                    PlaylistManager.PlaybackItems(Playlist, NowPlayList, SelectedItems[0] as Song);
            }
        }

        public override bool IsOnce
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Unsubscribes the four handlers added in the constructor, so the shared manager stops
        /// calling into, and holding, a closed view model.
        /// </summary>
        public override void Close()
        {
            base.Close();

            MusicStoreManager.Instance.PlaylistManager.PlaylistDeletedCompleted -= PlaylistManager_PlaylistDeletedCompleted;
            MusicStoreManager.Instance.PlaylistManager.Player.PrevItemPlayed -= Player_PrevItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.NextItemPlayed -= Player_NextItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.SpecificItemPlayed -= Player_SpecificItemPlayed;
        }
        #region Functions

        /// <summary>
        /// Formats a duration in seconds as mm:ss and adds an hh: part only when there is at least
        /// one whole hour: 185 gives "03:05" and 3725 gives "01:02:05". Any exception yields an
        /// empty string.
        /// </summary>
        private string GetPlayingTime(long time)
        {
            string songPlayTime = string.Empty;

            try
            {
                TimeSpan playTime = TimeSpan.FromSeconds(time);
                // Only the hours component is read, so durations of a day or more lose the days.
                if (playTime.Hours > 0)
                {
                    songPlayTime = string.Format("{0}:{1}:{2}",
                        playTime.Hours.ToString("00"),
                        playTime.Minutes.ToString("00"),
                        playTime.Seconds.ToString("00"));
                }
                else
                {
                    songPlayTime = string.Format("{0}:{1}",
                        playTime.Minutes.ToString("00"),
                        playTime.Seconds.ToString("00"));
                }
            }
            catch
            { }
            return songPlayTime;
        }

        /// <summary>
        /// A value counts as expired unless it parses as boolean false: "False" gives false, "True"
        /// gives true, and empty or other text gives true.
        /// </summary>
        private bool GetLicenseExpired(string stExpired)
        {
            bool blExpired;

            return !bool.TryParse(stExpired, out blExpired) || blExpired;
        }

        /// <summary>
        /// Builds one Song per table row. The table must have the columns read here, with
        /// PlayLength and DRMProperty stored as 64-bit integers, or the casts throw.
        /// </summary>
        private List<Song> GetPurchasedItems(DataTable items)
        {
            int i = 0;
            List<Song> songs = new List<Song>();
            Song song;
            foreach (DataRow item in items.Rows)
            {
                // The counter rises before the null check, so SongSeq is the 1-based row position
                // even when an earlier row is skipped.
                i++;

                if (item != null)
                {
                    song = new Song
                    {
                        SongSeq = i.ToString(),
                        SongTitle = (string)item["Title"],
                        AlbumTitle = (string)item["Album"],
                        ArtistName = (string)item["Artist"],
                        StreamingUrl = (string)item["FilePath"],
                        SongPlayTime = GetPlayingTime((Int64)item["PlayLength"]),
                        ValuationPoint = (item["Rating"]).ToString(),
                        ExtraTagInfo = item["AlbumArt"],
                        IsDrm = !((int)(Int64)item["DRMProperty"] == 0),
                        IsLicenseExpired = GetLicenseExpired((item["IsLicenseExpired"]).ToString()),
                    };

                    songs.Add(song);
                }
            }

            return songs;
        }

        /// <summary>
        /// Playlist must already be set, because its name and type are read first.
        /// </summary>
        private void Init()
        {
            Title = Playlist.Name;
            this.ViewName = this.Title;

            // Items the manager already holds for this playlist are used when present. Otherwise
            // every row of the table becomes a new song.
            IList playlistItems = PlaylistManager.CheckCurrentPlaylistItems(Playlist);

            TempSongList = new SongList();
            // The cast requires the returned list to be a List<Song>.
            if (playlistItems != null)
                TempSongList.Songs = (List<Song>)playlistItems;

            int count = 0;
            // The table is fetched with a null name, and its rows are matched to songs by file
            // path.
            DataTable dt = PlaylistManager.GetPlaylistItemsTable(null, Playlist.PlaylistType);

            if (TempSongList != null)
            {
                if (TempSongList.Songs != null)
                {
                    foreach (var item in TempSongList.Songs)
                    {
                        // count is the song's 1-based position in the list and becomes its new
                        // SongSeq.
                        count++;

                        foreach (DataRow row in dt.Rows)
                        {
                            if (row != null)
                            {
                                // The first row whose FilePath equals the song's path overwrites
                                // its display fields. Songs with no matching row keep their
                                // current values.
                                if (item.StreamingUrl.Equals((string)row["FilePath"]))
                                {
                                    item.SongSeq = count.ToString();
                                    item.SongTitle = (string)row["Title"];
                                    item.AlbumTitle = (string)row["Album"];
                                    item.ArtistName = (string)row["Artist"];
                                    item.StreamingUrl = (string)row["FilePath"];
                                    item.SongPlayTime = GetPlayingTime((Int64)row["PlayLength"]);
                                    item.ValuationPoint = (row["Rating"]).ToString();
                                    item.ExtraTagInfo = (row["AlbumArt"]);
                                    item.IsDrm = !((int)(Int64)row["DRMProperty"] == 0);
                                    item.IsLicenseExpired = GetLicenseExpired((row["IsLicenseExpired"]).ToString());
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    TempSongList.Songs = GetPurchasedItems(dt);
                }

                this.SongList.Clear();
                {
                    int index = 0;
                    int nowPlayIndex = -1;
                    foreach (var item in TempSongList.Songs)
                    {
                        // Songs whose file is missing are flagged, and the check is repeated on
                        // every Init.
                        item.IsLinkError = !File.Exists(item.StreamingUrl);

                        SongList.Add(item);

                        // If several songs report PLAYING, the last one wins. If none does,
                        // SelectedIndex becomes -1.
                        if (item.PlayState == PlayStates.PLAYING)
                        {
                            nowPlayIndex = index;
                        }
                        index++;
                    }
                    this.SelectedIndex = nowPlayIndex;
                    // NowPlayList points at the same collection, so playback started from this
                    // view queues exactly what is shown.
                    this.NowPlayList = SongList;
                }
            }
        }
        #endregion

        #region EventHandlers
        void Player_SpecificItemPlayed(IPlayListControl arg1, int arg2, string arg3)
        {
        }

        /// <summary>
        /// Moves the highlighted row to the song the player switched to. This happens only when the
        /// player uses the music store provider and this view's playlist is the manager's current
        /// one, compared by reference.
        /// </summary>
        void Player_NextItemPlayed(IPlayListControl arg1, string arg2)
        {
            if (arg1.PlayListProvider is MusicStorePlayListProvider && Playlist == MusicStoreManager.Instance.PlaylistManager.CurrentPlaylist)
            {
                SelectedIndex = arg1.PlayListProvider.CurrentIndex;
            }
        }

        void Player_PrevItemPlayed(IPlayListControl arg1, string arg2)
        {
            if (arg1.PlayListProvider is MusicStorePlayListProvider && Playlist == MusicStoreManager.Instance.PlaylistManager.CurrentPlaylist)
            {
                SelectedIndex = arg1.PlayListProvider.CurrentIndex;
            }
        }

        /// <summary>
        /// Navigates back when this view's own playlist is deleted.
        /// </summary>
        void PlaylistManager_PlaylistDeletedCompleted(object sender, PlaylistEventArgs args)
        {
            if (args.Playlist == Playlist)
            {
                MusicStoreManager.Instance.NavigateBack();
            }
        }
        #endregion

        /// <summary>
        /// Takes the playlist from a PlayListModel navigation model, builds the list, then
        /// subscribes to the manager and player events that Close releases.
        /// </summary>
        public BuyMusicPlaylistVM(INavigationParam param)
            : base(param)
        {
            var playlistModel = param.Model as PlayListModel;
            if (playlistModel != null)
            {
                Playlist = playlistModel.Playlist;
            }

            Init();

            MusicStoreManager.Instance.PlaylistManager.PlaylistDeletedCompleted += PlaylistManager_PlaylistDeletedCompleted;
            MusicStoreManager.Instance.PlaylistManager.Player.PrevItemPlayed += Player_PrevItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.NextItemPlayed += Player_NextItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.SpecificItemPlayed += Player_SpecificItemPlayed;
        }

        /// <summary>
        /// Album art comes from ExtraTagInfo, which Init and GetPurchasedItems fill from the
        /// AlbumArt column. Anything that is not a byte array gives no thumbnail.
        /// </summary>
        protected override byte[] GetThumbnail(object data)
        {
            var song = data as Song;
            if (song != null)
            {
                return song.ExtraTagInfo as byte[];
            }

            return null;
        }


        private ICommand _searchContentsCommand;

        public ICommand SearchContentsCommand
        {
            get
            {
                if (_searchContentsCommand == null)
                {
                    _searchContentsCommand = new RelayCommand((param) => OnSearchContents(param));
                }

                return _searchContentsCommand;
            }
        }

        /// <summary>
        /// Navigates to the search results view with the song title as the query. Other parameters
        /// are ignored.
        /// </summary>
        public void OnSearchContents(object param)
        {
            if (param is Song)
            {
                Song song = param as Song;
                MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.SearchResultView, new SingleStringModel(song.SongTitle)));
            }
        }
    }
}
