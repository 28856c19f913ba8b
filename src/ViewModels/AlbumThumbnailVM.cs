/*
 * Backs a paged, sortable thumbnail view that shows either an album list or a song list for a
 * store category, plus an overlay that summarizes one album with its tracks. The constructor maps
 * the incoming request type to a pair of album and song request types, a title and an initial
 * mode, then requests the first page. Paging, sorting and RefreshView send a new request for the
 * current mode. Results come back through OnModelLoaded, which fills Albums or Songs by the
 * result's type, or routes album detail replies to the overlay when they match CurrSelectedAlbum.
 * Switching tabs navigates to a new view instead of changing mode in place, and playback uses the
 * song list or the overlay's tracks depending on how the view was opened.
 */
using System;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.Plugin.StoreLib.WebData;
using System.Collections.ObjectModel;
using System.Linq;
using System.Diagnostics.Contracts;
using System.Windows.Media.Animation;
using GongSolutions.Wpf.DragDrop;
using System.Windows;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Acts as its own drop target and as the paging and sorting target of its view; all list data
    /// enters through the OnModelLoaded override.
    /// </summary>
    public class AlbumThumbnailVM : MusicStorePlayVMBase, IListPagingVM, IDropTarget, IListSortingVM
    {
        private RelayCommand _albumLayerLoadedCommand;
        /// <summary>
        /// Set only when the navigation parameter carries a model. It is passed unchanged with
        /// every list request and to NavigateView on tab switches, so the sibling view queries the
        /// same context.
        /// </summary>
        private IContentsStoreModel CurrentModel { get; set; }
        private ICommand _listPagingChangedCommand;
        private ICommand _selectTabCommand;
        private ICommand _nextSummarizedAlbumInfoCommand;
        private ICommand _previousSummarizedAlbumInfoCommand;
        private ICommand _closeAlbumInfoCommand;
        private ICommand _summarizedAlbumInfoCommand;
        private string _currentPageNumber;
        private bool _isSongOrAlbumLoading;
        private bool _isIncludeSongListLoading;
        private Album _currSelectedAlbum;
        private Album _summarizedAlbum;
        private bool _isViewSummarizedInfo;
        /// <summary>
        /// _requestAlbumType and _requestSongType hold one album/song pair chosen in the
        /// constructor; RefreshView picks one of them by IsSelectedSongs, and OnSelectTab navigates
        /// with the other.
        /// </summary>
        private DataRequestTypes _requestAlbumType;
        private DataRequestTypes _requestSongType;
        private string _viewTitle;
        /// <summary>
        /// Starts true, but the constructor sets it to false before choosing the mode, so only the
        /// song-list request types leave it true.
        /// </summary>
        private bool _isSelectedSongs = true;
        private ObservableCollection<Album> _albums;
        private ObservableCollection<Song> _songs;
        private ObservableCollection<Song> _songsInSummarizedAlbum;
        private SongList _listsongs;
        /// <summary>
        /// Holds the total as the string reported by the last AlbumList or SongList result.
        /// </summary>
        private string _listTotalCount = "0";
        private TailParam _selectedSortInfo;
        private TailParamList _sortingList;
        

        public AlbumThumbnailVM(INavigationParam param)
            : base(param)
        {
            // Without a request type nothing else is initialized: no page, sort, request or title
            // is set.
            if (param.DataRequestType == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[AlbumThumbnailVM] param is null");
                return;
            }

            // Both flags start in album mode here; only the song-list cases of the switch below
            // turn them on.
            CurrentPageNumber = "1";
            IsSelectedSongs = false;
            IsSelectedSongTab = false;

            // The first entry of the album sort setting becomes the initial sort, but only when
            // the setting has entries; otherwise SelectedSortInfo stays null and requests carry a
            // null TailModel.
            SortingList = CommonResource.StoreSetting.AlbumSortSetting;
            if (SortingList.HasTailParam)
            {
                SelectedSortInfo = SortingList.TailParams.First();
            }

            if (param.Model != null)
                CurrentModel = param.Model;

            // The first page is requested with the incoming type directly, before the switch fills
            // _requestAlbumType and _requestSongType, so this request does not depend on them.
            RequestData(new DataRequestParam(
                (DataRequestTypes)param.DataRequestType, CurrentModel, CurrentPageNumber) { TailModel = SelectedSortInfo },
                ReflectionUtility.GetPropertyName(() => IsSongOrAlbumLoading));

            // The title uses the sub-category name unless it is empty or "all", in which case the
            // parent category name is used. If SubCategoryName is null, Equals throws a
            // NullReferenceException and the catch also falls back to CategoryName.
            string CategoryName = string.Empty;
            try
            {
                CategoryName = CommonResource.CurrentCategory.SubCategoryName;            
                if (CommonResource.CurrentCategory.SubCategoryName.Equals("") || CommonResource.CurrentCategory.SubCategoryName.Equals("all"))
                    CategoryName = CommonResource.CurrentCategory.CategoryName;
            }
            catch
            {
                CategoryName = CommonResource.CurrentCategory.CategoryName;
            }            

            // Each case maps the incoming type to its album/song pair, so a view opened from a
            // song type knows which album type its other tab leads to, and the reverse. For
            // example, GenreHotSongList yields the pair GenreHotAlbumList and GenreHotSongList,
            // turns on song mode and formats its title with CategoryName.
            switch ((DataRequestTypes)param.DataRequestType)
            {
                case DataRequestTypes.MainNewAlbumList:		// 신보	- Main
                    _requestAlbumType = DataRequestTypes.MainNewAlbumList;
                    _requestSongType = DataRequestTypes.MainNewSongList;
                    ViewTitle = CommonResource.StringResource.MS_RES0275;
                    ViewName = CommonResource.StringResource.MS_RES0059;
                    break;
                case DataRequestTypes.MainHotAlbumList:     // 인기앨범 - Main
                    _requestAlbumType = DataRequestTypes.MainHotAlbumList;
                    _requestSongType = DataRequestTypes.MainHotSongList;
                    ViewTitle = CommonResource.StringResource.MS_RES0276;
                    ViewName = CommonResource.StringResource.MS_RES0060;
                    break;
                case DataRequestTypes.GenreMainHotAlbumList:	// 장르별 인기앨범 - Main
                    _requestAlbumType = DataRequestTypes.GenreMainHotAlbumList;
                    _requestSongType = DataRequestTypes.GenreMainHotSongList;
                    ViewTitle = CommonResource.StringResource.MS_RES0276;
                    ViewName = CommonResource.StringResource.MS_RES0276;
                    break;
                case DataRequestTypes.GenreMainNewAlbumList:	//장르별 신보 - Main
                    _requestAlbumType = DataRequestTypes.GenreMainNewAlbumList;
                    _requestSongType = DataRequestTypes.GenreMainNewSongList;
                    ViewTitle = CommonResource.StringResource.MS_RES0275;
                    ViewName = CommonResource.StringResource.MS_RES0275;
                    break;
                case DataRequestTypes.GenreHotAlbumList:		//장르별 인기앨범 - Detail
                    _requestAlbumType = DataRequestTypes.GenreHotAlbumList;
                    _requestSongType = DataRequestTypes.GenreHotSongList;
                    ViewTitle = string.Format(CommonResource.StringResource.MS_RES0277, CategoryName);
                    ViewName = string.Format(CommonResource.StringResource.MS_RES0060);
                    break;
                case DataRequestTypes.GenreNewAlbumList:		//장르별 신보 - Detail
                    _requestAlbumType = DataRequestTypes.GenreNewAlbumList;
                    _requestSongType = DataRequestTypes.GenreNewSongList;
                    ViewTitle = string.Format(CommonResource.StringResource.MS_RES0278, CategoryName);
                    ViewName = string.Format(CommonResource.StringResource.MS_RES0059);
                    break;
                case DataRequestTypes.MainTopChartAlbumList:	//톱차트 Album
                    _requestAlbumType = DataRequestTypes.MainTopChartAlbumList;
                    _requestSongType = DataRequestTypes.MainTopChartSongList;
                    ViewTitle = CommonResource.StringResource.MS_RES0279;
                    ViewName = CommonResource.StringResource.MS_RES0279;
                    break;

                // From here on the cases are song-list types. They reuse the same pairs as the
                // album cases above and also switch both mode flags to songs.
                case DataRequestTypes.MainNewSongList:		// 신보 수록곡
                    _requestAlbumType = DataRequestTypes.MainNewAlbumList;
                    _requestSongType = DataRequestTypes.MainNewSongList;
                    IsSelectedSongs = true;
                    IsSelectedSongTab = true;
                    ViewTitle = string.Format(CommonResource.StringResource.MS_RES0280, CategoryName);
                    ViewName = CommonResource.StringResource.MS_RES0280;
                    break;
                case DataRequestTypes.MainHotSongList:		// 인기앨범 수록곡
                    _requestAlbumType = DataRequestTypes.MainHotAlbumList;
                    _requestSongType = DataRequestTypes.MainHotSongList;
                    IsSelectedSongs = true;
                    IsSelectedSongTab = true;
                    ViewTitle = string.Format(CommonResource.StringResource.MS_RES0283, CategoryName);
                    ViewName = CommonResource.StringResource.MS_RES0282;
                    break;
                case DataRequestTypes.GenreMainHotSongList:		// 장르별 인기앨범 수록곡
                    _requestAlbumType = DataRequestTypes.GenreMainHotAlbumList;
                    _requestSongType = DataRequestTypes.GenreMainHotSongList;
                    ViewTitle = CommonResource.StringResource.MS_RES0282;
                    ViewName = CommonResource.StringResource.MS_RES0282;
                    IsSelectedSongs = true;
                    IsSelectedSongTab = true;
                    break;
                case DataRequestTypes.GenreMainNewSongList:		// 장르별 신보 수록곡	
                    _requestAlbumType = DataRequestTypes.GenreMainNewAlbumList;
                    _requestSongType = DataRequestTypes.GenreMainNewSongList;
                    ViewTitle = CommonResource.StringResource.MS_RES0280;
                    ViewName = CommonResource.StringResource.MS_RES0280;
                    IsSelectedSongs = true;
                    IsSelectedSongTab = true;
                    break;
                case DataRequestTypes.GenreHotSongList:			// 장르별 인기앨범 수록곡
                    _requestAlbumType = DataRequestTypes.GenreHotAlbumList;
                    _requestSongType = DataRequestTypes.GenreHotSongList;
                    ViewTitle = string.Format(CommonResource.StringResource.MS_RES0283, CategoryName);
                    ViewName = string.Format(CommonResource.StringResource.MS_RES0282);
                    IsSelectedSongs = true;
                    IsSelectedSongTab = true;
                    break;
                case DataRequestTypes.GenreNewSongList:         // 장르별 신보 수록곡
                    _requestAlbumType = DataRequestTypes.GenreNewAlbumList;
                    _requestSongType = DataRequestTypes.GenreNewSongList;
                    ViewTitle = string.Format(CommonResource.StringResource.MS_RES0281, CategoryName);
                    ViewName = string.Format(CommonResource.StringResource.MS_RES0280);
                    IsSelectedSongs = true;
                    IsSelectedSongTab = true;
                    break;
                case DataRequestTypes.MainTopChartSongList:		//톱차트 수록곡
                    _requestAlbumType = DataRequestTypes.MainTopChartAlbumList;
                    _requestSongType = DataRequestTypes.MainTopChartSongList;
                    IsSelectedSongs = true;
                    IsSelectedSongTab = true;
                    ViewTitle = ViewName = CommonResource.StringResource.MS_RES0284;
                    ViewName = ViewName = CommonResource.StringResource.MS_RES0284;
                    break;
                // An unknown type is only logged. The request pair keeps its default values, and
                // later refreshes and tab switches use those values.
                default:
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[AlbumThumbnailVM] type is wrong");
                    break;
            }
        }
        
        /// <summary>
        /// Created once on first read; its can-execute check returns true unconditionally.
        /// </summary>
        public ICommand AlbumLayerLoadedCommand
        {
            get
            {
                if (_albumLayerLoadedCommand == null)
                {
                    _albumLayerLoadedCommand = new RelayCommand(AlbumLayerLoadedCommand_Execute, canexecute =>
                    {                        
                        return true;
                    });
                }
                return _albumLayerLoadedCommand;
            }
        }

        public void AlbumLayerLoadedCommand_Execute(object sender)
        {

        }

        /// <summary>
        /// Created lazily like the other commands; it forwards the pager's parameter to
        /// OnListPagingChanged.
        /// </summary>
        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (_listPagingChangedCommand == null)
                {
                    _listPagingChangedCommand = new RelayCommand(param =>
                    {
                        OnListPagingChanged(param);
                    });
                }
                return _listPagingChangedCommand;
            }
        }

        public string CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                _currentPageNumber = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => CurrentPageNumber));
            }
        }

        /// <summary>
        /// A string parameter becomes the new page number, and anything else keeps the current
        /// page. The view is refreshed either way, so a null parameter reloads the same page.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            var newValue = param as string;
            if (newValue != null)
                CurrentPageNumber = newValue;            
            RefreshView();
        }

        public ICommand SelectTabCommand
        {
            get
            {
                if (_selectTabCommand == null)
                {
                    _selectTabCommand = new RelayCommand(param =>
                    {
                        OnSelectTab(param);
                    });
                }
                return _selectTabCommand;
            }
        }

        /// <summary>
        /// Tab changes never switch mode in place. Each switch navigates to a new
        /// AlbumThumbnailView with the sibling request type, and that view's constructor sets its
        /// own mode. IsSelectedSongTab reflects how this view was opened, so a click on the tab
        /// already shown does nothing.
        /// </summary>
        private void OnSelectTab(object param)
        {
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnSelectTab] param is null");
                return;
            }

            if (param.ToString() == "SongList")
            {
                if (IsSelectedSongTab == true)
                    return;

                // For example, on a view opened with MainNewAlbumList, clicking "SongList"
                // navigates with MainNewSongList.
                IsSelectedSongs = false;
                NavigateView(MusicStoreViewTypes.AlbumThumbnailView, _requestSongType, CurrentModel);

            }
            else if (param.ToString() == "AlbumList")
            {
                // The album tab navigates only from a view that was opened as a song list.
                if (IsSelectedSongTab == true)
                {
                    IsSelectedSongs = true;
                    NavigateView(MusicStoreViewTypes.AlbumThumbnailView, _requestAlbumType, CurrentModel);                    
                }
            }
            else              
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnSelectTab] param type is wrong");
        }

        public ICommand NextSummarizedAlbumInfoCommand
        {
            get
            {
                if (_nextSummarizedAlbumInfoCommand == null)
                {
                    _nextSummarizedAlbumInfoCommand = new RelayCommand(param =>
                    {
                        OnMoveSummarizedAlbumInfoCommand(true);
                    });
                }
                return _nextSummarizedAlbumInfoCommand;
            }
        }

        public ICommand PreviousSummarizedAlbumInfoCommand
        {
            get
            {
                if (_previousSummarizedAlbumInfoCommand == null)
                {
                    _previousSummarizedAlbumInfoCommand = new RelayCommand(param =>
                    {
                        OnMoveSummarizedAlbumInfoCommand(false);
                    });
                }
                return _previousSummarizedAlbumInfoCommand;
            }
        }

        /// <summary>
        /// Steps the summary overlay through Albums with wrap-around. With 5 albums, next from
        /// index 4 goes to 0, and previous from index 0 goes to 4. If the current album is not in
        /// the list, IndexOf gives -1, so next goes to 0 and previous goes to the last album.
        /// </summary>
        private void OnMoveSummarizedAlbumInfoCommand(bool isNext)
        {
            // Returning on an empty list also keeps Albums[index] from being read out of range.
            if (Albums.Count == 0)
                return;
            int index = Albums.IndexOf(CurrSelectedAlbum);
            
            if(isNext == true)
                index = index == Albums.Count - 1 ? 0 : index + 1;
            else
                index = index <= 0 ? Albums.Count - 1: index - 1;

            CurrSelectedAlbum = Albums[index];

            LoadSummarizedAlbumInfo();            
        }
        
        public ICommand CloseAlbumInfoCommand
        {
            get
            {
                if (_closeAlbumInfoCommand == null)
                {
                    _closeAlbumInfoCommand = new RelayCommand(param =>
                    {
                        OnCloseAlbumInfoCommand(param);
                    });
                }
                return _closeAlbumInfoCommand;
            }
        }

        private void OnCloseAlbumInfoCommand(object param)
        {
            UnloadSummarizedAlbumInfo();
        }

        public ICommand SummarizedAlbumInfoCommand
        {
            get
            {
                if (_summarizedAlbumInfoCommand == null)
                {
                    _summarizedAlbumInfoCommand = new RelayCommand(param =>
                    {
                        OnSummarizedAlbumInfoCommand(param);
                    });
                }
                return _summarizedAlbumInfoCommand;
            }
        }

        /// <summary>
        /// Opens the overlay for the clicked album; a parameter that is not an Album leaves
        /// CurrSelectedAlbum null.
        /// </summary>
        private void OnSummarizedAlbumInfoCommand(object param)
        {
            IsViewSummarizedInfo = true;
            CurrSelectedAlbum = param as Album;

            LoadSummarizedAlbumInfo();
        }
        
        /// <summary>
        /// Clears the selection and the overlay's songs and hides the overlay; SummarizedAlbumInfo
        /// keeps the last detail it received.
        /// </summary>
        private void UnloadSummarizedAlbumInfo()
        {                        
            CurrSelectedAlbum = null;
            SongsInSummarizedAlbum.Clear();
            IsViewSummarizedInfo = false;

        }

        /// <summary>
        /// Sends two requests for the selected album, one for its detail and one for its tracks;
        /// only the track request is tied to IsIncludeSongListLoading. The track list is cleared
        /// first so songs from the previously shown album are not mixed in. OnModelLoaded then
        /// drops any reply whose request model is no longer CurrSelectedAlbum.
        /// </summary>
        private void LoadSummarizedAlbumInfo()
        {
            SongsInSummarizedAlbum.Clear();

            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailInfo, CurrSelectedAlbum));
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailIncludeSongList, CurrSelectedAlbum),
                ReflectionUtility.GetPropertyName(() => IsIncludeSongListLoading));
        }
        

        public Album CurrSelectedAlbum
        {
            get { return _currSelectedAlbum; }
            set
            {
                _currSelectedAlbum = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => CurrSelectedAlbum));
            }
        }

        public Album SummarizedAlbumInfo
        {
            get { return _summarizedAlbum; }
            set
            {
                _summarizedAlbum = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => SummarizedAlbumInfo));
            }
        }

        public bool IsViewSummarizedInfo
        {
            get
            {
                return _isViewSummarizedInfo;
            }
            set
            {
                _isViewSummarizedInfo = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => IsViewSummarizedInfo));
            }
        }
        public bool IsSongOrAlbumLoading
        {
            get { return _isSongOrAlbumLoading; }
            set
            {
                _isSongOrAlbumLoading = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => IsSongOrAlbumLoading));
            }
        }

        public bool IsIncludeSongListLoading
        {
            get { return _isIncludeSongListLoading; }
            set
            {
                _isIncludeSongListLoading = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => IsIncludeSongListLoading));
            }
        }

        public string ViewTitle
        {
            get { return _viewTitle; }
            set
            {
                _viewTitle = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => ViewTitle));
            }
        }

        private bool IsSelectedSongTab { get; set; }
        /// <summary>
        /// Besides setting the mode, the setter picks PlaylistType and raises change notifications
        /// for IsSelectedAlbums and PlaylistType, since both derive from this value.
        /// </summary>
        public bool IsSelectedSongs
        {
            get { return _isSelectedSongs; }
            set
            {
                _isSelectedSongs = value;
                if (value == true)
                    PlaylistType = PlaylistAddType.SONG;
                else
                    PlaylistType = PlaylistAddType.ALBUM;

                OnPropertyChanged(
                    ReflectionUtility.GetPropertyName(() => IsSelectedSongs),
                    ReflectionUtility.GetPropertyName(() => IsSelectedAlbums),
                    ReflectionUtility.GetPropertyName(() => PlaylistType));
            }
        }
        /// <summary>
        /// Always the inverse of IsSelectedSongs. Setting it writes through, so its notifications
        /// come from the IsSelectedSongs setter.
        /// </summary>
        public bool IsSelectedAlbums
        {
            get
            {
                return !IsSelectedSongs;
            }
            set
            {
                IsSelectedSongs = !value;
            }
        }

        /// <summary>
        /// Created on first read and never replaced, so bound views keep one instance; RefreshView
        /// and OnModelLoaded clear and refill it in place. Songs and SongsInSummarizedAlbum follow
        /// the same pattern.
        /// </summary>
        public ObservableCollection<Album> Albums 
        {
            get 
            { 
                if (_albums ==null)
                    _albums = new ObservableCollection<Album>();
                
                return _albums;
            }
        }
        public ObservableCollection<Song> Songs
        {
            get
            {
                if (_songs == null)
                    _songs = new ObservableCollection<Song>();

                return _songs;
            }
        }
        public ObservableCollection<Song> SongsInSummarizedAlbum
        {
            get
            {
                if (_songsInSummarizedAlbum == null)
                    _songsInSummarizedAlbum = new ObservableCollection<Song>();

                return _songsInSummarizedAlbum;
            }
        }

        /// <summary>
        /// Created lazily, but unlike the collections it can be replaced through the setter;
        /// OnModelLoaded assigns only its Songs.
        /// </summary>
        public SongList ListSongs
        {
            get
            {
                if (_listsongs == null)
                {
                    _listsongs = new SongList();
                }
                return _listsongs;
            }

            set 
            { 
                _listsongs = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => ListSongs));               
            }
        }

        public string ListTotalCount
        {
            get { return _listTotalCount; }
            set
            {
                _listTotalCount = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => ListTotalCount));
            }
        }
        private Storyboard AlbumLayerOpenStoryboard { get; set; }
        private Storyboard AlbumLayerCloseStoryboard { get; set; }

        /// <summary>
        /// Pausing also closes the album summary and clears its selection and songs.
        /// </summary>
        public override void Pause()
        {
            base.Pause();
            UnloadSummarizedAlbumInfo();
        }

        #region IDataRequest

        /// <summary>
        /// Reloads the current page in the active mode with the selected sort, and clears that
        /// mode's collection before the request is made.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();

            if (IsSelectedSongs == true)
            {
                Songs.Clear();
                RequestData(new DataRequestParam(
                    _requestSongType, CurrentModel, CurrentPageNumber){TailModel = SelectedSortInfo},
                    ReflectionUtility.GetPropertyName(() => IsSongOrAlbumLoading));                
            }
            else
            {
                Albums.Clear();
                RequestData(new DataRequestParam(
                    _requestAlbumType, CurrentModel, CurrentPageNumber) { TailModel = SelectedSortInfo },
                    ReflectionUtility.GetPropertyName(() => IsSongOrAlbumLoading));                
            }
        }

        /// <summary>
        /// Replies are told apart in two ways: album detail replies by their request type, and list
        /// results by the runtime type of the returned model.
        /// </summary>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // On an error the view is flagged as failed and IsSongOrAlbumLoading is cleared before
            // returning; IsIncludeSongListLoading is not changed here.
            if (args.Model is Error)
            {
                IsFailToLoadView = true;

                IsSongOrAlbumLoading = false;
                
                return;
            }

            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.AlbumDetailInfo:
                    // Only a reply for the album still shown is applied; after a next or previous
                    // step, a reply for the earlier album is ignored.
                    if (args.DataRequestParam.Model == CurrSelectedAlbum)
                        SummarizedAlbumInfo = args.Model as Album;                    
                    break;
                case DataRequestTypes.AlbumDetailIncludeSongList:
                    if (args.DataRequestParam.Model != CurrSelectedAlbum)
                        break;
                    foreach (var song in ((SongList)args.Model).Songs)
                    {
                        SongsInSummarizedAlbum.Add(song);
                    }
                    break;
                default:

                    #region ##### DataRequestTypes.MainNewAlbumList #####

                    // List results are matched by model type, so any reply that carries an
                    // AlbumList fills Albums and any SongList fills Songs, whichever mode the view
                    // is in.
                    if (args.Model is AlbumList)
                    {
                        Albums.Clear();

                        foreach (Album album in ((AlbumList)args.Model).Albums)
                        {
                            Albums.Add(album);
                        }
                        ListTotalCount = ((AlbumList)args.Model).TotalCount;
                    }
                    else if (args.Model is SongList)
                    {
                        Songs.Clear();
                        foreach (Song song in ((SongList)args.Model).Songs)
                        {
                            Songs.Add(song);
                        }

                        ListTotalCount = ((SongList)args.Model).TotalCount;

                        // ListSongs.Songs is set from the same result that Songs was refilled from
                        // item by item.
                        ListSongs.Songs = ((SongList)args.Model).Songs;
                    }
                    else if (args.Model is Result)
                    {

                    }
                    else
                    {
                        MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] Fail to load the model. ");
                    }
                    #endregion
                    break;
            }

            
        }

        /// <summary>
        /// When the view was opened on the song tab, playback draws from Songs; otherwise it draws
        /// from SongsInSummarizedAlbum, the overlay's track list. A Song parameter starts playback
        /// at that song, and a null parameter uses the first selected item instead.
        /// </summary>
        public override void PlayBackCommand_Execute(object param)
        {
            if (param is Song)
            {
                if (IsSelectedSongTab == true)
                    PlaylistManager.PlaybackItems(null, Songs, param as Song);
                else
                    PlaylistManager.PlaybackItems(null, SongsInSummarizedAlbum, param as Song);
            }
            else if ((param == null) && (SelectedItems != null) && (SelectedItems.Count > 0))
            {
                if (IsSelectedSongTab == true)
                    PlaylistManager.PlaybackItems(null, Songs, SelectedItems[0] as Song);
                else
                    PlaylistManager.PlaybackItems(null, SongsInSummarizedAlbum, SelectedItems[0] as Song);
            }
        }

        #endregion

        #region IDropTarget Members

        /// <summary>
        /// Only Song data gets the Copy and Link effects; for other data the effects are left
        /// unchanged.
        /// </summary>
        public void DragOver(DropInfo dropInfo)
        {
            if (dropInfo.Data is Song)
            {
                dropInfo.Effects = DragDropEffects.Copy | DragDropEffects.Link;
            }

        }

        public void Drop(DropInfo dropInfo)
        {

        }

        #endregion

        #region IListSortingVM Members

        /// <summary>
        /// A refresh happens only when an earlier non-null sort is replaced by a different one, so
        /// the first assignment in the constructor does not reload.
        /// </summary>
        public TailParam SelectedSortInfo
        {
            get { return _selectedSortInfo;}
            set
            {
                TailParam oldItem = _selectedSortInfo;
                _selectedSortInfo = value;

                if (oldItem != _selectedSortInfo && oldItem != null)
                    OnSortInfoSelected();
            }
        }

        /// <summary>
        /// Part of IListSortingVM; a new sort reloads from the current page number, which is not
        /// reset to the first page.
        /// </summary>
        public void OnSortInfoSelected()
        {
            RefreshView();
        }

        #endregion

        /// <summary>
        /// Property About Sorting 
        /// </summary>
        public TailParamList SortingList
        {
            get { return _sortingList; }
            set
            {
                _sortingList = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => SortingList));
            }
        }
        
    }
}
