// Stand-in for the store's web server: answers the plug-in's requests ({address}/mapping.action?key=...) from the catalogue it ships.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using System.Xml.Linq;

namespace StoreServer
{
    /// <summary>
    /// The store's web server on 127.0.0.1. Every answer is XML under a "root" element, computed from
    /// Catalogue.xml and the request. Errors: HTTP 400 (unknown key), 401 (no signed-in session),
    /// 404 (unknown uid or path), 503 (ServiceUnavailable set), each with the body
    /// root/Error/{ErrorCode, ErrorMessage}.
    /// </summary>
    public partial class StoreServer : IDisposable
    {
        private const string SessionCookie = "MSSESSIONID";
        private const int DefaultPageSize = 10;
        private static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");

        private readonly object _lock = new object();
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();         // session id -> user id
        private readonly Dictionary<string, string> _streaming = new Dictionary<string, string>();        // user id -> session id
        private readonly Dictionary<string, List<string>> _wishes = new Dictionary<string, List<string>>(); // user id -> "song:uid" / "mv:uid"
        private readonly Dictionary<string, List<Comment>> _comments = new Dictionary<string, List<Comment>>(); // album uid -> comments
        private int _nextCvSeq = 1;
        private HttpListener _listener;
        private XElement _cat;
        private string _server;

        private class Comment
        {
            public int Seq;
            public string UserId, Point, Review, Date;
        }

        private class StoreException : Exception
        {
            public readonly int Status;
            public StoreException(int status, string message) : base(message) { Status = status; }
        }

        public int Port { get; private set; }

        /// <summary>"127.0.0.1:PORT", the value for the plug-in's KT_TestServerDomain setting.</summary>
        public string Address { get { return "127.0.0.1:" + Port; } }

        /// <summary>While true every request but ServiceAvailabilityNotice and SessionAvailable gets HTTP 503.</summary>
        public bool ServiceUnavailable { get; set; }

        /// <summary>Starts listening on http://127.0.0.1:port/; port 0 picks a free port.</summary>
        public void Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            Port = port;
            _server = "http://" + Address;
            using (var reader = new StreamReader(typeof(StoreServer).Assembly.GetManifestResourceStream(
                typeof(StoreServer).Assembly.GetManifestResourceNames().First(n => n.EndsWith("Catalogue.xml")))))
            {
                _cat = XElement.Parse(reader.ReadToEnd().Replace("{server}", _server));
            }
            _listener = new HttpListener();
            _listener.Prefixes.Add(_server + "/");
            _listener.Start();
            new Thread(Listen) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            if (_listener != null && _listener.IsListening)
            {
                _listener.Stop();
                _listener.Close();
            }
        }

