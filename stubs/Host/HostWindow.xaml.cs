// Stand-in for the host's main window: hands the search box, the tree's selection, keys, name edits and drops to the
// plug-in through IPlugin and IPlaylistFramework; each playlist node is the host tree's item with the playlist's menu.
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Evvinor.Interface.Framework;
using Evvinor.UI.Controls;
using GongSolutions.Wpf.DragDrop;

namespace Host
{
    public partial class HostWindow : Window
    {
        private readonly IPlugin _plugin;
        private readonly IPlaylistFramework _playlists;
        private bool _isShowingPlaylists;

        public HostWindow(IPlugin plugin)
        {
            InitializeComponent();
            _plugin = plugin;
            _playlists = (IPlaylistFramework)plugin;

            ui_pluginNode.ContextMenu = new ContextMenu { ItemsSource = plugin.ContextMenu.Items };
            // a drop on the plug-in's node makes a new playlist of the dropped items
            ui_pluginNode.Drop += (sender, e) => { _playlists.OnPlaylistDrop(new DropInfo(e), null); e.Handled = true; };
            ui_tree.SelectedItemChanged += Tree_SelectedItemChanged;
            ui_tree.KeyUp += (sender, e) => _playlists.OnPlaylistKeyUp(e);
            _playlists.PlaylistList.CollectionChanged += (sender, e) => Dispatcher.BeginInvoke((Action)ShowPlaylists);
            ShowPlaylists();

            ui_ctcMain.Content = plugin.GetMainView();
        }

        /// <summary>One node per playlist, in the plug-in's order; the selected playlist's node stays selected, and
        /// the rebuild's own selection changes open nothing.</summary>
        private void ShowPlaylists()
        {
            TreeViewItem selected = ui_tree.SelectedItem as TreeViewItem;
            object selectedNode = selected != null ? selected.Header : null;
            _isShowingPlaylists = true;
            ui_pluginNode.Items.Clear();
            foreach (IPluginPlaylist playlist in _playlists.PlaylistList)
            {
                IPluginPlaylist target = playlist;
                IPluginTreeItem node = _plugin.PluginHost.PluginTree.GetPluginPlaylistVM(_plugin, playlist.Name);
                ContextMenu menu = ((PluginPlaylist)playlist).ContextMenu;
                if (menu != null)
                    menu.DataContext = node;

                TreeViewItem item = new TreeViewItem { Header = node, ContextMenu = menu, AllowDrop = true };
                item.DragOver += (sender, e) =>
                {
                    DropInfo dropInfo = new DropInfo(e);
                    _playlists.OnPlaylistDragOver(dropInfo, target);
                    e.Effects = dropInfo.Effects;
                    e.Handled = true;
                };
                item.Drop += (sender, e) => { _playlists.OnPlaylistDrop(new DropInfo(e), target); e.Handled = true; };
                ui_pluginNode.Items.Add(item);
                if (node != null && node == selectedNode)
                    item.IsSelected = true;
            }
            _isShowingPlaylists = false;
        }

        /// <summary>Handled on the node's own block, where the event's Source is still the EditableTextBlock.</summary>
        private void Node_TextChanged(object sender, EditableTextChangedEventArgs e)
        {
            _playlists.OnPlaylistNameEdited(e);
        }

        /// <summary>A playlist node opens its playlist; the plug-in's node goes back to the store.</summary>
        private void Tree_SelectedItemChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            if (_isShowingPlaylists)
                return;
            IPluginTreeItem node = e.NewValue is TreeViewItem ? ((TreeViewItem)e.NewValue).Header as IPluginTreeItem : null;
            if (node != null)
                _plugin.PluginHost.PluginTree.SelectPlaylist(_plugin, ((IPluginPlaylist)node.DataContext).Name);
            else if (e.NewValue == ui_pluginNode)
                _playlists.OnPlaylistSelected(null, false);
        }

        private void Search_Click(object sender, RoutedEventArgs e)
        {
            _plugin.SearchContents(ui_txtSearch.Text);
        }

        private void Search_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
                Search_Click(sender, e);
        }
    }
}
