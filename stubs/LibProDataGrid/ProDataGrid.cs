// Replaces the grid library: a small working stand-in written from its callers in src/.
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace MelviRix.Wpf.Controls
{
    /// <summary>
    /// A DataGrid that keeps its ProDataGridDataModel's selection and current row up to date.
    /// </summary>
    public class ProDataGrid : DataGrid
    {
        private ProDataGridDataModel model;
        private ScrollViewer headerViewer;

        /// <summary>
        /// From now on the model's SelectedItems and CurrentItem follow the user.
        /// </summary>
        public void Setup(ProDataGridDataModel model)
        {
            this.model = model;
        }

        /// <summary>
        /// The header scrolls sideways with the grid.
        /// </summary>
        public void SyncHeaderViewer(ScrollViewer header)
        {
            headerViewer = header;
            ApplyTemplate();
            ScrollViewer gridViewer = GetTemplateChild("DG_ScrollViewer") as ScrollViewer;
            if (gridViewer != null)
            {
                gridViewer.ScrollChanged -= OnGridScrollChanged;
                gridViewer.ScrollChanged += OnGridScrollChanged;
                headerViewer.ScrollToHorizontalOffset(gridViewer.HorizontalOffset);
            }
        }

        /// <summary>
        /// Commits a cell edit in progress.
        /// </summary>
        public void EndEditing()
        {
            CommitEdit(DataGridEditingUnit.Cell, true);
        }

        public void SelectAllRows()
        {
            SelectAll();
        }

        public void UnselectAllRows()
        {
            UnselectAll();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            base.OnSelectionChanged(e);
            if (model != null)
            {
                foreach (ProDataGridDataItem item in e.RemovedItems.OfType<ProDataGridDataItem>())
                {
                    model.SelectedItems.Remove(item);
                }
                model.SelectedItems.AddRange(e.AddedItems.OfType<ProDataGridDataItem>());
            }
        }

        /// <summary>
        /// Takes the row under the mouse as the current one before any button in it handles the
        /// click.
        /// </summary>
        protected override void OnPreviewMouseLeftButtonDown(MouseButtonEventArgs e)
        {
            TakeCurrentRow(e.OriginalSource as DependencyObject);
            base.OnPreviewMouseLeftButtonDown(e);
        }

        /// <summary>
        /// Likewise takes the row whose cell gets the keyboard focus, so a button pressed from the
        /// keyboard acts on its own row.
        /// </summary>
        protected override void OnPreviewGotKeyboardFocus(KeyboardFocusChangedEventArgs e)
        {
            TakeCurrentRow(e.NewFocus as DependencyObject);
            base.OnPreviewGotKeyboardFocus(e);
        }

        /// <summary>
        /// Walks up from the element to its row and makes that row the model's current item.
        /// </summary>
        private void TakeCurrentRow(DependencyObject element)
        {
            while (element != null && !(element is DataGridRow))
            {
                element = element is Visual ? VisualTreeHelper.GetParent(element) : LogicalTreeHelper.GetParent(element);
            }
            if (model != null && element != null)
            {
                model.CurrentItem = ((DataGridRow)element).Item as ProDataGridDataItem;
            }
        }

        private void OnGridScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            headerViewer.ScrollToHorizontalOffset(e.HorizontalOffset);
        }
    }
}
