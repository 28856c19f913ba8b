/*
 * Feeds a coverflow with albums gathered from several request types. The constructor selects the
 * first mode and sends one request for each non-null mode. Each AlbumList reply is matched to its
 * mode by request type, and its albums are tagged with that mode's title and appended to
 * AllAlbumList. Once every non-null mode has reported, the gathered albums are shuffled into a new
 * AlbumList, which is assigned on the UI dispatcher.
 */
using System;
using System.Collections.Generic;
using Evvinor.MVVM;
using System.Windows;
using System.Linq.Expressions;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Core;
using System.Windows.Threading;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;


namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class CoverflowControlVM : MusicStorePlayVMBase
    {
        bool _isCoverflowItemsLoading;
        CoverflowModeItem _selectedModeItem;
        AlbumList _albumList;
        List<Album> _allAlbumList;

        public CoverflowControlVM(List<CoverflowModeItem> items)
        {
            CoverflowModes = items;
            // Indexing CoverflowModes[0] needs a non-empty list, so an empty list throws here. A
            // null first entry is accepted and becomes the selection.
            SelectedModeItem = CoverflowModes[0];
          
            AllAlbumList.Clear();

            foreach (var item in CoverflowModes)
            {
                if (item != null)
                {
                    RequestCoverflowItems(item.RequestType);
                }
            }

            
        }

        public bool IsCoverflowItemsLoading
        {
            get { return _isCoverflowItemsLoading; }
            set
            {
                _isCoverflowItemsLoading = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => IsCoverflowItemsLoading));
            }
        }

        public CoverflowModeItem SelectedModeItem
        {
            get { return _selectedModeItem; }
            set
            {
                _selectedModeItem = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => SelectedModeItem));
            }
        }

        public AlbumList AlbumList
        {
            get { return _albumList; }
            set
            {
                _albumList = value;
                OnPropertyChanged(ReflectionUtility.GetPropertyName(() => AlbumList));
            }
        }
      

        public List<Album> AllAlbumList
        {
            get
            {
                if (_allAlbumList == null)
                {
                    _allAlbumList = new List<Album>();
                }

                return _allAlbumList;
            }
        }

        public List<CoverflowModeItem> CoverflowModes { get; set; }

        private void RequestCoverflowItems(DataRequestTypes dataRequestTypes)
        {
            // request item define by CoverflowControl-requestType
            RequestData(new DataRequestParam(dataRequestTypes), ReflectionUtility.GetPropertyName(() => IsCoverflowItemsLoading));
        }


      

        /// <summary>
        /// Builds a random permutation by moving a randomly picked element from the input to the
        /// result until the input is empty. For [A, B, C], if Next returns 1, then 0, then 0, the
        /// picks are B, A, C.
        /// </summary>
        private List<E> MixList<E>(List<E> inputList)
        {
            List<E> retList = new List<E>();
            Random r = new Random();
            int randomIndex = 0;
            while (inputList.Count > 0)
            {
                randomIndex = r.Next(0, inputList.Count);
                retList.Add(inputList[randomIndex]);
                inputList.RemoveAt(randomIndex);
            }

            return retList;
        }


        public override void Refresh()
        {
            base.Refresh();
        }

        #region

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            Boolean allDone = true;
            base.OnModelLoaded(args);

            // An error reply is dropped without marking its mode, so the mixed list is built only
            // if that mode later delivers an AlbumList.
            if (args.Model is StoreLib.Models.Error)
                return;

            if (args.Model is AlbumList)
            {
                foreach (var item in CoverflowModes)
                {
                    if (item != null)
                    {
                        // DataRequestType is cast to DataRequestTypes to find the mode this reply
                        // belongs to; every mode with that request type is marked loaded.
                        if (item.RequestType == (DataRequestTypes)args.DataRequestParam.DataRequestType)
                        {
                            item.IsItemsLoaded = true;
                                                      
                            foreach (var album in (args.Model as AlbumList).Albums)
                            {
                                album.AlbumType=item.ModeTitle;
                                AllAlbumList.Add(album);
                            }
                        }      
                        // allDone is the AND over all non-null modes, including those this reply
                        // did not match, so it turns true only when the last outstanding mode
                        // reports.
                        allDone &= item.IsItemsLoaded;                  
                    }
                }



                if (allDone)
                {         
                    // MixList removes every element from AllAlbumList as it shuffles, so the
                    // gathered albums are consumed and any later reply starts a new collection.
                    List<Album> mixAlbumList = MixList(AllAlbumList);


                    AlbumList albums = new AlbumList() { Albums = mixAlbumList, TotalCount = mixAlbumList.Count.ToString() };
                    // Assigned through the application dispatcher at SystemIdle priority, so the
                    // AlbumList change notification runs on the UI thread once it is idle.
                    Application.Current.Dispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new Action(() => AlbumList = albums));                  
                }

            }
        }
        #endregion
    }
}
