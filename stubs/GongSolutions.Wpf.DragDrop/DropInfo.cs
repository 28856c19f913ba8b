// Stand-in for gong-wpf-dragdrop (0.1.x API): a drag over a drop target; the handler sets Effects and DropTargetAdorner.
using System;
using System.Windows;

namespace GongSolutions.Wpf.DragDrop
{
    public class DropInfo
    {
        public DropInfo(DragEventArgs e)
        {
            // Data started by a DragDrop source is unwrapped; anything else is the IDataObject itself.
            Data = e.Data.GetDataPresent(DragDrop.DataFormat) ? e.Data.GetData(DragDrop.DataFormat) : e.Data;
        }

        public object Data { get; private set; }

        public DragDropEffects Effects { get; set; }

        public Type DropTargetAdorner { get; set; }
    }
}
