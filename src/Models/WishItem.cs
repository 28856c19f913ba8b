/*
 * One wish-list entry as ParsingWishItem reads it: strings for every field except the DRM and
 * lyric flags.
 */
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class WishItem : Evvinor.Plugin.StoreLib.Models.IContentsStoreModel
    {
        /// <summary>
        /// Every property is an unchecked auto-property, so each string stays null until the parser
        /// sets it.
        /// </summary>
        public string ItemType { get; set; }

        public string ItemUid { get; set; }

        public string ItemGenre { get; set; }

        public string ItemTitle { get; set; }

        /// <summary>
        /// The normal and selling prices are separate text values, and nothing in this class parses
        /// or compares them.
        /// </summary>
        public string ItemNormalPrice { get; set; }

        public string ItemSellingPrice { get; set; }

        public string ArtistUid { get; set; }

        public string ArtistName { get; set; }

        public string AlbumUid { get; set; }

        public string AlbumTitle { get; set; }

        public string PlayTime { get; set; }

        public bool IsDrm { get; set; }

        public bool IsLyric { get; set; }

        public string LyricUrl { get; set; }

        /// <summary>
        /// Under19Yn and DownloadPossible are text, not bools like IsDrm and IsLyric, so whoever
        /// reads them gets strings, not flags.
        /// </summary>
        public string Under19Yn { get; set; }

        public string DownloadPossible { get; set; }

        public string StreamingUrl { get; set; }

        public string AlbumImageUrl { get; set; }
    }
}
