// Stand-in for the host's UI helper VisualTreeSearch: finds parents and descendants in the visual tree.
using System;
using System.Windows;
using System.Windows.Media;

namespace Evvinor.UI.Util
{
    public static class VisualTreeSearch
    {
        public static object FindParentControlOfType(object element, Type type)
        {
            DependencyObject parent = GetParent(element as DependencyObject);
            while (parent != null && !type.IsInstanceOfType(parent))
            {
                parent = GetParent(parent);
            }
            return parent;
        }

        public static object FindParentControlByName(object element, string name)
        {
            DependencyObject parent = GetParent(element as DependencyObject);
            while (parent != null && !(parent is FrameworkElement && ((FrameworkElement)parent).Name == name))
            {
                parent = GetParent(parent);
            }
            return parent;
        }

        public static Window FindParentWindow(DependencyObject element)
        {
            return Window.GetWindow(element);
        }

        public static object GetDescendantByName(object element, string name)
        {
            return FindDescendant(element as DependencyObject, d => d is FrameworkElement && ((FrameworkElement)d).Name == name);
        }

        public static object GetDescendantByType(object element, Type type)
        {
            return FindDescendant(element as DependencyObject, type.IsInstanceOfType);
        }

        private static DependencyObject GetParent(DependencyObject element)
        {
            if (element == null)
                return null;
            if (element is Visual)
                return VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
            return LogicalTreeHelper.GetParent(element);
        }

        private static DependencyObject FindDescendant(DependencyObject element, Func<DependencyObject, bool> match)
        {
            if (!(element is Visual))
                return null;
            int count = VisualTreeHelper.GetChildrenCount(element);
            for (int i = 0; i < count; i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(element, i);
                if (match(child))
                    return child;
                DependencyObject found = FindDescendant(child, match);
                if (found != null)
                    return found;
            }
            return null;
        }
    }
}
