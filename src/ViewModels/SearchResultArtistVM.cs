/*
 * Shows artist search results one page at a time. The constructor, RefreshView and
 * OnListPagingChanged all send the same SearchResultArtist request built from the current search
 * string and page number, and OnModelLoaded stores the returned artist list for binding. Paging
 * works by changing CurrentPageNumber before the request is sent, and the Facebook and Twitter
 * share commands both post an artist link through the shared SNS service.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels {
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Core.Utils;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.ViewModels;
    using Evvinor.Plugin.StoreLib.WebData;
    using System.Windows.Input;

    public class SearchResultArtistVM : MusicStorePlayVMBase, IListPagingVM {
        private ICommand _listPagingChangedCommand;
        private string _currentPageNumber;
        private bool _isArtistListLoading;
        private SingleStringModel _searchStringModel;
        private ArtistList _searchResultD_Artist;

        #region Public Method

        public SearchResultArtistVM(INavigationParam param)
            : base(param) {
            // The page is set to "1" before any early return, so every later request has a page
            // value to send.
            CurrentPageNumber = "1";

            // When the model is an Artist the constructor logs and returns before setting the
            // search string or view name, so no search is requested; any other model is read as a
            // SingleStringModel, and a model of another type leaves SearchStringModel null.
            if (param.Model is Artist) {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[SearchResultArtistVM] param is not the Artist type");
                return;
            }

            this.SearchStringModel = param.Model as SingleStringModel;
            this.ViewName = Evvinor.Plugin.MusicStore.Models.CommonResource.StringResource.MS_RES0289;
            // The second argument is the name of IsArtistListLoading, resolved from the lambda so
            // the string follows the property if it is renamed.
            RequestData(
                new DataRequestParam(DataRequestTypes.SearchResultArtist
                    , this.SearchStringModel
                    , this.CurrentPageNumber)
                , ReflectionUtility.GetPropertyName(() => IsArtistListLoading));
        }

        protected override void OnPostMsgToFacebookCommand(object param) {
            base.OnPostMsgToFacebookCommand(param);
            PostSNSMessage(param);
        }

        protected override void OnPostMsgToTwitterCommand(object param) {
            base.OnPostMsgToTwitterCommand(param);
            PostSNSMessage(param);
        }

        /// <summary>
        /// Posts nothing when no SNS service is available or the item is not an Artist. The link is
        /// the configured artist base URL followed directly by ArtistUid with no separator added,
        /// and the artist name goes as the message.
        /// </summary>
        private void PostSNSMessage(object param) {
            if (SNSService == null) {
                return;
            }

            if (param is Artist) {
                Artist model = param as Artist;
                SNSService.Post(Evvinor.Plugin.MusicStore.Models.CommonResource.StoreSetting.SNSArtistBaseURL + model.ArtistUid, model.ArtistName);
            }
        }

        public override void RefreshView() {
            base.RefreshView();
            RequestData(
                new DataRequestParam(DataRequestTypes.SearchResultArtist
                , this.SearchStringModel
                , this.CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => this.IsArtistListLoading)
                );
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args) {
            base.OnModelLoaded(args);

            // An error answer flags the view as failed and stops, so the last successful result
            // stays in SearchResultD_Artist.
            if (args.Model is Error) {
                IsFailToLoadView = true;
                return;
            }

            DataRequestTypes requestType = (DataRequestTypes)args.DataRequestParam.DataRequestType;
            if (requestType == DataRequestTypes.SearchResultArtist) {
                this.SearchResultD_Artist = args.Model as ArtistList;
            }
        }

        #endregion Public Method

        #region Property

        /// <summary>
        /// Held as a string; OnListPagingChanged copies the command parameter into it unchanged,
        /// and it goes into the request as is.
        /// </summary>
        public string CurrentPageNumber {
            get { return _currentPageNumber; }
            set {
                _currentPageNumber = value;
                OnPropertyChanged("CurrentPageNumber");
            }
        }

        public override string ContentsType {
            get { return "private"; }
        }

        public bool IsArtistListLoading {
            get { return _isArtistListLoading; }
            set {
                _isArtistListLoading = value;
                OnPropertyChanged("IsArtistListLoading");
            }
        }

        public SingleStringModel SearchStringModel {
            get { return _searchStringModel; }
            set {
                _searchStringModel = value;
                OnPropertyChanged("SearchStringModel");
            }
        }

        public ArtistList SearchResultD_Artist {
            get { return _searchResultD_Artist; }
            set {
                _searchResultD_Artist = value;
                OnPropertyChanged("SearchResultD_Artist");
            }
        }

        #region IListPagingVM Members

        public ICommand ListPagingChangedCommand {
            get {
                if (_listPagingChangedCommand == null) {
                    _listPagingChangedCommand = new RelayCommand
                     (
                         (param) => {
                             this.OnListPagingChanged(param);
                         }
                     );
                }

                return _listPagingChangedCommand;
            }
        }

        /// <summary>
        /// A parameter that is not a string keeps the current page, yet the request is still sent,
        /// so it acts as a reload of that page.
        /// </summary>
        public void OnListPagingChanged(object param) {
            string pageNo = param as string;
            if (pageNo != null) {
                CurrentPageNumber = pageNo;
            }

            RequestData(new DataRequestParam(DataRequestTypes.SearchResultArtist
                , this.SearchStringModel
                , this.CurrentPageNumber),
                ReflectionUtility.GetPropertyName(() => this.IsArtistListLoading)
                );
        }

        #endregion IListPagingVM Members
        #endregion Property
    }
}
