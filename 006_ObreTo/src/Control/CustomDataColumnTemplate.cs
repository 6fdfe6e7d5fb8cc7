/*
 * Makes a template column select all the text in its editor when a cell enters edit mode, by
 * searching the visual tree of the editing ContentPresenter for a TextBox. Returns null whether or
 * not a TextBox is found.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;


namespace ObreTo.Control
{
    class CustomDataColumnTemplate : DataGridTemplateColumn
    {
        protected override object PrepareCellForEdit(FrameworkElement editingElement, RoutedEventArgs editingEventArgs)
        {
            ContentPresenter presnter = editingElement as ContentPresenter;

            TextBox txtBox = FindVisualChild<TextBox>(presnter);

            if (txtBox == null)
                return null;

            txtBox.SelectAll();

            return null;
        }

        /// <summary>
        /// Depth-first search of the visual tree: each child is tested before its own descendants,
        /// so the first match in that order is returned, and null means nothing matched.
        /// </summary>
        private static childItem FindVisualChild<childItem>(DependencyObject obj)
            where childItem : DependencyObject
        {
            for (int i = 0; i < VisualTreeHelper.GetChildrenCount(obj); i++)
            {
                DependencyObject child = VisualTreeHelper.GetChild(obj, i);

                if (child != null && child is childItem)
                    return (childItem)child;

                else
                {
                    childItem childOfChild = FindVisualChild<childItem>(child);

                    if (childOfChild != null)
                        return childOfChild;
                }
            }

            return null;
        }

    }
}
