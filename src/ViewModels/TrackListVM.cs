/*
 * Loads a paged song list for the model given at navigation, always with the MainTopChartSongList
 * request type. The model is kept in _model so that every page request targets the same model.
 * OnModelLoaded places the result in SongList. There is no Error check here, so a failed or
 * unexpected result becomes a null SongList through the "as" cast.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Interface.Util;
    using Evvinor.MVVM;
    using Evvinor.Plugin.MusicStore.Core;
    using Evvinor.Plugin.MusicStore.Core.Utils;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.MusicStore.Views;
    using Evvinor.Plugin.StoreLib.Arguments;
    using Evvinor.Plugin.StoreLib.Models;
    using Evvinor.Plugin.StoreLib.Navigation;
    using Evvinor.Plugin.StoreLib.ViewModels;
    using Evvinor.Plugin.StoreLib.WebData;
    using System.Collections.Generic;
    using System.Windows.Input;

    public class TrackListVM : MusicStorePlayVMBase, IListPagingVM
    {
        private ICommand _listPagingChangedCommand = null;
        private string _currentPageNumber = null;
        private SongList _songList = null;
        /// <summary>
        /// Taken from the navigation param in the constructor and reused for every paging request.
        /// It stays null when the param is null.
        /// </summary>
        private IContentsStoreModel _model = null;

        public TrackListVM(INavigationParam param)
            : base(param)
        {
            if (param == null)
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[TrackListVM] param is null");
                return;
            }

            _model = param.Model;
            // The first request uses a literal "1", and CurrentPageNumber is set to "1"
            // afterwards, so both refer to page 1 even though the property is set after the
            // request.
            this.RequestData(new DataRequestParam(DataRequestTypes.MainTopChartSongList, _model, "1"));

            // 새 요청이므로 List Paging을 1로 초기화
            this.CurrentPageNumber = "1";
        }

        public ICommand ListPagingChangedCommand
        {
            get
            {
                if (_listPagingChangedCommand == null)
                {
                    _listPagingChangedCommand = new RelayCommand((param) => OnListPagingChanged(param));
                }

                return _listPagingChangedCommand;
            }
        }

        /// <summary>
        /// A null or non-string param keeps the current page and still requests the list again.
        /// Passing "2", for example, requests page 2 for the stored model.
        /// </summary>
        public void OnListPagingChanged(object param)
        {
            string pageNumber = param as string;
            if (null != pageNumber)
            {
                this.CurrentPageNumber = pageNumber;
            }

            this.RequestData(new DataRequestParam(DataRequestTypes.MainTopChartSongList, _model, this.CurrentPageNumber));
        }


        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            // Only MainTopChartSongList results are used. Other request types are ignored, and a
            // non-SongList model clears SongList.
            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.MainTopChartSongList:
                    this.SongList = args.Model as SongList;
                    break;
                default:
                    break;
            }
        }

        public string CurrentPageNumber
        {
            get
            {
                return _currentPageNumber;
            }
            set
            {
                _currentPageNumber = value;
                this.OnPropertyChanged("CurrentPageNumber");
            }
        }

        public SongList SongList
        {
            get
            {
                return _songList;
            }
            set
            {
                _songList = value;
                OnPropertyChanged("SongList");
            }
        }
    }
}
