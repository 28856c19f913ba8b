/*
 * Backs the music video main page. It sets the title from a string resource and creates a
 * VideoMainPromotionTemplateVM whose load failures are forwarded to IsFailToLoadView. Refresh and
 * close are handed on to that child after the base class runs. The child is created without the
 * navigation param, and there is no null check on the param, so the child always exists. The three
 * MusicVideoList properties raise change notifications for bindings, but nothing in this class
 * assigns them.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.WebData;
    using System;

    public class VideoMainVM : MusicStorePlayVMBase
    {
        #region Variable
        /// <summary>
        /// Only changed through PromotionMVList. This class never assigns it itself.
        /// </summary>
        private MusicVideoList _promotionMVList;
        private MusicVideoList _newMVList = null;

        private MusicVideoList _hotMVList = null;
        private VideoMainPromotionTemplateVM _videoMainPromotionTemplateVM = null;

        #endregion

        #region Constructor
        public VideoMainVM(INavigationParam param)
            : base(param)
        {  
            // The title is set unconditionally, whatever the navigation param holds.
            this.ViewName = CommonResource.StringResource.MS_RES0307;

            // Unlike the sub-main view, the template view model here takes no navigation param.
            this.VideoMainPromotionTemplateVM = new VideoMainPromotionTemplateVM();
            // Any failure the child reports marks this whole view as failed.
            this.VideoMainPromotionTemplateVM.FailToLoadModel += VideoMainPromotionTemplateVM_FailToLoadModel;
        }

        private void VideoMainPromotionTemplateVM_FailToLoadModel(object sender, EventArgs e)
        {
            this.IsFailToLoadView = true;
        }

        public override void RefreshView()
        {
            base.RefreshView();

            // Only the promotion template is reloaded here. The three list properties are not
            // requested again by this class.
            this.VideoMainPromotionTemplateVM.Refresh();
        }

        public override void Close()
        {
            base.Close();
            // The base close runs first, then the child is closed.
            this.VideoMainPromotionTemplateVM.Close();
        }
        #endregion

        #region Property
        /// <summary>
        /// The same "video" contents type as the video detail view.
        /// </summary>
        public override string ContentsType
        {
            get
            {
                return "video";
            }
        }

        /// <summary>
        /// A bindable holder. It raises a change notification on every assignment, even when the
        /// value is the same.
        /// </summary>
        public MusicVideoList PromotionMVList
        {
            get 
            {
                return this._promotionMVList;
            }
            set
            {
                this._promotionMVList = value; 
                OnPropertyChanged("PromotionMVList");
            }
        }

        /// <summary>
        /// 새로 올라온 MV
        /// </summary>
        public MusicVideoList NewMVList
        {
            get
            {
                return this._newMVList;
            }
            set
            {
                this._newMVList = value;
                this.OnPropertyChanged("NewMVList");
            }
        }

        /// <summary>
        /// 인기 급상승 MV
        /// </summary>
        public MusicVideoList HotMVList
        {
            get
            {
                return this._hotMVList;
            }
            set
            {
                this._hotMVList = value;
                this.OnPropertyChanged("HotMVList");
            }
        }

        public VideoMainPromotionTemplateVM VideoMainPromotionTemplateVM
        {
            get { return this._videoMainPromotionTemplateVM; }
            set
            {
                this._videoMainPromotionTemplateVM = value;
                OnPropertyChanged("VideoMainPromotionTemplateVM");
            }
        }
        #endregion
    }
}
