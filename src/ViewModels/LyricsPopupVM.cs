namespace Evvinor.Plugin.MusicStore.ViewModels
{
    using Evvinor.Interface.Util;
    using Evvinor.Plugin.MusicStore.Models;
    using Evvinor.Plugin.StoreLib.Helpers;
    using Evvinor.Plugin.StoreLib.Popup;

    /// <summary>
    /// 가사 팝업 ViewModel: the song handed in the popup's model and its lyrics, read from the song's LyricUrl.
    /// </summary>
    public class LyricsPopupVM : MusicStorePopupVMBase
    {
        private string _lyrics;

        public LyricsPopupVM(string popupTitle, bool hasCloseButton, bool isFullScreenMode, bool isCenterScreen, IPopupParam popupParam)
            : base(popupTitle, hasCloseButton, isFullScreenMode, isCenterScreen)
        {
            this.Song = popupParam == null ? null : popupParam.Model as Song;
            if (this.Song == null || string.IsNullOrEmpty(this.Song.LyricUrl))
            {
                EvvinorLogger.Log("[MS][LyricsPopupVM] the song has no lyrics.");
                return;
            }

            CookieHelper cookieHelper = new CookieHelper();
            cookieHelper.HttpRequestCompleted += (sender, args) =>
            {
                this.Lyrics = args.Data;
            };
            cookieHelper.HttpWebRequestAsync(this.Song.LyricUrl);
        }

        public Song Song { get; private set; }

        /// <summary>
        /// 가사 (null until it is read, or when it could not be read).
        /// </summary>
        public string Lyrics
        {
            get
            {
                return _lyrics;
            }

            set
            {
                _lyrics = value;
                this.OnPropertyChanged("Lyrics");
            }
        }
    }
}
