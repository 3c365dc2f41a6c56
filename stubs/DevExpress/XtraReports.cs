// Stands in for the DevExpress types of DevExpress.XtraReports.UI (XtraReport, Band, DetailBand,
// TopMarginBand, BottomMarginBand, XRControl, XRLabel, XRPictureBox, XRLine, XRBinding, StylePriority,
// VerticalAnchorStyles). For now a report only holds its bands, controls and bindings as the project
// builds them; the issue on export, print and reports makes ShowPreview show it.
using System;
using System.ComponentModel;
using System.Drawing.Printing;
using DevExpress.Utils;
using DevExpress.XtraPrinting;

namespace DevExpress.XtraReports.UI
{
    public enum VerticalAnchorStyles { None, Top, Bottom, Both }

    /// <summary>Binds a control's property (such as "Text") to a data member of the report's rows.</summary>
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
    }

    public class StylePriority
    {
        public bool UseFont { get; set; } = true;
        public bool UseBorderWidth { get; set; } = true;
    }

    public class XRControl : Component
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public PaddingInfo Padding { get; set; }
        public float BorderWidth { get; set; }
        public VerticalAnchorStyles AnchorVertical { get; set; }
        public StylePriority StylePriority { get; } = new StylePriority();
        public StandInCollection<XRBinding> DataBindings { get; } = new StandInCollection<XRBinding>();
    }

    public class XRLabel : XRControl
    {
        public bool AutoWidth { get; set; }
        public bool CanShrink { get; set; }
        public bool Multiline { get; set; }
    }

    public class XRPictureBox : XRControl
    {
        public ImageSizeMode Sizing { get; set; }
    }

    public class XRLine : XRControl
    {
        public int LineWidth { get; set; } = 1;
    }

    public class Band : XRControl
    {
        public StandInCollection<XRControl> Controls { get; } = new StandInCollection<XRControl>();
    }

    public class DetailBand : Band { }
    public class TopMarginBand : Band { }
    public class BottomMarginBand : Band { }

    public class XtraReport : Component, ISupportInitialize
    {
        public StandInCollection<Band> Bands { get; } = new StandInCollection<Band>();
        public object DataSource { get; set; }
        public Margins Margins { get; set; } = new Margins(100, 100, 100, 100);
        public PaperKind PaperKind { get; set; } = PaperKind.Letter;
        public string Version { get; set; }

        public void ShowPreview()
        {
            throw new NotImplementedException("XtraReport.ShowPreview: reports are not yet part of the DevExpress stand-in.");
        }

        public void BeginInit() { }
        public void EndInit() { }
    }
}
