// Stand-in for the DevExpress grid and tree list (see Core.cs): a GridControl shows its rows
// in a WPF DataGrid, a TreeListControl shows a flat list as a tree through the view's key and
// parent fields. Row handles are the rows' places in the order shown.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Documents;
using DevExpress.Xpf.Editors;
using DevExpress.Xpf.Editors.Settings;

namespace DevExpress.Xpf.Grid
{
    public enum AutoGenerateColumnsMode
    {
        None
    }

    public class GridMenuEventArgs : RoutedEventArgs
    {
    }

    public delegate void GridMenuEventHandler(object sender, GridMenuEventArgs e);

    public class SelectedItemChangedEventArgs : RoutedEventArgs
    {
        public SelectedItemChangedEventArgs(object oldItem, object newItem)
        {
            OldItem = oldItem;
            NewItem = newItem;
        }

        public object OldItem { get; }
        public object NewItem { get; }
    }

    public delegate void SelectedItemChangedEventHandler(object sender, SelectedItemChangedEventArgs e);

    public class ColumnBase : DependencyObject
    {
        public string FieldName { get; set; }
        public object Header { get; set; }
        public double Width { get; set; } = double.NaN;
        public bool ReadOnly { get; set; }
        public BaseEditSettings EditSettings { get; set; }
    }

    public class GridColumn : ColumnBase
    {
    }

    public class TreeListColumn : ColumnBase
    {
    }

    public class DataViewBase : DependencyObject
    {
        public bool AutoWidth { get; set; }
        public bool AllowEditing { get; set; } = true;
        public bool AllowSorting { get; set; } = true;
        /// <summary>
        /// AllowGrouping, AllowColumnFiltering and ShowGroupPanel are only stored in this stub. The
        /// rows are never grouped or filtered and no group panel is shown, unlike a DevExpress
        /// TableView.
        /// </summary>
        public bool AllowGrouping { get; set; } = true;
        public bool AllowColumnFiltering { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;

        public event GridMenuEventHandler ShowGridMenu;

        // True when a handler marked the menu as not to be shown.
        internal bool RaiseShowGridMenu(object sender)
        {
            GridMenuEventArgs args = new GridMenuEventArgs();
            ShowGridMenu?.Invoke(sender, args);
            return args.Handled;
        }
    }

    public class TableView : DataViewBase
    {
        internal GridControl Grid { get; set; }

        public int FocusedRowHandle
        {
            get { return Grid == null ? -1 : Grid.Rows.SelectedIndex; }
            set { if (Grid != null) Grid.Rows.SelectedIndex = value; }
        }
    }

    public class GridControl : ContentControl
    {
        private TableView view;

        public GridControl()
        {
            Rows = new DataGrid { AutoGenerateColumns = false, CanUserAddRows = false, SelectionMode = DataGridSelectionMode.Single, HeadersVisibility = DataGridHeadersVisibility.Column };
            Rows.ContextMenuOpening += (s, e) => e.Handled = view != null && view.RaiseShowGridMenu(this);
            Content = Rows;
            // Columns are read from Columns on a Loaded that finds the shown grid still without
            // columns. Columns added after that are not shown, unlike DevExpress, which follows
            // changes to the collection.
            Loaded += (s, e) => BuildColumns();
        }

        internal DataGrid Rows { get; }

        public AutoGenerateColumnsMode AutoGenerateColumns { get; set; }

        public ObservableCollection<GridColumn> Columns { get; } = new ObservableCollection<GridColumn>();

        public TableView View
        {
            get { return view; }
            set
            {
                view = value;
                view.Grid = this;
            }
        }

        public object ItemsSource
        {
            get { return Rows.ItemsSource; }
            set { Rows.ItemsSource = value as IEnumerable; }
        }

        public object SelectedItem
        {
            get { return Rows.SelectedItem; }
            set { Rows.SelectedItem = value; }
        }

        public void RefreshData()
        {
            Rows.Items.Refresh();
        }

