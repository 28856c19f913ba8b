/*
 * Shows one search's results in four sections: songs fetched directly here, and artists, albums
 * and music videos fetched by three child thumbnail-list view models, all built from the same
 * SingleStringModel. ExistResult starts false and is only OR-ed with "this section has items", so
 * it turns true as soon as any section reports a result. A failure in any child or an Error reply
 * marks the whole view as failed. The "more" commands navigate to per-type result views with the
 * same search model, and RefreshView reloads all four sections.
 */
using System;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class SearchResultVM : MusicStorePlayVMBase
    {
        /// <summary>
        /// A null param or a model that is not SingleStringModel logs and returns before any
        /// request, leaving the three child view models unset.
        /// </summary>
        public SearchResultVM(INavigationParam naviParam) : base(naviParam)
        {
            // Set before the early returns so a view without a valid query reports no result.
            ExistResult = false;
            if (naviParam == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[SearchResultVM] param is null");
                return;
            }

            if (naviParam.Model is SingleStringModel)
            {
                SearchStringModel = naviParam.Model as SingleStringModel;
                this.ViewName = CommonResource.StringResource.MS_RES0289;
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[SearchResultVM] param is not SingleStringModel type");
                return;
            }

            // The song request sends the search model itself, with IsSongListLoading named as its
            // loading flag.
            RequestData(new DataRequestParam(DataRequestTypes.SearchResultSongLight, SearchStringModel), ReflectionUtility.GetPropertyName(() => this.IsSongListLoading));
            // Each child gets its section title resource, its own request type, the command its
            // "more" action runs, and the raw navigation model as its query.
            this._artistThumbnailListControlVM = new ArtistThumbnailListControlVM(CommonResource.StringResource.MS_RES0184, DataRequestTypes.SearchResultArtistLight, new RelayCommand((param) =>
            {
                this.OnNavigateSearchResultDetailArtist(param);
            }), naviParam.Model);
            this._artistThumbnailListControlVM.ModelLoadedCompleted += new ModelLoadedEventHandler(
               (sender, arg) =>
               {
                   // OR rather than assignment keeps an empty section from clearing a hit in
                   // another: artists 0 then albums 3 gives true, and albums 3 then artists 0
                   // stays true.
                   this.ExistResult |= arg.LoadedCount > 0;
               });
            // Any section's failure fails the whole view, through the three handlers below.
            this._artistThumbnailListControlVM.FailToLoadModel += _artistThumbnailListControlVM_FailToLoadModel;
            this._albumThumbnailListControlVM = new AlbumThumbnailListControlVM(CommonResource.StringResource.MS_RES0188, DataRequestTypes.SearchResultAlbumLight, new RelayCommand((param) =>
            {
                this.OnNavigateSearchResultDetailAlbum(param);
            }), naviParam.Model);
            this._albumThumbnailListControlVM.ModelLoadedCompleted += new ModelLoadedEventHandler(
               (sender, arg) =>
               {
                   this.ExistResult |= arg.LoadedCount > 0;
               });
            this._albumThumbnailListControlVM.FailToLoadModel += _albumThumbnailListControlVM_FailToLoadModel;
            this._videoThumbnailListControlVM = new VideoThumbnailListControlVM(CommonResource.StringResource.MS_RES0189, DataRequestTypes.SearchResultMusicVideoLight, new RelayCommand((param) =>
            {
                this.OnNavigateSearchResultDetailMusicVideo(param);
            }), naviParam.Model);
            this._videoThumbnailListControlVM.ModelLoadedCompleted += new ModelLoadedEventHandler(
               (sender, arg) =>
               {
                   this.ExistResult |= arg.LoadedCount > 0;
               });
            this._videoThumbnailListControlVM.FailToLoadModel += _videoThumbnailListControlVM_FailToLoadModel;
        }

        /// <summary>
        /// Runs the base close, then takes the FailToLoadModel handlers off each child list.
        /// </summary>
        public override void Close()
        {
            base.Close();

            this._artistThumbnailListControlVM.ModelLoadedCompleted -= new ModelLoadedEventHandler(
               (sender, arg) =>
               {
                   this.ExistResult |= arg.LoadedCount > 0;
               });
            this._artistThumbnailListControlVM.FailToLoadModel -= _artistThumbnailListControlVM_FailToLoadModel;
            this._albumThumbnailListControlVM.ModelLoadedCompleted -= new ModelLoadedEventHandler(
               (sender, arg) =>
               {
                   this.ExistResult |= arg.LoadedCount > 0;
               });
            this._albumThumbnailListControlVM.FailToLoadModel -= _albumThumbnailListControlVM_FailToLoadModel;
            this._videoThumbnailListControlVM.ModelLoadedCompleted -= new ModelLoadedEventHandler(
               (sender, arg) =>
               {
                   this.ExistResult |= arg.LoadedCount > 0;
               });
            this._videoThumbnailListControlVM.FailToLoadModel -= _videoThumbnailListControlVM_FailToLoadModel;
        }

        #region Command
        private ICommand _seeMoreListCommand;
        public ICommand SeeMoreListCommand
        {
            get
            {
                if (this._seeMoreListCommand == null)
                {
                    this._seeMoreListCommand = new RelayCommand((param) =>
                    {
                        this.OnSeeMoreList(param);
                    });
                }
                return this._seeMoreListCommand;
            }
        }
        /// <summary>
        /// Opens the full track list for the same search; the command argument is not used.
        /// </summary>
        private void OnSeeMoreList(object param)
        {
            MusicStoreManager.Instance.Navigate(
                new NavigationParam(MusicStoreViewTypes.SearchResultTrackListView, this.SearchStringModel));
        }
        
        /// <summary>
        /// The three failure handlers do the same thing, one per child list.
        /// </summary>
        private void _videoThumbnailListControlVM_FailToLoadModel(object sender, EventArgs e)
        {
            this.IsFailToLoadView = true;
        }

        private void _albumThumbnailListControlVM_FailToLoadModel(object sender, EventArgs e)
        {
            this.IsFailToLoadView = true;
        }

        private void _artistThumbnailListControlVM_FailToLoadModel(object sender, EventArgs e)
        {
            this.IsFailToLoadView = true;
        }

        /// <summary>
        /// Each section's "more" command opens that type's full result view with the same search
        /// model; param is not used.
        /// </summary>
        private void OnNavigateSearchResultDetailArtist(object param)
        {
            MusicStoreManager.Instance.Navigate(
                new NavigationParam(MusicStoreViewTypes.SearchResultArtistView, this.SearchStringModel));
        }

        private void OnNavigateSearchResultDetailAlbum(object param)
        {
            MusicStoreManager.Instance.Navigate(
                new NavigationParam(MusicStoreViewTypes.SearchResultAlbumThumbnailView, this.SearchStringModel));
        }

        private void OnNavigateSearchResultDetailMusicVideo(object param)
        {
            MusicStoreManager.Instance.Navigate(
                new NavigationParam(MusicStoreViewTypes.SearchResultVideoThumbnailView, this.SearchStringModel));
        }

        /// <summary>
        /// Posts only when an SNS service exists and param is an Artist, linking the configured
        /// artist base URL with ArtistUid appended and using ArtistName as text; any other param
        /// posts nothing.
        /// </summary>
        private void PostSNSMessage(object param)
        {
            if (SNSService == null) return;

            if (param is Artist)
            {
                Artist _artist = param as Artist;
                SNSService.Post(CommonResource.StoreSetting.SNSArtistBaseURL + _artist.ArtistUid, _artist.ArtistName);
            }
        }

        /// <summary>
        /// Reloads the three children and re-requests songs with the stored search model;
        /// ExistResult is not reset, so an earlier hit stays true.
        /// </summary>
        public override void RefreshView()
        {
            base.RefreshView();

            this._albumThumbnailListControlVM.Refresh();
            this._artistThumbnailListControlVM.Refresh();
            this._videoThumbnailListControlVM.Refresh();

            var search = new DataRequestParam(DataRequestTypes.SearchResultSongLight, this.SearchStringModel);
            this.RequestData(search, ReflectionUtility.GetPropertyName(() => this.IsSongListLoading));
        }
        #endregion

        /// <summary>
        /// Error replies mark the view failed and return before ExistResult is touched.
        /// </summary>
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            if (args.Model is Error)
            {
                this.IsFailToLoadView = true;
                return;
            }

            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                // Replies to wish-list additions need no handling here.
                case DataRequestTypes.WishList_AddContents:
                    break;
                case DataRequestTypes.SearchResultSongLight:
                    SearchResultSong = args.Model as SongList;
                    // TotalCount is a string: "0" leaves ExistResult as it was, "12" makes it
                    // true, and text that is not an integer makes int.Parse throw.
                    ExistResult |= int.Parse(SearchResultSong.TotalCount) > 0;
                    break;
                default:
                    // Any other request type is only logged.
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] wrong model type");
                    break;
            }
        }

        // Content VM Inherited members
        public override string ContentsType { get { return "private"; } }

        // SNS
        protected override void OnPostMsgToFacebookCommand(object param)
        {
            // Base handling runs first, then the artist post below; the Twitter override follows
            // the same order.
            base.OnPostMsgToFacebookCommand(param);
            this.PostSNSMessage(param);
        }

        protected override void OnPostMsgToTwitterCommand(object param)
        {
            base.OnPostMsgToTwitterCommand(param);
            this.PostSNSMessage(param);
        }

        /// <summary>
        /// A Song param starts playback at that song; a null param starts at the first selected
        /// item. Any other param, or null with nothing selected, does nothing.
        /// </summary>
        public override void PlayBackCommand_Execute(object param)
        {
            if ((param as Song) != null)
            {
                // The whole search song list is the queue, with the chosen song as the starting
                // point.
                PlaylistManager.PlaybackItems(null, this.SearchResultSong.Songs, param as Song);
            }
            else if (param == null && this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                PlaylistManager.PlaybackItems(null, this.SearchResultSong.Songs, this.SelectedItems[0] as Song);
            }
        }

        #region For Binding
        /// <summary>
        /// Named as the loading flag of each song request.
        /// </summary>
        private bool _isSongListLoading;
        public bool IsSongListLoading
        {
            get { return this._isSongListLoading; }
            set
            {
                this._isSongListLoading = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.IsSongListLoading));
            }
        }
        
        /// <summary>
        /// Set false in the constructor and afterwards only OR-ed, so once true it stays true for
        /// this instance.
        /// </summary>
        private bool _existResult;
        public bool ExistResult
        {
            get { return this._existResult; }
            set
            {
                this._existResult = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.ExistResult));
            }
        }

        /// <summary>
        /// Set once in the constructor and reused by every navigation and refresh, so all result
        /// views share one query.
        /// </summary>
        private SingleStringModel _searchStringModel;
        public SingleStringModel SearchStringModel
        {
            get { return this._searchStringModel; }
            set
            {
                this._searchStringModel = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.SearchStringModel));
            }
        }

        /// <summary>
        /// Supplies the playback queue and stays null until the first song reply arrives.
        /// </summary>
        private SongList _searchResultSong;
        public SongList SearchResultSong
        {
            get { return this._searchResultSong; }
            set
            {
                this._searchResultSong = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.SearchResultSong));
            }
        }

        /// <summary>
        /// Created in the constructor, where its load and failure handlers are attached.
        /// </summary>
        ArtistThumbnailListControlVM _artistThumbnailListControlVM;
        public ArtistThumbnailListControlVM ArtistThumbnailListControlVM
        {
            get { return this._artistThumbnailListControlVM; }
            set
            {
                this._artistThumbnailListControlVM = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.ArtistThumbnailListControlVM));
            }
        }

        AlbumThumbnailListControlVM _albumThumbnailListControlVM;
        public AlbumThumbnailListControlVM AlbumThumbnailListControlVM
        {
            get { return this._albumThumbnailListControlVM; }
            set
            {
                this._albumThumbnailListControlVM = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.AlbumThumbnailListControlVM));
            }
        }

        VideoThumbnailListControlVM _videoThumbnailListControlVM;
        public VideoThumbnailListControlVM VideoThumbnailListControlVM
        {
            get { return this._videoThumbnailListControlVM; }
            set
            {
                this._videoThumbnailListControlVM = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => this.VideoThumbnailListControlVM));
            }
        }
        #endregion
    }
}
