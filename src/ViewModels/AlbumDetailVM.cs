/*
 * Backs an album detail screen: the constructor keeps the navigation model, picks a view title and
 * calls RefreshView, which requests album info, review, included songs and one page of comments.
 * Each result comes back through OnModelLoaded, which matches it to its request type and stores it
 * in a bound property. Review editing goes through OpinionCommand into OnOpinionProgress, which
 * checks the input and sends an insert, update or delete request built from the loaded comment
 * list. OnResultComment then reloads the comments, and OnMyValuationInfo copies the user's own
 * review back into the editing fields. CurrentPageNumber is shared by every comment request,
 * including paging.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;

using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.Utils;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.UI.Dialogs;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.ViewModels;
using Evvinor.MVVM;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Album Detail View
    /// </summary>
    public class AlbumDetailVM : MusicStorePlayVMBase, IListPagingVM
    {
        #region Private Field
        /// <summary>
        /// Created on first read of OpinionCommand and reused afterwards.
        /// </summary>
        ICommand _opinionCommand;
        bool _isIncludeSongListLoading;

        /// <summary>
        /// Built once, on first read of RelativeContentsVMs, from the store settings; later setting
        /// changes are not picked up.
        /// </summary>
        private ReadOnlyCollection<ThumbnailListControlVMBase> _relativeContentsVMs;

        /// <summary>
        /// Backing field for Priority; the three Is...Priority properties are all computed from it.
        /// </summary>
        private Priority priority;
        private Album _albumInfo;
        private Album _albumDescription;
        private AlbumList _detailAnotherAlbumList;
        private CommentList _albumCommentList;
        /// <summary>
        /// True only while the loaded comment list holds the user's own review with a non-empty
        /// CvSeq.
        /// </summary>
        private bool _isExistMyValuation = false;
        private SongList _albumSongList;
        private AlbumList _detailRecommendAlbumList;
        private MusicVideoList _detailMusicVideoList;

        private string _opinionRating;
        private string _opinionContent;
        private Result _resultComment;
        private string _songListCurrentPageNumber;
        private string _opinionListCurrentPageNumber;
        #endregion

        #region Constructor

        public AlbumDetailVM(INavigationParam param)
            : base(param)
        {
            if (param == null)
            {
                // The base constructor has already run, but CurrentModel stays null and
                // RefreshView is not called, so this instance never requests data.
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[AlbumDetailVM] param is null");
                return;
            }
            CurrentModel = param.Model;
            IsExistMyValuation = false;
            // Must be set before RefreshView below, because the comment list request carries this
            // page number.
            CurrentPageNumber = "1";
            Album album = param.Model as Album;
            if (album != null)
            {
                // Compared against string.Empty, so only an empty title falls back to the artist
                // name, and then to an empty name.
                if(album.AlbumTitle != string.Empty)
                {
                    this.ViewName = album.AlbumTitle;
                }
                else
                {
                    if (!string.IsNullOrEmpty(album.ArtistName))
                    {
                        this.ViewName = album.ArtistName;
                    }
                    else
                    {
                        this.ViewName = string.Empty;
                    }
                }

            }
            else
            {
                Evvinor.Interface.Util.EvvinorLogger.Log("[MS][AlbumDetailVM][AlbumDetailVM] param.Model is null.");
            }
            // Runs last so that CurrentModel and CurrentPageNumber are already set when the
            // requests are built.
            this.RefreshView();
        }
        #endregion
        #region Properties
        public bool IsIncludeSongListLoading
        {
            get
            {
                return _isIncludeSongListLoading;
            }
            set
            {
                _isIncludeSongListLoading = value;
                this.OnPropertyChanged("IsIncludeSongListLoading");
            }
        }

        public ICommand OpinionCommand
        {
            get
            {
                // The command parameter is expected to be a DataRequestTypes value;
                // OnOpinionProgress reads both its name and its type.
                if (_opinionCommand == null)
                    _opinionCommand = new RelayCommand(param => this.OnOpinionProgress(param));
                return _opinionCommand;
            }
        }

        public ReadOnlyCollection<ThumbnailListControlVMBase> RelativeContentsVMs
        {
            get
            {
                if (_relativeContentsVMs == null)
                {
                    // Reading this property builds the list, and the VMs take CurrentModel, so the
                    // first read must come after the constructor has set it.
                    List<ThumbnailListControlVMBase> tempList = CreateRelativeContentsVMs();
                    _relativeContentsVMs = new ReadOnlyCollection<ThumbnailListControlVMBase>(tempList);
                }
                return _relativeContentsVMs;
            }
        }

        private List<ThumbnailListControlVMBase> CreateRelativeContentsVMs()
        {
            List<ThumbnailListControlVMBase> tempVMs = new List<ThumbnailListControlVMBase>();

            // Each setting entry yields at most one VM, in setting order, and the type is matched
            // case-insensitively. For example, the entries Album, Foo, VIDEO yield an album VM and
            // a video VM, and Foo is skipped.
            foreach (var setting in CommonResource.StoreSetting.AlbumDetailCustomListSetting)
            {
                switch (setting.ContentsType.ToLower())
                {
                    case "album":
                        {
                            tempVMs.Add(new CustomAlbumListVM(setting.Title, DataRequestTypes.CustomContentsList, this.CurrentModel, setting));
                            break;
                        }
                    case "video":
                        {
                            tempVMs.Add(new CustomVideoListVM(setting.Title, DataRequestTypes.CustomContentsList, this.CurrentModel, setting));
                            break;
                        }
                    default:
                        {
                            break;
                        }
                }
            }
            return tempVMs;
        }
        public Priority Priority
        {
            get
            {
                return this.priority;
            }
            set
            {
                // Assigning the same value returns early, so no change notifications are raised.
                if (this.priority == value)
                {
                    return;
                }
                this.priority = value;
                // The three derived booleans are raised along with Priority because their values
                // are computed from it.
                this.OnPropertyChanged("Priority", "IsAnotherAlbumPriority", "IsMusicVideoPriority", "IsRecommendAlbumPriority");
            }
        }

        public bool IsAnotherAlbumPriority
        {
            get
            {
                return this.Priority == Priority.AnotherAlbum;
            }
            set
            {
                // Assigning true switches Priority to AnotherAlbum, while false leaves it
                // unchanged. Unchecking a bound option therefore never clears the selection; only
                // checking another option moves it.
                this.Priority = value ? Priority.AnotherAlbum : this.Priority;
            }
        }

        public bool IsMusicVideoPriority
        {
            get
            {
                return this.Priority == Priority.MusicVideo;
            }
            set
            {
                this.Priority = value ? Priority.MusicVideo : this.Priority;
            }
        }

        public bool IsRecommendAlbumPriority
        {
            get
            {
                return this.Priority == Priority.RecommendAlbum;
            }
            set
            {
                this.Priority = value ? Priority.RecommendAlbum : this.Priority;
            }
        }

        public Album AlbumInfo
        {
            get
            {
                return _albumInfo;
            }
            set
            {
                _albumInfo = value;
                this.OnPropertyChanged("AlbumInfo");
            }
        }

        public Album AlbumDescription
        {
            get
            {
                return _albumDescription;
            }
            set
            {
                _albumDescription = value;
                this.OnPropertyChanged("AlbumDescription");
            }
        }

        public AlbumList DetailAnotherAlbumList
        {
            get
            {
                return _detailAnotherAlbumList;
            }
            set
            {
                _detailAnotherAlbumList = value;
                this.OnPropertyChanged("DetailAnotherAlbumList");
            }
        }

        public CommentList AlbumCommentList
        {
            get
            {
                return _albumCommentList;
            }
            set
            {
                _albumCommentList = value;
                this.OnPropertyChanged("AlbumCommentList");
            }
        }

        public bool IsExistMyValuation
        {
            get
            {
                return _isExistMyValuation;
            }
            set
            {
                _isExistMyValuation = value;
                this.OnPropertyChanged("IsExistMyValuation");
            }
        }

        public SongList AlbumSongList
        {
            get
            {
                return _albumSongList;
            }
            set
            {
                _albumSongList = value;
                this.OnPropertyChanged("AlbumSongList");
            }
        }

        public AlbumList DetailRecommendAlbumList
        {
            get
            {
                return _detailRecommendAlbumList;
            }
            set
            {
                _detailRecommendAlbumList = value;
                this.OnPropertyChanged("DetailRecommendAlbumList");
            }
        }

        public MusicVideoList DetailMusicVideoList
        {
            get
            {
                return _detailMusicVideoList;
            }
            set
            {
                _detailMusicVideoList = value;
                this.OnPropertyChanged("DetailMusicVideoList");
            }
        }

        public string OpinionRating
        {
            get
            {
                return _opinionRating;
            }
            set
            {
                _opinionRating = value;
                this.OnPropertyChanged("OpinionRating");
            }
        }

        public string OpinionContent
        {
            get
            {
                return _opinionContent;
            }
            set
            {
                _opinionContent = value;
                this.OnPropertyChanged("OpinionContent");
            }
        }

        public Result ResultComment
        {
            get
            {
                return _resultComment;
            }
            set
            {
                _resultComment = value;
                this.OnPropertyChanged("ResultComment");
            }
        }

        public String SongListCurrentPageNumber
        {
            get
            {
                return _songListCurrentPageNumber;
            }
        }

        public String OpinionListCurrentPageNumber
        {
            get
            {
                return _opinionListCurrentPageNumber;
            }
        }

        /// <summary>
        /// Set from param.Model in the constructor and used as the model for the four initial
        /// requests and for every custom list VM.
        /// </summary>
        private IContentsStoreModel CurrentModel { get; set;}
        #endregion

        #region Methods
        protected override void RequestInitializingData()
        {
            base.RequestInitializingData();
        }

        public override void RefreshView()
        {
            base.RefreshView();

            // These four requests are sent in order, but OnModelLoaded matches each result by
            // request type, so their replies can arrive in any order.
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailInfo, this.CurrentModel));
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailReview, this.CurrentModel));
            // Only the song list request also passes a property name, taken from
            // IsIncludeSongListLoading through ReflectionUtility rather than written as a literal.
            RequestData(new DataRequestParam(DataRequestTypes.AlbumDetailIncludeSongList, this.CurrentModel), ReflectionUtility.GetPropertyName(() => IsIncludeSongListLoading));
            // When called from the constructor this requests comment page "1"; after paging it
            // requests the page currently selected.
            RequestData(new DataRequestParam(DataRequestTypes.AlbumCommentList, this.CurrentModel, this.CurrentPageNumber));            
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            // The base handler runs first. On an Error model the view is marked as failed and none
            // of the properties below are overwritten.
            base.OnModelLoaded(args);

            // 데이터 요청 에러인 경우
            if (args.Model is Evvinor.Plugin.StoreLib.Models.Error)
            {
                this.IsFailToLoadView = true;
                return;
            }

            // Results are stored with "as" casts, so a model of an unexpected type sets the
            // matching property to null.
            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.AlbumDetailInfo:
                    this.AlbumInfo = args.Model as Album;
                    // Reading RelativeContentsVMs here may build the list for the first time. Only
                    // the first entry is checked, so if it is a video list no album UID is passed
                    // on.
                    if (AlbumInfo != null
                        && this.RelativeContentsVMs != null
                        && this.RelativeContentsVMs.Count > 0)
                    {
                        var customAlbumVM = this.RelativeContentsVMs[0] as CustomAlbumListVM;
                        if (customAlbumVM != null)
                        {
                            customAlbumVM.SelectedAlbumUID = AlbumInfo.AlbumUid;
                        }
                    }
                    break;

                case DataRequestTypes.AlbumD_AnotherAlbumList:
                    this.DetailAnotherAlbumList = args.Model as AlbumList;
                    break;

                case DataRequestTypes.AlbumD_MusicVideoList:
                    this.DetailMusicVideoList = args.Model as MusicVideoList;
                    break;

                case DataRequestTypes.AlbumD_RecommendAlbumList:
                    this.DetailRecommendAlbumList = args.Model as AlbumList;
                    break;

                case DataRequestTypes.AlbumDetailIncludeSongList:
                    this.AlbumSongList = args.Model as SongList;
                    break;

                case DataRequestTypes.AlbumDetailReview:
                    this.AlbumDescription = args.Model as Album;
                    break;

                case DataRequestTypes.AlbumCommentList:
                    this.AlbumCommentList = args.Model as CommentList;
                    // Must run after AlbumCommentList is assigned, because it reads the user's own
                    // review from that list.
                    this.OnMyValuationInfo();
                    break;

                // Insert, update and delete are handled alike; the request type is passed on so
                // that OnResultComment can pick the success message.
                case DataRequestTypes.AlbumInsertComment:
                    this.ResultComment = args.Model as Result;
                    this.OnResultComment((DataRequestTypes)args.DataRequestParam.DataRequestType);
                    break;

                case DataRequestTypes.AlbumUpdateComment:
                    this.ResultComment = args.Model as Result;
                    this.OnResultComment((DataRequestTypes)args.DataRequestParam.DataRequestType);
                    break;

                case DataRequestTypes.AlbumDeleteComment:
                    this.ResultComment = args.Model as Result;
                    this.OnResultComment((DataRequestTypes)args.DataRequestParam.DataRequestType);
                    break;

                default:
                    break;
            }
        }

        protected override void OnPostMsgToFacebookCommand(object param)
        {
            // The base handler runs first; PostSNSMessage then posts only once the album info has
            // loaded.
            base.OnPostMsgToFacebookCommand(param);

            //send post to SNS
            this.PostSNSMessage();
        }

        protected override void OnPostMsgToTwitterCommand(object param)
        {
            base.OnPostMsgToTwitterCommand(param);

            //send post to SNS
            this.PostSNSMessage();
        }

        public override void PlayBackCommand_Execute(object param)
        {
            // A Song parameter plays the whole album song list starting from that song. A null
            // parameter starts from the first selected item, and any other parameter does nothing.
            // AlbumSongList must already be loaded, because it is read without a check.
            if (param is Song)
            {
                PlaylistManager.PlaybackItems(null, this.AlbumSongList.Songs, param as Song);
            }
            else if (param == null && this.SelectedItems != null && this.SelectedItems.Count > 0)
            {
                PlaylistManager.PlaybackItems(null, this.AlbumSongList.Songs, this.SelectedItems[0] as Song);
            }
        }
        #endregion

        private void PostSNSMessage()
        {
            // Nothing is posted until AlbumInfo has loaded or if no SNS service is available.
            if (this.SNSService == null || this.AlbumInfo == null)
            {
                return;
            }
            // The link is the configured base URL with the album UID appended, so a base "B" and a
            // UID "42" give "B42".
            this.SNSService.Post(CommonResource.StoreSetting.SNSAlbumBaseURL + this.AlbumInfo.AlbumUid, this.AlbumInfo.AlbumTitle);
        }

        private void OnOpinionProgress(object param)
        {
            // The parameter's text decides the path: an enum value such as AlbumDeleteComment
            // contains "Delete" and goes to confirmation, while any other value goes through input
            // validation.
            if (!param.ToString().Contains("Delete"))
            {
                if (String.IsNullOrEmpty(OpinionContent))
                {
                    EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0271, CommonResource.StringResource.MS_RES0087);
                    return;
                }

                // A rating of "0" counts as missing, as does an empty one.
                if (String.IsNullOrEmpty(OpinionRating) || OpinionRating.Equals("0"))
                {
                    EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0272, CommonResource.StringResource.MS_RES0087);
                    return;
                }

                // A review of 51 characters or more is rejected; exactly 50 is accepted.
                if (OpinionContent.Length > 50)
                {
                    EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0273, CommonResource.StringResource.MS_RES0087);
                    return;
                }
                
            }
            else
            {
                var result = EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0255, CommonResource.StringResource.MS_RES0087, System.Windows.MessageBoxButton.OKCancel);
                // The dialog result is compared by its name, so only Cancel stops the delete.
                if (result.ToString().Equals("Cancel"))
                {
                    return;
                }
            }

            // Requires AlbumCommentList to be loaded, since its ContentUid and MyValuationInfo are
            // read without a null check.
            if (MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
            {
                ValuationInfo valuationInfo = new ValuationInfo();
                valuationInfo.Point = OpinionRating;
                valuationInfo.UserReview = OpinionContent;
                // Carries the sequence number of the user's existing review when there is one, and
                // null otherwise.
                valuationInfo.CvSeq = this.AlbumCommentList.MyValuationInfo != null ? this.AlbumCommentList.MyValuationInfo.CvSeq : null;

                CommentList commentList = new CommentList();
                commentList.ContentUid = AlbumCommentList.ContentUid;
                commentList.MyValuationInfo = valuationInfo;

                // Only a DataRequestTypes parameter is sent, as insert, update or delete on the
                // current page; any other parameter is logged and nothing is sent.
                if (param is DataRequestTypes)
                {
                    RequestData(new DataRequestParam((DataRequestTypes)param, commentList, this.CurrentPageNumber));
                }
                else
                {
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnOpinionProgress] param is not DataRequestTypes : AlbumDetailVM");
                }
            }
            else
            {
                // When the user is not signed in, the sign-in popup is shown and the state is
                // checked again once it returns.
                MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));
                if(!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                    return;
                // After sign-in only the comment list is reloaded, so the user's own review can
                // fill the fields; the opinion itself is not sent and must be submitted again.
                RequestData(new DataRequestParam(DataRequestTypes.AlbumCommentList, AlbumInfo));
            }
        }

        private void OnMyValuationInfo()
        {
            try
            {
                // An absent list or an absent MyValuationInfo returns without touching
                // IsExistMyValuation, so it keeps its previous value.
                if (this.AlbumCommentList == null)
                    return;

                if (this.AlbumCommentList.MyValuationInfo == null)
                    return;

                // An empty CvSeq means the user has no review of their own yet.
                if (String.IsNullOrEmpty(this.AlbumCommentList.MyValuationInfo.CvSeq))
                {
                    IsExistMyValuation = false;
                    return;
                }
                else
                {
                    // Prefills the editing fields with the user's own review, so a later submit
                    // sends it with its CvSeq.
                    this.OpinionRating = this.AlbumCommentList.MyValuationInfo.Point;
                    this.OpinionContent = this.AlbumCommentList.MyValuationInfo.UserReview;
                    this.IsExistMyValuation = true;
                }
            }
            catch (Exception)
            { }
        }

        private void OnResultComment(DataRequestTypes types)
        {
            // A result code of "1" counts as success. Update and insert show their own messages
            // and delete shows none, then the comments reload at the current page, which runs
            // OnMyValuationInfo again.
            if (this.ResultComment.ResultCode.Equals("1"))
            {
                if (types == DataRequestTypes.AlbumUpdateComment)
                    EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0256, CommonResource.StringResource.MS_RES0087);
                else if (types == DataRequestTypes.AlbumInsertComment)
                    EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0257, CommonResource.StringResource.MS_RES0087);
                RequestData(new DataRequestParam(DataRequestTypes.AlbumCommentList, AlbumInfo, this.CurrentPageNumber));
            }
            else
            {
                // On failure the message text from the result is shown as it is.
                EvvinorMessageBox.Show(this.ResultComment.Message, CommonResource.StringResource.MS_RES0087);
            }
        }

        /// <summary>
        /// Stored as a string and initialised to "1" by the constructor. It is shared by
        /// RefreshView, comment submissions, the reload after a result and paging.
        /// </summary>
        String _currentPageNumber;

        public String CurrentPageNumber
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

        /// <summary>
        /// Created on first read of ListPagingChangedCommand and reused afterwards.
        /// </summary>
        ICommand _listPagingChangedCommand;
        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (_listPagingChangedCommand == null)
                    _listPagingChangedCommand = new RelayCommand(param => this.OnListPagingChanged(param));
                return _listPagingChangedCommand;
            }
        }

        public void OnListPagingChanged(object param)
        {
            // A string parameter such as "3" selects comment page 3. Any other parameter keeps the
            // current page, and the reload below still runs.
            string newPageNumber = param as string;
            if (newPageNumber != null)
            {
                this.CurrentPageNumber = newPageNumber;
            }
            RequestData(new DataRequestParam(DataRequestTypes.AlbumCommentList, AlbumInfo, this.CurrentPageNumber));
        }
    }
}
