/*
 * Shows a titled list of album thumbnails. The base class sends the data request when the object
 * is built, and OnModelLoaded receives the reply. An error reply raises the failure event. An
 * album list reply is stored in AlbumList for binding, and its parsed total count is passed on
 * through the completed event. Replies of any other type are ignored.
 */
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{

    /// <summary>
    /// Control Name : Album Thumbnail List
    /// </summary>
    public class AlbumThumbnailListControlVM : ThumbnailListControlVMBase
    {
        #region Fields

        private AlbumList _albumList;

        #endregion
        public AlbumThumbnailListControlVM(string title, DataRequestTypes dataRequestType, ICommand command)
            : base(title, dataRequestType, command)
        {

        }

        public AlbumThumbnailListControlVM(string title, DataRequestTypes dataRequestType, ICommand command, IContentsStoreModel model)
            : base(title, dataRequestType, command, model)
        {
        }

        public AlbumThumbnailListControlVM(string title, DataRequestTypes dataRequestType, IContentsStoreModel model, IContentsStoreModel customSettingInfo)
            : base(title, dataRequestType, model, customSettingInfo)
        {
        }

        public override void Refresh()
        {
            base.Refresh();
        }
        #region OnModelLoaded

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // The error check runs before the type check, so a failed request ends here and never
            // reaches the count parsing below.
            if (args.Model is StoreLib.Models.Error)
            {
                OnFailToLoadModel();
                return;
            }

            if (args.Model is AlbumList)
            {
                AlbumList = args.Model as AlbumList;

                // TotalCount is a string, and int.Parse throws if it is null or not a number, in
                // which case no completed event is raised.
                OnModelLoadedCompleted(new ModelLoadedCountEventArgs(int.Parse(AlbumList.TotalCount)));
            }
         

        }

        #endregion

        #region Properties

        public AlbumList AlbumList
        {
            get { return _albumList; }
            set
            {
                _albumList = value;
                OnPropertyChanged("AlbumList");
            }
        }

        #endregion
    }
}
