// Stands in for the DevExpress types of DevExpress.Utils (DefaultBoolean, ToolTipIconType, FormatType,
// FormatInfo, HorzAlignment, VertAlignment, WordWrap, Locations, AppearanceObject and its options),
// DevExpress.Utils.Drawing (ImageLayoutMode), DevExpress.Data (ColumnSortOrder), DevExpress.Skins
// (SkinManager), DevExpress.LookAndFeel (UserLookAndFeel) and DevExpress.UserSkins (BonusSkins), plus
// StandInCollection, the collection type behind the stand-in's Columns, Groups and Items.
// Written from the calls in PM1406; the look (skins, gradients) is kept as plain values.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum DefaultBoolean { Default, True, False }
    public enum ToolTipIconType { None, Information, Warning, Error, Question }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Locations { Default, Left, Top, Right, Bottom }

    /// <summary>A display format: FormatString is either "{0:...}" or a bare format such as "g".</summary>
    public class FormatInfo
    {
        public string FormatString { get; set; }
        public FormatType FormatType { get; set; }

        internal string Format(object value)
        {
            if (value == null || value == DBNull.Value) return string.Empty;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString))
            {
                try
                {
                    if (FormatString.Contains("{0")) return string.Format(CultureInfo.CurrentCulture, FormatString, value);
                    var f = value as IFormattable;
                    if (f != null) return f.ToString(FormatString, CultureInfo.CurrentCulture);
                }
                catch (FormatException) { }
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture);
        }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
        public bool UseImage { get; set; }
        public bool UseTextOptions { get; set; }
    }

    public class TextOptions
    {
        private readonly AppearanceObject _owner;
        private HorzAlignment _h;
        private VertAlignment _v;
        private WordWrap _wrap;
        internal TextOptions(AppearanceObject owner) { _owner = owner; }
        public HorzAlignment HAlignment { get { return _h; } set { _h = value; _owner.OnChanged(); } }
        public VertAlignment VAlignment { get { return _v; } set { _v = value; _owner.OnChanged(); } }
        public WordWrap WordWrap { get { return _wrap; } set { _wrap = value; _owner.OnChanged(); } }
    }

    /// <summary>Colours, font and text options of one part of a control. Owners that show the values
    /// listen to Changed.</summary>
    public class AppearanceObject
    {
        private Color _fore, _back;
        private Font _font;

        public AppearanceObject() { TextOptions = new TextOptions(this); }

        internal event EventHandler Changed;
        internal void OnChanged() { var h = Changed; if (h != null) h(this, EventArgs.Empty); }

        public Color ForeColor { get { return _fore; } set { _fore = value; OnChanged(); } }
        public Color BackColor { get { return _back; } set { _back = value; OnChanged(); } }
        public Font Font { get { return _font; } set { _font = value; OnChanged(); } }
        public Color BackColor2 { get; set; }
        public Color BorderColor { get; set; }
        public LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public Image DisabledImage { get; set; }
        public Image HoverImage { get; set; }
        public Image PressedImage { get; set; }
        public AppearanceOptions Options { get; } = new AppearanceOptions();
        public TextOptions TextOptions { get; }

        internal AppearanceObject Clone()
        {
            var a = new AppearanceObject { _fore = _fore, _back = _back, _font = _font };
            return a;
        }

        /// <summary>Puts the colours and font that were set on a Windows Forms control.</summary>
        internal void ApplyTo(Control control)
        {
            if (!_fore.IsEmpty) control.ForeColor = _fore;
            if (!_back.IsEmpty)
            {
                try { control.BackColor = _back; }
                catch (ArgumentException) { } // a control that cannot be transparent keeps its colour
            }
            if (_font != null) control.Font = _font;
        }
    }

    /// <summary>Reads the rows of a data source and the values of their fields, for the grid and the tree.</summary>
    internal static class DataAccess
    {
        internal static List<object> Rows(object dataSource)
        {
            var listSource = dataSource as IListSource;
            var list = listSource != null ? listSource.GetList() : dataSource as IEnumerable;
            return list == null || list is string ? new List<object>() : list.Cast<object>().ToList();
        }

        /// <summary>A field name may be a path such as "Standard.Title".</summary>
        internal static object Value(object row, string fieldName)
        {
            if (string.IsNullOrEmpty(fieldName)) return null;
            object value = row;
            foreach (var part in fieldName.Split('.'))
            {
                if (value == null) return null;
                var property = TypeDescriptor.GetProperties(value).Find(part, true);
                if (property == null) return null;
                value = property.GetValue(value);
            }
            return value;
        }
    }

    /// <summary>The collections behind Columns, Groups, Items and the like; the owner hears every change.</summary>
    public class StandInCollection<T> : Collection<T>
    {
        internal Action<T> Added;
        internal Action Changed;

        public void AddRange(T[] items)
        {
            foreach (var item in items) Add(item);
        }

        protected override void InsertItem(int index, T item)
        {
            base.InsertItem(index, item);
            if (Added != null) Added(item);
            if (Changed != null) Changed();
        }

        protected override void SetItem(int index, T item)
        {
            base.SetItem(index, item);
            if (Added != null) Added(item);
            if (Changed != null) Changed();
        }

        protected override void RemoveItem(int index)
        {
            base.RemoveItem(index);
            if (Changed != null) Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            if (Changed != null) Changed();
        }
    }
}

namespace DevExpress.Utils.Drawing
{
    public enum ImageLayoutMode { Default, Stretch, ZoomInside, Squeeze }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
}

namespace DevExpress.Skins
{
    /// <summary>Skins are not rebuilt: enabling them does nothing.</summary>
    public static class SkinManager
    {
        public static void EnableFormSkins() { }
    }
}

namespace DevExpress.UserSkins
{
    public static class BonusSkins
    {
        public static void Register() { }
    }
}

namespace DevExpress.LookAndFeel
{
    /// <summary>The controls draw with the Windows Forms look, so choosing a skin does nothing.</summary>
    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        public void SetSkinStyle(string skinName) { }
    }
}
