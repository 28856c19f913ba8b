/*
 * Album data model filled from store responses, with every field stored as a string, counts,
 * prices and dates included. Only the two raw image byte arrays raise PropertyChanged, so bindings
 * notice image bytes that arrive after the album is shown, while changes to the other properties
 * go unannounced. PromotionBackgroundUrl filters its stored value through Verifier.IsUrl on every
 * read. AlbumList pairs a list of albums with a total count that starts at "0".
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Utils;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class Album: IContentsStoreModel, INotifyPropertyChanged
    {

        /// <summary>
        /// It starts empty, so the getter has a defined value before anything is assigned.
        /// </summary>
        private string _promotionBackgroundUrl = string.Empty;

        public String AlbumUid { get; set; }

        public String AlbumType { get; set; }

        public String AlbumTitle { get; set; }

        public String AlbumRank { get; set; }

        public String AlbumGenre { get; set; }

        public String AlbumImageUrl { get; set; }

        private byte[] _albumImageRawData;
        public byte[] AlbumImageRawData
        {
            get
            {
                return _albumImageRawData;
            }
            set
            {
                _albumImageRawData = value;
                OnPropertyChanged("AlbumImageRawData");
            }
        }

        public String PromotionBackgroundUrl
        {
            get
            {
                // The setter stores any value, and the check runs on each read, returning an empty
                // string when Verifier.IsUrl rejects it. Callers therefore need to test only for
                // empty.
                if (Verifier.IsUrl(_promotionBackgroundUrl))
                {
                    return _promotionBackgroundUrl;
                }
                else
                {
                    return string.Empty;

                }
            }
            set
            {
                _promotionBackgroundUrl = value;
                
            }
        }


        private byte[] _promotionBackgroundRawData;
        public byte[] PromotionBackgroundRawData
        {
            get
            {
                return _promotionBackgroundRawData;
            }
            set
            {
                _promotionBackgroundRawData = value;
                OnPropertyChanged("PromotionBackgroundRawData");
            }
        }
        
        public String AlbumSongCount { get; set; }


        public String AlbumNormalPrice { get; set; }

        public String AlbumSellingPrice { get; set; }

        public String AlbumViewCount { get; set; }

        public String AlbumReleaseDate { get; set; }
        public String AlbumReview { get; set; }


        public String ArtistUid { get; set; }
    
        public String ArtistName { get; set; }

        public String SongUid { get; set; }

        public String SongTitle { get; set; }

        public String ValuationPoint { get; set; }
        public String StreamingUrl { get; set; }
        public String LinkFlag { get; set; }
        public String ProviderName { get; set; }


        #region INotifyPropertyChangedEvent
        public event PropertyChangedEventHandler PropertyChanged;
        #region PropertyChanged Event Handling Utility Methods

        /// <summary>
        /// Raises the event only when a handler is attached; being protected virtual, it lets a
        /// subclass change how the event is raised.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, e);
            }
        }
        /// <summary>
        /// The names passed in are string literals, so they must match the property names exactly
        /// or bindings won't refresh.
        /// </summary>
        private void OnPropertyChanged(String propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
        #endregion        
        #endregion
    }


    public class AlbumList: IContentsStoreModel
    {
		public AlbumList()
		{
			// TotalCount starts as "0", while Albums stays null until it is assigned.
			this.TotalCount = "0";
		}

        public List<Album> Albums { get; set; }

        public String TotalCount { get; set; }
    }
}
