/*
 * Data record for one music video that links it to its artist, song and album through their Uid
 * strings. Prices, dates, play time and the valuation point are strings, IsLyric and
 * DownloadPossible are booleans, and the viewing grade uses MusicVideoGrade.
 */
using Evvinor.Plugin.MusicStore.Core;
namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class MusicVideo : IContentsStoreModel
    {
        public string MusicVideoUid { get; set; }

        public string MusicVideoSeq { get; set; }

        public string MusicVideoTitle { get; set; }

        public string MusicVideoImageUrl { get; set; }

        public string MusicVideoNormalPrice { get; set; }

        public string MusicVideoSellingPrice { get; set; }

        public string MusicVideoStreamingUrl { get; set; }

        public string MusicVideoVersion { get; set; }

        public string MusicVideoReleaseDate { get; set; }

        public string MusicVideoValuationPoint { get; set; }

        public string MusicVideoResolution { get; set; }

        public bool IsLyric { get; set; }

        public string LyricUrl { get; set; }

        /// <summary>
        /// This is a boolean, whereas Song.DownloadPossible is a string, so the two cannot be
        /// copied or compared directly.
        /// </summary>
        public bool DownloadPossible { get; set; }

        public string ArtistUid { get; set; }

        public string ArtistName { get; set; }

        public string SongUid { get; set; }

        public string SongTitle { get; set; }

        public string AlbumUid { get; set; }

        public string AlbumTitle { get; set; }

        public string MusicVideoDescription { get; set; }

        public string MusicVideoPlayTime { get; set; }

        public MusicVideoGrade MusicVideoViewGrade { get; set; }
    }
}
