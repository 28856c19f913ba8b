using System;
using System.Windows.Controls;
using Evvinor.UI.Controls;
using Evvinor.Interface.Framework;
using Evvinor.Plugin.MusicStore.Core;

namespace Evvinor.Plugin.MusicStore.Views.Popup
{
  /// <summary>
  /// PopupCloseEventHandler.
  /// </summary>
  public delegate void PopupCloseEventHandler(object sender, EventArgs args);
}
