using Evvinor.Interface.MainUI;
using Evvinor.MVVM.ViewModels;

namespace Evvinor.Plugin.MusicStore.Core.Utils
{
  public enum PlaylistAddType
  {
    NONE,
    SONG,
    ALBUM
  }
}
