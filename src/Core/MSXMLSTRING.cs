/*
 * Holds string constants, one per field, grouped inside the nested sealed class ELEMENT so that
 * code can refer to these names instead of repeating string literals. Each field is a const, so
 * its value is copied into every referencing assembly at compile time, and a changed value only
 * takes effect once those callers are recompiled. Blank lines cluster the fields by subject:
 * result status, valuations, regions, packages, devices, icons, Qna, Bbs, albums, genres, artists,
 * music videos, songs, banners and a final pair.
 */
namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// The outer class declares no members of its own besides ELEMENT; it serves as the first part
    /// of qualified names such as MSXMLSTRING.ELEMENT.Result.
    /// </summary>
    public sealed class MSXMLSTRING
    {
        /// <summary>
        /// Fields are public const strings, so they are reachable without an instance of either
        /// class and can be used where C# requires a constant, such as switch case labels or
        /// attribute arguments.
        /// </summary>
        public sealed class ELEMENT
        {
            /// <summary>
            /// Result and status names: an envelope name, a count, and a code with its message.
            /// </summary>
            public const string Result = "Result";
            public const string TotalCount = "TotalCount";
            public const string ResultCode = "ResultCode";
            public const string ResultMsg = "ResultMsg";

            /// <summary>
            /// Valuation names: a list wrapper, a per-entry name and the entry's fields, from CvSeq
            /// through Mine.
            /// </summary>
            public const string ContentsValuationList = "ContentsValuationList";
            public const string ValuationInfo = "ValuationInfo";
            public const string CvSeq = "CvSeq";
            public const string UserId = "UserId";
            public const string Point = "Point";
            public const string UserReview = "UserReview";
            public const string RegDatetime = "RegDatetime";
            public const string Mine = "Mine";

            /// <summary>
            /// Region names come in list and item pairs, ContinentList with Continent and
            /// CountryList with Country, followed by the fields listed beside them.
            /// </summary>
            public const string ContinentList = "ContinentList";
            public const string Continent = "Continent";
            public const string ContinentName = "ContinentName";
            public const string CountryList = "CountryList";
            public const string Country = "Country";
            public const string CountryCode = "CountryCode";
            public const string CountryName = "CountryName";
            public const string CpDomain = "CpDomain";
            public const string ResourceUrl = "ResourceUrl";
            public const string CurrentCountryCode = "CurrentCountryCode";

            /// <summary>
            /// Package names, including the GoodList and Good pair and StoreVersion.
            /// </summary>
            public const string PackageInfo = "PackageInfo";
            public const string Stream = "Stream";
            public const string Unlimited = "Unlimited";
            public const string OwnPack = "OwnPack";
            public const string GoodList = "GoodList";
            public const string Good = "Good";
            public const string StoreVersion = "StoreVersion";

            /// <summary>
            /// Device names: SupportDeviceList pairs with Device, and the four Device-prefixed
            /// fields follow.
            /// </summary>
            public const string SupportDeviceList = "SupportDeviceList";
            public const string Device = "Device";
            public const string DeviceType = "DeviceType";
            public const string DeviceName = "DeviceName";
            public const string DeviceImageUrl = "DeviceImageUrl";
            public const string DeviceInfoUrl = "DeviceInfoUrl";

            /// <summary>
            /// DataResource and IconResource share the Resource suffix with ResourceUrl in the
            /// region block but are separate values.
            /// </summary>
            public const string DeviceDetail = "DeviceDetail";
            public const string DeviceResolution = "DeviceResolution";
            public const string DataResource = "DataResource";
            public const string Currency = "Currency";
            public const string IconResource = "IconResource";

            /// <summary>
            /// Icon names: DrmIcon is followed by Drm1 and Drm2, EventIcon by Event1 to Event3,
            /// CouponIcon by New, and QnaIcon ends the block with no variants.
            /// </summary>
            public const string DrmIcon = "DrmIcon";
            public const string Drm1 = "Drm1";
            public const string Drm2 = "Drm2";
            public const string EventIcon = "EventIcon";
            public const string Event1 = "Event1";
            public const string Event2 = "Event2";
            public const string Event3 = "Event3";
            public const string CouponIcon = "CouponIcon";
            public const string New = "New";
            public const string QnaIcon = "QnaIcon";

            /// <summary>
            /// Qna names: the Qna and QnaList pair, Question with its Question-prefixed fields, and
            /// Answer with its Answer-prefixed fields.
            /// </summary>
            public const string Qna = "Qna";
            public const string QnaList = "QnaList";
            public const string Question = "Question";
            public const string QuestionSeq = "QuestionSeq";
            public const string QuestionType = "QuestionType";
            public const string QuestionTitle = "QuestionTitle";
            public const string QuestionContent = "QuestionContent";
            public const string QuestionStat = "QuestionStat";
            public const string QuestionRegDate = "QuestionRegDate";
            public const string Answer = "Answer";
            public const string AnswerDate = "AnswerDate";
            public const string AnswerTitle = "AnsswerTitle";
            public const string AnswerRegister = "AnswerRegister";
            public const string AnswerContent = "AnswerContent";

            /// <summary>
            /// Bbs names follow the same pattern: a Bbs and BbsList pair plus Bbs-prefixed fields.
            /// </summary>
            public const string Bbs = "Bbs";
            public const string BbsList = "BbsList";
            public const string BbsSeq = "BbsSeq";
            public const string BbsType = "BbsType";
            public const string BbsTitle = "BbsTitle";
            public const string BbsContent = "BbsContent";
            public const string BbsViewCount = "BbsViewCount";
            public const string BbsRegDate = "BbsRegDate";

            /// <summary>
            /// Album names: the Album and AlbumList pair and Album-prefixed fields split over two
            /// blocks, with prices given as a normal and a selling value.
            /// </summary>
            public const string Album = "Album";
            public const string AlbumList = "AlbumList";
            public const string AlbumUid = "AlbumUid";
            public const string AlbumType = "AlbumType";
            public const string AlbumRank = "AlbumRank";
            public const string AlbumTitle = "AlbumTitle";
            public const string AlbumGenre = "AlbumGenre";
            public const string AlbumImageUrl = "AlbumImageUrl";
            public const string AlbumProduct = "AlbumProduct";

            public const string AlbumSongCount = "AlbumSongCount";
            public const string AlbumNormalPrice = "AlbumNormalPrice";
            public const string AlbumSellingPrice = "AlbumSellingPrice";
            public const string AlbumViewCount = "AlbumViewCount";
            public const string AlbumReleaseDate = "AlbumReleaseDate";
            public const string AlbumReview = "AlbumReview";
            public const string AlbumPromotionImageUrl = "AlbumPromotionImageUrl";

            /// <summary>
            /// Genre identifier and name, distinct strings from AlbumGenre, ArtistGenre and
            /// SongGenre.
            /// </summary>
            public const string GenreUid = "GenreUid";
            public const string GenreName = "GenreName";

            /// <summary>
            /// Artist names; unlike Album, Song and MusicVideo, there is no list constant for
            /// artists here.
            /// </summary>
            public const string Artist = "Artist";
            public const string ArtistUid = "ArtistUid";
            public const string ArtistName = "ArtistName";
            public const string ArtistGenre = "ArtistGenre";
            public const string ArtistImageUrl = "ArtistImageUrl";

            /// <summary>
            /// Artist profile names carry no common prefix, so a search for "Artist" does not find
            /// them.
            /// </summary>
            public const string YearsActive = "YearsActive";
            public const string HomePage = "HomePage";
            public const string Born = "Born";
            public const string Occupation = "Occupation";
            public const string Management = "Management";

            /// <summary>
            /// MusicVideo names: a MusicVideo and MusicVideoList pair and MusicVideo-prefixed
            /// fields across three blocks.
            /// </summary>
            public const string MusicVideo = "MusicVideo";
            public const string MusicVideoList = "MusicVideoList";
            public const string MusicVideoUid = "MusicVideoUid";
            public const string MusicVideoType = "MusicVideoType";
            public const string MusicVideoTitle = "MusicVideoTitle";

            public const string MusicVideoNormalPrice = "MusicVideoNormalPrice";
            public const string MusicVideoSellingPrice = "MusicVideoSellingPrice";
            public const string MusicVideoVersion = "MusicVideoVersion";
            public const string MusicVideoReleaseDate = "MusicVideoReleaseDate";
            public const string MusicVideoValuationPoint = "MusicVideoValuationPoint";

            /// <summary>
            /// DownloadPossible carries no MusicVideo prefix although it sits in this block.
            /// </summary>
            public const string MusicVideoResolution = "MusicVideoResolution";
            public const string DownloadPossible = "DownloadPossible";

            /// <summary>
            /// Song names: the Song and SongList pair and Song-prefixed fields; SongPrice exists as
            /// a separate value next to SongNormalPrice and SongSellingPrice.
            /// </summary>
            public const string Song = "Song";
            public const string SongList = "SongList";
            public const string SongUid = "SongUid";
            public const string SongType = "SongType";
            public const string SongGenre = "SongGenre";
            public const string SongRank = "SongRank";
            public const string SongTitle = "SongTitle";
            public const string SongPrice = "SongPrice";
            public const string SongNormalPrice = "SongNormalPrice";
            public const string SongSellingPrice = "SongSellingPrice";
            public const string SongPlayTime = "SongPlayTime";
            public const string SongImageUrl = "SongImageUrl";
            /// <summary>
            /// These song-block names lack the Song prefix; ValuationPoint is a different string
            /// from MusicVideoValuationPoint.
            /// </summary>
            public const string Under19Yn = "Under19Yn";
            public const string IsDrm = "IsDrm";
            public const string IsLyric = "IsLyric";
            public const string Lyric = "Lyric";
            public const string ValuationPoint = "ValuationPoint";
            public const string StreamingUrl = "StreamingUrl";

            /// <summary>
            /// Banner names: the Banner and BannerList pair, image and link names, and LinkFlag.
            /// </summary>
            public const string Banner = "Banner";
            public const string BannerList = "BannerList";
            public const string BannerImg = "BannerImg";
            public const string BannerLink = "BannerLink";
            public const string LinkFlag = "LinkFlag";

            /// <summary>
            /// PromotionList has no matching item name here; SingleStringValue ends the class.
            /// </summary>
            public const string PromotionList = "PromotionList";
            public const string SingleStringValue = "SingleStringValue";            
        }
    }
}
