// Stand-in for DataGridFilterLibrary's DataGridExtensions: the attached property DataGridFilterQueryController joins a
// DataGrid to a QueryController. Bound (two-way) to the ViewModel's controller, it hands the grid's own one to the
// ViewModel when this has none. The controller filters the grid's items and the grid shows only the rows it keeps; each
// column header gets a filter box whose text is the filter of the column's binding path (or sort member path).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Media;
using System.Windows.Threading;
using DataGridFilterLibrary.Querying;
using DataGridFilterLibrary.Support;

namespace DataGridFilterLibrary
{
    public static class DataGridExtensions
    {
        public static readonly DependencyProperty DataGridFilterQueryControllerProperty = DependencyProperty.RegisterAttached(
            "DataGridFilterQueryController", typeof(QueryController), typeof(DataGridExtensions),
            new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnQueryControllerChanged));

        private static readonly DependencyProperty GridFilterProperty = DependencyProperty.RegisterAttached(
            "GridFilter", typeof(GridFilter), typeof(DataGridExtensions));

        private static readonly DataTemplate FilterHeaderTemplate = CreateFilterHeaderTemplate();

        static DataGridExtensions()
        {
            EventManager.RegisterClassHandler(typeof(DataGrid), FrameworkElement.LoadedEvent, new RoutedEventHandler(DataGrid_Loaded));
        }

        public static QueryController GetDataGridFilterQueryController(DependencyObject grid)
        {
            return (QueryController)grid.GetValue(DataGridFilterQueryControllerProperty);
        }

        public static void SetDataGridFilterQueryController(DependencyObject grid, QueryController value)
        {
            grid.SetValue(DataGridFilterQueryControllerProperty, value);
        }

        /// <summary>A grid that names a controller gets one when it is loaded without: the binding hands it on.</summary>
        private static void DataGrid_Loaded(object sender, RoutedEventArgs e)
        {
            DataGrid grid = (DataGrid)sender;
            if (!BindingOperations.IsDataBound(grid, DataGridFilterQueryControllerProperty) &&
                grid.ReadLocalValue(DataGridFilterQueryControllerProperty) == DependencyProperty.UnsetValue)
                return;
            FilterOf(grid);
            if (GetDataGridFilterQueryController(grid) == null)
                grid.SetCurrentValue(DataGridFilterQueryControllerProperty, new QueryController());
        }

