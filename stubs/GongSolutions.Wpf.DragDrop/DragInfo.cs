// Stand-in for gong-wpf-dragdrop (0.1.x API): a starting drag; the handler sets Data and Effects.
using System.Windows;

namespace GongSolutions.Wpf.DragDrop
{
    public class DragInfo
    {
        public object Data { get; set; }

        public DragDropEffects Effects { get; set; }
    }
}
