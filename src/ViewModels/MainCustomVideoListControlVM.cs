/*
 * Subclasses CustomVideoListVM without adding any behavior. Its only constructor passes the title,
 * data request type, store model and custom setting info unchanged to the base constructor, so all
 * loading and display logic lives there.
 */
using System.Windows;


using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;

using Evvinor.MVVM;

using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.ViewModels
{   
    public class MainCustomVideoListControlVM:CustomVideoListVM
    {
        public MainCustomVideoListControlVM(string title
            , DataRequestTypes dataRequestType
            , IContentsStoreModel model
            ,IContentsStoreModel customSettingInfo)
            : base(title, dataRequestType, model, customSettingInfo) { }
    }
}
