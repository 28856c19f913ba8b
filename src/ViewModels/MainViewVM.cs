/*
 * Builds the store's main page from a promotion template view model plus a row of thumbnail lists
 * whose kinds and order come from the store setting's main custom list entries. Each child view
 * model reports a failed load through its FailToLoadModel event, and every handler here just
 * raises IsFailToLoadView, so one failing child flags the whole page. RefreshView refreshes the
 * template and each list, and Close detaches the handlers that were attached when the children
 * were created.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels {
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Core.Utils;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.WebData;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Windows.Input;

    public class MainViewVM : MusicStorePlayVMBase {
        private ICommand navigateBannerCommand;

        /// <summary>
        /// The template is created and subscribed here, before any binding reads it, so its
        /// failures are caught from the start.
        /// </summary>
        public MainViewVM(INavigationParam param)
            : base(param) {
            this.MainPromotionTemplateVM = new MainPromotionTemplateVM();
            this.MainPromotionTemplateVM.FailToLoadModel += new EventHandler(MainPromotionTemplateVM_FailToLoadModel);
        }

        public ICommand NavigateBannerCommand {
            get {
                if (navigateBannerCommand == null) {
                    navigateBannerCommand = new RelayCommand(
                        (param) => { OnNavigateBanner(param); }
                        );
                }

                return navigateBannerCommand;
            }
        }

        /// <summary>
        /// Only checks that the parameter is a Banner and logs; no navigation happens in this
        /// method.
        /// </summary>
        private void OnNavigateBanner(object param) {
            Banner banner = param as Banner;
            if (banner == null) {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateBanner] param is null Or param is not Banner");
                return;
            }
            MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateBanner] OnNavigateBanner()");
        }

        #region Public Method

        public override void Close() {
            base.Close();
            // Removing a freshly built EventHandler works because delegates compare equal when
            // they wrap the same method on the same target, so this detaches the one attached in
            // the constructor.
            this.MainPromotionTemplateVM.FailToLoadModel -= new EventHandler(MainPromotionTemplateVM_FailToLoadModel);
            this.MainPromotionTemplateVM.Close();
            // Reading ThumbnailListVMs here builds the lists if the view never read them, so there
            // is always a collection to walk; each item is matched by type to the handler it was
            // given in CreateThumbnailListVMs.
            foreach (ThumbnailListControlVMBase listControlVM in ThumbnailListVMs) {
                if (listControlVM is MainCustomAlbumListControlVM) {
                    listControlVM.FailToLoadModel -= new EventHandler(albumControl_FailToLoadModel);
                }
                else if (listControlVM is MainCustomVideoListControlVM) {
                    listControlVM.FailToLoadModel -= new EventHandler(videoControl_FailToLoadModel);
                }
            }
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args) {
            base.OnModelLoaded(args);

            if (args.Model is Error) {
                IsFailToLoadView = true;
            }
        }

        public override string ContentsType {
            get { return "private"; }
        }

        public override void RefreshView() {
            base.RefreshView();
            this.MainPromotionTemplateVM.Refresh();
            
            foreach (ThumbnailListControlVMBase listControlVM in ThumbnailListVMs) {
                listControlVM.Refresh();
            }
        }

        private void MainPromotionTemplateVM_FailToLoadModel(object sender, EventArgs e) {
            IsFailToLoadView = true;
        }

        /// <summary>
        /// Entries are matched case-insensitively on ContentsType, so "Album" and "ALBUM" both make
        /// an album list; any other value adds nothing. An entry whose construction throws is
        /// logged and skipped, and the loop goes on with the next one, so the result can be shorter
        /// than the setting list.
        /// </summary>
        private List<ThumbnailListControlVMBase> CreateThumbnailListVMs() {
            List<ThumbnailListControlVMBase> thumbnailListVMs = new List<ThumbnailListControlVMBase>();
            var customLists = Evvinor.Plugin.MusicStore.Models.CommonResource.StoreSetting.MainCustomListSetting;

            foreach (CustomListInfo customList in customLists) {
                try {
                    switch (customList.ContentsType.ToLower()) {
                        case "album":
                            var albumListVM = new MainCustomAlbumListControlVM(customList.Title, DataRequestTypes.CustomContentsList, null, customList);
                            albumListVM.FailToLoadModel += new EventHandler(albumControl_FailToLoadModel);
                            thumbnailListVMs.Add(albumListVM);
                            break;

                        case "video":
                            var videoListVM = new MainCustomVideoListControlVM(customList.Title, DataRequestTypes.CustomContentsList, null, customList);
                            videoListVM.FailToLoadModel += new EventHandler(videoControl_FailToLoadModel);
                            thumbnailListVMs.Add(videoListVM);
                            break;
                    }
                }
                catch (Exception e) {
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[CreateThumbnailListVMs] " + e.ToString());
                }
            }

            return thumbnailListVMs;
        }

        private void videoControl_FailToLoadModel(object sender, EventArgs e) {
            IsFailToLoadView = true;
        }

        private void albumControl_FailToLoadModel(object sender, EventArgs e) {
            IsFailToLoadView = true;
        }
        #endregion Public Method

        #region Property

        /// <summary>
        /// Built once on first read and then reused, so later changes to the store setting do not
        /// change this list; the read-only wrapper stops callers from adding or removing children.
        /// </summary>
        public ReadOnlyCollection<ThumbnailListControlVMBase> ThumbnailListVMs {
            get {
                if (_thumbnailListVMs == null) {
                    var thumbnailListVMs = CreateThumbnailListVMs();
                    _thumbnailListVMs = new ReadOnlyCollection<ThumbnailListControlVMBase>(thumbnailListVMs);
                }

                return _thumbnailListVMs;
            }
        }

        private ReadOnlyCollection<ThumbnailListControlVMBase> _thumbnailListVMs;

        public MainPromotionTemplateVM MainPromotionTemplateVM {
            get {
                return _mainPromotionTemplateVM;
            }
            set {
                _mainPromotionTemplateVM = value;
                OnPropertyChanged("MainPromotionTemplateVM");
            }
        }

        private MainPromotionTemplateVM _mainPromotionTemplateVM;

        #endregion Property
    }
}
