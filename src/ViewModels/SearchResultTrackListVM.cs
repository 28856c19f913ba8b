/*
 * Shows one page of song search results and plays from it. The constructor requests page 1 for the
 * SingleStringModel passed in navigation, and paging and refresh repeat that request with the
 * current page number. OnModelLoaded stores each SearchResultSong reply in SearchResultD_Song,
 * replacing the whole page. Playback queues the Songs of that stored page, starting at the chosen
 * song.
 */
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
    public class SearchResultTrackListVM : MusicStorePlayVMBase, IListPagingVM
    {
        #region constructor

        public SearchResultTrackListVM(INavigationParam param) : base(param)
        {
            // The page is set before the null check, so a view built without a parameter still
            // reports page "1"; in that case no request is sent.
            CurrentPageNumber = "1";

            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[SearchResultTrackListVM] param is null");
                return;
            }

            SearchStringModel = param.Model as SingleStringModel;
            ViewName = Models.CommonResource.StringResource.MS_RES0289;

            // The name of IsSongListLoading is passed with the request to tie that flag to it.
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultSong, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsSongListLoading));
        }

        #endregion

        #region property

        public override string ContentsType
        {
            get { return "private"; }
        }

        private bool _isSongListLoading;

        public bool IsSongListLoading
        {
            get { return _isSongListLoading; }
            set
            {
                _isSongListLoading = value;
                OnPropertyChanged("IsSongListLoading");
            }
        }

        private SongList _searchResultD_Song;

        public SongList SearchResultD_Song
        {
            get { return _searchResultD_Song; }
            set
            {
                _searchResultD_Song = value;
                OnPropertyChanged("SearchResultD_Song");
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

        private string _currentPageNumber;

        public string CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                _currentPageNumber = value;
                {
                    OnPropertyChanged("CurrentPageNumber");
                }    
            }
        }

        #endregion
        
        #region Command

        private ICommand _listPagingChangedCommand;

        public ICommand ListPagingChangedCommand
        {
            get
            {
                return _listPagingChangedCommand ??
                       (_listPagingChangedCommand = new RelayCommand((param) => OnListPagingChanged(param)));
            }
        }

        /// <summary>
        /// A string parameter selects the page; any other value reloads the current one. Unlike the
        /// album view, the old results stay in place until the reply replaces SearchResultD_Song,
        /// and the loading flag is raised here before the request.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            if (param is string)
                CurrentPageNumber = param as string;

            IsSongListLoading = true;
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultSong, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsSongListLoading));
        }

        #endregion

        #region refresh

        /// <summary>
        /// Repeats the request for the current page and search model after the base refresh.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultSong, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsSongListLoading));
        }

        #endregion

        #region LoadModel

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // Any Error reply marks the view as failed and leaves the previous results as they
            // were.
            if (args.Model is Error)
            {
                IsFailToLoadView = true;
                return;
            }

            DataRequestTypes requestType = (DataRequestTypes)args.DataRequestParam.DataRequestType;

            switch (requestType)
            {
                case DataRequestTypes.SearchResultSong:
                // `as` stores null when the reply is not a SongList.
                SearchResultD_Song = args.Model as SongList;
                    break;

                default:
                    break;
            }
        }

        #endregion

        #region Play

        /// <summary>
        /// The queue is the whole loaded page, not the selection: a Song parameter starts there,
        /// and a null parameter starts at the first selected item.
        /// </summary>
        public override void PlayBackCommand_Execute(object param)
        {
            if (param is Song)
            {
                PlaylistManager.PlaybackItems(null, SearchResultD_Song.Songs, param as Song);
                return;
            }

            if (param == null && SelectedItems != null && SelectedItems.Count > 0)
            {
                PlaylistManager.PlaybackItems(null, SearchResultD_Song.Songs, SelectedItems[0] as Song);
                return;
            }
        }

        #endregion

    }
}
