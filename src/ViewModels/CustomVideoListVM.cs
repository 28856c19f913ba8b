/*
 * Shows a titled custom list of music videos. The base constructor sends the custom-list request.
 * An error reply raises the failure event, and a MusicVideoList reply is stored in MusicVideoList
 * for binding without any completed event. A null args is logged. Command is overridden with a
 * command that opens the video thumbnail view for the same settings.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Control Name : VideoThumbnailListControl
    /// </summary>
    public class CustomVideoListVM : ThumbnailListControlVMBase
    {
        #region Fields
        MusicVideoList _musicVideoList;
        ICommand _command = null;
        #endregion

        #region Constructor

        public CustomVideoListVM(string title, DataRequestTypes dataRequestType, IContentsStoreModel model, IContentsStoreModel customSettingInfo)
            : base(title, dataRequestType, model, customSettingInfo)
        {
            Title = title;
        }

        #endregion

        #region OnModelLoaded
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            if (args != null)
            {
                if (args.Model is StoreLib.Models.Error)
                {
                    OnFailToLoadModel();
                    return;
                }

                if (args.Model != null && (args.Model is MusicVideoList))
                {
                    MusicVideoList = args.Model as MusicVideoList;
                }
            }

            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] args is null");
            }
          }

        #endregion

        #region Properties

        public MusicVideoList MusicVideoList
        {
            get { return _musicVideoList; }
            set
            {
                _musicVideoList = value;
                OnPropertyChanged("MusicVideoList");
            }
        }

        #endregion

        #region Command
        /// <summary>
        /// Replaces the base Command, which the settings constructor never assigns, with a command
        /// created on first read and reused afterwards.
        /// </summary>
        public override ICommand Command
        {
            get
            {
                if (_command == null)
                    _command = new RelayCommand((param) =>
                    {
                        OnCommand(param);
                    });

                return _command;
            }
        }
        /// <summary>
        /// Sets the settings object to the VideoMainNewVideoList request type before navigating.
        /// That same object is then passed on with CustomContentsList as the request type for the
        /// new view.
        /// </summary>
        private void OnCommand(object param)
        {
           ( (CustomSettingInfo as CustomListInfo)).RequestType= DataRequestTypes.VideoMainNewVideoList.ToString(); 
           MusicStoreManager.Instance.Navigate(new CustomNavigationParam(Title, MusicStoreViewTypes.VideoThumbnailView, DataRequestTypes.CustomContentsList, this.Model, this.CustomSettingInfo));
        }
        #endregion
    }
}
