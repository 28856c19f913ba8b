/*
 * Shows a custom album list configured by a settings object and remembers which album, if any, the
 * list was opened for. The base constructor sends a custom-list request. When the album list
 * arrives, the position of the remembered album is published in SelectedAlbumIndex. Its own
 * Command replaces the base one and opens the full album list view with the same settings.
 */
using System;
using System.Windows;
using System.Windows.Input;
using Evvinor.Interface.Util;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Models;


namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class CustomAlbumListVM : ThumbnailListControlVMBase
    {
        private AlbumList _albumList;
        private ICommand _command;
        private string _SelectedAlbumUID;
        private int _SelectedAlbumIndex;

        public CustomAlbumListVM(string title, DataRequestTypes dataRequestType, IContentsStoreModel model, IContentsStoreModel customSettingInfo)
            : base(title, dataRequestType, model, customSettingInfo)
        {
            // Only an Album model sets SelectedAlbumUID; for other models it stays null and no
            // index is computed later.
            Album selectedAlbum = model as Album;
            if (selectedAlbum != null)
            {
                SelectedAlbumUID = selectedAlbum.AlbumUid;
            }
        }

        #region Command
        public override ICommand Command
        {
            get
            {
                if (_command == null)
                    _command = new RelayCommand((param) =>
                    {
                        OnCommand(param);
                    });
                return _command;
            }
        }
        /// <summary>
        /// Before navigating, the settings object is switched to the GenreNewAlbumList request type
        /// as a string, and that same CustomSettingInfo is passed to the album list view with
        /// CustomContentsList as the request type.
        /// </summary>
        private void OnCommand(object param)
        {
            ((CustomSettingInfo as CustomListInfo)).RequestType = DataRequestTypes.GenreNewAlbumList.ToString();
            MusicStoreManager.Instance.Navigate(new CustomNavigationParam(Title, MusicStoreViewTypes.AlbumListView, DataRequestTypes.CustomContentsList, this.Model, this.CustomSettingInfo));
        }

       
        #endregion

        #region OnModelLoaded

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);

            if (args != null)
            {
                if (args.Model is StoreLib.Models.Error)
                {
                    OnFailToLoadModel();
                    return;
                }

             
                // Replies of other types leave AlbumList and SelectedAlbumIndex unchanged.
                if (args.Model != null)
                {
                    if (args.Model is AlbumList)
                    {
                        AlbumList = args.Model as AlbumList;

                        if (AlbumList != null && !string.IsNullOrEmpty(SelectedAlbumUID) && AlbumList.Albums != null)
                        {
                            // Linear search by AlbumUid. For albums x, y, z with y selected, the
                            // loop stops at index 1. With no match it runs to 3, which equals
                            // Count, so the index becomes -1.
                            int index = 0;
                            foreach (Album item in AlbumList.Albums)
                            {
                                if (item.AlbumUid.Equals(SelectedAlbumUID))
                                {
                                    break;
                                }
                                index++;
                            }

                            SelectedAlbumIndex = index < AlbumList.Albums.Count ? index : -1;
                        }
                    }
                }
                    
            }

            else
            {
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] args is null");
            }
        }

      

        #endregion

        #region Properties

        public AlbumList AlbumList
        {
            get { return _albumList; }
            set
            {
                _albumList = value;
                OnPropertyChanged("AlbumList");
            }
        }

        /// <summary>
        /// Raises no change notification; it is read only when a reply arrives.
        /// </summary>
        public string SelectedAlbumUID
        {
            get { return _SelectedAlbumUID; }
            set { _SelectedAlbumUID = value; }
        }

        public int SelectedAlbumIndex
        {
            get { return _SelectedAlbumIndex; }
            set
            {
                _SelectedAlbumIndex = value;
                OnPropertyChanged("SelectedAlbumIndex");
            }
        }

        #endregion

    }
}
