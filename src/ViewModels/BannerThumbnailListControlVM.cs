/*
 * Shows a titled list of banners. The two-argument base constructor requests the data on creation,
 * and each reply that is a BannerList replaces BannerList. Unlike the album and artist lists, an
 * error reply raises no failure event, and no completed event is sent. NavigateBannerCommand
 * routes the chosen item to OnNavigateBanner.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class BannerThumbnailListControlVM : ThumbnailListControlVMBase
    {
        #region Fields
        private BannerList _bannerList;
        private ICommand navigateBannerCommand = null;
        #endregion

        public BannerThumbnailListControlVM(string title, DataRequestTypes dataRequestType)
            : base(title, dataRequestType)
        {

        }

        #region Properties
        public BannerList BannerList
        {
            get { return _bannerList; }
            set
            {
                _bannerList = value;
                OnPropertyChanged("BannerList");
            }
        }

        #endregion

        #region Command
        public ICommand NavigateBannerCommand
        {
            get
            {
                // The command is created on first read and cached, so every later read of the
                // property returns the same instance.
                if (navigateBannerCommand == null)
                    navigateBannerCommand = new RelayCommand((param) =>
                    {
                        this.OnNavigateBanner(param);
                    });
                return navigateBannerCommand;
            }
        }

        #endregion

        #region OnModelLoaded
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            if (args.Model is BannerList)
            {
                BannerList = args.Model as BannerList;
            }

        }
        #endregion

        #region Commands
        /// <summary>
        /// Accepts only a Banner. A null or non-Banner parameter is logged with its own message and
        /// dropped; for a Banner a log entry is written.
        /// </summary>
        private void OnNavigateBanner(object param)
        {
            Banner banner = param as Banner;
            if (banner == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateBanner] param is null Or param is not Banner");
                return;
            }

            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateBanner] OnNavigateBanner()");        
        }

        #endregion
    }
}
