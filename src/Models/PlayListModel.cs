/*
 * Hands a host playlist to the playlist screens as a navigation model.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Interface.Framework;
    using Evvinor.Plugin.StoreLib.Models;

    public class PlayListModel : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public PlayListModel(IPluginPlaylist playlist)
        {
            Playlist = playlist;
        }

        public IPluginPlaylist Playlist { get; private set; }
    }
}
