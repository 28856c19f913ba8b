/*
 * Shows one page of album search results plus a side panel with the details and tracks of one
 * chosen album. The constructor, paging and refresh send SearchResultAlbum requests carrying
 * SearchStringModel and CurrentPageNumber. OnModelLoaded receives every reply and dispatches on
 * its request type to fill Albums, SearchedCount, SummarizedAlbumInfo or SongsInSummarizedAlbum.
 * Opening a summary sets CurrSelectedAlbum and requests two detail replies for it, and
 * next/previous move that selection through Albums and reload it. Closing the panel or pausing the
 * view clears the selection and the song list, and playback queues SongsInSummarizedAlbum, so it
 * plays from the album shown in the panel.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class SearchResultAlbumThumbnailVM : MusicStorePlayVMBase, IListPagingVM
    {
        #region constructor

        public SearchResultAlbumThumbnailVM(INavigationParam param) : base(param)
        {
            // `as` leaves SearchStringModel null when the navigation model is not a
            // SingleStringModel; this same value is reused by every later page and refresh
            // request.
            SearchStringModel = param.Model as SingleStringModel;

            // The first page is requested as the string "1", matching the CurrentPageNumber set
            // next, so paging and refresh carry on from that page.
            var requestParam = new DataRequestParam(DataRequestTypes.SearchResultAlbum, param.Model, "1");
            CurrentPageNumber = "1";
            // The second argument is the name of the loading flag tied to this request, taken from
            // an expression over IsAlbumListLoading rather than a literal.
            RequestData(requestParam, ReflectionUtility.GetPropertyName(() => IsAlbumListLoading));

            ViewName = Models.CommonResource.StringResource.MS_RES0289;
        }

        #region SummarizedAlbumInfo view command

        /// <summary>
        /// Each command is created on first access and cached in its field, so bindings get the
        /// same instance on every read.
        /// </summary>
        public ICommand NextSummarizedAlbumInfoCommand
        {
            get
            {
                return _nextSummarizedAlbumInfoCommand ?? (_nextSummarizedAlbumInfoCommand =
                    new RelayCommand((param) => OnMoveSummarizedAlbumInfoCommand(true)));
            }
        }

        public ICommand PreviousSummarizedAlbumInfoCommand
        {
            get
            {
                return _previousSummarizedAlbumInfoCommand ?? (_previousSummarizedAlbumInfoCommand =
                    new RelayCommand((param) => OnMoveSummarizedAlbumInfoCommand(false)));
            }
        }

        private void OnMoveSummarizedAlbumInfoCommand(bool isNext)
        {
            // Moves with wrap-around: with three albums, index 2 moves next to 0 and index 0 moves
            // previous to 2. The new album is then loaded into the panel like a fresh selection.
            int currIndex = Albums.IndexOf(CurrSelectedAlbum);

            if (isNext)
                currIndex = currIndex == Albums.Count - 1 ? 0 : currIndex + 1;
            else
                currIndex = currIndex == 0 ? Albums.Count - 1 : currIndex - 1;

            CurrSelectedAlbum = Albums[currIndex];
            LoadSummarizedAlbumInfo();
        }

        public ICommand CloseAlbumInfoCommand
        {
            get { return _closeAlbumInfoCommand ?? (_closeAlbumInfoCommand = new RelayCommand((param) => OnCloseAlbumInfoCommand(param))); }
        }

        private void OnCloseAlbumInfoCommand(object param)
        {
            UnloadSummarizedAlbumInfo();
        }

        /// <summary>
        /// Shared by the close command and Pause: hides the panel, drops the selection and empties
        /// the song list, so a later summary starts from an empty list.
        /// </summary>
        private void UnloadSummarizedAlbumInfo()
        {
            IsViewSummarizedInfo = false;
            CurrSelectedAlbum = null;
            SongsInSummarizedAlbum.Clear();
        }

        public ICommand SummarizedAlbumInfoCommand
        {
            get { return _summarizedAlbumInfoCommand ?? (_summarizedAlbumInfoCommand = new RelayCommand((param) => OnSummarizedAlbumInfoCommand(param))); }
        }

        private void OnSummarizedAlbumInfoCommand(object param)
        {
            IsViewSummarizedInfo = true;
            // The command parameter is expected to be the clicked Album; `as` yields null for
            // anything else.
            CurrSelectedAlbum = param as Album;
            LoadSummarizedAlbumInfo();
        }

        private void LoadSummarizedAlbumInfo()
        {
            // Clearing first matters because the song-list reply is appended in OnModelLoaded
            // rather than replacing the collection. Two separate requests follow: one for the
            // album's details, answered into SummarizedAlbumInfo, and one for its songs, tracked
            // by IsIncludeSongListLoading.
            SongsInSummarizedAlbum.Clear();
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailInfo, CurrSelectedAlbum));
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailIncludeSongList, CurrSelectedAlbum),
                ReflectionUtility.GetPropertyName(() => IsIncludeSongListLoading));
        }

        #endregion

        #endregion

        #region property

        public ICommand ListPagingChangedCommand
        {
            get
            {
                return _listPagingChangedCommand ??
                       (_listPagingChangedCommand = new RelayCommand((param) => OnListPagingChanged(param)));
            }
        }

        /// <summary>
        /// A string parameter becomes the new page number; anything else re-requests the current
        /// page. Albums is emptied before the request, so the old page is gone while the new one
        /// loads.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            if (param is string)
                CurrentPageNumber = param as string;

            Albums.Clear();
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultAlbum, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsAlbumListLoading));
        }

        private string _currentPageNumber;

        /// <summary>
        /// Kept as a string because it is passed straight into each DataRequestParam.
        /// </summary>
        public string CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                _currentPageNumber = value;                
                OnPropertyChanged("CurrentPageNumber");
            }
        }

        public override string ContentsType
        {
            get { return "private"; }
        }

        private bool _isAlbumListLoading;

        public bool IsAlbumListLoading
        {
            get { return _isAlbumListLoading; }
            set
            {
                _isAlbumListLoading = value;
                OnPropertyChanged("IsAlbumListLoading");
            }
        }

        private SingleStringModel _searchStringModel;

        public SingleStringModel SearchStringModel
        {
            get { return _searchStringModel; }
            set
            {
                _searchStringModel = value;
                OnPropertyChanged("SearchStringModel");
            }
        }

        private string _searchedCount;

        /// <summary>
        /// Filled from the AlbumList TotalCount of each search reply, so it reflects the count
        /// reported in the reply rather than Albums.Count.
        /// </summary>
        public string SearchedCount
        {
            get { return _searchedCount; }
            set
            {
                _searchedCount = value;
                OnPropertyChanged("SearchedCount"); 
            }
        }

        private ObservableCollection<Song> _songsInSummarizedAlbum;

        public ObservableCollection<Song> SongsInSummarizedAlbum
        {
            // Created once on first read and never replaced; callers clear and refill it, so
            // bindings stay attached to the same collection.
            get { return _songsInSummarizedAlbum ?? (_songsInSummarizedAlbum = new ObservableCollection<Song>()); }
        }

        private ObservableCollection<Album> _albums;

        public ObservableCollection<Album> Albums
        {
            get { return _albums ?? (_albums = new ObservableCollection<Album>()); }
        }

        private bool _isIncludeSongListLoading;

        public bool IsIncludeSongListLoading
        {
            get { return _isIncludeSongListLoading; }
            set
            {
                _isIncludeSongListLoading = value;
                OnPropertyChanged("IsIncludeSongListLoading");
            }
        }

        private Album _currSelectedAlbum;

        /// <summary>
        /// Album currently shown in the summary panel; set to null when the panel is closed.
        /// </summary>
        public Album CurrSelectedAlbum
        {
            get { return _currSelectedAlbum; }
            set
            {
                _currSelectedAlbum = value;
                OnPropertyChanged("CurrSelectedAlbum");
            }
        }

        private Album _summarizedAlbum;

        /// <summary>
        /// Detail reply for the selected album, kept apart from CurrSelectedAlbum, which holds the
        /// list entry that was requested.
        /// </summary>
        public Album SummarizedAlbumInfo
        {
            get { return _summarizedAlbum; }
            set
            {
                _summarizedAlbum = value;
                OnPropertyChanged("SummarizedAlbumInfo");
            }
        }

        private ICommand _nextSummarizedAlbumInfoCommand;
        private ICommand _previousSummarizedAlbumInfoCommand;
        private ICommand _closeAlbumInfoCommand;
        private ICommand _summarizedAlbumInfoCommand;
        private ICommand _listPagingChangedCommand;

        private bool _isViewSummarizedInfo;

        public bool IsViewSummarizedInfo
        {
            get { return _isViewSummarizedInfo; }
            set { _isViewSummarizedInfo = value; OnPropertyChanged("IsViewSummarizedInfo"); }
        }

        #endregion

        #region refresh

        /// <summary>
        /// After the base refresh, re-sends the request for the current page with the same search
        /// model. Albums is not cleared here; the reply handler clears it before refilling.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultAlbum, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsAlbumListLoading));
        }

        #endregion

        #region Pause

        /// <summary>
        /// Closing the summary on pause means the view resumes with no panel open and no song list
        /// left over.
        /// </summary>
        public override void Pause()
        {
            base.Pause();
            UnloadSummarizedAlbumInfo();
        }

        #endregion

        #region LoadModel

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);
            // An Error reply to any request marks the whole view as failed and skips the dispatch
            // below.
            if (args.Model is Error)
            {
                IsFailToLoadView = true;
                return;
            }

            // The request type comes back on the reply's DataRequestParam, which is how replies to
            // this view's several requests are told apart.
            DataRequestTypes requestType = (DataRequestTypes)args.DataRequestParam.DataRequestType;

            switch (requestType)
            {
                case DataRequestTypes.AlbumDetailInfo:
                    {
                        SummarizedAlbumInfo = args.Model as Album;
                    }
                    break;
                case DataRequestTypes.AlbumDetailIncludeSongList:
                    {
                        // Direct cast: a model of another type throws here instead of being
                        // skipped. Songs are appended to the list that LoadSummarizedAlbumInfo
                        // cleared.
                        SongList songList = (SongList)args.Model;
                        foreach (var song in songList.Songs)
                        {
                            SongsInSummarizedAlbum.Add(song);
                        }
                    }
                    break;

                case DataRequestTypes.SearchResultAlbum:
                    if (args != null)
                    {
                        if (args.Model is AlbumList)
                        {
                            AlbumList albumList = args.Model as AlbumList;

                            // Cleared again here so a refresh, which does not clear beforehand,
                            // replaces the page rather than appending to it.
                            Albums.Clear();

                            foreach (Album album in  albumList.Albums)
                            {
                                Albums.Add(album);                                
                            }

                            SearchedCount = (args.Model as AlbumList).TotalCount;

                        }
                        else
                        {
                            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] model is not Album list");
                        }
                    }
                    else
                    {
                        MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] args is null");
                    }


                    break;
                default:
                    break;
            }
        }

        #endregion

        #region Play

        /// <summary>
        /// A Song parameter starts playback of the panel's songs at that song; with no parameter,
        /// the first selected item is used as the start. Any other parameter does nothing.
        /// </summary>
        public override void PlayBackCommand_Execute(object param)
        {
            if (param is Song)
            {
                PlaylistManager.PlaybackItems(null, SongsInSummarizedAlbum, param as Song);
                return;
            }

            if (param == null && SelectedItems != null && SelectedItems.Count > 0)
            {
                PlaylistManager.PlaybackItems(null, SongsInSummarizedAlbum, SelectedItems[0] as Song);
                return;
            }
        }

        #endregion

    }

    /// <summary>
    /// Carries a single integer count in an event argument; LoadedCount is set by the constructor
    /// and stays writable.
    /// </summary>
    public sealed class ModelLoadedCountEventArgs : EventArgs
    {
        #region constructor

        public ModelLoadedCountEventArgs(int cnt)
        {
            LoadedCount = cnt;
        }

        #endregion

        #region property

        public int LoadedCount { get; set; }

        #endregion
    }
}