        private void BuildColumns()
        {
            if (Rows.Columns.Count > 0)
            {
                return;
            }
            Rows.CanUserSortColumns = view == null || view.AllowSorting;
            foreach (GridColumn column in Columns)
            {
                DataGridColumn shown;
                HyperlinkEditSettings link = column.EditSettings as HyperlinkEditSettings;
                if (link != null)
                {
                    shown = new DataGridTemplateColumn { CellTemplate = HyperlinkTemplate(column.FieldName, link) };
                }
                else
                {
                    // Apart from hyperlink settings, a column's EditSettings are ignored in this
                    // stub and the cell is shown as plain text, unlike DevExpress, which draws the
                    // editor the settings describe.
                    shown = new DataGridTextColumn { Binding = new Binding(column.FieldName), IsReadOnly = column.ReadOnly || (view != null && !view.AllowEditing) };
                }
                shown.Header = column.Header;
                if (!double.IsNaN(column.Width))
                {
                    shown.Width = column.Width;
                }
                else if (view != null && view.AutoWidth)
                {
                    shown.Width = new DataGridLength(1, DataGridLengthUnitType.Star);
                }
                Rows.Columns.Add(shown);
            }
        }

        // A cell that shows the field as a link; a click selects the row, then asks the
        // settings' handlers to navigate.
        private DataTemplate HyperlinkTemplate(string fieldName, HyperlinkEditSettings settings)
        {
            FrameworkElementFactory text = new FrameworkElementFactory(typeof(TextBlock));
            FrameworkElementFactory link = new FrameworkElementFactory(typeof(Hyperlink));
            FrameworkElementFactory run = new FrameworkElementFactory(typeof(Run));
            run.SetBinding(Run.TextProperty, new Binding(fieldName) { Mode = BindingMode.OneWay });
            link.AppendChild(run);
            link.AddHandler(Hyperlink.ClickEvent, new RoutedEventHandler((s, e) =>
            {
                Hyperlink clicked = (Hyperlink)s;
                Rows.SelectedItem = clicked.DataContext;
                settings.RaiseRequestNavigation(this, new HyperlinkEditRequestNavigationEventArgs());
            }));
            text.AppendChild(link);
            return new DataTemplate { VisualTree = text };
        }
    }

    public class TreeListNode
    {
    }

    public class TreeListView : DataViewBase
    {
        internal TreeListControl Tree { get; set; }

        public string KeyFieldName { get; set; }

        public string ParentFieldName { get; set; }

        /// <summary>
        /// Nodes stays empty in this stub whatever the data is, unlike DevExpress, which fills it
        /// with the root nodes of the bound rows.
        /// </summary>
        public Collection<TreeListNode> Nodes { get; } = new Collection<TreeListNode>();

        public int FocusedRowHandle
        {
            get { return Tree == null ? -1 : Tree.Shown.IndexOf(Tree.SelectedItem); }
            set { Tree?.SelectItem(value); }
        }

        public void ExpandAllNodes()
        {
            Tree?.ExpandAll();
        }

        public void ExpandNode(int rowHandle)
        {
            Tree?.Expand(rowHandle);
        }
    }

    public class TreeListControl : ContentControl
    {
        private readonly TreeView tree = new TreeView();
        private readonly Dictionary<object, TreeViewItem> containers = new Dictionary<object, TreeViewItem>();
        private TreeListView view;
        private IEnumerable itemsSource;
        private object selectedItem;
        private bool refreshing;

        public TreeListControl()
        {
            tree.SelectedItemChanged += (s, e) =>
            {
                // Rebuilding the rows keeps the selection: it is no change.
                if (refreshing)
                {
                    return;
                }
                object oldItem = selectedItem;
                selectedItem = (tree.SelectedItem as TreeViewItem)?.Tag;
                if (!Equals(oldItem, selectedItem))
                {
                    SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(oldItem, selectedItem));
                }
            };
            tree.ContextMenuOpening += (s, e) => e.Handled = view != null && view.RaiseShowGridMenu(this);
            Content = tree;
        }

        public event SelectedItemChangedEventHandler SelectedItemChanged;

        // The rows in the order shown: each parent before its children.
        internal List<object> Shown { get; } = new List<object>();

        public ObservableCollection<TreeListColumn> Columns { get; } = new ObservableCollection<TreeListColumn>();

        public TreeListView View
        {
            get { return view; }
            set
            {
                view = value;
                view.Tree = this;
            }
        }

