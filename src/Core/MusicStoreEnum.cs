/*
 * Enumerations shared across the music store plugin: request groups and data request kinds,
 * content kinds, view groups and view kinds, popup kinds, debug messages, download parameters and
 * video grades. Most members carry no explicit value, so each one's number comes from its
 * position. The regions only fold code in the editor and do not change any value. Explicit values
 * are given only where order alone would not produce them.
 */
namespace Evvinor.Plugin.MusicStore.Core
{
  /// <summary>
  /// MusicStore Request Type Groups
  /// </summary>
  public enum RequestTypeGroups
  {
    RequestTypeDefault = 0,
    /// <summary>
    /// The CP group starts at 25000, well above the highest DataRequestTypes value of 98.
    /// </summary>
    RequestTypeCP = 25000,
  }
  /// <summary>
  /// MusicStore Data Types.
  /// </summary>
  public enum DataRequestTypes
  {
    /// <summary>
    /// Undefined.
    /// </summary>
    UnDefined = 0,
    #region -- Common... ------------------------------
    /// <summary>
    /// Numbering starts at 1 here because UnDefined is 0. Inserting a member anywhere shifts every
    /// value after it by one.
    /// </summary>
    StoreVersion,
    StoreSetting,
    StoreStringResource,
    CPStringResource,
    Disclaimer,
    TermsNCondition,
    GoodsAgreement,
    CountryList,
    CustomContentsList,
    SessionAvailable,
    ServiceAvailabilityNotice,
    SeviceMobileServiceNotice,
    ChangePCNickName,
    StoreAlbumCategoryList,
    WishList_SongList,
    WishList_MusicVideoList,
    WishListControl_SongList,
    WishListControl_MusicVideoList,
    WishList_AddContents,
    WishList_DeleteContents,
    WishHeader,
    #endregion
    #region -- Main ------------------------------
    /// <summary>
    /// Twenty-one members come before this one, so its value is 22.
    /// </summary>
    MainPromotionAlbumList,
    MainTopChartSongListLight,
    MainTopChartSongList,
    MainTopChartAlbumListLight,
    MainTopChartAlbumList,
    MainNewAlbumListLight,
    MainNewAlbumList,
    MainNewSongList,
    MainHotAlbumListLight,
    MainHotAlbumList,
    MainHotSongList,
    #endregion
    #region -- Genre.. ------------------------------
    #region -- Main ------------------------------
    GenreMainPromotionAlbumList,
    GenreMainNewAlbumListLight,
    GenreMainNewAlbumList,
    GenreMainNewSongList,
    GenreMainHotAlbumListLight,
    GenreMainHotAlbumList,
    GenreMainHotSongList,
    #endregion
    #region -- List ------------------------------
    GenrePromotionAlbumList,
    GenreNewAlbumListLight,
    GenreNewAlbumList,
    GenreNewSongList,
    GenreHotAlbumListLight,
    GenreHotAlbumList,
    GenreHotSongList,
    #endregion
    #region -- Mood Listener's Choice ------------------------------
    MusicL_NewSongList,
    MusicL_HotSongList,
    MusicL_RecommendAlbumList,
    MusicL_AlbumThumbnailList,
    MusicL_SongList,
    #endregion
    #endregion
    #region -- Detail.. ------------------------------
    #region -- Album ------------------------------
    AlbumDetailInfo,
    AlbumDetailReview,
    AlbumD_AnotherSongList,
    AlbumD_AnotherAlbumList,
    AlbumD_MusicVideoList,
    AlbumD_RecommendSongList,
    AlbumD_RecommendAlbumList,
    AlbumDetailIncludeSongList,
    AlbumCommentList,
    AlbumInsertComment,
    AlbumUpdateComment,
    AlbumDeleteComment,
    #endregion
    #region -- Artist ------------------------------
    ArtistDetailInfo,
    ArtistD_AnotherAlbumList,
    ArtistD_MusicVideoList,
    ArtistD_RecommandAlbumList,
    ArtistDetailTopChartSongList,
    #endregion
    #region -- Video ------------------------------
    VideoPromotionVideoList,
    #region -- Video [Main] ------------------------------
    VideoMainNewVideoListLight,
    VideoMainNewVideoList,
    VideoMainHotVideoListLight,
    VideoMainHotVideoList,
    #endregion
    #region -- Video [List] ------------------------------
    VideoL_ThumbnailList,
    #endregion
    #region -- Video [Detail] ------------------------------
    VideoDetailInfo,
    VideoD_AnotherAlbumList,
    VideoD_RecommentAlbumList,
    VideoD_AnotherVideoList,
    #endregion
    #endregion
    #endregion
    #region -- Search.. ------------------------------
    SearchResultArtistLight,
    SearchResultRelatedContents,
    SearchResultSongLight,
    SearchResultAlbumLight,
    SearchResultMusicVideoLight,
    SearchResultArtist,
    SearchResultSong,
    SearchResultAlbum,
    SearchResultMusicVideo,
    #endregion
    #region -- Event.. ------------------------------
    PromotionD_EventInfo,
    PromotionD_AlbumInfo,
    PromotionD_SongList,
    #endregion
    #region -- CP... ------------------------------
    RegisteredPC_UpdateNickName,
    SupportDeviceList,
    NoticeList,
    NoticeDetail,
    FaqList,
    FaqDetail,
    FaqCategoryList,
    #endregion
    /// <summary>
    /// Last member, with value 98. Adding new members after it leaves every earlier value
    /// unchanged.
    /// </summary>
    StreamingPlaylistSongsInfo,
  }

