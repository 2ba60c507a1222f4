/*
 * Walks up the visual tree from an element's parent to the first ancestor of type T, and returns
 * null when the root is reached first.
 */
using System.Windows;
using System.Windows.Media;

namespace SydaNo
{
    public static class VisualTreeExtensions
    {
        public static T FindParent<T>(this DependencyObject child) where T : DependencyObject
        {
            DependencyObject parent = VisualTreeHelper.GetParent(child);
            while (parent != null && parent is not T)
            {
                parent = VisualTreeHelper.GetParent(parent);
            }
            return parent as T;
        }
    }
}