        public object ItemsSource
        {
            get { return itemsSource; }
            set
            {
                IBindingList oldList = itemsSource as IBindingList;
                if (oldList != null)
                {
                    oldList.ListChanged -= OnListChanged;
                }
                itemsSource = value as IEnumerable;
                IBindingList newList = itemsSource as IBindingList;
                if (newList != null)
                {
                    newList.ListChanged += OnListChanged;
                }
                RefreshData();
            }
        }

        public object SelectedItem
        {
            get { return selectedItem; }
            set
            {
                TreeViewItem container;
                if (value != null && containers.TryGetValue(value, out container))
                {
                    container.IsSelected = true;
                }
            }
        }

        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < Shown.Count ? Shown[rowHandle] : null;
        }

        public void SelectItem(int rowHandle)
        {
            SelectedItem = GetRow(rowHandle);
        }

        public void RefreshData()
        {
            object selected = selectedItem;
            int index = Shown.IndexOf(selected);
            refreshing = true;
            try
            {
                Rebuild();
            }
            finally
            {
                refreshing = false;
            }
            if (selected == null || selectedItem != null)
            {
                return;
            }
            // The selected row is gone: the selection moves to the row now in its place (or the
            // last row), and the change is reported, with no row left too.
            object next = GetRow(Math.Min(index, Shown.Count - 1));
            selectedItem = selected;
            SelectedItem = next;
            if (next == null)
            {
                selectedItem = null;
                SelectedItemChanged?.Invoke(this, new SelectedItemChangedEventArgs(selected, null));
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshData();
        }

        private void Rebuild()
        {
            HashSet<object> expanded = new HashSet<object>();
            foreach (KeyValuePair<object, TreeViewItem> pair in containers)
            {
                if (pair.Value.IsExpanded)
                {
                    expanded.Add(pair.Key);
                }
            }
            object selected = selectedItem;
            containers.Clear();
            Shown.Clear();
            tree.Items.Clear();
            if (itemsSource == null || view == null)
            {
                selectedItem = null;
                return;
            }
            List<object> rows = new List<object>();
            foreach (object row in itemsSource)
            {
                rows.Add(row);
            }
            HashSet<string> keys = new HashSet<string>();
            foreach (object row in rows)
            {
                keys.Add(Field(row, view.KeyFieldName));
            }
            // Rows whose parent is not in the list are the roots.
            foreach (object row in rows)
            {
                if (!keys.Contains(Field(row, view.ParentFieldName)))
                {
                    tree.Items.Add(BuildItem(row, rows, expanded));
                }
            }
            // A selected row that is gone leaves nothing selected here (see RefreshData).
            selectedItem = selected != null && containers.ContainsKey(selected) ? selected : null;
            SelectedItem = selectedItem;
        }

        internal void ExpandAll()
        {
            foreach (TreeViewItem container in containers.Values)
            {
                container.IsExpanded = true;
            }
        }

        internal void Expand(int rowHandle)
        {
            TreeViewItem container;
            object row = GetRow(rowHandle);
            if (row != null && containers.TryGetValue(row, out container))
            {
                container.IsExpanded = true;
            }
        }

        private TreeViewItem BuildItem(object row, List<object> rows, HashSet<object> expanded)
        {
            // Each node shows only the first column's field, or the row itself when there are no
            // columns. DevExpress instead shows every column of the tree list.
            string field = Columns.Count > 0 ? Columns[0].FieldName : null;
            TreeViewItem container = new TreeViewItem { Tag = row, IsExpanded = expanded.Contains(row) };
            container.SetBinding(HeaderedItemsControl.HeaderProperty, new Binding(field ?? ".") { Source = row });
            containers[row] = container;
            Shown.Add(row);
            string key = Field(row, view.KeyFieldName);
            foreach (object child in rows)
            {
                if (child != row && Field(child, view.ParentFieldName) == key)
                {
                    container.Items.Add(BuildItem(child, rows, expanded));
                }
            }
            return container;
        }

        private static string Field(object row, string name)
        {
            PropertyDescriptor property = TypeDescriptor.GetProperties(row)[name ?? ""];
            return property == null ? null : Convert.ToString(property.GetValue(row));
        }
    }
}
