/*
 * Holds store-wide shared state in static members: one lazily created instance each of the string
 * resources, store settings, current category, static store info and current country, plus the
 * content server base address. Each lazy getter creates its object on the first read and returns
 * that same object afterwards, so every caller shares and changes one instance. InitKTDomain reads
 * the value StoreRegistryUtil.GetMusicStoreValue returns for "KT_TestServerDomain". When that
 * value is non-empty, KTDomainName switches from the built-in domain to the test domain, so
 * InitKTDomain must run before KTDomainName is read.
 */
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Utils;

namespace Evvinor.Plugin.MusicStore.Models
{
    public static class CommonResource
    {
        /// <summary>
        /// Domain that KTDomainName uses when InitKTDomain has found no test domain.
        /// </summary>
        private static string _KTDomainName_Origin = "contents.example";
        private const string CP_CODE = "IXTADOR";
        private const string REG_VALUE_TESTSERVER_DOMAIN = "TestServerDomain";
        private const string KTProtocol = @"http://";
        private static StringResource _stringResource;
        private static StoreSetting _storeSetting;
        private static CurrentCategory _currentCategory;
        private static StaticStoreInfo _staticStoreInfo;
        private static Country _currentCountry;

        /// <summary>
        /// Starts false and is set only by InitKTDomain; nothing shown resets it, so a later empty
        /// value keeps an earlier test domain in use.
        /// </summary>
        private static bool IsKTTestServer;
        private static string _KTDomainName_Test;
        private static string _videoMainCategoryImage;

        public static StringResource StringResource
        {
            get
            {
                if (_stringResource == null)
                {
                    _stringResource = new StringResource();
                }
                return _stringResource;
            }
        }

        public static StoreSetting StoreSetting
        {
            get
            {
                if (_storeSetting == null)
                {
                    _storeSetting = new StoreSetting();
                }
                return _storeSetting;
            }
        }

        public static CurrentCategory CurrentCategory
        {
            get
            {
                if (_currentCategory == null)
                {
                    _currentCategory = new CurrentCategory();
                }
                return _currentCategory;
            }
        }

        public static StaticStoreInfo StaticStoreInfo
        {
            get
            {
                if (_staticStoreInfo == null)
                {
                    _staticStoreInfo = new StaticStoreInfo();
                }
                return _staticStoreInfo;
            }
        }


        public static Country CurrentCountry
        {
            get
            {
                if (_currentCountry == null)
                {
                    _currentCountry = new Country();
                }
                return _currentCountry;
            }
        }

        /// <summary>
        /// A null result, or one whose text is empty, changes nothing; otherwise the flag is set
        /// and the text is stored as the test domain.
        /// </summary>
        public static void InitKTDomain()
        {
            object testServerDomain = StoreRegistryUtil.GetMusicStoreValue("KT_TestServerDomain");

            if (testServerDomain != null)
            {
                if (string.IsNullOrEmpty(testServerDomain.ToString()))
                {
                }
                else
                {
                    IsKTTestServer = true;
                    _KTDomainName_Test = testServerDomain.ToString();
                }
            }
        }
        public static string KTDomainName
        {
            get
            {
                if (IsKTTestServer)
                {
                    return KTProtocol + _KTDomainName_Test;
                }
                else
                {
                    return KTProtocol + _KTDomainName_Origin;
                }
            }
        }
     public static AgreementList Agreements { set; get; }

        /// <summary>
        /// Never returns empty: a null or empty stored value is replaced on read by the packaged
        /// no_MV.png path, and that path is then kept in the field.
        /// </summary>
        public static string VideoMainCategoryImage
        {
            set
            {
                _videoMainCategoryImage = value;
            }
            get
            {
                if (string.IsNullOrEmpty(_videoMainCategoryImage))
                {
                    _videoMainCategoryImage = @"/MusicStore;component/Images/no_MV.png";
                }
                return _videoMainCategoryImage;
            }
        }
        /// <summary>
        /// Unlike VideoMainCategoryImage, this gets no default, so it reads as null until assigned.
        /// </summary>
        public static string MusicMainCategoryImage { set; get; }

        public static bool IsCheckingSessionAvailable { set; get; }
    }
}