  /// <summary>
  /// MusicStore Contents(Music Store only) Types.
  /// </summary>
  public enum MusicStoreContentsType
  {
    /// <summary>
    /// Undefined is 0, so it is the value of any field of this type that was never set.
    /// </summary>
    Undefined = 0,
    Song,
    Album,
    MusicVideo,
  }
  /// <summary>
  /// MusicStore View Groups
  /// </summary>
  public enum ViewGroups
  {
    ViewGroupDefault = 0,
    /// <summary>
    /// The CP view group starts at 15000, well above the highest MusicStoreViewTypes value of 30.
    /// </summary>
    ViewGroupCP = 15000,
  }
  /// <summary>
  ///  MusicStore View types.
  /// </summary>
  public enum MusicStoreViewTypes
  {
    StoreMainView = 0,
    /// <summary>
    /// Has the same value, 0, as StoreMainView. A switch cannot use both as separate case labels,
    /// and turning 0 back into a name may give either one.
    /// </summary>
    MainView = 0,
    #region -- Group ------------------------------
    /// <summary>
    /// Follows MainView, which is 0, so its value is 1. Values then rise by one for each member.
    /// </summary>
    EventView,
    MusicMainView,
    GenreMainView,
    #endregion
    TrackListView,
    AlbumThumbnailView,
    AlbumListView,
    AlbumDetailView,
    ArtistDetailView,
    #region -- Group ------------------------------
    VideoMainView,
    VideoDetailView,
    VideoThumbnailView,
    #endregion
    #region -- Group ------------------------------
    SearchResultView,
    SearchResultAlbumThumbnailView,
    SearchResultTrackListView,
    SearchResultVideoThumbnailView,
    SearchResultArtistView,
    #endregion
    #region -- Group ------------------------------
    PhoneListView,
    FaqListView,
    FaqDetailView,
    NoticeListView,
    NoticeDetailView,
    DeviceInfoView,
    PcInfoView,
    PolicyView,
    #endregion
    #region -- Group ------------------------------
    MyAccountView,
    MyDownloadView,
    WishListView,
    #endregion
    #region -- Group ------------------------------
    StreamingPlaylistView,
    BuyMusicPlaylistView,

    #endregion
    #region -- Group ------------------------------
    /// <summary>
    /// Last member, with value 30 (StoreMainView and MainView share 0).
    /// </summary>
    FailToLoadStoreMainView,
    #endregion
  }
  public enum MusicStorePopupTypes
  {
    /// <summary>
    /// Undefined is 0, so it is the default for a popup type that was never set.
    /// </summary>
    Undefined = 0,
    Error,
    SettingCountry,
    SignIn,
    SupportDeviceList,
    Download,
    MyDownload,
    Lyrics,
    DeviceInput,
    WebBrowser,
    Video,
    StoreMessage,
    ServiceAgreement,
    StoreVideoAlarmMessageBox,
    QuavilorMobileNotice
  }
  public enum StoreDebugMessages
  {
    CannotRequestData = 0,
    DataTypeIsWrong,
  }
  public enum MyDownloadParamTypes
  {
    /// <summary>
    /// Explicit values keep Music at 0 and MusicVideo at 1 even if the members are reordered.
    /// </summary>
    Music = 0,
    MusicVideo = 1
  }
  /// <summary>
  /// Music Video Grade.
  /// </summary>
  public enum MusicVideoGrade
  {
    /// <summary>
    /// Explicit values from 0 to 4 rise in member order, so comparing numbers follows the order of
    /// the grades.
    /// </summary>
    All = 0,
    Twelve = 1,
    Fifteen = 2,
    Nineteen = 3,
    Adult = 4,
  }
}
