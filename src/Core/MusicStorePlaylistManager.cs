/*
 * Manages the music store's playlists and its share of the host media player. Playlist rows live
 * in a database table reached through MusicStoreDBManager, and the table's row add, change and
 * delete events keep the framework's PlaylistList collection in step, with the purchased list kept
 * last. Playing a playlist copies its items into CurrentPlaylistItems, which backs the
 * MusicStorePlayListProvider attached to the player; player events then update each Song's play
 * state. Around playback, one shared CookieHelper sends mapping requests to check streaming
 * rights, check holdback status and end streaming. Each asynchronous reply is matched by hash
 * code, and UI work is queued on the WPF dispatcher. Init wires the table, menu, player and
 * download handlers after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Evvinor.Interface.Database;
using Evvinor.Interface.Device;
using Evvinor.Interface.Framework;
using Evvinor.Interface.MainUI;
using Evvinor.Interface.Multimedia;
using Evvinor.Interface.Multimedia.MediaPlay;
using Evvinor.Interface.Util;
using Evvinor.Locale.Resources;
using Evvinor.MVVM;
using Evvinor.Plugin.MusicStore.Core.Utils;
using Evvinor.Plugin.MusicStore.Interfaces;
using Evvinor.Plugin.MusicStore.Models;
using Evvinor.Plugin.StoreLib.Helpers;
using Evvinor.Plugin.StoreLib.Interfaces;
using Evvinor.Plugin.StoreLib.Popup;
using Evvinor.UI.Controls;
using System.Windows.Documents;
using System.Runtime.CompilerServices;
using System.Xml.Linq;
using Evvinor.UI.Dialogs;
using System.Windows.Threading;

namespace Evvinor.Plugin.MusicStore.Core
{
    /// <summary>
    /// Implements IMusicStorePlaylistManager. Most playlist and player work goes through the Plugin
    /// it is built with, so that plugin must expose a PluginHost.
    /// </summary>
    public class MusicStorePlaylistManager : IMusicStorePlaylistManager
    {
        #region Members

        /// <summary>
        /// Backing list for CurrentPlaylistItems. It is created empty on first read when nothing
        /// has been assigned.
        /// </summary>
        private IList _currentPlaylistItems = null;
        /// <summary>
        /// PlayListProvider is built from the list this getter returns at that moment. The methods
        /// below clear, add to and remove from that same list rather than assigning a new one.
        /// </summary>
        public IList CurrentPlaylistItems
        {
            get 
            {
                if (_currentPlaylistItems == null)
                    _currentPlaylistItems = new List<Song>();
                return _currentPlaylistItems; 
            }
            set { _currentPlaylistItems = value; }
        }

        /// <summary>
        /// Playlist whose items are loaded in CurrentPlaylistItems. Additions, deletions and
        /// downloads compare against it by name and type to decide whether the in-memory list must
        /// change along with the database.
        /// </summary>
        private IPluginPlaylist _currentPlaylist = null;
        public IPluginPlaylist CurrentPlaylist
        {
            get { return _currentPlaylist; }
            set
            {
                _currentPlaylist = value;
            }
        }
        #region Event

        /// <summary>
        /// Host plugin. It is cast to IPlayerControlFramework for the player and to
        /// IPlaylistFramework for the playlist collection and selection.
        /// </summary>
        public IPlugin Plugin { get; set; }

        public event PlaylistDeletedEventHandler PlaylistDeletedCompleted;
        /// <summary>
        /// Raised by DeletePlaylistCore only after the playlist row was removed from the database.
        /// </summary>
        public void OnPlaylistDeletedCompleted(PlaylistEventArgs args)
        {
            if (PlaylistDeletedCompleted != null)
            {
                PlaylistDeletedCompleted(this, args);
            }
        }

        public event PlaylistUpdateEventHandler PlaylistUpdate;
        /// <summary>
        /// Raised after a rename, after a cancelled rename and after a batch add that no holdback
        /// limited, so listeners can refresh.
        /// </summary>
        public void OnPlaylistUpdate(EventArgs args)
        {
            if (PlaylistUpdate != null)
            {
                PlaylistUpdate(this, args);
            }
        }
        #endregion Event

        /// <summary>
        /// Default title for new custom playlists and the header of the plugin's add-playlist menu
        /// item. GetNewPlaylistTitle appends numeric suffixes to it when it is taken.
        /// </summary>
        public string NewPlaylistName
        {
            get { return Res.MNU_Streamin; }
        }

        /// <summary>
        /// Display name of the BUY_LIST playlist. LoadPlaylists overwrites that playlist's stored
        /// name with it, and AddPlaylist creates the purchased row under it.
        /// </summary>
        public string PurchasedPlayListName
        {
            get { return Res.MNU_PurchasedPlaylist; }
        }

        private IPlayerControl _player;
        /// <summary>
        /// Looks up the shared player lazily. The field is cached only once a non-null player is
        /// found. While the plugin lacks IPlayerControlFramework or its player is null, each read
        /// tries again and returns null.
        /// </summary>
        public IPlayerControl Player
        {
            get
            {
                if (_player == null)
                {
                    var iPlayerControlFramework = this.Plugin as IPlayerControlFramework;
                    if (iPlayerControlFramework != null)
                    {
                        if (iPlayerControlFramework.Player != null)
                        {
                            _player = iPlayerControlFramework.Player;
                        }
                        if (_player != null)
                        {
                            // Attaches this manager's provider the first time the player is
                            // obtained. Playback then reads from CurrentPlaylistItems until
                            // another provider replaces it.
                            _player.PlayListProvider = PlayListProvider;
                        }
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][MusicStorePlaylisManager][Player] iPlayerControlFramework is null");
                    }
                }
                return _player;
            }
        }
        
        #region PlayList

        private MusicStorePlayListProvider _playListProvider;
        /// <summary>
        /// Created on first read around CurrentPlaylistItems. PlaybackItems reattaches it to the
        /// player if another provider has taken over.
        /// </summary>
        private MusicStorePlayListProvider PlayListProvider
        {
            get
            {
                if (_playListProvider == null)
                {
                    _playListProvider = new MusicStorePlayListProvider(CurrentPlaylistItems);
                }
                return _playListProvider;
            }
        }

        #endregion PlayList

        #region MusicStoreDBManager

        /// <summary>
        /// Created in the constructor from the host's CoreDBManager. PlaylistTable and
        /// PurchasedPlaylistItemsTable read straight through it.
        /// </summary>
        private MusicStoreDBManager _databaseManager;
        public MusicStoreDBManager MSDBManager
        {
            get { return _databaseManager; }
        }

        #endregion MusicStoreDBManager

        /// <summary>
        /// Table of playlist property rows. InitPlaylistList subscribes to its RowChanged and
        /// RowDeleted events to keep PlaylistList in sync.
        /// </summary>
        public DataTable PlaylistTable
        {
            get { return _databaseManager.PlaylistPropertyTable; }
        }

        public DataTable PurchasedPlaylistItemsTable
        {
            get { return _databaseManager.PurchasedPlaylistItemsTable; }
        }
        /// <summary>
        /// Not cached: each read fetches the framework's collection. It returns null, with a log
        /// line, when the plugin isn't an IPlaylistFramework or its collection is null. The sort
        /// and load methods clear and refill this same collection instance.
        /// </summary>
        public System.Collections.ObjectModel.ObservableCollection<IPluginPlaylist> PlaylistList
        {
            get
            {
                var iPlaylistFramework = this.Plugin as IPlaylistFramework;
                if (iPlaylistFramework != null)
                {
                    if (iPlaylistFramework.PlaylistList != null)
                    {
                        return iPlaylistFramework.PlaylistList;
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][MusicStorePlaylistManager] playlistList is null.");
                        return null;
                    }
                }
                EvvinorLogger.Log("[MS][MusicStorePlaylistManager] iPlaylistFramewor is null.");
                return null;
            }
        }

        private ContextMenu _purchasedPlaylistContextMenu;
        /// <summary>
        /// Context menu handed to PurchasedPlaylist; it is created empty on first read.
        /// </summary>
        public ContextMenu PurchasedPlaylistContextMenu
        {
            get
            {
                if (_purchasedPlaylistContextMenu == null)
                {
                    _purchasedPlaylistContextMenu = new ContextMenu();
                }
                return _purchasedPlaylistContextMenu;
            }
        }

        private PluginPlaylist _purchasedPlaylist;
        /// <summary>
        /// Purchased playlist built on first read, carrying PurchasedPlaylistContextMenu. It is a
        /// separate object from the BUY_LIST entries that LoadPlaylists and
        /// PlaylistTable_RowChanged create for PlaylistList.
        /// </summary>
        public PluginPlaylist PurchasedPlaylist
        {
            get
            {
                if (_purchasedPlaylist == null)
                {
                    _purchasedPlaylist = new PluginPlaylist(PurchasedPlayListName);
                    _purchasedPlaylist.ContextMenu = PurchasedPlaylistContextMenu;
                }
                return _purchasedPlaylist;
            }
        }

        #endregion

        private RelayCommand _addPlaylistCommand;
        /// <summary>
        /// Created once. Its parameter goes to AddPlaylistCommand_Execute, which expects a boxed
        /// EPlaylistType, such as the CUSTOM value that InitPluginContextMenu supplies.
        /// </summary>
        public ICommand AddPlaylistCommand
        {
            get
            {
                if (_addPlaylistCommand == null)
                {
                    _addPlaylistCommand = new RelayCommand(param => AddPlaylistCommand_Execute(param), AddPlaylistCommand_CanExecute);
                }
                return _addPlaylistCommand;
            }
        }

        /// <summary>
        /// Adding a playlist is allowed in every state.
        /// </summary>
        virtual public bool AddPlaylistCommand_CanExecute(object sender)
        {
            return true;
        }

        virtual public void AddPlaylistCommand_Execute(object sender)
        {
            // Unboxes the command parameter, so a null or non-EPlaylistType parameter throws here.
            // AddPlaylist(type) then creates the playlist and, for CUSTOM, opens it for naming.
            AddPlaylist((EPlaylistType)sender);
        }

        private RelayCommand _deletePlaylistCommand;
        virtual public ICommand DeletePlaylistCommand
        {
            get
            {
                if (_deletePlaylistCommand == null)
                {
                    _deletePlaylistCommand = new RelayCommand(DeletePlaylistCommand_Execute, DeletePlaylistCommand_CanExecute);
                }
                return _deletePlaylistCommand;
            }
        }

        /// <summary>
        /// Returns false only for a MenuItem whose tree item has a DataContext that is not a
        /// playlist or is the purchased list. Any other sender yields true, including null or a
        /// tree item with no DataContext.
        /// </summary>
        virtual public bool DeletePlaylistCommand_CanExecute(object sender)
        {
            MenuItem menuItem = sender as MenuItem;
            if(menuItem != null)
            {
                var pluginItem = menuItem.DataContext as IPluginTreeItem;
                if (pluginItem != null && pluginItem.DataContext != null)
                {
                    var playlist = pluginItem.DataContext as IPluginPlaylist;

                    if (playlist == null)
                        return false;

                    if (playlist.PlaylistType == EPlaylistType.BUY_LIST)
                        return false;
                }
            }
            return true;
        }

        //FrameworkElement의 DataContext에 IPluginTreeItem의 Type이 할당되어있음.
        virtual public void DeletePlaylistCommand_Execute(object sender)
        {
            // The sender is the MenuItem itself, because GetPlaylistContextMenu sets each item's
            // CommandParameter to the item. DeletePlaylist follows its DataContext to the
            // playlist.
            DeletePlaylist(sender as FrameworkElement);
        }

        private RelayCommand _renamePlaylistCommand;
        virtual public ICommand RenamePlaylistCommand
        {
            get
            {
                if (_renamePlaylistCommand == null)
                {
                    _renamePlaylistCommand = new RelayCommand(RenamePlaylistCommand_Execute, RenamePlaylistCommand_CanExecute);
                }
                return _renamePlaylistCommand;
            }
        }

        /// <summary>
        /// Same rule as DeletePlaylistCommand_CanExecute: the purchased list and tree items that
        /// are not playlists cannot be renamed.
        /// </summary>
        virtual public bool RenamePlaylistCommand_CanExecute(object sender)
        {
            MenuItem menuItem = sender as MenuItem;
            if(menuItem != null)
            {
                var pluginItem = menuItem.DataContext as IPluginTreeItem;
                if (pluginItem != null && pluginItem.DataContext != null)
                {
                    var playlist = pluginItem.DataContext as IPluginPlaylist;

                    if (playlist == null)
                        return false;

                    if (playlist.PlaylistType == EPlaylistType.BUY_LIST)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Runs in two phases. A MenuItem sender switches the tree item into edit mode. When
        /// editing ends, EditableTextChangedEventArgs arrive here, and the new name is checked,
        /// made unique if needed and written to the database.
        /// </summary>
        virtual public void RenamePlaylistCommand_Execute(object sender)
        {
            if (sender is MenuItem)
            {
                MenuItem menuItem = sender as MenuItem;
                if (menuItem != null)
                {
                    var pluginItem = menuItem.DataContext as IPluginTreeItem;
                    if (pluginItem != null)
                    {
                        pluginItem.IsInEditMode = true;
                    }
                }
            }
            else if (sender is EditableTextChangedEventArgs)
            {
                EditableTextChangedEventArgs e = sender as EditableTextChangedEventArgs;
                // Nothing is renamed when the text is unchanged or either value is missing.
                if (e.OldValue == e.NewValue || e.OldValue == null || e.NewValue == null)
                {
                    return;
                }
                var editableTextBlock = e.Source as EditableTextBlock;
                if (editableTextBlock != null)
                {
                    var pluginItem = editableTextBlock.DataContext as IPluginTreeItem;
                    if (pluginItem != null)
                    {
                        var playlist = pluginItem.DataContext as PluginPlaylist;

                        // An empty name cancels the edit. The in-memory name goes back to OldValue
                        // and the playlist is reselected, with no database write.
                        if (e.NewValue == "")
                        {
                            //playlist create cancel
                            if (playlist == null) return;
                            playlist.Name = e.OldValue;
                            OnPlaylistUpdate(new EventArgs());
                            this.Plugin.PluginHost.PluginTree.SelectPlaylist(this.Plugin, playlist.Name);
                            return;
                        }

                        // Counts entries in PlaylistList whose Name equals the edited playlist's
                        // current Name, the playlist itself included, so a count of 1 means the
                        // name is unique. With no playlist behind the tree item the count stays 0
                        // and the plain rename path runs.
                        int sameNameCount = 0;
                        foreach (IPluginPlaylist p in this.PlaylistList)
                        {
                            if (playlist != null && p.Name == playlist.Name)
                            {
                                sameNameCount += 1;
                            }
                        }

                        if (sameNameCount <= 1)
                        {
                            // Renames by the old name in the database; PlaylistTable_RowChanged
                            // moves the entry to its sorted place when the table row changes. The
                            // thread then waits 100 ms before raising PlaylistUpdate and selecting
                            // the new name.
                            bool result = MSDBManager.RenamePlaylist(e.OldValue, e.NewValue);
                            e.Handled = true;
                            if (result)
                            {
                                Thread.Sleep(100);
                                OnPlaylistUpdate(new EventArgs());
                                this.Plugin.PluginHost.PluginTree.SelectPlaylist(this.Plugin, e.NewValue);
                                return;
                            }
                        }
                        else //타이틀 중복시 name 처리.
                        {
                            // Name clash: picks the first free variant and renames to it instead.
                            // For example, it picks "Road (2)" when another playlist already holds
                            // "Road".
                            string changeName = GetDuplicatePlaylistSolveName(e.NewValue);

                            if (pluginItem != null)
                            {
                                // The in-memory name takes the resolved name first. The database
                                // rename still locates the row by OldValue.
                                playlist.Name = changeName;
                                bool result = MSDBManager.RenamePlaylist(e.OldValue, changeName);
                                e.Handled = true;
                                if (result)
                                {
                                    Thread.Sleep(100);
                                    OnPlaylistUpdate(new EventArgs());
                                    this.Plugin.PluginHost.PluginTree.SelectPlaylist(this.Plugin, changeName);
                                    return;
                                }
                            }
                            else
                            {
                                bool result = MSDBManager.RenamePlaylist(e.OldValue, e.NewValue);
                                e.Handled = true;
                                if (result)
                                {
                                    Thread.Sleep(100);
                                    OnPlaylistUpdate(new EventArgs());
                                    this.Plugin.PluginHost.PluginTree.SelectPlaylist(this.Plugin, e.NewValue);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns name when no playlist has it; otherwise it returns name plus " (2)", " (3)" and
        /// so on, whichever is free first. For example, with "Mix" and "Mix (2)" taken it returns
        /// "Mix (3)". Count + 1 candidates are enough, because Count playlists can hold at most
        /// Count of those names.
        /// </summary>
        public string GetDuplicatePlaylistSolveName(string name)
        {
            for (int i = 0; i < (PlaylistList.Count + 1); i++)
            {
                string playlistTitle = name;
                if (i != 0)
                {
                    playlistTitle = playlistTitle + " (" + (i + 1).ToString() + ")";
                }
                if (FindPluginPlaylist(playlistTitle) == null)
                {
                    return playlistTitle;
                }
            }
            return name;
        }

        private RelayCommand _transferPlaylistToDeviceCommand;

        /// <summary>
        /// Command behind the transfer item of non-custom playlists, handed to
        /// DeviceMenulistService.SetDeviceMenuItems for the device submenu. Its Execute expects an
        /// IDeviceConnectionInfo parameter.
        /// </summary>
        virtual public ICommand TransferPlaylistToDeviceCommand
        {
            get
            {
                if (_transferPlaylistToDeviceCommand == null)
                {
                    _transferPlaylistToDeviceCommand = new RelayCommand(TransferPlaylistToDeviceCommand_Execute, TransferPlaylistToDeviceCommand_CanExecute);
                }
                return _transferPlaylistToDeviceCommand;
            }
        }

        /// <summary>
        /// Enabled only while the store manager's DeviceList holds at least one device.
        /// </summary>
        virtual public bool TransferPlaylistToDeviceCommand_CanExecute(object sender)
        {
            return (MusicStoreManager.Instance.DeviceList != null) && (MusicStoreManager.Instance.DeviceList.Count > 0);
        }

        /// <summary>
        /// Copies every file of the purchased list to the chosen device, whichever non-custom
        /// playlist's menu was used. A path that no longer exists shows a message and is skipped.
        /// Each existing file gets its own transfer call with the FORCE, RECURSIVE and
        /// OPEN_PROGRESS flags.
        /// </summary>
        virtual public void TransferPlaylistToDeviceCommand_Execute(object param)
        {
            var device = param as IDeviceConnectionInfo;
            if (device == null)
                return;
            // device.Parent selects the helper, and the device itself is passed with each file.
            IDeviceHelper deviceHelper = MusicStoreManager.Instance.Plugin.PluginHost.DeviceCenter.GetDeviceHelper(device.Parent);
            var purchasedPlaylistTable = GetPlaylistItemsTable(null, EPlaylistType.BUY_LIST);
            foreach (var row in purchasedPlaylistTable.Rows)
            {
                if (row is DataRow)
                {
                    var dataRow = row as DataRow;
                    var fullFilePath = dataRow["FilePath"].ToString();
                    if (!File.Exists(fullFilePath))
                    {
                        EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0343 + " : " + fullFilePath);
                        continue;
                    }
                    else
                    {
                        deviceHelper.TransferToDevice(new TransferDeviceASyncParam(device, new string[] { fullFilePath }), TransferDeviceASyncFlag.FORCE | TransferDeviceASyncFlag.RECURSIVE | TransferDeviceASyncFlag.OPEN_PROGRESS);
                    }

                }
            }
        }

        #region Player


        /// <summary>
        /// Streaming session state. ST_CheckStreaming sets it to PLAYING and ST_EndRequest sets it
        /// to STOP after sending EndStreaming. CheckURL reads it to decide whether a repeat of the
        /// current song needs a new check.
        /// </summary>
        private PlayStates _currentPlaySongState = PlayStates.STOP;
        /// <summary>
        /// Song most recently started by PlayPlayerItems. When a different song starts, the old one
        /// is set to STOP first.
        /// </summary>
        public Song CurrentPlaySong { get; set; }
        /// <summary>
        /// Lets the no-streaming-rights message appear once. It is set false after the first
        /// showing and is not set back in this class.
        /// </summary>
        private bool _ShowPopUp = true;
        #endregion

        /// <summary>
        /// Needs a plugin with a PluginHost, since the database manager is built here from its
        /// CoreDBManager. Playlist loading and event wiring wait for Init.
        /// </summary>
        public MusicStorePlaylistManager(IPlugin plugin)
        {
            this.Plugin = plugin;
            _databaseManager = new MusicStoreDBManager(this.Plugin.PluginHost.CoreDBManager);
        }

        /// <summary>
        /// Does nothing when either the framework collection or the table is missing. The table
        /// handlers are attached after the initial load, so only later row changes go through them.
        /// The final sort puts the purchased list last.
        /// </summary>
        private void InitPlaylistList()
        {
            if (PlaylistList == null || PlaylistTable == null)
                return;
            LoadPlaylists();
            PlaylistTable.RowChanged += PlaylistTable_RowChanged;
            PlaylistTable.RowDeleted += PlaylistTable_RowDeleted;
            PlayListSort();
        }

        public void PlayListSort()
        {
            // OrderBy with the default string comparer sorts names culture-sensitively and keeps
            // the original order for equal names.
            var orderByPlaylist = PlaylistList.OrderBy(x => x.Name);
            IPluginPlaylist buyPlaylist = null;
            System.Collections.ObjectModel.ObservableCollection<IPluginPlaylist> playlist = new System.Collections.ObjectModel.ObservableCollection<IPluginPlaylist>();
            foreach (IPluginPlaylist item in orderByPlaylist)
            {
                // The purchased entry is held aside so it can be appended after all others.
                if (item.PlaylistType == EPlaylistType.BUY_LIST)
                {
                    buyPlaylist = item;
                }
                else
                {
                    playlist.Add(item);
                }
            }
            if (buyPlaylist != null)
            {
                playlist.Add(buyPlaylist);
            }
            // The collection is cleared and refilled rather than replaced, since PlaylistList
            // hands out the framework's own collection and has no setter.
            PlaylistList.Clear();
            foreach (IPluginPlaylist playlistItem in playlist)
            {
                PlaylistList.Add(playlistItem);
            }
        }

        /// <summary>
        /// Rebuilds PlaylistList from table rows whose Store equals the current store name. Each
        /// row's PlaylistType is parsed as an integer and cast to EPlaylistType, so a non-numeric
        /// value throws. The purchased playlist is renamed to PurchasedPlayListName and added last;
        /// the others keep table order until InitPlaylistList sorts them.
        /// </summary>
        public void LoadPlaylists()
        {
            PlaylistList.Clear();
            IPluginPlaylist purchasePlaylist = null; //구매목록은 가장 마지막에 추가한다.
            foreach (DataRow playlistPropertyDataRow in PlaylistTable.Rows)
            {
                if (playlistPropertyDataRow["Store"].ToString().Equals(MusicStoreManager.Instance.CPInfo.GetStoreName()))
                {
                    var playlist = new PluginPlaylist(playlistPropertyDataRow.Field<String>("PlaylistName"),
                        (EPlaylistType)int.Parse(playlistPropertyDataRow["PlaylistType"].ToString()));
                    playlist.ContextMenu = GetPlaylistContextMenu(playlist);

                    playlist.TreeIconPath = "pack://application:,,,/MusicStore;Component/Images/store_icon_music01.png";
                    if (playlist.PlaylistType == EPlaylistType.BUY_LIST)
                    {
                        purchasePlaylist = playlist;
                    }
                    else
                    {
                        this.PlaylistList.Add(playlist);
                    }
                }
            }

            if (purchasePlaylist != null)
            {
                purchasePlaylist.Name = PurchasedPlayListName;
                this.PlaylistList.Add(purchasePlaylist);
            }
        }

        /// <summary>
        /// A deleted row's current values can no longer be read, so the name is taken from its
        /// Original version. A name that matches no entry is ignored.
        /// </summary>
        private void PlaylistTable_RowDeleted(object sender, DataRowChangeEventArgs e)
        {
            var playlist = FindPluginPlaylist(e.Row["PlaylistName", DataRowVersion.Original] as string);
            if (playlist == null)
                return;
            PlaylistList.Remove(playlist);
        }

        /// <summary>
        /// Guards AddPlaylist so the purchased playlist row is only created while no BUY_LIST entry
        /// is in PlaylistList.
        /// </summary>
        private bool IsExistPurchasedPlaylist()
        {
            foreach (var item in PlaylistList)
            {
                if (item.PlaylistType == EPlaylistType.BUY_LIST)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Position of the entry with the same type and name, or -1 when there is none.
        /// </summary>
        public int GetPlaylistIndex(IPluginPlaylist playlist)
        {
            int index = 0;
            foreach (IPluginPlaylist item in PlaylistList)
            {
                if (item.PlaylistType == playlist.PlaylistType && item.Name == playlist.Name)
                    return index;
                ++index;
            }
            return -1;
        }

        /// <summary>
        /// Position a renamed custom playlist would take in name order, ignoring purchased entries
        /// and the entry still named oldName. With A, C, E and the purchased list, renaming C to D
        /// returns 1: A precedes D, C is skipped and E stops the scan. Returns -1 when there are
        /// only purchased entries, or no entries at all.
        /// </summary>
        public int GetNewPlaylistIndex(string oldName, string newName)
        {
            int index = 0;
            bool exist = false;
            foreach (IPluginPlaylist item in PlaylistList)
            {
                if (item.PlaylistType == EPlaylistType.BUY_LIST)
                    continue;
                exist = true;
                if (oldName == item.Name)
                    continue;
                if (newName.CompareTo(item.Name) < 0)
                    return index;
                ++index;
            }
            if (exist == false)
                return -1;
            return index;
        }

        /// <summary>
        /// Insertion point that keeps entries of one type in name order ahead of the purchased
        /// list. The scan stops at the first purchased entry or at the first same-type entry whose
        /// name sorts after the new one. With A, C and the purchased list, B gets 1 and Z gets 2.
        /// </summary>
        public int GetInsertItemIndex(IPluginPlaylist playlist)
        {
            int index = 0;
            foreach (IPluginPlaylist item in PlaylistList)
            {
                if (item.PlaylistType == EPlaylistType.BUY_LIST ||
                    playlist.PlaylistType == item.PlaylistType && playlist.Name.CompareTo(item.Name) < 0)
                    break;
                ++index;
            }
            return index;
        }

        /// <summary>
        /// Mirrors table changes into PlaylistList, for rows of the current store only. Add inserts
        /// a new entry in sorted position, or appends a purchased one. Change moves the entry found
        /// under the row's original name to the position of its new name. Other actions are
        /// ignored.
        /// </summary>
        private void PlaylistTable_RowChanged(object sender, DataRowChangeEventArgs e)
        {
            switch (e.Action)
            {
                case DataRowAction.Add:
                    if (e.Row["Store"].ToString().Equals(MusicStoreManager.Instance.CPInfo.GetStoreName()))
                    {
                        // Parsed the same way as in LoadPlaylists. A purchased entry added here
                        // keeps the name stored in its row.
                        var playlist = new PluginPlaylist(e.Row.Field<String>("PlaylistName"), (EPlaylistType)int.Parse(e.Row["PlaylistType"].ToString()));
                        playlist.ContextMenu = GetPlaylistContextMenu(playlist);
                        if (playlist.PlaylistType == EPlaylistType.BUY_LIST)  //구매 목록
                        {
                            playlist.TreeIconPath = "pack://application:,,,/MusicStore;Component/Images/store_icon_music01.png";
                            this.PlaylistList.Add(playlist);
                        }
                        else
                        {
                            playlist.TreeIconPath = "pack://application:,,,/MusicStore;Component/Images/store_icon_music01.png";
                            int index = GetInsertItemIndex(playlist);
                            this.PlaylistList.Insert(index, playlist);
                        }
                    }
                    break;
                case DataRowAction.Change:
                    #region 중복 이름에 대한 처리
                    if (e.Row["Store"].ToString().Equals(MusicStoreManager.Instance.CPInfo.GetStoreName()))
                    {
                        // The PlaylistList entry still has the old name, so it is looked up
                        // through the row's Original version. If no entry has that name, the
                        // handler returns. That happens after the duplicate-name branch of
                        // RenamePlaylistCommand_Execute has already renamed the entry in memory.
                        var currentName = e.Row["PlaylistName", DataRowVersion.Original] as string;
                        var foundPlaylist = FindPluginPlaylist(currentName);

                        if (foundPlaylist == null)
                            return;
                        // The entry is removed before it is renamed, so GetInsertItemIndex doesn't
                        // compare it with itself.
                        PlaylistList.Remove(foundPlaylist);
                        foundPlaylist.Name = e.Row["PlaylistName"] as string;
                        int index = GetInsertItemIndex(foundPlaylist);
                        PlaylistList.Insert(index, foundPlaylist);
                    }
                    #endregion 중복 이름에 대한 처리
                    break;
            }
        }

        /// <summary>
        /// Picks a unique title for a new custom playlist. A null title falls back to
        /// NewPlaylistName, and a taken title gets " (2)", " (3)" and so on, as in
        /// GetDuplicatePlaylistSolveName; for example, "New" and "New (2)" being taken gives "New
        /// (3)".
        /// </summary>
        private string GetNewPlaylistTitle(string title)
        {
            if (title == null)
                title = NewPlaylistName;

            for (int i = 0; i < (this.PlaylistList.Count + 1); i++)
            {
                string playlistTitle = title;
                if (i != 0)
                {
                    playlistTitle = playlistTitle + " (" + (i + 1).ToString() + ")";
                }
                if (FindPluginPlaylist(playlistTitle) == null)
                {
                    return playlistTitle;
                }
            }
            return NewPlaylistName;
        }

        /// <summary>
        /// Case-sensitive exact match on Name; returns the first match, or null. The loop casts
        /// each entry to PluginPlaylist.
        /// </summary>
        private PluginPlaylist FindPluginPlaylist(string title)
        {
            foreach (PluginPlaylist item in this.PlaylistList)
            {
                if (item.Name.Equals(title))
                    return item;
            }
            return null;
        }

        /// <summary>
        /// Puts the song title and artist on the player's display. A null song leaves the display
        /// unchanged.
        /// </summary>
        private void ShowDisplay(Song data)
        {
            if (data != null)
            {
                Player.DisplayMessageMain = data.SongTitle;
                Player.DisplayMessageSub = data.ArtistName;
            }
        }

        /// <summary>
        /// Ignores the event while another plugin owns the player. With no owner yet, this plugin
        /// takes up the playback.
        /// </summary>
        private void Player_Played(IMediaPlayControl obj)
        {

            if (Player.OwnerPlugin != null && Player.OwnerPlugin != this.Plugin)
                return;
            string source = obj.Source;
            PlayPlayerItems(source);
        }

        /// <summary>
        /// Previous and next both hand the new source to PlayPlayerItems, the same path Played
        /// takes.
        /// </summary>
        private void PlayList_PrevItemPlayed(IPlayListControl arg1, string arg2)
        {
            PlayPlayerItems(arg2);
        }

        private void PlayList_NextItemPlayed(IPlayListControl arg1, string arg2)
        {
            PlayPlayerItems(arg2);
        }

        private void Player_SpecificItemPlayed(IPlayListControl arg1, int arg2, string arg3)
        {
        }

        #region 이어듣기

        /// <summary>
        /// One helper carries every mapping request: CheckStreaming, EndStreaming and HoldbackInfo.
        /// Handlers attach to its single HttpRequestCompleted event, so the streaming and holdback
        /// handlers filter replies by the hash code their request returned.
        /// </summary>
        private CookieHelper _ST_CookieHelper;
        private CookieHelper ST_ServiceCookieHelper
        {
            get
            {
                if(_ST_CookieHelper == null)
                    _ST_CookieHelper = new CookieHelper();

                return _ST_CookieHelper;
            }
        }

        /// <summary>
        /// Normal start of play, not treated as a seek.
        /// </summary>
        private void ST_CheckStreaming(string source)
        {
            ST_CheckStreaming(source, false);
        }

        /// <summary>
        /// Returns false only when a sign-in provider exists and the user is signed out or not
        /// entitled to stream. A missing CPInfo or provider counts as allowed.
        /// </summary>
        private bool CheckEnableUseStreaming()
        {
            if (MusicStoreManager.Instance.CPInfo != null && MusicStoreManager.Instance.CPInfo.GetSignInProvider() != null)
            {
                if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState() ||
                    !MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetEnableUseStreaming())
                {
                    EvvinorLogger.Log(String.Format("[MusicStore] CheckStreaming SignIn {0} UseStreaming {1}", MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState(), MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetEnableUseStreaming()));
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// The streaming check needs a song with a play time and a streaming URL. Otherwise the
        /// reason is logged, a stop is queued on the UI dispatcher and false is returned.
        /// </summary>
        private bool CheckCurrentSong(Song currentSong)
        {
            if (currentSong == null || currentSong.SongPlayTime == null || currentSong.StreamingUrl == null)
            {
                if (currentSong == null)
                {
                    EvvinorLogger.Log("[MusicStore] Music Stop CurrentSong is Null");
                }
                else
                {
                    if (currentSong.SongPlayTime == null)
                    {
                        EvvinorLogger.Log("[MusicStore] Music Stop CurrentSong.SongPlayTime is Null");
                    }
                    if (currentSong.StreamingUrl == null)
                    {
                        EvvinorLogger.Log("[MusicStore] Music Stop CurrentSong.StreamingUrl is null");
                    }
                }
                //구매목록에 매핑 태깅 길이보다 파일이 짧아 오류 발생
                System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    if(Player != null)
                        Player.Stop();
                }));
                return false;
            }

            return true;
        }

        /// <summary>
        /// Streaming-rights check, run when play starts and on seeks. After the permission, player,
        /// provider and song checks, CheckURL may send a CheckStreaming request. Either way, the
        /// song's URL is recorded as current and the session state becomes PLAYING.
        /// </summary>
        private void ST_CheckStreaming(string source, bool IsPlayerSlider_Click)
        {
            if (!CheckEnableUseStreaming())
                return;

            if (Player == null)
                return;

            MusicStorePlayListProvider musicStorePlayListProvider = Player.PlayListProvider as MusicStorePlayListProvider;
            if (musicStorePlayListProvider == null)
                return;

            Song currentSong = musicStorePlayListProvider.GetSong(source);

            if (!CheckCurrentSong(currentSong))
            {
                return;
            }

            String requestURL = String.Empty;

            // An empty result means no request was sent, as for a repeat of the current song while
            // the state is PLAYING.
            requestURL = CheckURL(IsPlayerSlider_Click, currentSong, requestURL);
            if (!String.IsNullOrEmpty(requestURL))
            {
                EvvinorLogger.Log(String.Format("[MusicStore] Music : {0} ", requestURL));
            }

            if(currentSong != null)
                CurrentPlaySongURL = currentSong.StreamingUrl;
            CurrentPlaySongState = PlayStates.PLAYING;
        }

        /// <summary>
        /// Decides which CheckStreaming request, if any, to send. A seek, or the current song while
        /// the state is STOP, reports the remaining time. The current song while PLAYING sends
        /// nothing. A different song reports its full length.
        /// </summary>
        private String CheckURL(bool IsPlayerSlider_Click, Song currentSong, String requestURL)
        {
            if (currentSong == null || currentSong.StreamingUrl == null)
            {
                //구매목록에 매핑 태깅 길이보다 파일이 짧아 오류 발생
                System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                {
                    if (Player != null)
                        Player.Stop();
                }));
                return String.Empty;
            }

            if ((!String.IsNullOrEmpty(CurrentPlaySongURL) && currentSong.StreamingUrl.Equals(CurrentPlaySongURL))
                        || IsPlayerSlider_Click) // 동일한 재생목록이 아닌 미리듣기의 경우도 재생곡과 넘어온곡이 동일한것처럼 처리한다.
            {
                if (IsPlayerSlider_Click || PlayStates.STOP == CurrentPlaySongState)
                {
                    requestURL = PlayerTimeUsing(currentSong);
                }
            }
            else
            {
                requestURL = CurrentSongUsing(currentSong);
            }
            return requestURL;
        }

        /// <summary>
        /// Sends CheckStreaming with the song's full length in seconds, parsed from SongPlayTime:
        /// "205" gives 205, "3:25" gives 205 and "1:02:03" gives 3723. Four or more parts leave 0,
        /// and a non-numeric part makes int.Parse throw.
        /// </summary>
        private String CurrentSongUsing(Song currentSong)
        {
            String requestURL;
            
            //1. 현재곡 길이를 이융해서 체크 호출
            string[] currentSpendTime = currentSong.SongPlayTime.Split(':');
            int duration = 0;
            if (1 == currentSpendTime.Length) //second only
            {
                duration = int.Parse(currentSpendTime[0]);
            }
            else if (2 == currentSpendTime.Length) //minute:second
            {
                duration = int.Parse(currentSpendTime[0]) * 60 + int.Parse(currentSpendTime[1]);
            }
            else if (3 == currentSpendTime.Length) //hour:minute:second
            {
                duration = ((int.Parse(currentSpendTime[0]) * 60) + int.Parse(currentSpendTime[1])) * 60 + int.Parse(currentSpendTime[2]);
            }
            requestURL = String.Format("{0}/mapping.action?key=CheckStreaming&duration={1}&streamingType=S&uid={2}"
                    , CommonResource.KTDomainName, duration, currentSong.SongUid);
            // The returned hash code identifies this request, so requestCompleted ignores other
            // replies. One handler is attached for each request sent.
            StreamingHashCode = ST_ServiceCookieHelper.HttpWebRequestAsync(requestURL);
            ST_ServiceCookieHelper.HttpRequestCompleted += requestCompleted;
            // Resets the drift baseline, so Player_ProgressUpdated measures from zero for the
            // newly checked song.
            BeforePlayedTime = new TimeSpan();
            return requestURL;
        }

        /// <summary>
        /// Sends CheckStreaming with the time left in the player, truncated to whole seconds. For
        /// example, a 240 s track at 95.6 s reports 144.
        /// </summary>
        private String PlayerTimeUsing(Song currentSong)
        {
            String requestURL;
            //1. 현재곡-PlayerTime 이용해서 호출
            requestURL = String.Format("{0}/mapping.action?key=CheckStreaming&duration={1}&StreamingType=S&uid={2}"
                , CommonResource.KTDomainName, (int)(Player.Total.TotalSeconds - Player.Current.TotalSeconds), currentSong.SongUid);
            StreamingHashCode = ST_ServiceCookieHelper.HttpWebRequestAsync(requestURL);
            ST_ServiceCookieHelper.HttpRequestCompleted += requestCompleted;
            return requestURL;
        }

        /// <summary>
        /// Streaming URL of the song last checked. It is compared with the player's source to spot
        /// a repeat of that song and to limit seek checks to it.
        /// </summary>
        private String CurrentPlaySongURL { get; set; }

        /// <summary>
        /// Hash code of the latest CheckStreaming request; replies to earlier requests are dropped.
        /// </summary>
        private int StreamingHashCode { get; set; }

        private PlayStates CurrentPlaySongState
        {
            get { return _currentPlaySongState; }
            set { _currentPlaySongState = value; }
        }

        /// <summary>
        /// Handles the CheckStreaming reply. Only the reply matching StreamingHashCode is used, and
        /// one attached copy of the handler is removed. If the XML has a DuplicationStreaming
        /// element whose Result is false, playback stops and its Description is shown on the UI
        /// thread. Boolean.TryParse yields false for an unparsable Result, which also stops
        /// playback; bad XML or missing child elements end in the catch and are only logged.
        /// </summary>
        private void requestCompleted(object sender, HttpRequestDataEventArgs args)
        {
            try
            {
                if (args.ReqHashCode != StreamingHashCode)
                    return;

                ST_ServiceCookieHelper.HttpRequestCompleted -= requestCompleted;
                EvvinorLogger.Log(String.Format("[MusicStore] Music CheckStreaming Response : {0} - jdoe", args.Data.Replace("\n", "")));

                XDocument doc = XDocument.Parse(args.Data);
                var root = doc.Root;

                if (doc.Root.Element("DuplicationStreaming") != null)
                {
                    bool result = true;
                    Boolean.TryParse(root.Element("DuplicationStreaming").Element("Result").Value, out result);

                    string errorCode = root.Element("DuplicationStreaming").Element("ErrorCode").Value;
                    string Description = root.Element("DuplicationStreaming").Element("Description").Value;

                    if (!result)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            Player.Stop();
                            EvvinorMessageBox.Show(Description);
                        }));
                    }
                }
            }
            catch (Exception ex)
            {
                EvvinorLogger.Log(String.Format("[MusicStore] Music CheckStreaming Exception Message : {0} - jdoe", ex.Message));

                EvvinorLogger.Log(String.Format("[MusicStore] Music CheckStreaming Exception Message : {0} - jdoe", ex.Source));
            }
        }
        #endregion  이어듣기

        /// <summary>
        /// Common path when the player starts an item. It runs the streaming check and looks up the
        /// Song for the source. It then takes player ownership, checks holdback and the adult
        /// restriction, and marks the song PLAYING. A source without a Song ends the method. With
        /// another provider attached, the player is stopped and cleared only if this plugin owns
        /// it.
        /// </summary>
        private void PlayPlayerItems(string source)
        {
            ST_CheckStreaming(source);

            MusicStorePlayListProvider musicStorePlayListProvider = Player.PlayListProvider as MusicStorePlayListProvider;
            if (musicStorePlayListProvider != null)
            {
                Song data = musicStorePlayListProvider.GetSong(source);

                if (data == null) return;
                Player.DisplayMessageMain = data.SongTitle;
                Player.DisplayMessageSub = data.AlbumTitle;

                if (Player.OwnerPlugin != this.Plugin)
                    Player.OwnerPlugin = this.Plugin;

                // Unless a holdback result has just allowed this item, playback pauses while
                // CheckHoldbackInfo asks the server. HoldbackInfoRequestCompleted sets isHoldBack
                // before calling Play, and AddToPlaylist sets it as well. The flag is cleared
                // right after, so it covers one pass.
                if (!isHoldBack)
                {
                    Player.Pause();
                    CheckHoldbackInfo(data);
                }

                isHoldBack = false;

                //19세 미만곡은 로그인하지 않은 경우 미리듣기 불가
                if (data.Under19Yn)
                {
                    if (MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                    {
                        if(!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetIsAdult())
                        {
                            Player.Pause();
                            if (Player.IsNextPlayItem())
                            {
                                Player.PlayNext();
                            }

                            return;
                        }
                    }
                    else
                    {
                        Player.Pause();
                        if (EvvinorMessageBox.Show("해당 곡은 19세 이상만 미리듣기가 가능합니다. \n로그인 하시겠습니까?", 
                            "미리듣기", 
                            MessageBoxButton.YesNo, 
                            MessageBoxImage.Question) == MessageBoxResult.Yes)
                        {
                            MusicStoreManager.Instance.Popup(new PopupParam(MusicStorePopupTypes.SignIn));

                            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState())
                            {
                                if (Player.IsNextPlayItem())
                                {
                                    Player.PlayNext();
                                }

                                return;
                            }

                            if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetIsAdult())
                            {
                                if (Player.IsNextPlayItem())
                                {
                                    Player.PlayNext();
                                }

                                return;
                            }

                            Player.Play();
                        }
                        else
                        {

                            if (Player.IsNextPlayItem())
                            {
                                Player.PlayNext();
                            }

                            return;
                        }

                    }
                }

                // Reference comparison, so replaying the same Song object leaves CurrentPlaySong
                // and its state untouched here.
                if (CurrentPlaySong != data) //같은음악이 반복될때 오류메시지 방지
                {
                    if (CurrentPlaySong != null)
                    {
                        CurrentPlaySong.PlayState = PlayStates.STOP;
                    }
                    CurrentPlaySong = data;
                }

                //재생상태 업데이트
                if ((Player.MediaType & EMediaType.EMediaType_Audio) == EMediaType.EMediaType_Audio)
                {
                    if (Player.PlayListProvider != null)
                    {
                        ShowDisplay(CurrentPlaySong);
                    }
                    CurrentPlaySong.PlayState = PlayStates.PLAYING;
                }
            }
            else
            {
                // The player holds another provider. If this plugin still owns the player, the
                // current song is stopped and the source cleared.
                if (Player.OwnerPlugin == this.Plugin)
                {
                    if (CurrentPlaySong != null)
                    {
                        CurrentPlaySong.PlayState = PlayStates.STOP;
                    }

                    this.Player.Stop();
                    this.Player.Source = null;
                }
            }
        }

        /// <summary>
        /// Wires everything after construction, in this order: playlists and table handlers, the
        /// plugin's add-playlist menu item, player events, then the download handler. Each call
        /// attaches all handlers again.
        /// </summary>
        public void Init()
        {
            InitPlaylistList();
            InitPluginContextMenu();
            InitializePlayer();

            MusicStoreManager.Instance.CPInfo.GetDownloadProvider().DownloadCompleted += MusicStorePlaylistManager_DownloadCompleted;
        }

        /// <summary>
        /// A finished .mp3 download (path trimmed, case ignored) goes into the music database. Once
        /// added, the purchased playlist is created if missing and the file is recorded in it. When
        /// that playlist is current, a Song holding only the path is appended. Any other path, null
        /// included, goes to the video database.
        /// </summary>
        void MusicStorePlaylistManager_DownloadCompleted(IDownloadProvider sender, string filePath)
        {
            if (filePath != null && filePath.Trim().ToLower().EndsWith(".mp3"))
            {
                if (Plugin.PluginHost.MusicDB.AddItem(filePath))
                {
                    this.AddPlaylist(EPlaylistType.BUY_LIST);
                    MSDBManager.AddToPurchasedPlaylist(filePath);

                    if (CurrentPlaylist != null && CurrentPlaylist.PlaylistType == EPlaylistType.BUY_LIST)
                    {
                        this.CurrentPlaylistItems.Add(new Song { StreamingUrl = filePath });
                    }
                }
            }
            else
            {
                Plugin.PluginHost.VideoDB.AddItem(filePath);
            }
        }

        /// <summary>
        /// Needs a non-null Player. It also initialises the KT domain on which every mapping
        /// request URL is built.
        /// </summary>
        void InitializePlayer()
        {
            this.Player.Played += Player_Played;
            this.Player.NextItemPlayed += PlayList_NextItemPlayed;
            this.Player.PrevItemPlayed += PlayList_PrevItemPlayed;
            this.Player.SpecificItemPlayed += Player_SpecificItemPlayed;
            this.Player.Paused += Player_Paused;
            this.Player.Stopped += Player_Stopped;
            this.Player.Resumed += Player_Resumed;
            this.Player.Closed += Player_Closed;
            this.Player.ProgressUpdated += Player_ProgressUpdated;
            CommonResource.InitKTDomain();
        }

        /// <summary>
        /// Runs on each progress tick. For this plugin's own playback of a non-purchased list, past
        /// the first minute, it pauses and moves on when streaming is not allowed. Separately, and
        /// whoever owns the player, a jump of more than five seconds between ticks counts as a seek
        /// on the checked song and triggers a new streaming check with the remaining time.
        /// </summary>
        private void Player_ProgressUpdated(IMediaPlayControl obj)
        {
            if (Player.OwnerPlugin == this.Plugin)
            {
                TimeSpan currentTime = obj.Current;

                // 하루 흘러서 token이 만료된 경우 mapping 호출 할 때 token을 재생성 해야될 경우도 있기 때문에 1분으로 각을 바꾼다.
                if (currentTime.TotalMinutes >= 1)
                {
                    // 구매목록 재생에는 스트리밍 권한 체크를 하지 않기 때문에 체크를 하지 않는다.
                    if (CurrentPlaylist != null && CurrentPlaylist.PlaylistType == EPlaylistType.BUY_LIST)
                        return;

                    // From the first minute on, every tick repeats this permission check. Without
                    // the permission, playback pauses and the message appears once. The player
                    // then moves to the next item when its next button is enabled; otherwise it
                    // stops, closes and waits 500 ms.
                    if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetEnableUseStreaming())
                    {
                        Player.Pause();
                        if (_ShowPopUp)
                        {
                            _ShowPopUp = false;
                            EvvinorMessageBox.Show(CommonResource.StringResource.MS_RES0269);
                        } 
                        
                        // 다음 곡 재생가능 여부에 따라 next버튼 제어
                        if (Player.IsEnableNextButton)
                        {
                            Player.PlayNext();
                        }
                        else
                        {

                            this.Player.Stop();
                            this.Player.Close();
                            Thread.Sleep(500);
                        }
                    }
                }
            }

            // BeforePlayedTime holds the position at the previous tick. With ticks at 30 s and 80
            // s the difference is 50 s, outside the ±5 s window, so the seek path runs; ordinary
            // ticks stay inside the window.
            TimeSpan currentTotalTime = Player.Current;
            TimeSpan differTime = currentTotalTime.Subtract(BeforePlayedTime);
            //5초 이상 현재시간이 wakelock시간과 벌어진경우 슬라이스 요청
            if (differTime.TotalSeconds > 5 || differTime.TotalSeconds < -5)
            {
                // Only the song whose URL was last checked is rechecked as a seek.
                if (obj.Source.Equals(CurrentPlaySongURL))
                {
                    EvvinorLogger.Log(String.Format("[MusicStore] Time Diff : {0}s", Player.Current.Subtract(BeforePlayedTime).Seconds));
                    ST_CheckStreaming(obj.Source, true);
                }
            }

            // Updated on every tick, so the next difference measures one tick's movement.
            BeforePlayedTime = Player.Current;

        }

        /// <summary>
        /// Player position at the previous progress tick. It is set to zero when a full-length
        /// check is sent.
        /// </summary>
        private TimeSpan BeforePlayedTime { get; set; }

        /// <summary>
        /// On close the song is shown as paused rather than stopped, and no end-of-streaming
        /// request is sent here.
        /// </summary>
        private void Player_Closed(IMediaPlayControl obj)
        {
            string source = obj.Source;

            MusicStorePlayListProvider musicStorePlayListProvider = Player.PlayListProvider as MusicStorePlayListProvider;
            if (musicStorePlayListProvider != null)
            {
                Song data = musicStorePlayListProvider.GetSong(source);
                if (data != null)
                    data.PlayState = PlayStates.PAUSE;
            }
            else
            {
                EvvinorLogger.Log("[MS][MusicStorePlaylisManager][Player_Closed] musicStorePlayListProvider is null");
            }
        }

        /// <summary>
        /// Marks the resumed song PLAYING; sources not found in the provider are ignored.
        /// </summary>
        private void Player_Resumed(IMediaPlayControl obj)
        {
            string source = obj.Source;

            MusicStorePlayListProvider musicStorePlayListProvider = Player.PlayListProvider as MusicStorePlayListProvider;
            if (musicStorePlayListProvider != null)
            {
                if (musicStorePlayListProvider.GetSong(source) != null)
                {
                    Song data = musicStorePlayListProvider.GetSong(source);
                    data.PlayState = PlayStates.PLAYING;
                }
            }
            else
            {
                EvvinorLogger.Log("[MS][MusicStorePlaylisManager][Player_Resumed] musicStorePlayListProvider is null");
            }
        }

        /// <summary>
        /// Marks the song paused, then ends the streaming session if one is running.
        /// </summary>
        private void Player_Paused(IMediaPlayControl obj)
        {
            string source = obj.Source;

            MusicStorePlayListProvider musicStorePlayListProvider = Player.PlayListProvider as MusicStorePlayListProvider;
            if (musicStorePlayListProvider != null)
            {
                if (musicStorePlayListProvider.GetSong(source) != null)
                {
                    Song data = musicStorePlayListProvider.GetSong(source);
                    data.PlayState = PlayStates.PAUSE;
                }
            }
            else
            {
                EvvinorLogger.Log("[MS][MusicStorePlaylisManager][Player_Paused] musicStorePlayListProvider is null");
            }

            ST_EndRequest();
        }

        /// <summary>
        /// A stop also leaves the song in the PAUSE state, then ends the streaming session the same
        /// way Paused does.
        /// </summary>
        private void Player_Stopped(IMediaPlayControl obj)
        {
            string source = obj.Source;
            //재생목록 provider를 가져오는데 사용하기 때문에 체크 필요
            MusicStorePlayListProvider musicStorePlayListProvider = Player.PlayListProvider as MusicStorePlayListProvider;
            if (musicStorePlayListProvider != null)
            {
                if (musicStorePlayListProvider.GetSong(source) != null)
                {
                    Song data = musicStorePlayListProvider.GetSong(source);
                    if (data != null)
                    {
                        data.PlayState = PlayStates.PAUSE;
                    }
                }
            }
            else
            {
                EvvinorLogger.Log("[MS][MusicStorePlaylisManager][Player_Stopped] musicStorePlayListProvider is null");
            }

            ST_EndRequest();
        }

        /// <summary>
        /// Sends EndStreaming only while signed in with streaming rights and while the session
        /// state is PLAYING. It then sets the state to STOP, so a following pause or stop sends
        /// nothing. Exceptions, for example from a missing sign-in provider, are logged and
        /// dropped.
        /// </summary>
        private void ST_EndRequest()
        {
            try
            {
                if (!MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetSignInState() ||
                !MusicStoreManager.Instance.CPInfo.GetSignInProvider().GetEnableUseStreaming())
                    return;

                var signInInterface = MusicStoreManager.Instance.CPInfo.GetSignInProvider();
                if (signInInterface.GetSignInState() &&
                    CurrentPlaySongState == PlayStates.PLAYING)
                {
                    String requestURL = String.Format("{0}/mapping.action?key=EndStreaming", CommonResource.KTDomainName);
                    ST_ServiceCookieHelper.HttpWebRequestAsync(requestURL);
                    // StopRequest does not compare hash codes. It logs the first reply the helper
                    // reports after this point, then detaches.
                    ST_ServiceCookieHelper.HttpRequestCompleted += StopRequest;
                    EvvinorLogger.Log(String.Format("[MusicStore] Music EndStreaming : {0} - jdoe", requestURL));
                    CurrentPlaySongState = PlayStates.STOP;
                }
            }
            catch (Exception ex)
            {
                EvvinorLogger.Log(String.Format("[MusicStore] Music EnsStreaming Exception Message : {0} - jdoe", ex.Message));

                EvvinorLogger.Log(String.Format("[MusicStore] Music EnsStreaming Exception Source : {0} - jdoe", ex.Source));
            }
        }

        private void StopRequest(object sender, HttpRequestDataEventArgs args)
        {
            ST_ServiceCookieHelper.HttpRequestCompleted -= StopRequest;
            EvvinorLogger.Log(String.Format("[MusicStore] Music EndStreaming Response : {0}", args.Data));
        }

        /// <summary>
        /// Builds a playlist's menu. Custom playlists get Delete and Rename, each passing its own
        /// MenuItem as the parameter so the commands can reach the tree item through DataContext.
        /// Other playlists get a device transfer item whose device submenu DeviceMenulistService
        /// fills. Opening the menu selects its playlist through the framework.
        /// </summary>
        private ContextMenu GetPlaylistContextMenu(IPluginPlaylist playlist)
        {
            ContextMenu playlistContextMenu = new ContextMenu();

            if (playlist.PlaylistType == EPlaylistType.CUSTOM)
            {
                MenuItem deleteMenuItem = new MenuItem();
                deleteMenuItem.Header = Res.MNU_Delete;
                deleteMenuItem.Command = this.DeletePlaylistCommand;
                deleteMenuItem.CommandParameter = deleteMenuItem;
                playlistContextMenu.Items.Add(deleteMenuItem);

                MenuItem renameMenuItem = new MenuItem();
                renameMenuItem.Header = Res.MNU_EditName;
                renameMenuItem.Command = this.RenamePlaylistCommand;
                renameMenuItem.CommandParameter = renameMenuItem;
                playlistContextMenu.Items.Add(renameMenuItem);

            }
            else
            {
                MenuItem menuItem = new MenuItem();
                menuItem.Header = Res.MNU_TransferDevice;
                menuItem.Command = this.TransferPlaylistToDeviceCommand;

                playlistContextMenu.Items.Add(menuItem);
                DeviceMenulistService.SetDeviceMenuItems(menuItem, TransferPlaylistToDeviceCommand);
            }

            playlistContextMenu.Opened += (d, e) =>
            {
                var iPlaylistFramework = this.Plugin as IPlaylistFramework;
                if (iPlaylistFramework != null)
                {
                    if (playlist != null)
                    {
                        iPlaylistFramework.OnPlaylistSelected(playlist, true);
                    }
                    else
                    {
                        EvvinorLogger.Log("[MS][MusicStorePlaylisManager][GetPlaylistContextMenu] playlist is null");
                    }
                }
                else
                {
                    EvvinorLogger.Log("[MS][MusicStorePlaylisManager][GetPlaylistContextMenu] iPlaylistFramework is null");
                }
            };

            return playlistContextMenu;
        }

        /// <summary>
        /// Adds the new-playlist item to the plugin's own context menu. Its parameter makes
        /// AddPlaylistCommand create a CUSTOM playlist.
        /// </summary>
        void InitPluginContextMenu()
        {
            MenuItem addPlaylistMenuItem = new MenuItem();
            addPlaylistMenuItem.Header = NewPlaylistName;
            addPlaylistMenuItem.Command = this.AddPlaylistCommand;
            addPlaylistMenuItem.CommandParameter = EPlaylistType.CUSTOM;

            this.Plugin.ContextMenu.Items.Add(addPlaylistMenuItem);
        }

        /// <summary>
        /// Returns the live CurrentPlaylistItems when playlist matches CurrentPlaylist by name and
        /// type; otherwise returns null.
        /// </summary>
        public IList CheckCurrentPlaylistItems(IPluginPlaylist playlist)
        {
            if (CurrentPlaylist != null &&
                CurrentPlaylist.Name.Equals(playlist.Name) &&
                CurrentPlaylist.PlaylistType == playlist.PlaylistType)
            {
                return CurrentPlaylistItems;
            }

            return null;
        }

        /// <summary>
        /// Starts playback of playlist from item. Choosing the song already loaded toggles between
        /// pause and play. Otherwise the current playback stops and ownership moves here;
        /// CurrentPlaylistItems is refilled from iList, and the player starts at the item's index,
        /// or at 0 with no item. A null iList ends after the ownership step.
        /// </summary>
        public void PlaybackItems(IPluginPlaylist playlist, IList iList, Song item)
        {
            if (item != null)
            {
                // IsLinkError becomes true whenever StreamingUrl is not an existing local file,
                // including a null URL, since File.Exists returns false for those.
                item.IsLinkError = !File.Exists(item.StreamingUrl);
            }

            if (Player.Source != null && Player.PlayListProvider != null)
            {
                if (item != null && Player.Source.Equals(item.StreamingUrl))
                {
                    //음악 play 중...
                    if (Player.CurrentPlayState == PlayStates.PLAYING)
                    {
                        Player.Pause();
                        return;
                    }
                    else
                    {
                        Player.Play();
                        return;
                    }
                }
                Player.Stop();
                this.Player.Close();
            }

            if (Player.OwnerPlugin == null || Player.OwnerPlugin != this.Plugin)
            {
                Player.OwnerPlugin = this.Plugin;
            }

            // Plays without reloading when the provider's current entry is already this item in
            // the current playlist.
            if (Player.PlayListProvider is MusicStorePlayListProvider
                && Player.IsPlaying && item != null
                && playlist == CurrentPlaylist
                && Player.PlayListProvider.Current == item.StreamingUrl)
            {
                Player.Play();
                return;
               
            }
            if (iList != null)
            {
                CurrentPlaylist = playlist;
                // Refilled in place rather than replaced, so PlayListProvider keeps working on the
                // same list object.
                CurrentPlaylistItems.Clear();

                foreach (var musicItem in iList)
                {
                    CurrentPlaylistItems.Add(musicItem);
                }

                int index = 0;
                if (item != null)
                {
                    if (Player.OwnerPlugin != this.Plugin)
                    {
                        Player.OwnerPlugin = this.Plugin;
                    }
                    if (!(Player.PlayListProvider is MusicStorePlayListProvider))
                    {
                        Player.PlayListProvider = PlayListProvider;
                    }
                    if (Player.PlayListProvider is MusicStorePlayListProvider)
                    {
                        // Index of item within the provider. Any other provider is replaced first,
                        // so the lookup runs on this manager's list.
                        index = ((MusicStorePlayListProvider)Player.PlayListProvider).GetIndexOf(item);
                    }
                }
                Player.PlayAt(index);
                return;
            }
        }

        /// <summary>
        /// Asks the server whether one song is held back. The hash code kept in HashCode lets
        /// HoldbackInfoRequestCompleted pick out the reply.
        /// </summary>
        private void CheckHoldbackInfo(Song song)
        {
            String requestURL = String.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=song"
                , CommonResource.KTDomainName, song.SongUid);
            HashCode = ST_ServiceCookieHelper.HttpWebRequestAsync(requestURL);
            ST_ServiceCookieHelper.HttpRequestCompleted += HoldbackInfoRequestCompleted;
        }

        /// <summary>
        /// Handles the reply to the single-song holdback check. Any HoldbackInfo entry stops
        /// playback with a notice. An empty list sets isHoldBack and resumes, so PlayPlayerItems
        /// skips its check once. A reply without HoldbackInfoList stops playback. Player work is
        /// queued on the UI dispatcher, and parse errors are only logged.
        /// </summary>
        private void HoldbackInfoRequestCompleted(object sender, HttpRequestDataEventArgs args)
        {
            try
            {
                if (args.ReqHashCode != this.HashCode)
                    return;

                ST_ServiceCookieHelper.HttpRequestCompleted -= HoldbackInfoRequestCompleted;
                EvvinorLogger.Log(String.Format("[MusicStore] CheckHoldbackInfo Response : {0}", args.Data.Replace("\n", "")));

                XDocument doc = XDocument.Parse(args.Data);

                List<XElement> songElements = new List<XElement>();

                var root = XDocument.Parse(args.Data).Root;

                if (doc.Root.Element("HoldbackInfoList") != null)
                {
                    foreach (var item in root.Element("HoldbackInfoList").Elements("HoldbackInfo"))
                    {
                        songElements.Add(item);
                    }

                    if (songElements.Count > 0)
                    {
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            Player.Stop();
                            EvvinorMessageBox.Show("해당 곡은 권리사의 요청으로 일정기간 동안 음악감상 서비스가 불가능합니다.", "안내");
                        }));
                    }
                    else
                    {
                        //서버의 정책 상 홀드백일 경우에 true, 아닐경우에도 true, 단지 클라이언트에서 서버에서 request한 데이터에따라 
                        //처리를 해야함.
                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            isHoldBack = true;
                            Player.Play();
                        }));
                    }
                }
                else
                {
                    EvvinorLogger.Log(String.Format("[MusicStore] CheckHoldbackInfo Response : {0}", "xml Parsing Failed"));

                    System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                    {
                        Player.Stop();
                    }));
                }
            }
            catch (Exception ex)
            {
                EvvinorLogger.Log(String.Format("[MusicStore] Music CheckStreaming Exception Message : {0} - jdoe", ex.Message));
                EvvinorLogger.Log(String.Format("[MusicStore] Music CheckStreaming Exception Message : {0} - jdoe", ex.Source));
            }
        }

        /// <summary>
        /// Stops store playback on navigation only when no playlist is current.
        /// </summary>
        public void PlayStopByNavigate()
        {
            if (CurrentPlaylist == null)
            {
                PlayStop();
            }
        }

        public void Pause()
        {
            this.Player.Pause();
        }

        /// <summary>
        /// Acts only while the player is playing with a MusicStorePlayListProvider attached, so
        /// playback under another provider is left alone.
        /// </summary>
        public void PlayStop()
        {
            if (Player.IsPlaying && Player.PlayListProvider is MusicStorePlayListProvider)
            {
                this.Player.Stop();
                this.Player.Close();
            }
        }

        /// <summary>
        /// Passes straight through to the database manager; TransferPlaylistToDeviceCommand_Execute
        /// calls it with a null name and BUY_LIST.
        /// </summary>
        public DataTable GetPlaylistItemsTable(string playlistName, EPlaylistType playlistType)
        {
            return MSDBManager.GetPlaylistItemsTable(playlistName, playlistType);
        }

        /// <summary>
        /// Set when a holdback check has already cleared the next play; PlayPlayerItems reads it
        /// and then clears it.
        /// </summary>
        private bool isHoldBack;

        /// <summary>
        /// Hash code of the latest single-song holdback request.
        /// </summary>
        protected int HashCode;
        /// <summary>
        /// Adds songs to playlist asynchronously, after a server holdback check. isHoldBack is set
        /// at once, so the next PlayPlayerItems pass skips its own holdback check.
        /// </summary>
        public void AddToPlaylist(IPluginPlaylist playlist, IList iList)
        {
            CheckHoldbackInfo(playlist, iList);
            isHoldBack = true;
        }

        /// <summary>
        /// Builds the uid list by joining Song uids with underscores, so uids 11, 22 and 33 become
        /// "11_22_33"; items that are not Song objects are left out. The reply handler is a closure
        /// bound to this request's hash code, and it detaches itself.
        /// </summary>
        private void CheckHoldbackInfo(IPluginPlaylist playlist, IList iList)
        {
            bool isFirst = true;
            string sUids = string.Empty;
            foreach (var item in iList)
            {
                Song songItem = item as Song;
                if (songItem != null)
                {
                    if (isFirst)
                    {
                        sUids += songItem.SongUid;
                    }
                    else
                    {
                        sUids += "_" + songItem.SongUid;
                    }
                    if (isFirst)
                    {
                        isFirst = false;
                    }
                }
            }
            ST_ServiceCookieHelper.ClearHttpRequestCompletedEvent();
            String requestURL = String.Format("{0}/mapping.action?key=HoldbackInfo&uidList={1}&contentType=song"
                , CommonResource.KTDomainName, sUids);

            int hashCode = ST_ServiceCookieHelper.HttpWebRequestAsync(requestURL);

            HttpRequestCompletedEventHandler holdbackCompleted = null;
            holdbackCompleted =
                (sender, args) =>
                {
                    if (args.ReqHashCode != hashCode)
                        return;
                    ST_ServiceCookieHelper.HttpRequestCompleted -= holdbackCompleted;
                    // A null reply ends here with nothing added.
                    if (args.Data == null)
                        return;

                    XDocument doc = XDocument.Parse(args.Data);

                    List<XElement> songElements = new List<XElement>();

                    var root = XDocument.Parse(args.Data).Root;

                    if (doc.Root.Element("HoldbackInfoList") != null)
                    {
                        foreach (var item in root.Element("HoldbackInfoList").Elements("HoldbackInfo"))
                        {
                            songElements.Add(item);
                        }

                        System.Windows.Application.Current.Dispatcher.BeginInvoke((Action)(() =>
                        {
                            // When some songs are held back, only songs whose SongUid has no
                            // HoldbackInfo entry are saved, a notice is shown, and PlaylistUpdate
                            // is not raised. When none are held back, every song is saved and
                            // PlaylistUpdate is raised. In both cases a song joins
                            // CurrentPlaylistItems only when the database add succeeded and
                            // playlist is the current one.
                            if (songElements != null && songElements.Count > 0)
                            {

                                foreach (Song musicItem in iList)
                                {
                                    if (!songElements.Any(element => element.Element("SongUid").Value == musicItem.SongUid) && CurrentPlaylistItems != null)
                                    {
                                        if (MSDBManager.AddToPlaylist(playlist, musicItem) && CurrentPlaylist != null && CurrentPlaylist.Name.Equals(playlist.Name) && CurrentPlaylist.PlaylistType == playlist.PlaylistType)
                                        {
                                            CurrentPlaylistItems.Add(musicItem);
                                        }
                                    }

                                }
                                EvvinorMessageBox.Show("권리사의 요청에 의해 일정기간 동안 음악감상 서비스가 제한된 일부 곡은 재생목록에서 제외됩니다.", "안내");
                            }
                            else
                            {
                                //음악 추가 배경 스레드 상속 오류 - ReadyPlayList에서 문제

                                if (playlist != null && iList != null)
                                {
                                    foreach (Song musicItem in iList)
                                    {
                                        bool added = MSDBManager.AddToPlaylist(playlist, musicItem);

                                        if (added && CurrentPlaylist != null && CurrentPlaylist.Name.Equals(playlist.Name) && CurrentPlaylist.PlaylistType == playlist.PlaylistType)
                                        {
                                            CurrentPlaylistItems.Add(musicItem);
                                        }
                                    }
                                    OnPlaylistUpdate(new EventArgs());
                                }
                            }
                        }));
                    }
                    else
                    {
                        // A reply without HoldbackInfoList adds nothing and is only logged.
                        EvvinorLogger.Log(String.Format("[MusicStore] CheckHoldbackInfo Response : {0}", "xml Parsing Failed"));
                    }              
                };
            ST_ServiceCookieHelper.HttpRequestCompleted += holdbackCompleted;
        }

        /// <summary>
        /// A null name means the default title, and for a custom playlist the new tree item opens
        /// for editing.
        /// </summary>
        public string AddPlaylist(EPlaylistType playlistType)
        {
            return AddPlaylist(playlistType, null);
        }

        /// <summary>
        /// For CUSTOM, picks a unique title, selects it in the tree, inserts the row and returns
        /// the title, or null if the insert failed. With no name given, the new tree item opens for
        /// editing. Any other type creates the purchased playlist row under PurchasedPlayListName,
        /// only while none exists, and returns null.
        /// </summary>
        public string AddPlaylist(EPlaylistType playlistType, string newPlaylistName)
        {
            string newPlaylistTitle = null;
            if (playlistType == EPlaylistType.CUSTOM)
            {
                PlaylistProperty p = new PlaylistProperty(GetNewPlaylistTitle(newPlaylistName), EContentsType.MUSIC, playlistType);
                // The selection is requested before the row is inserted. The PlaylistList entry
                // itself comes from PlaylistTable_RowChanged when the table gains the row.
                this.Plugin.PluginHost.PluginTree.SelectPlaylist(this.Plugin, p.Title);
                if (MSDBManager.AddPlaylist(p))
                {
                    newPlaylistTitle = p.Title;
                }

                if (newPlaylistName == null)
                {
                    IPluginTreeItem newTreeItem = this.Plugin.PluginHost.PluginTree.GetPluginPlaylistVM(this.Plugin, p.Title);
                    if (newTreeItem != null)
                    {
                        newTreeItem.IsInEditMode = true;
                    }
                }
            }
            else
            {
                //구매목록은 구매목록이 없을때만 생성
                if (!this.IsExistPurchasedPlaylist())
                {
                    PlaylistProperty p = new PlaylistProperty(PurchasedPlayListName, EContentsType.MUSIC, playlistType);
                    MSDBManager.AddPlaylist(p);
                }
            }
            return newPlaylistTitle;
        }

        /// <summary>
        /// Follows the element's DataContext to the tree item, and the tree item's DataContext to
        /// the playlist. Anything else is ignored.
        /// </summary>
        public void DeletePlaylist(FrameworkElement element)
        {
            if (element != null)
            {
                //PluginTreeItem에서 DataContext에 해당 항목의 Type이 할당되어있음
                IPluginTreeItem pluginItem = element.DataContext as IPluginTreeItem;
                if (pluginItem != null)
                {
                    IPluginPlaylist playlist = pluginItem.DataContext as IPluginPlaylist;
                    DeletePlaylistCore(playlist);
                }
            }
        }

        /// <summary>
        /// Deletes only CUSTOM playlists, item rows first and then the playlist row.
        /// PlaylistDeletedCompleted fires only if the playlist row was removed.
        /// </summary>
        public void DeletePlaylistCore(IPluginPlaylist playlist)
        {
            bool deletedPlaylist = false;
            if (playlist != null && playlist.PlaylistType == EPlaylistType.CUSTOM)
            {
                // 파일은 삭제하지 않고 플레이리스트 아이템테이블에서 삭제.
                MSDBManager.DeletePlaylistItems(playlist.Name, playlist.PlaylistType);
                deletedPlaylist = MSDBManager.DeletePlaylist(new PlaylistProperty(playlist.Name, EContentsType.MUSIC, playlist.PlaylistType));
                if (deletedPlaylist)
                {
                    OnPlaylistDeletedCompleted(new PlaylistEventArgs(playlist));
                }
            }
        }

        /// <summary>
        /// Removes each Song from playlist in the database, keyed by SongUid for custom playlists
        /// and by StreamingUrl otherwise. The song also leaves CurrentPlaylistItems when playlist
        /// is the current one. Each item is cast to Song, so items of other types throw.
        /// </summary>
        public void DeletePlaylistItems(IPluginPlaylist playlist, IList iList)
        {
            if (playlist != null && iList != null)
            {
                foreach (Song musicItem in iList)
                {
                    if (playlist.PlaylistType == EPlaylistType.CUSTOM)
                    {
                        MSDBManager.DeletePlaylistItem(
                            playlist.Name,
                            playlist.PlaylistType,
                            musicItem.SongUid);
                    }
                    else
                    {
                        MSDBManager.DeletePlaylistItem(
                            playlist.Name,
                            playlist.PlaylistType,
                            musicItem.StreamingUrl);
                    }
                    if (CurrentPlaylist != null && CurrentPlaylist.Name.Equals(playlist.Name) && CurrentPlaylist.PlaylistType == playlist.PlaylistType)
                    {
                        CurrentPlaylistItems.Remove(musicItem);
                    }
                }
            }
        }
    }
}
