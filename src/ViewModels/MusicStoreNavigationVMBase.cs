/*
 * Base view model for music store pages that the store navigation can show. Two lazily built
 * commands turn a DataRequestTypes parameter into a call to NavigateView for the album or video
 * thumbnail view, and log any other parameter. The navigation interface members get defaults that
 * subclasses can override. The view type comes from the navigation parameter, and the line map
 * collection is emptied when the model is disposed.
 */
using System;
using Evvinor.Plugin.StoreLib.Navigation;
using System.Collections.ObjectModel;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.MVVM;
using System.Windows;
using System.Windows.Input;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public abstract class MusicStoreNavigationVMBase : MusicStoreVMBase, INavigatableVM, IDisposable
    {
        ICommand _navigateMusicListCommand;
        public ICommand NavigateMusicListCommand
        {
            get
            {
                // The command is built on first read and then cached, so every binding that reads
                // the property gets the same instance.
                if (_navigateMusicListCommand == null)
                    _navigateMusicListCommand = new RelayCommand(param => OnNavigateMusicList(param));
                return _navigateMusicListCommand;
            }
        }


        ICommand _navigateMusicVideoListCommand;
        public ICommand NavigateMusicVideoListCommand
        {
            get
            {
                if (_navigateMusicVideoListCommand == null)
                    _navigateMusicVideoListCommand = new RelayCommand(param => OnNavigateMusicVideoList(param));
                return _navigateMusicVideoListCommand;
            }
        }

        /// <summary>
        /// The parameter may be null, as the play base class's parameterless constructor passes;
        /// ViewType then stays unset.
        /// </summary>
        public MusicStoreNavigationVMBase(Evvinor.Plugin.StoreLib.Navigation.INavigationParam param)
        {
            if (param != null)
                ViewType = param.StoreViewType;
            // Every instance starts with this fixed view name until a subclass assigns its own.
            ViewName = "None[SR]";
        }

        /// <summary>
        /// The command parameter must be a boxed DataRequestTypes value; null or any other type is
        /// only logged and no navigation happens.
        /// </summary>
        protected virtual void OnNavigateMusicList(object param)
        {
            if (param is DataRequestTypes)
                NavigateView(MusicStoreViewTypes.AlbumThumbnailView, (DataRequestTypes)param, null);
            else
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMusicList] param is wrong");
        }

        /// <summary>
        /// Same rule as the music list handler, but it targets the video thumbnail view and cannot
        /// be overridden.
        /// </summary>
        protected void OnNavigateMusicVideoList(object param)
        {
            if(param is DataRequestTypes)
                NavigateView(MusicStoreViewTypes.VideoThumbnailView, (DataRequestTypes)param, null);
            else
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnNavigateMusicVideoList] param is wrong");
        }

        public override void Refresh()
        {
            base.Refresh();
        }

        #region IDisposable

        /// <summary>
        /// The collection is cleared before the reference is dropped, so anything still bound to it
        /// sees an empty list rather than stale items. The base dispose runs last.
        /// </summary>
        protected override void OnDispose()
        {
            if (Linemap != null)
            {
                Linemap.Clear();
                Linemap = null;
            }

            base.OnDispose();
        }


        #endregion IDisposable

        #region INavigatableVM

        public virtual void Pause() { }
        public virtual void Resume() { }

        /// <summary>
        /// Only resets the load-failure flag; derived models that reload data must do so
        /// themselves.
        /// </summary>
        public virtual void RefreshView()
        {
            IsFailToLoadView = false;
        }

        public string ViewName
        {
            get { return _viewName; }
            set
            {
                _viewName = value;
                OnPropertyChanged("ViewName");
            }
        }

        public virtual bool IsOnce
        {
            get { return false; }
        }

        public virtual bool IsPrivate
        {
            get { return false; }
        }

        public virtual string ContentsType
        {
            get { return "music"; }
        }

        public virtual void Close() { }

        #endregion INavigatableVM

        #region INavigationIndicatorVM

        /// <summary>
        /// Typed as System.Enum so it can hold whichever view-type enum the navigation parameter
        /// carries.
        /// </summary>
        public System.Enum ViewType
        {
            get { return viewType; }
            set { viewType = value; }
        }

        public ObservableCollection<ILinemapItem> Linemap { get; set; }

        #endregion INavigationIndicatorVM

        string _viewName;
        private Enum viewType;
    }
}
