/*
 * Maps a popup request to a view model and to a matching view, both selected by casting
 * popupParam.PopupType to MusicStorePopupTypes. The two switches must stay in step: a type added
 * to one but not the other makes that side return null. Dialog titles come from string resources,
 * except WebBrowser and the store messages (StoreMessage, the video alarm, the mobile notice),
 * which use the caller's PopupTitle. Only some popups are handed popupParam, so the data a dialog
 * can see depends on which constructor it gets.
 */
using System.Windows.Controls;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.Views;
using Evvinor.Plugin.MusicStore.Views.Popup;
using Evvinor.Plugin.MusicStore.ViewModels;

using Evvinor.Plugin.StoreLib.Popup;

namespace Evvinor.Plugin.MusicStore.Core
{
	public abstract class MusicStorePopupProviderBase: StorePopupProviderBase
	{
        /// <summary>
        /// Every view model receives the same three flags (true, false, true). Download, DeviceInput,
        /// Lyrics, Video, WebBrowser and StoreMessage also get popupParam, SignIn, SettingCountry and
        /// ServiceAgreement do not; the video alarm and the mobile notice are store messages made here,
        /// and any unlisted type yields null.
        /// </summary>
        protected override IPopupableVM CreatePopupVM(IPopupParam popupParam)
		{
            switch ((MusicStorePopupTypes)popupParam.PopupType)
            { 
                case MusicStorePopupTypes.SignIn:
                    return new SignInPopupVM(CommonResource.StringResource.MS_RES0033, true, false, true);

                case MusicStorePopupTypes.SettingCountry:
                    return new CurrentStorePopupVM(CommonResource.StringResource.MS_RES0041, true, false, true);

                case MusicStorePopupTypes.Download:
                    return new DownloadPopupVM(CommonResource.StringResource.MS_RES0299, true, false, true, popupParam);

                case MusicStorePopupTypes.DeviceInput:
                    return new DeviceInputPopupVM(CommonResource.StringResource.MS_RES0247, true, false, true, popupParam);

                case MusicStorePopupTypes.Lyrics:
                    return new LyricsPopupVM(CommonResource.StringResource.MS_RES0076, true, false, true, popupParam);

                case MusicStorePopupTypes.Video:
                    return new VideoPopupVM(CommonResource.StringResource.MS_RES0300, true, false, true, popupParam);

                case MusicStorePopupTypes.WebBrowser:
                    // The title is taken from the request rather than from resources, so the
                    // caller must fill PopupTitle for these two types.
                    return new WebBrowserPopupVM(popupParam.PopupTitle, true, false, true, popupParam);

                case MusicStorePopupTypes.StoreMessage:
                    return new StoreMessagePopupVM(popupParam.PopupTitle, true, false, true, popupParam);

                case MusicStorePopupTypes.ServiceAgreement:
                    return new ServiceAgreementPopupVM(CommonResource.StringResource.MS_RES0327, true, false, true);

                case MusicStorePopupTypes.StoreVideoAlarmMessageBox:
                    return new StoreMessagePopupVM(popupParam.PopupTitle, true, false, true, new PopupParam(popupParam.PopupType,
                        new StoreMessage("뮤직비디오를 다운로드 하시겠습니까?", CommonResource.StringResource.MS_RES0001, CommonResource.StringResource.MS_RES0002), popupParam.PopupTitle));

                case MusicStorePopupTypes.QuavilorMobileNotice:
                    return new StoreMessagePopupVM(popupParam.PopupTitle, true, false, true, new PopupParam(popupParam.PopupType,
                        new StoreMessage("Quavilor 모바일 서비스를 이용해 보세요.", CommonResource.StringResource.MS_RES0001, "오늘 하루 보지 않기"), popupParam.PopupTitle));
                default:
                    return null;
            }
		}

		/// <summary>
		/// Only VideoPopup and WebBrowserPopup take popupParam in their constructors; every other
		/// view is created without it.
		/// </summary>
		protected override UserControl CreatePopup(IPopupParam popupParam)
		{
			switch ((MusicStorePopupTypes)popupParam.PopupType)
			{
                case MusicStorePopupTypes.SignIn:
                    return new SignInPopup();
			
                case MusicStorePopupTypes.SettingCountry:
                return new CurrentStorePopup();
              
                case MusicStorePopupTypes.Download:
                    return new DownloadPopup();
                
                case MusicStorePopupTypes.DeviceInput:
                    return new DeviceInputPopup();
                
                case MusicStorePopupTypes.Lyrics:
                    return new LyricsPopup();
                
                case MusicStorePopupTypes.Video:
                    return new VideoPopup(popupParam);
                case MusicStorePopupTypes.WebBrowser:
                    return new WebBrowserPopup(popupParam);

                case MusicStorePopupTypes.StoreMessage:
                    return new StoreMessagePopup();

                case MusicStorePopupTypes.ServiceAgreement:
                    return new ServiceAgreementPopup();

                case MusicStorePopupTypes.StoreVideoAlarmMessageBox:
                case MusicStorePopupTypes.QuavilorMobileNotice:
                    return new StoreMessagePopup();

                // Unlisted types yield null here, matching the default in CreatePopupVM.
                default:
					return null;
			}
		}
	}
}
