/*
 * Builds the context-menu entries for adding songs or albums to streaming playlists. Setting the
 * attached PlaylistMenuItems property on a MenuItem whose parent is a ContextMenu hooks the menu's
 * Opened event, and the item's children are then rebuilt on every open, so they reflect the
 * current playlists. The list holds a new-streaming-playlist entry, a separator, and one entry for
 * each non-user playlist from the shared playlist manager. Each entry is bound to a command on the
 * element's DataContext, which must implement IMusicStorePlaylist.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Core.Utils
{
	using Evvinor.Interface.Framework;
	using Evvinor.Interface.Multimedia;
	using Evvinor.Plugin.MusicStore.Interfaces;
	using Evvinor.Locale.Resources;

	public static class PlaylistService
	{
        public static PlaylistAddType AlbumType = PlaylistAddType.ALBUM;
        public static PlaylistAddType SongType = PlaylistAddType.SONG;

		public static EPlaylistType StreamingPlaylist
		{
			get
			{
				return EPlaylistType.CUSTOM;
			}
		}

		public static EPlaylistType UserPlaylist
		{
			get
			{
				return EPlaylistType.User;
			}
		}

		/// <summary>
		/// The default is NONE. WPF calls the changed callback only when the value actually
		/// changes, so setting NONE on a fresh item hooks nothing.
		/// </summary>
		public static readonly DependencyProperty PlaylistMenuItemsProperty =
			DependencyProperty.RegisterAttached("PlaylistMenuItems", typeof(PlaylistAddType), typeof(PlaylistService),
            new PropertyMetadata(PlaylistAddType.NONE, OnPlaylistMenuItemsChanged));

        public static PlaylistAddType GetPlaylistMenuItems(DependencyObject d)
        {
            return (PlaylistAddType)d.GetValue(PlaylistMenuItemsProperty);
        }

        public static void SetPlaylistMenuItems(DependencyObject d, PlaylistAddType value)
        {
            d.SetValue(PlaylistMenuItemsProperty, value);
        }

        private static void OnPlaylistMenuItemsChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MenuItem menuItem = d as MenuItem;
            if (menuItem != null)
            {
                // The parent must already be a ContextMenu when the value is set; an item nested
                // under another MenuItem gets no handler. Each later change adds another Opened
                // handler, and since they run in subscription order, the most recently set value
                // decides the final ItemsSource.
                ContextMenu parent = menuItem.Parent as ContextMenu;
                if (parent != null)
                {
                    parent.Opened += (sender, arg) =>
                        {
                            // This builds fresh MenuItem objects on every open instead of reusing
                            // the previous list.
                            menuItem.ItemsSource = GetPlaylistMenuItems(d, (PlaylistAddType)e.NewValue);
                        };
                }
            }
        }

        /// <summary>
        /// When d is null, the entries are built with no Command, so they appear but do nothing
        /// when clicked.
        /// </summary>
        public static ObservableCollection<FrameworkElement> GetPlaylistMenuItems(DependencyObject d, PlaylistAddType addType)
        {
            ObservableCollection<FrameworkElement> rtnPlaylistsMenu = new ObservableCollection<FrameworkElement>();

            MenuItem item = new MenuItem();
            item.Header = Res.MNU_AddNewStreamingPlaylist;

            if (d != null)
            {
                item.Command = ((IMusicStorePlaylist) ((FrameworkElement) d).DataContext).AddPlaylistCommand;
            }

            // The new-playlist entry passes EPlaylistType.CUSTOM as its parameter to
            // AddPlaylistCommand.
            item.CommandParameter = PlaylistService.StreamingPlaylist;
            rtnPlaylistsMenu.Add(item);

            rtnPlaylistsMenu.Add(new Separator());

            // With no playlist list, the menu holds only the new-playlist entry and the separator.
            if (MusicStoreManager.Instance.PlaylistManager.PlaylistList != null)
            {
                foreach (IPluginPlaylist plistinfo in MusicStoreManager.Instance.PlaylistManager.PlaylistList)
                {
                    // Every playlist whose type isn't User is listed.
                    if (plistinfo.PlaylistType != PlaylistService.UserPlaylist)
                    {
                        item = new MenuItem();
                        item.Header = plistinfo.Name;

                        item.DataContext = plistinfo;

                        // ALBUM binds AddAlbumToPlaylistCommand; any other value, including SONG
                        // and NONE, binds AddToPlaylistCommand.
                        if (addType == PlaylistAddType.ALBUM)
                        {
                            if (d != null)
                            {
                                item.Command =
                                    ((IMusicStorePlaylist) ((FrameworkElement) d).DataContext).AddAlbumToPlaylistCommand;
                            }
                        }
                        else
                        {
                            var fe = d as FrameworkElement;
                            if (fe != null)
                            {
                                item.Command = ((IMusicStorePlaylist) fe.DataContext).AddToPlaylistCommand;
                            }
                        }

                        // The target playlist is both the entry's DataContext and its
                        // CommandParameter, so the bound command receives the playlist to add to.
                        item.CommandParameter = plistinfo;

                        rtnPlaylistsMenu.Add(item);
                    }
                }
            }

            return rtnPlaylistsMenu;
        }

	}
}
