/*
 * Turns XML responses from the store server into model objects: albums, songs, music videos,
 * artists, wish lists, boards, FAQs, comments, banners, categories, countries, packages, settings
 * and string resources. Each parser reads fixed child element names, either from the root or from
 * repeated elements found with Descendants, and turns each one into a trimmed string; a missing
 * element gives an empty string. Most list methods pair an item parser with ParsingTotalCount, and
 * most Get methods take the first item of that parser. ParsingStoreSetting and
 * ParsingStringResource fill objects taken from CommonResource rather than new ones.
 */
#region usings

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Evvinor.Plugin.StoreLib.Utils;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.MusicStore.Models;
using ModelError = Evvinor.Plugin.StoreLib.Models.Error;

#endregion

namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// 스토어 서버의 XML 응답을 모델로 파싱하는 데이터 제공자 기반 클래스
    /// </summary>
    public abstract class MusicStoreDataProviderBase : StoreDataProviderBase
    {

        #region 데이터 처리 함수

        /// <summary>
        /// ParsingSessionAvailable
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Evvinor.Plugin.StoreLib.Models.SingleStringModel ParsingSessionAvailable(XDocument doc)
        {
            // Reads the text of the Result child under the root's SessionAvailable element, trims
            // it and stores it in Content. A missing Result gives an empty string. A missing
            // SessionAvailable element makes the chained Element call run on null and throw a
            // NullReferenceException, which is not caught here. The object initializer assigns
            // Content after the constructor has run.
            return new Evvinor.Plugin.StoreLib.Models.SingleStringModel(string.Empty)
            {
                Content = ((string)doc.Root.Element("SessionAvailable").Element("Result") ?? string.Empty).Trim()
            };
        }

        /// <summary>
        /// ParsingWishHeader
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual WishHeader ParsingWishHeader(XDocument doc)
        {
            // The header object is created before the try block so the four fields can be filled
            // one by one. If any read throws, the partly filled object is dropped and null is
            // returned instead.
            WishHeader WishHeaders = new WishHeader();
            try
            {

                // Every read below goes through this WishHeader element and then through its
                // SongInfo or MusicVideoInfo child. If any of these elements is absent, the
                // Element call on null throws and control jumps to the catch block.
                XElement Element = doc.Root.Element("WishHeader");
                // Counts and amounts are kept as trimmed strings, not numbers. A value such as "
                // 12 " arrives as "12", and a missing SongTotalCount leaf gives an empty string
                // rather than an error.
                WishHeaders.SongTotalCount = ((string)Element.Element("SongInfo").Element("SongTotalCount") ?? string.Empty).Trim();
                WishHeaders.SongTotalAccount =((string)Element.Element("SongInfo").Element("SongTotalAccount") ?? string.Empty).Trim();
                // The music video totals come from the MusicVideoInfo sibling of SongInfo and are
                // read the same way. A missing leaf only empties its own field, but a missing
                // MusicVideoInfo element still ends the whole parse in the catch block.
                WishHeaders.MusicVideoTotalCount = ((string)Element.Element("MusicVideoInfo").Element("MusicVidoeTotalCount") ?? string.Empty).Trim();
                WishHeaders.MusicVideoTotalAccount =((string)Element.Element("MusicVideoInfo").Element("MusicVideoTotalAccount") ?? string.Empty).Trim();

            }
            catch (Exception ex)
            {
                // The whole exception, including the stack trace from ToString, goes to the plugin
                // host's logger tagged with the method name, so callers see only the null result.
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[ParsingWishHeader] " + ex.ToString());
                // Returning null rather than rethrowing means every caller must test the result
                // for null before reading the header fields.
                return null;
            }

            return WishHeaders;

        }

        /// <summary>
        /// ParsingWishList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual WishList ParsingWishList(XDocument doc)
        {
            // WishItems receives the deferred query from ParsingWishItem, so the WishItem objects
            // are built only when the list is enumerated, and are built again on each enumeration.
            // TotalCount is read at once from the root's TotalCount element.
            return new WishList()
            {
                WishItems = ParsingWishItem(doc),
                TotalCount = ParsingTotalCount(doc)
            };
        }

        /// <summary>
        /// ParsingWishItem
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<WishItem> ParsingWishItem(XDocument doc)
        {
            // Descendants finds WishItem elements at any depth below the document, in document
            // order, so nesting in the response does not matter. An XML with no WishItem elements
            // gives an empty sequence, not null. The query is returned unevaluated, so
            // GetBoolValueFromString and the element reads run during the caller's enumeration.
            return from item in doc.Descendants("WishItem")
                   select new WishItem()
                   {
                       // Each field follows the same pattern. Element returns null when the child
                       // is absent, the explicit string conversion of a null XElement gives null,
                       // ?? turns that into an empty string, and Trim removes surrounding
                       // whitespace. For example, an ItemTitle element containing "  Song A "
                       // gives "Song A", and no ItemTitle element gives "". Only IsDrm and IsLyric
                       // become bool here; prices, Under19Yn and DownloadPossible stay strings.
                       ItemType = ((string)item.Element("ItemType") ?? string.Empty).Trim(),
                       ItemUid = ((string)item.Element("ItemUid") ?? string.Empty).Trim(),
                       ItemGenre = ((string)item.Element("ItemGenre") ?? string.Empty).Trim(),
                       ItemTitle = ((string)item.Element("ItemTitle") ?? string.Empty).Trim(),
                       ItemNormalPrice = ((string)item.Element("ItemNormalPrice") ?? string.Empty).Trim(),
                       ItemSellingPrice = ((string)item.Element("ItemSellingPrice") ?? string.Empty).Trim(),
                       ArtistUid = ((string)item.Element("ArtistUid") ?? string.Empty).Trim(),
                       ArtistName = ((string)item.Element("ArtistName") ?? string.Empty).Trim(),
                       AlbumUid = ((string)item.Element("AlbumUid") ?? string.Empty).Trim(),
                       AlbumTitle = ((string)item.Element("AlbumTitle") ?? string.Empty).Trim(),
                       PlayTime = ((string)item.Element("PlayTime") ?? string.Empty).Trim(),
                       IsDrm = GetBoolValueFromString(((string)item.Element("IsDrm") ?? string.Empty).Trim()),
                       IsLyric = GetBoolValueFromString(((string)item.Element("IsLyric") ?? string.Empty).Trim()),
                       LyricUrl = ((string)item.Element("LyricUrl") ?? string.Empty).Trim(),
                       Under19Yn = ((string)item.Element("Under19Yn") ?? string.Empty).Trim(),
                       DownloadPossible = ((string)item.Element("DownloadPossible") ?? string.Empty).Trim(),
                       StreamingUrl = ((string)item.Element("StreamingUrl") ?? string.Empty).Trim(),
                       AlbumImageUrl = ((string)item.Element("AlbumImageUrl") ?? string.Empty).Trim()
                   };
        }

        /// <summary>
        /// ParsingWishItemAsSong
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual SongList ParsingWishItemAsSong(XDocument doc)
        {
            // Unlike ParsingWishItem, this builds a concrete list of Song objects up front. The
            // XML is read once here, and later enumerations reuse the same objects.
            SongList Songs = new SongList();
            // The list must exist before the foreach below adds to it. Assigning it first also
            // means a response with no WishItem elements yields an empty list, not null.
            Songs.Songs = new List<Song>();
            // TotalCount comes from the root element, not from the number of WishItem elements. It
            // can therefore differ from the number of songs parsed, for example when the response
            // holds one page of a longer list.
            Songs.TotalCount = ParsingTotalCount(doc);
            // Wish items are mapped onto Song by renaming: ItemUid becomes SongUid, ItemTitle
            // becomes SongTitle, PlayTime becomes SongPlayTime, and so on. The ItemType element is
            // not read, so every WishItem element in the response becomes a Song whatever its
            // type.
            var items = from item in doc.Descendants("WishItem")
                        select new Song()
                        {
                            // Unlike in ParsingWishItem, Under19Yn is parsed to bool here through
                            // GetBoolValueFromString. Any value other than "true" or "false" in
                            // some casing ends up as false.
                            SongUid = ((string)item.Element("ItemUid") ?? string.Empty).Trim(),
                            SongGenre = ((string)item.Element("ItemGenre") ?? string.Empty).Trim(),
                            SongTitle = ((string)item.Element("ItemTitle") ?? string.Empty).Trim(),
                            SongNormalPrice = ((string)item.Element("ItemNormalPrice") ?? string.Empty).Trim(),
                            SongSellingPrice = ((string)item.Element("ItemSellingPrice") ?? string.Empty).Trim(),
                            ArtistUid = ((string)item.Element("ArtistUid") ?? string.Empty).Trim(),
                            ArtistName = ((string)item.Element("ArtistName") ?? string.Empty).Trim(),
                            AlbumUid = ((string)item.Element("AlbumUid") ?? string.Empty).Trim(),
                            AlbumTitle = ((string)item.Element("AlbumTitle") ?? string.Empty).Trim(),
                            SongPlayTime = ((string)item.Element("PlayTime") ?? string.Empty).Trim(),
                            IsDrm = GetBoolValueFromString(((string)item.Element("IsDrm") ?? string.Empty).Trim()),
                            IsLyric = GetBoolValueFromString(((string)item.Element("IsLyric") ?? string.Empty).Trim()),
                            LyricUrl = ((string)item.Element("LyricUrl") ?? string.Empty).Trim(),
                            Under19Yn = GetBoolValueFromString(((string)item.Element("Under19Yn") ?? string.Empty).Trim()),
                            DownloadPossible = ((string)item.Element("DownloadPossible") ?? string.Empty).Trim(),
                            StreamingUrl = ((string)item.Element("StreamingUrl") ?? string.Empty).Trim(),
                            AlbumImageUrl = ((string)item.Element("AlbumImageUrl") ?? string.Empty).Trim()

                        };
            // Enumerating the query here runs the projection once for each WishItem, in document
            // order. An exception inside a projection would surface at this loop, not at the query
            // line.
            foreach (Song song in items)
            {
                Songs.Songs.Add(song);
            }
            return Songs;

        }

        /// <summary>
        /// ParsingWishItemAsMusicVideo
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual MusicVideoList ParsingWishItemAsMusicVideo(XDocument doc)
        {
            // Builds the music video view of the same WishItem elements, mirroring
            // ParsingWishItemAsSong: a concrete list filled once, with TotalCount taken from the
            // root.
            MusicVideoList MusicVideos = new MusicVideoList();
            MusicVideos.MusicVideos = new List<MusicVideo>();
            MusicVideos.TotalCount = ParsingTotalCount(doc);
            // As with the song mapping, ItemType is not checked, so every WishItem element becomes
            // a MusicVideo. ItemGenre, IsDrm, IsLyric, LyricUrl and Under19Yn are not read for
            // videos.
            var items = from item in doc.Descendants("WishItem")
                        select new MusicVideo()
                        {
                            // Here DownloadPossible is converted to bool, while the WishItem model
                            // keeps it as a string. The wish item's StreamingUrl and AlbumImageUrl
                            // fill the video's streaming and image fields. MusicVideoViewGrade
                            // goes through GetMusicVideoViewGrade, so an absent element gives
                            // MusicVideoGrade.All.
                            MusicVideoUid = ((string)item.Element("ItemUid") ?? string.Empty).Trim(),
                            MusicVideoTitle = ((string)item.Element("ItemTitle") ?? string.Empty).Trim(),

                            MusicVideoNormalPrice = ((string)item.Element("ItemNormalPrice") ?? string.Empty).Trim(),
                            MusicVideoSellingPrice = ((string)item.Element("ItemSellingPrice") ?? string.Empty).Trim(),
                            ArtistUid = ((string)item.Element("ArtistUid") ?? string.Empty).Trim(),
                            ArtistName = ((string)item.Element("ArtistName") ?? string.Empty).Trim(),
                            AlbumUid = ((string)item.Element("AlbumUid") ?? string.Empty).Trim(),
                            AlbumTitle = ((string)item.Element("AlbumTitle") ?? string.Empty).Trim(),
                            DownloadPossible = GetBoolValueFromString(((string)item.Element("DownloadPossible") ?? string.Empty).Trim()),
                            MusicVideoStreamingUrl = ((string)item.Element("StreamingUrl") ?? string.Empty).Trim(),
                            MusicVideoImageUrl = ((string)item.Element("AlbumImageUrl") ?? string.Empty).Trim(),
                            MusicVideoPlayTime = ((string)item.Element("PlayTime") ?? string.Empty).Trim(),
                            MusicVideoViewGrade = GetMusicVideoViewGrade(((string)item.Element("MusicVideoViewGrade") ?? string.Empty).Trim())
                        };
            // Materializes the query into the list, so each MusicVideo is created exactly once,
            // during this call.
            foreach (MusicVideo musicVideo in items)
            {
                MusicVideos.MusicVideos.Add(musicVideo);
            }
            return MusicVideos;

        }

        #region Bbs
        /// <summary>
        /// GetBbs
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Bbs GetBbs(XDocument doc)
        {
            // First throws InvalidOperationException when the response contains no Bbs element, so
            // this fits responses that carry at least one post. No Error element check is made
            // before it, unlike in GetAlbum.
            return ParsingBbs(doc).First();
        }

        /// <summary>
        /// ParsingBbsList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual BbsList ParsingBbsList(XDocument doc)
        {
            // TotalCount comes from the root. Bbss holds the deferred query, so posts are parsed
            // when the caller enumerates Bbss.
            return new BbsList()
            {
                TotalCount = ParsingTotalCount(doc),
                Bbss = ParsingBbs(doc)
            };
        }

        /// <summary>
        /// ParsingBbs
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<Bbs> ParsingBbs(XDocument doc)
        {
            // Descendants finds Bbs elements at any depth. Each one becomes a Bbs object whose
            // fields are all trimmed strings, including the sequence number, view count and
            // registration date, so no number or date parsing happens here.
            return from item in doc.Descendants("Bbs")
                   select new Bbs()
                   {
                       // A missing child empties only that field; the other fields of the same
                       // post are still read.
                       BbsSeq = ((string)item.Element("BbsSeq") ?? string.Empty).Trim(),
                       BbsType = ((string)item.Element("BbsType") ?? string.Empty).Trim(),
                       BbsTitle = ((string)item.Element("BbsTitle") ?? string.Empty).Trim(),
                       BbsContent = ((string)item.Element("BbsContent") ?? string.Empty).Trim(),
                       BbsViewCount = ((string)item.Element("BbsViewCount") ?? string.Empty).Trim(),
                       BbsRegDate = ((string)item.Element("BbsRegDate") ?? string.Empty).Trim()
                   };
        }

        #endregion

        /// <summary>
        /// GetFaq
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Faq GetFaq(XDocument doc)
        {
            // Same contract as GetBbs: returns the first Faq element found anywhere in the
            // document, or throws InvalidOperationException when there is none.
            return ParsingFaq(doc).First();
        }

        /// <summary>
        /// ParsingFaqList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual FaqList ParsingFaqList(XDocument doc)
        {
            // Pairs the root TotalCount with the deferred Faq query, in the same shape as
            // ParsingBbsList.
            return new FaqList()
            {
                TotalCount = ParsingTotalCount(doc),
                Faqs = ParsingFaq(doc)
            };
        }

        /// <summary>
        /// ParsingFaq
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<Faq> ParsingFaq(XDocument doc)
        {
            // Reads Faq elements with the same six-field layout as Bbs, with the Faq prefix on
            // each child name. Every value stays a trimmed string.
            return from item in doc.Descendants("Faq")
                   select new Faq()
                   {
                       FaqSeq = ((string)item.Element("FaqSeq") ?? string.Empty).Trim(),
                       FaqType = ((string)item.Element("FaqType") ?? string.Empty).Trim(),
                       FaqTitle = ((string)item.Element("FaqTitle") ?? string.Empty).Trim(),
                       FaqContent = ((string)item.Element("FaqContent") ?? string.Empty).Trim(),
                       FaqViewCount = ((string)item.Element("FaqViewCount") ?? string.Empty).Trim(),
                       FaqRegDate = ((string)item.Element("FaqRegDate") ?? string.Empty).Trim()
                   };
        }
        
        /// <summary>
        /// ParsingContinentList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Evvinor.Plugin.StoreLib.Models.ContinentList ParsingContinentList(XDocument doc)
        {
            // Combines the deferred continent sequence with the single CurrnetCountryCode value
            // read from the root. The two reads are independent, so an empty continent list still
            // comes with a code if the root has one.
            return new Evvinor.Plugin.StoreLib.Models.ContinentList()
            {
                Continents = ParsingContinent(doc),
                CurrnetCountryCode = ParsingCurrentCountryCode(doc)
            };
        }
        
        /// <summary>
        /// ParsingCurrentCountryCode
        /// </summary>
        protected virtual string ParsingCurrentCountryCode(XDocument doc)
        {
            // Reads only a direct child of the root. A CurrnetCountryCode element nested deeper is
            // not found, and the result is an empty string.
            return ((string)doc.Root.Element("CurrnetCountryCode") ?? string.Empty).Trim();
        }

        /// <summary>
        /// ParsingContinent
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<Evvinor.Plugin.StoreLib.Models.Continent> ParsingContinent(XDocument doc)
        {
            // Each Continent element becomes one Continent whose CountryList is built from that
            // element alone, so countries are grouped under the continent they appear in. The
            // query is deferred, so ParsingCountryList runs once per continent during enumeration.
            return from item in doc.Descendants("Continent")
                   select new Evvinor.Plugin.StoreLib.Models.Continent()
                   {
                       // ContinentName is read as a direct child of the Continent element, while
                       // countries are searched at any depth inside it.
                       ContinentName = ((string)item.Element("ContinentName") ?? string.Empty).Trim(),
                       CountryList = ParsingCountryList(item)
                   };
        }

        /// <summary>
        /// ParsingCountryList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Evvinor.Plugin.StoreLib.Models.CountryList ParsingCountryList(XElement doc)
        {
            // Wraps the country sequence for one element. The parameter is an XElement scope
            // rather than the whole document, which keeps countries from other continents out.
            return new Evvinor.Plugin.StoreLib.Models.CountryList()
            {
                Countrys = ParsingCountry(doc)
            };
        }

        /// <summary>
        /// ParsingCountry
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<Evvinor.Plugin.StoreLib.Models.Country> ParsingCountry(XElement doc)
        {
            // Descendants searches below the given element only. When called with a Continent
            // element, it returns the Country elements of that continent at any depth, in document
            // order.
            return from item in doc.Descendants("Country")
                   select new Evvinor.Plugin.StoreLib.Models.Country()
                   {
                       // CpDomain and ResourceUrl are kept as trimmed strings for each country. A
                       // country without them gets empty strings rather than being skipped.
                       CountryCode = ((string)item.Element("CountryCode") ?? string.Empty).Trim(),
                       CountryName = ((string)item.Element("CountryName") ?? string.Empty).Trim(),
                       CpDomain = ((string)item.Element("CpDomain") ?? string.Empty).Trim(),
                       ResourceUrl = ((string)item.Element("ResourceUrl") ?? string.Empty).Trim()
                   };
        }

        /// <summary>
        /// GetAlbum
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Album GetAlbum(XDocument doc)
        {
            // ERROR CHECK
            Evvinor.Plugin.StoreLib.Models.Error error = this.ParsingError(doc);
            // ParsingError returns a non-null model only when the root has an Error child. This
            // check stops an error response from reaching First below, where a response without
            // Album elements would make First throw.
            if (error != null)
            {
                // The server's code and message are logged with the method tag. The caller gets
                // null and no error details.
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log(string.Format("[GetAlbum] ERROR! Code=\"{0}\", Msg=\"{1}\"", error.ErrorCode, error.ErrorMsg));
                // Callers must handle null as the error result; server-side errors are not turned
                // into exceptions here.
                return null;
            }
            // Without an Error element, the first Album found anywhere in the document is
            // returned. A response with neither Error nor Album still makes First throw
            // InvalidOperationException.
            return ParsingAlbum(doc).First();
        }

        /// <summary>
        /// GetAlbumReview
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Album GetAlbumReview(XDocument doc)
        {
            // Reads AlbumUid and AlbumReview as direct children of the root rather than from an
            // Album element, so this expects a different response layout from GetAlbum. The review
            // text is passed through Verifier.OnHtmlClear after trimming. All other Album
            // properties are left unset by this initializer.
            return new Album()
            {
                AlbumUid = ((string)doc.Root.Element("AlbumUid") ?? string.Empty).Trim(),
                AlbumReview = Evvinor.Plugin.StoreLib.Utils.Verifier.OnHtmlClear(((string)doc.Root.Element("AlbumReview") ?? string.Empty).Trim())
            };
        }
        
        /// <summary>
        /// ParsingAlbumList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual AlbumList ParsingAlbumList(XDocument doc)
        {
            // Albums gets a concrete list from ParsingAlbum, so unlike the Bbs or Faq lists, the
            // album objects are built during this call.
            return new AlbumList()
            {
                Albums = ParsingAlbum(doc),
                TotalCount = ParsingTotalCount(doc)
            };
        }

        /// <summary>
        /// ParsingAlbum
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual List<Album> ParsingAlbum(XDocument doc)
        {
            // The result list is created first, so a document with no Album elements returns an
            // empty list.
            var Albums = new List<Album>();
            // Descendants("Album") matches Album elements at any depth, so every such element in
            // the response becomes an entry, in document order.
            IEnumerable<Album> AlbumList = from item in doc.Descendants("Album")
                                           select new Album()
                                           {
                                               // All fields are stored as trimmed strings,
                                               // including rank, song count, prices, view count,
                                               // release date and valuation point. AlbumReview is
                                               // kept as sent, without the Verifier.OnHtmlClear
                                               // step that GetAlbumReview applies.
                                               AlbumUid = ((string)item.Element("AlbumUid") ?? string.Empty).Trim(),
                                               AlbumType = ((string)item.Element("AlbumType") ?? string.Empty).Trim(),
                                               AlbumTitle = ((string)item.Element("AlbumTitle") ?? string.Empty).Trim(),
                                               AlbumRank = ((string)item.Element("AlbumRank") ?? string.Empty).Trim(),
                                               AlbumGenre = ((string)item.Element("AlbumGenre") ?? string.Empty).Trim(),
                                               AlbumImageUrl = ((string)item.Element("AlbumImageUrl") ?? string.Empty).Trim(),
                                               AlbumSongCount = ((string)item.Element("AlbumSongCount") ?? string.Empty).Trim(),
                                               AlbumNormalPrice = ((string)item.Element("AlbumNormalPrice") ?? string.Empty).Trim(),
                                               AlbumSellingPrice = ((string)item.Element("AlbumSellingPrice") ?? string.Empty).Trim(),
                                               AlbumViewCount = ((string)item.Element("AlbumViewCount") ?? string.Empty).Trim(),
                                               AlbumReleaseDate = ((string)item.Element("AlbumReleaseDate") ?? string.Empty).Trim(),
                                               ValuationPoint = ((string)item.Element("ValuationPoint") ?? string.Empty).Trim(),
                                               ArtistName = ((string)item.Element("ArtistName") ?? string.Empty).Trim(),
                                               ArtistUid = ((string)item.Element("ArtistUid") ?? string.Empty).Trim(),
                                               SongTitle = ((string)item.Element("SongTitle") ?? string.Empty).Trim(),                                               
                                               SongUid = ((string)item.Element("SongUid") ?? string.Empty).Trim(),
                                               StreamingUrl = ((string)item.Element("StreamingUrl") ?? string.Empty).Trim(),
                                               PromotionBackgroundUrl = ((string)item.Element("PromotionBackgroundUrl") ?? string.Empty).Trim(),
                                               AlbumReview = ((string)item.Element("AlbumReview") ?? string.Empty).Trim(),
                                               // this is '링크타입'. Album Data가 어떤 Link를 가지고 있는지 알려주는 필드이다.
                                               LinkFlag = ((string)item.Element("LinkFlag") ?? string.Empty).Trim(),
                                               ProviderName = ((string)item.Element("ProviderName") ?? string.Empty).Trim()
                                           };
            // Running the query here fixes the Album objects. Later changes to the XDocument do
            // not alter the strings already copied into the returned list.
            foreach (Album item in AlbumList)
            {
                Albums.Add(item);
            }
            return Albums;
        }

        /// <summary>
        /// ParsingSongList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual SongList ParsingSongList(XDocument doc)
        {
            // Songs receives the concrete list from ParsingSong, and TotalCount the root
            // TotalCount text, which may differ from the number of songs parsed.
            return new SongList()
            {
                Songs = ParsingSong(doc),
                TotalCount = ParsingTotalCount(doc)
            };
        }

        /// <summary>
        /// Bool 값으로 라벨링 되어있는 문자열 정보를 Bool로 파싱한다.
        /// </summary>
        private bool GetBoolValueFromString(string value)
        {
            // Starts as false, which is also the value TryParse leaves in the out parameter when
            // parsing fails.
            bool boolValue = false;
            // bool.TryParse accepts "true" or "false" in any casing, with surrounding whitespace
            // allowed. Anything else, such as "Y", "1" or an empty string, fails and leaves false.
            // The return value is ignored because false is already the wanted fallback.
            bool.TryParse(value, out boolValue);
            return boolValue;
        }

        /// <summary>
        /// 19금 정보를 MusicVideoGrade Enum Type으로 변환한다.
        /// </summary>
        private MusicVideoGrade GetMusicVideoViewGrade(string value)
        {
            // All is the fallback for an empty string and for any code not listed below.
            MusicVideoGrade grade = MusicVideoGrade.All;

            // Null or empty input skips the switch and gives All. Callers pass empty strings when
            // the element is missing, so absent grades end up as All.
            if (!string.IsNullOrEmpty(value))
            {
                // Trims again so the method also works for callers that pass untrimmed text; " Y "
                // is matched as "Y".
                string checkStr = value.Trim();
                // The comparison is exact and case-sensitive, so "y" or "x" do not match and fall
                // through to All.
                switch (checkStr)
                {
                    // The codes "2" and "5" map to Twelve and Fifteen. For example, a
                    // MusicVideoViewGrade element containing 5 yields MusicVideoGrade.Fifteen.
                    case ("2"):
                        grade = MusicVideoGrade.Twelve;
                        break;
                    case ("5"):
                        grade = MusicVideoGrade.Fifteen;
                        break;
                    // "Y" gives Nineteen and "X" gives Adult; these are the two letter codes that
                    // do not map to All.
                    case ("Y"):
                        grade = MusicVideoGrade.Nineteen;
                        break;
                    case ("X"):
                        grade = MusicVideoGrade.Adult;
                        break;
                    // "E" and "N" are listed explicitly but give the same All value as the
                    // default, so removing these cases would not change the result.
                    case ("E"):
                        grade = MusicVideoGrade.All;
                        break;
                    case ("N"):
                        grade = MusicVideoGrade.All;
                        break;
                }
            }

            return grade;
        }

        /// <summary>
        /// ParsingSong
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual List<Song> ParsingSong(XDocument doc)
        {
            // Created before the query so that a response without Song elements yields an empty
            // list.
            var Songs = new List<Song>();
           
            // Song elements are matched at any depth, so Song elements nested inside other
            // containers in the same response are included too, in document order.
            IEnumerable<Song> SongList = from item in doc.Descendants("Song")
                                         select new Song()
                                         {
                                             // Under19Yn, IsDrm and IsLyric become bool through
                                             // GetBoolValueFromString; DownloadPossible and
                                             // AodStreamingPossible stay strings.
                                             // IsExistMusicVideo is derived from MusicVideoUid: a
                                             // missing element falls back to "0", and the flag is
                                             // true only when the trimmed text parses as an int
                                             // other than zero. So "1234" gives true, while "0"
                                             // gives false. An empty or non-numeric value such as
                                             // "" or "abc" also gives false, because int.TryParse
                                             // fails.
                                             SongSeq = ((string)item.Element("SongSeq") ?? string.Empty).Trim(),
                                             SongUid = ((string)item.Element("SongUid") ?? string.Empty).Trim(),
                                             SongGenre = ((string)item.Element("SongGenre") ?? string.Empty).Trim(),
                                             SongRank = ((string)item.Element("SongRank") ?? string.Empty).Trim(),
                                             SongTitle = ((string)item.Element("SongTitle") ?? string.Empty).Trim(),
                                             SongNormalPrice = ((string)item.Element("SongNormalPrice") ?? string.Empty).Trim(),
                                             SongSellingPrice = ((string)item.Element("SongSellingPrice") ?? string.Empty).Trim(),
                                             SongPlayTime = ((string)item.Element("SongPlayTime") ?? string.Empty).Trim(),
                                             SongImageUrl = ((string)item.Element("SongImageUrl") ?? string.Empty).Trim(),
                                             Under19Yn = GetBoolValueFromString(((string)item.Element("Under19Yn") ?? string.Empty).Trim()),
                                             IsDrm = GetBoolValueFromString(((string)item.Element("IsDrm") ?? string.Empty).Trim()),
                                             IsLyric = GetBoolValueFromString(((string)item.Element("IsLyric") ?? string.Empty).Trim()),
                                             LyricUrl = ((string)item.Element("LyricUrl") ?? string.Empty).Trim(),
                                             ValuationPoint = ((string)item.Element("ValuationPoint") ?? string.Empty).Trim(),
                                             StreamingUrl = ((string)item.Element("StreamingUrl") ?? string.Empty).Trim(),
                                             ArtistUid = ((string)item.Element("ArtistUid") ?? string.Empty).Trim(),
                                             ArtistName = ((string)item.Element("ArtistName") ?? string.Empty).Trim(),
                                             AlbumUid = ((string)item.Element("AlbumUid") ?? string.Empty).Trim(),
                                             AlbumTitle = ((string)item.Element("AlbumTitle") ?? string.Empty).Trim(),
                                             AlbumImageUrl = ((string)item.Element("AlbumImageUrl") ?? string.Empty).Trim(),
                                             MusicVideoUid = ((string)item.Element("MusicVideoUid") ?? string.Empty).Trim(),
                                             IsExistMusicVideo = (int.TryParse((((string)item.Element("MusicVideoUid") ?? "0").Trim()), out int musicVideoUid) && musicVideoUid != 0),
                                             OrderDate = ((string)item.Element("OrderDate") ?? string.Empty).Trim(),
                                             HumanRoleName = ((string)item.Element("HumanRoleName") ?? string.Empty).Trim(),
                                             AodStreamingPossible = ((string)item.Element("AodStreamingPossible") ?? string.Empty).Trim(),
                                             DownloadPossible = ((string)item.Element("DownloadPossible") ?? string.Empty).Trim(),
                                             MusicVideoViewGrade = GetMusicVideoViewGrade(((string)item.Element("MusicVideoViewGrade") ?? string.Empty).Trim())
                                         };
            // Runs the projection once per Song element, so GetMusicVideoViewGrade and the int
            // parse happen here, inside this call.
            foreach (Song item in SongList)
            {
                Songs.Add(item);
            }
            return Songs;
        }

        /// <summary>
        /// GetMusicVideo
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual MusicVideo GetMusicVideo(XDocument doc)
        {
            // The whole list is built before First picks one, since ParsingMusicVideo materializes
            // every match. An empty response makes First throw InvalidOperationException, and no
            // Error element check is made.
            return ParsingMusicVideo(doc).First();
        }

        /// <summary>
        /// ParsingMusicVideoList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual MusicVideoList ParsingMusicVideoList(XDocument doc)
        {
            // A concrete list plus the root TotalCount, in the same shape as ParsingAlbumList and
            // ParsingSongList.
            return new MusicVideoList()
            {
                MusicVideos = ParsingMusicVideo(doc),
                TotalCount = ParsingTotalCount(doc)
            };
        }

        /// <summary>
        /// ParsingMusicVideo
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual List<MusicVideo> ParsingMusicVideo(XDocument doc)
        {
            // The empty list is created first, so a response with no MusicVideo elements gives an
            // empty result instead of null.
            var MusicVideos = new List<MusicVideo>();
            IEnumerable<MusicVideo> MusicVideoList = from item in doc.Descendants("MusicVideo")
                                                     select new MusicVideo()
                                                     {
                                                         // Video fields are read from MusicVideo-prefixed
                                                         // children, unlike in the wish item mapping. IsLyric
                                                         // and DownloadPossible become bool, and the view
                                                         // grade goes through GetMusicVideoViewGrade with All
                                                         // as the fallback. Version, resolution, release date
                                                         // and valuation point stay trimmed strings.
                                                         MusicVideoUid = ((string)item.Element("MusicVideoUid") ?? string.Empty).Trim(),
                                                         MusicVideoTitle = ((string)item.Element("MusicVideoTitle") ?? string.Empty).Trim(),
                                                         MusicVideoNormalPrice = ((string)item.Element("MusicVideoNormalPrice") ?? string.Empty).Trim(),
                                                         MusicVideoSellingPrice = ((string)item.Element("MusicVideoSellingPrice") ?? string.Empty).Trim(),
                                                         MusicVideoVersion = ((string)item.Element("MusicVideoVersion") ?? string.Empty).Trim(),
                                                         MusicVideoReleaseDate = ((string)item.Element("MusicVideoReleaseDate") ?? string.Empty).Trim(),
                                                         MusicVideoValuationPoint = ((string)item.Element("MusicVideoValuationPoint") ?? string.Empty).Trim(),
                                                         MusicVideoResolution = ((string)item.Element("MusicVideoResolution") ?? string.Empty).Trim(),
                                                         MusicVideoStreamingUrl = ((string)item.Element("MusicVideoStreamingUrl") ?? string.Empty).Trim(),
                                                         MusicVideoImageUrl = ((string)item.Element("MusicVideoImageUrl") ?? string.Empty).Trim(),
                                                         IsLyric = GetBoolValueFromString(((string)item.Element("IsLyric") ?? string.Empty).Trim()),
                                                         LyricUrl = ((string)item.Element("LyricUrl") ?? string.Empty).Trim(),
                                                         DownloadPossible = GetBoolValueFromString(((string)item.Element("DownloadPossible") ?? string.Empty).Trim()),
                                                         ArtistUid = ((string)item.Element("ArtistUid") ?? string.Empty).Trim(),
                                                         ArtistName = ((string)item.Element("ArtistName") ?? string.Empty).Trim(),
                                                         SongUid = ((string)item.Element("SongUid") ?? string.Empty).Trim(),
                                                         SongTitle = ((string)item.Element("SongTitle") ?? string.Empty).Trim(),
                                                         AlbumUid = ((string)item.Element("AlbumUid") ?? string.Empty).Trim(),
                                                         AlbumTitle = ((string)item.Element("AlbumTitle") ?? string.Empty).Trim(),
                                                         MusicVideoDescription = ((string)item.Element("MusicVideoDescription") ?? string.Empty).Trim(),
                                                         MusicVideoSeq = ((string)item.Element("MusicVideoSeq") ?? string.Empty).Trim(),
                                                         MusicVideoPlayTime = ((string)item.Element("MusicVideoPlayTime") ?? string.Empty).Trim(),
                                                         MusicVideoViewGrade = this.GetMusicVideoViewGrade(((string)item.Element("MusicVideoViewGrade") ?? string.Empty).Trim())
                                                     };
            // Materializing here means GetMusicVideo and ParsingMusicVideoList both receive
            // objects built once, during this call.
            foreach (MusicVideo item in MusicVideoList)
            {
                MusicVideos.Add(item);
            }
            return MusicVideos;
        }

        /// <summary>
        /// ParsingCommentList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual CommentList ParsingCommentList(XDocument doc)
        {
            // MyValuationInfo takes the first MyValuationInfo element found at any depth and
            // throws InvalidOperationException when there is none, so the whole comment list fails
            // for a response without it. ContentUid and TotalCount are read from direct children
            // of the root.
            return new CommentList()
            {
                MyValuationInfo = ParsingValuationInfo(doc, "MyValuationInfo").First(),
                ContentsValuationList = ParsingContentsValuationList(doc),
                ContentUid = ((string)doc.Root.Element("ContentUid") ?? string.Empty).Trim(),
                TotalCount = ParsingTotalCount(doc)
            };
        }

        /// <summary>
        /// ParsingContentsValuationList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual ContentsValuationList ParsingContentsValuationList(XDocument doc)
        {
            // Reuses ParsingValuationInfo with the element name ValuationInfo, so one field layout
            // serves both the user's own entry and the list entries.
            return new ContentsValuationList()
            {
                ValuationInfos = this.ParsingValuationInfo(doc, "ValuationInfo")
            };
        }


        /// <summary>
        /// ParsingValuationInfo
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<ValuationInfo> ParsingValuationInfo(XDocument doc, string elementName)
        {
            // Descendants with the given name searches the whole document, so the name alone
            // decides which set of entries is read. "MyValuationInfo" and "ValuationInfo" select
            // different elements because XML names must match exactly.
            return from item in doc.Descendants(elementName)
                   select new ValuationInfo()
                   {
                       // RegDateTime is read from a child named RegDatetime with a lower-case t.
                       // XML names are case-sensitive, so this exact spelling is what the lookup
                       // matches. Point and Mine stay trimmed strings.
                       CvSeq = ((string)item.Element("CvSeq") ?? string.Empty).Trim(),
                       UserId = ((string)item.Element("UserId") ?? string.Empty).Trim(),
                       Point = ((string)item.Element("Point") ?? string.Empty).Trim(),
                       UserReview = ((string)item.Element("UserReview") ?? string.Empty).Trim(),
                       RegDateTime = ((string)item.Element("RegDatetime") ?? string.Empty).Trim(),
                       Mine = ((string)item.Element("Mine") ?? string.Empty).Trim()
                   };
        }

        /// <summary>
        /// ParsingBannerList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual BannerList ParsingBannerList(XDocument doc)
        {
            // A deferred banner query plus the root TotalCount; banners are built when the caller
            // enumerates Banners.
            return new BannerList()
            {
                Banners = ParsingBanner(doc),
                TotalCount = ParsingTotalCount(doc)
            };
        }

        /// <summary>
        /// ParsingBanner
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<Banner> ParsingBanner(XDocument doc)
        {
            // Each Banner element, at any depth, gives its image, link and LinkFlag as trimmed
            // strings. Nothing here interprets LinkFlag.
            return from item in doc.Descendants("Banner")
                   select new Banner()
                   {
                       BannerImg = ((string)item.Element("BannerImg") ?? string.Empty).Trim(),
                       BannerLink = ((string)item.Element("BannerLink") ?? string.Empty).Trim(),
                       LinkFlag = ((string)item.Element("LinkFlag") ?? string.Empty).Trim()
                   };
        }

        /// <summary>
        /// ParsingCategoryList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected override Evvinor.Plugin.StoreLib.Models.CategoryList ParsingCategoryList(XDocument doc)
        {
            // The override keyword means calls to ParsingCategoryList on an instance of this class
            // reach this method, which adds the two main category images to the categories.
            return new StoreLib.Models.CategoryList()
            {
                Categories = ParsingCategory(doc),
                VideoMainCategoryImage = ParsingVideoMainCategoryImage(doc),
                MusicMainCategoryImage = ParsingMusicMainCategoryImage(doc)
            };
        }

        /// <summary>
        /// ParsingVideoMainCategoryImage
        /// </summary>
        protected virtual string ParsingVideoMainCategoryImage(XDocument doc)
        {
            // Testing for zero matches first keeps First below from throwing
            // InvalidOperationException. A response without the element gets an empty string.
            if( doc.Descendants("VideoMainCategoryImage").Count() == 0)
                return string.Empty;

            // When there are several matches, the first in document order wins, and its text is
            // trimmed.
            return ((string)doc.Descendants("VideoMainCategoryImage").First() ?? string.Empty).Trim();
        }

        /// <summary>
        /// ParsingMusicMainCategoryImage
        /// </summary>
        protected virtual string ParsingMusicMainCategoryImage(XDocument doc)
        {
            // Same guard as for the video image: an absent element gives an empty string, and a
            // present one gives the trimmed text of the first match.
            if (doc.Descendants("MusicMainCategoryImage").Count() == 0)
                return string.Empty;
           
            return ((string)doc.Descendants("MusicMainCategoryImage").First() ?? string.Empty).Trim();
        }   
      
        /// <summary>
        /// GetArtist
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Artist GetArtist(XDocument doc)
        {
            // Returns the first Artist element at any depth, or throws InvalidOperationException
            // when the response holds none.
            return ParsingArtist(doc).First();
        }

        /// <summary>
        /// ParsingArtistList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual ArtistList ParsingArtistList(XDocument doc)
        {
            // A deferred artist query plus the root TotalCount.
            return new ArtistList()
            {
                Artists = ParsingArtist(doc),
                TotalCount = ParsingTotalCount(doc)
            };
        }

        /// <summary>
        /// ParsingArtist
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<Artist> ParsingArtist(XDocument doc)
        {
            // Each Artist element becomes an Artist with trimmed string fields. Only the
            // description goes through Verifier.OnHtmlClear, after trimming. Because the query is
            // deferred, that call runs once per artist each time the sequence is enumerated.
            return from item in doc.Descendants("Artist")
                   select new Artist()
                   {
                       ArtistUid = ((string)item.Element("ArtistUid") ?? string.Empty).Trim(),
                       ArtistName = ((string)item.Element("ArtistName") ?? string.Empty).Trim(),
                       ArtistImageUrl = ((string)item.Element("ArtistImageUrl") ?? string.Empty).Trim(),
                       YearsActive = ((string)item.Element("YearsActive") ?? string.Empty).Trim(),
                       HomePage = ((string)item.Element("HomePage") ?? string.Empty).Trim(),
                       Born = ((string)item.Element("Born") ?? string.Empty).Trim(),
                       Occupation = ((string)item.Element("Occupation") ?? string.Empty).Trim(),
                       Management = ((string)item.Element("Management") ?? string.Empty).Trim(),
                       ArtistDescription = Verifier.OnHtmlClear(((string)item.Element("ArtistDescription") ?? string.Empty).Trim())
                   };
        }

        /// <summary>
        /// ParsingSingleStringValue (Common : UnRegister)
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Evvinor.Plugin.StoreLib.Models.SingleStringModel ParsingSingleStringModel(XDocument doc)
        {
            // Reads the root's direct SingleStringValue child into the Content of a new
            // SingleStringModel; ParsingSingleStringValue returns the same text as a plain string.
            return new StoreLib.Models.SingleStringModel("")
            {
                Content = ((string)doc.Root.Element("SingleStringValue") ?? String.Empty).Trim()
            };
        }
      
        /// <summary>
        /// ParsingMyComputerList
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual MyComputerList ParsingMyComputerList(XDocument doc)
        {
            // No TotalCount is read for this list; only the deferred computer sequence is
            // attached.
            return new MyComputerList
            {
                MyComputers = ParsingMyComputer(doc)
            };

        }

        /// <summary>
        /// ParsingMyComputer
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<MyComputer> ParsingMyComputer(XDocument doc)
        {
            // Each PcInfo element becomes one MyComputer, with response names mapped onto model
            // names: DeviceId to ComputerID, DevKey to MacAddress and RegistDate to
            // RegisteredDate.
            return from item in doc.Descendants("PcInfo")
                   select new MyComputer
                   {
                       No = ((string)item.Element("OrderSeq") ?? string.Empty).Trim(),
                       ComputerID = ((string)item.Element("DeviceId") ?? string.Empty).Trim(),
                       MacAddress = ((string)item.Element("DevKey") ?? string.Empty).Trim(),
                       NickName = ((string)item.Element("NickName") ?? string.Empty).Trim(),
                       RegisteredDate = ((string)item.Element("RegistDate") ?? string.Empty).Trim()
                   };

        }

        /// <summary>
        /// ParsingGoodsAgreement
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual AgreementList ParsingGoodsAgreement(XDocument doc)
        {
            // Builds a new AgreementList and attaches the agreement query to it.
            AgreementList agreementList = new AgreementList();
            // The query stays deferred after the method returns, so the Agreement elements are
            // read from the XDocument each time Agreements is enumerated. Changes made to the
            // XDocument after this call show up in later enumerations.
            var Agreements = from item in doc.Descendants("Agreement")
                             select new Agreement()
                             {
                                 AgreementType = ((string)item.Element("AgreementType") ?? string.Empty).Trim(),
                                 AgreementInfo = ((string)item.Element("AgreementInfo") ?? string.Empty).Trim()
                             };
            agreementList.Agreements = Agreements;

            return agreementList;
        }
        
        /// <summary>
        /// 뮤직스토어 화면 구성 설정
        /// 스토어 환경 값 설정(URL, 노출 여부) 처리 함수
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Evvinor.Plugin.MusicStore.Models.StoreSetting ParsingStoreSetting(XDocument doc)
        {
            // The settings are written into the object obtained from CommonResource.StoreSetting
            // instead of a new instance, and that same object is returned on success.
            Evvinor.Plugin.MusicStore.Models.StoreSetting storeSettingInfo = Evvinor.Plugin.MusicStore.Models.CommonResource.StoreSetting;
            
            // Any exception from a missing section below ends in the catch block. Assignments made
            // before the failing line stay on storeSettingInfo even though null is returned.
            try
            {
                // All reads below are relative to the root's StoreSetting child. Without it, the
                // Element call on null in the next line throws.
                XElement elementParentStoreSetting = doc.Root.Element("StoreSetting");

                // CpCode and CultureCode are plain trimmed strings; a missing child leaves an
                // empty string.
                storeSettingInfo.CpCode = ((string)elementParentStoreSetting.Element("CpCode") ?? String.Empty).Trim();
                storeSettingInfo.CultureCode = ((string)elementParentStoreSetting.Element("CultureCode") ?? String.Empty).Trim();

                // SNS 서비스
                XElement SNSService = elementParentStoreSetting.Element("SNSService");
                // SNSService is optional and is the only section that is null-checked. A response
                // without it leaves UseFacebook, UseTwitter and the three SNS base URLs with
                // whatever values the object already had.
                if (SNSService != null)
                {
                    bool useFacebookResult;
                    bool useTwitterResult;
                    // The flag changes only when the text parses as a bool. The cast of a missing
                    // element yields null, TryParse fails, and the previous value stays. For
                    // example, a UseFacebook element containing True sets true, while one
                    // containing Y leaves the old value.
                    if (bool.TryParse((string)SNSService.Element("UseFacebook"), out useFacebookResult))
                    {
                        storeSettingInfo.UseFacebook = useFacebookResult;
                    }
                    // The same keep-on-failure rule applies to the Twitter flag.
                    if (bool.TryParse((string)SNSService.Element("UseTwitter"), out useTwitterResult))
                    {
                        storeSettingInfo.UseTwitter = useTwitterResult;
                    }
                    // Unlike the flags, the three base URLs are overwritten whenever SNSService
                    // exists, and become empty strings if their children are missing.
                    storeSettingInfo.SNSArtistBaseURL = ((string)SNSService.Element("SNSArtistBaseURL") ?? String.Empty).Trim();
                    storeSettingInfo.SNSAlbumBaseURL = ((string)SNSService.Element("SNSAlbumBaseURL") ?? String.Empty).Trim();
                    storeSettingInfo.SNSMusicVideoBaseURL = ((string)SNSService.Element("SNSMusicVideoBaseURL") ?? String.Empty).Trim();
                }

                // 레이아웃
                storeSettingInfo.MainLayoutType = ((string)elementParentStoreSetting.Element("LayoutSetting").Element("MainLayoutType") ?? String.Empty).Trim();                
                // LayoutSetting is looked up again for each of the three layout types. If it is
                // absent, the first of these reads throws, and the rest of the method is skipped
                // through the catch block.
                storeSettingInfo.MusicMainLayoutType = ((string)elementParentStoreSetting.Element("LayoutSetting").Element("MusicMainLayoutType") ?? String.Empty).Trim();
                storeSettingInfo.VideoMainLayoutType = ((string)elementParentStoreSetting.Element("LayoutSetting").Element("VideoMainLayoutType") ?? String.Empty).Trim();

                // 프로모션
                storeSettingInfo.MainPromotionType = ((string)elementParentStoreSetting.Element("PromotionTypeSetting").Element("MainPromotionType") ?? String.Empty).Trim();
                // PromotionTypeSetting is required in the same way. A missing section throws on
                // the first promotion read, after the layout values have already been stored.
                storeSettingInfo.MusicMainPromotionType = ((string)elementParentStoreSetting.Element("PromotionTypeSetting").Element("MusicMainPromotionType") ?? String.Empty).Trim();
                storeSettingInfo.VideoMainPromotionType = ((string)elementParentStoreSetting.Element("PromotionTypeSetting").Element("VideoMainPromotionType") ?? String.Empty).Trim();

                // Each custom list setting is a deferred query, so the CustomListInfo objects are
                // created when the list is enumerated, after this method has returned and outside
                // its try block. The section element itself is needed now: a missing
                // ArtistDetailCustomListSetting throws here, because Element returns null and
                // Descendants is called on it.
                storeSettingInfo.ArtistDetailCustomListSetting = from item in elementParentStoreSetting.Element("ArtistDetailCustomListSetting").Descendants("CustomListInfo")
                                                                 select new Evvinor.Plugin.StoreLib.Models.CustomListInfo()
                                                                 {
                                                                     // Each entry takes its Title from the CustomTitle
                                                                     // child and is tagged with ArtistDetailView. This
                                                                     // view type and the section read are the only
                                                                     // differences between the four custom list blocks.
                                                                     Title = ((string)item.Element("CustomTitle") ?? String.Empty).Trim(),
                                                                     ContentsType = ((string)item.Element("ContentsType") ?? String.Empty).Trim(),
                                                                     RequestType = ((string)item.Element("RequestType") ?? String.Empty).Trim(),
                                                                     Parameter = ((string)item.Element("Parameter") ?? String.Empty).Trim(),
                                                                     ViewType = MusicStoreViewTypes.ArtistDetailView
                                                                 };

                storeSettingInfo.AlbumDetailCustomListSetting = from item in elementParentStoreSetting.Element("AlbumDetailCustomListSetting").Descendants("CustomListInfo")
                                                                select new Evvinor.Plugin.StoreLib.Models.CustomListInfo()
                                                                {
                                                                    Title = ((string)item.Element("CustomTitle") ?? String.Empty).Trim(),
                                                                    ContentsType = ((string)item.Element("ContentsType") ?? String.Empty).Trim(),
                                                                    RequestType = ((string)item.Element("RequestType") ?? String.Empty).Trim(),
                                                                    Parameter = ((string)item.Element("Parameter") ?? String.Empty).Trim(),
                                                                    ViewType = MusicStoreViewTypes.AlbumDetailView
                                                                };

                storeSettingInfo.VideoDetailCustomListSetting = from item in elementParentStoreSetting.Element("VideoDetailCustomListSetting").Descendants("CustomListInfo")
                                                                select new Evvinor.Plugin.StoreLib.Models.CustomListInfo()
                                                                {
                                                                    Title = ((string)item.Element("CustomTitle") ?? String.Empty).Trim(),
                                                                    ContentsType = ((string)item.Element("ContentsType") ?? String.Empty).Trim(),
                                                                    RequestType = ((string)item.Element("RequestType") ?? String.Empty).Trim(),
                                                                    Parameter = ((string)item.Element("Parameter") ?? String.Empty).Trim(),
                                                                    ViewType = MusicStoreViewTypes.VideoDetailView
                                                                };

                storeSettingInfo.MainCustomListSetting = from item in elementParentStoreSetting.Element("MainCustomListSetting").Descendants("CustomListInfo")
                                                         select new Evvinor.Plugin.StoreLib.Models.CustomListInfo()
                                                         {
                                                             Title = ((string)item.Element("CustomTitle") ?? String.Empty).Trim(),
                                                             ContentsType = ((string)item.Element("ContentsType") ?? String.Empty).Trim(),
                                                             RequestType = ((string)item.Element("RequestType") ?? String.Empty).Trim(),
                                                             Parameter = ((string)item.Element("Parameter") ?? String.Empty).Trim(),
                                                             ViewType = MusicStoreViewTypes.StoreMainView
                                                         };
                // Writes into the TailParams of the AlbumSortSetting object already held by
                // storeSettingInfo, so that object must be non-null. The AlbumSortSetting section
                // in the XML is likewise required.
                storeSettingInfo.AlbumSortSetting.TailParams = from item in elementParentStoreSetting.Element("AlbumSortSetting").Descendants("TailParam")
                                                               select new Evvinor.Plugin.StoreLib.Models.TailParam()
                                                               {
                                                                   Name = ((string)item.Element("Name") ?? String.Empty).Trim(),
                                                                   Param = ((string)item.Element("Param") ?? String.Empty).Trim(),
                                                                   Value = ((string)item.Element("Value") ?? String.Empty).Trim()
                                                               };
                // The same pattern applies to the video sort parameters, read from the
                // VideoSortSetting section.
                storeSettingInfo.VideoSortSetting.TailParams = from item in elementParentStoreSetting.Element("VideoSortSetting").Descendants("TailParam")
                                                               select new Evvinor.Plugin.StoreLib.Models.TailParam()
                                                               {
                                                                   Name = ((string)item.Element("Name") ?? String.Empty).Trim(),
                                                                   Param = ((string)item.Element("Param") ?? String.Empty).Trim(),
                                                                   Value = ((string)item.Element("Value") ?? String.Empty).Trim()
                                                               };

                // 스토어 설정에서 각 페이지의 노출 여부
                bool useNotice = false;
                // Page flags follow the keep-on-failure rule. PageSetting must exist, but a
                // missing or unparsable UseNotice leaves UseNotice unchanged instead of setting it
                // to false.
                if (bool.TryParse((string)elementParentStoreSetting.Element("PageSetting").Element("UseNotice"), out useNotice))
                {
                    storeSettingInfo.UseNotice = useNotice;
                }
                bool useEvent = false;
                if (bool.TryParse((string)elementParentStoreSetting.Element("PageSetting").Element("UseEvent"), out useEvent))
                {
                    storeSettingInfo.UseEvent = useEvent;
                }

                bool useFaq = false;
                if (bool.TryParse((string)elementParentStoreSetting.Element("PageSetting").Element("UseFaq"), out useFaq))
                {
                    storeSettingInfo.UseFaq = useFaq;
                }

                bool usePolicy = false;
                if (bool.TryParse((string)elementParentStoreSetting.Element("PageSetting").Element("UsePolicy"), out usePolicy))
                {
                    storeSettingInfo.UsePolicy = usePolicy;
                }

                bool useTermsandConditions = false;
                if (bool.TryParse((string)elementParentStoreSetting.Element("PageSetting").Element("UseTermsandConditions"), out useTermsandConditions))
                {
                    storeSettingInfo.UseTermsandConditions = useTermsandConditions;
                }

                // ControlSetting, FooterSetting and AuthUrlSetting are each required. Every read
                // looks its section up again, and a missing section throws on its first read,
                // leaving the values assigned so far in place.
                storeSettingInfo.TopChartStyle = ((string)elementParentStoreSetting.Element("ControlSetting").Element("TopChartStyle") ?? string.Empty).Trim();
                storeSettingInfo.FooterStyle = ((string)elementParentStoreSetting.Element("ControlSetting").Element("FooterStyle") ?? string.Empty).Trim();
                storeSettingInfo.MainCoverFlowStyle = ((string)elementParentStoreSetting.Element("ControlSetting").Element("MainCoverFlowStyle") ?? string.Empty).Trim();
                // Footer values are stored as trimmed strings, without any check of their form.
                storeSettingInfo.CpLogoImageUrl = ((string)elementParentStoreSetting.Element("FooterSetting").Element("CpLogoImageUrl") ?? string.Empty).Trim();
                storeSettingInfo.CpProviderInfo = ((string)elementParentStoreSetting.Element("FooterSetting").Element("CpProviderInfo") ?? string.Empty).Trim();
                storeSettingInfo.CpCopyright = ((string)elementParentStoreSetting.Element("FooterSetting").Element("CpCopyright") ?? string.Empty).Trim();
                // The three account URLs are read last, so they are set only when every earlier
                // required section was present.
                storeSettingInfo.SignUpUrl = ((string)elementParentStoreSetting.Element("AuthUrlSetting").Element("SignUpUrl") ?? String.Empty).Trim();
                storeSettingInfo.FindPasswdUrl = ((string)elementParentStoreSetting.Element("AuthUrlSetting").Element("FindPasswdUrl") ?? String.Empty).Trim();
                storeSettingInfo.EditProfileUrl = ((string)elementParentStoreSetting.Element("AuthUrlSetting").Element("EditProfileUrl") ?? String.Empty).Trim();

            }
            catch (Exception ex)
            {
                // The full exception text is logged with the method tag before null is returned.
                MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[ParsingStoreSetting] " + ex.ToString());
                // Callers get null on failure even though the object taken from
                // CommonResource.StoreSetting may already hold some values written in this call.
                return null;
            }
            return storeSettingInfo;
        }
        
        /// <summary>
        /// PackageInfo
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual PackageInfo ParsingPackageInfo(XDocument doc)
        {
            // GoodsInfo must be a direct child of the root, and it is looked up once per package
            // type. A missing Stream, Unlimited, OwnPack or OwnPackDrm child passes null to its
            // parser, whose Descendants call on null throws a NullReferenceException that nothing
            // here catches.
            return new PackageInfo()
            {
                Stream = ParsingStream(doc.Root.Element("GoodsInfo").Element("Stream")),
                Unlimited = ParsingUnlimited(doc.Root.Element("GoodsInfo").Element("Unlimited")),
                OwnPack = ParsingOwnPack(doc.Root.Element("GoodsInfo").Element("OwnPack")),
                OwnPackDrm = ParsingOwnPackDrm(doc.Root.Element("GoodsInfo").Element("OwnPackDrm"))
            };
        }

        /// <summary>
        /// ParsingStream
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Stream ParsingStream(XElement doc)
        {
            // Wraps the Goods entries under the Stream element. The sibling parsers below differ
            // only in the wrapper type they create.
            return new Stream()
            {
                Goods = ParsingGoods(doc)
            };
        }

        /// <summary>
        /// ParsingUnlimited
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual Unlimited ParsingUnlimited(XElement doc)
        {
            // Same structure for Unlimited: the goods are a deferred query over this element only.
            return new Unlimited()
            {
                Goods = ParsingGoods(doc)
            };
        }

        /// <summary>
        /// ParsingOwnPack
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual OwnPack ParsingOwnPack(XElement doc)
        {
            return new OwnPack()
            {
                Goods = ParsingGoods(doc)
            };
        }
        
        /// <summary>
        /// ParsingOwnPackDrm
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual OwnPackDrm ParsingOwnPackDrm(XElement doc)
        {
            return new OwnPackDrm()
            {
                Goods = ParsingGoods(doc)
            };
        }

        /// <summary>
        /// ParsingGoods
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IEnumerable<Goods> ParsingGoods(XElement doc)
        {
            // Descendants searches only below the element passed in, so each package type gets its
            // own goods. The query is deferred and reads the XML when enumerated.
            return from item in doc.Descendants("Goods")
                   select new Goods()
                   {
                       // Prices, periods and identifiers remain trimmed strings. For example, a
                       // GoodsPrice element containing " 3000 " gives "3000", and no conversion to
                       // a number takes place here.
                       ServiceType = ((string)item.Element("ServiceType") ?? string.Empty).Trim(),
                       PayType= ((string)item.Element("PayType") ?? string.Empty).Trim(),
                       SeqNo = ((string)item.Element("SeqNo") ?? string.Empty).Trim(),
                       CollId = ((string)item.Element("CollId") ?? string.Empty).Trim(),
                       DayPeriod = ((string)item.Element("DayPeriod") ?? string.Empty).Trim(),
                       ProdId = ((string)item.Element("ProdId") ?? string.Empty).Trim(), 
                       GoodsName = ((string)item.Element("GoodsName") ?? string.Empty).Trim(), 
                       GoodsPrice = ((string)item.Element("GoodsPrice") ?? string.Empty).Trim(), 
                       PayImgUrl = ((string)item.Element("PayImgUrl") ?? string.Empty).Trim()                            
                   };



        }
        
        /// <summary>
        /// ParsingResult
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected Result ParsingResult(XDocument doc,string elementName)
        {
            // The caller names the wrapper element, which must be a direct child of the root. If
            // it is absent, result is null and the reads below throw a NullReferenceException.
            var result = doc.Root.Element(elementName);
            // Reads the Result and Message children of that wrapper. This method is not virtual,
            // so derived providers cannot replace it.
            return new Result()
            {
                ResultCode = ((string)result.Element("Result") ?? String.Empty).Trim(),
                Message = ((string)result.Element("Message") ?? String.Empty).Trim()
            };
        }

        /// <summary>
        /// ParsingTotalCount
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual string ParsingTotalCount(XDocument doc)
        {
            // Only a direct TotalCount child of the root counts. The text is returned as a trimmed
            // string, so " 120 " becomes "120", and a missing element gives an empty string.
            return ((string)doc.Root.Element("TotalCount") ?? String.Empty).Trim();
        }

        /// <summary>
        /// ParsingSingleStringValue
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual string ParsingSingleStringValue(XDocument doc)
        {
            // Same lookup as ParsingSingleStringModel, but returns the trimmed text directly.
            return ((string)doc.Root.Element("SingleStringValue") ?? String.Empty).Trim();
        }

        /// <summary>
        /// ParsingError
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual ModelError ParsingError(XDocument doc)
        {
            // The presence of a root Error child is the only sign of a server error this method
            // checks; any other response gives null.
            if (doc.Root.Element("Error") != null)
            {
               // ErrorCode and ErrorMsg come from the ErrorCode and ErrorMessage children. Either
               // may be an empty string when its child is missing, yet the model is still returned
               // as non-null.
               return  new ModelError()
                {
                    ErrorCode = ((string)doc.Root.Element("Error").Element("ErrorCode") ?? String.Empty).Trim(),
                    ErrorMsg = ((string)doc.Root.Element("Error").Element("ErrorMessage") ?? String.Empty).Trim()
                };
            }
            // Null means no error, which is how GetAlbum decides to go on parsing.
            return null;
        }
        
        /// <summary>
        /// ParsingStringResource
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual StringResource ParsingStringResource(XDocument doc)
        {
            // Entries are written into the object obtained from CommonResource.StringResource, and
            // that object is returned. There is no try block, so failures go to the caller.
            var StringResourceInfo = Evvinor.Plugin.MusicStore.Models.CommonResource.StringResource;
            // The StringResource element must be a direct child of the root. If it is missing,
            // Element is null, and the first assignment below throws a NullReferenceException
            // before any entry is changed.
            XElement Element = doc.Root.Element("StringResource");

            // Each numbered entry is read from the child of the same name and trimmed, with a
            // missing child giving an empty string. An incomplete response therefore sets the
            // entries it lacks to empty strings instead of keeping earlier text.
            StringResourceInfo.MS_RES0001 = ((string)Element.Element("MS_RES0001") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0002 = ((string)Element.Element("MS_RES0002") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0003 = ((string)Element.Element("MS_RES0003") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0004 = ((string)Element.Element("MS_RES0004") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0005 = ((string)Element.Element("MS_RES0005") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0006 = ((string)Element.Element("MS_RES0006") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0007 = ((string)Element.Element("MS_RES0007") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0008 = ((string)Element.Element("MS_RES0008") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0009 = ((string)Element.Element("MS_RES0009") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0010 = ((string)Element.Element("MS_RES0010") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0011 = ((string)Element.Element("MS_RES0011") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0012 = ((string)Element.Element("MS_RES0012") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0013 = ((string)Element.Element("MS_RES0013") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0014 = ((string)Element.Element("MS_RES0014") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0015 = ((string)Element.Element("MS_RES0015") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0016 = ((string)Element.Element("MS_RES0016") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0017 = ((string)Element.Element("MS_RES0017") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0018 = ((string)Element.Element("MS_RES0018") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0019 = ((string)Element.Element("MS_RES0019") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0020 = ((string)Element.Element("MS_RES0020") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0021 = ((string)Element.Element("MS_RES0021") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0022 = ((string)Element.Element("MS_RES0022") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0023 = ((string)Element.Element("MS_RES0023") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0024 = ((string)Element.Element("MS_RES0024") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0025 = ((string)Element.Element("MS_RES0025") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0026 = ((string)Element.Element("MS_RES0026") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0027 = ((string)Element.Element("MS_RES0027") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0028 = ((string)Element.Element("MS_RES0028") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0029 = ((string)Element.Element("MS_RES0029") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0030 = ((string)Element.Element("MS_RES0030") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0031 = ((string)Element.Element("MS_RES0031") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0032 = ((string)Element.Element("MS_RES0032") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0033 = ((string)Element.Element("MS_RES0033") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0034 = ((string)Element.Element("MS_RES0034") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0035 = ((string)Element.Element("MS_RES0035") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0036 = ((string)Element.Element("MS_RES0036") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0037 = ((string)Element.Element("MS_RES0037") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0038 = ((string)Element.Element("MS_RES0038") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0039 = ((string)Element.Element("MS_RES0039") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0040 = ((string)Element.Element("MS_RES0040") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0041 = ((string)Element.Element("MS_RES0041") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0042 = ((string)Element.Element("MS_RES0042") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0043 = ((string)Element.Element("MS_RES0043") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0044 = ((string)Element.Element("MS_RES0044") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0045 = ((string)Element.Element("MS_RES0045") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0046 = ((string)Element.Element("MS_RES0046") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0047 = ((string)Element.Element("MS_RES0047") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0048 = ((string)Element.Element("MS_RES0048") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0049 = ((string)Element.Element("MS_RES0049") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0050 = ((string)Element.Element("MS_RES0050") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0051 = ((string)Element.Element("MS_RES0051") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0052 = ((string)Element.Element("MS_RES0052") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0053 = ((string)Element.Element("MS_RES0053") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0054 = ((string)Element.Element("MS_RES0054") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0055 = ((string)Element.Element("MS_RES0055") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0056 = ((string)Element.Element("MS_RES0056") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0057 = ((string)Element.Element("MS_RES0057") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0058 = ((string)Element.Element("MS_RES0058") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0059 = ((string)Element.Element("MS_RES0059") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0060 = ((string)Element.Element("MS_RES0060") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0061 = ((string)Element.Element("MS_RES0061") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0062 = ((string)Element.Element("MS_RES0062") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0063 = ((string)Element.Element("MS_RES0063") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0064 = ((string)Element.Element("MS_RES0064") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0065 = ((string)Element.Element("MS_RES0065") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0066 = ((string)Element.Element("MS_RES0066") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0067 = ((string)Element.Element("MS_RES0067") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0068 = ((string)Element.Element("MS_RES0068") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0069 = ((string)Element.Element("MS_RES0069") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0070 = ((string)Element.Element("MS_RES0070") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0071 = ((string)Element.Element("MS_RES0071") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0072 = ((string)Element.Element("MS_RES0072") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0073 = ((string)Element.Element("MS_RES0073") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0074 = ((string)Element.Element("MS_RES0074") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0075 = ((string)Element.Element("MS_RES0075") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0076 = ((string)Element.Element("MS_RES0076") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0077 = ((string)Element.Element("MS_RES0077") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0078 = ((string)Element.Element("MS_RES0078") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0079 = ((string)Element.Element("MS_RES0079") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0080 = ((string)Element.Element("MS_RES0080") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0081 = ((string)Element.Element("MS_RES0081") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0082 = ((string)Element.Element("MS_RES0082") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0083 = ((string)Element.Element("MS_RES0083") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0084 = ((string)Element.Element("MS_RES0084") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0085 = ((string)Element.Element("MS_RES0085") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0086 = ((string)Element.Element("MS_RES0086") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0087 = ((string)Element.Element("MS_RES0087") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0088 = ((string)Element.Element("MS_RES0088") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0089 = ((string)Element.Element("MS_RES0089") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0090 = ((string)Element.Element("MS_RES0090") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0091 = ((string)Element.Element("MS_RES0091") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0092 = ((string)Element.Element("MS_RES0092") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0093 = ((string)Element.Element("MS_RES0093") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0094 = ((string)Element.Element("MS_RES0094") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0095 = ((string)Element.Element("MS_RES0095") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0096 = ((string)Element.Element("MS_RES0096") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0097 = ((string)Element.Element("MS_RES0097") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0098 = ((string)Element.Element("MS_RES0098") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0099 = ((string)Element.Element("MS_RES0099") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0100 = ((string)Element.Element("MS_RES0100") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0101 = ((string)Element.Element("MS_RES0101") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0102 = ((string)Element.Element("MS_RES0102") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0103 = ((string)Element.Element("MS_RES0103") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0104 = ((string)Element.Element("MS_RES0104") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0105 = ((string)Element.Element("MS_RES0105") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0106 = ((string)Element.Element("MS_RES0106") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0107 = ((string)Element.Element("MS_RES0107") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0108 = ((string)Element.Element("MS_RES0108") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0109 = ((string)Element.Element("MS_RES0109") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0110 = ((string)Element.Element("MS_RES0110") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0111 = ((string)Element.Element("MS_RES0111") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0112 = ((string)Element.Element("MS_RES0112") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0113 = ((string)Element.Element("MS_RES0113") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0114 = ((string)Element.Element("MS_RES0114") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0115 = ((string)Element.Element("MS_RES0115") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0116 = ((string)Element.Element("MS_RES0116") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0117 = ((string)Element.Element("MS_RES0117") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0118 = ((string)Element.Element("MS_RES0118") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0119 = ((string)Element.Element("MS_RES0119") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0120 = ((string)Element.Element("MS_RES0120") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0121 = ((string)Element.Element("MS_RES0121") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0122 = ((string)Element.Element("MS_RES0122") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0123 = ((string)Element.Element("MS_RES0123") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0124 = ((string)Element.Element("MS_RES0124") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0125 = ((string)Element.Element("MS_RES0125") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0126 = ((string)Element.Element("MS_RES0126") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0127 = ((string)Element.Element("MS_RES0127") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0128 = ((string)Element.Element("MS_RES0128") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0129 = ((string)Element.Element("MS_RES0129") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0130 = ((string)Element.Element("MS_RES0130") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0131 = ((string)Element.Element("MS_RES0131") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0132 = ((string)Element.Element("MS_RES0132") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0133 = ((string)Element.Element("MS_RES0133") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0134 = ((string)Element.Element("MS_RES0134") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0135 = ((string)Element.Element("MS_RES0135") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0136 = ((string)Element.Element("MS_RES0136") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0137 = ((string)Element.Element("MS_RES0137") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0138 = ((string)Element.Element("MS_RES0138") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0139 = ((string)Element.Element("MS_RES0139") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0140 = ((string)Element.Element("MS_RES0140") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0141 = ((string)Element.Element("MS_RES0141") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0142 = ((string)Element.Element("MS_RES0142") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0143 = ((string)Element.Element("MS_RES0143") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0144 = ((string)Element.Element("MS_RES0144") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0145 = ((string)Element.Element("MS_RES0145") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0146 = ((string)Element.Element("MS_RES0146") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0147 = ((string)Element.Element("MS_RES0147") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0148 = ((string)Element.Element("MS_RES0148") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0149 = ((string)Element.Element("MS_RES0149") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0150 = ((string)Element.Element("MS_RES0150") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0151 = ((string)Element.Element("MS_RES0151") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0152 = ((string)Element.Element("MS_RES0152") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0153 = ((string)Element.Element("MS_RES0153") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0154 = ((string)Element.Element("MS_RES0154") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0155 = ((string)Element.Element("MS_RES0155") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0156 = ((string)Element.Element("MS_RES0156") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0157 = ((string)Element.Element("MS_RES0157") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0158 = ((string)Element.Element("MS_RES0158") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0159 = ((string)Element.Element("MS_RES0159") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0160 = ((string)Element.Element("MS_RES0160") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0161 = ((string)Element.Element("MS_RES0161") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0162 = ((string)Element.Element("MS_RES0162") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0163 = ((string)Element.Element("MS_RES0163") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0164 = ((string)Element.Element("MS_RES0164") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0165 = ((string)Element.Element("MS_RES0165") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0166 = ((string)Element.Element("MS_RES0166") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0167 = ((string)Element.Element("MS_RES0167") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0168 = ((string)Element.Element("MS_RES0168") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0169 = ((string)Element.Element("MS_RES0169") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0170 = ((string)Element.Element("MS_RES0170") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0171 = ((string)Element.Element("MS_RES0171") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0172 = ((string)Element.Element("MS_RES0172") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0173 = ((string)Element.Element("MS_RES0173") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0174 = ((string)Element.Element("MS_RES0174") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0175 = ((string)Element.Element("MS_RES0175") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0176 = ((string)Element.Element("MS_RES0176") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0177 = ((string)Element.Element("MS_RES0177") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0178 = ((string)Element.Element("MS_RES0178") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0179 = ((string)Element.Element("MS_RES0179") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0180 = ((string)Element.Element("MS_RES0180") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0181 = ((string)Element.Element("MS_RES0181") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0182 = ((string)Element.Element("MS_RES0182") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0183 = ((string)Element.Element("MS_RES0183") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0184 = ((string)Element.Element("MS_RES0184") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0185 = ((string)Element.Element("MS_RES0185") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0186 = ((string)Element.Element("MS_RES0186") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0187 = ((string)Element.Element("MS_RES0187") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0188 = ((string)Element.Element("MS_RES0188") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0189 = ((string)Element.Element("MS_RES0189") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0190 = ((string)Element.Element("MS_RES0190") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0191 = ((string)Element.Element("MS_RES0191") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0192 = ((string)Element.Element("MS_RES0192") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0193 = ((string)Element.Element("MS_RES0193") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0194 = ((string)Element.Element("MS_RES0194") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0195 = ((string)Element.Element("MS_RES0195") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0196 = ((string)Element.Element("MS_RES0196") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0197 = ((string)Element.Element("MS_RES0197") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0198 = ((string)Element.Element("MS_RES0198") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0199 = ((string)Element.Element("MS_RES0199") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0200 = ((string)Element.Element("MS_RES0200") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0201 = ((string)Element.Element("MS_RES0201") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0202 = ((string)Element.Element("MS_RES0202") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0203 = ((string)Element.Element("MS_RES0203") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0204 = ((string)Element.Element("MS_RES0204") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0205 = ((string)Element.Element("MS_RES0205") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0206 = ((string)Element.Element("MS_RES0206") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0207 = ((string)Element.Element("MS_RES0207") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0208 = ((string)Element.Element("MS_RES0208") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0209 = ((string)Element.Element("MS_RES0209") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0210 = ((string)Element.Element("MS_RES0210") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0211 = ((string)Element.Element("MS_RES0211") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0212 = ((string)Element.Element("MS_RES0212") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0213 = ((string)Element.Element("MS_RES0213") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0214 = ((string)Element.Element("MS_RES0214") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0215 = ((string)Element.Element("MS_RES0215") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0216 = ((string)Element.Element("MS_RES0216") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0217 = ((string)Element.Element("MS_RES0217") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0218 = ((string)Element.Element("MS_RES0218") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0219 = ((string)Element.Element("MS_RES0219") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0220 = ((string)Element.Element("MS_RES0220") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0221 = ((string)Element.Element("MS_RES0221") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0222 = ((string)Element.Element("MS_RES0222") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0223 = ((string)Element.Element("MS_RES0223") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0224 = ((string)Element.Element("MS_RES0224") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0225 = ((string)Element.Element("MS_RES0225") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0226 = ((string)Element.Element("MS_RES0226") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0227 = ((string)Element.Element("MS_RES0227") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0228 = ((string)Element.Element("MS_RES0228") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0229 = ((string)Element.Element("MS_RES0229") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0230 = ((string)Element.Element("MS_RES0230") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0231 = ((string)Element.Element("MS_RES0231") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0232 = ((string)Element.Element("MS_RES0232") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0233 = ((string)Element.Element("MS_RES0233") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0234 = ((string)Element.Element("MS_RES0234") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0235 = ((string)Element.Element("MS_RES0235") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0236 = ((string)Element.Element("MS_RES0236") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0237 = ((string)Element.Element("MS_RES0237") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0238 = ((string)Element.Element("MS_RES0238") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0239 = ((string)Element.Element("MS_RES0239") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0240 = ((string)Element.Element("MS_RES0240") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0241 = ((string)Element.Element("MS_RES0241") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0242 = ((string)Element.Element("MS_RES0242") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0243 = ((string)Element.Element("MS_RES0243") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0244 = ((string)Element.Element("MS_RES0244") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0245 = ((string)Element.Element("MS_RES0245") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0246 = ((string)Element.Element("MS_RES0246") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0247 = ((string)Element.Element("MS_RES0247") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0248 = ((string)Element.Element("MS_RES0248") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0249 = ((string)Element.Element("MS_RES0249") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0250 = ((string)Element.Element("MS_RES0250") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0251 = ((string)Element.Element("MS_RES0251") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0252 = ((string)Element.Element("MS_RES0252") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0253 = ((string)Element.Element("MS_RES0253") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0254 = ((string)Element.Element("MS_RES0254") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0255 = ((string)Element.Element("MS_RES0255") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0256 = ((string)Element.Element("MS_RES0256") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0257 = ((string)Element.Element("MS_RES0257") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0258 = ((string)Element.Element("MS_RES0258") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0259 = ((string)Element.Element("MS_RES0259") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0260 = ((string)Element.Element("MS_RES0260") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0261 = ((string)Element.Element("MS_RES0261") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0262 = ((string)Element.Element("MS_RES0262") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0263 = ((string)Element.Element("MS_RES0263") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0264 = ((string)Element.Element("MS_RES0264") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0265 = ((string)Element.Element("MS_RES0265") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0266 = ((string)Element.Element("MS_RES0266") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0267 = ((string)Element.Element("MS_RES0267") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0268 = ((string)Element.Element("MS_RES0268") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0269 = ((string)Element.Element("MS_RES0269") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0270 = ((string)Element.Element("MS_RES0270") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0271 = ((string)Element.Element("MS_RES0271") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0272 = ((string)Element.Element("MS_RES0272") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0273 = ((string)Element.Element("MS_RES0273") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0274 = ((string)Element.Element("MS_RES0274") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0275 = ((string)Element.Element("MS_RES0275") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0276 = ((string)Element.Element("MS_RES0276") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0277 = ((string)Element.Element("MS_RES0277") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0278 = ((string)Element.Element("MS_RES0278") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0279 = ((string)Element.Element("MS_RES0279") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0280 = ((string)Element.Element("MS_RES0280") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0281 = ((string)Element.Element("MS_RES0281") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0282 = ((string)Element.Element("MS_RES0282") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0283 = ((string)Element.Element("MS_RES0283") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0284 = ((string)Element.Element("MS_RES0284") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0285 = ((string)Element.Element("MS_RES0285") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0286 = ((string)Element.Element("MS_RES0286") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0287 = ((string)Element.Element("MS_RES0287") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0288 = ((string)Element.Element("MS_RES0288") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0289 = ((string)Element.Element("MS_RES0289") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0290 = ((string)Element.Element("MS_RES0290") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0291 = ((string)Element.Element("MS_RES0291") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0292 = ((string)Element.Element("MS_RES0292") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0293 = ((string)Element.Element("MS_RES0293") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0294 = ((string)Element.Element("MS_RES0294") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0295 = ((string)Element.Element("MS_RES0295") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0296 = ((string)Element.Element("MS_RES0296") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0297 = ((string)Element.Element("MS_RES0297") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0298 = ((string)Element.Element("MS_RES0298") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0299 = ((string)Element.Element("MS_RES0299") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0300 = ((string)Element.Element("MS_RES0300") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0301 = ((string)Element.Element("MS_RES0301") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0302 = ((string)Element.Element("MS_RES0302") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0303 = ((string)Element.Element("MS_RES0303") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0304 = ((string)Element.Element("MS_RES0304") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0305 = ((string)Element.Element("MS_RES0305") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0306 = ((string)Element.Element("MS_RES0306") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0307 = ((string)Element.Element("MS_RES0307") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0308 = ((string)Element.Element("MS_RES0308") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0309 = ((string)Element.Element("MS_RES0309") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0310 = ((string)Element.Element("MS_RES0310") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0311 = ((string)Element.Element("MS_RES0311") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0312 = ((string)Element.Element("MS_RES0312") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0313 = ((string)Element.Element("MS_RES0313") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0314 = ((string)Element.Element("MS_RES0314") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0315 = ((string)Element.Element("MS_RES0315") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0316 = ((string)Element.Element("MS_RES0316") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0317 = ((string)Element.Element("MS_RES0317") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0318 = ((string)Element.Element("MS_RES0318") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0319 = ((string)Element.Element("MS_RES0319") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0320 = ((string)Element.Element("MS_RES0320") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0321 = ((string)Element.Element("MS_RES0321") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0322 = ((string)Element.Element("MS_RES0322") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0323 = ((string)Element.Element("MS_RES0323") ?? String.Empty).Trim();
            // Besides trimming, this entry replaces each pair of newline characters with one,
            // scanning left to right without overlap. A, two newlines, B becomes A, one newline,
            // B, while three newlines in a row become two.
            StringResourceInfo.MS_RES0324 = ((string)Element.Element("MS_RES0324") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0325 = ((string)Element.Element("MS_RES0325") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0326 = ((string)Element.Element("MS_RES0326") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0327 = ((string)Element.Element("MS_RES0327") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0328 = ((string)Element.Element("MS_RES0328") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0329 = ((string)Element.Element("MS_RES0329") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0330 = ((string)Element.Element("MS_RES0330") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0331 = ((string)Element.Element("MS_RES0331") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0332 = ((string)Element.Element("MS_RES0332") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0333 = ((string)Element.Element("MS_RES0333") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0334 = ((string)Element.Element("MS_RES0334") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0335 = ((string)Element.Element("MS_RES0335") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0336 = ((string)Element.Element("MS_RES0336") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0337 = ((string)Element.Element("MS_RES0337") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0338 = ((string)Element.Element("MS_RES0338") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0339 = ((string)Element.Element("MS_RES0339") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0340 = ((string)Element.Element("MS_RES0340") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0341 = ((string)Element.Element("MS_RES0341") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0342 = ((string)Element.Element("MS_RES0342") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0343 = ((string)Element.Element("MS_RES0343") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0344 = ((string)Element.Element("MS_RES0344") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0345 = ((string)Element.Element("MS_RES0345") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0346 = ((string)Element.Element("MS_RES0346") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0347 = ((string)Element.Element("MS_RES0347") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0348 = ((string)Element.Element("MS_RES0348") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0349 = ((string)Element.Element("MS_RES0349") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0350 = ((string)Element.Element("MS_RES0350") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0351 = ((string)Element.Element("MS_RES0351") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0352 = ((string)Element.Element("MS_RES0352") ?? String.Empty).Trim();
          
            StringResourceInfo.MS_RES0354 = ((string)Element.Element("MS_RES0354") ?? String.Empty).Trim();
            StringResourceInfo.MS_RES0355 = ((string)Element.Element("MS_RES0355") ?? String.Empty).Trim();
            // From here to the end of the method, every entry gets the same newline step as
            // MS_RES0324, applied after Trim. Leading and trailing newlines are removed first, and
            // only inner doubled newlines are collapsed.
            StringResourceInfo.MS_RES0358 = ((string)Element.Element("MS_RES0358") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0359 = ((string)Element.Element("MS_RES0359") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0360 = ((string)Element.Element("MS_RES0360") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0361 = ((string)Element.Element("MS_RES0361") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0362 = ((string)Element.Element("MS_RES0362") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0363 = ((string)Element.Element("MS_RES0363") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0364 = ((string)Element.Element("MS_RES0364") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0365 = ((string)Element.Element("MS_RES0365") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0366 = ((string)Element.Element("MS_RES0366") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0367 = ((string)Element.Element("MS_RES0367") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0368 = ((string)Element.Element("MS_RES0368") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0369 = ((string)Element.Element("MS_RES0369") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0370 = ((string)Element.Element("MS_RES0370") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0371 = ((string)Element.Element("MS_RES0371") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0372 = ((string)Element.Element("MS_RES0372") ?? String.Empty).Trim().Replace("\n\n", "\n");
            StringResourceInfo.MS_RES0373 = ((string)Element.Element("MS_RES0373") ?? String.Empty).Trim().Replace("\n\n", "\n");

            // The returned object is the one taken from CommonResource.StringResource at the
            // start, now holding the new texts.
            return StringResourceInfo;
        }

        #endregion
    }
}
