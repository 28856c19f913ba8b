/*
 * Builds the list of items to buy and their price total, then hands payment and download to other
 * parts of the store. The constructor either fills DownloadItems at once or starts a wish-list
 * request. In the second case IsItemsLoading stays true until OnModelLoaded and the asynchronous
 * holdback check finish. Setting DownloadItems recomputes TotalPrice, which OnBuy puts in the
 * payment address, so the total shown and the amount asked come from the same list.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Input;
    using System.Xml.Linq;
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Helpers;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Popup;
    using Evvinor.Plugin.StoreLib.WebData;

    /// <summary>
    /// 다운로드(구매) 팝업 ViewModel.
    /// The items to buy are the DownloadGoods' DownloadList, or, when it is null, the whole wish list of the
    /// WishListType handed as the popup's Param, held-back items left out. BuyCommand opens the payment page
    /// in the web browser popup; when that reports the payment done, the download provider downloads the items.
    /// </summary>
    public class DownloadPopupVM : MusicStorePopupVMBase
    {
        #region Private member variables
        private ICommand _buyCommand;

        /// <summary>
        /// Starts as an empty list so that OnBuy's Count check and the price sum work even when the
        /// constructor returns early.
        /// </summary>
        private List<object> _downloadItems = new List<object>();
        /// <summary>
        /// Sum of the parsed selling prices. An item whose price is missing or is not an integer
        /// adds 0.
        /// </summary>
        private int _totalPrice;
        private bool _isItemsLoading;
        #endregion

        #region Constructor
        public DownloadPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
            // Without a DownloadGoods model, DownloadItems stays the empty list and BuyCommand
            // does nothing.
            DownloadGoods goods = popupParam == null ? null : popupParam.Model as DownloadGoods;
            if (goods == null)
            {
                EvvinorLogger.Log("[MS][DownloadPopupVM] DownloadGoods is null.");
                return;
            }

            // The cast gives null for other IPopupParam types. In that case only a non-null
            // DownloadList can supply items.
            PopupParam param = popupParam as PopupParam;
            if (goods.DownloadList != null)
            {
                this.DownloadItems = ToItems(goods.DownloadList);
            }
            else if (param != null && param.Param is WishListType)
            {
                // Set before the request so the view can show loading. It is cleared in
                // OnModelLoaded, or in the holdback callback once that answers.
                this.IsItemsLoading = true;
                // SongType asks for the song wish list, and any other WishListType value asks for
                // the music video list.
                DataRequestTypes requestType = (WishListType)param.Param == WishListType.SongType ? DataRequestTypes.WishList_SongList : DataRequestTypes.WishList_MusicVideoList;
                RequestData(new DataRequestParam(requestType, null));
            }
        }
        #endregion Constructor

        #region ICommand
        /// <summary>
        /// 구매: the payment page in the web browser popup, then the download of the bought items.
        /// The parameter is the popup view, closed when the payment is done.
        /// </summary>
        public ICommand BuyCommand
        {
            get
            {
                _buyCommand = _buyCommand ?? new RelayCommand((param) => this.OnBuy(param));
                return _buyCommand;
            }
        }

        private void OnBuy(object param)
        {
            // With nothing to buy, no payment page is opened and the popup stays as it is.
            if (this.DownloadItems.Count == 0)
            {
                return;
            }

            // Example: two items priced 700 and 1200 give TotalPrice 1900, so the address ends in
            // /payment?amount=1900.
            string paymentUrl = CommonResource.KTDomainName + "/payment?amount=" + this.TotalPrice;
            // When Popup returns false, nothing is downloaded, PopupResult stays unset and this
            // popup stays open.
            if (!MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.WebBrowser, new SingleStringModel(paymentUrl), this.PopupTitle)))
            {
                return;
            }

            // PopupResult is set before the download starts. The cast expects the bundle's
            // download provider to be the MusicStoreDownloadProvider created in
            // MusicStorePlugin.Load.
            this.PopupResult = true;
            ((MusicStoreDownloadProvider)MusicStoreManager.Instance.CPInfo.GetDownloadProvider()).Download(this.DownloadItems);

            // Without a view parameter the items are still downloaded, but the popup is not
            // closed.
            if (param != null)
            {
                this.PopupCloseCommand.Execute(param);
            }
        }
        #endregion ICommand

        #region Properties
        /// <summary>
        /// 구매할 곡, 앨범, 뮤직비디오.
        /// </summary>
        public List<object> DownloadItems
        {
            get
            {
                return _downloadItems;
            }

            set
            {
                _downloadItems = value;
                // Example: a Song at "500", an Album at "abc" and a MusicVideo at "1000" give a
                // TotalPrice of 1500, because the unparsable price counts as 0.
                this.TotalPrice = _downloadItems.Sum(item => PriceOf(item));
                this.OnPropertyChanged("DownloadItems");
            }
        }

        /// <summary>
        /// 판매가 합계.
        /// </summary>
        public int TotalPrice
        {
            get
            {
                return _totalPrice;
            }

            set
            {
                _totalPrice = value;
                this.OnPropertyChanged("TotalPrice");
            }
        }

        public bool IsItemsLoading
        {
            get
            {
                return _isItemsLoading;
            }

            set
            {
                _isItemsLoading = value;
                this.OnPropertyChanged("IsItemsLoading");
            }
        }
        #endregion Properties

        #region Override Methods
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // Replies to other requests are handled by the base class only. This popup reacts just
            // to the two wish-list requests it made.
            DataRequestTypes reqType = (DataRequestTypes)args.DataRequestParam.DataRequestType;
            if (reqType != DataRequestTypes.WishList_SongList && reqType != DataRequestTypes.WishList_MusicVideoList)
            {
                return;
            }

            // Any other model ends loading with DownloadItems unchanged, which is the empty list,
            // so there is nothing to buy.
            if (args.Model is SongList || args.Model is MusicVideoList)
            {
                // IsItemsLoading stays true here and is cleared only when the holdback check
                // answers.
                CheckHoldbackInfo(ToItems(args.Model));
            }
            else
            {
                this.IsItemsLoading = false;
            }
        }
        #endregion Override Methods

        #region private member methods
        /// <summary>
        /// The wish list's items without the ones the store holds back (mapping.action?key=HoldbackInfo).
        /// </summary>
        private void CheckHoldbackInfo(List<object> items)
        {
            // The first item decides whether the whole list is read as music videos or as songs,
            // and an empty list counts as songs. That choice picks both the uid element and the
            // contentType value.
            bool isMV = items.Count > 0 && items[0] is MusicVideo;
            CookieHelper cookieHelper = new CookieHelper();
            cookieHelper.HttpRequestCompleted += (sender, args) =>
            {
                // On failure, loading ends with DownloadItems still empty, so nothing can be
                // bought.
                if (args.Data == null)
                {
                    EvvinorLogger.Log("[MS][DownloadPopupVM] CheckHoldbackInfo failed.");
                    this.IsItemsLoading = false;
                    return;
                }

                // A reply without a HoldbackInfoList element holds nothing back, so every
                // wish-list item stays.
                XElement holdbackList = XDocument.Parse(args.Data).Root.Element("HoldbackInfoList");
                List<string> heldBack = holdbackList == null ? new List<string>()
                    : holdbackList.Elements("HoldbackInfo").Select(item => (string)item.Element(isMV ? "MvUid" : "SongUid")).ToList();
                // Example: items A, B and C with B's uid in heldBack leave A and C, and TotalPrice
                // is recomputed from those two.
                this.DownloadItems = items.Where(item => !heldBack.Contains(UidOf(item))).ToList();
                this.IsItemsLoading = false;
            };
            // Uids are joined with underscores. Example: uids 11, 12 and 13 give uidList=11_12_13.
            cookieHelper.HttpWebRequestAsync(string.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType={2}",
                CommonResource.KTDomainName, string.Join("_", items.Select(UidOf)), isMV ? "mv" : "song"));
        }

        /// <summary>
        /// Unwraps a list model into its items. A model of any other type becomes a one-item list
        /// holding the model itself, and a null inner collection gives an empty list.
        /// </summary>
        private static List<object> ToItems(IContentsStoreModel list)
        {
            IEnumerable items = new object[] { list };
            if (list is SongList)
            {
                items = (list as SongList).Songs;
            }
            else if (list is AlbumList)
            {
                items = (list as AlbumList).Albums;
            }
            else if (list is MusicVideoList)
            {
                items = (list as MusicVideoList).MusicVideos;
            }
            else if (list is SelectedItemsIListModel)
            {
                items = (list as SelectedItemsIListModel).Items;
            }

            return items == null ? new List<object>() : items.Cast<object>().ToList();
        }

        private static string UidOf(object item)
        {
            // Anything that is neither a MusicVideo nor an Album is read as a Song.
            return item is MusicVideo ? (item as MusicVideo).MusicVideoUid : item is Album ? (item as Album).AlbumUid : (item as Song).SongUid;
        }

        private static int PriceOf(object item)
        {
            // Items of any other type, and prices that are not integers, count as 0.
            string price = item is Song ? (item as Song).SongSellingPrice
                : item is Album ? (item as Album).AlbumSellingPrice
                : item is MusicVideo ? (item as MusicVideo).MusicVideoSellingPrice : null;
            int value;
            return int.TryParse(price, out value) ? value : 0;
        }
        #endregion private member methods
    }
}
