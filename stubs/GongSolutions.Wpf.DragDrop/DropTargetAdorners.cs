// Stand-in for gong-wpf-dragdrop (0.1.x API): the adorner a drop target shows while a drag is over it.
using System;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop
{
    public static class DropTargetAdorners
    {
        public static Type Highlight
        {
            get { return typeof(DropTargetHighlightAdorner); }
        }
    }

    public class DropTargetHighlightAdorner : Adorner
    {
        public DropTargetHighlightAdorner(UIElement adornedElement)
            : base(adornedElement)
        {
            IsHitTestVisible = false;
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            drawingContext.DrawRectangle(null, new Pen(SystemColors.HighlightBrush, 2), new Rect(AdornedElement.RenderSize));
        }
    }
}
