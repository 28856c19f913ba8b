/*
 * Explicit values from zero to two; AnotherAlbum, at zero, is the default.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
  public enum Priority
  {
    AnotherAlbum = 0,
    MusicVideo = 1,
    RecommendAlbum = 2,
  }
}
