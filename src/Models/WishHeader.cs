/*
 * Holds the wish-list summary: the count and total price of songs and of music videos, all as
 * strings, as ParsingWishHeader reads them from the WishHeader element.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class WishHeader : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        public string SongTotalCount { get; set; }

        public string SongTotalAccount { get; set; }

        public string MusicVideoTotalCount { get; set; }

        public string MusicVideoTotalAccount { get; set; }
    }
}
