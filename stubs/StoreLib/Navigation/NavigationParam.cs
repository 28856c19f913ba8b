// Stand-in for StoreLib's navigation parameters: INavigationParam, NavigationParam, CustomNavigationParam.
using System;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.StoreLib.Navigation
{
    public interface INavigationParam
    {
        Enum StoreViewType { get; }

        Enum DataRequestType { get; }

        IContentsStoreModel Model { get; }

        string Title { get; }
    }

    public class NavigationParam : INavigationParam
    {
        public NavigationParam(Enum storeViewType)
            : this(storeViewType, null, null)
        {
        }

        public NavigationParam(Enum storeViewType, IContentsStoreModel model)
            : this(storeViewType, null, model)
        {
        }

        /// <summary>
        /// The model is optional so that (view, dataRequestType) also reads as a call; (view, null)
        /// binds to the (view, model) form.
        /// </summary>
        public NavigationParam(Enum storeViewType, Enum dataRequestType, IContentsStoreModel model = null)
        {
            StoreViewType = storeViewType;
            DataRequestType = dataRequestType;
            Model = model;
        }

        public Enum StoreViewType { get; private set; }

        public Enum DataRequestType { get; private set; }

        public IContentsStoreModel Model { get; private set; }

        public string Title { get; protected set; }
    }

    public class CustomNavigationParam : NavigationParam
    {
        public CustomNavigationParam(string title, Enum storeViewType, Enum dataRequestType, IContentsStoreModel model, IContentsStoreModel customSettingInfo)
            : base(storeViewType, dataRequestType, model)
        {
            Title = title;
            CustomSettingInfo = customSettingInfo;
        }

        public IContentsStoreModel CustomSettingInfo { get; private set; }
    }
}
