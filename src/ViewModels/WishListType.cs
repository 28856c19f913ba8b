namespace Evvinor.Plugin.MusicStore.ViewModels
{
  public enum WishListType
  {
    /// <summary>
    /// Song type
    /// </summary>
    SongType,
    /// <summary>
    /// Music Video type
    /// </summary>
    MusicVideoType
  }
}
