/*
 * The host calls Load first, which creates MusicStoreManager.Instance, then GetMainView, then
 * Unload, and MusicStoreManager.Instance is only usable between Load and Unload. Playlist
 * callbacks from the host reach the main view model only while it exists, which is from
 * GetMainView until Unload. At any other time they do nothing. EvvinorLogger and Player read
 * through PluginHost, so they work only after Load.
 */
using System.Collections.ObjectModel;
using Evvinor.Interface.Framework;
using Evvinor.Interface.MainUI;
using Evvinor.Interface.Util;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.MusicStore.Views;
using Evvinor.Plugin.StoreLib;
using GongSolutions.Wpf.DragDrop;

namespace Evvinor.Plugin.MusicStore.Plugin
{
    /// <summary>
    /// 호스트가 로드하는 뮤직 스토어 플러그인의 진입 클래스.
    /// Builds the providers every job goes through, creates the MusicStoreManager and hands the
    /// store's main view to the host. The popup provider is joined with the main view, where WPF starts.
    /// </summary>
    public class MusicStorePlugin : IPlugin, IPlayerControlFramework, IPlaylistFramework
    {
        #region Member

        public const string StoreName = "MusicStore";

        /// <summary>
        /// Handed to the host as PlaylistList and kept for the plug-in's whole life, so the host
        /// always sees the same collection instance.
        /// </summary>
        private readonly ObservableCollection<IPluginPlaylist> _playlistList = new ObservableCollection<IPluginPlaylist>();
        private readonly PluginContextMenu _contextMenu = new PluginContextMenu();
        /// <summary>
        /// Null until GetMainView runs and set back to null by Unload. Every playlist callback
        /// checks it, so host events outside that span are ignored.
        /// </summary>
        private MusicStoreMainVM _mainVM;

        #endregion

        #region IPlugin

        public IPluginHost PluginHost { get; private set; }

        /// <summary>
        /// Reads through PluginHost, which is set only in Load, so this must not be used before
        /// Load.
        /// </summary>
        public IEvvinorLogger EvvinorLogger
        {
            get { return PluginHost.EvvinorLogger; }
        }

        public PluginContextMenu ContextMenu
        {
            get { return _contextMenu; }
        }

        public void Load(IPluginHost pluginHost)
        {
            PluginHost = pluginHost;

            ContentsProviderInfo cpInfo = new ContentsProviderInfo(
                new MusicStoreDataProvider(),
                new MusicStoreNavigationBase(),
                null,
                new MusicStoreSignIn(),
                new MusicStoreDownloadProvider(),
                StoreName);

            // Makes MusicStoreManager.Instance, which GetMainView and SearchContents use, so Load
            // must run before either of them.
            MusicStoreManager.Create(this, cpInfo);
        }

        /// <summary>
        /// WPF starts here: the popup provider (its views are WPF windows), the main view model and its view.
        /// </summary>
        public object GetMainView()
        {
            // Relies on the Instance made in Load. Calling this again sets a new popup provider
            // and builds a new view model and view.
            MusicStoreManager.Instance.CPInfo.SetPopupProvider(new MusicStorePopupProvider());
            _mainVM = new MusicStoreMainVM(this);
            return new MusicStoreMainView { DataContext = _mainVM };
        }

        public void Unload()
        {
            // The view model is unloaded while the manager still exists and then cleared, so later
            // host callbacks are dropped.
            if (_mainVM != null)
            {
                _mainVM.UnloadPlugin();
                _mainVM = null;
            }
            MusicStoreManager.Destroy();
        }

        public void SearchContents(string keyword)
        {
            // Passes the host's search keyword straight to the manager, so it needs Load to have
            // run.
            MusicStoreManager.Instance.SearchContents(keyword);
        }

        #endregion

        #region IPlayerControlFramework

        public IPlayerControl Player
        {
            get { return PluginHost.Player; }
        }

        #endregion

        #region IPlaylistFramework

        public ObservableCollection<IPluginPlaylist> PlaylistList
        {
            get { return _playlistList; }
        }

        public void OnPlaylistSelected(IPluginPlaylist playlist, bool isSelected)
        {
            if (_mainVM != null)
            {
                _mainVM.OnPlaylistSelected(playlist, isSelected);
            }
        }

        public void OnPlaylistNameEdited(object editableTextChangedEventArgs)
        {
            if (_mainVM != null)
            {
                // Rename and key-up events go through the view model's commands, with the host's
                // event args passed untyped as the command parameter.
                _mainVM.RenamePlaylistCommand.Execute(editableTextChangedEventArgs);
            }
        }

        public void OnPlaylistKeyUp(object keyEventArgs)
        {
            if (_mainVM != null)
            {
                _mainVM.KeyUpCommand.Execute(keyEventArgs);
            }
        }

        public void OnPlaylistDragOver(object dropInfo, IPluginPlaylist playlist)
        {
            if (_mainVM != null)
            {
                // The host passes the drop info as an object. It must be a GongSolutions DropInfo,
                // because the cast throws InvalidCastException for any other type.
                _mainVM.DragOver((DropInfo)dropInfo, playlist);
            }
        }

        public void OnPlaylistDrop(object dropInfo, IPluginPlaylist playlist)
        {
            if (_mainVM != null)
            {
                _mainVM.Drop((DropInfo)dropInfo, playlist);
            }
        }

        #endregion
    }
}
