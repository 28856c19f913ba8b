/*
 * Builds request URLs for the store server and turns its XML answers into store models.
 * GetRequestUrl picks a request key, then appends query parts in a fixed order: page, the model's
 * identifying values (or the wish-list uid lists), genre category ids, the custom list's extra
 * parameter and the serialized tail model. ParseWebData checks the answer for an error first and
 * then dispatches on the request type to one parsing method, most of them inherited. The few
 * parsers kept here read fixed element paths under the root and trim their text. The only state
 * used outside the request is CommonResource's domain and current category.
 */
#region usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Linq;
using Evvinor.Plugin.StoreLib.WebData;
using Evvinor.Plugin.MusicStore.Models;
using ModelError = Evvinor.Plugin.StoreLib.Models.Error;
using IContentsStoreModel = Evvinor.Plugin.StoreLib.Models.IContentsStoreModel;
using CustomListInfo = Evvinor.Plugin.StoreLib.Models.CustomListInfo;
using SingleStringModel = Evvinor.Plugin.StoreLib.Models.SingleStringModel;
using CurrentCategory = Evvinor.Plugin.StoreLib.Models.CurrentCategory;
using SubCategory = Evvinor.Plugin.StoreLib.Models.SubCategory;

#endregion

namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// 스토어 서버에 데이터를 요청하고 XML 응답을 모델로 파싱하는 데이터 제공자.
    /// Every request is "{KTDomainName}/mapping.action?key={request type}&amp;page={page}" followed by
    /// the values of the request's model, the custom list's Parameter and the sort (TailModel).
    /// </summary>
    public class MusicStoreDataProvider : MusicStoreDataProviderBase
    {
        #region 생성자

        /// <summary>
        /// MusicStoreDataProvider
        /// </summary>
        public MusicStoreDataProvider()
        {
            // the server address (KT_TestServerDomain) must be read before the first request
            CommonResource.InitKTDomain();
        }

        #endregion

        #region 데이터 요청

        /// <summary>
        /// GetRequestUrl
        /// </summary>
        /// <param name="param"></param>
        /// <returns></returns>
        protected override string GetRequestUrl(IDataRequestParam param)
        {
            // The request type arrives untyped and is cast once here; the casts on the next two
            // lines give null for other parameter kinds, and every later use checks for that.
            DataRequestTypes requestType = (DataRequestTypes)param.DataRequestType;
            DataRequestParam dataParam = param as DataRequestParam;
            CustomListDataRequestParam customParam = param as CustomListDataRequestParam;
            // Only a custom-list request whose CustomSettingInfo really is a CustomListInfo gets
            // customInfo; every other request leaves it null and skips both custom steps below.
            CustomListInfo customInfo = (customParam != null) ? customParam.CustomSettingInfo as CustomListInfo : null;

            // 커스텀 리스트는 스토어 설정의 RequestType 을 요청 키로 사용한다.
            string key = (customInfo != null && !string.IsNullOrEmpty(customInfo.RequestType)) ? customInfo.RequestType : requestType.ToString();

            // Only the key is escaped; the domain goes in as read. Every later part starts with
            // "&", so the key is always the first query value.
            StringBuilder url = new StringBuilder(CommonResource.KTDomainName + "/mapping.action?key=" + Uri.EscapeDataString(key));
            // A null or empty page number adds no page parameter at all, rather than an empty
            // "page=".
            if (dataParam != null && !string.IsNullOrEmpty(dataParam.PageNumber))
            {
                AppendQuery(url, "page", dataParam.PageNumber);
            }

            IContentsStoreModel model = param.Model;
            // Wish-list add and delete send lists of uids gathered from the model instead of the
            // model's own identifying values; every other request type goes through AppendModel.
            if (requestType == DataRequestTypes.WishList_AddContents || requestType == DataRequestTypes.WishList_DeleteContents)
            {
                AppendWishItems(url, model);
            }
            else
            {
                AppendModel(url, requestType, model);
            }

            // 장르별 리스트는 요청의 카테고리 모델을, 모델이 없으면 현재 선택된 카테고리를 보낸다.
            DataRequestTypes keyType;
            // The parsed key is tested, not requestType, so a custom list whose RequestType names
            // a genre list also gets category ids. A key that is not a name of DataRequestTypes
            // fails TryParse and adds none.
            if (Enum.TryParse(key, out keyType) && IsGenreRequest(keyType))
            {
                // With no model the globally selected category is used. With a model that is not a
                // CurrentCategory this gives null, so only a SubCategory model can still supply
                // ids.
                CurrentCategory category = (model == null) ? CommonResource.CurrentCategory : model as CurrentCategory;
                SubCategory subCategory = model as SubCategory;
                // SubCategory wins over CurrentCategory, and its MainCategoryID is sent as
                // categoryId. When neither is found both values are null and AppendQuery adds no
                // category parameters.
                AppendQuery(url, "categoryId", (subCategory != null) ? subCategory.MainCategoryID : (category != null) ? category.CategoryID : null);
                AppendQuery(url, "subCategoryId", (subCategory != null) ? subCategory.SubCategoryID : (category != null) ? category.SubCategoryID : null);
            }

            if (customInfo != null && !string.IsNullOrEmpty(customInfo.Parameter))
            {
                // The custom parameter is added raw, without escaping, so it must already be in
                // query form. TrimStart keeps the separator single: "&sort=new" and "sort=new"
                // both become "&sort=new".
                url.Append("&" + customInfo.Parameter.TrimStart('&'));
            }

            if (dataParam != null && dataParam.TailModel != null)
            {
                // The tail model's text is appended unchanged, so it has to carry its own leading
                // "&" for the sort values to stay separate from the previous pair.
                url.Append(dataParam.TailModel.SerializeTailModel());
            }
            return url.ToString();
        }

        /// <summary>
        /// Genre lists below the genre main screen (filtered by the request's category model, or by
        /// CommonResource.CurrentCategory when the request carries no model).
        /// </summary>
        private bool IsGenreRequest(DataRequestTypes requestType)
        {
            // Only these five list types get category ids; the GenreMain* types are not listed and
            // are sent without them.
            switch (requestType)
            {
                case DataRequestTypes.GenrePromotionAlbumList:
                case DataRequestTypes.GenreNewAlbumList:
                case DataRequestTypes.GenreNewSongList:
                case DataRequestTypes.GenreHotAlbumList:
                case DataRequestTypes.GenreHotSongList:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// The model's identifying values: albumUid, artistUid, songUid, musicVideoUid, keyword
        /// (uidList for a streaming playlist), bbsSeq, faqSeq, the comment, or the UriParameter's pairs.
        /// </summary>
        private void AppendModel(StringBuilder url, DataRequestTypes requestType, IContentsStoreModel model)
        {
            // The tests run in order and only the first match appends anything. Because "is" also
            // matches derived types, a subclass goes through its base type's branch. A null model
            // matches no branch and adds nothing.
            if (model is Album)
            {
                Album album = model as Album;
                AppendQuery(url, "albumUid", album.AlbumUid);
                AppendQuery(url, "artistUid", album.ArtistUid);
            }
            else if (model is Song)
            {
                Song song = model as Song;
                AppendQuery(url, "songUid", song.SongUid);
                AppendQuery(url, "albumUid", song.AlbumUid);
                AppendQuery(url, "artistUid", song.ArtistUid);
                AppendQuery(url, "musicVideoUid", song.MusicVideoUid);
            }
            else if (model is MusicVideo)
            {
                MusicVideo musicVideo = model as MusicVideo;
                AppendQuery(url, "musicVideoUid", musicVideo.MusicVideoUid);
                AppendQuery(url, "songUid", musicVideo.SongUid);
                AppendQuery(url, "albumUid", musicVideo.AlbumUid);
                AppendQuery(url, "artistUid", musicVideo.ArtistUid);
            }
            else if (model is Artist)
            {
                AppendQuery(url, "artistUid", (model as Artist).ArtistUid);
            }
            else if (model is SingleStringModel)
            {
                // The same Content is sent under "uidList" only for a streaming playlist request;
                // every other request with a SingleStringModel sends it as "keyword".
                AppendQuery(url, requestType == DataRequestTypes.StreamingPlaylistSongsInfo ? "uidList" : "keyword", (model as SingleStringModel).Content);
            }
            else if (model is Bbs)
            {
                AppendQuery(url, "bbsSeq", (model as Bbs).BbsSeq);
            }
            else if (model is CommentList)
            {
                CommentList commentList = model as CommentList;
                // The commented content's uid is always sent under the name albumUid.
                AppendQuery(url, "albumUid", commentList.ContentUid);
                // Without MyValuationInfo only albumUid is sent; with it, the user's comment
                // sequence, point and review text are added, each dropped when empty.
                if (commentList.MyValuationInfo != null)
                {
                    AppendQuery(url, "cvSeq", commentList.MyValuationInfo.CvSeq);
                    AppendQuery(url, "point", commentList.MyValuationInfo.Point);
                    AppendQuery(url, "review", commentList.MyValuationInfo.UserReview);
                }
            }
            else if (requestType == DataRequestTypes.FaqDetail)
            {
                // This is chosen by request type and not by model type, and it is reached only
                // when none of the model types above matched.
                AppendFaqSeq(url, model);
            }
            else if (model is UriParameter && (model as UriParameter).Parameters != null)
            {
                // Each entry becomes one query pair with its key's string form as the name;
                // entries whose value is null or converts to an empty string are skipped by
                // AppendQuery.
                foreach (DictionaryEntry entry in (model as UriParameter).Parameters)
                {
                    AppendQuery(url, entry.Key.ToString(), entry.Value == null ? null : entry.Value.ToString());
                }
            }
        }

        /// <summary>
        /// faqSeq of a FaqDetail request. Kept apart: Faq has a WPF-typed member, and naming the
        /// type in AppendModel would load it for every request (Mono has no WPF).
        /// </summary>
        private void AppendFaqSeq(StringBuilder url, IContentsStoreModel model)
        {
            AppendQuery(url, "faqSeq", (model as Faq).FaqSeq);
        }

        /// <summary>
        /// The contents to add to or delete from the wish list: songUids, albumUids and
        /// musicVideoUids, each joined with '_'.
        /// </summary>
        private void AppendWishItems(StringBuilder url, IContentsStoreModel model)
        {
            List<string> songUids = new List<string>();
            List<string> albumUids = new List<string>();
            List<string> musicVideoUids = new List<string>();
            // All three lists are filled by one recursive walk. A list that stays empty joins to
            // "" and is then left out of the URL.
            CollectWishItems(model, songUids, albumUids, musicVideoUids);

            // The uids are joined in the order found; for example, songs "S1" and "S2" with album
            // "A1" give "&songUids=S1_S2&albumUids=A1" and no musicVideoUids. Duplicates are kept,
            // and a null uid joins as an empty part, as in "S1__S3".
            AppendQuery(url, "songUids", string.Join("_", songUids));
            AppendQuery(url, "albumUids", string.Join("_", albumUids));
            AppendQuery(url, "musicVideoUids", string.Join("_", musicVideoUids));
        }

        /// <summary>
        /// Walks the model recursively. The single-item types are tested first, then the known list
        /// wrappers, and only then any other enumerable. A string is excluded so it is not walked
        /// character by character. A null item, or a wrapper whose inner list is null, adds
        /// nothing.
        /// </summary>
        private void CollectWishItems(object item, List<string> songUids, List<string> albumUids, List<string> musicVideoUids)
        {
            if (item is Song)
            {
                songUids.Add((item as Song).SongUid);
            }
            else if (item is Album)
            {
                albumUids.Add((item as Album).AlbumUid);
            }
            else if (item is MusicVideo)
            {
                musicVideoUids.Add((item as MusicVideo).MusicVideoUid);
            }
            else if (item is SongList)
            {
                CollectWishItems((item as SongList).Songs, songUids, albumUids, musicVideoUids);
            }
            else if (item is AlbumList)
            {
                CollectWishItems((item as AlbumList).Albums, songUids, albumUids, musicVideoUids);
            }
            else if (item is MusicVideoList)
            {
                CollectWishItems((item as MusicVideoList).MusicVideos, songUids, albumUids, musicVideoUids);
            }
            else if (item is SelectedItemsIListModel)
            {
                CollectWishItems((item as SelectedItemsIListModel).Items, songUids, albumUids, musicVideoUids);
            }
            else if (item is IEnumerable && !(item is string))
            {
                // 전체 선택의 경우 항목 안에 리스트가 들어 있다.
                foreach (object child in (item as IEnumerable))
                {
                    // Each child goes back through the full test chain, so a list may hold single
                    // items, wrappers or further lists mixed together.
                    CollectWishItems(child, songUids, albumUids, musicVideoUids);
                }
            }
        }

        private void AppendQuery(StringBuilder url, string name, string value)
        {
            // Null or empty values are dropped entirely, so optional fields never produce a bare
            // "name=". Both name and value are escaped; for example keyword "a b&c" becomes
            // "&keyword=a%20b%26c".
            if (!string.IsNullOrEmpty(value))
            {
                url.Append("&" + Uri.EscapeDataString(name) + "=" + Uri.EscapeDataString(value));
            }
        }

        #endregion

        #region 데이터 처리 함수

        /// <summary>
        /// ParseWebData: the model each request type's callers expect. An Error answer becomes the
        /// Error model; a request type not listed gives null (StoreDataProviderBase reports it as an Error).
        /// </summary>
        /// <param name="param"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected override IContentsStoreModel ParseWebData(IDataRequestParam param, XDocument doc)
        {
            // The error check comes before the switch, so an error answer is returned as the error
            // model whatever the request type was.
            ModelError error = ParsingError(doc);
            if (error != null)
            {
                return error;
            }

            // Parsing follows the parameter's request type, not the key GetRequestUrl sent, so a
            // custom list's RequestType changes the URL but not the parser; custom lists are
            // handled by the CustomContentsList case.
            switch ((DataRequestTypes)param.DataRequestType)
            {
                // 공통
                case DataRequestTypes.StoreSetting:
                    return ParsingStoreSetting(doc);
                case DataRequestTypes.StoreStringResource:
                    return ParsingStringResource(doc);
                case DataRequestTypes.CPStringResource:
                    return ParsingCPStringResource(doc);
                case DataRequestTypes.Disclaimer:
                    return ParsingSingleStringModel(doc);
                case DataRequestTypes.GoodsAgreement:
                    return ParsingGoodsAgreement(doc);
                case DataRequestTypes.CountryList:
                    return ParsingContinentList(doc);
                case DataRequestTypes.CustomContentsList:
                    return ParsingCustomContentsList(param, doc);
                case DataRequestTypes.SessionAvailable:
                    return ParsingSessionAvailable(doc);
                case DataRequestTypes.ServiceAvailabilityNotice:
                    return ParsingServiceAvailabilityNotice(doc);
                case DataRequestTypes.SeviceMobileServiceNotice:
                    return ParsingNoticeQuavilorMobilService(doc);
                case DataRequestTypes.StoreAlbumCategoryList:
                    return ParsingCategoryList(doc);

                // 위시리스트
                case DataRequestTypes.WishList_SongList:
                case DataRequestTypes.WishListControl_SongList:
                    return ParsingWishItemAsSong(doc);
                case DataRequestTypes.WishList_MusicVideoList:
                case DataRequestTypes.WishListControl_MusicVideoList:
                    return ParsingWishItemAsMusicVideo(doc);
                case DataRequestTypes.WishHeader:
                    return ParsingWishHeader(doc);

                // 결과 (root/{요청 키}/{Result, Message})
                case DataRequestTypes.WishList_AddContents:
                case DataRequestTypes.WishList_DeleteContents:
                case DataRequestTypes.AlbumInsertComment:
                case DataRequestTypes.AlbumUpdateComment:
                case DataRequestTypes.AlbumDeleteComment:
                    return ParsingResult(doc, param.DataRequestType.ToString());

                // 앨범 리스트
                case DataRequestTypes.MainPromotionAlbumList:
                case DataRequestTypes.MainTopChartAlbumListLight:
                case DataRequestTypes.MainTopChartAlbumList:
                case DataRequestTypes.MainNewAlbumListLight:
                case DataRequestTypes.MainNewAlbumList:
                case DataRequestTypes.MainHotAlbumListLight:
                case DataRequestTypes.MainHotAlbumList:
                case DataRequestTypes.GenreMainPromotionAlbumList:
                case DataRequestTypes.GenreMainNewAlbumList:
                case DataRequestTypes.GenreMainHotAlbumList:
                case DataRequestTypes.GenrePromotionAlbumList:
                case DataRequestTypes.GenreNewAlbumList:
                case DataRequestTypes.GenreHotAlbumList:
                case DataRequestTypes.AlbumD_AnotherAlbumList:
                case DataRequestTypes.AlbumD_RecommendAlbumList:
                case DataRequestTypes.SearchResultAlbumLight:
                case DataRequestTypes.SearchResultAlbum:
                case DataRequestTypes.PromotionD_AlbumInfo:
                    return ParsingAlbumList(doc);

                // 곡 리스트
                case DataRequestTypes.MainTopChartSongListLight:
                case DataRequestTypes.MainTopChartSongList:
                case DataRequestTypes.MainNewSongList:
                case DataRequestTypes.MainHotSongList:
                case DataRequestTypes.GenreMainNewSongList:
                case DataRequestTypes.GenreMainHotSongList:
                case DataRequestTypes.GenreNewSongList:
                case DataRequestTypes.GenreHotSongList:
                case DataRequestTypes.AlbumDetailIncludeSongList:
                case DataRequestTypes.ArtistDetailTopChartSongList:
                case DataRequestTypes.SearchResultSongLight:
                case DataRequestTypes.SearchResultSong:
                case DataRequestTypes.PromotionD_SongList:
                case DataRequestTypes.StreamingPlaylistSongsInfo:
                    return ParsingSongList(doc);

                // 뮤직비디오 리스트
                case DataRequestTypes.AlbumD_MusicVideoList:
                case DataRequestTypes.VideoPromotionVideoList:
                case DataRequestTypes.VideoMainNewVideoListLight:
                case DataRequestTypes.VideoMainNewVideoList:
                case DataRequestTypes.VideoMainHotVideoListLight:
                case DataRequestTypes.VideoMainHotVideoList:
                case DataRequestTypes.VideoD_AnotherVideoList:
                case DataRequestTypes.SearchResultMusicVideoLight:
                case DataRequestTypes.SearchResultMusicVideo:
                    return ParsingMusicVideoList(doc);

                // 상세
                case DataRequestTypes.AlbumDetailInfo:
                case DataRequestTypes.PromotionD_EventInfo:
                    // An album detail and a promotion event answer are both read into a single
                    // album model.
                    return GetAlbum(doc);
                case DataRequestTypes.AlbumDetailReview:
                    return GetAlbumReview(doc);
                case DataRequestTypes.AlbumCommentList:
                    return ParsingCommentList(doc);
                case DataRequestTypes.ArtistDetailInfo:
                    return GetArtist(doc);
                case DataRequestTypes.VideoDetailInfo:
                    return GetMusicVideo(doc);

                // 검색
                case DataRequestTypes.SearchResultArtistLight:
                case DataRequestTypes.SearchResultArtist:
                    return ParsingArtistList(doc);

                // 공지사항, FAQ
                case DataRequestTypes.NoticeList:
                    return ParsingBbsList(doc);
                case DataRequestTypes.NoticeDetail:
                    return GetBbs(doc);
                case DataRequestTypes.FaqList:
                    return ParsingFaqList(doc);
                case DataRequestTypes.FaqDetail:
                    return GetFaq(doc);

                default:
                    // An unlisted type is logged with its value, and null is returned instead of
                    // throwing.
                    MusicStoreManager.Instance.Plugin.PluginHost.EvvinorLogger.Log("[ParseWebData] no parser for " + param.DataRequestType);
                    return null;
            }
        }

        /// <summary>
        /// ParsingCustomContentsList: an album or a music video list, as the custom list's ContentsType says.
        /// </summary>
        /// <param name="param"></param>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual IContentsStoreModel ParsingCustomContentsList(IDataRequestParam param, XDocument doc)
        {
            CustomListDataRequestParam customParam = param as CustomListDataRequestParam;
            CustomListInfo customInfo = (customParam != null) ? customParam.CustomSettingInfo as CustomListInfo : null;
            // Only a ContentsType of "video", in any letter case, gives a music video list. A
            // missing custom setting or a null ContentsType falls through to the album list,
            // because Equals with null returns false.
            if (customInfo != null && "video".Equals(customInfo.ContentsType, StringComparison.OrdinalIgnoreCase))
            {
                return ParsingMusicVideoList(doc);
            }
            return ParsingAlbumList(doc);
        }

        /// <summary>
        /// ParsingCPStringResource: root/CPStringResource/CpName.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual SingleStringModel ParsingCPStringResource(XDocument doc)
        {
            // A missing CpName element casts to null and becomes an empty string, so Content is
            // never null; the text found is trimmed.
            return new SingleStringModel(string.Empty)
            {
                Content = ((string)doc.Root.Element("CPStringResource").Element("CpName") ?? string.Empty).Trim()
            };
        }

        /// <summary>
        /// ParsingServiceAvailabilityNotice: root/ServiceAvailabilityNotice/{NoticeTitle, NoticeContent, NoticeStartDate, NoticeEndDate}.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual ServiceAvailabilityNotice ParsingServiceAvailabilityNotice(XDocument doc)
        {
            XElement element = doc.Root.Element("ServiceAvailabilityNotice");
            // The two dates stay as trimmed strings and are not parsed here; any missing child
            // element gives an empty string.
            return new ServiceAvailabilityNotice()
            {
                NoticeTitle = ((string)element.Element("NoticeTitle") ?? string.Empty).Trim(),
                NoticeContent = ((string)element.Element("NoticeContent") ?? string.Empty).Trim(),
                NoticeStartDate = ((string)element.Element("NoticeStartDate") ?? string.Empty).Trim(),
                NoticeEndDate = ((string)element.Element("NoticeEndDate") ?? string.Empty).Trim()
            };
        }

        /// <summary>
        /// ParsingNoticeQuavilorMobilService: root/MobileServiceNotice/{State, NoticeEndDate}.
        /// </summary>
        /// <param name="doc"></param>
        /// <returns></returns>
        protected virtual NoticeQuavilorMobilService ParsingNoticeQuavilorMobilService(XDocument doc)
        {
            XElement element = doc.Root.Element("MobileServiceNotice");
            // State and the end date are kept as trimmed strings, with an empty string for a
            // missing element.
            return new NoticeQuavilorMobilService()
            {
                State = ((string)element.Element("State") ?? string.Empty).Trim(),
                NoticeEndDateString = ((string)element.Element("NoticeEndDate") ?? string.Empty).Trim()
            };
        }

        #endregion
    }
}
