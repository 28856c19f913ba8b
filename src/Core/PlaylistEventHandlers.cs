/*
 * Delegate types for playlist deletion, carrying PlaylistEventArgs, and for plain update
 * notifications.
 */
using System;

namespace Evvinor.Plugin.MusicStore.Core
{
  public delegate void PlaylistDeletedEventHandler(object sender, PlaylistEventArgs args);

  public delegate void PlaylistUpdateEventHandler(object sender, EventArgs args);
}
