/*
 * Loads the store's policy text. The constructor requests the Disclaimer data, OnModelLoaded
 * stores the returned SingleStringModel in Policy for binding, and RefreshView repeats the
 * request. An Error result flags the view as failed instead of replacing the text.
 */
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.WebData;

using Evvinor.Plugin.MusicStore;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class PolicyVM : MusicStoreNavigationVMBase
    {
        #region Properties
        private bool _isPolicyLoading;
        private SingleStringModel _policy;

        public bool IsPolicyLoading
        {
            get
            {
                return _isPolicyLoading;
            }
            set
            {
                _isPolicyLoading = value;
                this.OnPropertyChanged("IsPolicyLoading");
            }
        }

        public SingleStringModel Policy
        {
            get { return _policy; }
            set
            {
                _policy = value;
                this.OnPropertyChanged("Policy");
            }
        }
        #endregion

        public PolicyVM(INavigationParam param)
            : base(param)
        {
            this.ViewName = Models.CommonResource.StringResource.MS_RES0040;

            // Without a navigation parameter nothing is requested, so Policy stays null.
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[PolicyVM] param is null");
                return;
            }

            // The Disclaimer request carries no model; IsPolicyLoading is handed to RequestData
            // alongside it.
            this.RequestData(new DataRequestParam(DataRequestTypes.Disclaimer, null),
                                  ReflectionUtility.GetPropertyName(() => IsPolicyLoading));
        }

        public override void RefreshView()
        {
            base.RefreshView();
            // Unlike the constructor, this request passes no loading property.
            this.RequestData(new DataRequestParam(DataRequestTypes.Disclaimer, null));
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // Expects a non-null args, and one with DataRequestParam set when the result is not an
            // Error. An Error sets IsFailToLoadView and keeps any earlier Policy. A Disclaimer
            // result that is not a SingleStringModel sets Policy to null through the as cast.
            if (args.Model is Error)
            {
                IsFailToLoadView = true;
                return;
            }
            else
            {
                DataRequestTypes type = (DataRequestTypes)(args.DataRequestParam.DataRequestType);
                switch (type)
                {
                    case DataRequestTypes.Disclaimer:

                        Policy = args.Model as SingleStringModel;

                        break;
                }
            }
        }

        public override string ContentsType
        {
            get
            {
                return "private";
            }
        }
    }
}
