// Stand-in for gong-wpf-dragdrop (0.1.x API): the attached properties that make an element a drag source or a drop target.
using System;
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;

namespace GongSolutions.Wpf.DragDrop
{
    public static class DragDrop
    {
        internal const string DataFormat = "GongSolutions.Wpf.DragDrop";

        private static Point? s_DragStartPosition;
        private static Adorner s_DropTargetAdorner;

        public static readonly DependencyProperty IsDragSourceProperty =
            DependencyProperty.RegisterAttached("IsDragSource", typeof(bool), typeof(DragDrop),
                new UIPropertyMetadata(false, IsDragSourceChanged));

        public static readonly DependencyProperty IsDropTargetProperty =
            DependencyProperty.RegisterAttached("IsDropTarget", typeof(bool), typeof(DragDrop),
                new UIPropertyMetadata(false, IsDropTargetChanged));

        public static bool GetIsDragSource(UIElement target)
        {
            return (bool)target.GetValue(IsDragSourceProperty);
        }

        public static void SetIsDragSource(UIElement target, bool value)
        {
            target.SetValue(IsDragSourceProperty, value);
        }

        public static bool GetIsDropTarget(UIElement target)
        {
            return (bool)target.GetValue(IsDropTargetProperty);
        }

        public static void SetIsDropTarget(UIElement target, bool value)
        {
            target.SetValue(IsDropTargetProperty, value);
        }

        private static void IsDragSourceChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = (UIElement)d;
            if ((bool)e.NewValue)
            {
                element.PreviewMouseLeftButtonDown += DragSource_PreviewMouseLeftButtonDown;
                element.PreviewMouseMove += DragSource_PreviewMouseMove;
            }
            else
            {
                element.PreviewMouseLeftButtonDown -= DragSource_PreviewMouseLeftButtonDown;
                element.PreviewMouseMove -= DragSource_PreviewMouseMove;
            }
        }

        private static void IsDropTargetChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            UIElement element = (UIElement)d;
            element.AllowDrop = (bool)e.NewValue;
            if ((bool)e.NewValue)
            {
                element.PreviewDragEnter += DropTarget_PreviewDragOver;
                element.PreviewDragOver += DropTarget_PreviewDragOver;
                element.PreviewDragLeave += DropTarget_PreviewDragLeave;
                element.PreviewDrop += DropTarget_PreviewDrop;
            }
            else
            {
                element.PreviewDragEnter -= DropTarget_PreviewDragOver;
                element.PreviewDragOver -= DropTarget_PreviewDragOver;
                element.PreviewDragLeave -= DropTarget_PreviewDragLeave;
                element.PreviewDrop -= DropTarget_PreviewDrop;
            }
        }

        private static void DragSource_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A press on a scroll bar scrolls; it starts no drag.
            DependencyObject source = e.OriginalSource as DependencyObject;
            while (source is Visual && !(source is ScrollBar))
            {
                source = VisualTreeHelper.GetParent(source);
            }
            s_DragStartPosition = source is ScrollBar ? (Point?)null : e.GetPosition((IInputElement)sender);
        }

        private static void DragSource_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (s_DragStartPosition == null || e.LeftButton != MouseButtonState.Pressed)
                return;

            UIElement element = (UIElement)sender;
            Vector distance = e.GetPosition(element) - s_DragStartPosition.Value;
            if (Math.Abs(distance.X) <= SystemParameters.MinimumHorizontalDragDistance
                && Math.Abs(distance.Y) <= SystemParameters.MinimumVerticalDragDistance)
                return;

            s_DragStartPosition = null;

            // Only an element whose DataContext implements IDragSource starts a drag in this stub;
            // the library instead falls back to its default drag handler when no handler is given.
            IDragSource handler = (element as FrameworkElement)?.DataContext as IDragSource;
            if (handler == null)
                return;

            DragInfo dragInfo = new DragInfo();
            handler.StartDrag(dragInfo);

            if (dragInfo.Data != null && dragInfo.Effects != DragDropEffects.None)
            {
                IDataObject data = dragInfo.Data as IDataObject ?? new DataObject(DataFormat, dragInfo.Data);
                System.Windows.DragDrop.DoDragDrop(element, data, dragInfo.Effects);
            }
        }

        private static void DropTarget_PreviewDragOver(object sender, DragEventArgs e)
        {
            UIElement element = (UIElement)sender;
            // An element whose DataContext is not an IDropTarget gets no drag-over or drop
            // handling in this stub, and PreviewDrop below does the same; the library instead
            // falls back to its default drop handler.
            IDropTarget handler = (element as FrameworkElement)?.DataContext as IDropTarget;
            if (handler == null)
                return;

            DropInfo dropInfo = new DropInfo(e);
            handler.DragOver(dropInfo);
            e.Effects = dropInfo.Effects;
            e.Handled = true;
            ShowAdorner(element, dropInfo.DropTargetAdorner);
        }

        private static void DropTarget_PreviewDragLeave(object sender, DragEventArgs e)
        {
            RemoveAdorner();
            e.Handled = true;
        }

        private static void DropTarget_PreviewDrop(object sender, DragEventArgs e)
        {
            RemoveAdorner();

            UIElement element = (UIElement)sender;
            IDropTarget handler = (element as FrameworkElement)?.DataContext as IDropTarget;
            if (handler == null)
                return;

            handler.Drop(new DropInfo(e));
            e.Handled = true;
        }

        private static void ShowAdorner(UIElement element, Type adornerType)
        {
            if (s_DropTargetAdorner != null
                && (s_DropTargetAdorner.AdornedElement != element || s_DropTargetAdorner.GetType() != adornerType))
                RemoveAdorner();

            if (s_DropTargetAdorner == null && adornerType != null)
            {
                AdornerLayer layer = AdornerLayer.GetAdornerLayer(element);
                if (layer != null)
                {
                    s_DropTargetAdorner = (Adorner)Activator.CreateInstance(adornerType, element);
                    layer.Add(s_DropTargetAdorner);
                }
            }
        }

        private static void RemoveAdorner()
        {
            if (s_DropTargetAdorner == null)
                return;

            AdornerLayer layer = AdornerLayer.GetAdornerLayer(s_DropTargetAdorner.AdornedElement);
            if (layer != null)
                layer.Remove(s_DropTargetAdorner);
            s_DropTargetAdorner = null;
        }
    }
}
