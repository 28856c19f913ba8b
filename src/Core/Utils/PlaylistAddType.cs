/*
 * NONE is listed first, so it is this enum's default value.
 */
using Evvinor.Interface.MainUI;

namespace Evvinor.Plugin.MusicStore.Core.Utils
{
  public enum PlaylistAddType
  {
    NONE,
    SONG,
    ALBUM
  }
}