        public static void Main(string[] args)
        {
            using (var server = new StoreServer())
            {
                server.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
                Console.WriteLine("Store stand-in listening on http://" + server.Address + "/ (Enter or Ctrl+C stops it)");
                var stop = new ManualResetEvent(false);
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.Set(); };
                new Thread(() => { if (Console.ReadLine() != null) stop.Set(); }) { IsBackground = true }.Start();
                stop.WaitOne();
            }
        }

        private void Listen()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(_ => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var response = context.Response;
            string path = context.Request.Url.AbsolutePath;
            byte[] body;
            try
            {
                if (path.StartsWith("/images/"))
                {
                    response.ContentType = "image/png";
                    body = Png;
                }
                else if (path.StartsWith("/lyrics/"))
                {
                    response.ContentType = "text/plain; charset=utf-8";
                    body = Encoding.UTF8.GetBytes(A(SongByUid(path.Substring("/lyrics/".Length)), "lyric"));
                }
                else if (path.StartsWith("/download/") || path == "/payment")
                {
                    body = Purchase(path, response);
                }
                else if (path != "/mapping.action")
                {
                    throw new StoreException(404, "No such page: " + path);
                }
                else
                {
                    var query = HttpUtility.ParseQueryString(context.Request.Url.Query, Encoding.UTF8);
                    var cookie = context.Request.Cookies[SessionCookie];
                    XElement answer;
                    lock (_lock)
                    {
                        answer = Answer(query["key"] ?? string.Empty, query, cookie == null ? null : cookie.Value, response);
                    }
                    response.ContentType = "text/xml; charset=utf-8";
                    body = Encoding.UTF8.GetBytes(answer.ToString());
                }
            }
            catch (Exception ex)
            {
                var error = ex as StoreException ?? new StoreException(500, ex.Message);
                response.StatusCode = error.Status;
                response.ContentType = "text/xml; charset=utf-8";
                body = Encoding.UTF8.GetBytes(Root(new XElement("Error", E("ErrorCode", error.Status), E("ErrorMessage", error.Message))).ToString());
            }
            try
            {
                response.ContentLength64 = body.Length;
                response.OutputStream.Write(body, 0, body.Length);
                response.Close();
            }
            catch (Exception)
            {
                // the client has gone
            }
        }

        #region Answers

        private XElement Answer(string key, NameValueCollection q, string sessionId, HttpListenerResponse response)
        {
            string user = null;
            if (sessionId != null)
            {
                _sessions.TryGetValue(sessionId, out user);
            }
            if (ServiceUnavailable && key != "ServiceAvailabilityNotice" && key != "SessionAvailable")
            {
                throw new StoreException(503, "The store is closed for a service check.");
            }

            switch (key)
            {
                // sign-in, session, streaming and holdback
                case "Login":
                    return Login(q, response);
                case "Logout":
                    if (sessionId != null)
                    {
                        _sessions.Remove(sessionId);
                        if (user != null && _streaming.ContainsKey(user) && _streaming[user] == sessionId)
                        {
                            _streaming.Remove(user);
                        }
                    }
                    return Root(new XElement("Logout", E("Result", "true"), E("Message", "")));
                case "SessionAvailable":
                    return Root(new XElement("SessionAvailable", E("Result", user != null ? "true" : "false")));
                case "CheckStreaming":
                    return CheckStreaming(user, sessionId);
                case "EndStreaming":
                    if (user != null && _streaming.ContainsKey(user) && _streaming[user] == sessionId)
                    {
                        _streaming.Remove(user);
                    }
                    return Root(new XElement("EndStreaming", E("Result", "true")));
                case "HoldbackInfo":
                    {
                        bool mv = q["contentType"] == "mv";
                        var held = new HashSet<string>(_cat.Element("Holdback").Elements(mv ? "MusicVideo" : "Song").Select(x => A(x, "uid")));
                        return Root(new XElement("HoldbackInfoList", Split(q["uidList"]).Where(held.Contains)
                            .Select(uid => new XElement("HoldbackInfo", E(mv ? "MvUid" : "SongUid", uid)))));
                    }

                // store start-up
                case "StoreSetting":
                    return Root(new XElement(_cat.Element("StoreSetting")));
                case "StoreStringResource":
                    return Root(new XElement("StringResource", Enumerable.Range(1, 373).Select(n => E("MS_RES" + n.ToString("0000"), Text(n)))));
                case "CPStringResource":
                    return Root(new XElement("CPStringResource", E("CpCode", (string)_cat.Element("StoreSetting").Element("CpCode")), E("CpName", (string)_cat.Element("CpName"))));
                case "StoreAlbumCategoryList":
                    return Root(E("MusicMainCategoryImage", Image("category", "music")), E("VideoMainCategoryImage", Image("category", "video")),
                        _cat.Element("Genres").Elements("Genre").Select(g => new XElement("Category",
                            E("CategoryID", A(g, "id")), E("CategoryName", A(g, "name")), E("CategoryImage", Image("category", A(g, "id"))),
                            g.Elements("SubGenre").Select(s => new XElement("SubCategory",
                                E("SubCategoryID", A(s, "id")), E("SubCategoryName", A(s, "name")), E("SubCategoryImage", Image("category", A(s, "id"))))))));
                case "GoodsAgreement":
                    return Root(_cat.Element("Agreements").Elements("Agreement").Select(a => new XElement("Agreement", E("AgreementType", A(a, "type")), E("AgreementInfo", a.Value))));
                case "Disclaimer":
                    return Root(E("SingleStringValue", (string)_cat.Element("Policy")));
                case "CountryList":
                    return Root(E("CurrnetCountryCode", A(_cat.Element("Countries"), "current")),
                        _cat.Element("Countries").Elements("Continent").Select(c => new XElement("Continent", E("ContinentName", A(c, "name")),
                            new XElement("CountryList", c.Elements("Country").Select(x => new XElement("Country",
                                E("CountryCode", A(x, "code")), E("CountryName", A(x, "name")), E("CpDomain", Address), E("ResourceUrl", _server + "/resource/" + A(x, "code"))))))));
                case "ServiceAvailabilityNotice":
                    {
                        var notice = _cat.Element("ServiceNotice");
                        return Root(new XElement("ServiceAvailabilityNotice", E("NoticeTitle", A(notice, "title")), E("NoticeContent", notice.Value),
                            E("NoticeStartDate", A(notice, "start")), E("NoticeEndDate", A(notice, "end"))));
                    }
                case "SeviceMobileServiceNotice":
                    {
                        var notice = _cat.Element("MobileServiceNotice");
                        return Root(new XElement("MobileServiceNotice", E("State", A(notice, "state")), E("NoticeEndDate", A(notice, "endDate"))));
                    }

                // album lists
                case "MainPromotionAlbumList":
                case "GenreMainPromotionAlbumList":
                    return AlbumList(q, Albums.Where(a => A(a, "promotion") == "true"), "new");
                case "GenrePromotionAlbumList":
                    return AlbumList(q, InCategory(q).Where(a => A(a, "promotion") == "true"), "new");
                case "MainNewAlbumList":
                case "MainNewAlbumListLight":
                case "GenreMainNewAlbumList":
                    return AlbumList(q, Albums, "new");
                case "MainHotAlbumList":
                case "MainHotAlbumListLight":
                case "MainTopChartAlbumList":
                case "MainTopChartAlbumListLight":
                case "GenreMainHotAlbumList":
                    return AlbumList(q, Albums, "hot");
                case "GenreNewAlbumList":
                    return AlbumList(q, InCategory(q), "new");
                case "GenreHotAlbumList":
                    return AlbumList(q, InCategory(q), "hot");

                // song lists
                case "MainNewSongList":
                case "GenreMainNewSongList":
                    return SongList(q, Albums.SelectMany(a => a.Elements("Song")), "new");
                case "MainHotSongList":
                case "GenreMainHotSongList":
                case "MainTopChartSongList":
                case "MainTopChartSongListLight":
                    return SongList(q, Songs, "hot");
                case "GenreNewSongList":
                    return SongList(q, InCategory(q).SelectMany(a => a.Elements("Song")), "new");
                case "GenreHotSongList":
                    return SongList(q, InCategory(q).SelectMany(a => a.Elements("Song")), "hot");
                case "StreamingPlaylistSongsInfo":
                    return SongList(q, Split(q["uidList"]).Select(uid => Songs.FirstOrDefault(s => A(s, "uid") == uid)).Where(s => s != null), null);

                // album detail
                case "AlbumDetailInfo":
                case "PromotionD_EventInfo":
                    return Root(AlbumXml(AlbumByUid(q["albumUid"])));
                case "PromotionD_AlbumInfo":
                    return AlbumList(q, new[] { AlbumByUid(q["albumUid"]) }, null);
                case "AlbumDetailReview":
                    {
                        var album = AlbumByUid(q["albumUid"]);
                        return Root(E("AlbumUid", A(album, "uid")), E("AlbumReview", A(album, "review")));
                    }
                case "AlbumDetailIncludeSongList":
                case "PromotionD_SongList":
                    return SongList(q, AlbumByUid(q["albumUid"]).Elements("Song"), null);
                case "AlbumD_AnotherAlbumList":
                    {
                        var album = AlbumByUid(q["albumUid"]);
                        return AlbumList(q, Albums.Where(a => a != album && A(a, "artist") == A(album, "artist")), "new");
                    }
                case "AlbumD_RecommendAlbumList":
                    {
                        var album = AlbumByUid(q["albumUid"]);
                        return AlbumList(q, Albums.Where(a => A(a, "artist") != A(album, "artist") && GenreOf(a) == GenreOf(album)), "hot");
                    }
                case "AlbumD_MusicVideoList":
                    return VideoList(q, Videos.Where(v => A(AlbumOf(v), "artist") == A(AlbumByUid(q["albumUid"]), "artist")), "new");

                // comments
                case "AlbumCommentList":
                    return CommentList(q, user);
                case "AlbumInsertComment":
                case "AlbumUpdateComment":
                case "AlbumDeleteComment":
                    return ChangeComment(key, q, RequireUser(user));

                // artist
                case "ArtistDetailInfo":
                    return Root(ArtistXml(ArtistByUid(q["artistUid"])));
                case "ArtistDetailTopChartSongList":
                    {
                        var artist = A(ArtistByUid(q["artistUid"]), "uid");
                        return SongList(q, Songs.Where(s => A(s.Parent, "artist") == artist), "hot");
                    }
                case "ArtistD_AnotherAlbumList":
                    {
                        var artist = A(ArtistByUid(q["artistUid"]), "uid");
                        return AlbumList(q, Albums.Where(a => A(a, "artist") == artist), "new");
                    }
                case "ArtistD_MusicVideoList":
                    {
                        var artist = A(ArtistByUid(q["artistUid"]), "uid");
                        return VideoList(q, Videos.Where(v => A(AlbumOf(v), "artist") == artist), "new");
                    }

                // music videos
                case "VideoPromotionVideoList":
                    return VideoList(q, Videos.Where(v => A(v, "promotion") == "true"), "new");
                case "VideoMainNewVideoList":
                case "VideoMainNewVideoListLight":
                    return VideoList(q, Videos.Where(v => ByArtist(q, AlbumOf(v))), "new");
                case "VideoMainHotVideoList":
                case "VideoMainHotVideoListLight":
                    return VideoList(q, Videos.Where(v => ByArtist(q, AlbumOf(v))), "hot");
                case "VideoDetailInfo":
                    return Root(VideoXml(VideoByUid(q["musicVideoUid"])));
                case "VideoD_AnotherVideoList":
                    {
                        var video = VideoByUid(q["musicVideoUid"]);
                        return VideoList(q, Videos.Where(v => v != video && A(AlbumOf(v), "artist") == A(AlbumOf(video), "artist")), "new");
                    }
                case "VideoD_AnotherAlbumList":
                    return AlbumList(q, Albums.Where(a => A(a, "artist") == A(AlbumOf(VideoByUid(q["musicVideoUid"])), "artist")), "new");

                // search: the keyword is looked for in titles and names, case-insensitively
                case "SearchResultSong":
                case "SearchResultSongLight":
                    return SongList(q, Songs.Where(s => Matches(q, A(s, "title"), A(s.Parent, "title"), A(ArtistOf(s.Parent), "name"))), "hot");
                case "SearchResultAlbum":
                case "SearchResultAlbumLight":
                    return AlbumList(q, Albums.Where(a => Matches(q, A(a, "title"), A(ArtistOf(a), "name"))), "hot");
                case "SearchResultArtist":
                case "SearchResultArtistLight":
                    return List(q, Artists.Where(a => Matches(q, A(a, "name"))), ArtistXml);
                case "SearchResultMusicVideo":
                case "SearchResultMusicVideoLight":
                    return VideoList(q, Videos.Where(v => Matches(q, A(v, "title"), A(ArtistOf(AlbumOf(v)), "name"))), "hot");

                // notices and FAQ
                case "NoticeList":
                    return List(q, _cat.Element("Notices").Elements("Notice").OrderByDescending(n => A(n, "date"), StringComparer.Ordinal), BbsXml);
                case "NoticeDetail":
                    return Root(BbsXml(ByUid(_cat.Element("Notices").Elements("Notice"), "seq", q["bbsSeq"], "Notice")));
                case "FaqList":
                    {
                        string category = q["category"] ?? "all";
                        return List(q, _cat.Element("Faqs").Elements("Faq").Where(f => (category == "all" || A(f, "type") == category)
                            && Matches(q["query"], A(f, "title"), f.Value)), FaqXml);
                    }
                case "FaqDetail":
                    return Root(FaqXml(ByUid(_cat.Element("Faqs").Elements("Faq"), "seq", q["faqSeq"], "FAQ")));

                // wish list of the signed-in user
                case "WishList_SongList":
                case "WishListControl_SongList":
                    return List(q, Wishes(RequireUser(user)).Where(w => w.StartsWith("song:")).Select(w => SongByUid(w.Substring(5))), SongWishItem);
                case "WishList_MusicVideoList":
                case "WishListControl_MusicVideoList":
                    return List(q, Wishes(RequireUser(user)).Where(w => w.StartsWith("mv:")).Select(w => VideoByUid(w.Substring(3))), VideoWishItem);
                case "WishHeader":
                    {
                        var wishes = Wishes(RequireUser(user));
                        var songs = wishes.Where(w => w.StartsWith("song:")).Select(w => SongByUid(w.Substring(5))).ToList();
                        var videos = wishes.Where(w => w.StartsWith("mv:")).Select(w => VideoByUid(w.Substring(3))).ToList();
                        return Root(new XElement("WishHeader",
                            new XElement("SongInfo", E("SongTotalCount", songs.Count), E("SongTotalAccount", songs.Count * N(_cat.Element("Albums"), "songSellingPrice"))),
                            new XElement("MusicVideoInfo", E("MusicVidoeTotalCount", videos.Count), E("MusicVideoTotalAccount", videos.Sum(v => N(v, "sellingPrice"))))));
                    }
                case "WishList_AddContents":
                case "WishList_DeleteContents":
                    return ChangeWishList(key, q, RequireUser(user));

                default:
                    throw new StoreException(400, "Unknown request: " + key);
            }
        }

        private XElement Login(NameValueCollection q, HttpListenerResponse response)
        {
            var found = _cat.Element("Users").Elements("User").FirstOrDefault(u => A(u, "id") == q["userId"] && A(u, "password") == q["password"]);
            if (found == null)
            {
                return Root(new XElement("Login", E("Result", "false"), E("Message", "The ID or the password is wrong."), E("UserID", ""),
                    E("IsAdult", "false"), E("EnableUseStreaming", "false")));
            }
            string sessionId = Guid.NewGuid().ToString("N");
            _sessions[sessionId] = A(found, "id");
            response.AppendHeader("Set-Cookie", SessionCookie + "=" + sessionId + "; path=/");
            return Root(new XElement("Login", E("Result", "true"), E("Message", ""), E("UserID", A(found, "id")),
                E("IsAdult", A(found, "adult")), E("EnableUseStreaming", A(found, "streaming"))));
        }

        private XElement CheckStreaming(string user, string sessionId)
        {
            string result = "true", code = "", description = "";
            if (user == null)
            {
                result = "false";
                code = "NOSESSION";
                description = "Please sign in to listen.";
            }
            else if (_streaming.ContainsKey(user) && _streaming[user] != sessionId)
            {
                result = "false";
                code = "DUPLICATION";
                description = "This account is already listening on another computer.";
            }
            else
            {
                _streaming[user] = sessionId;
            }
            return Root(new XElement("DuplicationStreaming", E("Result", result), E("ErrorCode", code), E("Description", description)));
        }

        private XElement CommentList(NameValueCollection q, string user)
        {
            var album = AlbumByUid(q["albumUid"]);
            var comments = Comments(A(album, "uid"));
            var mine = comments.FirstOrDefault(c => c.UserId == user);
            return Root(E("ContentUid", A(album, "uid")),
                mine != null ? CommentXml("MyValuationInfo", mine, user) : new XElement("MyValuationInfo", E("CvSeq", ""), E("UserId", user ?? ""), E("Point", ""), E("UserReview", ""), E("RegDatetime", ""), E("Mine", "true")),
                List(q, comments.AsEnumerable().Reverse().Select(c => CommentXml("ValuationInfo", c, user)), x => x).Elements());
        }

        private XElement ChangeComment(string key, NameValueCollection q, string user)
        {
            var comments = Comments(A(AlbumByUid(q["albumUid"]), "uid"));
            var mine = comments.FirstOrDefault(c => c.UserId == user);
            string message = "";
            int point;
            if (key != "AlbumDeleteComment" && (!int.TryParse(q["point"], out point) || point < 1 || point > 5))
            {
                message = "Please choose a rating from 1 to 5.";
            }
            else if (key == "AlbumInsertComment")
            {
                if (mine != null)
                {
                    message = "You have already written a comment on this album.";
                }
                else
                {
                    comments.Add(new Comment { Seq = _nextCvSeq++, UserId = user, Point = q["point"], Review = q["review"] ?? "", Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") });
                }
            }
            else if (mine == null || mine.Seq.ToString() != q["cvSeq"])
            {
                message = "You have no such comment on this album.";
            }
            else if (key == "AlbumUpdateComment")
            {
                mine.Point = q["point"];
                mine.Review = q["review"] ?? "";
                mine.Date = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
            }
            else
            {
                comments.Remove(mine);
            }
            return Root(new XElement(key, E("Result", message == "" ? "1" : "0"), E("Message", message)));
        }

        private XElement ChangeWishList(string key, NameValueCollection q, string user)
        {
            var items = Split(q["songUids"]).Select(uid => "song:" + A(SongByUid(uid), "uid"))
                .Concat(Split(q["albumUids"]).SelectMany(uid => AlbumByUid(uid).Elements("Song")).Select(s => "song:" + A(s, "uid")))
                .Concat(Split(q["musicVideoUids"]).Select(uid => "mv:" + A(VideoByUid(uid), "uid"))).Distinct().ToList();
            var wishes = Wishes(user);
            int changed;
            if (key == "WishList_AddContents")
            {
                var added = items.Where(i => !wishes.Contains(i)).ToList();
                wishes.InsertRange(0, added);
                changed = added.Count;
            }
            else
            {
                changed = wishes.RemoveAll(items.Contains);
            }
            string message = key == "WishList_AddContents"
                ? (changed == 0 ? "These items are already in your wish list." : changed + " item(s) added to your wish list.")
                : changed + " item(s) deleted from your wish list.";
            return Root(new XElement(key, E("Result", "1"), E("Message", message)));
        }

        #endregion

        #region Lists

        private XElement AlbumList(NameValueCollection q, IEnumerable<XElement> albums, string sort)
        {
            return List(q, Sorted(albums, q["sort"] ?? sort, a => A(a, "releaseDate"), "views"), AlbumXml);
        }

        private XElement SongList(NameValueCollection q, IEnumerable<XElement> songs, string sort)
        {
            return List(q, Sorted(songs, q["sort"] ?? sort, s => A(s.Parent, "releaseDate"), "plays"), SongXml);
        }

        private XElement VideoList(NameValueCollection q, IEnumerable<XElement> videos, string sort)
        {
            return List(q, Sorted(videos, q["sort"] ?? sort, v => A(v, "releaseDate"), "views"), VideoXml);
        }

        /// <summary>root/TotalCount (the whole count) and the asked page: with page or pageSize
        /// given, page (from 1) of pageSize (10 if not given) items; with neither, all items.</summary>
        private static XElement List(NameValueCollection q, IEnumerable<XElement> items, Func<XElement, XElement> toXml)
        {
            var all = items.ToList();
            IEnumerable<XElement> page = all;
            int number, size;
            if (q["page"] != null || q["pageSize"] != null)
            {
                number = int.TryParse(q["page"], out number) && number > 0 ? number : 1;
                size = int.TryParse(q["pageSize"], out size) && size > 0 ? size : DefaultPageSize;
                page = all.Skip((number - 1) * size).Take(size);
            }
            return Root(E("TotalCount", all.Count), page.Select(toXml));
        }

        /// <summary>sort "new": newest first, "hot": most played or viewed first, "title": by title; otherwise as given.</summary>
        private static IEnumerable<XElement> Sorted(IEnumerable<XElement> items, string sort, Func<XElement, string> date, string popularity)
        {
            switch (sort)
            {
                case "new":
                    return items.OrderByDescending(date, StringComparer.Ordinal);
                case "hot":
                    return items.OrderByDescending(x => N(x, popularity));
                case "title":
                    return items.OrderBy(x => A(x, "title"), StringComparer.OrdinalIgnoreCase);
                default:
                    return items;
            }
        }

        private IEnumerable<XElement> InCategory(NameValueCollection q)
        {
            string category = q["categoryId"], sub = q["subCategoryId"];
            return Albums.Where(a => (string.IsNullOrEmpty(category) || A(GenreOf(a), "id") == category)
                && (string.IsNullOrEmpty(sub) || sub == "all" || A(a, "genre") == sub) && ByArtist(q, a));
        }

        /// <summary>True when the request names no artist, or the album is by the artist it names:
        /// artistUid, or else the artist of albumUid.</summary>
        private bool ByArtist(NameValueCollection q, XElement album)
        {
            string artist = !string.IsNullOrEmpty(q["artistUid"]) ? q["artistUid"] : string.IsNullOrEmpty(q["albumUid"]) ? null : A(AlbumByUid(q["albumUid"]), "artist");
            return artist == null || A(album, "artist") == artist;
        }

        private static bool Matches(NameValueCollection q, params string[] texts)
        {
            return Matches(q["keyword"], texts);
        }

        private static bool Matches(string keyword, params string[] texts)
        {
            keyword = (keyword ?? "").Trim();
            return texts.Any(t => t.IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0);
        }

        #endregion

        #region Catalogue

        private IEnumerable<XElement> Albums { get { return _cat.Element("Albums").Elements("Album"); } }

        private IEnumerable<XElement> Songs { get { return Albums.SelectMany(a => a.Elements("Song")); } }

        private IEnumerable<XElement> Videos { get { return _cat.Element("MusicVideos").Elements("MusicVideo"); } }

        private IEnumerable<XElement> Artists { get { return _cat.Element("Artists").Elements("Artist"); } }

        private XElement AlbumByUid(string uid) { return ByUid(Albums, "uid", uid, "Album"); }

        private XElement SongByUid(string uid) { return ByUid(Songs, "uid", uid, "Song"); }

        private XElement VideoByUid(string uid) { return ByUid(Videos, "uid", uid, "Music video"); }

        private XElement ArtistByUid(string uid) { return ByUid(Artists, "uid", uid, "Artist"); }

        private static XElement ByUid(IEnumerable<XElement> items, string attribute, string uid, string what)
        {
            var found = items.FirstOrDefault(x => A(x, attribute) == uid);
            if (found == null)
            {
                throw new StoreException(404, string.Format("{0} '{1}' does not exist.", what, uid));
            }
            return found;
        }

        private XElement ArtistOf(XElement album) { return ArtistByUid(A(album, "artist")); }

        private XElement AlbumOf(XElement video) { return SongByUid(A(video, "song")).Parent; }

        /// <summary>The top genre of an album (its genre attribute names a sub-genre).</summary>
        private XElement GenreOf(XElement album) { return SubGenreOf(album).Parent; }

        private XElement SubGenreOf(XElement album)
        {
            return _cat.Element("Genres").Descendants("SubGenre").First(s => A(s, "id") == A(album, "genre"));
        }

        private List<string> Wishes(string user)
        {
            if (!_wishes.ContainsKey(user))
            {
                _wishes[user] = new List<string>();
            }
            return _wishes[user];
        }

        private List<Comment> Comments(string albumUid)
        {
            if (!_comments.ContainsKey(albumUid))
            {
                _comments[albumUid] = new List<Comment>();
            }
            return _comments[albumUid];
        }

        private static string RequireUser(string user)
        {
            if (user == null)
            {
                throw new StoreException(401, "Please sign in.");
            }
            return user;
        }

        private string Text(int number)
        {
            var text = _cat.Element("Texts").Elements("Text").FirstOrDefault(t => A(t, "no") == number.ToString());
            return text != null ? text.Value : "Music store label " + number;
        }

        private string Image(string kind, string uid) { return _server + "/images/" + kind + "/" + uid + ".png"; }

        private string Lyric(XElement song) { return A(song, "lyric") == "" ? "" : _server + "/lyrics/" + A(song, "uid"); }

        /// <summary>1 + the number of items more popular than this one.</summary>
        private static int Rank(IEnumerable<XElement> items, XElement item, string popularity)
        {
            return 1 + items.Count(x => N(x, popularity) > N(item, popularity));
        }

        /// <summary>The average point of the album's comments, or the catalogue's when it has none.</summary>
        private string Valuation(XElement album)
        {
            var comments = Comments(A(album, "uid"));
            return comments.Count == 0 ? A(album, "valuation") : Math.Round(comments.Average(c => int.Parse(c.Point))).ToString();
        }

        private static string A(XElement element, string name) { return (string)element.Attribute(name) ?? ""; }

        private static int N(XElement element, string name) { int n; return int.TryParse(A(element, name), out n) ? n : 0; }

        private static string Bool(XElement element, string name, string otherwise) { return A(element, name) == "" ? otherwise : A(element, name); }

        private static IEnumerable<string> Split(string list)
        {
            return (list ?? "").Split(new[] { '_' }, StringSplitOptions.RemoveEmptyEntries);
        }

        private static XElement Root(params object[] content) { return new XElement("root", content); }

        private static XElement E(string name, object value) { return new XElement(name, value ?? ""); }

        #endregion

        #region XML of the catalogue's items

        private XElement AlbumXml(XElement a)
        {
            var artist = ArtistOf(a);
            var title = a.Elements("Song").First();
            return new XElement("Album",
                E("AlbumUid", A(a, "uid")), E("AlbumType", A(a, "type")), E("AlbumTitle", A(a, "title")),
                E("AlbumRank", Rank(Albums, a, "views")), E("AlbumGenre", A(SubGenreOf(a), "name")), E("AlbumImageUrl", Image("album", A(a, "uid"))),
                E("AlbumSongCount", a.Elements("Song").Count()), E("AlbumNormalPrice", A(a, "normalPrice")), E("AlbumSellingPrice", A(a, "sellingPrice")),
                E("AlbumViewCount", A(a, "views")), E("AlbumReleaseDate", A(a, "releaseDate")), E("ValuationPoint", Valuation(a)),
                E("ArtistName", A(artist, "name")), E("ArtistUid", A(artist, "uid")), E("SongTitle", A(title, "title")), E("SongUid", A(title, "uid")),
                E("StreamingUrl", _server + "/stream/song/" + A(title, "uid") + ".mp3"), E("PromotionBackgroundUrl", Image("promotion", A(a, "uid"))),
                E("AlbumReview", A(a, "review")), E("LinkFlag", "album"), E("ProviderName", A(a, "provider")));
        }

        private XElement SongXml(XElement s)
        {
            var album = s.Parent;
            var artist = ArtistOf(album);
            var video = A(s, "musicVideo") == "" ? null : VideoByUid(A(s, "musicVideo"));
            return new XElement("Song",
                E("SongSeq", album.Elements("Song").ToList().IndexOf(s) + 1), E("SongUid", A(s, "uid")), E("SongGenre", A(SubGenreOf(album), "name")),
                E("SongRank", Rank(Songs, s, "plays")), E("SongTitle", A(s, "title")),
                E("SongNormalPrice", A(album.Parent, "songNormalPrice")), E("SongSellingPrice", A(album.Parent, "songSellingPrice")),
                E("SongPlayTime", A(s, "playTime")), E("SongImageUrl", Image("album", A(album, "uid"))),
                E("Under19Yn", Bool(s, "under19", "false")), E("IsDrm", Bool(s, "isDrm", "false")), E("IsLyric", A(s, "lyric") != "" ? "true" : "false"),
                E("LyricUrl", Lyric(s)), E("ValuationPoint", Valuation(album)), E("StreamingUrl", _server + "/stream/song/" + A(s, "uid") + ".mp3"),
                E("ArtistUid", A(artist, "uid")), E("ArtistName", A(artist, "name")), E("AlbumUid", A(album, "uid")), E("AlbumTitle", A(album, "title")),
                E("AlbumImageUrl", Image("album", A(album, "uid"))),
                E("MusicVideoUid", video == null ? "" : A(video, "uid")),
                E("AodStreamingPossible", "true"), E("DownloadPossible", "true"),
                video == null ? null : E("MusicVideoViewGrade", A(video, "grade")));
        }

        private XElement VideoXml(XElement v)
        {
            var song = SongByUid(A(v, "song"));
            var artist = ArtistOf(song.Parent);
            return new XElement("MusicVideo",
                E("MusicVideoUid", A(v, "uid")), E("MusicVideoTitle", A(v, "title")),
                E("MusicVideoNormalPrice", A(v, "normalPrice")), E("MusicVideoSellingPrice", A(v, "sellingPrice")),
                E("MusicVideoVersion", A(v, "version")), E("MusicVideoReleaseDate", A(v, "releaseDate")), E("MusicVideoValuationPoint", A(v, "valuation")),
                E("MusicVideoResolution", A(v, "resolution")), E("MusicVideoStreamingUrl", _server + "/stream/video/" + A(v, "uid") + ".mp4"),
                E("MusicVideoImageUrl", Image("video", A(v, "uid"))), E("IsLyric", A(song, "lyric") != "" ? "true" : "false"), E("LyricUrl", Lyric(song)),
                E("DownloadPossible", Bool(v, "download", "true")), E("ArtistUid", A(artist, "uid")), E("ArtistName", A(artist, "name")),
                E("SongUid", A(song, "uid")), E("SongTitle", A(song, "title")), E("AlbumUid", A(song.Parent, "uid")), E("AlbumTitle", A(song.Parent, "title")),
                E("MusicVideoDescription", A(v, "description")), E("MusicVideoSeq", Videos.ToList().IndexOf(v) + 1),
                E("MusicVideoPlayTime", A(v, "playTime")), E("MusicVideoViewGrade", A(v, "grade")));
        }

        private XElement ArtistXml(XElement a)
        {
            return new XElement("Artist",
                E("ArtistUid", A(a, "uid")), E("ArtistName", A(a, "name")), E("ArtistImageUrl", Image("artist", A(a, "uid"))),
                E("YearsActive", A(a, "yearsActive")), E("HomePage", A(a, "homePage")), E("Born", A(a, "born")),
                E("Occupation", A(a, "occupation")), E("Management", A(a, "management")), E("ArtistDescription", a.Value));
        }

        private XElement SongWishItem(XElement s)
        {
            var song = SongXml(s);
            return new XElement("WishItem",
                E("ItemType", "song"), E("ItemUid", A(s, "uid")), E("ItemGenre", (string)song.Element("SongGenre")), E("ItemTitle", A(s, "title")),
                E("ItemNormalPrice", (string)song.Element("SongNormalPrice")), E("ItemSellingPrice", (string)song.Element("SongSellingPrice")),
                song.Elements("ArtistUid"), song.Elements("ArtistName"), song.Elements("AlbumUid"), song.Elements("AlbumTitle"),
                E("PlayTime", A(s, "playTime")), song.Elements("IsDrm"), song.Elements("IsLyric"), song.Elements("LyricUrl"), song.Elements("Under19Yn"),
                song.Elements("DownloadPossible"), song.Elements("StreamingUrl"), song.Elements("AlbumImageUrl"));
        }

        private XElement VideoWishItem(XElement v)
        {
            var video = VideoXml(v);
            return new XElement("WishItem",
                E("ItemType", "mv"), E("ItemUid", A(v, "uid")), E("ItemGenre", A(SubGenreOf(AlbumOf(v)), "name")), E("ItemTitle", A(v, "title")),
                E("ItemNormalPrice", A(v, "normalPrice")), E("ItemSellingPrice", A(v, "sellingPrice")),
                video.Elements("ArtistUid"), video.Elements("ArtistName"), video.Elements("AlbumUid"), video.Elements("AlbumTitle"),
                E("PlayTime", A(v, "playTime")), video.Elements("IsLyric"), video.Elements("LyricUrl"),
                video.Elements("DownloadPossible"), E("StreamingUrl", (string)video.Element("MusicVideoStreamingUrl")), E("AlbumImageUrl", (string)video.Element("MusicVideoImageUrl")),
                video.Elements("MusicVideoViewGrade"));
        }

        private static XElement CommentXml(string name, Comment c, string user)
        {
            return new XElement(name, E("CvSeq", c.Seq), E("UserId", c.UserId), E("Point", c.Point), E("UserReview", c.Review),
                E("RegDatetime", c.Date), E("Mine", c.UserId == user ? "true" : "false"));
        }

        private static XElement BbsXml(XElement n)
        {
            return new XElement("Bbs", E("BbsSeq", A(n, "seq")), E("BbsType", A(n, "type")), E("BbsTitle", A(n, "title")),
                E("BbsContent", n.Value), E("BbsViewCount", A(n, "views")), E("BbsRegDate", A(n, "date")));
        }

        private static XElement FaqXml(XElement f)
        {
            return new XElement("Faq", E("FaqSeq", A(f, "seq")), E("FaqType", A(f, "type")), E("FaqTitle", A(f, "title")),
                E("FaqContent", f.Value), E("FaqViewCount", A(f, "views")), E("FaqRegDate", A(f, "date")));
        }

        #endregion
    }
}
