namespace Evvinor.Plugin.MusicStore.ViewModels
{   
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.WebData;
    using Evvinor.Plugin.MusicStore.Core;
    using MSCommonResource = Evvinor.Plugin.MusicStore.Models.CommonResource;

    using Evvinor.MVVM;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Interface.Util;
    using DM = Evvinor.Plugin.MusicStore.Models;

    /// <summary>
    /// 기기 삭제 Popup ViewModel입니다.
    /// </summary>
    public class DeviceDeletePopupVM : MusicStorePopupVMBase
    {
        #region Constructor
        /// <summary>
        /// Create a new instance of DeviceDeletePopupVM
        /// </summary>
        /// <param name="popupTitle"></param>
        /// <param name="hasCloseButton"></param>
        /// <param name="isFullScreenMode"></param>
        /// <param name="isCenterScreen"></param>
        public DeviceDeletePopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
        }
        #endregion
    }
}
