/*
 * Builds indented text views of the element tree for debugging. PrintAncestorsUpToWindow walks
 * upward from one element, and PrintVisualTree walks down through the visual children of a root by
 * recursing in BuildTree. Both write one line per node with its type name, its Name when set, and
 * two spaces of indent per level.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Media;
using MAX.Common.WPF.Helpers;

namespace LANREVEX.Common.WPF.Helpers
{
    public static class ViewDebugHelper {

        public static string PrintAncestorsUpToWindow(this DependencyObject child) {

            if (child is null) {

                throw new ArgumentNullException(nameof(child));

            }

            var sb = new StringBuilder();
            int depth = 0;
            var current = child;

            // Ends after the first Window is written or when no parent is found; a Button in a
            // Grid in a window of type MainWindow prints Button, then Grid indented by two spaces,
            // then MainWindow indented by four.
            while (current != null) {

                sb.Append(new string(' ', depth * 2));
                sb.Append(current.GetType().Name);

                if (current is FrameworkElement fe && !string.IsNullOrEmpty(fe.Name)) {

                    sb.Append($" (Name=\"{fe.Name}\")");

                }

                sb.AppendLine();

                // ⭐ 遇到 Window 就停
                if (current is Window) {

                    break;

                }

                // 向上找父级（Visual / Logical）
                var parent =
                    ViewHelper.GetParent(current) ??
                    (current as FrameworkElement)?.Parent;

                // The logical Parent is consulted only when ViewHelper.GetParent yields null.
                current = parent;
                depth++;
            }

            return sb.ToString();
        }

        public static string PrintVisualTree(DependencyObject root) {

            if (root is null) {

                throw new ArgumentNullException(nameof(root));

            }

            var sb = new StringBuilder();
            BuildTree(root, 0, sb);
            return sb.ToString();

        }

        private static void BuildTree(
            DependencyObject node,
            int depth,
            StringBuilder sb) {

            sb.Append(new string(' ', depth * 2));
            sb.Append(node.GetType().Name);

            if (node is FrameworkElement fe && !string.IsNullOrEmpty(fe.Name)) {

                sb.Append($" (Name=\"{fe.Name}\")");

            }

            sb.AppendLine();

            int count = VisualTreeHelper.GetChildrenCount(node);
            // Depth-first pre-order: a node's line comes before all lines of its children.
            for (int i = 0; i < count; i++) {

                var child = VisualTreeHelper.GetChild(node, i);
                BuildTree(child, depth + 1, sb);

            }
            
        }

    }

}
