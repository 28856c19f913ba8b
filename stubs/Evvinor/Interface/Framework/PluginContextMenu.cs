// Stand-in for the host framework's plug-in context menu: the items (WPF MenuItems) the host shows on the plug-in's tree node.
using System.Collections;
using System.Collections.ObjectModel;

namespace Evvinor.Interface.Framework
{
    /// <summary>
    /// Not a WPF ContextMenu on purpose: under Mono a class implementing an interface member of a
    /// PresentationFramework type fails to load, so IPlugin carries only the item list; the host
    /// shows it with <c>new ContextMenu { ItemsSource = plugin.ContextMenu.Items }</c>.
    /// </summary>
    public class PluginContextMenu
    {
        private readonly ObservableCollection<object> _items = new ObservableCollection<object>();

        public IList Items
        {
            get { return _items; }
        }
    }
}
