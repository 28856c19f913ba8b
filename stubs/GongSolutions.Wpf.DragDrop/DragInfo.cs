// Stand-in for gong-wpf-dragdrop (0.1.x API): a starting drag; the handler sets Data and Effects.
using System.Collections;
using System.Windows;

namespace GongSolutions.Wpf.DragDrop
{
    public class DragInfo
    {
        public DragInfo(IEnumerable sourceItems)
        {
            SourceItems = sourceItems;
        }

        public object Data { get; set; }

        public DragDropEffects Effects { get; set; }

        public IEnumerable SourceItems { get; private set; }
    }
}
