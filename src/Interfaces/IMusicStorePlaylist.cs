using System.Windows.Input;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Framework;
using Evvinor.Interface.MainUI;
using Evvinor.Plugin.MusicStore.Core.Utils;

namespace Evvinor.Plugin.MusicStore.Interfaces
{
  internal interface IMusicStorePlaylist
  {
    IMusicStorePlaylistManager PlaylistManager
    {
      get;
    }

    PlaylistAddType PlaylistType
    {
      get;
      set;
    }

    #region -- ICommand... ------------------------------
    /// <value>The add album to playlist command.</value>
    ICommand AddAlbumToPlaylistCommand
    {
      get;
    }
    /// <summary>
    /// Gets the add playlist command.
    /// </summary>
    /// <value>The add playlist command.</value>
    ICommand AddPlaylistCommand
    {
      get;
    }
    /// <summary>
    /// Gets the add to playlist command.
    /// </summary>
    /// <value>The add to playlist command.</value>
    ICommand AddToPlaylistCommand
    {
      get;
    }
    /// <summary>
    /// Gets the delete playlist items command.
    /// </summary>
    /// <value>The delete playlist items command.</value>
    ICommand DeletePlaylistItemsCommand
    {
      get;
    }
    #endregion
  }
}
