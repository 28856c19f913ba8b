using System;
using System.Collections;
using System.Collections.ObjectModel;
using System.Data;
using System.Windows.Input;
using Evvinor.Interface.Framework;
using Evvinor.Interface.MainUI;
using Evvinor.Interface.Multimedia;
using Evvinor.Plugin.MusicStore.Core;
using Evvinor.Plugin.MusicStore.Models;

namespace Evvinor.Plugin.MusicStore.Interfaces
{
  /// <summary>
  /// IMusicStorePlaylistManager interface.
  /// </summary>
  public interface IMusicStorePlaylistManager
  {
    event PlaylistDeletedEventHandler PlaylistDeletedCompleted;
    event PlaylistUpdateEventHandler PlaylistUpdate;
    IPlayerControl Player
    {
      get;
    }
    /// <summary>
    /// Gets the streaming play list.
    /// </summary>
    /// <value>The streaming play list.</value>
    ObservableCollection<IPluginPlaylist> PlaylistList
    {
			get;
    }

    #region -- ICommand... ------------------------------
    /// <summary>
    /// Gets the rename playlist command.
    /// </summary>
    /// <value>The rename playlist command.</value>
    ICommand RenamePlaylistCommand
    {
      get;
    }
    #endregion

    /// <summary>
    /// Gets the current playlist
    /// </summary>
    IPluginPlaylist CurrentPlaylist
    {
      get;
    }

    void Init();

    void PlayStopByNavigate();

    /// <summary>
    /// 특정 아이템에 매핑되는 Playlist에서 아이템 또는 선택된 아이템부터 정렬 후 플레이 될 수 있도록 하는 메서드
    /// </summary>
    void PlaybackItems(IPluginPlaylist playlist, IList iList, Song item);
    /// <summary>
    /// Pauses playback
    /// </summary>
    void Pause();
    /// <summary>
    /// Stops playback
    /// </summary>
    void PlayStop();
    /// <summary>
    /// Adds item(s) a specified playlist
    /// </summary>
    void AddToPlaylist(IPluginPlaylist playlist, IList iList);
    /// <summary>
    /// Adds a playlist
    /// </summary>
    string AddPlaylist(EPlaylistType playlistType);
    string AddPlaylist(EPlaylistType playlistType, string newPlaylistName);
    /// <summary>
    /// Deletes playlist
    /// </summary>
    void DeletePlaylistCore(IPluginPlaylist playlist);
    /// <summary>
    /// Deletes playlist item(s) in a specified playlist
    /// </summary>
    void DeletePlaylistItems(IPluginPlaylist playlist, IList iList);
    /// <summary>
    /// 현재 재생목록에 포함될 수 있는 곡인지 확인 후 리스트를 리턴한다
    /// </summary>
    /// <returns>The current playlist items for streaming.</returns>
    /// <param name="iPluginPlaylist">Playlist.</param>
    IList CheckCurrentPlaylistItems(IPluginPlaylist iPluginPlaylist);

    /// <summary>Return playlist item table list</summary>
    /// <param name = "type">Type of playlist.</param>
    DataTable GetPlaylistItemsTable(string playlistName, EPlaylistType type);
  }
}
