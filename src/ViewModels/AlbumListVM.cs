/*
 * Loads a page of albums for a navigation request, ordered by the selected sort entry, and shows a
 * summary panel for one album with its details and songs. The constructor reads the navigation
 * parameter, takes the album sort list, starts at page "1" with the first sort entry and issues
 * the first list request through LoadData. Replies come back through OnModelLoaded and are handled
 * by request type. Album detail and song-list replies are applied only while their album is still
 * CurrSelectedAlbum, and other replies refill Albums from an AlbumList. Paging, sort changes and
 * refresh all rerun LoadData with the stored navigation parameter, current page and sort entry.
 */
using System;
using System.Linq;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.Interface.Device;
using Evvinor.Interface.Util;
using System.Linq.Expressions;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.MusicStore.Interfaces;
using System.Collections.ObjectModel;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
	/// <summary>
	/// Implements the paging and sorting view-model interfaces through CurrentPageNumber,
	/// ListPagingChangedCommand, SortingList, SelectedSortInfo and OnSortInfoSelected.
	/// </summary>
	public class AlbumListVM : MusicStorePlayVMBase,IListPagingVM,IListSortingVM
    {
        #region Fields

        private ICommand _nextSummarizedAlbumInfoCommand;
        private ICommand _previousSummarizedAlbumInfoCommand;
        private ICommand _closeAlbumInfoCommand;
        private ICommand _summarizedAlbumInfoCommand;
        private string _currentPageNumber;
        private ICommand _listPagingChangedCommand;
        /// <summary>
        /// Starts as "0" so a bound total shows zero before the first list reply sets it from
        /// AlbumList.TotalCount.
        /// </summary>
        private string _listTotalCount = "0";
        private TailParamList _sortingList;
        private TailParam _selectedSortInfo;
        private bool _isIncludeSongListLoading;
        /// <summary>
        /// The album whose summary was last requested; OnModelLoaded compares replies against this
        /// reference.
        /// </summary>
        private Album _currSelectedAlbum;
        /// <summary>
        /// Holds the detail reply for the summarized album; UnloadSummarizedAlbumInfo does not
        /// reset it.
        /// </summary>
        private Album _summarizedAlbum;
        private bool _isViewSummarizedInfo;
        private bool _isAlbumListLoading;
        private ObservableCollection<Album> _albums;
        private ObservableCollection<Song> _songsInSummarizedAlbum;
        private string _viewTitle;
        #endregion

        #region Constructors
        /// <summary>
        /// On a missing request type it logs and returns at once, leaving RequestType, SortingList,
        /// NavigationParam and the page number unset and requesting nothing.
        /// </summary>
        public AlbumListVM(INavigationParam param)
            :base(param)
        {
            if (param.DataRequestType == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[AlbumListVM] param is null");
                return;
            }
            // CurrentModel keeps its previous value when the parameter carries no model.
            if (param.Model != null)
                this.CurrentModel = param.Model;

            this.SortingList = CommonResource.StoreSetting.AlbumSortSetting;

            this.ViewTitle = param.Title;
            // ViewName starts as the title and is replaced below by the album's artist name, or by
            // an empty string, when the model is an Album.
            this.ViewName = param.Title;
            if (param.Model is Album)
            {
                this.ViewName = !string.IsNullOrEmpty((param.Model as Album).ArtistName) ? (param.Model as Album).ArtistName : string.Empty;
            }
            else
            {
                EvvinorLogger.Log("[MS][AlbumListVM][AlbumListVM] param.Mode is null.");
            }
            this.RequestType = (DataRequestTypes)param.DataRequestType;
            this.NavigationParam = param;
            // Pages are kept as strings and passed to the request unchanged.
            this.CurrentPageNumber = "1";
            if (this.SortingList.HasTailParam)
                this.SelectedSortInfo = this.SortingList.TailParams.First();
            LoadData(param, CurrentPageNumber, SelectedSortInfo);
        }

        /// <summary>
        /// Chooses the request type: a CustomNavigationParam carrying a CustomListInfo gets a
        /// CustomListDataRequestParam, and anything else gets a plain DataRequestParam. Both carry
        /// the sort entry as TailModel and pass RequestData the name of IsAlbumListLoading, taken
        /// from an expression rather than a string literal.
        /// </summary>
        private void LoadData(INavigationParam param,string currentPage,ITailModel tailModel)
        {
            if (param is CustomNavigationParam)
            {
                if ((param as CustomNavigationParam).CustomSettingInfo is CustomListInfo)
                {
                    RequestData(new CustomListDataRequestParam(this.RequestType, this.CurrentModel, currentPage, (param as CustomNavigationParam).CustomSettingInfo as CustomListInfo) { TailModel = tailModel }, ReflectionUtility.GetPropertyName(() => this.IsAlbumListLoading));
                    return;
                }
            }

            RequestData(new DataRequestParam(this.RequestType, this.CurrentModel, currentPage) { TailModel = tailModel }, ReflectionUtility.GetPropertyName(() => IsAlbumListLoading));
        }

        /// <summary>
        /// Closes the summary panel whenever the view is paused, so it is not still open on return.
        /// </summary>
        public override void Pause()
        {
            base.Pause();
            UnloadSummarizedAlbumInfo();
        }

        /// <summary>
        /// Hides the panel and drops the selected album and its songs; SummarizedAlbumInfo keeps
        /// the last detail reply.
        /// </summary>
        private void UnloadSummarizedAlbumInfo()
        {
            IsViewSummarizedInfo = false;
            CurrSelectedAlbum = null;
            SongsInSummarizedAlbum.Clear();
        }
        /// <summary>
        /// Songs are cleared before the request so that songs from the previously shown album do
        /// not mix with the new ones.
        /// </summary>
        private void LoadSummarizedAlbumInfo()
        {
            SongsInSummarizedAlbum.Clear();
            // Two separate requests follow: album details, and the song list. Only the song-list
            // request is tied to IsIncludeSongListLoading.
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailInfo, CurrSelectedAlbum));
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailIncludeSongList, CurrSelectedAlbum), ReflectionUtility.GetPropertyName(() => IsIncludeSongListLoading));
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);
            // Any Error reply marks the whole view as failed and is not handled further by request
            // type.
            if(args.Model is Error)
            {
                IsFailToLoadView = true;
                return;
            }
            DataRequestTypes reqType = (DataRequestTypes)args.DataRequestParam.DataRequestType;
            switch (reqType)
            {
                case DataRequestTypes.AlbumDetailInfo:
                    // The reference check drops stale replies: if the user moved to another album
                    // before this reply arrived, the old album's details are ignored.
                    if (args.DataRequestParam.Model == this.CurrSelectedAlbum)
                        this.SummarizedAlbumInfo = args.Model as Album;
                    break;
                case DataRequestTypes.AlbumDetailIncludeSongList:
                    // Same guard for song lists, so songs from an earlier selection are never
                    // appended to the current one.
                    if (args.DataRequestParam.Model != this.CurrSelectedAlbum)
                        break;
                    foreach (var song in ((SongList)args.Model).Songs)
                    {
                        this.SongsInSummarizedAlbum.Add(song);
                    }
                    break;
                default:
                    if (args != null)
                    {
                        if (args.Model != null)
                        {
                            // Replaces the list contents in place, so views bound to Albums keep
                            // the same collection instance.
                            if (args.Model is AlbumList)
                            {
                                this.Albums.Clear();
                                foreach (var album in (args.Model as AlbumList).Albums)
                                {
                                    this.Albums.Add(album);
                                }
                                this.ListTotalCount = (args.Model as AlbumList).TotalCount;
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
                    }
                    else
                    {
                        MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] args is null");
                    }
                    break;
            }
        } 
  
        #endregion

        #region Properties
        /// <summary>
        /// The request type used for list loads; summary loads use fixed detail request types
        /// instead.
        /// </summary>
        public DataRequestTypes RequestType
        {
            get;
            set;
        }
        /// <summary>
        /// Kept so that paging, sorting and refresh can repeat the original request.
        /// </summary>
        private INavigationParam NavigationParam
        {
            get;
            set;
        }
        public bool IsSortable
        {
            get;
            set;
        }
        public bool IsAlbumListLoading
        {
            get
            {
                return _isAlbumListLoading;
            }
            set
            {
                _isAlbumListLoading = value;
                this.OnPropertyChanged("IsAlbumListLoading");
            }
        }

        /// <summary>
        /// Created on first access and never replaced; callers clear and refill it.
        /// </summary>
        public ObservableCollection<Album> Albums
        {
            get
            {
                if (_albums == null)
                    _albums = new ObservableCollection<Album>();
                return _albums;
            }
        }
        /// <summary>
        /// Created lazily like Albums; LoadSummarizedAlbumInfo and UnloadSummarizedAlbumInfo clear
        /// it, and detail replies fill it.
        /// </summary>
        public ObservableCollection<Song> SongsInSummarizedAlbum
        {
            get
            {
                if (_songsInSummarizedAlbum == null)
                    _songsInSummarizedAlbum = new ObservableCollection<Song>();
                return _songsInSummarizedAlbum;
            }
        }

        public string ViewTitle
        {
            get
            {
                return _viewTitle;
            }
            set
            {
                _viewTitle = value;
                this.OnPropertyChanged("ViewTitle");
            }
        }
        /// <summary>
        /// The model sent with every list request.
        /// </summary>
        private IContentsStoreModel CurrentModel
        {
            get;
            set;
        }

        public string ListTotalCount
        {
            get
            {
                return _listTotalCount;
            }
            set
            {
                _listTotalCount = value;
                OnPropertyChanged("ListTotalCount");
            }
        }
        #endregion

        // --------------------------------------------------
        // PlaybackCommand

        public override void PlayBackCommand_Execute(object param)
        {
            // A Song argument starts playback at that song within the summarized album's songs;
            // with no argument, the first selected item is used as the start.
            if (param is Song)
            {
                PlaylistManager.PlaybackItems(null, this.SongsInSummarizedAlbum, param as Song);
            }
            else if (param == null && this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                PlaylistManager.PlaybackItems(null, this.SongsInSummarizedAlbum, this.SelectedItems[0] as Song);
            }
        }

        #region Commands
        /// <summary>
        /// Moves the summary to the next album in the list, wrapping from the last to the first.
        /// </summary>
        public ICommand NextSummarizedAlbumInfoCommand
        {
            get
            {
                if (_nextSummarizedAlbumInfoCommand == null)
                {
                    _nextSummarizedAlbumInfoCommand = new RelayCommand(
                        (param) =>
                        {
                            OnMoveSummarizedAlbumInfoCommand(true);
                        }
                    );
                }
                return _nextSummarizedAlbumInfoCommand;
            }
        }
        /// <summary>
        /// Moves the summary to the previous album, wrapping from the first to the last.
        /// </summary>
        public ICommand PreviousSummarizedAlbumInfoCommand
        {
            get
            {
                if (_previousSummarizedAlbumInfoCommand == null)
                {
                    _previousSummarizedAlbumInfoCommand = new RelayCommand(
                        (param) =>
                        {
                            OnMoveSummarizedAlbumInfoCommand(false);
                        }
                    );
                }
                return _previousSummarizedAlbumInfoCommand;
            }
        }
        /// <summary>
        /// With 5 albums and the current one at index 4, next gives 0; at index 0, previous gives
        /// 4. If the current album is not in the list, IndexOf gives -1, so next gives 0 and
        /// previous gives 4.
        /// </summary>
        private void OnMoveSummarizedAlbumInfoCommand(bool isNext)
        {
            if (this.Albums.Count == 0)
                return;
            int currentIndex = this.Albums.IndexOf(this.CurrSelectedAlbum);
            if (isNext)
            {
                currentIndex = (currentIndex == this.Albums.Count - 1) ? 0 : currentIndex + 1;
            }
            else
            {
                currentIndex = (currentIndex <= 0) ? this.Albums.Count - 1 : currentIndex - 1;
            }
            // The panel's visibility is left unchanged; only the selection and its loaded data
            // change.
            this.CurrSelectedAlbum = this.Albums[currentIndex];
            LoadSummarizedAlbumInfo();
        }

        public ICommand CloseAlbumInfoCommand
        {
            get
            {
                if (_closeAlbumInfoCommand == null)
                {
                    _closeAlbumInfoCommand = new RelayCommand(
                        (param) =>
                        {
                            OnCloseAlbumInfoCommand(param);
                        }
                    );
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
                    _summarizedAlbumInfoCommand = new RelayCommand(
                        (param) =>
                        {
                            OnSummarizedAlbumInfoCommand(param);
                        }
                    );
                }
                return _summarizedAlbumInfoCommand;
            }
        }
        /// <summary>
        /// Opens the panel for the album passed from the view; an argument that is not an Album
        /// leaves CurrSelectedAlbum null while the detail requests are still sent.
        /// </summary>
        private void OnSummarizedAlbumInfoCommand(object param)
        {
            this.IsViewSummarizedInfo = true;
            this.CurrSelectedAlbum = param as Album;
            LoadSummarizedAlbumInfo();
        }

        public string CurrentPageNumber
        {
            get { return  _currentPageNumber; }
            set
            {
                _currentPageNumber = value;
                this.OnPropertyChanged("CurrentPageNumber");
            }
        }
        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (this._listPagingChangedCommand == null)
                {
                    this._listPagingChangedCommand = new RelayCommand(
                        param =>
                        {
                            OnListPagingChanged(param);
                        }
                    );
                }
                return this._listPagingChangedCommand;
            }
        }
        /// <summary>
        /// A string argument becomes the new page number, and any other argument reloads the
        /// current page. The list is cleared before the request, so the old page disappears while
        /// the new one loads.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            string strParam = param as string;
            if (strParam != null)
            {
                this.CurrentPageNumber = strParam;
            }
            this.Albums.Clear();
            LoadData(this.NavigationParam, this.CurrentPageNumber,this.SelectedSortInfo);
        }
        /// <summary>
        /// Reloads without clearing; OnModelLoaded clears Albums when the list reply arrives.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            LoadData(this.NavigationParam, this.CurrentPageNumber, this.SelectedSortInfo);
        }
        public TailParamList SortingList
        {
            get
            {
                return _sortingList;
            }
            set
            {
                _sortingList = value;
                this.OnPropertyChanged("SortingList");
            }
        }
        /// <summary>
        /// The setter raises no PropertyChanged. It reloads only when the value actually changes
        /// and a previous value existed, so the first assignment in the constructor stays silent.
        /// </summary>
        public TailParam SelectedSortInfo
        {
            get
            {
                return _selectedSortInfo;
            }
            set
            {
                var oldOne = _selectedSortInfo;
                _selectedSortInfo = value;
                if (oldOne != _selectedSortInfo)
                {
                    if (oldOne != null)
                        this.OnSortInfoSelected();
                }
            }
        }
        /// <summary>
        /// Reloads with the current page number kept, not reset to the first page.
        /// </summary>
        public void OnSortInfoSelected()
        {
            LoadData(this.NavigationParam, this.CurrentPageNumber, this.SelectedSortInfo);
        }

        public bool IsIncludeSongListLoading
        {
            get { return _isIncludeSongListLoading; }
            set
            {
                _isIncludeSongListLoading = value;
                this.OnPropertyChanged("IsIncludeSongListLoading");
            }
        }

        /// <summary>
        /// Set by the summary and next/previous commands and cleared on close or pause.
        /// </summary>
        public Album CurrSelectedAlbum
        {
            get { return _currSelectedAlbum; }
            set
            {
                _currSelectedAlbum = value;
                this.OnPropertyChanged("CurrSelectedAlbum");
            }
        }
        public Album SummarizedAlbumInfo
        {
            get { return _summarizedAlbum; }
            set
            {
                _summarizedAlbum = value;
                this.OnPropertyChanged("SummarizedAlbumInfo");
            }
        }
        public bool IsViewSummarizedInfo
        {
            get { return _isViewSummarizedInfo; }
            set
            {
                _isViewSummarizedInfo = value;
                this.OnPropertyChanged("IsViewSummarizedInfo");
            }
        }
        #endregion

    }
}
