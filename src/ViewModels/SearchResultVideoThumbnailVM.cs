/*
 * Shows one page of music video search results. It follows the same request cycle as the song
 * list: page 1 is requested in the constructor for the navigation SingleStringModel, and paging
 * and refresh request CurrentPageNumber again. OnModelLoaded replaces SearchResultD_Video with
 * each SearchResultMusicVideo reply. It adds no playback handling of its own.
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
    public class SearchResultVideoThumbnailVM : MusicStorePlayVMBase, IListPagingVM
    {
        #region constructor

        public SearchResultVideoThumbnailVM(INavigationParam param) : base(param)
        {
            // Set before the null check, so the page is "1" even when no parameter was passed and
            // no request was sent.
            CurrentPageNumber = "1";

            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[SearchResultVideoThumbnailVM] param is null");
                return;
            }

            SearchStringModel = param.Model as SingleStringModel;
            ViewName = Models.CommonResource.StringResource.MS_RES0289;

            // The name of IsVideoListLoading travels with the request to tie that flag to it.
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultMusicVideo, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsVideoListLoading));
        }

        #endregion

        #region property

        private string _currentPageNumber;

        /// <summary>
        /// Stored as a string and passed unchanged into each search request.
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

        private bool _isVideoListLoading;

        public bool IsVideoListLoading
        {
            get { return _isVideoListLoading; }
            set
            {
                _isVideoListLoading = value;
                OnPropertyChanged("IsVideoListLoading");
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

        private MusicVideoList _searchResultD_Video;

        public MusicVideoList SearchResultD_Video
        {
            get { return _searchResultD_Video; }
            set { _searchResultD_Video = value; OnPropertyChanged("SearchResultD_Video"); }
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
        /// A string parameter picks the page; otherwise the current page is requested again.
        /// IsVideoListLoading is raised here, and the previous results remain until the reply
        /// arrives.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            if (param is string)
                CurrentPageNumber = param as string;

            IsVideoListLoading = true;
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultMusicVideo, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsVideoListLoading));
        }

        #endregion

        #region OverriddenMethod

        /// <summary>
        /// Re-requests the current page after the base refresh, without resetting the page number.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultMusicVideo, SearchStringModel, CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => IsVideoListLoading));
        }

        #endregion

        #region LoadModel

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // An Error reply flags the view as failed and returns before the dispatch.
            if (args.Model is Error)
            {
                IsFailToLoadView = true;
                return;
            }

            DataRequestTypes requestType = (DataRequestTypes) args.DataRequestParam.DataRequestType;

            switch (requestType)
            {
                // Only search replies are handled; with no default branch, other request types
                // leave the view unchanged. `as` gives null for a model that is not a
                // MusicVideoList.
                case DataRequestTypes.SearchResultMusicVideo:
                    SearchResultD_Video = args.Model as MusicVideoList;
                    break;
            }
        }

        #endregion
    }
}
