// Stand-in for StoreLib's popup contracts: IPopupParam/PopupParam (what to show), IPopupableVM, IPopupProvider.
using System;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.StoreLib.Popup
{
    public interface IPopupParam
    {
        Enum PopupType { get; }

        string PopupTitle { get; }

        IContentsStoreModel Model { get; }
    }

    public class PopupParam : IPopupParam
    {
        public PopupParam(Enum popupType)
            : this(popupType, null, null)
        {
        }

        public PopupParam(Enum popupType, IContentsStoreModel model)
            : this(popupType, model, null)
        {
        }

        /// <summary>
        /// param is the popup's title when it is a string; any other value (e.g. a wish-list type)
        /// is kept in Param for the popup.
        /// </summary>
        public PopupParam(Enum popupType, IContentsStoreModel model, object param)
        {
            PopupType = popupType;
            Model = model;
            Param = param;
            PopupTitle = param as string;
        }

        public Enum PopupType { get; private set; }

        public string PopupTitle { get; private set; }

        public IContentsStoreModel Model { get; private set; }

        public object Param { get; private set; }
    }

    public interface IPopupableVM
    {
        bool? PopupResult { get; }

        string PopupTitle { get; }

        bool HasCloseButton { get; }

        bool IsFullScreenMode { get; }

        bool IsCenterScreen { get; }
    }

    public interface IPopupProvider
    {
        bool Popup(IPopupParam popupParam);
    }
}
