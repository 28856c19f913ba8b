/*
 * Shows an artist's detail page: it fetches the artist's information and one page of the artist's
 * top-chart songs, and handles paging, refresh and posting the artist to social networks. The
 * constructor takes the artist or album from the navigation parameter and sends both requests.
 * Each reply comes back through OnModelLoaded, which stores it in ArtistDetailInfo or
 * ArtistDetailTopChartSongList according to its request type. Paging and RefreshView send the
 * requests again using CurrentModel and CurrentPageNumber. Priority holds one of three choices,
 * and three bool properties let each choice be read or selected on its own.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using Evvinor.Interface.Util;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.Plugin.StoreLib.WebData;
using Error = Evvinor.Plugin.StoreLib.Models.Error;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class ArtistDetailVM : MusicStorePlayVMBase, IListPagingVM
    {
        #region Field
        
        ICommand _listPagingChangedCommand;
        bool _isSongListLoading;
        ReadOnlyCollection<ThumbnailListControlVMBase> _relativeContentsVMs;

        /// <summary>
        /// Starts at AnotherAlbum, so IsAnotherAlbumPriority is true until another choice is
        /// selected.
        /// </summary>
        Priority priority = Priority.AnotherAlbum;

        Artist _artistDetailInfo;
        SongList _artistDetailTopChartSongList;
        AlbumList _detailAnotherAlbumList;
        AlbumList _detailRecommendAlbumList;
        MusicVideoList _detailMusicVideoList;
        /// <summary>
        /// Page numbers are kept as strings and passed unchanged in the song-list request; the
        /// constructor starts them at "1".
        /// </summary>
        string _currentPageNumber;
        #endregion

        #region Constructor

        public ArtistDetailVM(INavigationParam param)
            : base(param)
        {
            // With no parameter the view model stops here, so CurrentModel and CurrentPageNumber
            // stay null and no request is sent.
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[ArtistDetailVM] param is null");
                return;
            }

            CurrentModel = param.Model;

            if (CurrentModel is Artist)
            {
                Artist artist = CurrentModel as Artist;

                if (artist != null)
                {
                    // A null or empty artist name becomes an empty ViewName rather than null.
                    ViewName = !string.IsNullOrEmpty(artist.ArtistName) ? artist.ArtistName : string.Empty;
                }
                else
                {
                    EvvinorLogger.Log("[MS][ArtistDetailVM][ArtistDetailVM] CurrentModel is null.");
                }                                
            }
            else if (CurrentModel is Album)
            {
                // A model that is neither Artist nor Album leaves ViewName unset, but both
                // requests below are still sent with it.
                ViewName = (CurrentModel as Album).ArtistName;
            }            

            // Paging and RefreshView reuse this value, so a refresh reloads whatever page was last
            // shown.
            CurrentPageNumber = "1";

            // The artist-info request passes no property name; the song-list request below passes
            // the name of IsSongListLoading as a second argument.
            RequestData(
                new DataRequestParam(
                    DataRequestTypes.ArtistDetailInfo,
                    CurrentModel
                    )
                );

            // 팝송 차트 리스트 요청
            RequestData(new DataRequestParam(
                            DataRequestTypes.ArtistDetailTopChartSongList,
                            CurrentModel,
                            CurrentPageNumber
                            ),
                        ReflectionUtility.GetPropertyName(() => IsSongListLoading)
                        );
        }

        private IContentsStoreModel CurrentModel
        {
            get;
            set;

        }
        #endregion

        #region ICommands & EventHandlers

        /// <summary>
        /// 페이지를 이동한다.
        /// </summary>
        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (_listPagingChangedCommand == null)
                {
                    // Created on first access and then reused; the command parameter is handed to
                    // OnListPagingChanged as it is.
                    _listPagingChangedCommand = new RelayCommand(param => OnListPagingChanged(param));
                }

                return _listPagingChangedCommand;
            }
        }

        public void OnListPagingChanged(object param)
        {
            // A non-string parameter, null included, keeps the current page, and the same page is
            // requested again.
            if (param is string)
            {
                CurrentPageNumber = (string)param;
            }

            RequestData(new DataRequestParam(
                        DataRequestTypes.ArtistDetailTopChartSongList,
                        CurrentModel,
                        CurrentPageNumber
                        ),
                    ReflectionUtility.GetPropertyName(() => IsSongListLoading)
                    );
        }


        protected override void OnPostMsgToFacebookCommand(object param)
        {
            base.OnPostMsgToFacebookCommand(param);

            PostSNSMessage();
        }

        protected override void OnPostMsgToTwitterCommand(object param)
        {
            base.OnPostMsgToTwitterCommand(param);

            PostSNSMessage();
        }

        /// <summary>
        /// Runs after the base Facebook or Twitter handler. It posts a link built from
        /// SNSArtistBaseURL and ArtistUid, with the artist name as text. If there is no SNS
        /// service, or the artist info has not loaded yet, it returns without posting.
        /// </summary>
        private void PostSNSMessage()
        {
            if (SNSService == null || ArtistDetailInfo == null)
            {
                return;
            }

            SNSService.Post(CommonResource.StoreSetting.SNSArtistBaseURL + ArtistDetailInfo.ArtistUid, ArtistDetailInfo.ArtistName);
        }

        /// <summary>
        /// View를 갱신합니다.
        /// </summary>
        public override void RefreshView()
        {
            // Sends the same two requests as the constructor, but keeps the current page instead
            // of going back to page 1.
            base.RefreshView();

            RequestData(new DataRequestParam(
                            DataRequestTypes.ArtistDetailInfo,
                            CurrentModel
                            )
                        );

            RequestData(new DataRequestParam(
                            DataRequestTypes.ArtistDetailTopChartSongList,
                            CurrentModel,
                            CurrentPageNumber
                            ),
                        ReflectionUtility.GetPropertyName(() => IsSongListLoading)
                        );
        }
        #endregion

        #region OnModelLoaded

        /// <summary>
        /// Model을 로드합니다.
        /// </summary>
        /// <param name="args"></param>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // 서버 연결 실패 시
            if (args.Model is Error)
            {
                // On an Error model only the failure flag is set, and the previously loaded data
                // stays in place.
                IsFailToLoadView = true;
            }
            else
            {
                // The request type is stored as an untyped value, so it is cast back to decide
                // which property the reply fills.
                switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
                {
                    // 아티스트 상세 정보 로드
                    case DataRequestTypes.ArtistDetailInfo:
                        // A reply of any other model type becomes null here and clears the artist
                        // info.
                        ArtistDetailInfo = args.Model as Artist;
                        break;

                    // 팝송 차트 곡 로드
                    case DataRequestTypes.ArtistDetailTopChartSongList:
                        ArtistDetailTopChartSongList = args.Model as SongList;
                        // Clears the selection, because the old selected row no longer matches the
                        // newly loaded page.
                        SelectedIndex = -1;
                        break;

                    default:
                        break;
                }
            }
        }

        #endregion
                
        #region Helper Methods

        /// <summary>
        /// 하위 컨텐츠 리스트 ViewModel 을 생성합니다.
        /// </summary>
        /// <returns></returns>
        private List<ThumbnailListControlVMBase> CreateRelativeContentsVMs()
        {
            List<ThumbnailListControlVMBase> result = new List<ThumbnailListControlVMBase>();

            // Builds one child view model per configured entry, in the setting's order.
            // ContentsType is compared in lower case, so "Album" and "VIDEO" also match. Other
            // types are skipped.
            foreach (CustomListInfo info in CommonResource.StoreSetting.ArtistDetailCustomListSetting)
            {
                switch (info.ContentsType.ToLower())
                {
                    case "album":
                        result.Add(new CustomAlbumListVM(info.Title,
                            DataRequestTypes.CustomContentsList,
                            CurrentModel, info));
                        break;
                    case "video":
                        result.Add(new CustomVideoListVM(info.Title,
                            DataRequestTypes.CustomContentsList,
                            CurrentModel, info));
                        break;
                    default:
                        break;
                }
            }

            return result;
        }        
        #endregion
        
        #region Properties
        
        public bool IsSongListLoading
        {
            get { return _isSongListLoading; }
            set
            {
                _isSongListLoading = value;
                OnPropertyChanged("IsSongListLoading");
            }
        }

        public ReadOnlyCollection<ThumbnailListControlVMBase> RelativeContentsVMs
        {
            get
            {
                // Built once, on first read, from CurrentModel and the settings at that time;
                // later changes to either are not reflected.
                if (_relativeContentsVMs == null)
                {
                    List<ThumbnailListControlVMBase> list = CreateRelativeContentsVMs();
                    _relativeContentsVMs = new ReadOnlyCollection<ThumbnailListControlVMBase>(list);
                }

                return _relativeContentsVMs;
            }
        }

        public Priority Priority
        {
            get { return priority; }
            set
            {
                // Notifies only on a real change, and raises all three bool names as well, so
                // every dependent flag is re-read together.
                if (priority != value)
                {
                    priority = value;
                    OnPropertyChanged("Priority", 
                        "IsAnotherAlbumPriority", 
                        "IsMusicVideoPriority", 
                        "IsRecommendAlbumPriority");
                }
            }
        }
        
        public bool IsAnotherAlbumPriority
        {
            get { return Priority == Priority.AnotherAlbum; }
            // Setting false keeps the current priority. For example, when Priority is MusicVideo,
            // assigning false here leaves MusicVideo and raises no notification; a choice can only
            // be changed by setting another flag true.
            set { Priority = value ? Priority.AnotherAlbum : Priority; }
        }

        public bool IsMusicVideoPriority
        {
            get { return Priority == Priority.MusicVideo; }
            set { Priority = value ? Priority.MusicVideo : Priority; }
        }

        public bool IsRecommendAlbumPriority
        {
            get { return Priority == Priority.RecommendAlbum; }
            set { Priority = value ? Priority.RecommendAlbum : Priority; }
        }

        public Artist ArtistDetailInfo
        {
            get { return _artistDetailInfo; }
            set
            {
                _artistDetailInfo = value;
                OnPropertyChanged("ArtistDetailInfo");
            }
        }

        public SongList ArtistDetailTopChartSongList
        {
            get { return _artistDetailTopChartSongList; }
            set
            {
                _artistDetailTopChartSongList = value;
                OnPropertyChanged("ArtistDetailTopChartSongList");
            }
        }

        public AlbumList DetailAnotherAlbumList
        {
            get { return _detailAnotherAlbumList; }
            set
            {
                _detailAnotherAlbumList = value;
                OnPropertyChanged("DetailAnotherAlbumList");
            }
        }

        public AlbumList DetailRecommendAlbumList
        {
            get { return _detailRecommendAlbumList; }
            set
            {
                _detailRecommendAlbumList = value;
                OnPropertyChanged("DetailRecommendAlbumList");
            }
        }

        public MusicVideoList DetailMusicVideoList
        {
            get { return _detailMusicVideoList; }
            set
            {
                _detailMusicVideoList = value;
                OnPropertyChanged("DetailMusicVideoList");
            }
        }

        public string CurrentPageNumber
        {
            get { return _currentPageNumber; }
            set
            {
                // Raises the change notification on every assignment, even if the value is the
                // same.
                _currentPageNumber = value;
                OnPropertyChanged("CurrentPageNumber");
            }
        }
        #endregion
    }
}
