/*
 * Line-map entry that, when selected, navigates the music store to a view, optionally with a data
 * request type and model.
 */
using System;
using System.Windows;
using Evvinor.Interface.Util;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class LinemapItemVM : LinemapItemVMBase, ILinemapItem
    {
        public LinemapItemVM(Enum viewType, string lineName)
            : base(viewType, lineName)
        {
        }

        public LinemapItemVM(Enum viewType, string lineName, Enum dataRequestType, IContentsStoreModel model)
            : base(viewType, lineName, dataRequestType, model)
        {
        }

        /// <summary>
        /// The command parameter must be a MusicStoreViewTypes value. Without a data request type,
        /// only the view and model are passed; with one, it is cast to DataRequestTypes and passed
        /// as well.
        /// </summary>
        protected override void OnSelectLinemapCommand(object param)
        {
            if (DataRequestType == null)
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam((MusicStoreViewTypes)param, Model));
            }
            else
            {
                MusicStoreManager.Instance.Navigate(new NavigationParam((MusicStoreViewTypes)param,
                                                                        (DataRequestTypes)DataRequestType, Model));
            }
        }
    }
}
