/*
 * Runs a background measurement on the device, shows live Cs-137 and K-40 values in a two-row
 * status grid, and keeps a history of finished runs in a results grid that is saved to storage.
 * The start/stop button puts the device into the background-measure state and enables a UI timer.
 * Each tick reads the device's current measurement into _measure, updates the timeline and the two
 * status rows, and ends the run when the device leaves the Run state or the two clocks drift
 * apart. A run ended by the timer or by the stop dialog can append a result row, and every
 * appended row rewrites the saved file. SetParam reloads that history from storage.
 */
namespace PM1406.Components
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using DevExpress.Utils;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using Forms;
    using Pm1406DeviceLibrary;
    using Utils;

    /// <summary>
    /// The handlers work directly on the shared Program.DEVICE and Program.MAIN_FORM objects, so
    /// both must exist before any button or timer event fires.
    /// </summary>
    public class MeasureBackground : XtraUserControl, IView
    {
        /// <summary>
        /// No use of this constant appears in this file.
        /// </summary>
        internal const int STATUS_IMAGE = 6;

        /// <summary>
        /// Owns the timer and the two binding sources, which Dispose releases through it.
        /// </summary>
        private IContainer components;
        private SplitContainerControl splitContainerControl1;
        private GroupControl groupControl;
        private TableLayoutPanel tableLayoutPanel1;
        private SimpleButton cancelButton;
        private SimpleButton startStopButton;
        private PictureEdit picture;
        private PanelControl panelControl1;
        /// <summary>
        /// Whether this timer is enabled is what _StartStopButtonClick tests to choose between
        /// starting and stopping. Its ticks run on the UI thread, so the handlers can change
        /// controls directly.
        /// </summary>
        private System.Windows.Forms.Timer worker;
        private GridControl statusViewGrid;
        private GridView gridView2;
        private GridColumn columnName;
        private GridColumn columnCps;
        private GridColumn columnLapse;
        private GridColumn columnStatus;
        private GridColumn columnActivity;
        private BindingSource measureBackgroundDataRowBindingSource;
        private GridControl resultsViewGrid;
        private GridView resGridView;
        private BindingSource measureBackgroundResultDataRowBindingSource;
        private GridColumn gridColumnDateTime;
        private GridColumn gridColumnElapsedTime;
        private GridColumn gridColumnConfiguration;
        private GridColumn gridColumnStandard;
        private GridColumn gridColumnEstimatedTime;
        private PanelControl panelControl2;
        private CheckEdit continueMeasurement;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarShowDetails;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private MemoEdit memo;
        private TimeLine timeLine;
        private OpenFileDialog exportFileDialog;
        private PanelControl gridActionsPanel;
        private LabelControl printDataBtn;
        private LabelControl exportDataBtn;

        /// <summary>
        /// These are the only two rows in the status grid. They are readonly, so the binding source
        /// always holds the same objects, and updates change their fields in place and then reset
        /// the bindings.
        /// </summary>
        private readonly MeasureBackgroundDataRow _csRow = new MeasureBackgroundDataRow
                                                               {
                                                                   Name = Properties.Resources.Name_CS137,
                                                                   Status = Properties.Resources.NotAvaliable,
                                                                   IsMeasured = false
                                                               };

        private readonly MeasureBackgroundDataRow _kRow = new MeasureBackgroundDataRow
                                                              {
                                                                  Name = Properties.Resources.Name_K40,
                                                                  Status = Properties.Resources.NotAvaliable,
                                                                  IsMeasured = false
                                                              };

        /// <summary>
        /// The file name is joined to Program.STORAGE_PATH by plain concatenation, with no
        /// separator added.
        /// </summary>
        private static readonly string _MEASURE_BACKGROUND_RESULTS_FILE =
            Program.STORAGE_PATH + "MeasureBackgroundResults.dat";

        /// <summary>
        /// Holds the latest measurement read from the device. It is null after a start until a tick
        /// returns one, and the tick handler, the stop dialog and _CollectResult all read it.
        /// </summary>
        private MeasurementResult _measure;

        /// <summary>
        /// The status rows are added after InitializeComponent, because the binding source exists
        /// only once that has run.
        /// </summary>
        public MeasureBackground()
        {
            InitializeComponent();
            measureBackgroundDataRowBindingSource.Add(_csRow);
            measureBackgroundDataRowBindingSource.Add(_kRow);
            // The saved expanded state is applied again after the designer code has run.
            navBarShowDetails.Expanded = Properties.Settings.Default.ShowMeasureDetails;
            // The actions panel is moved into the results grid so that it sits on top of the grid
            // instead of beside it in the splitter panel.
            gridActionsPanel.Parent = resultsViewGrid;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Most sizes, texts and colours come from the resource file. The
        /// timer's interval comes from settings, but no tick happens until a run sets Enabled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(MeasureBackground));
            splitContainerControl1 = new SplitContainerControl();
            groupControl = new GroupControl();
            tableLayoutPanel1 = new TableLayoutPanel();
            panelControl2 = new PanelControl();
            continueMeasurement = new CheckEdit();
            startStopButton = new SimpleButton();
            picture = new PictureEdit();
            cancelButton = new SimpleButton();
            panelControl1 = new PanelControl();
            timeLine = new TimeLine();
            memo = new MemoEdit();
            navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            navBarShowDetails = new DevExpress.XtraNavBar.NavBarGroup();
            navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            statusViewGrid = new GridControl();
            measureBackgroundDataRowBindingSource = new BindingSource(components);
            gridView2 = new GridView();
            columnName = new GridColumn();
            columnStatus = new GridColumn();
            columnCps = new GridColumn();
            columnLapse = new GridColumn();
            columnActivity = new GridColumn();
            gridActionsPanel = new PanelControl();
            printDataBtn = new LabelControl();
            exportDataBtn = new LabelControl();
            resultsViewGrid = new GridControl();
            measureBackgroundResultDataRowBindingSource = new BindingSource(components);
            resGridView = new GridView();
            gridColumnDateTime = new GridColumn();
            gridColumnEstimatedTime = new GridColumn();
            gridColumnElapsedTime = new GridColumn();
            gridColumnStandard = new GridColumn();
            gridColumnConfiguration = new GridColumn();
            worker = new System.Windows.Forms.Timer(components);
            exportFileDialog = new OpenFileDialog();
            ((ISupportInitialize)splitContainerControl1).BeginInit();
            splitContainerControl1.SuspendLayout();
            ((ISupportInitialize)groupControl).BeginInit();
            groupControl.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((ISupportInitialize)continueMeasurement.Properties).BeginInit();
            ((ISupportInitialize)picture.Properties).BeginInit();
            ((ISupportInitialize)panelControl1).BeginInit();
            panelControl1.SuspendLayout();
            ((ISupportInitialize)memo.Properties).BeginInit();
            ((ISupportInitialize)navBarControl1).BeginInit();
            navBarControl1.SuspendLayout();
            navBarGroupControlContainer1.SuspendLayout();
            ((ISupportInitialize)statusViewGrid).BeginInit();
            ((ISupportInitialize)measureBackgroundDataRowBindingSource).BeginInit();
            ((ISupportInitialize)gridView2).BeginInit();
            ((ISupportInitialize)gridActionsPanel).BeginInit();
            gridActionsPanel.SuspendLayout();
            ((ISupportInitialize)resultsViewGrid).BeginInit();
            ((ISupportInitialize)measureBackgroundResultDataRowBindingSource).BeginInit();
            ((ISupportInitialize)resGridView).BeginInit();
            SuspendLayout();
            // splitContainerControl1
            resources.ApplyResources(splitContainerControl1, "splitContainerControl1");
            splitContainerControl1.Appearance.BackColor = (Color)resources.GetObject("splitContainerControl1.Appearance.BackColor");
            splitContainerControl1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("splitContainerControl1.Appearance.GradientMode");
            splitContainerControl1.Appearance.Image = (Image)resources.GetObject("splitContainerControl1.Appearance.Image");
            splitContainerControl1.Appearance.Options.UseBackColor = true;
            splitContainerControl1.Horizontal = false;
            splitContainerControl1.Name = "splitContainerControl1";
            resources.ApplyResources(splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
            splitContainerControl1.Panel1.Controls.Add(groupControl);
            splitContainerControl1.Panel1.MinSize = 380;
            resources.ApplyResources(splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
            splitContainerControl1.Panel2.Controls.Add(gridActionsPanel);
            splitContainerControl1.Panel2.Controls.Add(resultsViewGrid);
            splitContainerControl1.Panel2.MinSize = 50;
            splitContainerControl1.SplitterPosition = 395;
            // groupControl
            resources.ApplyResources(groupControl, "groupControl");
            groupControl.AppearanceCaption.Font = (Font)resources.GetObject("groupControl.AppearanceCaption.Font");
            groupControl.AppearanceCaption.ForeColor = (Color)resources.GetObject("groupControl.AppearanceCaption.ForeColor");
            groupControl.AppearanceCaption.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("groupControl.AppearanceCaption.GradientMode");
            groupControl.AppearanceCaption.Image = (Image)resources.GetObject("groupControl.AppearanceCaption.Image");
            groupControl.AppearanceCaption.Options.UseFont = true;
            groupControl.AppearanceCaption.Options.UseForeColor = true;
            groupControl.Controls.Add(tableLayoutPanel1);
            groupControl.Name = "groupControl";
            // tableLayoutPanel1
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.Controls.Add(panelControl2, 1, 1);
            tableLayoutPanel1.Controls.Add(picture, 0, 0);
            tableLayoutPanel1.Controls.Add(cancelButton, 0, 1);
            tableLayoutPanel1.Controls.Add(panelControl1, 1, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // panelControl2
            resources.ApplyResources(panelControl2, "panelControl2");
            panelControl2.BorderStyle = BorderStyles.NoBorder;
            panelControl2.Controls.Add(continueMeasurement);
            panelControl2.Controls.Add(startStopButton);
            panelControl2.Name = "panelControl2";
            // continueMeasurement
            resources.ApplyResources(continueMeasurement, "continueMeasurement");
            continueMeasurement.Name = "continueMeasurement";
            continueMeasurement.Properties.AccessibleDescription = resources.GetString("continueMeasurement.Properties.AccessibleDescription");
            continueMeasurement.Properties.AccessibleName = resources.GetString("continueMeasurement.Properties.AccessibleName");
            continueMeasurement.Properties.AutoHeight = (bool)resources.GetObject("continueMeasurement.Properties.AutoHeight");
            continueMeasurement.Properties.Caption = resources.GetString("continueMeasurement.Properties.Caption");
            continueMeasurement.Properties.DisplayValueChecked = resources.GetString("continueMeasurement.Properties.DisplayValueChecked");
            continueMeasurement.Properties.DisplayValueGrayed = resources.GetString("continueMeasurement.Properties.DisplayValueGrayed");
            continueMeasurement.Properties.DisplayValueUnchecked = resources.GetString("continueMeasurement.Properties.DisplayValueUnchecked");
            // startStopButton
            resources.ApplyResources(startStopButton, "startStopButton");
            startStopButton.Name = "startStopButton";
            startStopButton.Click += _StartStopButtonClick;
            // picture
            resources.ApplyResources(picture, "picture");
            picture.EditValue = Properties.Resources.beaker;
            picture.Name = "picture";
            picture.Properties.AccessibleDescription = resources.GetString("picture.Properties.AccessibleDescription");
            picture.Properties.AccessibleName = resources.GetString("picture.Properties.AccessibleName");
            picture.Properties.ReadOnly = true;
            picture.Properties.ShowMenu = false;
            // cancelButton
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Name = "cancelButton";
            cancelButton.Click += _CancelButtonClick;
            // panelControl1
            resources.ApplyResources(panelControl1, "panelControl1");
            panelControl1.Appearance.BackColor = (Color)resources.GetObject("panelControl1.Appearance.BackColor");
            panelControl1.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("panelControl1.Appearance.GradientMode");
            panelControl1.Appearance.Image = (Image)resources.GetObject("panelControl1.Appearance.Image");
            panelControl1.Appearance.Options.UseBackColor = true;
            panelControl1.BorderStyle = BorderStyles.NoBorder;
            panelControl1.Controls.Add(timeLine);
            panelControl1.Controls.Add(memo);
            panelControl1.Controls.Add(navBarControl1);
            panelControl1.Name = "panelControl1";
            // timeLine
            resources.ApplyResources(timeLine, "timeLine");
            timeLine.Name = "timeLine";
            // memo
            resources.ApplyResources(memo, "memo");
            memo.Name = "memo";
            memo.Properties.AccessibleDescription = resources.GetString("memo.Properties.AccessibleDescription");
            memo.Properties.AccessibleName = resources.GetString("memo.Properties.AccessibleName");
            memo.Properties.Appearance.ForeColor = (Color)resources.GetObject("memo.Properties.Appearance.ForeColor");
            memo.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("memo.Properties.Appearance.GradientMode");
            memo.Properties.Appearance.Image = (Image)resources.GetObject("memo.Properties.Appearance.Image");
            memo.Properties.Appearance.Options.UseForeColor = true;
            memo.Properties.BorderStyle = BorderStyles.NoBorder;
            memo.Properties.NullValuePrompt = resources.GetString("memo.Properties.NullValuePrompt");
            memo.Properties.NullValuePromptShowForEmptyValue = (bool)resources.GetObject("memo.Properties.NullValuePromptShowForEmptyValue");
            memo.Properties.ReadOnly = true;
            // navBarControl1
            resources.ApplyResources(navBarControl1, "navBarControl1");
            navBarControl1.ActiveGroup = navBarShowDetails;
            navBarControl1.Controls.Add(navBarGroupControlContainer1);
            navBarControl1.Groups.AddRange(new[] { navBarShowDetails });
            navBarControl1.Name = "navBarControl1";
            navBarControl1.OptionsNavPane.ExpandedWidth = (int)resources.GetObject("resource.ExpandedWidth");
            navBarControl1.StoreDefaultPaintStyleName = true;
            navBarControl1.GroupExpanded += _NavBarControl1GroupExpanded;
            navBarControl1.GroupCollapsed += _NavBarControl1GroupCollapsed;
            // navBarShowDetails
            resources.ApplyResources(navBarShowDetails, "navBarShowDetails");
            navBarShowDetails.ControlContainer = navBarGroupControlContainer1;
            navBarShowDetails.Expanded = Properties.Settings.Default.ShowMeasureDetails;
            navBarShowDetails.GroupClientHeight = 97;
            navBarShowDetails.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            navBarShowDetails.Name = "navBarShowDetails";
            navBarShowDetails.NavigationPaneVisible = false;
            // navBarGroupControlContainer1
            resources.ApplyResources(navBarGroupControlContainer1, "navBarGroupControlContainer1");
            navBarGroupControlContainer1.Controls.Add(statusViewGrid);
            navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            // statusViewGrid
            resources.ApplyResources(statusViewGrid, "statusViewGrid");
            statusViewGrid.DataSource = measureBackgroundDataRowBindingSource;
            statusViewGrid.EmbeddedNavigator.AccessibleDescription = resources.GetString("statusViewGrid.EmbeddedNavigator.AccessibleDescription");
            statusViewGrid.EmbeddedNavigator.AccessibleName = resources.GetString("statusViewGrid.EmbeddedNavigator.AccessibleName");
            statusViewGrid.EmbeddedNavigator.AllowHtmlTextInToolTip = (DefaultBoolean)resources.GetObject("statusViewGrid.EmbeddedNavigator.AllowHtmlTextInToolTip");
            statusViewGrid.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("statusViewGrid.EmbeddedNavigator.Anchor");
            statusViewGrid.EmbeddedNavigator.BackgroundImage = (Image)resources.GetObject("statusViewGrid.EmbeddedNavigator.BackgroundImage");
            statusViewGrid.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("statusViewGrid.EmbeddedNavigator.BackgroundImageLayout");
            statusViewGrid.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("statusViewGrid.EmbeddedNavigator.ImeMode");
            statusViewGrid.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("statusViewGrid.EmbeddedNavigator.TextLocation");
            statusViewGrid.EmbeddedNavigator.ToolTip = resources.GetString("statusViewGrid.EmbeddedNavigator.ToolTip");
            statusViewGrid.EmbeddedNavigator.ToolTipIconType = (ToolTipIconType)resources.GetObject("statusViewGrid.EmbeddedNavigator.ToolTipIconType");
            statusViewGrid.EmbeddedNavigator.ToolTipTitle = resources.GetString("statusViewGrid.EmbeddedNavigator.ToolTipTitle");
            statusViewGrid.MainView = gridView2;
            statusViewGrid.Name = "statusViewGrid";
            statusViewGrid.ViewCollection.AddRange(new BaseView[] { gridView2 });
            // measureBackgroundDataRowBindingSource
            measureBackgroundDataRowBindingSource.DataSource = typeof(MeasureBackgroundDataRow);
            // gridView2
            gridView2.Appearance.Row.Font = (Font)resources.GetObject("gridView2.Appearance.Row.Font");
            gridView2.Appearance.Row.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridView2.Appearance.Row.GradientMode");
            gridView2.Appearance.Row.Image = (Image)resources.GetObject("gridView2.Appearance.Row.Image");
            gridView2.Appearance.Row.Options.UseFont = true;
            gridView2.BorderStyle = BorderStyles.NoBorder;
            resources.ApplyResources(gridView2, "gridView2");
            gridView2.Columns.AddRange(new[] { columnName, columnStatus, columnCps, columnLapse, columnActivity });
            gridView2.FocusRectStyle = DrawFocusRectStyle.None;
            gridView2.GridControl = statusViewGrid;
            gridView2.Name = "gridView2";
            gridView2.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            gridView2.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            gridView2.OptionsBehavior.Editable = false;
            gridView2.OptionsBehavior.ReadOnly = true;
            gridView2.OptionsCustomization.AllowFilter = false;
            gridView2.OptionsCustomization.AllowSort = false;
            gridView2.OptionsFilter.AllowFilterEditor = false;
            gridView2.OptionsFilter.AllowFilterIncrementalSearch = false;
            gridView2.OptionsFilter.AllowMRUFilterList = false;
            gridView2.OptionsFind.AllowFindPanel = false;
            gridView2.OptionsMenu.EnableColumnMenu = false;
            gridView2.OptionsMenu.EnableFooterMenu = false;
            gridView2.OptionsMenu.EnableGroupPanelMenu = false;
            gridView2.OptionsMenu.ShowAutoFilterRowItem = false;
            gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView2.OptionsSelection.EnableAppearanceFocusedRow = false;
            gridView2.OptionsSelection.EnableAppearanceHideSelection = false;
            gridView2.OptionsView.ShowDetailButtons = false;
            gridView2.OptionsView.ShowGroupPanel = false;
            gridView2.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            gridView2.OptionsView.ShowIndicator = false;
            gridView2.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            gridView2.RowHeight = 35;
            gridView2.RowStyle += _GridView2RowStyle;
            gridView2.CustomColumnDisplayText += _GridView2CustomColumnDisplayText;
            // columnName
            resources.ApplyResources(columnName, "columnName");
            columnName.FieldName = "Name";
            columnName.Name = "columnName";
            // columnStatus
            resources.ApplyResources(columnStatus, "columnStatus");
            columnStatus.FieldName = "Status";
            columnStatus.Name = "columnStatus";
            // columnCps
            resources.ApplyResources(columnCps, "columnCps");
            columnCps.DisplayFormat.FormatString = "{0:f3} cps";
            columnCps.DisplayFormat.FormatType = FormatType.Numeric;
            columnCps.FieldName = "Cps";
            columnCps.Name = "columnCps";
            // columnLapse
            resources.ApplyResources(columnLapse, "columnLapse");
            columnLapse.DisplayFormat.FormatString = "±{0:n0}%";
            columnLapse.DisplayFormat.FormatType = FormatType.Numeric;
            columnLapse.FieldName = "Lapse";
            columnLapse.Name = "columnLapse";
            // columnActivity
            resources.ApplyResources(columnActivity, "columnActivity");
            columnActivity.DisplayFormat.FormatString = "{0:n0}";
            columnActivity.DisplayFormat.FormatType = FormatType.Numeric;
            columnActivity.FieldName = "Activity";
            columnActivity.Name = "columnActivity";
            columnActivity.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem() });
            // gridActionsPanel
            resources.ApplyResources(gridActionsPanel, "gridActionsPanel");
            gridActionsPanel.Appearance.BackColor = (Color)resources.GetObject("gridActionsPanel.Appearance.BackColor");
            gridActionsPanel.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("gridActionsPanel.Appearance.GradientMode");
            gridActionsPanel.Appearance.Image = (Image)resources.GetObject("gridActionsPanel.Appearance.Image");
            gridActionsPanel.Appearance.Options.UseBackColor = true;
            gridActionsPanel.BorderStyle = BorderStyles.NoBorder;
            gridActionsPanel.Controls.Add(printDataBtn);
            gridActionsPanel.Controls.Add(exportDataBtn);
            gridActionsPanel.Name = "gridActionsPanel";
            // printDataBtn
            resources.ApplyResources(printDataBtn, "printDataBtn");
            printDataBtn.Appearance.DisabledImage = (Image)resources.GetObject("printDataBtn.Appearance.DisabledImage");
            printDataBtn.Appearance.Font = (Font)resources.GetObject("printDataBtn.Appearance.Font");
            printDataBtn.Appearance.ForeColor = (Color)resources.GetObject("printDataBtn.Appearance.ForeColor");
            printDataBtn.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("printDataBtn.Appearance.GradientMode");
            printDataBtn.Appearance.HoverImage = (Image)resources.GetObject("printDataBtn.Appearance.HoverImage");
            printDataBtn.Appearance.Image = (Image)resources.GetObject("printDataBtn.Appearance.Image");
            printDataBtn.Appearance.PressedImage = (Image)resources.GetObject("printDataBtn.Appearance.PressedImage");
            printDataBtn.Cursor = Cursors.Hand;
            printDataBtn.Name = "printDataBtn";
            printDataBtn.Click += _PrintDataBtnClick;
            // exportDataBtn
            resources.ApplyResources(exportDataBtn, "exportDataBtn");
            exportDataBtn.Appearance.DisabledImage = (Image)resources.GetObject("exportDataBtn.Appearance.DisabledImage");
            exportDataBtn.Appearance.Font = (Font)resources.GetObject("exportDataBtn.Appearance.Font");
            exportDataBtn.Appearance.ForeColor = (Color)resources.GetObject("exportDataBtn.Appearance.ForeColor");
            exportDataBtn.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode)resources.GetObject("exportDataBtn.Appearance.GradientMode");
            exportDataBtn.Appearance.HoverImage = (Image)resources.GetObject("exportDataBtn.Appearance.HoverImage");
            exportDataBtn.Appearance.Image = (Image)resources.GetObject("exportDataBtn.Appearance.Image");
            exportDataBtn.Appearance.PressedImage = (Image)resources.GetObject("exportDataBtn.Appearance.PressedImage");
            exportDataBtn.Cursor = Cursors.Hand;
            exportDataBtn.Name = "exportDataBtn";
            exportDataBtn.Click += _ExportDataBtnClick;
            // resultsViewGrid
            resources.ApplyResources(resultsViewGrid, "resultsViewGrid");
            resultsViewGrid.DataSource = measureBackgroundResultDataRowBindingSource;
            resultsViewGrid.EmbeddedNavigator.AccessibleDescription = resources.GetString("resultsViewGrid.EmbeddedNavigator.AccessibleDescription");
            resultsViewGrid.EmbeddedNavigator.AccessibleName = resources.GetString("resultsViewGrid.EmbeddedNavigator.AccessibleName");
            resultsViewGrid.EmbeddedNavigator.AllowHtmlTextInToolTip = (DefaultBoolean)resources.GetObject("resultsViewGrid.EmbeddedNavigator.AllowHtmlTextInToolTip");
            resultsViewGrid.EmbeddedNavigator.Anchor = (AnchorStyles)resources.GetObject("resultsViewGrid.EmbeddedNavigator.Anchor");
            resultsViewGrid.EmbeddedNavigator.BackgroundImage = (Image)resources.GetObject("resultsViewGrid.EmbeddedNavigator.BackgroundImage");
            resultsViewGrid.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout)resources.GetObject("resultsViewGrid.EmbeddedNavigator.BackgroundImageLayout");
            resultsViewGrid.EmbeddedNavigator.ImeMode = (ImeMode)resources.GetObject("resultsViewGrid.EmbeddedNavigator.ImeMode");
            resultsViewGrid.EmbeddedNavigator.TextLocation = (NavigatorButtonsTextLocation)resources.GetObject("resultsViewGrid.EmbeddedNavigator.TextLocation");
            resultsViewGrid.EmbeddedNavigator.ToolTip = resources.GetString("resultsViewGrid.EmbeddedNavigator.ToolTip");
            resultsViewGrid.EmbeddedNavigator.ToolTipIconType = (ToolTipIconType)resources.GetObject("resultsViewGrid.EmbeddedNavigator.ToolTipIconType");
            resultsViewGrid.EmbeddedNavigator.ToolTipTitle = resources.GetString("resultsViewGrid.EmbeddedNavigator.ToolTipTitle");
            resultsViewGrid.MainView = resGridView;
            resultsViewGrid.Name = "resultsViewGrid";
            resultsViewGrid.ViewCollection.AddRange(new BaseView[] { resGridView });
            // measureBackgroundResultDataRowBindingSource
            measureBackgroundResultDataRowBindingSource.DataSource = typeof(MeasureBackgroundResultDataRow);
            // resGridView
            resGridView.BorderStyle = BorderStyles.NoBorder;
            resources.ApplyResources(resGridView, "resGridView");
            resGridView.Columns.AddRange(new[] { gridColumnDateTime, gridColumnEstimatedTime, gridColumnElapsedTime, gridColumnStandard, gridColumnConfiguration });
            resGridView.FocusRectStyle = DrawFocusRectStyle.None;
            resGridView.GridControl = resultsViewGrid;
            resGridView.GroupFooterShowMode = GroupFooterShowMode.VisibleAlways;
            resGridView.Name = "resGridView";
            resGridView.OptionsBehavior.AllowAddRows = DefaultBoolean.False;
            resGridView.OptionsBehavior.AllowDeleteRows = DefaultBoolean.False;
            resGridView.OptionsBehavior.Editable = false;
            resGridView.OptionsBehavior.ReadOnly = true;
            resGridView.OptionsCustomization.AllowFilter = false;
            resGridView.OptionsFilter.AllowFilterEditor = false;
            resGridView.OptionsFilter.AllowFilterIncrementalSearch = false;
            resGridView.OptionsFilter.AllowMRUFilterList = false;
            resGridView.OptionsFind.AllowFindPanel = false;
            resGridView.OptionsMenu.EnableColumnMenu = false;
            resGridView.OptionsMenu.EnableFooterMenu = false;
            resGridView.OptionsMenu.EnableGroupPanelMenu = false;
            resGridView.OptionsMenu.ShowAutoFilterRowItem = false;
            resGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            resGridView.OptionsSelection.EnableAppearanceHideSelection = false;
            resGridView.OptionsView.ShowDetailButtons = false;
            resGridView.OptionsView.ShowGroupPanel = false;
            resGridView.OptionsView.ShowHorizontalLines = DefaultBoolean.False;
            resGridView.OptionsView.ShowIndicator = false;
            resGridView.OptionsView.ShowVerticalLines = DefaultBoolean.True;
            resGridView.OptionsView.ShowViewCaption = true;
            resGridView.SortInfo.AddRange(new[] { new GridColumnSortInfo(gridColumnDateTime, DevExpress.Data.ColumnSortOrder.Descending) });
            resGridView.CustomColumnDisplayText += _ResGridViewCustomColumnDisplayText;
            // gridColumnDateTime
            resources.ApplyResources(gridColumnDateTime, "gridColumnDateTime");
            gridColumnDateTime.DisplayFormat.FormatString = "g";
            gridColumnDateTime.DisplayFormat.FormatType = FormatType.DateTime;
            gridColumnDateTime.FieldName = "DateTime";
            gridColumnDateTime.Name = "gridColumnDateTime";
            gridColumnDateTime.OptionsColumn.AllowSort = DefaultBoolean.True;
            gridColumnDateTime.SortMode = ColumnSortMode.Value;
            // gridColumnEstimatedTime
            resources.ApplyResources(gridColumnEstimatedTime, "gridColumnEstimatedTime");
            gridColumnEstimatedTime.FieldName = "EstimatedTime";
            gridColumnEstimatedTime.Name = "gridColumnEstimatedTime";
            // gridColumnElapsedTime
            resources.ApplyResources(gridColumnElapsedTime, "gridColumnElapsedTime");
            gridColumnElapsedTime.FieldName = "ElapsedTime";
            gridColumnElapsedTime.Name = "gridColumnElapsedTime";
            // gridColumnStandard
            resources.ApplyResources(gridColumnStandard, "gridColumnStandard");
            gridColumnStandard.FieldName = "Standard";
            gridColumnStandard.Name = "gridColumnStandard";
            // gridColumnConfiguration
            resources.ApplyResources(gridColumnConfiguration, "gridColumnConfiguration");
            gridColumnConfiguration.FieldName = "ConfigurationName";
            gridColumnConfiguration.Name = "gridColumnConfiguration";
            // worker
            worker.Interval = Properties.Settings.Default.TimersInterval;
            worker.Tick += _WorkerTick;
            // exportFileDialog
            exportFileDialog.CheckFileExists = false;
            exportFileDialog.DefaultExt = "xls";
            resources.ApplyResources(exportFileDialog, "exportFileDialog");
            // MeasureBackground
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(splitContainerControl1);
            MinimumSize = new Size(600, 540);
            Name = "MeasureBackground";
            ((ISupportInitialize)splitContainerControl1).EndInit();
            splitContainerControl1.ResumeLayout(false);
            ((ISupportInitialize)groupControl).EndInit();
            groupControl.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize)panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ((ISupportInitialize)continueMeasurement.Properties).EndInit();
            ((ISupportInitialize)picture.Properties).EndInit();
            ((ISupportInitialize)panelControl1).EndInit();
            panelControl1.ResumeLayout(false);
            ((ISupportInitialize)memo.Properties).EndInit();
            ((ISupportInitialize)navBarControl1).EndInit();
            navBarControl1.ResumeLayout(false);
            navBarGroupControlContainer1.ResumeLayout(false);
            ((ISupportInitialize)statusViewGrid).EndInit();
            ((ISupportInitialize)measureBackgroundDataRowBindingSource).EndInit();
            ((ISupportInitialize)gridView2).EndInit();
            ((ISupportInitialize)gridActionsPanel).EndInit();
            gridActionsPanel.ResumeLayout(false);
            gridActionsPanel.PerformLayout();
            ((ISupportInitialize)resultsViewGrid).EndInit();
            ((ISupportInitialize)measureBackgroundResultDataRowBindingSource).EndInit();
            ((ISupportInitialize)resGridView).EndInit();
            ResumeLayout(false);
        }

        private void _StartStopButtonClick(object sender, EventArgs e)
        {
            // A disabled timer means no run is active, so this click starts one.
            if (!worker.Enabled)
            {
                // The previous result is cleared so that a stop before the first tick offers
                // nothing to save.
                _measure = null;
                // The second argument carries the continue option to the device together with the
                // background-measure state.
                Program.DEVICE.SetState(DeviceState.DeviceStateBkgMeasure, continueMeasurement.Checked);
                worker.Enabled = true;
                timeLine.Start();
                startStopButton.Text = Properties.Resources.Stop;
                // Cancel and the continue option stay locked until the run ends, because the
                // continue flag is only passed to the device when the run starts.
                cancelButton.Enabled = continueMeasurement.Enabled = false;
                // Marks the main form as busy for as long as the run lasts. Every stop path clears
                // it again.
                Program.MAIN_FORM.IsOperationInProgress = true;
            }
            else
            {
                // The dialog is told whether there is a result to keep. No keeps the run going,
                // Yes stops it and stores the result, and any other answer stops it and discards
                // the result.
                var dialog = new StoppingMeasure(_measure != null);
                dialog.ShowDialog();
                if (dialog.DialogResult != DialogResult.No)
                {
                    Program.DEVICE.Stop();
                    worker.Enabled = false;
                    timeLine.Stop();
                    Program.MAIN_FORM.IsOperationInProgress = false;
                    startStopButton.Text = Properties.Resources.Start;
                    cancelButton.Enabled = continueMeasurement.Enabled = true;
                    if (dialog.DialogResult == DialogResult.Yes)
                    {
                        _CollectResult(_measure);
                        Program.DEVICE.StoreBackground();
                    }
                    // Idling the device clears its measurement, so the background is stored first.
                    Program.DEVICE.SetState(DeviceState.DeviceStateNone, false);
                    // This resets both status rows and the row colour, so the next run starts from
                    // "not available" and shows "---" instead of the previous values.
                    _csRow.IsMeasured = _kRow.IsMeasured = false;
                    _csRow.Status = _kRow.Status = Properties.Resources.NotAvaliable;
                    gridView2.Appearance.Row.ForeColor = Properties.Settings.Default.Color_ControlText;
                    measureBackgroundDataRowBindingSource.ResetBindings(true);
                    gridView2.Invalidate();
                }
                // Runs whichever answer was given, because a form shown with ShowDialog is not
                // disposed when it closes.
                dialog.Dispose();
            }
        }

        /// <summary>
        /// Polls the device once per timer interval. The timer is the only driver of progress, so
        /// nothing updates between ticks.
        /// </summary>
        private void _WorkerTick(object sender, EventArgs e)
        {
            // The latest measurement is read on every tick, so _measure may still be null early in
            // a run. _CollectResult and _SetProgress both allow for that.
            _measure = Program.DEVICE.Measurement;
            _SetProgress();
            // Any device process state other than Run while this timer runs is taken as the end
            // of the measurement, and the result is collected.
            if (Program.DEVICE.ProcessState != CurrentProcessState.Run)
            {
                // On this path the device is neither stopped nor told to store the background.
                // Unlike the stop dialog, it also leaves the device state and the status rows as
                // they are.
                _StopMeasure();
            }
            else if (_measure != null)
            {
                // The device's elapsed time is compared with the timeline's, which started
                // counting when the run began.
                TimeSpan elapsed = _measure.TimeElapsed;
                // If the device's elapsed time and the on-screen timeline differ by more than 5
                // minutes in either direction, the run is stopped and the background stored. For
                // example, a device time of 12:00 against a timeline time of 6:30 gives a 5.5
                // minute gap and ends the run.
                if (Math.Abs(elapsed.Subtract(timeLine.ElapsedTime).TotalMinutes) > 5)
                {
                    Program.DEVICE.Stop();
                    Program.DEVICE.StoreBackground();
                    _StopMeasure();
                }
            }
        }

        /// <summary>
        /// This ends the run in the UI only. Each caller decides whether the device is stopped and
        /// the background stored first.
        /// </summary>
        private void _StopMeasure()
        {
            // Stopping the timer first means no further tick runs while the completion message
            // below is open.
            worker.Stop();
            timeLine.Stop();
            Program.MAIN_FORM.IsOperationInProgress = false;
            startStopButton.Text = Properties.Resources.Start;
            cancelButton.Enabled = continueMeasurement.Enabled = true;
            // If no measurement was ever read, no row is added and the message still appears.
            _CollectResult(_measure);
            XtraMessageBox.Show(Properties.Resources.MeasurementCompleted, Properties.Resources.Completed);
        }

        /// <summary>
        /// A null measurement adds no row and saves nothing. Otherwise one row is added and the
        /// whole list is saved again straight away.
        /// </summary>
        private void _CollectResult(MeasurementResult measure)
        {
            if (measure == null)
            {
                return;
            }
            // Configuration and standard are the ones current at collection time. The estimated
            // time comes from the device, while the elapsed time comes from the on-screen
            // timeline.
            var result = new MeasureBackgroundResultDataRow
                             {
                                 ConfigurationName = Properties.Settings.Default.CurrentConfiguration,
                                 Standard = Program.CURRENT_STANDARD,
                                 DateTime = DateTime.Now,
                                 EstimatedTime = measure.TimeEstimated,
                                 ElapsedTime = timeLine.ElapsedTime
                             };
            // New rows go to the end of the list. The save below trims from the front, so the
            // newest rows survive, while the grid itself shows them newest first through its
            // descending DateTime sort.
            measureBackgroundResultDataRowBindingSource.Add(result);
            _SaveMeasureBackgroundResults();
        }

        /// <summary>
        /// A null value leaves that isotope's row unchanged. Any qualifier not handled here gives
        /// an empty status, which _GridView2RowStyle draws in the normal text colour.
        /// </summary>
        private void _SetBackgroundResult(MeasuredValue value, MeasurementType type)
        {
            if (value == null)
            {
                return;
            }
            // The status text is chosen from the qualifier first, so both isotope rows map
            // qualifiers the same way.
            string status;
            switch (value.Qualifier)
            {
                case ValueQual.ValueQualNormal:
                    status = Properties.Resources.Normal;
                    break;
                case ValueQual.ValueQualNotReady:
                    status = Properties.Resources.Not_Ready;
                    break;
                case ValueQual.ValueQualParamsThr2:
                    status = Properties.Resources.Threshold;
                    break;
                default:
                    status = "";
                    break;
            }
            switch (type)
            {
                case MeasurementType.CS:
                    // Setting IsMeasured makes _GridView2CustomColumnDisplayText show the numbers
                    // instead of "---".
                    _csRow.IsMeasured = true;
                    _csRow.Cps = value.Value;
                    // The probability is stored as a percentage, so 0.05 is shown as ±5%.
                    _csRow.Lapse = value.Probability * 100d;
                    // The Activity column is filled from the value's threshold.
                    _csRow.Activity = value.Threshold;
                    _csRow.Status = status;
                    break;
                // Every type other than CS goes to the K-40 row.
                default:
                    _kRow.IsMeasured = true;
                    _kRow.Cps = value.Value;
                    _kRow.Lapse = value.Probability * 100d;
                    _kRow.Activity = value.Threshold;
                    _kRow.Status = status;
                    break;
            }
            // The grid is told to re-read the rows, because the row objects were changed in place.
            measureBackgroundDataRowBindingSource.ResetBindings(true);
        }

        /// <summary>
        /// Each tick looks up each isotope separately in the measurement's value map. A missing
        /// entry passes null, so that row keeps whatever it showed last.
        /// </summary>
        private void _SetProgress()
        {
            if (_measure != null)
            {
                // The timeline's progress follows the device's current estimate of total time,
                // which can change from tick to tick.
                timeLine.SetProgress(_measure.TimeEstimated);
            }
            MeasuredValue value;
            if (_measure != null && _measure.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeCs137, out value))
            {
                _SetBackgroundResult(value, MeasurementType.CS);
            }
            else
            {
                _SetBackgroundResult(null, MeasurementType.CS);
            }
            if (_measure != null && _measure.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeK40, out value))
            {
                _SetBackgroundResult(value, MeasurementType.K);
            }
            else
            {
                _SetBackgroundResult(null, MeasurementType.K);
            }
        }

        /// <summary>
        /// Cancel idles the device and leaves this screen without keeping any result.
        /// </summary>
        private void _CancelButtonClick(object sender, EventArgs e)
        {
            // Cancel is disabled while a run is active, so this handler runs only when the timer
            // is off. It stops the device and idles it before asking the main form to leave this
            // view.
            Program.DEVICE.Stop();
            Program.DEVICE.SetState(DeviceState.DeviceStateNone, false);
            Program.MAIN_FORM.TryToReReturnToMainView();
        }

        private void _LoadMeasureBackgroundResults()
        {
            // If nothing is loaded, the current list is kept. Otherwise the loaded object replaces
            // the binding source's data, so it must be a list of result rows.
            object res = Serializer.LOAD(_MEASURE_BACKGROUND_RESULTS_FILE);
            // A null result, from a missing file or one that fails to load, leaves the grid as it
            // is.
            if (res == null)
            {
                return;
            }
            // Assigning a new data source drops any rows added since the last load.
            measureBackgroundResultDataRowBindingSource.DataSource = res;
        }

        private void _SaveMeasureBackgroundResults()
        {
            // The list is copied out so that trimming it does not remove rows from the grid.
            var res = new MeasureBackgroundResultDataRow[measureBackgroundResultDataRowBindingSource.Count];
            // The copy keeps the binding source's order, so the trim below removes the earliest
            // added rows.
            measureBackgroundResultDataRowBindingSource.List.CopyTo(res, 0);
            var list = new List<MeasureBackgroundResultDataRow>();
            list.AddRange(res);
            // Only the last 25 rows are written: the oldest leading rows are dropped, so with 30
            // rows in the list rows 0 to 4 go and 25 remain. The binding source itself keeps every
            // row until the results are reloaded.
            if (list.Count > 25)
            {
                list.RemoveRange(0, list.Count - 25);
            }
            // The file is rewritten in full each time, so only the trimmed list is ever stored.
            Serializer.SAVE(list, _MEASURE_BACKGROUND_RESULTS_FILE);
        }

        /// <summary>
        /// Row colour depends on comparing the status text with the same resource strings set in
        /// _SetBackgroundResult, so both places must use the same resources.
        /// </summary>
        private void _GridView2RowStyle(object sender, RowStyleEventArgs e)
        {
            var view = sender as GridView;
            // Negative handles are non-data rows such as group or filter rows, and they keep the
            // default style.
            if (e.RowHandle < 0 || view == null)
            {
                return;
            }
            // Only the two status rows are bound to this view, so the direct cast holds for any
            // non-negative handle.
            var row = (MeasureBackgroundDataRow)view.GetRow(e.RowHandle);
            Color color;
            if (row.Status == Properties.Resources.Normal)
            {
                color = Properties.Settings.Default.Color_Normal;
            }
            else if (row.Status == Properties.Resources.Not_Ready)
            {
                color = Properties.Settings.Default.Color_NotReady;
            }
            else if (row.Status == Properties.Resources.Threshold)
            {
                color = Properties.Settings.Default.Color_Warning2;
            }
            else
            {
                color = Properties.Settings.Default.Color_ControlText;
            }
            // Only the text colour changes. The row background keeps the view's appearance.
            e.Appearance.ForeColor = color;
        }

        /// <summary>
        /// The parameter is ignored. Each call reloads the saved results from storage.
        /// </summary>
        public void SetParam(object obj)
        {
            _LoadMeasureBackgroundResults();
        }

        private void _GridView2CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the three numeric columns are rewritten. Name and Status always show their
            // plain values.
            if (e.Column != columnCps && e.Column != columnLapse && e.Column != columnActivity)
            {
                return;
            }
            var row = gridView2.GetRow(e.RowHandle) as MeasureBackgroundDataRow;
            if (row == null)
            {
                return;
            }
            // Rows without a measurement show "---" in the numeric columns instead of zeros.
            if (!row.IsMeasured)
            {
                // Only the displayed text changes. The underlying Cps, Lapse and Activity values
                // stay as they are.
                e.DisplayText = "---";
                return;
            }
            // An error above 100% is hidden, and one below 1% is shown as "< 1%". The two checks
            // cannot both apply to one value.
            if (e.Column == columnLapse && row.Lapse > 100)
            {
                e.DisplayText = "---";
            }
            if (e.Column == columnLapse && row.Lapse < 1)
            {
                e.DisplayText = "< 1%";
            }
        }

        private void _ResGridViewCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Each row is checked for the result row type, so any other row keeps its default
            // text.
            var row = resGridView.GetRow(e.RowHandle) as MeasureBackgroundResultDataRow;
            if (row == null)
            {
                return;
            }
            // The format gives days, then hours, minutes and seconds, so 1 day 2 hours 3 minutes 4
            // seconds shows as "1.02:03:04".
            if (e.Column == gridColumnEstimatedTime)
            {
                // Durations above 1000 hours are shown as "not available" instead of as a time
                // span.
                e.DisplayText = row.EstimatedTime.TotalHours > TimeLine.MAX_MEASURE_HOURS
                                    ? Properties.Resources.NotAvaliable
                                    : row.EstimatedTime.ToString("d\\.hh\\:mm\\:ss");
            }
            else if (e.Column == gridColumnElapsedTime)
            {
                // Elapsed time follows the same limit and format as the estimated time above.
                e.DisplayText = row.ElapsedTime.TotalHours > TimeLine.MAX_MEASURE_HOURS
                                    ? Properties.Resources.NotAvaliable
                                    : row.ElapsedTime.ToString("d\\.hh\\:mm\\:ss");
            }
        }

        private void _NavBarControl1GroupExpanded(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            // The expanded flag is read back from the group, so both handlers store the state
            // after the change.
            Properties.Settings.Default.ShowMeasureDetails = navBarShowDetails.Expanded;
            Properties.Settings.Default.Save();
        }

        private void _NavBarControl1GroupCollapsed(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e)
        {
            // Identical to the expanded handler. Reading the group's flag after the change makes
            // one body correct for both events.
            Properties.Settings.Default.ShowMeasureDetails = navBarShowDetails.Expanded;
            Properties.Settings.Default.Save();
        }

        private void _ExportDataBtnClick(object sender, EventArgs e)
        {
            // The export dialog is an open-file dialog with CheckFileExists turned off, so a new
            // file name can be typed in. Cancelling it exports nothing.
            if (exportFileDialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            // The export takes the results grid as currently shown, including its sort, and writes
            // it as text cells to the chosen file.
            var printer = new DevExpress.XtraPrinting.ComponentPrinter(resultsViewGrid);
            var options = new DevExpress.XtraPrinting.XlsExportOptions
                              {
                                  TextExportMode = DevExpress.XtraPrinting.TextExportMode.Text
                              };
            try
            {
                printer.Export(DevExpress.XtraPrinting.ExportTarget.Xls, exportFileDialog.FileName, options);
            }
            catch (Exception exception)
            {
                // An export failure is only reported to the user. It is not rethrown, and any
                // partly written file is left as it is.
                XtraMessageBox.Show(exception.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void _PrintDataBtnClick(object sender, EventArgs e)
        {
            // When printing is not available, the click does nothing and shows no message.
            if (resultsViewGrid.IsPrintingAvailable)
            {
                resultsViewGrid.ShowPrintPreview();
            }
        }
    }
}
