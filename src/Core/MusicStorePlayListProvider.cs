/*
 * Exposes a list of Song objects as a playlist for the player base class. The constructor stores
 * the list as Source, and every lookup casts it to Song again and matches by streaming URL or by
 * position. Current and Image resolve the song at the inherited CurrentIndex to its streaming URL
 * and its cached cover thumbnail, and both return null when no song is at that index.
 */
using System;
using System.Collections;
using System.Linq;
using Evvinor.Interface.Multimedia.MediaPlay;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Utils;

namespace Evvinor.Plugin.MusicStore.Core
{
    public class MusicStorePlayListProvider: PlaylistProviderBase
	{
		public MusicStorePlayListProvider(IList dataView)
		{
            Source = dataView;
		}

        public Song GetSong(string path)
        {
            // Matching uses string.Equals, so it is ordinal and case-sensitive; the first song
            // with an equal URL wins, and null is returned when none match.
            return Source.Cast<Song>().FirstOrDefault(p => p.StreamingUrl.Equals(path));
        }

		public Song GetSong(int index)
		{
            // ElementAtOrDefault returns null for a negative or past-the-end index, which is what
            // lets Current and Image yield null instead of throwing.
            return Source.Cast<Song>().ElementAtOrDefault(index);
		}

        /// <summary>
        /// Finds the position by URL, not by reference, so for two entries with the same URL the
        /// first one's index is returned. The result is -1 when nothing matches.
        /// </summary>
        public int GetIndexOf(Song item)
        {
            int iResult = 0;
            foreach (Song row in Source.Cast<Song>())
            {
                if (row.StreamingUrl.Equals(item.StreamingUrl))
                {
                    return iResult;
                }
                iResult++;
            }
            return -1;
        }
        
        public override string Current
		{
			get
            {
                string strURL = null;
                Song info = GetSong(CurrentIndex);
                if (info != null)
                {
                    strURL = info.StreamingUrl;
                }
                return strURL;
            }
		}

		public override System.Windows.Media.Imaging.BitmapImage Image
		{
			get {
                Song info = GetSong(CurrentIndex);
                // There is no image when there is no song at CurrentIndex or its cover URL is
                // empty; otherwise the thumbnail comes through the shared HTTP image cache.
                if (info != null && info.AlbumImageUrl.Length > 0)
				{
                    return ImagesUtil.GetCacheThumbNailImage_Http(info.AlbumImageUrl);
                }
                else
                {
                    return null;
                }
            }
		}
	}
}
