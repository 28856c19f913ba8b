/*
 * Plays every song of one album: PlaySongItems requests the album's song list, and OnModelLoaded
 * starts playback once the list arrives.
 */
using System.Linq;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.WebData;

namespace Evvinor.Plugin.MusicStore.ViewModels.Helper
{
    public class PlaySongsInAlbumVM : MusicStoreVMBase
    {
        public Album AlbumModel { get; set; }

        public PlaySongsInAlbumVM(Album album)
        {
            AlbumModel = album;
        }

        /// <summary>
        /// Only sends the request; nothing plays until the reply reaches OnModelLoaded.
        /// </summary>
        public void PlaySongItems()
        {
            RequestData(
                new DataRequestParam(
                    DataRequestTypes.AlbumDetailIncludeSongList,
                    AlbumModel
                    )
                );
        }

        public override void OnModelLoaded(ModelLoadedEventArgs args)
        {
            base.OnModelLoaded(args);
            if (args.Model is SongList)
            {
                SongList list = args.Model as SongList;

                // Passes the whole list to the playlist manager with the first song as the
                // starting item; an empty list starts nothing.
                if (list != null && list.Songs.Count > 0)
                {
                    MusicStoreManager.Instance.PlaylistManager.PlaybackItems(null, list.Songs.ToList(), list.Songs[0]);
                }
            }
            else
            {
                // A reply that is not a SongList, including an error model, is only logged.
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[OnModelLoaded] Fail to load the model.");
            }
        }
    }
}