        private static void OnQueryControllerChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            DataGrid grid = d as DataGrid;
            if (grid != null)
                FilterOf(grid).Attach((QueryController)e.NewValue);
        }

        private static GridFilter FilterOf(DataGrid grid)
        {
            GridFilter filter = (GridFilter)grid.GetValue(GridFilterProperty);
            if (filter == null)
            {
                filter = new GridFilter(grid);
                grid.SetValue(GridFilterProperty, filter);
            }
            return filter;
        }

        /// <summary>Column header: its caption and, below, the filter box.</summary>
        private static DataTemplate CreateFilterHeaderTemplate()
        {
            // Every column gets the same plain text box here, whatever the type of its values. The
            // library's own filter header instead picks its control from the column's value type,
            // for example a check box for bool columns.
            var caption = new FrameworkElementFactory(typeof(TextBlock));
            caption.SetBinding(TextBlock.TextProperty, new Binding());
            var box = new FrameworkElementFactory(typeof(TextBox));
            box.SetValue(FrameworkElement.MinWidthProperty, 40.0);
            box.AddHandler(TextBoxBase.TextChangedEvent, new TextChangedEventHandler(FilterBox_TextChanged));
            box.AddHandler(FrameworkElement.LoadedEvent, new RoutedEventHandler(FilterBox_Loaded));
            box.AddHandler(FrameworkElement.UnloadedEvent, new RoutedEventHandler(FilterBox_Unloaded));
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.AppendChild(caption);
            panel.AppendChild(box);
            var template = new DataTemplate { VisualTree = panel };
            template.Seal();
            return template;
        }

        private static void FilterBox_Loaded(object sender, RoutedEventArgs e)
        {
            DataGridColumn column;
            DataGrid grid = GridOf((DependencyObject)sender, out column);
            if (grid != null)
                FilterOf(grid).Show((TextBox)sender, column);
        }

        private static void FilterBox_Unloaded(object sender, RoutedEventArgs e)
        {
            DataGridColumn column;
            DataGrid grid = GridOf((DependencyObject)sender, out column);
            if (grid != null)
                FilterOf(grid).Forget((TextBox)sender);
        }

        private static void FilterBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            DataGridColumn column;
            DataGrid grid = GridOf((DependencyObject)sender, out column);
            if (grid == null || column == null)
                return;
            GridFilter filter = FilterOf(grid);
            if (filter.IsResetting)
                return;
            if (GetDataGridFilterQueryController(grid) == null)
                grid.SetCurrentValue(DataGridFilterQueryControllerProperty, new QueryController());
            filter.Change(column, ((TextBox)sender).Text);
        }

        /// <summary>The grid of a header element, and the column of its header.</summary>
        private static DataGrid GridOf(DependencyObject element, out DataGridColumn column)
        {
            column = null;
            for (DependencyObject d = element; d != null; d = VisualTreeHelper.GetParent(d))
            {
                DataGridColumnHeader header = d as DataGridColumnHeader;
                if (header != null && column == null)
                    column = header.Column;
                if (d is DataGrid)
                    return (DataGrid)d;
            }
            return null;
        }

        private static string PathOf(DataGridColumn column)
        {
            DataGridBoundColumn bound = column as DataGridBoundColumn;
            Binding binding = bound != null ? bound.Binding as Binding : null;
            return binding != null && binding.Path != null ? binding.Path.Path : column.SortMemberPath;
        }

        /// <summary>Filter state of one grid: its controller, the filter of each column path and the boxes shown.</summary>
        private sealed class GridFilter
        {
            private readonly DataGrid grid;
            private readonly Dictionary<string, FilterData> filters = new Dictionary<string, FilterData>();
            private readonly List<TextBox> boxes = new List<TextBox>();
            private QueryController controller;
            private INotifyCollectionChanged source;
            private bool queryPending;

            public GridFilter(DataGrid grid)
            {
                this.grid = grid;
                foreach (DataGridColumn column in grid.Columns)
                    AddFilterBox(column);
                grid.Columns.CollectionChanged += Columns_CollectionChanged;
                ((INotifyCollectionChanged)grid.Items).CollectionChanged += Items_CollectionChanged;
            }

            public bool IsResetting { get; private set; }

            /// <summary>A new controller starts with no filter and the grid's items.</summary>
            public void Attach(QueryController newController)
            {
                if (controller != null)
                    controller.FilteringFinished -= Controller_FilteringFinished;
                controller = newController;
                Reset();
                if (controller != null)
                    controller.FilteringFinished += Controller_FilteringFinished;
                Query();
            }

            public void Change(DataGridColumn column, string text)
            {
                string path = PathOf(column);
                if (string.IsNullOrEmpty(path) || controller == null)
                    return;
                FilterData filter;
                if (!filters.TryGetValue(path, out filter))
                    filters[path] = filter = new FilterData { ValuePropertyBindingPath = path };
                controller.ColumnFilterData = filter;
                filter.QueryString = text;
            }

            public void Show(TextBox box, DataGridColumn column)
            {
                if (!boxes.Contains(box))
                    boxes.Add(box);
                FilterData filter;
                string path = column != null ? PathOf(column) : null;
                IsResetting = true;
                box.Text = path != null && filters.TryGetValue(path, out filter) ? filter.QueryString : string.Empty;
                IsResetting = false;
            }

            public void Forget(TextBox box)
            {
                boxes.Remove(box);
            }

            private void AddFilterBox(DataGridColumn column)
            {
                if (column.HeaderTemplate == null)
                    column.HeaderTemplate = FilterHeaderTemplate;
            }

            private void Columns_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (e.NewItems != null)
                    foreach (DataGridColumn column in e.NewItems)
                        AddFilterBox(column);
            }

            /// <summary>Another ItemsSource in the grid: the controller filters its items.</summary>
            private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (controller != null && !ReferenceEquals(controller.ItemsSource, grid.ItemsSource))
                    Query();
            }

            /// <summary>Items added or removed in the ItemsSource: filtered again once the changes are done.</summary>
            private void Source_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
            {
                if (queryPending)
                    return;
                queryPending = true;
                grid.Dispatcher.BeginInvoke(new Action(() => { queryPending = false; Query(); }), DispatcherPriority.Background);
            }

            private void Query()
            {
                if (source != null)
                    source.CollectionChanged -= Source_CollectionChanged;
                source = controller != null ? grid.ItemsSource as INotifyCollectionChanged : null;
                if (source != null)
                    source.CollectionChanged += Source_CollectionChanged;
                if (controller != null)
                    controller.ItemsSource = grid.ItemsSource;
                else
                    ShowRows();
            }

            /// <summary>Filters cleared by the ViewModel (ClearFilter) empty the boxes too.</summary>
            private void Controller_FilteringFinished(object sender, EventArgs e)
            {
                if (controller.FiltersForColumns.Count == 0)
                    Reset();
                ShowRows();
            }

            private void Reset()
            {
                if (IsResetting)
                    return;
                IsResetting = true;
                foreach (FilterData filter in filters.Values.Where(f => !string.IsNullOrEmpty(f.QueryString)).ToList())
                    filter.QueryString = string.Empty;
                foreach (TextBox box in boxes)
                    box.Text = string.Empty;
                IsResetting = false;
            }

            private void ShowRows()
            {
                IEnumerable kept = controller != null ? controller.FilteredCollection : null;
                if (kept == null && grid.Items.Filter == null)
                    return;
                IEditableCollectionView rows = grid.Items;
                if (rows.IsEditingItem || rows.IsAddingNew)
                    grid.CommitEdit(DataGridEditingUnit.Row, true);
                grid.Items.Filter = kept == null ? null : new Predicate<object>(new HashSet<object>(kept.Cast<object>()).Contains);
            }
        }
    }
}
