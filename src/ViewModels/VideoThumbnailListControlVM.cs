/*
 * A thumbnail list control for music videos: the base keeps the title, request type and command or
 * models given to the constructors, and this class stores a loaded MusicVideoList and reports its
 * total count. An error model leads to OnFailToLoadModel instead, and other model types are
 * ignored.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.WebData;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class VideoThumbnailListControlVM : ThumbnailListControlVMBase
    {
        #region Fields
        private MusicVideoList _musicVideoList;
        #endregion
        #region Constructors

        public VideoThumbnailListControlVM(string title, DataRequestTypes dataRequestType, ICommand command)
            : base(title, dataRequestType, command)
        {
        }
        
        public VideoThumbnailListControlVM(string title, DataRequestTypes dataRequestType, ICommand command, IContentsStoreModel model)
            : base(title, dataRequestType, command, model)
        {
        }

        /// <summary>
        /// This overload passes no command, but a second model for custom settings.
        /// </summary>
        public VideoThumbnailListControlVM(string title, DataRequestTypes dataRequestType, IContentsStoreModel model, IContentsStoreModel customSettingInfo)
            : base(title, dataRequestType, model, customSettingInfo)
        {
        }
        #endregion
        #region Methods
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // The base has already seen the arguments; an error stops here without touching
            // MusicVideoList.
            if (args.Model is StoreLib.Models.Error)
            {
                OnFailToLoadModel();
                return;
            }

            if (args.Model is MusicVideoList)
            {
                MusicVideoList = args.Model as MusicVideoList;
                // TotalCount is a string read with int.Parse, so "25" reports 25, while a null or
                // non-numeric value throws instead of being skipped.
                OnModelLoadedCompleted(new ModelLoadedCountEventArgs(int.Parse(MusicVideoList.TotalCount)));
            }
        } 
        #endregion
        #region Properties
        public MusicVideoList MusicVideoList
        {
            get
            {
                return _musicVideoList;
            }
            set
            {
                _musicVideoList = value;
                OnPropertyChanged("MusicVideoList");
            }
        } 
        #endregion
    }
}
