// Stand-in for the DevExpress WPF grid (DevExpress.Xpf.Grid; not served on NuGet here): a WPF DataGrid showing ItemsSource in
// the declared columns; the TableView's focused row is the grid's selected row.
using System.Collections;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/grid", "DevExpress.Xpf.Grid")]

namespace DevExpress.Xpf.Grid
{
    public delegate void CurrentItemChangedEventHandler(object sender, CurrentItemChangedEventArgs e);
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);

    public class CurrentItemChangedEventArgs : RoutedEventArgs
    {
    }

    public class FocusedRowChangedEventArgs : RoutedEventArgs
    {
    }

    public enum AutoGenerateColumnsMode { None }
    public enum GridViewNavigationStyle { Row }

    public class GridColumn : DataGridTextColumn
    {
        string fieldName;

        // the item property shown in the column; it is also the header until one is given
        public string FieldName
        {
            get { return fieldName; }
            set
            {
                fieldName = value;
                Binding = new Binding(value);
                if (Header == null)
                    Header = value;
            }
        }
    }

    public class TableView
    {
        internal GridControl Owner;

        public TableView()
        {
            ShowGroupPanel = true;
            AllowEditing = true;
        }

        public bool AutoWidth { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool AllowEditing { get; set; }
        public GridViewNavigationStyle NavigationStyle { get; set; }

        // the index of the selected row, -1 for none
        public int FocusedRowHandle
        {
            get { return Owner == null ? -1 : Owner.Grid.SelectedIndex; }
            set
            {
                if (Owner == null)
                    return;
                Owner.Grid.SelectedIndex = value;
                if (Owner.Grid.SelectedItem != null)
                    Owner.Grid.ScrollIntoView(Owner.Grid.SelectedItem);
            }
        }

        public event FocusedRowChangedEventHandler FocusedRowChanged;

        internal void OnFocusedRowChanged()
        {
            FocusedRowChanged?.Invoke(this, new FocusedRowChangedEventArgs());
        }
    }

    public class GridControl : ContentControl
    {
        internal readonly DataGrid Grid = new DataGrid
        {
            AutoGenerateColumns = false,
            CanUserAddRows = false,
            CanUserDeleteRows = false,
            CanUserSortColumns = false,
            SelectionMode = DataGridSelectionMode.Single,
            HeadersVisibility = DataGridHeadersVisibility.Column
        };
        TableView view;

        public GridControl()
        {
            Columns = new ObservableCollection<GridColumn>();
            Columns.CollectionChanged += (s, e) =>
            {
                if (e.NewItems != null)
                    foreach (GridColumn column in e.NewItems)
                        Grid.Columns.Add(column);
            };
            Grid.SelectionChanged += (s, e) =>
            {
                if (e.OriginalSource != Grid)
                    return;
                CurrentItemChanged?.Invoke(this, new CurrentItemChangedEventArgs());
                if (view != null)
                    view.OnFocusedRowChanged();
            };
            Content = Grid;
        }

        public ObservableCollection<GridColumn> Columns { get; }
        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; }

        public TableView View
        {
            get { return view; }
            set
            {
                view = value;
                view.Owner = this;
                Grid.IsReadOnly = !view.AllowEditing;
                if (view.AutoWidth)
                    Grid.ColumnWidth = new DataGridLength(1, DataGridLengthUnitType.Star);
            }
        }

        // a new source focuses its first row
        public object ItemsSource
        {
            get { return Grid.ItemsSource; }
            set
            {
                Grid.ItemsSource = (IEnumerable)value;
                if (Grid.SelectedIndex < 0 && Grid.Items.Count > 0)
                    Grid.SelectedIndex = 0;
            }
        }

        public bool ShowLoadingPanel
        {
            get { return Cursor == Cursors.Wait; }
            set { Cursor = value ? Cursors.Wait : null; }
        }

        public event CurrentItemChangedEventHandler CurrentItemChanged;

        // the index in ItemsSource of the item that the row at rowHandle shows, -1 for none
        public int GetRowListIndex(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= Grid.Items.Count)
                return -1;
            IList list = Grid.ItemsSource as IList;
            return list == null ? rowHandle : list.IndexOf(Grid.Items[rowHandle]);
        }

        // reads the source again (an edit in progress is committed first)
        public void RefreshData()
        {
            Grid.CommitEdit(DataGridEditingUnit.Row, true);
            Grid.Items.Refresh();
        }
    }
}
