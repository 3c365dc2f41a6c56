// Stands in for the DevExpress types of DevExpress.XtraEditors (XtraUserControl, XtraMessageBox, SimpleButton,
// LabelControl, PanelControl, GroupControl, TextEdit, MemoEdit, SpinEdit, CheckEdit, RadioGroup,
// TrackBarControl, PictureEdit, ProgressBarControl, ListBoxControl, SplitContainerControl, SplitGroupPanel,
// SplitFixedPanel, NavigatorButtonsTextLocation), DevExpress.XtraEditors.Controls (BorderStyles,
// PictureSizeMode, ProgressViewStyle, RadioGroupItem, EditorButton, OpenLinkEventArgs/Handler),
// DevExpress.XtraEditors.Mask (MaskProperties, MaskType, AutoCompleteType) and
// DevExpress.XtraEditors.Repository (RepositoryItem and the editors' Properties classes). The namespaces
// DevExpress.XtraEditors.Drawing and DevExpress.XtraEditors.ViewInfo are only named by using directives,
// so they hold nothing but a marker.
// Each editor derives from the Windows Forms control it stands for and keeps its behaviour; the
// Properties objects pass what they hold on to their editor.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum NavigatorButtonsTextLocation { None, Begin, Center, End }
    public enum SplitFixedPanel { None, Panel1, Panel2 }

    public class XtraUserControl : UserControl { }

    /// <summary>Shows a Windows Forms message box and returns the user's answer.</summary>
    public static class XtraMessageBox
    {
        /// <summary>
        /// Shows a plain Windows Forms message box rather than the skinned dialog that DevExpress
        /// draws. The DialogResult it returns is read the same way.
        /// </summary>
        public static DialogResult Show(string text, string caption)
        {
            return MessageBox.Show(text, caption);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    public class SimpleButton : Button { }

    public class LabelControl : Label
    {
        private BorderStyles _border;

        public LabelControl()
        {
            Appearance.Changed += delegate
            {
                Appearance.ApplyTo(this);
                var o = Appearance.TextOptions;
                if (o.HAlignment != HorzAlignment.Default || o.VAlignment != VertAlignment.Default) TextAlign = ToContentAlignment(o);
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new BorderStyles BorderStyle
        {
            get { return _border; }
            set { _border = value; base.BorderStyle = value == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None; }
        }

        private static ContentAlignment ToContentAlignment(TextOptions o)
        {
            int col = o.HAlignment == HorzAlignment.Center ? 1 : o.HAlignment == HorzAlignment.Far ? 2 : 0;
            int row = o.VAlignment == VertAlignment.Top ? 0 : o.VAlignment == VertAlignment.Bottom ? 2 : 1;
            return (ContentAlignment)(1 << (row * 4 + col));
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _border;

        public PanelControl()
        {
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            BorderStyle = BorderStyles.Default;
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();

        public new BorderStyles BorderStyle
        {
            get { return _border; }
            set { _border = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A GroupBox whose Text is the caption.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        /// <summary>
        /// The caption appearance is kept but never applied to the GroupBox, whereas DevExpress
        /// paints the group caption with it.
        /// </summary>
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A TextBox whose EditValue follows Text; EditValueChanged lets it be data-bound.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties.Apply = ApplyProperties;
            ApplyProperties();
        }

        public RepositoryItemTextEdit Properties { get; } = new RepositoryItemTextEdit();

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return Text; }
            // Any value is stored as its string, so EditValue reads back as a string (setting 5
            // gives "5"), whereas a DevExpress TextEdit keeps the object that was set.
            set { Text = value == null ? string.Empty : Convert.ToString(value); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            var h = EditValueChanged;
            if (h != null) h(this, EventArgs.Empty);
        }

        private void ApplyProperties()
        {
            Properties.ApplyCommon(this);
            ReadOnly = Properties.ReadOnly;
            BorderStyle = Properties.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            WordWrap = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>A NumericUpDown. MinValue and MaxValue both 0 mean no limits; a read-only editor's
    /// buttons do nothing; a Value outside the limits is brought inside them.</summary>
    public class SpinEdit : NumericUpDown
    {
        /// <summary>
        /// When MinValue and MaxValue are both 0, DevExpress sets no limit at all. Here the range
        /// instead stops at plus or minus this value.
        /// </summary>
        private const decimal Unlimited = 999999999m;

        public SpinEdit()
        {
            Properties.Apply = ApplyProperties;
            ApplyProperties();
        }

        public RepositoryItemSpinEdit Properties { get; } = new RepositoryItemSpinEdit();

        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public override void UpButton() { if (!Properties.ReadOnly) base.UpButton(); }
        public override void DownButton() { if (!Properties.ReadOnly) base.DownButton(); }

        private void ApplyProperties()
        {
            Properties.ApplyCommon(this);
            bool unlimited = Properties.MinValue == 0 && Properties.MaxValue == 0;
            Minimum = -Unlimited;
            Maximum = unlimited ? Unlimited : Properties.MaxValue;
            Minimum = unlimited ? -Unlimited : Math.Min(Properties.MinValue, Properties.MaxValue);
            Increment = Properties.Increment;
            DecimalPlaces = Properties.IsFloatValue ? 2 : 0;
            ReadOnly = Properties.ReadOnly;
        }
    }

    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties.Apply = ApplyProperties;
        }

        public RepositoryItemCheckEdit Properties { get; } = new RepositoryItemCheckEdit();

        private void ApplyProperties()
        {
            Properties.ApplyCommon(this);
            if (Properties.Caption != null) Text = Properties.Caption;
        }
    }

    /// <summary>Radio buttons made from Properties.Items, one per row; SelectedIndex picks one, and each
    /// change raises EditValueChanged.</summary>
    public class RadioGroup : Panel
    {
        private int _selected = -1;

        public RadioGroup()
        {
            Properties.Apply = () => Properties.ApplyCommon(this);
            Properties.Items.Changed = BuildButtons;
            BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public RepositoryItemRadioGroup Properties { get; } = new RepositoryItemRadioGroup();
        public bool AutoSizeInLayoutControl { get; set; }
        public event EventHandler EditValueChanged;

        public int SelectedIndex
        {
            get { return _selected; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count) value = -1;
                if (value == _selected) return;
                _selected = value;
                for (int i = 0; i < Controls.Count; i++) ((RadioButton)Controls[i]).Checked = i == value;
                var h = EditValueChanged;
                if (h != null) h(this, EventArgs.Empty);
            }
        }

        private void BuildButtons()
        {
            SuspendLayout();
            while (Controls.Count > 0) Controls[0].Dispose();
            for (int i = 0; i < Properties.Items.Count; i++)
            {
                int index = i;
                var button = new RadioButton { Text = Properties.Items[i].Description, AutoCheck = false, Checked = i == _selected };
                button.Click += delegate { SelectedIndex = index; };
                Controls.Add(button);
            }
            if (_selected >= Properties.Items.Count) _selected = -1;
            ResumeLayout(false);
            PerformLayout();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            int n = Controls.Count;
            if (n == 0) return;
            int rowHeight = Math.Max(20, ClientSize.Height / n);
            for (int i = 0; i < n; i++) Controls[i].SetBounds(4, i * rowHeight, Math.Max(0, ClientSize.Width - 8), rowHeight);
        }
    }

    /// <summary>A TrackBar; EditValueChanged follows ValueChanged.</summary>
    public class TrackBarControl : TrackBar
    {
        public TrackBarControl()
        {
            Properties.Apply = ApplyProperties;
            // Mono's TrackBar raises ValueChanged without calling OnValueChanged, so the event is followed.
            ValueChanged += delegate
            {
                var h = EditValueChanged;
                if (h != null) h(this, EventArgs.Empty);
            };
        }

        public RepositoryItemTrackBar Properties { get; } = new RepositoryItemTrackBar();
        public event EventHandler EditValueChanged;

        private void ApplyProperties()
        {
            Properties.ApplyCommon(this);
            Maximum = Properties.Maximum;
            Orientation = Properties.Orientation;
            TickStyle = Properties.TickStyle;
        }
    }

    /// <summary>A PictureBox; EditValue is its Image.</summary>
    public class PictureEdit : PictureBox
    {
        public PictureEdit()
        {
            Properties.Apply = ApplyProperties;
            ApplyProperties();
        }

        public RepositoryItemPictureEdit Properties { get; } = new RepositoryItemPictureEdit();

        public object EditValue
        {
            get { return Image; }
            set { Image = value as Image; }
        }

        private void ApplyProperties()
        {
            Properties.ApplyCommon(this);
            SizeMode = Properties.SizeMode == PictureSizeMode.Stretch ? PictureBoxSizeMode.StretchImage
                : Properties.SizeMode == PictureSizeMode.Zoom ? PictureBoxSizeMode.Zoom : PictureBoxSizeMode.Normal;
            BorderStyle = Properties.BorderStyle == BorderStyles.Simple ? System.Windows.Forms.BorderStyle.FixedSingle : System.Windows.Forms.BorderStyle.None;
        }
    }

    /// <summary>A ProgressBar; Position is its Value kept within Minimum..Maximum.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties.Apply = ApplyProperties;
            ApplyProperties();
        }

        public RepositoryItemProgressBar Properties { get; } = new RepositoryItemProgressBar();

        public int Position
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        private void ApplyProperties()
        {
            Properties.ApplyCommon(this);
            Step = Properties.Step;
        }
    }

    public class ListBoxControl : ListBox, ISupportInitialize
    {
        private SortOrder _sortOrder;

        public int ItemCount { get { return Items.Count; } }

        public SortOrder SortOrder
        {
            get { return _sortOrder; }
            // Only Ascending sorts the Windows Forms list. Descending leaves it unsorted here,
            // while the DevExpress list box sorts in reverse order.
            set { _sortOrder = value; Sorted = value == SortOrder.Ascending; }
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>One side of a SplitContainerControl: a panel filling the SplitContainer's own panel.</summary>
    public class SplitGroupPanel : Panel
    {
        public int MinSize { get; set; }
    }

    /// <summary>A SplitContainer. Horizontal puts the panels side by side; SplitterPosition is the size of
    /// the fixed panel (Panel1 unless FixedPanel says Panel2) and is kept at least each panel's MinSize.</summary>
    public class SplitContainerControl : SplitContainer, ISupportInitialize
    {
        private SplitFixedPanel _fixed;
        private int _position = -1;
        private bool _applying;

        public SplitContainerControl()
        {
            Panel1 = new SplitGroupPanel { Dock = DockStyle.Fill };
            Panel2 = new SplitGroupPanel { Dock = DockStyle.Fill };
            base.Panel1.Controls.Add(Panel1);
            base.Panel2.Controls.Add(Panel2);
            Panel1MinSize = Panel2MinSize = 0;
            FixedPanel = SplitFixedPanel.Panel1;
            Horizontal = true;
            Appearance.Changed += delegate { Appearance.ApplyTo(this); };
            SplitterMoved += delegate
            {
                if (!_applying) _position = _fixed == SplitFixedPanel.Panel2 ? Available - SplitterDistance : SplitterDistance;
            };
        }

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public new SplitGroupPanel Panel1 { get; }
        public new SplitGroupPanel Panel2 { get; }

        public new SplitFixedPanel FixedPanel
        {
            get { return _fixed; }
            set
            {
                _fixed = value;
                base.FixedPanel = value == SplitFixedPanel.Panel2 ? System.Windows.Forms.FixedPanel.Panel2 : System.Windows.Forms.FixedPanel.Panel1;
                ApplySplit();
            }
        }

        public bool Horizontal
        {
            get { return Orientation == Orientation.Vertical; }
            set { Orientation = value ? Orientation.Vertical : Orientation.Horizontal; ApplySplit(); }
        }

        public int SplitterPosition
        {
            get { return _position; }
            set { _position = value; ApplySplit(); }
        }

        private int Available
        {
            get { return (Orientation == Orientation.Vertical ? Width : Height) - SplitterWidth; }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            ApplySplit();
        }

        private void ApplySplit()
        {
            int available = Available;
            if (_position < 0 || available <= 0 || Panel1 == null) return;
            int distance = _fixed == SplitFixedPanel.Panel2 ? available - _position : _position;
            distance = Math.Min(distance, available - Panel2.MinSize);
            distance = Math.Max(distance, Panel1.MinSize);
            distance = Math.Max(0, Math.Min(available, distance));
            _applying = true;
            SplitterDistance = distance;
            _applying = false;
        }

        void ISupportInitialize.BeginInit() { }
        void ISupportInitialize.EndInit() { }
    }
}

namespace DevExpress.XtraEditors.Drawing { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.ViewInfo { internal static class NamespaceMarker { } }

namespace DevExpress.XtraEditors.Controls
{
    /// <summary>
    /// DevExpress's BorderStyles has more members, such as Flat, HotFlat, UltraFlat and Style3D,
    /// but this stub has only these three.
    /// </summary>
    public enum BorderStyles { Default, NoBorder, Simple }
    /// <summary>
    /// DevExpress also has StretchHorizontal, StretchVertical and Squeeze, which this stub lacks.
    /// Clip is shown as PictureBoxSizeMode.Normal.
    /// </summary>
    public enum PictureSizeMode { Clip, Stretch, Zoom }
    public enum ProgressViewStyle { Broken, Solid }

    public class RadioGroupItem
    {
        public RadioGroupItem(object value, string description)
        {
            Value = value;
            Description = description;
        }

        public object Value { get; set; }
        public string Description { get; set; }
    }

    /// <summary>A spin editor's button; the NumericUpDown draws its own, so this holds nothing.</summary>
    public class EditorButton { }

    public class OpenLinkEventArgs : EventArgs
    {
        public OpenLinkEventArgs(object editValue) { EditValue = editValue; }
        public object EditValue { get; set; }
    }

    public delegate void OpenLinkEventHandler(object sender, OpenLinkEventArgs e);
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, Simple, Regular, RegEx, Numeric, DateTime }
    public enum AutoCompleteType { Default, None, Strong, Optimistic }

    /// <summary>Mask settings are kept as they are; the text boxes do not apply masks.</summary>
    public class MaskProperties
    {
        public AutoCompleteType AutoComplete { get; set; }
        public bool BeepOnError { get; set; }
        public string EditMask { get; set; }
        public bool IgnoreMaskBlank { get; set; }
        public MaskType MaskType { get; set; }
        public char PlaceHolder { get; set; }
        public bool SaveLiteral { get; set; }
        public bool ShowPlaceHolders { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor. An editor's Properties pass every change on to it through Apply.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private string _accessibleName, _accessibleDescription;
        private bool _readOnly;
        private BorderStyles _border;
        internal Action Apply;

        public RepositoryItem()
        {
            Appearance.Changed += delegate { OnChanged(); };
        }

        public string Name { get; set; }
        public string AccessibleName { get { return _accessibleName; } set { _accessibleName = value; OnChanged(); } }
        public string AccessibleDescription { get { return _accessibleDescription; } set { _accessibleDescription = value; OnChanged(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnChanged(); } }
        public BorderStyles BorderStyle { get { return _border; } set { _border = value; OnChanged(); } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        /// <summary>
        /// The disabled, focused and read-only appearances are kept, but no editor here applies
        /// them, unlike DevExpress, which uses them in those states.
        /// </summary>
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public AppearanceObject AppearanceFocused { get; } = new AppearanceObject();
        public AppearanceObject AppearanceReadOnly { get; } = new AppearanceObject();
        public bool AutoHeight { get; set; }
        public bool AllowFocused { get; set; }

        protected void OnChanged()
        {
            if (Apply != null) Apply();
        }

        internal void ApplyCommon(Control editor)
        {
            editor.AccessibleName = AccessibleName;
            editor.AccessibleDescription = AccessibleDescription;
            Appearance.ApplyTo(editor);
        }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
        /// <summary>
        /// The prompt is kept but never shown, whereas a DevExpress TextEdit draws it while the
        /// editor is empty.
        /// </summary>
        public string NullValuePrompt { get; set; }
        public bool NullValuePromptShowForEmptyValue { get; set; }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        private decimal _min, _max, _increment = 1;
        private bool _isFloat = true;

        public decimal MinValue { get { return _min; } set { _min = value; OnChanged(); } }
        public decimal MaxValue { get { return _max; } set { _max = value; OnChanged(); } }
        public decimal Increment { get { return _increment; } set { _increment = value; OnChanged(); } }
        public bool IsFloatValue { get { return _isFloat; } set { _isFloat = value; OnChanged(); } }
        public StandInCollection<EditorButton> Buttons { get; } = new StandInCollection<EditorButton>();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public FormatInfo EditFormat { get; } = new FormatInfo();
    }

    /// <summary>A grid column's editor that shows the cell as a link; a click raises OpenLink with the
    /// cell's value.</summary>
    public class RepositoryItemHyperLinkEdit : RepositoryItemTextEdit
    {
        public bool SingleClick { get; set; }
        public string Caption { get; set; }
        public event OpenLinkEventHandler OpenLink;

        internal void RaiseOpenLink(OpenLinkEventArgs e)
        {
            var h = OpenLink;
            if (h != null) h(this, e);
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption;
        public string Caption { get { return _caption; } set { _caption = value; OnChanged(); } }
        public string DisplayValueChecked { get; set; }
        public string DisplayValueGrayed { get; set; }
        public string DisplayValueUnchecked { get; set; }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public StandInCollection<RadioGroupItem> Items { get; } = new StandInCollection<RadioGroupItem>();
    }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        private int _maximum = 10;
        private Orientation _orientation;
        private TickStyle _tickStyle = TickStyle.BottomRight;

        public int Maximum { get { return _maximum; } set { _maximum = value; OnChanged(); } }
        public Orientation Orientation { get { return _orientation; } set { _orientation = value; OnChanged(); } }
        public TickStyle TickStyle { get { return _tickStyle; } set { _tickStyle = value; OnChanged(); } }
    }

    public class RepositoryItemPictureEdit : RepositoryItem
    {
        /// <summary>
        /// Zoom is the default in this stub, whereas a DevExpress picture editor starts at Clip.
        /// </summary>
        private PictureSizeMode _sizeMode = PictureSizeMode.Zoom;
        public PictureSizeMode SizeMode { get { return _sizeMode; } set { _sizeMode = value; OnChanged(); } }
        public bool ShowMenu { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private int _step = 10;
        public int Step { get { return _step; } set { _step = value; OnChanged(); } }
        /// <summary>
        /// The style is kept but not passed to the Windows Forms bar, which DevExpress would draw
        /// as solid or broken blocks according to it.
        /// </summary>
        public ProgressViewStyle ProgressViewStyle { get; set; }
    }
}
