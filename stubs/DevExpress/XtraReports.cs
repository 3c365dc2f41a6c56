// Stands in for the DevExpress types of DevExpress.XtraReports.UI (XtraReport, Band, DetailBand,
// TopMarginBand, BottomMarginBand, XRControl, XRLabel, XRPictureBox, XRLine, XRBinding, StylePriority,
// VerticalAnchorStyles), written from the calls in PM1406.
// A report lays out its bands on pages of its PaperKind inside its Margins: the top and bottom margin bands on
// every page, then one detail band per row of DataSource, a new page when the next one does not fit. Each
// control is placed at its Location with its Size (hundredths of an inch, set from the report's .resx) and
// shows its Text, or the value its XRBinding reads from the row (a field path such as "Standard.Title", an
// optional format string such as "{0:#,#}"). CreateDocument gives the laid-out pages; ShowPreview draws them in
// a Windows Forms print preview.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum VerticalAnchorStyles { None, Top, Bottom, Both }

    /// <summary>Binds a control's property ("Text", or "Image" for a picture box) to a data member of the report's
    /// rows, or of its own data source when it has one.</summary>
    public class XRBinding
    {
        public XRBinding(string propertyName, object dataSource, string dataMember)
            : this(propertyName, dataSource, dataMember, null)
        {
        }

        public XRBinding(string propertyName, object dataSource, string dataMember, string formatString)
        {
            PropertyName = propertyName;
            DataSource = dataSource;
            DataMember = dataMember;
            FormatString = formatString;
        }

        public string PropertyName { get; }
        public object DataSource { get; }
        public string DataMember { get; }
        public string FormatString { get; }

        internal object Value(object reportRow, int rowIndex)
        {
            object row = reportRow;
            if (DataSource != null)
            {
                var rows = DataAccess.Rows(DataSource);
                row = rowIndex < rows.Count ? rows[rowIndex] : null;
            }
            return row == null ? null : DataAccess.Value(row, DataMember);
        }

        internal string Text(object reportRow, int rowIndex)
        {
            object value = Value(reportRow, rowIndex);
            if (value == null || value == DBNull.Value) return string.Empty;
            if (!string.IsNullOrEmpty(FormatString))
            {
                try { return string.Format(CultureInfo.CurrentCulture, FormatString, value); }
                catch (FormatException) { }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
    }

    /// <summary>A control of a band. Location and Size are in hundredths of an inch from the band's top left.</summary>
    public class XRControl : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public Point Location { get; set; }
        public Size Size { get; set; }
        public Font Font { get; set; }
        public Color ForeColor { get; set; }
        public PaddingInfo Padding { get; set; }
        public float BorderWidth { get; set; }
        public VerticalAnchorStyles AnchorVertical { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public StandInCollection<XRBinding> DataBindings { get; } = new StandInCollection<XRBinding>();

        internal XRBinding Binding(string propertyName)
        {
            return DataBindings.FirstOrDefault(b => b.PropertyName == propertyName);
        }
    }

    public class XRLabel : XRControl
    {
        public bool AutoWidth { get; set; }
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public Image Image { get; set; }
        public ImageSizeMode Sizing { get; set; }
    }

    /// <summary>A horizontal line across the middle of its bounds.</summary>
    public class XRLine : XRControl
    {
        public int LineWidth { get; set; } = 1;
    }

    /// <summary>A band: its controls and its Height in hundredths of an inch.</summary>
    public class Band : XRControl
    {
        public int Height { get; set; }
        public StandInCollection<XRControl> Controls { get; } = new StandInCollection<XRControl>();
    }

    public class DetailBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }

    /// <summary>One control as printed: its place on the page (hundredths of an inch) and the text or image it shows.</summary>
    public class ReportItem
    {
        internal ReportItem(XRControl control, RectangleF bounds, string text, Image image)
        {
            Control = control;
            Bounds = bounds;
            Text = text;
            Image = image;
        }

        public XRControl Control { get; }
        public RectangleF Bounds { get; }
        public string Text { get; }
        public Image Image { get; }
    }

    /// <summary>One printed page of a report.</summary>
    public class ReportPage
    {
        public List<ReportItem> Items { get; } = new List<ReportItem>();
    }

    public class XtraReport : Component, ISupportInitialize
    {
        private static readonly Font DefaultFont = new Font("Tahoma", 9.75f);

        public StandInCollection<Band> Bands { get; } = new StandInCollection<Band>();
        public object DataSource { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public string Version { get; set; }

        /// <summary>The report's name, as the preview's title.</summary>
        public string Name { get; set; }

        /// <summary>Lays the report out on pages: margin bands on each page, one detail band per data row.</summary>
        public IList<ReportPage> CreateDocument()
        {
            var paper = StandInDocument.Paper(PaperKind);
            var rows = DataAccess.Rows(DataSource);
            var pages = new List<ReportPage>();
            float contentTop = Margins.Top, contentBottom = paper.Height - Margins.Bottom;
            ReportPage page = null;
            float y = contentTop;
            for (int i = 0; i < rows.Count; i++)
            {
                foreach (var detail in Bands.OfType<DetailBand>())
                {
                    if (page == null || (y + detail.Height > contentBottom && y > contentTop))
                    {
                        page = NewPage(pages, paper, rows[i], i);
                        y = contentTop;
                    }
                    Place(page, detail, Margins.Left, y, rows[i], i);
                    y += detail.Height;
                }
            }
            if (page == null) NewPage(pages, paper, null, -1);
            return pages;
        }

        /// <summary>Opens a print preview of the report; returns when it is closed.</summary>
        public void ShowPreview()
        {
            var pages = CreateDocument();
            int next = 0;
            var document = new StandInDocument(string.IsNullOrEmpty(Name) ? GetType().Name : Name, PaperKind, false, Margins);
            document.BeginPrint += (s, e) => next = 0;
            document.PrintPage += (s, e) =>
            {
                Draw(e.Graphics, pages[next++]);
                e.HasMorePages = next < pages.Count;
            };
            PreviewWindow.Show(document, null);
        }

        public void BeginInit() { }
        public void EndInit() { }

        private ReportPage NewPage(List<ReportPage> pages, PaperSize paper, object row, int rowIndex)
        {
            var page = new ReportPage();
            pages.Add(page);
            foreach (var band in Bands.OfType<TopMarginBand>()) Place(page, band, Margins.Left, 0, row, rowIndex);
            foreach (var band in Bands.OfType<BottomMarginBand>()) Place(page, band, Margins.Left, paper.Height - Margins.Bottom, row, rowIndex);
            return page;
        }

        private static void Place(ReportPage page, Band band, float left, float top, object row, int rowIndex)
        {
            foreach (var control in band.Controls)
            {
                var bounds = new RectangleF(left + control.Location.X, top + control.Location.Y, control.Size.Width, control.Size.Height);
                var textBinding = control.Binding("Text");
                string text = textBinding != null ? textBinding.Text(row, rowIndex) : control.Text;
                Image image = null;
                var picture = control as XRPictureBox;
                if (picture != null)
                {
                    var imageBinding = control.Binding("Image");
                    image = imageBinding != null ? imageBinding.Value(row, rowIndex) as Image : picture.Image;
                }
                page.Items.Add(new ReportItem(control, bounds, text, image));
            }
        }

        private static void Draw(Graphics g, ReportPage page)
        {
            foreach (var item in page.Items)
            {
                var control = item.Control;
                var bounds = item.Bounds;
                if (control is XRLine)
                {
                    using (var pen = new Pen(control.ForeColor.IsEmpty ? Color.Black : control.ForeColor, ((XRLine)control).LineWidth))
                        g.DrawLine(pen, bounds.Left, bounds.Top + bounds.Height / 2, bounds.Right, bounds.Top + bounds.Height / 2);
                }
                else if (control is XRPictureBox)
                {
                    if (item.Image != null) DrawImage(g, item.Image, bounds, ((XRPictureBox)control).Sizing);
                }
                else if (!string.IsNullOrEmpty(item.Text))
                {
                    var p = control.Padding;
                    float scale = p.Dpi > 0 ? 100f / p.Dpi : 1f;
                    var inner = new RectangleF(bounds.Left + p.Left * scale, bounds.Top + p.Top * scale,
                        Math.Max(0, bounds.Width - (p.Left + p.Right) * scale), Math.Max(0, bounds.Height - (p.Top + p.Bottom) * scale));
                    var label = control as XRLabel;
                    var format = new StringFormat { Trimming = StringTrimming.EllipsisWord };
                    if (label != null && !label.Multiline) format.FormatFlags |= StringFormatFlags.NoWrap;
                    using (var brush = new SolidBrush(control.ForeColor.IsEmpty ? Color.Black : control.ForeColor))
                        g.DrawString(item.Text, control.Font ?? DefaultFont, brush, inner, format);
                }
            }
        }

        private static void DrawImage(Graphics g, Image image, RectangleF bounds, ImageSizeMode sizing)
        {
            if (sizing == ImageSizeMode.StretchImage)
            {
                g.DrawImage(image, bounds);
                return;
            }
            // An image that gives no resolution (some JPEGs under libgdiplus) is taken as 96 dpi.
            float dpiX = image.HorizontalResolution > 0 ? image.HorizontalResolution : 96, dpiY = image.VerticalResolution > 0 ? image.VerticalResolution : 96;
            float width = image.Width * 100f / dpiX, height = image.Height * 100f / dpiY;
            if (width <= 0 || height <= 0) return;
            if (sizing == ImageSizeMode.ZoomImage)
            {
                float zoom = Math.Min(bounds.Width / width, bounds.Height / height);
                width *= zoom;
                height *= zoom;
                g.DrawImage(image, bounds.Left + (bounds.Width - width) / 2, bounds.Top + (bounds.Height - height) / 2, width, height);
                return;
            }
            var state = g.Save();
            g.SetClip(bounds);
            g.DrawImage(image, bounds.Left, bounds.Top, width, height);
            g.Restore(state);
        }
    }
}
