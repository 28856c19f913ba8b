/*
 * Data record for one song, plus three values that raise PropertyChanged: PlayState, IsLinkError
 * and MusicVideoViewGrade. PlayState starts at Stop and notifies on every assignment, while the
 * other two notify only when the value actually changes. All other members are plain
 * auto-properties with no notification, so a bound view does not see later changes to them.
 */
using System.ComponentModel;
using Evvinor.Interface.Multimedia;
using Evvinor.Plugin.MusicStore.Core;

namespace Evvinor.Plugin.MusicStore.Models
{
    using Evvinor.Plugin.StoreLib.Models;

    public class Song : IContentsStoreModel, INotifyPropertyChanged
    {
        private PlayStates _playState = PlayStates.STOP;
        private bool _IsLinkError;
        private MusicVideoGrade _musicVideoViewGrade;

        public string SongSeq{get;set;}

        public string SongUid { get; set; }

        public string SongGenre { get; set; }

        public string SongRank { get; set; }

        public string SongTitle { get; set; }

        public string SongNormalPrice { get; set; }

        public string SongSellingPrice { get; set; }

        public string SongPlayTime { get; set; }

        public string SongImageUrl { get; set; }

        public bool Under19Yn { get; set; }

        public bool IsDrm { get; set; }

        public bool IsLyric { get; set; }

        public string LyricUrl { get; set; }

        public string ValuationPoint { get; set; }

        public string StreamingUrl { get; set; }

        public string ArtistUid { get; set; }

        public string ArtistName { get; set; }

        public string AlbumUid { get; set; }

        public string AlbumTitle { get; set; }

        public string AlbumImageUrl { get; set; }

        public string MusicVideoUid { get; set; }

        /// <summary>
        /// MusicVideoUid and IsExistMusicVideo are set independently; nothing here keeps them
        /// consistent.
        /// </summary>
        public bool IsExistMusicVideo { get; set; }

        public bool IsLicenseExpired { get; set; }

        public string OrderDate { get; set; }

        public string HumanRoleName { get; set; }

        public PlayStates PlayState 
        {
            get { return _playState; }
            set 
            {
                _playState = value;
                OnPropertyChanged("PlayState"); 
            }
        }

        /// <summary>
        /// Untyped slot, so a reader must know what was stored and cast it back.
        /// </summary>
        public object ExtraTagInfo { get; set; }

        public bool IsLinkError
        {
            get
            {
                return _IsLinkError;
            }
            set
            {
                // The equality guard stops repeated identical assignments from sending redundant
                // notifications.
                if (_IsLinkError != value)
                {
                    _IsLinkError = value;
                    OnPropertyChanged("IsLinkError");
                }
                
            }
        }

        public MusicVideoGrade MusicVideoViewGrade
        {
            get
            {
                return _musicVideoViewGrade;
            }
            set
            {
                if (_musicVideoViewGrade != value)
                {
                    _musicVideoViewGrade = value;
                    OnPropertyChanged("MusicVideoViewGrade");
                }
            }
        }

        /// <summary>
        /// AodStreamingPossible and DownloadPossible are strings, not booleans like IsDrm and
        /// IsLyric, so their meaning depends on the text a caller stores.
        /// </summary>
        public string AodStreamingPossible
        {
            get;

            set;
        }

        public string DownloadPossible
        {
            get;

            set;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected virtual so a subclass can observe every notification; nothing is raised when
        /// no handler is attached.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// The names passed in must match the property names exactly, or bindings will not refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }
    }
}
