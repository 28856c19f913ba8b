/*
 * Shows a music video's details, a paged list of the artist's other videos, custom related lists
 * built on demand, and sharing to social networks. The constructor and RefreshView each send two
 * requests for CurrentModel: one for the detail info, and one for the other-video list, which
 * passes the IsVideoListLoading property name. OnModelLoaded places the results into
 * VideoDetailInfo and VideoDetailAnotherVideoList. Paging requests only the other-video list
 * again. The Facebook and Twitter commands post the video's URL and title after the base handler
 * runs. Priority works together with two boolean properties that act like a pair of radio buttons.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Interface.Util;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Core.Utils;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.ViewModels;
    using Evvinor.Plugin.StoreLib.WebData;
    using Evvinor.MVVM;
    using Evvinor.UI;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    /// <summary>
    /// 뮤직비디오 상세정보 VM
    /// </summary>
    public class VideoDetailVM : MusicStorePlayVMBase, IListPagingVM
    {
        /// <summary>
        /// Built on the first read of ListPagingChangedCommand and then reused.
        /// </summary>
        private ICommand _listPagingChangedCommand = null;

        private string _currentPageNumber = null;

        // 뮤직 비디오 상세정보 상태 관련
        private bool _isVideoListLoading = false;

        /// <summary>
        /// Built once, on the first read of RelativeContentsVMs, from the store settings.
        /// RefreshView does not rebuild it.
        /// </summary>
        private ReadOnlyCollection<ThumbnailListControlVMBase> _relativeContentsVMs = null;

        /// <summary>
        /// Backing value for Priority. IsAnotherAlbumPriority and IsRecommendAlbumPriority are
        /// derived from it.
        /// </summary>
        private Priority priority;

        // 뮤직비디오 상세정보
        private MusicVideo _videoDetailInfo = null;

       // 뮤직비디오 상세정보 - 다른 작품
        private MusicVideoList _videoDetailAnotherVideoList = null;

        // player view에서 뮤직비디오 상세가 보여지고 있는지 여부 :현재 보이는 VM이 VideoDetailVM인지를 판별하는 property
        private bool _isMusicVideoVisible = false;

        public VideoDetailVM(INavigationParam param)
            : base(param)
        {
            // 새로 들어오므로 List Paging 을 1로 초기화
            this.CurrentPageNumber = "1";

            if ((param) == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[VideoDetailVM] param is null");
                return;
            }

            // Kept for every later request, including refresh, paging and the custom related
            // lists.
            this.CurrentModel = param.Model;

            if (param.Model != null)
            {
                // The title becomes the artist name only when the model is a MusicVideo with a
                // non-null ArtistName. A null name is logged, and a model of another type leaves
                // ViewName unchanged without logging.
                MusicVideo curModel = param.Model as MusicVideo;
                if (curModel != null)
                {
                    if (curModel.ArtistName != null)
                    {
                        this.ViewName = curModel.ArtistName;
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][VideoDetailVM][VideoDetailVM] (param.Model as MusicVideo).ArtistName is  null.");
                    }
                }
            }

            // 뮤직비디오 상세정보
            this.RequestData(new DataRequestParam(DataRequestTypes.VideoDetailInfo, this.CurrentModel));

            // 다른작품
            this.RequestData(new DataRequestParam(DataRequestTypes.VideoD_AnotherVideoList, this.CurrentModel), ReflectionUtility.GetPropertyName(() => this.IsVideoListLoading));
        }

        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (_listPagingChangedCommand == null)
                {
                    _listPagingChangedCommand = new RelayCommand((param) => OnListPagingChanged(param));
                }

                return _listPagingChangedCommand;
            }
        }

        public void OnListPagingChanged(object param)
        {
            string pageNumber = param as string;
            if (null != pageNumber)
            {
                this.CurrentPageNumber = pageNumber;
            }
            // Only the other-video list is requested again, and unlike the constructor and
            // RefreshView this request also carries the page number.
            this.RequestData(new DataRequestParam(DataRequestTypes.VideoD_AnotherVideoList, this.CurrentModel, this.CurrentPageNumber), ReflectionUtility.GetPropertyName(() => this.IsVideoListLoading));
        }   

        protected override void OnPostMsgToFacebookCommand(object param)
        {
            base.OnPostMsgToFacebookCommand(param);
            // Posting happens after the base command handler has run.
            PostSNSMessage(param);
        }

        protected override void OnPostMsgToTwitterCommand(object param)
        {
            base.OnPostMsgToTwitterCommand(param);
            PostSNSMessage(param);
        }

        /// <summary>
        /// Returns without posting when there is no SNS service or the detail info has not loaded
        /// yet. The URL is the base URL with the video's id appended and no separator: a base "B"
        /// and an id "42" give "B42".
        /// </summary>
        private void PostSNSMessage(object param)
        {
            if (this.SNSService == null || this.VideoDetailInfo == null)
            {
                return;
            }

            string url = CommonResource.StoreSetting.SNSMusicVideoBaseURL + this.VideoDetailInfo.MusicVideoUid;
            string message = this.VideoDetailInfo.MusicVideoTitle;
            this.SNSService.Post(url, message);
        }

        public override void RefreshView()
        {
            base.RefreshView();

            // 뮤직비디오 상세정보
            this.RequestData(new DataRequestParam(DataRequestTypes.VideoDetailInfo, this.CurrentModel));

            // 다른작품
            this.RequestData(new DataRequestParam(DataRequestTypes.VideoD_AnotherVideoList, this.CurrentModel), ReflectionUtility.GetPropertyName(() => this.IsVideoListLoading));
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            // The base handler runs before the Error check.
            base.OnModelLoaded(args);

            // An Error result marks the view as failed and keeps the previously loaded detail and
            // list.
            if (args.Model is Error)
            {
                this.IsFailToLoadView = true;
                return;
            }

            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                // 뮤직비디오 정보
                case DataRequestTypes.VideoDetailInfo:
                    // A result that is not a MusicVideo becomes null through the "as" cast, which
                    // clears the detail.
                    this.VideoDetailInfo = args.Model as MusicVideo;
                    break;
              
                // 다른 작품 - Another / Related
                case DataRequestTypes.VideoD_AnotherVideoList:
                    this.VideoDetailAnotherVideoList = args.Model as MusicVideoList;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Creates one list view model for each configured entry whose ContentsType is "album" or
        /// "video", compared in lower case. Other types are skipped, and the order of the settings
        /// is kept. Settings of "Album", "Video" and "Artist", for example, give two view models.
        /// Each one uses the CustomContentsList request with CurrentModel and its own setting.
        /// </summary>
        private List<ThumbnailListControlVMBase> CreateRelativeContentsVMs()
        {
            List<ThumbnailListControlVMBase> relativeContentsVMs = new List<ThumbnailListControlVMBase>();

            foreach (var customSetting in CommonResource.StoreSetting.VideoDetailCustomListSetting)
            {
                switch (customSetting.ContentsType.ToLower())
                {
                    case "album":
                        relativeContentsVMs.Add(new CustomAlbumListVM(customSetting.Title, DataRequestTypes.CustomContentsList, this.CurrentModel, customSetting));
                        break;
                    case "video":
                        relativeContentsVMs.Add(new CustomVideoListVM(customSetting.Title, DataRequestTypes.CustomContentsList, this.CurrentModel, customSetting));
                        break;
                    default:
                        break;
                }

            }            

            return relativeContentsVMs;
        }

        public string CurrentPageNumber
        {
            get
            {
                return _currentPageNumber;
            }
            set
            {
                _currentPageNumber = value;
                this.OnPropertyChanged("CurrentPageNumber");
            }
        }

        public override string ContentsType
        {
            get
            {
                return "video";
            }
        }

        public bool IsVideoListLoading
        {
            get
            {
                return this._isVideoListLoading;
            }
            set
            {
                this._isVideoListLoading = value;
                OnPropertyChanged("IsVideoListLoading");
            }
        }

        public ReadOnlyCollection<ThumbnailListControlVMBase> RelativeContentsVMs
        {
            get
            {
                if (this._relativeContentsVMs == null)
                {
                    List<ThumbnailListControlVMBase> relativeContentsVMs = this.CreateRelativeContentsVMs();
                    // Wrapped read-only, so binding consumers cannot add or remove entries.
                    this._relativeContentsVMs = new ReadOnlyCollection<ThumbnailListControlVMBase>(relativeContentsVMs);
                }

                return this._relativeContentsVMs;
            }
        }

        /// <summary>
        /// 현재 보이는 앨범의 종류
        /// </summary>
        public Priority Priority
        {
            get
            {
                return this.priority;
            }
            set
            {
                // Assigning the current value returns early and raises no notifications.
                if (this.priority == value)
                {
                    return;
                }

                this.priority = value;
                // The two derived boolean properties are notified together with Priority, so both
                // radio-style bindings update.
                this.OnPropertyChanged("Priority", "IsAnotherAlbumPriority", "IsRecommendAlbumPriority");
            }
        }

        /// <summary>
        /// 어떤 앨범을 보여줘야 하는 것인지 여부
        /// </summary>
        public bool IsAnotherAlbumPriority
        {
            get
            {
                return this.Priority == Priority.AnotherAlbum;
            }
            set
            {
                // True selects AnotherAlbum. False assigns the unchanged Priority, which the
                // setter's guard ignores, so clearing this flag does not select the other one.
                this.Priority = value ? Priority.AnotherAlbum : this.Priority;
            }
        }

        /// <summary>
        /// 어떤 앨범을 보여줘야 하는 것인지 여부
        /// </summary>
        public bool IsRecommendAlbumPriority
        {
            get
            {
                return this.Priority == Priority.RecommendAlbum;
            }
            set
            {
                // Works like IsAnotherAlbumPriority: true selects RecommendAlbum, and false leaves
                // Priority as it is.
                this.Priority = value ? Priority.RecommendAlbum : this.Priority;
            }
        }

        /// <summary>
        /// 뮤직비디오 상세정보
        /// </summary>
        public MusicVideo VideoDetailInfo
        {
            get
            {
                return this._videoDetailInfo;
            }
            set
            {
                this._videoDetailInfo = value;
                OnPropertyChanged("VideoDetailInfo");
            }
        }

        /// <summary>
        /// 뮤직비디오 상세정보 - 다른작품
        /// </summary>
        public MusicVideoList VideoDetailAnotherVideoList
        {
            get
            {
                return this._videoDetailAnotherVideoList;
            }
            set
            {
                this._videoDetailAnotherVideoList = value;
                OnPropertyChanged("VideoDetailAnotherVideoList");
            }
        }


        /// <summary>
        /// In this class it is only stored and notified. Nothing here reads or sets it.
        /// </summary>
        public bool IsMusicVideoVisible
        {
            get { return this._isMusicVideoVisible; }
            set
            {
                this._isMusicVideoVisible = value;
                this.OnPropertyChanged("IsMusicVideoVisible");
            }
        }

        /// <summary>
        /// Set once from the navigation param. It stays null when the param is null, and every
        /// request here then carries a null model.
        /// </summary>
        private IContentsStoreModel CurrentModel { get; set; }

    }
}
