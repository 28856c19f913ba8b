/*
 * Tests that send requests for store data and check the typed models that come back, either
 * directly through the shared StoreFixture or by building the screens' view models and polling
 * with Until until their background loads set a property. Tests in the "store" collection share
 * one fixture, so it carries state between them: the server's ServiceUnavailable flag and its
 * running state, the sign-in held by MusicStoreManager.Instance, and
 * CommonResource.CurrentCategory. Every test that changes one of these puts it back in a finally
 * block. Screen tests call LoadSetting first, and small subclasses of the view models override
 * OnModelLoaded to record the answers they get or to drop them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Runtime.CompilerServices;
using System.Threading;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.MusicStore.ViewModels;
using Evvinor.Plugin.StoreLib.Arguments;
using Evvinor.Plugin.StoreLib.Models;
using Evvinor.Plugin.StoreLib.Navigation;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.Plugin.StoreLib.WebData;
using Xunit;

namespace MusicStore.Tests
{
    /// <summary>
    /// The data path: each request as the screens send it, through MusicStoreManager.RequestData, the
    /// plug-in's data provider and the store stand-in; expected values come from Catalogue.xml.
    /// </summary>
    [Collection("store")]
    public class DataPathTests
    {
        /// <summary>
        /// Shared by every test in the "store" collection. xUnit runs the tests of one collection
        /// one after another, so a test that changes server or sign-in state cannot overlap another
        /// test.
        /// </summary>
        private readonly StoreFixture _store;

        public DataPathTests(StoreFixture store)
        {
            _store = store;
        }

        [Fact]
        public void BootstrapLoadsSettingTextsCategoriesAndAgreements()
        {
            // Assert.IsType both checks and casts the plain object Request returns, so an Error
            // answer fails here instead of causing a cast exception later.
            StoreSetting setting = Assert.IsType<StoreSetting>(_store.Request(DataRequestTypes.StoreSetting));
            Assert.Equal("IXTADOR", setting.CpCode);
            // The sort options come in this order. The album paging test sends "title", the third
            // of them, as its tail parameter.
            Assert.Equal(new[] { "new", "hot", "title" }, setting.AlbumSortSetting.TailParams.Select(t => t.Value));
            Assert.True(setting.UseNotice);
            Assert.False(setting.UseEvent);   // the event page follows its own flag, not the notice's

            StringResource texts = Assert.IsType<StringResource>(_store.Request(DataRequestTypes.StoreStringResource));
            Assert.Equal("Notices", texts.MS_RES0038);
            Assert.Equal("Music store label 1", texts.MS_RES0001);

            // The CP name comes back wrapped in a SingleStringModel rather than as a bare string.
            Assert.Equal("Evvinor Music Store", Assert.IsType<SingleStringModel>(_store.Request(DataRequestTypes.CPStringResource)).Content);

            CategoryList categories = Assert.IsType<CategoryList>(_store.Request(DataRequestTypes.StoreAlbumCategoryList));
            Assert.Equal(new[] { "kpop", "pop", "jazz" }, categories.Categories.Select(c => c.CategoryID));
            Assert.Equal(new[] { "ballad", "dance" }, categories.Categories.First().SubCategories.Select(s => s.SubCategoryID));
            // Only the end of the image URL is checked, so the assertion does not depend on the
            // URL's host part.
            Assert.EndsWith("/images/category/music.png", categories.MusicMainCategoryImage);

            AgreementList agreements = Assert.IsType<AgreementList>(_store.Request(DataRequestTypes.GoodsAgreement));
            Assert.Equal(new[] { "purchase", "privacy" }, agreements.Agreements.Select(a => a.AgreementType));
        }

        [Fact]
        public void AlbumListPagesInTheChosenSortOrder()
        {
            // Matches the "title" sort option the setting lists. It goes as the fourth argument,
            // after a null model and the page number.
            TailParam byTitle = new TailParam { Name = "Title", Param = "sort", Value = "title" };
            AlbumList page1 = Assert.IsType<AlbumList>(_store.Request(DataRequestTypes.MainNewAlbumList, null, "1", byTitle));
            AlbumList page2 = Assert.IsType<AlbumList>(_store.Request(DataRequestTypes.MainNewAlbumList, null, "2", byTitle));

            // TotalCount is a string. The 12 albums split into 10 on page 1 and the remaining 2 on
            // page 2.
            Assert.Equal("12", page2.TotalCount);
            Assert.Equal(10, page1.Albums.Count);
            Assert.Equal(new[] { "Standards, Vol. 1", "Static Hearts" }, page2.Albums.Select(a => a.AlbumTitle));
            List<string> titles = page1.Albums.Concat(page2.Albums).Select(a => a.AlbumTitle).ToList();
            // The joined titles must already be in case-insensitive order, so the sort holds
            // across the page break. The distinct count of 12 shows that no album is repeated or
            // skipped between the pages.
            Assert.Equal(titles.OrderBy(t => t, StringComparer.OrdinalIgnoreCase), titles);
            Assert.Equal(12, titles.Distinct().Count());

            // without a sort the list is newest first
            AlbumList newest = Assert.IsType<AlbumList>(_store.Request(DataRequestTypes.MainNewAlbumList, null, "1"));
            // The same request with no tail parameter falls back to newest first.
            Assert.Equal("Pulse", newest.Albums[0].AlbumTitle);
        }

        [Fact]
        public void AlbumDetailWithItsSongsAndComments()
        {
            // Only the two uids are set. The detail, review and song-list requests all reuse this
            // one model.
            Album nightDrive = new Album { AlbumUid = "2004", ArtistUid = "1002" };
            Album detail = Assert.IsType<Album>(_store.Request(DataRequestTypes.AlbumDetailInfo, nightDrive));
            Assert.Equal("Night Drive", detail.AlbumTitle);
            Assert.Equal("Neon Tide", detail.ArtistName);
            Assert.StartsWith("Neon Tide slow the tempo", Assert.IsType<Album>(_store.Request(DataRequestTypes.AlbumDetailReview, nightDrive)).AlbumReview);

            SongList songs = Assert.IsType<SongList>(_store.Request(DataRequestTypes.AlbumDetailIncludeSongList, nightDrive));
            Assert.Equal(new[] { "Night Drive", "Tunnel Vision", "Exit 9" }, songs.Songs.Select(s => s.SongTitle));
            // Only the first track has a music video.
            Assert.Equal(new[] { true, false, false }, songs.Songs.Select(s => s.IsExistMusicVideo));

            // Adding a comment needs a signed-in user. SignOut runs in finally so the following
            // tests start signed out even when an assertion here fails.
            Assert.True(SignIn());
            try
            {
                // The content uid says which album gets the comment, and MyValuationInfo carries
                // the rating and text.
                CommentList mine = new CommentList { ContentUid = "2004", MyValuationInfo = new ValuationInfo { Point = "4", UserReview = "Made for late drives" } };
                // A ResultCode of "1" is what these tests treat as a successful write.
                Assert.Equal("1", Assert.IsType<Result>(_store.Request(DataRequestTypes.AlbumInsertComment, mine)).ResultCode);

                // The listing reports the signed-in user's own comment separately in
                // MyValuationInfo, as well as in the full valuation list.
                CommentList comments = Assert.IsType<CommentList>(_store.Request(DataRequestTypes.AlbumCommentList, nightDrive, "1"));
                Assert.Equal("1", comments.TotalCount);
                Assert.Equal("Made for late drives", comments.MyValuationInfo.UserReview);
                Assert.Equal(new[] { "tester" }, comments.ContentsValuationList.ValuationInfos.Select(v => v.UserId));

                // The delete request needs the CvSeq the store gave the comment, and only the
                // listing returns it, so it is copied into the model first.
                mine.MyValuationInfo.CvSeq = comments.MyValuationInfo.CvSeq;
                Assert.Equal("1", Assert.IsType<Result>(_store.Request(DataRequestTypes.AlbumDeleteComment, mine)).ResultCode);
                // After the delete the count is back to "0", so the test leaves no comment behind.
                // The count of "1" above also depends on no comment being left over from
                // elsewhere.
                Assert.Equal("0", Assert.IsType<CommentList>(_store.Request(DataRequestTypes.AlbumCommentList, nightDrive, "1")).TotalCount);
            }
            finally
            {
                SignOut();
            }
        }

        [Fact]
        public void ArtistDetailAndVideoListAndDetail()
        {
            Artist artist = Assert.IsType<Artist>(_store.Request(DataRequestTypes.ArtistDetailInfo, new Artist { ArtistUid = "1003" }));
            Assert.Equal("Paper Lanterns", artist.ArtistName);
            Assert.Equal("Rock band", artist.Occupation);

            MusicVideoList videos = Assert.IsType<MusicVideoList>(_store.Request(DataRequestTypes.VideoMainNewVideoList, null, "1"));
            // The store's newest-first order, which is not the order of the uids.
            Assert.Equal(new[] { "4004", "4001", "4003", "4002", "4005" }, videos.MusicVideos.Select(v => v.MusicVideoUid));

            MusicVideo video = Assert.IsType<MusicVideo>(_store.Request(DataRequestTypes.VideoDetailInfo, new MusicVideo { MusicVideoUid = "4003" }));
            Assert.Equal("Static Hearts (Official Video)", video.MusicVideoTitle);
            Assert.Equal("Paper Lanterns", video.ArtistName);
            // The grade is mapped onto the MusicVideoGrade enum, not kept as raw text.
            Assert.Equal(MusicVideoGrade.Nineteen, video.MusicVideoViewGrade);
            Assert.False(video.DownloadPossible);
        }

        [Fact]
        public void SearchFindsTheKeywordInTitlesAndNames()
        {
            // The keyword goes in a SingleStringModel. "signal" matches both titles that contain
            // the word.
            SongList songs = Assert.IsType<SongList>(_store.Request(DataRequestTypes.SearchResultSong, new SingleStringModel("signal"), "1"));
            Assert.Equal(new[] { "Signal", "Signal Lost" }, songs.Songs.Select(s => s.SongTitle));

            // "NEON" in capitals still matches Neon Tide's albums, Night Drive among them, so
            // matching ignores case and also looks at artist names.
            AlbumList albums = Assert.IsType<AlbumList>(_store.Request(DataRequestTypes.SearchResultAlbumLight, new SingleStringModel("NEON")));
            Assert.Equal(new[] { "Night Drive", "Afterglow", "Pulse" }, albums.Albums.Select(a => a.AlbumTitle));

            ArtistList artists = Assert.IsType<ArtistList>(_store.Request(DataRequestTypes.SearchResultArtist, new SingleStringModel("lantern"), "1"));
            Assert.Equal(new[] { "1003" }, artists.Artists.Select(a => a.ArtistUid));
        }

        [Fact]
        public void NoticesPageAndDetail()
        {
            // With 12 notices and 10 to a page, page 2 holds only seqs 2 and 1, which shows the
            // list runs from the highest seq down.
            BbsList page2 = Assert.IsType<BbsList>(_store.Request(DataRequestTypes.NoticeList, null, "2"));
            Assert.Equal("12", page2.TotalCount);
            Assert.Equal(new[] { "2", "1" }, page2.Bbss.Select(b => b.BbsSeq));

            Bbs notice = Assert.IsType<Bbs>(_store.Request(DataRequestTypes.NoticeDetail, new Bbs { BbsSeq = "4" }));
            Assert.Equal("Service check on 20 February", notice.BbsTitle);
        }

        /// <summary>
        /// FaqListVM's search (tab and query). FaqList.Faqs makes Faq models, which have a Visibility field: under
        /// Mono (no WPF) they cannot be made, so there the titles are read from the store's answer to the URL the
        /// provider builds.
        /// </summary>
        [Fact]
        public void FaqSearchWithinATab()
        {
            // The FAQ tab ("download") and the search text ("folder") travel as URI parameters in
            // a Hashtable.
            UriParameter search = new UriParameter { Parameters = new Hashtable { { "category", "download" }, { "query", "folder" } } };
            // The param is built explicitly so the same object can also be handed to UrlOf below.
            DataRequestParam param = new DataRequestParam(DataRequestTypes.FaqList, search, "1");

            FaqList faqs = Assert.IsType<FaqList>(_store.Request(param));
            Assert.Equal("1", faqs.TotalCount);
            // The type Mono.Runtime exists only when running under Mono, so this picks the branch
            // that never builds Faq models.
            if (Type.GetType("Mono.Runtime") != null)
            {
                // A fresh WebClient fetches the raw XML the store serves at the URL the provider
                // builds, and the title is checked as text.
                Assert.Contains("<FaqTitle>Where are my downloaded songs?</FaqTitle>", new WebClient().DownloadString(new UrlOf().Url(param)));
            }
            else
            {
                AssertFaqTitles(faqs, "Where are my downloaded songs?");
            }
        }

        [Fact]
        public void WishListAddListAndDeleteWhenSignedIn()
        {
            // Songs go to the wish list wrapped in a SongList. The video is added as a bare
            // MusicVideo but deleted inside a MusicVideoList.
            SongList song = new SongList { Songs = new List<Song> { new Song { SongUid = "30021" } } };
            MusicVideo video = new MusicVideo { MusicVideoUid = "4002" };
            Assert.True(SignIn());
            try
            {
                Assert.Equal("1", Assert.IsType<Result>(_store.Request(DataRequestTypes.WishList_AddContents, song)).ResultCode);
                Assert.Equal("1", Assert.IsType<Result>(_store.Request(DataRequestTypes.WishList_AddContents, video)).ResultCode);

                // Cherry Road is the title of song 30021 in the catalogue.
                Assert.Contains("Cherry Road", WishSongs().Select(s => s.SongTitle));
                Assert.Contains("4002", WishVideos().Select(v => v.MusicVideoUid));
                WishHeader header = Assert.IsType<WishHeader>(_store.Request(DataRequestTypes.WishHeader));
                // WishSongs sends a new request each time it is called, so the header count is
                // compared with the list as it stands after the adds.
                Assert.Equal(WishSongs().Count.ToString(), header.SongTotalCount);

                // The delete results are not checked. The DoesNotContain assertions below confirm
                // the removals instead.
                _store.Request(DataRequestTypes.WishList_DeleteContents, song);
                _store.Request(DataRequestTypes.WishList_DeleteContents, new MusicVideoList { MusicVideos = new List<MusicVideo> { video } });
                Assert.DoesNotContain("30021", WishSongs().Select(s => s.SongUid));
                Assert.DoesNotContain("4002", WishVideos().Select(v => v.MusicVideoUid));
            }
            finally
            {
                SignOut();
            }
            // Runs after SignOut: with no user signed in, the wish list answers with an Error
            // carrying 401.
            Assert.Equal(HttpStatusCode.Unauthorized, Assert.IsType<Error>(_store.Request(DataRequestTypes.WishList_SongList)).StatusCode);
        }

        [Fact]
        public void UnknownUidServiceCheckAndStoppedServerComeBackAsError()
        {
            // An unknown uid comes back as an Error model with 404, not as an exception.
            Error unknown = Assert.IsType<Error>(_store.Request(DataRequestTypes.AlbumDetailInfo, new Album { AlbumUid = "9999" }));
            Assert.Equal(HttpStatusCode.NotFound, unknown.StatusCode);

            // Makes the fixture's server answer every request with 503. The finally block clears
            // the flag so the other tests see a working store.
            _store.Server.ServiceUnavailable = true;
            try
            {
                Assert.Equal(HttpStatusCode.ServiceUnavailable, Assert.IsType<Error>(_store.Request(DataRequestTypes.MainNewAlbumList, null, "1")).StatusCode);
                // The availability notice still comes back as its own model while the store is
                // marked unavailable.
                Assert.IsType<ServiceAvailabilityNotice>(_store.Request(DataRequestTypes.ServiceAvailabilityNotice));
            }
            finally
            {
                _store.Server.ServiceUnavailable = false;
            }

            // Disposing the server stops it. The request below then gets no HTTP response at all,
            // and the Error carries status 0.
            _store.Server.Dispose();
            try
            {
                Error stopped = Assert.IsType<Error>(_store.Request(DataRequestTypes.MainNewAlbumList, null, "1"));
                Assert.Equal((HttpStatusCode)0, stopped.StatusCode);
            }
            finally
            {
                // The server restarts on its old port, so the URLs the provider builds reach it
                // again.
                _store.Server.Start(_store.Server.Port);
            }
        }

        #region paging on the view models' paths

        /// <summary>
        /// Page 2 onward asks for the list of the item the screen shows (the artist's songs, the video's
        /// artist's other videos, the track list's model), as page 1 did.
        /// </summary>
        [Fact]
        public void PagingKeepsTheScreensItem()
        {
            // The screens' constructors start loading at once, and they read the store setting
            // that this call loads.
            LoadSetting();
            ArtistDetailVM artist = new ArtistDetailVM(new NavigationParam(MusicStoreViewTypes.ArtistDetailView, new Artist { ArtistUid = "1002", ArtistName = "Neon Tide" }));
            // Waits for the constructor's first load, then clears the list so that the next wait
            // can only end on the paged answer.
            Until(() => artist.ArtistDetailTopChartSongList != null);
            artist.ArtistDetailTopChartSongList = null;
            artist.OnListPagingChanged("1");
            // A failed load also ends the wait, so a failure shows up quickly in the next
            // assertion instead of as a timeout.
            Until(() => artist.ArtistDetailTopChartSongList != null || artist.IsFailToLoadView);
            Assert.False(artist.IsFailToLoadView);
            // Artist 1002 has 7 songs, and each song on the page carries that artist's uid.
            Assert.Equal("7", artist.ArtistDetailTopChartSongList.TotalCount);
            Assert.All(artist.ArtistDetailTopChartSongList.Songs, s => Assert.Equal("1002", s.ArtistUid));

            VideoDetailVM video = new VideoDetailVM(new NavigationParam(MusicStoreViewTypes.VideoDetailView, new MusicVideo { MusicVideoUid = "4001", ArtistName = "Neon Tide" }));
            Until(() => video.VideoDetailAnotherVideoList != null);
            video.VideoDetailAnotherVideoList = null;
            // This screen pages through its command rather than by calling OnListPagingChanged
            // directly.
            video.ListPagingChangedCommand.Execute("2");
            Until(() => video.VideoDetailAnotherVideoList != null || video.IsFailToLoadView);
            Assert.False(video.IsFailToLoadView);
            Assert.Equal("1", video.VideoDetailAnotherVideoList.TotalCount);   // 4002, the artist's other video

            Album model = new Album { AlbumUid = "2004" };
            RecordingTrackListVM tracks = new RecordingTrackListVM(new NavigationParam(MusicStoreViewTypes.TrackListView, model));
            // There is no wait before paging. Two recorded answers mean the constructor's load
            // plus the page-2 request.
            tracks.OnListPagingChanged("2");
            Until(() => tracks.Sent.Count == 2);
            // Assert.Same checks that both requests carried the very model the screen was built
            // with, not a copy.
            Assert.All(tracks.Sent, sent => Assert.Same(model, sent));
        }

        /// <summary>
        /// A sub-genre screen's "more" (new albums) lists the sub-genre the screen shows, though the shared
        /// category no longer names it (the breadcrumb clears the shared sub-category once the screen is made).
        /// The "more" screen (AlbumThumbnailVM) has WPF-typed members and can't be made under Mono: the request
        /// it sends for the model the genre screen hands it goes out here.
        /// </summary>
        [Fact]
        public void SubGenreMoreListsItsSubGenre()
        {
            LoadSetting();
            // CurrentCategory is static and shared between tests, so its four fields are saved
            // here and restored in finally.
            CurrentCategory shared = CommonResource.CurrentCategory;
            string[] old = { shared.CategoryID, shared.CategoryName, shared.SubCategoryID, shared.SubCategoryName };
            try
            {
                // the category tree's choice: Pop / Rock
                shared.CategoryID = "pop";
                shared.CategoryName = "Pop";
                shared.SubCategoryID = "rock";
                shared.SubCategoryName = "Rock";
                SubMainVM genre = new SubMainVM(new NavigationParam(MusicStoreViewTypes.GenreMainView, new SubCategory { MainCategoryID = "pop", SubCategoryID = "rock" }));
                // Cleared only after the screen exists, as the breadcrumb does. The chained
                // assignment empties both fields.
                shared.SubCategoryID = shared.SubCategoryName = string.Empty;

                // The model the genre screen would hand to its "more" screen. Sending it directly
                // checks that it still names the rock sub-genre.
                IContentsStoreModel handedToMore = genre.MusicMainPromotionTemplateVM.NewThumbnailListControlVM.Model;
                AlbumList more = Assert.IsType<AlbumList>(_store.Request(DataRequestTypes.GenreNewAlbumList, handedToMore, "1"));
                Assert.Equal(new[] { "Static Hearts", "Northern Lights" }, more.Albums.Select(a => a.AlbumTitle));
            }
            finally
            {
                shared.CategoryID = old[0];
                shared.CategoryName = old[1];
                shared.SubCategoryID = old[2];
                shared.SubCategoryName = old[3];
            }
        }

        /// <summary>
        /// Paging the comments turns no song list spinner.
        /// </summary>
        [Fact]
        public void CommentPagingLeavesTheSongListSpinnerAlone()
        {
            LoadSetting();
            AlbumDetailVM album = new AlbumDetailVM(new NavigationParam(MusicStoreViewTypes.AlbumDetailView, new Album { AlbumUid = "2001", AlbumTitle = "Quiet Rooms" }));
            // Waits for all three first loads and for the song-list spinner to go off, so the
            // check after paging starts from a settled screen.
            Until(() => album.AlbumInfo != null && album.AlbumSongList != null && album.AlbumCommentList != null && !album.IsIncludeSongListLoading);
            album.AlbumCommentList = null;
            album.OnListPagingChanged("1");
            // Checked straight after paging, before the comments answer can arrive.
            Assert.False(album.IsIncludeSongListLoading);
            Until(() => album.AlbumCommentList != null);
            // The paged comments belong to album 2001, the one the screen shows.
            Assert.Equal("2001", album.AlbumCommentList.ContentUid);
        }

        #endregion

        #region commands before the screen's answers

        /// <summary>
        /// Play (list, album) with nothing selected and share before the screen has its item do nothing. (Play video
        /// runs on WPF and can't run here.)
        /// </summary>
        [Fact]
        public void PlayWithNothingSelectedAndShareBeforeTheItemLoadsDoNothing()
        {
            LoadSetting();
            // The Unanswered subclasses drop every answer, so each screen runs its commands
            // without ever receiving its item.
            AlbumDetailVM album = new UnansweredAlbumDetailVM(new NavigationParam(MusicStoreViewTypes.AlbumDetailView, new Album { AlbumUid = "2001", AlbumTitle = "Quiet Rooms" }));
            ArtistDetailVM artist = new UnansweredArtistDetailVM(new NavigationParam(MusicStoreViewTypes.ArtistDetailView, new Artist { ArtistUid = "1002", ArtistName = "Neon Tide" }));
            VideoDetailVM video = new UnansweredVideoDetailVM(new NavigationParam(MusicStoreViewTypes.VideoDetailView, new MusicVideo { MusicVideoUid = "4001", ArtistName = "Neon Tide" }));
            WishListVM wishList = new UnansweredWishListVM(new NavigationParam(MusicStoreViewTypes.WishListView, new SingleStringModel(WishListType.SongType.ToString())));
            foreach (MusicStorePlayVMBase screen in new MusicStorePlayVMBase[] { album, artist, video, wishList })
            {
                // An empty selection, not a null one.
                screen.SelectedItems = new List<object>();
                screen.PlayBackCommand.Execute(null);
                screen.PlaySongsInAlbumCommand.Execute(null);
                screen.PostMsgToFacebookCommand.Execute(null);
            }
            // The player's Source stays null, so none of the commands started playback.
            Assert.Null(_store.Host.Player.Source);
        }

        /// <summary>
        /// The video popup opened for a song whose video detail doesn't come (the store is down) shows no video.
        /// </summary>
        [Fact]
        public void VideoPopupWhoseDetailFailsShowsNoVideo()
        {
            // With the store down, the popup's video-detail request fails and a
            // service-availability notice request is answered as well.
            _store.Server.ServiceUnavailable = true;
            try
            {
                AnswerWatchVideoPopupVM popup = new AnswerWatchVideoPopupVM(new PopupParam(MusicStorePopupTypes.Video, new Song { SongUid = "30011", MusicVideoUid = "4001" }));
                // Reads Answered under the same lock that OnModelLoaded uses when it adds to it.
                Until(() => { lock (popup.Answered) return popup.Answered.Contains(DataRequestTypes.VideoDetailInfo) && popup.Answered.Contains(DataRequestTypes.ServiceAvailabilityNotice); });
                // Handling those answers threw nothing, and the popup has no stream to play.
                Assert.Null(popup.Thrown);
                Assert.Null(popup.StreamingUri);
            }
            finally
            {
                _store.Server.ServiceUnavailable = false;
            }
        }

        #endregion

        #region helpers

        /// <summary>The video popup, noting each answer it handled and what handling one threw.</summary>
        private class AnswerWatchVideoPopupVM : VideoPopupVM
        {
            /// <summary>
            /// A request type is added for each answer handled. Both writes and reads take the
            /// list's lock.
            /// </summary>
            public readonly List<DataRequestTypes> Answered = new List<DataRequestTypes>();
            public Exception Thrown;

            public AnswerWatchVideoPopupVM(IPopupParam param) : base("video", true, false, true, param) { }

            /// <summary>
            /// Any exception from the base handler is caught and recorded, and the request type is
            /// still added afterwards, so the test's wait ends whether or not handling failed.
            /// </summary>
            public override void OnModelLoaded(ModelLoadedEventArgs args)
            {
                try
                {
                    base.OnModelLoaded(args);
                }
                catch (Exception e)
                {
                    Thrown = e;
                }
                lock (Answered)
                {
                    // Converts the request param's type value to the DataRequestTypes enum.
                    Answered.Add((DataRequestTypes)args.DataRequestParam.DataRequestType);
                }
            }
        }

        private class UnansweredAlbumDetailVM : AlbumDetailVM
        {
            public UnansweredAlbumDetailVM(INavigationParam param) : base(param) { }

            /// <summary>
            /// The empty override discards every answer, so the screen's data properties keep their
            /// start values.
            /// </summary>
            public override void OnModelLoaded(ModelLoadedEventArgs args) { }
        }

        private class UnansweredArtistDetailVM : ArtistDetailVM
        {
            public UnansweredArtistDetailVM(INavigationParam param) : base(param) { }

            public override void OnModelLoaded(ModelLoadedEventArgs args) { }
        }

        private class UnansweredVideoDetailVM : VideoDetailVM
        {
            public UnansweredVideoDetailVM(INavigationParam param) : base(param) { }

            public override void OnModelLoaded(ModelLoadedEventArgs args) { }
        }

        private class UnansweredWishListVM : WishListVM
        {
            public UnansweredWishListVM(INavigationParam param) : base(param) { }

            public override void OnModelLoaded(ModelLoadedEventArgs args) { }
        }

        private class RecordingTrackListVM : TrackListVM
        {
            /// <summary>
            /// Holds the model that each handled answer's request carried, in the order the answers
            /// were handled.
            /// </summary>
            public readonly List<IContentsStoreModel> Sent = new List<IContentsStoreModel>();

            public RecordingTrackListVM(INavigationParam param)
                : base(param)
            {
            }

            public override void OnModelLoaded(ModelLoadedEventArgs args)
            {
                // The base handling runs first, so the screen behaves as usual before its model is
                // recorded.
                base.OnModelLoaded(args);
                lock (Sent)
                {
                    Sent.Add(args.DataRequestParam.Model);
                }
            }
        }

        /// <summary>
        /// A provider subclass whose only job is to let the test call GetRequestUrl.
        /// </summary>
        private class UrlOf : MusicStoreDataProvider
        {
            public string Url(IDataRequestParam param)
            {
                return GetRequestUrl(param);
            }
        }

        /// <summary>Kept apart: a method that names Faq does not compile under Mono.</summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void AssertFaqTitles(FaqList faqs, params string[] titles)
        {
            // Reached only off Mono. The NoInlining attribute keeps this body, which names Faq,
            // from being compiled into its caller.
            Assert.Equal(titles, faqs.Faqs.Select(f => f.FaqTitle));
        }

        private List<Song> WishSongs()
        {
            // Sends a new request on every call. No list is cached.
            return Assert.IsType<SongList>(_store.Request(DataRequestTypes.WishList_SongList)).Songs;
        }

        private List<MusicVideo> WishVideos()
        {
            // Sends a new request on every call, in the same way as WishSongs.
            return Assert.IsType<MusicVideoList>(_store.Request(DataRequestTypes.WishList_MusicVideoList)).MusicVideos;
        }

        private static bool SignIn()
        {
            // Signs in as the fixture's user "tester", the UserId the comment test expects to see,
            // and returns whether the login succeeded.
            return MusicStoreManager.Instance.CPInfo.GetSignInProvider().Login("tester", "secret1");
        }

        private static void SignOut()
        {
            // Logout is passed an empty string.
            MusicStoreManager.Instance.CPInfo.GetSignInProvider().Logout("");
        }

        /// <summary>The store setting the detail screens read their custom lists from.</summary>
        private void LoadSetting()
        {
            // The result is only checked for its type and then discarded. The point of the call is
            // the loading it causes.
            Assert.IsType<StoreSetting>(_store.Request(DataRequestTypes.StoreSetting));
        }

        private static void Until(Func<bool> condition)
        {
            // A 20-second deadline with a 20 ms pause between checks, about a thousand checks at
            // most. When the deadline passes, the assert fails with "timed out".
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(20);
            }
        }

        #endregion
    }
}
