/*
 * Holds the store's display and feature settings: provider branding, culture, social sharing
 * switches and base addresses, per-page layout, promotion and style strings, custom list and sort
 * settings, feature toggles and account page addresses. Most properties are field-backed, and
 * their setters raise PropertyChanged under the property's own name, so bindings refresh on
 * assignment. The four custom list settings are auto-properties that never notify. The two sort
 * settings are getter-only and created on first read. CommonResource.StoreSetting exposes one
 * shared, lazily created instance.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Evvinor.Plugin.StoreLib.Models;

namespace Evvinor.Plugin.MusicStore.Models
{
    public class StoreSetting : IContentsStoreModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Each backing field is read and written only through its matching property; the SNS base
        /// URL fields have names that differ from their properties.
        /// </summary>
        private string _cpCode;

        private string _cultureCode;

        private string _cpLogoImageUrl;

        private string _cpProviderInfo;

        private string _cpCopyright;

        private bool _useTwitter;

        private bool _useFacebook;

        private string _artistBaseURL;

        private string _albumBaseURL;

        private string _mvBaseURL;

        /// <summary>
        /// Layout, promotion and style strings are stored as given; nothing here checks them
        /// against known values.
        /// </summary>
        private string _mainLayoutType;
        private string _musicMainLayoutType;
        private string _videoMainLayoutType;

        private string _mainPromotionType;
        private string _musicMainPromotionType;
        private string _videoMainPromotionType;

        /// <summary>
        /// Both stay null until AlbumSortSetting or VideoSortSetting is first read.
        /// </summary>
        private TailParamList _albumSortSetting;
        
        private TailParamList _videoSortSetting;

        private bool _useNotice;

        private bool _useEvent;

        private bool _useFaq;

        private bool _usePolicy;

        private bool _useTermsandConditions;

        private string _mainCoverFlowStyle;
        private string _musicMainCoverFlowStyle;
        private string _videoMainFlowStyle;
        private string _topChartStyle;
        private string _footerStyle;

        private string _signUpUrl;
        private string _findPasswdUrl;
        private string _editProfileUrl;

        /// <summary>
        /// The setter notifies on every assignment, even when the value does not change, unlike
        /// Song.IsLinkError, which compares first.
        /// </summary>
        public string CpCode
        {
            get
            {
                return _cpCode;
            }
            set
            {
                _cpCode = value;
                OnPropertyChanged("CpCode");
            }
        }

        /// <summary>
        /// Stored as a plain string with no parsing or validation.
        /// </summary>
        public string CultureCode
        {
            get
            {
                return _cultureCode;
            }
            set
            {
                _cultureCode = value;
                OnPropertyChanged("CultureCode");
            }
        }

        /// <summary>
        /// The logo address is kept as given; nothing here checks that it is well formed.
        /// </summary>
        public string CpLogoImageUrl
        { 
            get
            {
                return _cpLogoImageUrl;
            }
            set
            {
                _cpLogoImageUrl = value;
                OnPropertyChanged("CpLogoImageUrl");
            }
        }

        public string CpProviderInfo
        {
            get
            {
                return _cpProviderInfo;
            }
            set
            {
                _cpProviderInfo = value;
                OnPropertyChanged("CpProviderInfo");
            }
        }

        public string CpCopyright
        {
            get
            {
                return _cpCopyright;
            }
            set
            {
                _cpCopyright = value;
                OnPropertyChanged("CpCopyright");
            }
        }

        /// <summary>
        /// UseTwitter and UseFacebook read false until assigned and notify on every set.
        /// </summary>
        public bool UseTwitter
        {
            get
            {
                return _useTwitter;
            }
            set
            {
                _useTwitter = value;
                OnPropertyChanged("UseTwitter");
            }
        }

        public bool UseFacebook
        {
            get
            {
                return _useFacebook;
            }
            set
            {
                _useFacebook = value;
                OnPropertyChanged("UseFacebook");
            }
        }

        /// <summary>
        /// Backed by _artistBaseURL; the notification must keep the property name SNSArtistBaseURL,
        /// not the field name, or bindings will not refresh.
        /// </summary>
        public string SNSArtistBaseURL
        {
            get
            {
                return _artistBaseURL;
            }
            set
            {
                _artistBaseURL = value;
                OnPropertyChanged("SNSArtistBaseURL");
            }
        }

        /// <summary>
        /// Backed by _albumBaseURL and follows the same naming rule as SNSArtistBaseURL.
        /// </summary>
        public string SNSAlbumBaseURL
        {
            get
            {
                return _albumBaseURL;
            }
            set
            {
                _albumBaseURL = value;
                OnPropertyChanged("SNSAlbumBaseURL");
            }
        }

        /// <summary>
        /// Backed by _mvBaseURL; its notification uses the property name SNSMusicVideoBaseURL.
        /// </summary>
        public string SNSMusicVideoBaseURL
        {
            get
            {
                return _mvBaseURL;
            }
            set
            {
                _mvBaseURL = value;
                OnPropertyChanged("SNSMusicVideoBaseURL");
            }
        }

        /// <summary>
        /// The main, music main and video main pages each have separate layout, promotion and style
        /// values, so changing one page's value leaves the others unchanged.
        /// </summary>
        public string MainLayoutType
        {
            get
            {
                return _mainLayoutType;
            }
            set
            {
                _mainLayoutType = value;
                OnPropertyChanged("MainLayoutType");
            }
        }

        public string MusicMainLayoutType
        {
            get
            {
                return _musicMainLayoutType;
            }
            set
            {
                _musicMainLayoutType = value;
                OnPropertyChanged("MusicMainLayoutType");
            }
        }

        public string VideoMainLayoutType
        {
            get
            {
                return _videoMainLayoutType;
            }
            set
            {
                _videoMainLayoutType = value;
                OnPropertyChanged("VideoMainLayoutType");
            }
        }

        /// <summary>
        /// Promotion types follow the same per-page split as the layout types.
        /// </summary>
        public string MainPromotionType
        {
            get
            {
                return _mainPromotionType;
            }
            set
            {
                _mainPromotionType = value;
                OnPropertyChanged("MainPromotionType");
            }
        }

        public string MusicMainPromotionType
        {
            get
            {
                return _musicMainPromotionType;
            }
            set
            {
                _musicMainPromotionType = value;
                OnPropertyChanged("MusicMainPromotionType");
            }
        }

        public string VideoMainPromotionType
        {
            get
            {
                return _videoMainPromotionType;
            }
            set
            {
                _videoMainPromotionType = value;
                OnPropertyChanged("VideoMainPromotionType");
            }
        }



        /// <summary>
        /// No backing field and no notification: replacing this sequence after a view has bound to
        /// it does not refresh that view, and it reads as null until assigned.
        /// </summary>
        public IEnumerable<CustomListInfo> MainCustomListSetting
        {
            get;
            set;
        }

        /// <summary>
        /// This setting and the album and video detail settings behave like MainCustomListSetting:
        /// null until set, and they never notify.
        /// </summary>
        public IEnumerable<CustomListInfo> ArtistDetailCustomListSetting
        {
            get;
            set;
        }

        public IEnumerable<CustomListInfo> AlbumDetailCustomListSetting
        {
            get;
            set;
        }

        public IEnumerable<CustomListInfo> VideoDetailCustomListSetting
        {
            get;
            set;
        }

        /// <summary>
        /// Getter-only and created on first read, so it is never null; with no setter the instance
        /// cannot be replaced, and no PropertyChanged is raised for it.
        /// </summary>
        public TailParamList AlbumSortSetting
        {
            get
            {
                if (_albumSortSetting == null)
                {
                    _albumSortSetting = new TailParamList();
                }
                return _albumSortSetting;
            }
        }

        /// <summary>
        /// Follows the same lazy rule as AlbumSortSetting but is a separate instance, so album and
        /// video sorting share no state.
        /// </summary>
        public TailParamList VideoSortSetting
        {
            get
            {
                if (_videoSortSetting == null)
                {
                    _videoSortSetting = new TailParamList();
                }
                return _videoSortSetting;
            }
        }

        /// <summary>
        /// The feature toggles from UseNotice to UseTermsandConditions read false until assigned
        /// and notify on every set.
        /// </summary>
        public bool UseNotice
        {
            get
            {
                return _useNotice;
            }
            set
            {
                _useNotice = value;
                OnPropertyChanged("UseNotice");
            }
        }

        public bool UseEvent
        {
            get
            {
                return _useEvent;
            }
            set
            {
                _useEvent = value;
                OnPropertyChanged("UseEvent");
            }
        }

        public bool UseFaq
        {
            get
            {
                return _useFaq;
            }
            set
            {
                _useFaq = value;
                OnPropertyChanged("UseFaq");
            }
        }

        public bool UsePolicy
        {
            get
            {
                return _usePolicy;
            }
            set
            {
                _usePolicy = value;
                OnPropertyChanged("UsePolicy");
            }
        }

        /// <summary>
        /// The name keeps the lower-case "and", so bindings must use UseTermsandConditions exactly.
        /// </summary>
        public bool UseTermsandConditions
        {
            get
            {
                return _useTermsandConditions;
            }
            set
            {
                _useTermsandConditions = value;
                OnPropertyChanged("UseTermsandConditions");
            }
        }

        /// <summary>
        /// Cover-flow, chart and footer styles are free strings, and an unset style reads as null.
        /// </summary>
        public string MainCoverFlowStyle
        {
            get
            {
                return _mainCoverFlowStyle;
            }
            set
            {
                _mainCoverFlowStyle = value;
                OnPropertyChanged("MainCoverFlowStyle");
            }
        }

        public string MusicMainCoverFlowStyle
        {
            get
            {
                return _musicMainCoverFlowStyle;
            }
            set
            {
                _musicMainCoverFlowStyle = value;
                OnPropertyChanged("MusicMainCoverFlowStyle");
            }
        }

        /// <summary>
        /// The name is VideoMainFlowStyle, without "Cover", unlike the main and music equivalents,
        /// so bindings must use this exact name.
        /// </summary>
        public string VideoMainFlowStyle
        {
            get
            {
                return _videoMainFlowStyle;
            }
            set
            {
                _videoMainFlowStyle = value;
                OnPropertyChanged("VideoMainFlowStyle");
            }
        }

        public string TopChartStyle
        {
            get
            {
                return _topChartStyle;
            }
            set
            {
                _topChartStyle = value;
                OnPropertyChanged("TopChartStyle");
            }
        }


        public string FooterStyle
        {
            get
            {
                return _footerStyle;
            }
            set
            {
                _footerStyle = value;
                OnPropertyChanged("FooterStyle");
            }
        }

        /// <summary>
        /// Account page addresses are stored as given, notify like the other settings, and stay
        /// null until assigned.
        /// </summary>
        public string SignUpUrl
        {
            get
            {
                return _signUpUrl;
            }
            set
            {
                _signUpUrl = value;
                OnPropertyChanged("SignUpUrl");
            }
        }

        public string FindPasswdUrl
        {
            get
            {
                return _findPasswdUrl;
            }
            set
            {
                _findPasswdUrl = value;
                OnPropertyChanged("FindPasswdUrl");
            }
        }

        public string EditProfileUrl
        {
            get
            {
                return _editProfileUrl;
            }
            set
            {
                _editProfileUrl = value;
                OnPropertyChanged("EditProfileUrl");
            }
        }

        /// <summary>
        /// Handlers are called directly from the setter, on the thread that assigned the value.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Protected virtual so a subclass can observe every change; the null check skips the call
        /// when nothing is listening.
        /// </summary>
        protected virtual void OnPropertyChanged(PropertyChangedEventArgs e)
        {
            if (null != PropertyChanged)
            {
                PropertyChanged(this, e);
            }
        }

        /// <summary>
        /// Takes property names as string literals, so renaming a property also means changing its
        /// literal.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
        }


    }
}
