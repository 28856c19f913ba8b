/*
 * Base for the thumbnail list view models. Every constructor stores the title, request type and
 * any model or settings, and at once sends a data request with the name of IsThumbnailListLoading.
 * Subclasses override OnModelLoaded to read the reply, and call OnModelLoadedCompleted or
 * OnFailToLoadModel to raise the completed and failure events. Refresh resends the request in a
 * form chosen by whether settings are present. ArtistSelectCommand opens the artist detail view
 * for an album or a video.
 */
using System;
using System.Linq.Expressions;
using System.Windows.Input;
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.StoreLib.Arguments;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Control Base Name
    /// </summary>
    public abstract class ThumbnailListControlVMBase : MusicStorePlayVMBase
    {
        #region Fields

        ICommand artistSelectCommand = null;
        bool _isThumbnailListLoading;

        private IContentsStoreModel _customSettingInfo;
        private IContentsStoreModel _model;
        private string _title;

        #endregion

        /// <summary>
        /// Requests with the request type alone and no model, and leaves Command unset.
        /// </summary>
        public ThumbnailListControlVMBase(string title, DataRequestTypes dataRequestType)
        {
            // initialize
            Title = title;
            CurrentRequestType = dataRequestType;

            RequestData(new DataRequestParam(CurrentRequestType), ReflectionUtility.GetPropertyName(() => IsThumbnailListLoading));
        }

        /// <summary>
        /// Chains to the four-argument command constructor with a null model, so the request is
        /// sent without a model before the command is stored.
        /// </summary>
        public ThumbnailListControlVMBase(string title, DataRequestTypes dataRequestType, ICommand command)
            : this(title, dataRequestType, command, null)
        {
        }

        public ThumbnailListControlVMBase(string title, DataRequestTypes dataRequestType, IContentsStoreModel model)
        {
            // initialize
            Title = title;
            Model = model;
            CurrentRequestType = dataRequestType;

            RequestData(new DataRequestParam(dataRequestType, model), ReflectionUtility.GetPropertyName(() => IsThumbnailListLoading));

        }


        /// <summary>
        /// Runs the model constructor first, so the request is already sent when the command is
        /// assigned. A null command is only logged and is then stored as null.
        /// </summary>
        public ThumbnailListControlVMBase(string title, DataRequestTypes dataRequestType, ICommand command, IContentsStoreModel model)
            : this(title, dataRequestType, model)
        {
            if (command == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[ThumbnailListControlVMBase] ArgumentNullException(\"command\")");
            }

            Command = command;
        }

        /// <summary>
        /// The only constructor that sets CustomSettingInfo. It sends a CustomListDataRequestParam
        /// with the literal "1", the same form Refresh uses when settings are present.
        /// </summary>
        public ThumbnailListControlVMBase(string title, DataRequestTypes dataRequestType, IContentsStoreModel model, IContentsStoreModel customSettingInfo)
        {
            // initialize
            Title = title;
            Model = model;
            CustomSettingInfo = customSettingInfo;
            CurrentRequestType = dataRequestType;
            RequestData(new CustomListDataRequestParam(dataRequestType, model, "1", customSettingInfo), ReflectionUtility.GetPropertyName(() => IsThumbnailListLoading));
        }


        #region Command

        /// <summary>
        /// The setter is private, so outside the command constructors the value can only be changed
        /// by overriding the getter, as the custom list classes do.
        /// </summary>
        public virtual ICommand Command
        {
            get;
            private set;
        }

        public ICommand ArtistSelectCommand
        {
            get
            {
                if (artistSelectCommand == null)
                    artistSelectCommand = new RelayCommand((param) =>
                    {
                        this.OnArtistSelect(param);
                    });
                return artistSelectCommand;
            }
        }

        /// <summary>
        /// Builds a new Artist from the album's or video's artist id and name. Any other parameter,
        /// including null, is logged with a string resource, and no navigation happens.
        /// </summary>
        void OnArtistSelect(object param)
        {
            Artist artist = new Artist();

            if (param is Album)
            {
                artist.ArtistUid = (param as Album).ArtistUid;
                artist.ArtistName = (param as Album).ArtistName;

            }

            else if (param is MusicVideo)
            {
                artist.ArtistUid = (param as MusicVideo).ArtistUid;
                artist.ArtistName = (param as MusicVideo).ArtistName;
            }

            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log(CommonResource.StringResource.MS_RES0270);
                return;
            }

            MusicStoreManager.Instance.Navigate(new NavigationParam(MusicStoreViewTypes.ArtistDetailView, artist));
        }



        #endregion

        /// <summary>
        /// Settings decide the request form: with CustomSettingInfo it is a custom-list request,
        /// otherwise a plain request with Model and "1". The two-argument constructor sends no "1",
        /// so a refresh can differ from the first request.
        /// </summary>
        public override void Refresh()
        {
            base.Refresh();
            if (this.CustomSettingInfo != null)
            {
                RequestData(new CustomListDataRequestParam(CurrentRequestType, Model, "1", this.CustomSettingInfo), ReflectionUtility.GetPropertyName(() => IsThumbnailListLoading));
            }

            else
            {
                RequestData(new DataRequestParam(CurrentRequestType, Model, "1"), ReflectionUtility.GetPropertyName(() => IsThumbnailListLoading));
            }
        }


        //Data가 미리 정해져 있는 Control에서 설정
        public DataRequestTypes CurrentRequestType { get; set; }

        #region Properties

        public bool IsThumbnailListLoading
        {
            get { return _isThumbnailListLoading; }
            set
            {
                _isThumbnailListLoading = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => IsThumbnailListLoading));
            }
        }

        /// <summary>
        /// Set only by the settings constructor, and raises no change notification.
        /// </summary>
        public IContentsStoreModel CustomSettingInfo
        {
            get
            {
                return this._customSettingInfo;
            }

            set
            {
                this._customSettingInfo = value;
            }
        }

        public IContentsStoreModel Model
        {
            get { return _model; }
            set
            {
                _model = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => Model));
            }
        }

        public string Title
        {
            get { return _title; }
            set
            {
                _title = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => Title));
            }
        }

        #endregion

        #region Event & Handler
        public event ModelLoadedEventHandler ModelLoadedCompleted;
        /// <summary>
        /// Subclasses call this after parsing a reply's total count; subscribers receive this
        /// object as sender, and with none attached the call does nothing.
        /// </summary>
        public void OnModelLoadedCompleted(ModelLoadedCountEventArgs args)
        {
            // Event에 바인딩 되어 있는 delegate를 호출
            if (this.ModelLoadedCompleted != null)
                ModelLoadedCompleted(this, args);
        }

        public event EventHandler FailToLoadModel;
        /// <summary>
        /// Raised by the list subclasses when the reply is an Error, passing a new empty EventArgs.
        /// </summary>
        protected virtual void OnFailToLoadModel()
        {
            // Event에 바인딩 되어 있는 delegate를 호출
            if (this.FailToLoadModel != null)
                FailToLoadModel(this, new EventArgs());
        }
        #endregion
    }
}
