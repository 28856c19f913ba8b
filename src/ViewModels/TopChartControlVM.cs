/*
 * Loads the light top chart song and album lists, keeps them in bindable properties, and opens a
 * thumbnail view with the full chart for whichever tab is selected. Both light requests are sent
 * on initialization and again on each refresh, and OnModelLoaded routes each response to its
 * property by request type. Tab selection is a single boolean: the albums flag is its inverse, so
 * the two can never both be true.
 */
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.WebData;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class TopChartControlVM : MusicStoreVMBase
    {
        #region Fields
        private ICommand seeMoreTopChartListCommand;

        /// <summary>
        /// Starts as an empty list so bindings see a list before the first response arrives.
        /// </summary>
        private SongList _topchartSongList = new SongList();
        private AlbumList _topchartAlbumList = new AlbumList();
        
        /// <summary>
        /// Songs is the default tab; IsSelectedTopChartAlbums is derived from this field and has no
        /// storage of its own.
        /// </summary>
        private bool _isSelectedTopChartSongs = true;
        #endregion
        #region Constructor
        public TopChartControlVM() { }
        #endregion
        #region Properties
        public ICommand SeeMoreTopChartListCommand
        {
            get
            {
                return seeMoreTopChartListCommand ?? (seeMoreTopChartListCommand = new RelayCommand(param => OnSeeMoreTopChartList(param)));
            }
        }
        #endregion
        #region Methods
        /// <summary>
        /// Navigation uses the full (non-light) request types, so the thumbnail view loads the
        /// whole chart rather than the short list shown here.
        /// </summary>
        private void OnSeeMoreTopChartList(object param)
        {
            //See more버튼을 눌렀을때, AlbumThumbnailView로 navigate해서 화면상에 TopChart 리스트를 모두 보여준다.
            if (IsSelectedTopChartAlbums)
            {
                MusicStoreManager.Instance.Navigate(new StoreLib.Navigation.NavigationParam(MusicStoreViewTypes.AlbumThumbnailView, DataRequestTypes.MainTopChartAlbumList));
            }
            else
            {
                MusicStoreManager.Instance.Navigate(new StoreLib.Navigation.NavigationParam(MusicStoreViewTypes.AlbumThumbnailView, DataRequestTypes.MainTopChartSongList));
            }
        }

        protected override void RequestInitializingData()
        {
            base.RequestInitializingData();

            this.RequestData(new DataRequestParam(DataRequestTypes.MainTopChartSongListLight));
            this.RequestData(new DataRequestParam(DataRequestTypes.MainTopChartAlbumListLight));
        }

        public override void OnModelLoaded(StoreLib.Arguments.ModelLoadedEventArgs args)
        {
            // Null arguments or a null model return before the base call, so the base never sees
            // them.
            if (args == null)
            {
                return;
            }

            if (args.Model == null)
            {
                return;
            }

            base.OnModelLoaded(args);

            // Other request types are ignored; only the two light lists update properties.
            switch ((DataRequestTypes)args.DataRequestParam.DataRequestType)
            {
                case DataRequestTypes.MainTopChartAlbumListLight:
                    // With the as cast, a model of any other type stores null here rather than
                    // keeping the previous list.
                    TopChartAlbumList = args.Model as AlbumList;
                    break;
                case DataRequestTypes.MainTopChartSongListLight:
                    TopChartSongList = args.Model as SongList;
                    break;
            }
        }

        public override void Refresh()
        {
            base.Refresh();


            this.RequestData(new DataRequestParam(DataRequestTypes.MainTopChartSongListLight));
            this.RequestData(new DataRequestParam(DataRequestTypes.MainTopChartAlbumListLight));
        }
        #endregion
        #region Properties

        public SongList TopChartSongList
        {
            get
            {
                return _topchartSongList;
            }
            set
            {
                this._topchartSongList = value;
                this.OnPropertyChanged("TopChartSongList");
            }
        }

        public AlbumList TopChartAlbumList
        {
            get
            {
                return _topchartAlbumList;
            }
            set
            {
                this._topchartAlbumList = value;
                this.OnPropertyChanged("TopChartAlbumList");
            }
        }

        public bool IsSelectedTopChartSongs
        {
            get
            {
                return this._isSelectedTopChartSongs;
            }
            set
            {
                // Assigning the current value raises no notifications.
                if (IsSelectedTopChartSongs == value)
                {
                    return;
                }

                this._isSelectedTopChartSongs = value;
                // Both names are raised because the albums flag is computed from this one; e.g.
                // setting false makes IsSelectedTopChartAlbums read true.
                OnPropertyChanged("IsSelectedTopChartSongs", "IsSelectedTopChartAlbums");
            }
        }

        public bool IsSelectedTopChartAlbums
        {
            get
            {
                return !IsSelectedTopChartSongs;
            }
            set
            {
                // Setting albums to false selects songs, and the reverse, through the songs setter
                // and its equality check.
                IsSelectedTopChartSongs = !value;
            }
        }

        #endregion
    }
}
