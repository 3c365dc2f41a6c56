// Stands in for the DevExpress types of DevExpress.XtraBars.Ribbon (GalleryControl, GalleryControlClient,
// GalleryItemGroup, GalleryItem, GalleryItemClickEventArgs/Handler) and DevExpress.XtraBars.Ribbon.Gallery
// (GalleryControlGallery with its appearance classes, ItemCheckMode). DevExpress.XtraBars.Docking and
// DevExpress.XtraBars.Ribbon.ViewInfo are only named by using directives, so they hold nothing but a marker.
// The gallery shows each item of each group as a picture tile (image, caption, description) in a scrolling
// flow; a click checks a tile, a double click raises ItemDoubleClick.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars.Ribbon.Gallery;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraBars.Ribbon
{
    public class GalleryItem
    {
        public string Caption { get; set; }
        public string Description { get; set; }
        public Image Image { get; set; }
        public object Tag { get; set; }
    }

    public class GalleryItemGroup
    {
        public Size CaptionControlSize { get; set; }
        public StandInCollection<GalleryItem> Items { get; } = new StandInCollection<GalleryItem>();
    }

    public class GalleryItemClickEventArgs : EventArgs
    {
        public GalleryItemClickEventArgs(GalleryItem item) { Item = item; }
        public GalleryItem Item { get; }
    }

    public delegate void GalleryItemClickEventHandler(object sender, GalleryItemClickEventArgs e);

    /// <summary>The control holding a gallery; its GalleryControlClient shows the tiles.</summary>
    public class GalleryControl : UserControl, ISupportInitialize
    {
        private BorderStyles _border;

        public GalleryControlGallery Gallery { get; } = new GalleryControlGallery();
        public int DesignGalleryGroupIndex { get; set; }
        public int DesignGalleryItemIndex { get; set; }

        public new BorderStyles BorderStyle
        {
            get { return _border; }
            // Every style other than NoBorder becomes a plain single-line border here, whereas
            // DevExpress draws styles such as Flat or Style3D in their own look.
            set { _border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>The scrolling area of a GalleryControl, laid out again whenever the groups or items change.</summary>
    public class GalleryControlClient : FlowLayoutPanel
    {
        private GalleryControl _owner;

        public GalleryControlClient()
        {
            AutoScroll = true;
            Dock = DockStyle.Fill;
            BackColor = SystemColors.Window;
        }

        public GalleryControl GalleryControl
        {
            get { return _owner; }
            set
            {
                if (_owner != null)
                {
                    _owner.Gallery.Changed -= BuildTiles;
                    _owner.Gallery.CheckChanged -= RepaintTiles;
                }
                _owner = value;
                if (_owner != null)
                {
                    _owner.Gallery.Changed += BuildTiles;
                    _owner.Gallery.CheckChanged += RepaintTiles;
                }
                BuildTiles();
            }
        }

        private void BuildTiles()
        {
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            if (_owner != null)
                foreach (var group in _owner.Gallery.Groups)
                    foreach (var item in group.Items)
                        Controls.Add(new GalleryTile(_owner.Gallery, item));
            ResumeLayout();
        }

        private void RepaintTiles()
        {
            foreach (Control tile in Controls) tile.Invalidate();
        }
    }

    /// <summary>One item's tile: the image on the left, caption and description beside it.</summary>
    internal class GalleryTile : Control
    {
        private readonly GalleryControlGallery _gallery;
        internal readonly GalleryItem Item;

        internal GalleryTile(GalleryControlGallery gallery, GalleryItem item)
        {
            _gallery = gallery;
            Item = item;
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.StandardDoubleClick, true);
            Size = new Size(gallery.ImageSize.Width + 200, gallery.ImageSize.Height + 8);
            Margin = new Padding(2);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            var g = e.Graphics;
            bool isChecked = _gallery.CheckedItem == Item;
            g.Clear(isChecked ? SystemColors.Highlight : SystemColors.Window);
            var fore = isChecked ? SystemColors.HighlightText : SystemColors.WindowText;
            var size = _gallery.ImageSize;
            var imageBox = new Rectangle(4, 4, size.Width, size.Height);
            if (Item.Image != null) g.DrawImage(Item.Image, Fit(Item.Image.Size, imageBox));
            if (!_gallery.ShowItemText) return;
            var textLeft = imageBox.Right + 6;
            var captionBox = new Rectangle(textLeft, 4, Width - textLeft - 4, Font.Height + 4);
            using (var bold = new Font(Font, FontStyle.Bold))
                TextRenderer.DrawText(g, Item.Caption, bold, captionBox, fore, TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
            var descriptionBox = new Rectangle(textLeft, captionBox.Bottom, captionBox.Width, Height - captionBox.Bottom - 4);
            TextRenderer.DrawText(g, Item.Description, Font, descriptionBox, isChecked ? fore : SystemColors.GrayText,
                TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
        }

        /// <summary>The image zoomed to fit inside the box, keeping its proportions.</summary>
        private Rectangle Fit(Size image, Rectangle box)
        {
            // Only Stretch is handled apart. Squeeze and ZoomInside both zoom here, so small
            // images are enlarged, while in DevExpress Squeeze leaves an image smaller than the
            // box at its own size.
            if (_gallery.ItemImageLayout == ImageLayoutMode.Stretch || image.Width == 0 || image.Height == 0) return box;
            float scale = Math.Min((float)box.Width / image.Width, (float)box.Height / image.Height);
            int w = (int)(image.Width * scale), h = (int)(image.Height * scale);
            return new Rectangle(box.X + (box.Width - w) / 2, box.Y + (box.Height - h) / 2, w, h);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (_gallery.ItemCheckMode != ItemCheckMode.None) _gallery.Check(Item);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            _gallery.RaiseItemDoubleClick(Item);
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.Gallery
{
    public enum ItemCheckMode { None, SingleCheck, Multiple }

    public class GalleryStateAppearances
    {
        public AppearanceObject Normal { get; } = new AppearanceObject();
        public AppearanceObject Hovered { get; } = new AppearanceObject();
        public AppearanceObject Pressed { get; } = new AppearanceObject();
    }

    public class GalleryAppearances
    {
        public GalleryStateAppearances ItemCaptionAppearance { get; } = new GalleryStateAppearances();
        public GalleryStateAppearances ItemDescriptionAppearance { get; } = new GalleryStateAppearances();
    }

    /// <summary>The gallery of a GalleryControl: its groups of items and how the tiles are shown.</summary>
    public class GalleryControlGallery
    {
        private Size _imageSize = new Size(32, 32);

        public GalleryControlGallery()
        {
            Groups.Added = group => group.Items.Changed = OnChanged;
            Groups.Changed = OnChanged;
        }

        internal event Action Changed;
        internal event Action CheckChanged;
        internal GalleryItem CheckedItem { get; private set; }

        public StandInCollection<GalleryItemGroup> Groups { get; } = new StandInCollection<GalleryItemGroup>();
        /// <summary>
        /// Tiles are painted with system colours and the control's font, so these appearances
        /// change nothing in this stub, unlike DevExpress, which paints captions and descriptions
        /// with them.
        /// </summary>
        public GalleryAppearances Appearance { get; } = new GalleryAppearances();
        public bool AllowFilter { get; set; }
        public HorzAlignment ContentHorzAlignment { get; set; }
        public Size ImageSize { get { return _imageSize; } set { _imageSize = value; OnChanged(); } }
        public ItemCheckMode ItemCheckMode { get; set; }
        public ImageLayoutMode ItemImageLayout { get; set; }
        /// <summary>
        /// Stored only: the stub always draws the image on the left of the tile, while DevExpress
        /// places it by this value.
        /// </summary>
        public Locations ItemImageLocation { get; set; }
        public bool ShowItemText { get; set; }
        public event GalleryItemClickEventHandler ItemDoubleClick;

        internal void Check(GalleryItem item)
        {
            // Only one item is kept, so ItemCheckMode.Multiple still leaves a single checked item
            // here, unlike DevExpress, where several items can be checked at once.
            CheckedItem = item;
            var h = CheckChanged;
            if (h != null) h();
        }

        internal void RaiseItemDoubleClick(GalleryItem item)
        {
            var h = ItemDoubleClick;
            if (h != null) h(this, new GalleryItemClickEventArgs(item));
        }

        private void OnChanged()
        {
            if (CheckedItem != null && !ContainsItem(CheckedItem)) CheckedItem = null;
            var h = Changed;
            if (h != null) h();
        }

        private bool ContainsItem(GalleryItem item)
        {
            foreach (var group in Groups)
                if (group.Items.Contains(item)) return true;
            return false;
        }
    }
}

namespace DevExpress.XtraBars.Ribbon.ViewInfo { internal static class NamespaceMarker { } }
namespace DevExpress.XtraBars.Docking { internal static class NamespaceMarker { } }
