/*
 * Shows a streaming playlist whose songs are identified by ids and filled in by a data request.
 * Init collects the song ids, either from the manager's current items or from the playlist's
 * table, joins them with underscores and sends one StreamingPlaylistSongsInfo request.
 * OnModelLoaded receives the answer, and SetSongsDataModel merges it into the working list before
 * refilling SongList, the selection and NowPlayList. The constructor subscribes to playlist update
 * and delete events and to player events before its first Init, and every playlist update reruns
 * Init. Close unsubscribes all five handlers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows;

using Evvinor.Interface.Device;
using Evvinor.Interface.Framework;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Multimedia.MediaPlay;
using Evvinor.Interface.Util;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.UI.Dialogs;


namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class StreamingPlaylistVM : MusicStorePlayVMBase
    {
        /// <summary>
        /// Backing field for IsSongListLoading. Init passes this property's name along with the
        /// song-info request.
        /// </summary>
        private bool _isSongListLoading = false;

        public bool IsSongListLoading
        {
            get { return _isSongListLoading; }
            set
            {
                _isSongListLoading = value;
                OnPropertyChanged("IsSongListLoading");
            }
        }

        public IPluginPlaylist Playlist { get; set; }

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
        /// Deletion is blocked while any selected song is playing. A null selection disables it,
        /// and an empty one enables it.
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
        /// Deletes through the base class with this playlist as the target, then reruns Init, which
        /// sends a new song-info request.
        /// </summary>
        public override void DeletePlaylistItemsCommand_Execute(object sender)
        {
            base.DeletePlaylistItemsCommand_Execute(Playlist);

            Init();
        }

        /// <summary>
        /// Always enabled. Execute does nothing when there is neither a Song parameter nor a
        /// selection.
        /// </summary>
        public override bool PlayBackCommand_CanExecute(object sender)
        {
            return true;
        }

        /// <summary>
        /// A Song parameter plays from that song; otherwise the first selected item is played.
        /// NowPlayList is passed as the queue.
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

        public SongList TempSongList { get; set; }

        /// <summary>
        /// Takes the playlist from a PlayListModel navigation model and logs a message when the
        /// parameter or its model is missing. Handlers are attached before Init runs.
        /// </summary>
        public StreamingPlaylistVM(INavigationParam param)
            : base(param)
        {
            if (param != null)
            {
                if (param.Model is PlayListModel)
                {
                    var playlistModel = param.Model as PlayListModel;
                    if (playlistModel != null)
                    {
                        Playlist = playlistModel.Playlist;
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][StreamingPlaylistVM][StreamingPlaylistVM] PlayListModel is null.");
                    }
                }
                else
                {
                    EvvinorLogger.Log("[MS][StreamingPlaylistVM][StreamingPlaylistVM] param.Model is null.");
                }
            }
            else
            {
                EvvinorLogger.Log("[MS][StreamingPlaylistVM][StreamingPlaylistVM] param is null.");
            }

            MusicStoreManager.Instance.PlaylistManager.PlaylistUpdate += PlaylistManager_PlaylistUpdate;
            MusicStoreManager.Instance.PlaylistManager.PlaylistDeletedCompleted += PlaylistManager_PlaylistDeletedCompleted;
            MusicStoreManager.Instance.PlaylistManager.Player.PrevItemPlayed += Player_PrevItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.NextItemPlayed += Player_NextItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.SpecificItemPlayed += Player_SpecificItemPlayed;
            Init();
        }

        #region Functions

        /// <summary>
        /// Playlist must already be set, because its name and type are read first.
        /// </summary>
        private void Init()
        {
            Title = Playlist.Name;
            this.ViewName = this.Title;

            IList playlistItems = PlaylistManager.CheckCurrentPlaylistItems(Playlist);
            TempSongList = new SongList();
            // Starts as null so that the no-ids case can be detected later. Each id is appended
            // with a trailing underscore.
            string uids = null;

            if (playlistItems != null)
            {
                // Cached items must be a List<Song>. They become the working list that the loaded
                // details are merged into.
                TempSongList.Songs = (List<Song>)playlistItems;

                foreach (Song item in playlistItems)
                {
                    uids += item.SongUid + "_";
                }
            }
            else
            {
                // Without cached items, only the ids are taken from the table rows.
                // TempSongList.Songs stays unset, so SetSongsDataModel later adopts the returned
                // songs as the whole list.
                var tbl = PlaylistManager.GetPlaylistItemsTable(Playlist.Name, Playlist.PlaylistType);
                foreach (DataRow item in tbl.Rows)
                {
                    if (item != null)
                    {
                        uids += item["SongUid"].ToString() + "_";
                    }
                }
            }

            if (uids != null && uids.Length > 0)
            {
                // Drops the final underscore: ids a, b and c build "a_b_c_", which is sent as
                // "a_b_c".
                uids = uids.Substring(0, uids.Length - 1);

                SingleStringModel strModel = new SingleStringModel(uids);

                // One request carries all the ids. Its answer arrives later through OnModelLoaded,
                // so SongList is refilled then, not here.
                RequestData(new DataRequestParam(DataRequestTypes.StreamingPlaylistSongsInfo, strModel),
                    ReflectionUtility.GetPropertyName(() => IsSongListLoading));
            }
            else
            {
                // With no ids the list is emptied at once and no request is made.
                this.SongList.Clear();
            }
        }
        #endregion

        #region EventHandlers
        void Player_SpecificItemPlayed(IPlayListControl arg1, int arg2, string arg3)
        {
        }

        /// <summary>
        /// Moves the selection to the player's current index, but only when the player uses the
        /// music store provider and this view's playlist is the manager's current one by reference.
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
        #endregion

        #region DataRequest result handlers

        /// <summary>
        /// Lets the base class handle the result first, then routes StreamingPlaylistSongsInfo
        /// results to SetSongsDataModel. Other request types get no further handling here.
        /// </summary>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            var dataRequestType = (DataRequestTypes)args.DataRequestParam.DataRequestType;
            switch (dataRequestType)
            {
                case DataRequestTypes.StreamingPlaylistSongsInfo:
                    SetSongsDataModel(args.Model as SongList);
                    break;
            }
        }

        /// <summary>
        /// A missing or non-SongList result is ignored, and the shown list stays as it was.
        /// </summary>
        private void SetSongsDataModel(SongList songList)
        {
            if (songList == null) return;

            if (TempSongList != null)
            {
                if (TempSongList.Songs != null)
                {
                    // Cached songs keep their own objects and order. Each one takes the fields of
                    // the first returned song with the same SongUid, and unmatched songs stay
                    // unchanged.
                    foreach (Song item in TempSongList.Songs)
                    {
                        foreach (Song song in songList.Songs)
                        {
                            if (item.SongUid.Equals(song.SongUid))
                            {
                                item.SongSeq = song.SongSeq;
                                item.SongTitle = song.SongTitle;
                                item.ArtistName = song.ArtistName;
                                item.AlbumTitle = song.AlbumTitle;
                                item.IsLyric = song.IsLyric;
                                item.IsDrm = song.IsDrm;
                                item.LyricUrl = song.LyricUrl;
                                item.SongSellingPrice = song.SongSellingPrice;
                                item.SongNormalPrice = song.SongNormalPrice;
                                item.SongPlayTime = song.SongPlayTime;
                                item.SongGenre = song.SongGenre;
                                item.SongRank = song.SongRank;
                                item.StreamingUrl = song.StreamingUrl;
                                item.Under19Yn = song.Under19Yn;
                                item.ValuationPoint = song.ValuationPoint;
                                item.AlbumImageUrl = song.AlbumImageUrl;
                                item.AlbumUid = song.AlbumUid;
                                item.AodStreamingPossible = song.AodStreamingPossible;
                                item.ArtistUid = song.ArtistUid;
                                item.DownloadPossible = song.DownloadPossible;
                                item.HumanRoleName = song.HumanRoleName;
                                item.IsExistMusicVideo = song.IsExistMusicVideo;
                                item.MusicVideoUid = song.MusicVideoUid;
                                item.OrderDate = song.OrderDate;
                                item.SongImageUrl = song.SongImageUrl;

                                break;
                            }
                        }
                    }
                }
                else
                {
                    // With no cached list, the returned songs are used directly, in the order
                    // received.
                    TempSongList.Songs = songList.Songs;
                }

                // The collection is refilled in place. The last song reporting PLAYING sets the
                // selection, or -1 if there is none.
                this.SongList.Clear();
                {
                    int index = 0;
                    int nowPlayIndex = -1;
                    foreach (var item in TempSongList.Songs)
                    {
                        SongList.Add(item);

                        if (item.PlayState == PlayStates.PLAYING)
                        {
                            nowPlayIndex = index;
                        }
                        index++;
                    }
                    this.SelectedIndex = nowPlayIndex;
                    // NowPlayList shares this collection, so playback queues exactly what is
                    // shown.
                    this.NowPlayList = SongList;
                }
            }
        }
        #endregion

        #region EventHandler

        /// <summary>
        /// Navigates back when this view's own playlist has been deleted.
        /// </summary>
        private void PlaylistManager_PlaylistDeletedCompleted(object sender, PlaylistEventArgs args)
        {
            if (args.Playlist == Playlist)
            {
                MusicStoreManager.Instance.NavigateBack();
            }
        }

        /// <summary>
        /// Any playlist update reruns Init, which sends a fresh request for this playlist's songs.
        /// </summary>
        private void PlaylistManager_PlaylistUpdate(object sender, EventArgs args)
        {
            Init();
        }

        /// <summary>
        /// Removes the five handlers added in the constructor, so the shared manager stops calling
        /// into a closed view.
        /// </summary>
        public override void Close()
        {
            base.Close();

            MusicStoreManager.Instance.PlaylistManager.PlaylistUpdate -= PlaylistManager_PlaylistUpdate;
            MusicStoreManager.Instance.PlaylistManager.PlaylistDeletedCompleted -= PlaylistManager_PlaylistDeletedCompleted;
            MusicStoreManager.Instance.PlaylistManager.Player.PrevItemPlayed -= Player_PrevItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.NextItemPlayed -= Player_NextItemPlayed;
            MusicStoreManager.Instance.PlaylistManager.Player.SpecificItemPlayed -= Player_SpecificItemPlayed;
        }
        #endregion
    }
}
