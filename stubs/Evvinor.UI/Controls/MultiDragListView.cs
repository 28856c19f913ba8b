// Stand-in for the host's UI control MultiDragListView: a ListView whose items can be selected (and dragged) together.
using System.Windows.Controls;

namespace Evvinor.UI.Controls
{
    public class MultiDragListView : ListView
    {
        public MultiDragListView()
        {
            SelectionMode = SelectionMode.Extended;
        }
    }
}
