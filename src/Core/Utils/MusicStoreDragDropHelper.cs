/*
 * Starts drags from the store lists. On mouse down the view models record whether the press was
 * on a list item (and not on a button, slider, scroll bar or text box inside it) and which item
 * was pressed; when the drag then starts, the dragged items go into a DataObject as a
 * MusicStoreDragDropObject. A press on an item outside the selection drags that item alone.
 * File drags also put the items' file paths in the DataObject as a file drop list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using GongSolutions.Wpf.DragDrop;

namespace Evvinor.Plugin.MusicStore.Core.Utils
{
    public static class MusicStoreDragDropHelper
    {
        private static bool s_isOnDraggableControl = true;
        private static bool s_isPointInSelectedItems = true;
        private static object s_pressedItem;

        public static bool CheckIsOnDraggableControl(FrameworkElement element)
        {
            s_isOnDraggableControl = false;

            DependencyObject current = element;
            while (current != null)
            {
                if (current is ButtonBase || current is ScrollBar || current is Thumb || current is RangeBase || current is TextBoxBase)
                {
                    break;
                }

                if (current is ListBoxItem)
                {
                    s_isOnDraggableControl = true;
                    break;
                }

                current = (current is Visual) ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
            }

            return s_isOnDraggableControl;
        }

        public static bool CheckPointIsInSelectedItems(FrameworkElement element, IList selectedItems)
        {
            s_pressedItem = (element != null) ? element.DataContext : null;
            s_isPointInSelectedItems = s_pressedItem == null || (selectedItems != null && selectedItems.Contains(s_pressedItem));

            return s_isPointInSelectedItems;
        }

        public static void OnStartSongDrag(DragInfo dragInfo, IList selectedItems, Func<object, byte[]> getThumbnail)
        {
            IList items = TakeDragItems(selectedItems);
            if (dragInfo == null || items == null)
            {
                return;
            }

            DataObject dataObject = new DataObject();
            dataObject.SetData(MusicStoreDragDropObject.DataObjectKey, new MusicStoreDragDropObject(items));

            dragInfo.Data = dataObject;
            dragInfo.Effects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link;
        }

        public static void OnStartFileDrag(DragInfo dragInfo, IList selectedItems, Func<object, string> getFilePath, Func<object, byte[]> getThumbnail, Action<DataObject> setDropSource)
        {
            IList items = TakeDragItems(selectedItems);
            if (dragInfo == null || items == null)
            {
                return;
            }

            DataObject dataObject = new DataObject();
            dataObject.SetData(MusicStoreDragDropObject.DataObjectKey, new MusicStoreDragDropObject(items));

            var filePaths = new System.Collections.Specialized.StringCollection();
            foreach (object item in items)
            {
                string filePath = getFilePath(item);
                if (!string.IsNullOrEmpty(filePath))
                {
                    filePaths.Add(filePath);
                }
            }
            if (filePaths.Count > 0)
            {
                dataObject.SetFileDropList(filePaths);
            }

            if (setDropSource != null)
            {
                setDropSource(dataObject);
            }

            dragInfo.Data = dataObject;
            dragInfo.Effects = DragDropEffects.Copy | DragDropEffects.Move | DragDropEffects.Link;
        }

        /// <summary>
        /// The items a starting drag carries, or null when it must not start; clears the state
        /// the last mouse down left.
        /// </summary>
        private static IList TakeDragItems(IList selectedItems)
        {
            IList items = null;
            if (s_isOnDraggableControl)
            {
                if (!s_isPointInSelectedItems)
                {
                    items = new List<object> { s_pressedItem };
                }
                else if (selectedItems != null && selectedItems.Count > 0)
                {
                    items = new List<object>();
                    foreach (object item in selectedItems)
                    {
                        items.Add(item);
                    }
                }
            }

            s_isOnDraggableControl = true;
            s_isPointInSelectedItems = true;
            s_pressedItem = null;

            return items;
        }
    }
}
