using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Media3D;

namespace MAX.Common.WPF.Helpers
{
    public static class ViewHelper
    {
        /// <summary>
        /// The visual parent of a Visual or Visual3D, else the logical parent, since
        /// VisualTreeHelper throws for other elements such as a Run.
        /// </summary>
        public static DependencyObject GetParent(DependencyObject element)
        {
            if (element is Visual || element is Visual3D)
            {
                return VisualTreeHelper.GetParent(element);
            }

            return LogicalTreeHelper.GetParent(element);
        }

        /// <summary>
        /// The element itself or its nearest ancestor that is a T, or null.
        /// </summary>
        public static T FindVisualParent<T>(DependencyObject element) where T : DependencyObject
        {
            while (element != null && !(element is T))
            {
                element = GetParent(element);
            }

            return element as T;
        }

        /// <summary>
        /// True gives Visible; false gives Hidden when <paramref name="hidden"/> is set, else
        /// Collapsed.
        /// </summary>
        public static Visibility ToVisibility(this bool visible, bool hidden)
        {
            if (visible)
            {
                return Visibility.Visible;
            }

            return hidden ? Visibility.Hidden : Visibility.Collapsed;
        }
    }
}
