/*
 * Backs the wish list panel: it keeps the song and music video wish lists with their parsed
 * totals, which type the panel shows, and whether the panel is open. UpdateWishList requests both
 * lists and, when given a model, picks the list type from it and opens the panel. A delete result
 * re-requests the list of the active type when its result code is "1", and otherwise logs the
 * message and re-enables the control. Drag and drop sets the effect in DragOver and sends each
 * accepted payload from Drop to AddContentsToWishListCommand, while the purchase command opens a
 * download popup for the active type.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.WebData;
using GongSolutions.Wpf.DragDrop;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using GD = GongSolutions.Wpf.DragDrop;
using ISM = Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class WishListControlVM : MusicStoreVMBase, IWishListSubject, GongSolutions.Wpf.DragDrop.IDropTarget
    {
        /// <summary>
        /// Selects which list a delete result re-requests and which type the purchase popup
        /// receives.
        /// </summary>
        private WishListType _wishListType;
        private bool _isWishListControlOpened;
        /// <summary>
        /// Set only when the list's string TotalCount parses as an integer, so a bad value keeps
        /// the previous count.
        /// </summary>
        private int _songTotalCount;
        private int _mvTotalCount;

        private SongList _songWishList;
        private MusicVideoList _musicVideoWishList;
        /// <summary>
        /// Holds the most recent delete response; OnResultComment reads it right after it is set.
        /// </summary>
        private Result _resultWishList;

        private ICommand _purchaseAllContents;
        public WishListControlVM()
        {
        }

        public WishListType WishListType
        {
            get
            {
                return this._wishListType;
            }
            set
            {
                this._wishListType = value;
                this.OnPropertyChanged("WishListType");
            }
        }

        public bool IsWishListControlOpened
        {
            get
            {
                return this._isWishListControlOpened;
            }
            set
            {
                this._isWishListControlOpened = value;
                this.OnPropertyChanged("IsWishListControlOpened");
            }
        }

        public int SongTotalCount
        {
            get
            {
                return this._songTotalCount;
            }
            set
            {
                this._songTotalCount = value;
                this.OnPropertyChanged("SongTotalCount");
            }
        }

        public int MVTotalCount
        {
            get
            {
                return this._mvTotalCount;
            }
            set
            {
                this._mvTotalCount = value;
                this.OnPropertyChanged("MVTotalCount");
            }
        }

        public SongList SongWishList
        {
            get
            {
                return _songWishList;
            }
            set
            {
                _songWishList = value;
                OnPropertyChanged("SongWishList");
            }
        }

        public MusicVideoList MusicVideoWishList
        {
            get
            {
                return _musicVideoWishList;
            }
            set
            {
                _musicVideoWishList = value;
                OnPropertyChanged("MusicVideoWishList");
            }
        }

        public Result ResultWishList
        {
            get
            {
                return _resultWishList;
            }
            set
            {
                _resultWishList = value;
                OnPropertyChanged("ResultWishList");
            }
        }

        public ICommand PurchaseAllContents
        {
            get
            {
                return _purchaseAllContents ?? (_purchaseAllContents = new RelayCommand(param => OnPurchaseAllContents(param)));
            }
        }

        private void OnPurchaseAllContents(object param)
        {
            // The goods carry no download list and a fixed direct-drag marker; the popup gets
            // these with the wish list type.
            DownloadGoods downloadGoods = new DownloadGoods();
            downloadGoods.DownloadList = null;
            downloadGoods.MyComputerDirectDragDownload = "NoDirectDrag";

            // A type other than these two opens no popup, though the refresh steps below still
            // run.
            switch (this.WishListType)
            {
                case WishListType.SongType:
                    MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, downloadGoods, WishListType.SongType));
                    break;
                case WishListType.MusicVideoType:
                    MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.Download, downloadGoods, WishListType.MusicVideoType));
                    break;
            }

            // Whether the wish list view is on screen is judged by its type name from ToString, so
            // only a displayed VM whose name contains "WishListVM" is refreshed.
            if (MusicStoreManager.Instance.DisplayingVM.ToString().Contains("WishListVM"))
            {
                MusicStoreManager.Instance.DisplayingVM.RefreshView();
            }

            //다운받으면서 위시리스트에 추가된 다운여부 정보 갱신
            MusicStoreManager.Instance.WishListSubject.UpdateWishList(null);
        }
        #region Methods
        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // The base has already seen the arguments; null is only logged here and ignored.
            if (args == null)
            {
                Evvinor.Interface.Util.EvvinorLogger.Log("[MS][WishListControl][OnModelLoaded] args is null.");
                return;
            }

            // Error models are dropped silently, so both lists keep their previous contents.
            if (args.Model is Evvinor.Plugin.StoreLib.Models.Error)
            {
                return;
            }

            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.WishListControl_SongList:
                    {
                        SongList tempSongWishList = args.Model as SongList;
                        // A model of the wrong type returns from the whole method, not only the
                        // case.
                        if (tempSongWishList == null)
                        {
                            return;
                        }

                        // IsWishLoading is cleared only when a previous list exists and its count
                        // changed; e.g. "10" then "11" clears it, while a first load or an
                        // unchanged count leaves it alone.
                        if (SongWishList != null && SongWishList.TotalCount != tempSongWishList.TotalCount)
                        {
                            IsWishLoading = false;
                        }

                        SongWishList = tempSongWishList;
                        int totalCount = 0;
                        // TryParse leaves SongTotalCount unchanged if the text is not a number.
                        if (int.TryParse(SongWishList.TotalCount, out totalCount))
                        {
                            SongTotalCount = totalCount;
                        }

                        break;
                    }
                case DataRequestTypes.WishListControl_MusicVideoList:
                    {
                        MusicVideoList tempMVWishList = args.Model as MusicVideoList;
                        if (tempMVWishList == null)
                        {
                            return;
                        }

                        // Same rule as the song list: only a changed count against an existing
                        // list clears IsWishLoading.
                        if (MusicVideoWishList != null && MusicVideoWishList.TotalCount != tempMVWishList.TotalCount)
                        {
                            IsWishLoading = false;
                        }

                        MusicVideoWishList = tempMVWishList;
                        int totalCount = 0;
                        // A non-numeric count leaves MVTotalCount at its old value.
                        if (int.TryParse(MusicVideoWishList.TotalCount, out totalCount))
                        {
                            MVTotalCount = totalCount;
                        }

                        break;
                    }
                case DataRequestTypes.WishList_DeleteContents:     //위시리스트 delete 후, Result값이 오면
                    {
                        // The as cast yields null for other models, and then OnResultComment is
                        // skipped.
                        ResultWishList = args.Model as Result;
                        if (ResultWishList != null)
                        {
                            OnResultComment();
                        }

                        break;
                    }
            }
        }
        #endregion

        #region IWishListSubject 구현
        public void UpdateWishList(IContentsStoreModel model = null)
        {
            // Both lists are re-requested on every call, including a null model, so counts stay
            // current after downloads or changes elsewhere.
            RequestData(new StoreLib.WebData.DataRequestParam(DataRequestTypes.WishListControl_SongList, null, "1"));
            RequestData(new StoreLib.WebData.DataRequestParam(DataRequestTypes.WishListControl_MusicVideoList, null, "1"));

            // Only a non-null model changes the list type and opens the panel; null only refreshes
            // data.
            if (model != null)
            {
                if (model is SelectedItemsIListModel)
                {                    
                    List<object> items = (model as SelectedItemsIListModel).Items;
                    // The loop breaks after its first item on every path, so only the first item
                    // decides: [Song, MusicVideo] gives SongType, and an empty list leaves the
                    // type as it was yet still opens the panel.
                    foreach (object item in items)
                    {
                        if (item is Song || item is SongList || item is Album || item is AlbumList)
                        {
                            this.WishListType = WishListType.SongType;
                            break;
                        }
                        else
                        {
                            this.WishListType = WishListType.MusicVideoType;
                        }
                        break;
                    }
                }
                else
                {
                    // Songs, albums and their lists count as the song type; every other model
                    // becomes the music video type.
                    if (model is Song || model is SongList || model is Album || model is AlbumList)
                    {
                        this.WishListType = WishListType.SongType;
                    }
                    else
                    {
                        this.WishListType = WishListType.MusicVideoType;
                    }
                }

                this.IsWishListControlOpened = true;
            }
        }

        private void OnResultComment()
        {
            // A result code of "1" means the delete succeeded, so only the list of the active type
            // is requested again to update its items and total.
            if (ResultWishList.ResultCode.Equals("1"))
            {
                //삭제/추가 작업이 끝난 후 위시리스트를 갱신한 TotalCount 개수를 다시 요청하면서 List와 WishPlayer를 업데이트함
                this.RequestData(new DataRequestParam(
                                        (WishListType == WishListType.SongType) ? DataRequestTypes.WishListControl_SongList
                                                                                     : DataRequestTypes.WishListControl_MusicVideoList));
            }
            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnResultComment] " + ResultWishList.Message);
                // On failure the message is logged and IsEnable is set true.
                this.IsEnable = true;
            }
        }
        #endregion
        #region IDropTarget 구현
        void IDropTarget.DragOver(DropInfo dropInfo)
        {
            // Single store items, and an IList from selecting everything, are highlighted and
            // accepted as a copy.
            if (dropInfo.Data is Song || dropInfo.Data is Album || dropInfo.Data is MusicVideo
                || dropInfo.Data is System.Collections.IList /*전체 선택의 경우*/)
            {
                dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                dropInfo.Effects = System.Windows.DragDropEffects.Copy;
            }
            else if (dropInfo.Data is DataObject) // 리스트에서 DragDrop한 대상은 Song/Album/MusicVideo object가 아닌 DataObject이다.
            {
                DataObject dataObject = dropInfo.Data as DataObject;
                if (dataObject != null)
                {
                    // Only a DataObject carrying the store's key gets an effect here; anything
                    // else leaves the drop info untouched.
                    bool isDataObject = dataObject.GetDataPresent(MusicStoreDragDropObject.DataObjectKey);
                    if (isDataObject)
                    {
                        MusicStoreDragDropObject dragDropObject = dataObject.GetData(MusicStoreDragDropObject.DataObjectKey) as MusicStoreDragDropObject;
                        if (dragDropObject != null)
                        {
                            // Only the first item is checked; when it is not a MusicVideo, a log
                            // line is written and the drop falls through to the copy effect.
                            MusicVideo mv = dragDropObject.Items[0] as MusicVideo;     //전체 선택했을 때는 MusicVideo가 아니라 InstalledList<object>로 넘어온다.
                            //wish list에서 MusicVideo가 아닌 다른 Type일때도 있음(Song/Album등)
                            if (mv != null)//Wish List에서 위로 올릴 수 있음.
                            {
                                // A music video that cannot be downloaded shows a move effect and
                                // returns; every other payload here gets copy.
                                if (!mv.DownloadPossible)
                                {
                                    dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                                    dropInfo.Effects = System.Windows.DragDropEffects.Move;
                                    return;
                                }
                            }
                            else
                            {
                                Evvinor.Interface.Util.EvvinorLogger.Log("[MS][WishListControlVM][DragOver] dataObject.Items[0] as MusicVideo is null.");
                            }

                            dropInfo.DropTargetAdorner = DropTargetAdorners.Highlight;
                            dropInfo.Effects = System.Windows.DragDropEffects.Copy;
                        }
                        else
                        {
                            Evvinor.Interface.Util.EvvinorLogger.Log("[MS][WishListControlVM][DragOver] dataObject is null.");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 위시리스트 추가
        /// </summary>
        void IDropTarget.Drop(DropInfo dropInfo)
        {
            // A null drop info is logged and ignored.
            if(dropInfo == null)
            {
                Evvinor.Interface.Util.EvvinorLogger.Log("[MS][WishListControlVM][IDropTarget.Drop] dropInfo is null.");
                return;
            }

            // Drop does not look at the effect chosen in DragOver; every payload it accepts goes
            // to the same add command.
            if (dropInfo.Data != null)
            {
                if (dropInfo.Data is Song || dropInfo.Data is Album || dropInfo.Data is MusicVideo)
                {
                    // Single items are passed through as store models.
                    AddContentsToWishListCommand.Execute(dropInfo.Data as IContentsStoreModel);
                }
                else if (dropInfo.Data is System.Collections.IList)    //전체 선택의 경우
                {
                    // The IList is wrapped in a MusicStoreDragDropObject so the command gets the
                    // same shape as a list drag.
                    AddContentsToWishListCommand.Execute(new MusicStoreDragDropObject(dropInfo.Data as System.Collections.IList));
                }
                else if (dropInfo.Data is DataObject) // 리스트에서 DragDrop한 대상은 Song/Album/MusicVideo object가 아닌 DataObject이다.
                {
                    DataObject dataObject = dropInfo.Data as DataObject;
                    if (dataObject != null)
                    {
                        // The payload is taken out by the store's key; a DataObject without it
                        // adds nothing.
                        MusicStoreDragDropObject data = dataObject.GetData(MusicStoreDragDropObject.DataObjectKey) as MusicStoreDragDropObject;
                        if (data != null)
                        {
                            AddContentsToWishListCommand.Execute(data);  //WishList에 넣어주는 CommandExecute넘김
                        }
                    }
                }
            }
        }
        #endregion
    }
}
