/*
 * FAQ category codes with fixed values; All is zero, and so it is the default.
 */
namespace Evvinor.Plugin.MusicStore.ViewModels
{
  public enum FaqType
  {
    All = 0,
    Cash = 1,
    Download = 2,
    Music = 3,
    Service = 4,
    Error = 5,
  }
}
