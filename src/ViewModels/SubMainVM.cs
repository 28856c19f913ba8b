/*
 * Hosts a promotion template view model and chooses the title for the view. The child view model
 * is created from the same navigation param. Its FailToLoadModel event is forwarded to this view's
 * IsFailToLoadView, refreshes are handed on to it, and Close unsubscribes from it and closes it.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Interface.Util;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Core.Utils;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.WebData;
    using System;

    public class SubMainVM : MusicStorePlayVMBase
    {
        private MusicMainPromotionTemplateVM _musicMainPromotionTemplateVM = null;

        public SubMainVM(INavigationParam param)
            : base(param)
        {
            // With a null param the constructor logs and returns, so no child view model is
            // created and MusicMainPromotionTemplateVM stays null.
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[SubMainVM] param is null");
                return;
            }
            
            this.MusicMainPromotionTemplateVM = new MusicMainPromotionTemplateVM(param);
            this.MusicMainPromotionTemplateVM.FailToLoadModel += MusicMainPromotionTemplateVM_FailToLoadModel;

            // 메인 베너에서 오는 경우 상품명을 보여주지 않는다.
            if (param.Model == null || (MusicStoreViewTypes)param.StoreViewType == MusicStoreViewTypes.MusicMainView)
            {
                // The fixed resource title is used when there is no model or when navigation came
                // from the music main view.
                this.ViewName = CommonResource.StringResource.MS_RES0306;
            }
            else
            {
                // The sub-category name is preferred. The category name is used only when the
                // sub-category name is null or empty.
                if (string.IsNullOrEmpty(CommonResource.CurrentCategory.SubCategoryName))
                {
                    this.ViewName = CommonResource.CurrentCategory.CategoryName;
                }
                else
                {
                    this.ViewName = CommonResource.CurrentCategory.SubCategoryName;
                }
            }
        }

        public override void Close()
        {
            base.Close();

            // Unsubscribing first means the child's event no longer holds a reference to this view
            // model, and any failure the child reports after this no longer marks this view as
            // failed.
            this.MusicMainPromotionTemplateVM.FailToLoadModel -= MusicMainPromotionTemplateVM_FailToLoadModel;
            this.MusicMainPromotionTemplateVM.Close();
        }

        private void MusicMainPromotionTemplateVM_FailToLoadModel(object sender, EventArgs e)
        {
            this.IsFailToLoadView = true;
        }

        public override void RefreshView()
        {
            base.RefreshView();
            // Only the child is refreshed here, beyond whatever the base refresh does.
            this.MusicMainPromotionTemplateVM.Refresh();
        }

        public MusicMainPromotionTemplateVM MusicMainPromotionTemplateVM
        {
            get { return this._musicMainPromotionTemplateVM; }
            set
            {
                this._musicMainPromotionTemplateVM = value;
                OnPropertyChanged("MusicMainPromotionTemplateVM");
            }
        }
    }
}
