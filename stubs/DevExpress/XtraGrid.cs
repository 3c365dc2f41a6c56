// Stands in for the DevExpress types of DevExpress.XtraGrid (GridControl and its ControlNavigator,
// ColumnSortMode, ColumnFilterMode, GridSummaryItem, GridColumnSummaryItem), DevExpress.XtraGrid.Columns
// (GridColumn with its option classes, GridColumnSortInfo), DevExpress.XtraGrid.Views.Base (BaseView,
// CustomColumnDisplayTextEventArgs/Handler), DevExpress.XtraGrid.Views.Grid (GridView with its option and
// appearance classes, RowStyleEventArgs/Handler, DrawFocusRectStyle, GroupFooterShowMode) and
// DevExpress.XtraGrid.Views.BandedGrid (GridBand).
// The grid is a Windows Forms DataGridView filled from the rows of DataSource: one row per data object
// (sorted by SortInfo), one column per visible GridColumn, each cell the DisplayText left by
// CustomColumnDisplayText, each row coloured by RowStyle. Row handles are the shown rows' indexes.
// Export and print (DevExpress.XtraPrinting in this stand-in) read the shown texts from that table.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public enum ColumnSortMode { Default, Value, DisplayText }
    public enum ColumnFilterMode { Value, DisplayText }

    /// <summary>Summaries are kept; the grid shows no footer.</summary>
    public class GridSummaryItem { }
    public class GridColumnSummaryItem : GridSummaryItem { }

    /// <summary>Settings of the record navigator, which the grid does not show.</summary>
    public class ControlNavigator
    {
        public string AccessibleDescription { get; set; }
        public string AccessibleName { get; set; }
        public DefaultBoolean AllowHtmlTextInToolTip { get; set; }
        public AnchorStyles Anchor { get; set; }
        public Image BackgroundImage { get; set; }
        public ImageLayout BackgroundImageLayout { get; set; }
        public ImeMode ImeMode { get; set; }
        public NavigatorButtonsTextLocation TextLocation { get; set; }
        public string ToolTip { get; set; }
        public ToolTipIconType ToolTipIconType { get; set; }
        public string ToolTipTitle { get; set; }
    }

    public class GridControl : UserControl, ISupportInitialize
    {
        /// <summary>The table that shows the main view; export and printing read the shown texts from it.</summary>
        internal readonly DataGridView Table = new DataGridView();
        private readonly Label _caption = new Label { Dock = DockStyle.Top, Visible = false, Height = 22, TextAlign = ContentAlignment.MiddleCenter };
        private object _dataSource;
        private string _dataMember;
        private BaseView _mainView;
        private int _initializing;

        public GridControl()
        {
            Table.Dock = DockStyle.Fill;
            // The table is always read-only, so OptionsBehavior.Editable, OptionsColumn.AllowEdit
            // and ColumnEdit editors change nothing here. A DevExpress grid lets cells be edited
            // by default.
            Table.ReadOnly = true;
            Table.AllowUserToAddRows = Table.AllowUserToDeleteRows = Table.AllowUserToResizeRows = false;
            Table.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Table.MultiSelect = false;
            Table.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Table.BackgroundColor = SystemColors.Window;
            Table.BorderStyle = System.Windows.Forms.BorderStyle.None;
            Controls.Add(Table);
            Controls.Add(_caption);
            Table.CellContentClick += (s, e) => OnLinkClick(e, true);
            Table.CellContentDoubleClick += (s, e) => OnLinkClick(e, false);
            Table.ColumnHeaderMouseClick += (s, e) =>
            {
                var view = _mainView as GridView;
                if (view != null) BeginInvoke((Action)(() => view.SortByColumn(e.ColumnIndex)));
            };
        }

        public ControlNavigator EmbeddedNavigator { get; } = new ControlNavigator();
        public StandInCollection<RepositoryItem> RepositoryItems { get; } = new StandInCollection<RepositoryItem>();
        public StandInCollection<BaseView> ViewCollection { get; } = new StandInCollection<BaseView>();

        /// <summary>A list, an IListSource or a BindingSource; a binding list's changes refresh the grid.</summary>
        public object DataSource
        {
            get { return _dataSource; }
            set
            {
                var old = _dataSource as IBindingList;
                if (old != null) old.ListChanged -= OnListChanged;
                _dataSource = value;
                var list = value as IBindingList;
                if (list != null) list.ListChanged += OnListChanged;
                var bindingSource = value as BindingSource;
                if (bindingSource != null) bindingSource.CurrentChanged += (sender, e) => RefreshData();
                RefreshData();
            }
        }

        /// <summary>A list property of the data source's current item; the grid then shows that list.</summary>
        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value; RefreshData(); }
        }

        internal object RowsSource
        {
            get
            {
                if (string.IsNullOrEmpty(_dataMember)) return _dataSource;
                var bindingSource = _dataSource as BindingSource;
                var rows = DataAccess.Rows(_dataSource);
                var position = bindingSource != null ? bindingSource.Position : 0;
                var current = position >= 0 && position < rows.Count ? rows[position] : null;
                return DataAccess.Value(current, _dataMember);
            }
        }

        public BaseView MainView
        {
            get { return _mainView; }
            set
            {
                _mainView = value;
                if (value != null) value.AttachGrid(this);
                RefreshData();
            }
        }

        /// <summary>A grid can be printed when it has a grid view to show.</summary>
        public bool IsPrintingAvailable { get { return _mainView is GridView; } }

        /// <summary>Opens a print preview of the grid as shown (captions and cell texts, paged); returns when it is closed.</summary>
        public void ShowPrintPreview()
        {
            if (!IsPrintingAvailable) return;
            var printer = new DevExpress.XtraPrinting.GridPrinter(this);
            DevExpress.XtraPrinting.PreviewWindow.Show(printer.Document, FindForm());
        }

        public void BeginInit() { _initializing++; }

        public void EndInit()
        {
            if (_initializing > 0) _initializing--;
            RefreshData();
        }

        internal void RefreshData()
        {
            var view = _mainView as GridView;
            if (_initializing == 0 && view != null) view.Populate();
        }

        internal void ShowCaption(bool show, string text)
        {
            _caption.Visible = show;
            _caption.Text = text;
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            RefreshData();
        }

        /// <summary>Controls placed on the grid (such as a panel of action links) lie over the table.</summary>
        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control != Table && e.Control != _caption) e.Control.BringToFront();
        }

        private void OnLinkClick(DataGridViewCellEventArgs e, bool singleClick)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || _mainView == null) return;
            var column = Table.Columns[e.ColumnIndex].Tag as GridColumn;
            var link = column == null ? null : column.ColumnEdit as RepositoryItemHyperLinkEdit;
            if (link == null || link.SingleClick != singleClick) return;
            link.RaiseOpenLink(new OpenLinkEventArgs(column.GetValue(_mainView.GetRow(e.RowIndex))));
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder)
        {
            Column = column;
            SortOrder = sortOrder;
        }

        public GridColumn Column { get; }
        public ColumnSortOrder SortOrder { get; }
    }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool ReadOnly { get; set; }
        public bool ShowCaption { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowAutoFilter { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
    }

    /// <summary>A column shows the FieldName of each row (a path such as "Standard.Title" is allowed) under
    /// its Caption, formatted by DisplayFormat. Columns are visible unless Visible is set to false.</summary>
    public class GridColumn : Component
    {
        /// <summary>
        /// Columns start visible here, and they are shown in the order of Columns. A GridColumn
        /// created in code in DevExpress stays hidden until Visible is set or it gets a
        /// VisibleIndex.
        /// </summary>
        private bool _visible = true;
        internal GridView View;

        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }

        public bool Visible
        {
            get { return _visible; }
            set
            {
                _visible = value;
                if (View != null) View.Invalidate();
            }
        }

        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public ColumnSortMode SortMode { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        public StandInCollection<GridSummaryItem> Summary { get; } = new StandInCollection<GridSummaryItem>();
        public RepositoryItem ColumnEdit { get; set; }

        internal object GetValue(object row)
        {
            return DataAccess.Value(row, FieldName);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(GridColumn column, int rowHandle, object value, string displayText)
        {
            Column = column;
            RowHandle = rowHandle;
            Value = value;
            DisplayText = displayText;
        }

        public GridColumn Column { get; }
        public int RowHandle { get; }
        public object Value { get; }
        public string DisplayText { get; set; }
    }

    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public abstract class BaseView : Component, ISupportInitialize
    {
        private GridControl _grid;

        /// <summary>The data objects of the shown rows, in order; a row handle indexes this list.</summary>
        internal List<object> Rows = new List<object>();

        public string Name { get; set; }

        public GridControl GridControl
        {
            get { return _grid; }
            set
            {
                _grid = value;
                if (value != null && value.MainView == null) value.MainView = this;
            }
        }

        internal void AttachGrid(GridControl grid) { _grid = grid; }

        /// <summary>The data object shown in the row, or null for a handle that is no data row.</summary>
        public object GetRow(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < Rows.Count ? Rows[rowHandle] : null;
        }

        /// <summary>Shows the rows again, raising the display and style events anew.</summary>
        public void Invalidate()
        {
            if (_grid != null && _grid.MainView == this) _grid.RefreshData();
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus }
    public enum GroupFooterShowMode { Hidden, VisibleIfExpanded, VisibleAlways }

    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance)
        {
            RowHandle = rowHandle;
            Appearance = appearance;
        }

        public int RowHandle { get; }
        public AppearanceObject Appearance { get; }
    }

    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
    }

    public class GridOptionsBehavior
    {
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowFilterIncrementalSearch { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool EnableAppearanceHideSelection { get; set; } = true;
    }

    public class GridOptionsView
    {
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowGroupPanel { get; set; } = true;
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool ShowIndicator { get; set; } = true;
        public bool ShowViewCaption { get; set; }
    }

    public class GridView : BaseView
    {
        public GridView()
        {
            Columns.Added = column => column.View = this;
            Columns.Changed = Invalidate;
            SortInfo.Changed = Invalidate;
        }

        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public BorderStyles BorderStyle { get; set; }
        public StandInCollection<GridColumn> Columns { get; } = new StandInCollection<GridColumn>();
        public StandInCollection<GridColumnSortInfo> SortInfo { get; } = new StandInCollection<GridColumnSortInfo>();
        public DrawFocusRectStyle FocusRectStyle { get; set; }
        public GroupFooterShowMode GroupFooterShowMode { get; set; }
        public int RowHeight { get; set; }
        public string ViewCaption { get; set; }
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        /// <summary>
        /// Grouping, filtering and the find panel are not built, so these option objects only keep
        /// what is set on them, unlike DevExpress, where they switch those features.
        /// </summary>
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        public event RowStyleEventHandler RowStyle;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;

        /// <summary>Fills the grid's table from its data source.</summary>
        internal void Populate()
        {
            var grid = GridControl;
            if (grid == null) return;
            var table = grid.Table;
            var columns = Columns.Where(c => c.Visible).ToList();
            int current = table.CurrentCell != null ? table.CurrentCell.RowIndex : -1;
            int first = table.Rows.Count > 0 ? table.FirstDisplayedScrollingRowIndex : -1;
            Rows = Sort(DataAccess.Rows(grid.RowsSource));

            table.Rows.Clear();
            table.Columns.Clear();
            foreach (var column in columns)
            {
                var link = column.ColumnEdit as RepositoryItemHyperLinkEdit;
                DataGridViewColumn shown = link != null ? new DataGridViewLinkColumn() : (DataGridViewColumn)new DataGridViewTextBoxColumn();
                shown.HeaderText = column.OptionsColumn.ShowCaption ? column.Caption ?? column.FieldName : string.Empty;
                shown.Tag = column;
                shown.SortMode = DataGridViewColumnSortMode.Programmatic;
                shown.FillWeight = column.Width > 0 ? column.Width : 100;
                table.Columns.Add(shown);
                if (link != null) ((DataGridViewLinkColumn)shown).TrackVisitedState = false; // Mono needs the column in the table first
                var sort = SortInfo.FirstOrDefault(s => s.Column == column);
                shown.HeaderCell.SortGlyphDirection = sort == null || sort.SortOrder == ColumnSortOrder.None ? SortOrder.None
                    : sort.SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.Ascending;
            }
            ApplyOptions(table);
            grid.ShowCaption(OptionsView.ShowViewCaption, ViewCaption);
            if (columns.Count == 0) return;

            bool focusedLook = OptionsSelection.EnableAppearanceFocusedRow;
            for (int row = 0; row < Rows.Count; row++)
            {
                var cells = new object[columns.Count];
                for (int i = 0; i < columns.Count; i++)
                {
                    var column = columns[i];
                    object value = column.GetValue(Rows[row]);
                    // CustomColumnDisplayText is raised once per cell each time the rows are
                    // filled, not whenever DevExpress needs a cell's text. A handler's new text
                    // therefore shows only after Invalidate or a data change.
                    var e = new CustomColumnDisplayTextEventArgs(column, row, value, column.DisplayFormat.Format(value));
                    var handler = CustomColumnDisplayText;
                    if (handler != null) handler(this, e);
                    var link = column.ColumnEdit as RepositoryItemHyperLinkEdit;
                    cells[i] = link != null && !string.IsNullOrEmpty(link.Caption) ? link.Caption : e.DisplayText;
                }
                int index = table.Rows.Add(cells);

                // RowStyle is likewise raised once per row when the rows are filled, not as rows
                // are painted as in DevExpress. It starts from a copy of Appearance.Row, and only
                // its fore colour, back colour and font reach the row. OddRow is never applied.
                var style = new RowStyleEventArgs(row, Appearance.Row.Clone());
                var rowStyle = RowStyle;
                if (rowStyle != null) rowStyle(this, style);
                var shownStyle = table.Rows[index].DefaultCellStyle;
                var a = style.Appearance;
                if (!a.ForeColor.IsEmpty)
                {
                    shownStyle.ForeColor = a.ForeColor;
                    if (!focusedLook) shownStyle.SelectionForeColor = a.ForeColor;
                }
                if (!a.BackColor.IsEmpty)
                {
                    shownStyle.BackColor = a.BackColor;
                    if (!focusedLook) shownStyle.SelectionBackColor = a.BackColor;
                }
                if (a.Font != null) shownStyle.Font = a.Font;
            }

            if (table.IsHandleCreated && current >= 0 && current < table.Rows.Count)
                table.CurrentCell = table.Rows[current].Cells[0];
            if (table.IsHandleCreated && first >= 0 && first < table.Rows.Count)
                table.FirstDisplayedScrollingRowIndex = first;
        }

        private void ApplyOptions(DataGridView table)
        {
            table.RowHeadersVisible = OptionsView.ShowIndicator;
            table.RowTemplate.Height = RowHeight > 0 ? RowHeight : 22;
            bool horizontal = OptionsView.ShowHorizontalLines != DefaultBoolean.False;
            bool vertical = OptionsView.ShowVerticalLines != DefaultBoolean.False;
            table.CellBorderStyle = horizontal && vertical ? DataGridViewCellBorderStyle.Single
                : horizontal ? DataGridViewCellBorderStyle.SingleHorizontal
                : vertical ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            table.BorderStyle = BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;

            var cell = table.DefaultCellStyle;
            cell.Font = Appearance.Row.Font ?? table.Font; // Mono cannot paint with a null cell font
            cell.ForeColor = Appearance.Row.ForeColor.IsEmpty ? SystemColors.ControlText : Appearance.Row.ForeColor;
            cell.BackColor = Appearance.Row.BackColor.IsEmpty ? SystemColors.Window : Appearance.Row.BackColor;
            if (OptionsSelection.EnableAppearanceFocusedRow)
            {
                cell.SelectionBackColor = Appearance.FocusedRow.BackColor.IsEmpty ? SystemColors.Highlight : Appearance.FocusedRow.BackColor;
                cell.SelectionForeColor = SystemColors.HighlightText;
            }
            else
            {
                cell.SelectionBackColor = cell.BackColor;
                cell.SelectionForeColor = cell.ForeColor;
            }
        }

        private List<object> Sort(List<object> rows)
        {
            IOrderedEnumerable<object> ordered = null;
            foreach (var info in SortInfo)
            {
                if (info.Column == null || info.SortOrder == ColumnSortOrder.None) continue;
                var column = info.Column;
                Func<object, object> key = column.SortMode == ColumnSortMode.DisplayText
                    ? (Func<object, object>)(row => column.DisplayFormat.Format(column.GetValue(row)))
                    : column.GetValue;
                bool descending = info.SortOrder == ColumnSortOrder.Descending;
                if (ordered == null)
                    ordered = descending ? rows.OrderByDescending(key, ValueComparer.Instance) : rows.OrderBy(key, ValueComparer.Instance);
                else
                    ordered = descending ? ordered.ThenByDescending(key, ValueComparer.Instance) : ordered.ThenBy(key, ValueComparer.Instance);
            }
            return ordered == null ? rows : ordered.ToList();
        }

        /// <summary>A click on a column header sorts by that column, and a second click reverses the order.</summary>
        internal void SortByColumn(int columnIndex)
        {
            var grid = GridControl;
            if (!OptionsCustomization.AllowSort || grid == null || columnIndex < 0 || columnIndex >= grid.Table.Columns.Count) return;
            var column = grid.Table.Columns[columnIndex].Tag as GridColumn;
            if (column == null || column.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            // Each click replaces every earlier sort with one on this column, toggling between
            // ascending and descending. DevExpress also lets Shift+click add a column to the sort
            // and Ctrl+click clear it, which this stub does not.
            bool ascending = SortInfo.Count == 1 && SortInfo[0].Column == column && SortInfo[0].SortOrder == ColumnSortOrder.Ascending;
            SortInfo.Changed = null;
            SortInfo.Clear();
            SortInfo.Changed = Invalidate;
            SortInfo.Add(new GridColumnSortInfo(column, ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending));
        }

        private sealed class ValueComparer : IComparer<object>
        {
            internal static readonly ValueComparer Instance = new ValueComparer();

            public int Compare(object x, object y)
            {
                if (x == null || y == null) return x == null ? (y == null ? 0 : -1) : 1;
                var comparable = x as IComparable;
                if (comparable != null && x.GetType() == y.GetType()) return comparable.CompareTo(y);
                return string.Compare(Convert.ToString(x), Convert.ToString(y), StringComparison.CurrentCulture);
            }
        }
    }
}

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A band of a banded view; the project only creates one.</summary>
    public class GridBand : Component { }
}
