// Stands in for the DevExpress types of DevExpress.XtraTreeList (TreeList, TreeListHitInfo,
// CustomDrawNodeCellEventArgs/Handler and the tree's appearance and option classes),
// DevExpress.XtraTreeList.Columns (TreeListColumn) and DevExpress.XtraTreeList.Nodes (TreeListNode).
// The tree is a Windows Forms TreeView under a header of column captions. Its nodes are built from the
// rows of DataSource: a row whose ParentFieldName value equals another row's KeyFieldName value is that
// row's child, any other row is a root. Each node draws one cell per column, whose text
// CustomDrawNodeCell may replace.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList
{
    /// <summary>
    /// The hit info carries only the node under the point, or null, unlike DevExpress, whose
    /// TreeListHitInfo also reports the column and the kind of area hit.
    /// </summary>
    public class TreeListHitInfo
    {
        internal TreeListHitInfo(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; }
    }

    /// <summary>
    /// In this stub a handler can only replace CellText. There is no Graphics, Bounds, Appearance
    /// or Handled, so it cannot draw the cell itself as a DevExpress handler can.
    /// </summary>
    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(TreeListNode node, TreeListColumn column, string cellText)
        {
            Node = node;
            Column = column;
            CellText = cellText;
        }

        public TreeListNode Node { get; }
        public TreeListColumn Column { get; }
        public string CellText { get; set; }
    }

    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    /// <summary>
    /// These appearance objects are kept but never read by this stub's drawing, which always uses
    /// system colors and the control's Font. In DevExpress they set how rows, lines and the header
    /// look.
    /// </summary>
    public class TreeListAppearanceCollection
    {
        public AppearanceObject Empty { get; } = new AppearanceObject();
        public AppearanceObject EvenRow { get; } = new AppearanceObject();
        public AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject FocusedRow { get; } = new AppearanceObject();
        public AppearanceObject FooterPanel { get; } = new AppearanceObject();
        public AppearanceObject GroupButton { get; } = new AppearanceObject();
        public AppearanceObject GroupFooter { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();
        public AppearanceObject HorzLine { get; } = new AppearanceObject();
        public AppearanceObject OddRow { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject SelectedRow { get; } = new AppearanceObject();
        public AppearanceObject TreeLine { get; } = new AppearanceObject();
        public AppearanceObject VertLine { get; } = new AppearanceObject();
    }

    /// <summary>
    /// None of the option flags in these three classes is read anywhere in this stub, so setting
    /// them changes nothing, unlike DevExpress, where they turn editing, filtering, lines, the
    /// indicator and row appearances on or off.
    /// </summary>
    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool EnableFiltering { get; set; }
        public bool PopulateServiceColumns { get; set; }
    }

    public class TreeListOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public class TreeListOptionsView
    {
        public bool EnableAppearanceEvenRow { get; set; }
        public bool EnableAppearanceOddRow { get; set; }
        public bool ShowHorzLines { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
    }

    public class TreeList : UserControl, ISupportInitialize
    {
        private readonly TreeView _tree = new TreeView
        {
            Dock = DockStyle.Fill,
            DrawMode = TreeViewDrawMode.OwnerDrawText,
            HideSelection = false,
            BorderStyle = System.Windows.Forms.BorderStyle.None
        };
        private readonly Panel _header = new Panel { Dock = DockStyle.Top, Height = 22 };
        private object _dataSource;
        private int _initializing;

        public TreeList()
        {
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Controls.Add(_tree);
            Controls.Add(_header);
            _tree.DrawNode += DrawNode;
            _tree.DoubleClick += (s, e) => OnDoubleClick(e);
            _tree.Resize += (s, e) => { _header.Invalidate(); _tree.Invalidate(); };
            _header.Paint += PaintHeader;
            Columns.Changed = Rebuild;
        }

        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public StandInCollection<TreeListColumn> Columns { get; } = new StandInCollection<TreeListColumn>();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public string KeyFieldName { get; set; } = "ID";
        public string ParentFieldName { get; set; } = "ParentID";
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;

        /// <summary>A list, an IListSource or a BindingSource; a binding list's changes rebuild the nodes.</summary>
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
                Rebuild();
            }
        }

        /// <summary>The node on the row at the point (in this control's coordinates), or no node.</summary>
        public TreeListHitInfo CalcHitInfo(Point point)
        {
            var p = _tree.PointToClient(PointToScreen(point));
            for (var node = _tree.TopNode; node != null; node = node.NextVisibleNode)
            {
                if (node.Bounds.Top > p.Y) break;
                if (p.Y < node.Bounds.Bottom && p.X >= 0 && p.X < _tree.ClientSize.Width) return new TreeListHitInfo((TreeListNode)node);
            }
            return new TreeListHitInfo(null);
        }

        public void BeginInit() { _initializing++; }

        public void EndInit()
        {
            if (_initializing > 0) _initializing--;
            Rebuild();
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            Rebuild();
        }

        private void Rebuild()
        {
            if (_initializing > 0) return;
            var rows = DataAccess.Rows(_dataSource);
            var expanded = new HashSet<object>();
            foreach (var node in All(_tree.Nodes))
                if (node.IsExpanded && node.Key != null) expanded.Add(node.Key);

            var nodes = rows.Select((row, i) => new TreeListNode(i, row, DataAccess.Value(row, KeyFieldName))).ToList();
            var byKey = new Dictionary<object, TreeListNode>();
            foreach (var node in nodes)
                if (node.Key != null && !byKey.ContainsKey(node.Key)) byKey.Add(node.Key, node);

            _tree.BeginUpdate();
            _tree.Nodes.Clear();
            foreach (var node in nodes)
            {
                object parentKey = DataAccess.Value(node.Row, ParentFieldName);
                TreeListNode parent;
                if (parentKey != null && byKey.TryGetValue(parentKey, out parent) && parent != node) parent.Nodes.Add(node);
                else _tree.Nodes.Add(node);
                node.Text = CellText(node, 0);
            }
            foreach (var node in nodes)
                if (node.Key != null && expanded.Contains(node.Key)) node.Expand();
            _tree.EndUpdate();
            _header.Invalidate();
        }

        private static IEnumerable<TreeListNode> All(TreeNodeCollection nodes)
        {
            foreach (TreeListNode node in nodes)
            {
                yield return node;
                foreach (var child in All(node.Nodes)) yield return child;
            }
        }

        private string CellText(TreeListNode node, int column)
        {
            return column < Columns.Count ? Convert.ToString(DataAccess.Value(node.Row, Columns[column].FieldName)) : string.Empty;
        }

        /// <summary>Left edges of the columns; a column without a Width shares the width left over.</summary>
        private int[] ColumnEdges()
        {
            int width = _tree.ClientSize.Width;
            int fixedWidth = Columns.Where(c => c.Width > 0).Sum(c => c.Width);
            int free = Columns.Count(c => c.Width <= 0);
            int share = free == 0 ? 0 : Math.Max(40, (width - fixedWidth) / free);
            var edges = new int[Columns.Count + 1];
            for (int i = 0; i < Columns.Count; i++) edges[i + 1] = edges[i] + (Columns[i].Width > 0 ? Columns[i].Width : share);
            return edges;
        }

        private void PaintHeader(object sender, PaintEventArgs e)
        {
            var edges = ColumnEdges();
            e.Graphics.Clear(SystemColors.Control);
            for (int i = 0; i < Columns.Count; i++)
            {
                var cell = new Rectangle(edges[i], 0, edges[i + 1] - edges[i], _header.Height - 1);
                TextRenderer.DrawText(e.Graphics, Columns[i].Caption ?? Columns[i].FieldName, Font, cell, SystemColors.ControlText,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left);
                e.Graphics.DrawLine(SystemPens.ControlDark, cell.Right - 1, 2, cell.Right - 1, cell.Bottom - 2);
            }
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, _header.Height - 1, _header.Width, _header.Height - 1);
        }

        private void DrawNode(object sender, DrawTreeNodeEventArgs e)
        {
            var node = e.Node as TreeListNode;
            if (node == null || e.Bounds.Height <= 0) return;
            bool selected = (e.State & TreeNodeStates.Selected) != 0;
            var fore = selected ? SystemColors.HighlightText : ForeColor;
            var edges = ColumnEdges();
            for (int i = 0; i < Columns.Count; i++)
            {
                int left = i == 0 ? e.Bounds.Left : edges[i];
                var cell = new Rectangle(left, e.Bounds.Top, Math.Max(0, edges[i + 1] - left), e.Bounds.Height);
                if (selected) e.Graphics.FillRectangle(SystemBrushes.Highlight, cell);
                var args = new CustomDrawNodeCellEventArgs(node, Columns[i], CellText(node, i));
                var handler = CustomDrawNodeCell;
                if (handler != null) handler(this, args);
                TextRenderer.DrawText(e.Graphics, args.CellText, Font, cell, fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
            }
        }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListColumn : Component
    {
        public string Name { get; set; }
        public string Caption { get; set; }
        public string FieldName { get; set; }
        public int Width { get; set; }
    }
}

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A tree node for one data row; Id is the row's index in the data source.</summary>
    public class TreeListNode : TreeNode
    {
        internal TreeListNode(int id, object row, object key)
        {
            Id = id;
            Row = row;
            Key = key;
        }

        public int Id { get; }
        internal object Row { get; }
        internal object Key { get; }
        /// <summary>
        /// Read-only here and true only when child nodes exist, unlike DevExpress, where
        /// HasChildren can also be set to show an expand button before any children are loaded.
        /// </summary>
        public bool HasChildren { get { return Nodes.Count > 0; } }
    }
}
