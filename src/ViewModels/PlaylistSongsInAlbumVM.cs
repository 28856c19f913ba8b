/*
 * Adds whole albums to a playlist chosen at construction. LoadSongItems sends one song-list
 * request per album. OnModelLoaded appends each returned song list to Playlist as its reply
 * arrives, so a batch of albums produces several separate additions rather than one.
 */
using System.Collections;
using System.Linq;
using Evvinor.Interface.Framework;
using Evvinor.Interface.Util;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.ViewModels
{
    public class PlaylistSongsInAlbumVM : MusicStoreVMBase
    {
        public PlaylistSongsInAlbumVM(IPluginPlaylist playlist)
        {
            Playlist = playlist;
        }

        /// <summary>
        /// Each reply is added to this playlist when it is handled, so changing it while requests
        /// are pending changes where later replies go.
        /// </summary>
        public IPluginPlaylist Playlist { get; set; }

        /// <summary>
        /// Every element must be an Album, because the foreach casts each one; any other element
        /// type throws InvalidCastException.
        /// </summary>
        public void LoadSongItems(IList albums)
        {
            foreach (Album model in albums)
            {
                RequestData(
                    new DataRequestParam(
                        DataRequestTypes.AlbumDetailIncludeSongList,
                        model
                        )
                    );
            }
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);
            if (args.Model is SongList)
            {
                SongList list = args.Model as SongList;

                if (list != null)
                {
                    if (list.Songs != null)
                    {
                        // The songs are copied into a new list before being handed to the playlist
                        // manager.
                        IList songList = list.Songs.ToList();
                        MusicStoreManager.Instance.PlaylistManager.AddToPlaylist(Playlist, songList);
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][PlaylistSongsInAlbumVM][OnModelLoaded] list.Songs is null.");
                    }
                }
                else
                {
                    EvvinorLogger.Log("[MS][PlaylistSongsInAlbumVM][OnModelLoaded] list is null.");
                }
            }
            else
            {
                // Any other reply, such as an error model, adds nothing to the playlist and is
                // only logged.
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] Fail to load the model.");
            }
        }
    }
}
