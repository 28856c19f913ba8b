/*
 * Main-screen album list that adds nothing to CustomAlbumListVM; it hands its arguments to that
 * constructor, so request, selection and navigation behave the same.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    /// <summary>
    /// Control Name : MainCustomAlbumListControl
    /// </summary>
    public class MainCustomAlbumListControlVM : CustomAlbumListVM
    {
        public MainCustomAlbumListControlVM(string title, DataRequestTypes dataRequestType, IContentsStoreModel model, IContentsStoreModel customSettingInfo)
            : base(title, dataRequestType, model, customSettingInfo)
        {

        }
    }
}
