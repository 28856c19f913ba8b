using System.Windows.Input;
using Evvinor.Interface.MainUI;

namespace Evvinor.Plugin.MusicStore.Interfaces
{
  /// <summary>
  /// Music Store 에서 Playback 관련 Commands 기능을 제공
  /// </summary>
  public interface IMusicStorePlay
  {
    /// <summary>
    /// Open Lyrics dialog box
    /// </summary>
    ICommand ViewLyricsCommand
    {
      get;
    }
    /// <summary>
    /// Play a song from the current album.
    /// </summary>
    ICommand PlaySongsInAlbumCommand
    {
      get;
    }
    /// <summary>
    /// Play a music video
    /// </summary>
    ICommand PlayMusicVideoCommand
    {
      get;
    }
    /// <summary>
    /// Play the given song or the selected songs
    /// </summary>
    ICommand PlayBackCommand
    {
      get;
    }
    /// <summary>
    /// Stop playback
    /// </summary>
    ICommand PlayStopCommand
    {
      get;
    }

    IMusicStorePlaylistManager PlaylistManager
    {
      get;
    }

    IPlayerControl Player
    {
      get;
    }
  }
}
