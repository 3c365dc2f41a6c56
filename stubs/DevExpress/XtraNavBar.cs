// Stands in for the DevExpress types of DevExpress.XtraNavBar (NavBarControl, NavBarGroup,
// NavBarGroupControlContainer, NavPaneOptions, NavBarGroupStyle, NavBarGroupEventArgs/Handler). The bar draws a header for
// each group; a click on the header expands or collapses the group, which shows or hides the group's
// control container under the header and raises GroupExpanded or GroupCollapsed.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraNavBar
{
    public enum NavBarGroupStyle { Default, LargeIconsText, SmallIconsText, ControlContainer }

    public class NavBarGroupEventArgs : EventArgs
    {
        public NavBarGroupEventArgs(NavBarGroup group) { Group = group; }
        public NavBarGroup Group { get; }
    }

    public delegate void NavBarGroupEventHandler(object sender, NavBarGroupEventArgs e);

    /// <summary>The panel that a group shows when it is expanded.</summary>
    public class NavBarGroupControlContainer : Panel { }

    public class NavPaneOptions
    {
        /// <summary>
        /// Nothing reads this in this stub; DevExpress uses it as the navigation pane's width when
        /// the pane is expanded.
        /// </summary>
        public int ExpandedWidth { get; set; }
    }

    public class NavBarGroup : Component
    {
        private bool _expanded;
        internal NavBarControl NavBar;

        public string Name { get; set; }
        public string Caption { get; set; }
        public NavBarGroupControlContainer ControlContainer { get; set; }
        public int GroupClientHeight { get; set; }
        public NavBarGroupStyle GroupStyle { get; set; }
        public bool NavigationPaneVisible { get; set; }

        public bool Expanded
        {
            get { return _expanded; }
            set
            {
                if (value == _expanded) return;
                _expanded = value;
                if (NavBar != null) NavBar.OnGroupExpandedChanged(this);
            }
        }
    }

    public class NavBarControl : Panel, ISupportInitialize
    {
        private const int HeaderHeight = 24;

        public NavBarControl()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            Groups.Added = group => group.NavBar = this;
            Groups.Changed = () => { PerformLayout(); Invalidate(); };
        }

        public StandInCollection<NavBarGroup> Groups { get; } = new StandInCollection<NavBarGroup>();
        public NavBarGroup ActiveGroup { get; set; }
        public NavPaneOptions OptionsNavPane { get; } = new NavPaneOptions();
        public bool StoreDefaultPaintStyleName { get; set; }
        public event NavBarGroupEventHandler GroupExpanded;
        public event NavBarGroupEventHandler GroupCollapsed;

        internal void OnGroupExpandedChanged(NavBarGroup group)
        {
            PerformLayout();
            Invalidate();
            var h = group.Expanded ? GroupExpanded : GroupCollapsed;
            if (h != null) h(this, new NavBarGroupEventArgs(group));
        }

        /// <summary>Each header, then the group's container when expanded; the last container takes at least
        /// its GroupClientHeight and otherwise the rest of the bar.</summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int y = 0;
            for (int i = 0; i < Groups.Count; i++)
            {
                var group = Groups[i];
                y += HeaderHeight;
                var container = group.ControlContainer;
                if (container == null) continue;
                container.Visible = group.Expanded;
                if (!group.Expanded) continue;
                int height = i == Groups.Count - 1 ? Math.Max(group.GroupClientHeight, ClientSize.Height - y) : group.GroupClientHeight;
                container.Dock = DockStyle.None;
                container.SetBounds(0, y, ClientSize.Width, height);
                y += height;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            foreach (var header in Headers())
            {
                var group = header.Item1;
                var box = header.Item2;
                e.Graphics.FillRectangle(SystemBrushes.ControlLight, box);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, box.X, box.Y, box.Width - 1, box.Height - 1);
                TextRenderer.DrawText(e.Graphics, (group.Expanded ? "\u25BC  " : "\u25B6  ") + group.Caption, Font,
                    new Rectangle(box.X + 6, box.Y, box.Width - 12, box.Height), ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            foreach (var header in Headers())
            {
                if (!header.Item2.Contains(e.Location)) continue;
                ActiveGroup = header.Item1;
                header.Item1.Expanded = !header.Item1.Expanded;
                return;
            }
        }

        private System.Collections.Generic.IEnumerable<Tuple<NavBarGroup, Rectangle>> Headers()
        {
            int y = 0;
            for (int i = 0; i < Groups.Count; i++)
            {
                var group = Groups[i];
                yield return Tuple.Create(group, new Rectangle(0, y, ClientSize.Width, HeaderHeight));
                y += HeaderHeight;
                if (group.Expanded && group.ControlContainer != null) y += group.ControlContainer.Height;
            }
        }

        /// <summary>
        /// Both do nothing in this stub, so every change during initialization lays the bar out
        /// again; DevExpress holds updates back until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }
}
