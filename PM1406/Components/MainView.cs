/*
 * Implements the main screen. It shows a gallery of samples to start a measurement from, a
 * start/stop control for a dose rate reading that a timer polls from the device, and a grid of
 * stored measurement results. The grid has custom cell text, row colours, Xls export, print
 * preview and a report link on each row. All of its data comes from static Program members
 * (SAMPLES, RESENT_SAMPLES_LIST, DEVICE, MAIN_FORM, CURRENT_STANDARD) and from
 * MeasureActivityResultsSrtorage. The constructor must run InitializeComponent before anything
 * reads the gallery group or creates the timer.
 */
using System;
using System.Linq;
using DevExpress.Utils;
using DevExpress.XtraBars.Ribbon;
using PM1406.Forms;
using PM1406.Utils;
using System.ComponentModel;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using Pm1406DeviceLibrary;
using System.Collections.Generic;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraPrinting;
using System.Drawing.Printing;


namespace PM1406.Components
{
  /// <summary>
  /// Acts as an IView, which the main form shows through SetView; SetParam is called to refresh the
  /// results grid.
  /// </summary>
  public class MainView : XtraUserControl, IView
  {
    /// <summary>
    /// The single gallery group built in InitializeComponent; _LoadSamplesList empties and refills
    /// it on every list change.
    /// </summary>
    private readonly GalleryItemGroup _galleryItemGroup;
    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl1;
    private DevExpress.XtraEditors.GroupControl derGroup;
    private DevExpress.XtraEditors.LabelControl derHelpText;
    private DevExpress.XtraEditors.GroupControl acivityGroup;
    private DevExpress.XtraGrid.GridControl grid;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.SplitContainerControl splitContainerControl2;
    private DevExpress.XtraEditors.LabelControl labelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl1;
    private DevExpress.XtraEditors.PanelControl panelControl2;
    private DevExpress.XtraEditors.PanelControl panelControl3;
    private DevExpress.XtraEditors.SimpleButton selectSampleButton;
    private DevExpress.XtraEditors.PanelControl panelControl4;
    private DevExpress.XtraEditors.SimpleButton derStartButton;
    private DevExpress.XtraBars.Ribbon.GalleryControl galleryControl;
    private DevExpress.XtraBars.Ribbon.GalleryControlClient galleryControlClient1;
    private System.Windows.Forms.BindingSource fullMeasureActivityResultDataBindingSource;
    private DevExpress.XtraGrid.Columns.GridColumn colDateTime;
    private DevExpress.XtraGrid.Columns.GridColumn colSample;
    private DevExpress.XtraGrid.Columns.GridColumn colStandard;
    private DevExpress.XtraGrid.Columns.GridColumn colConfiguration;
    private DevExpress.XtraGrid.Columns.GridColumn colName;
    private DevExpress.XtraGrid.Columns.GridColumn colValue;
    private DevExpress.XtraGrid.Columns.GridColumn colProbability;
    private DevExpress.XtraGrid.Columns.GridColumn colThreshold;
    private DevExpress.XtraGrid.Columns.GridColumn colConclusion;
    private DevExpress.XtraGrid.Columns.GridColumn colDescription;
    private DevExpress.XtraGrid.Columns.GridColumn colElapsedTime;
    private DevExpress.XtraEditors.LabelControl exportDataBtn;
    private System.Windows.Forms.OpenFileDialog exportFileDialog;
    private DevExpress.XtraEditors.PanelControl gridActionsPanel;
    private DevExpress.XtraEditors.LabelControl printDataBtn;
    private DevExpress.XtraGrid.Columns.GridColumn reportColumn;
    private DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit repositoryItemHyperLinkEdit;
    /// <summary>
    /// Runs only while a dose rate measurement is active, so Enabled doubles as the start/stop
    /// state read by _DerStartButtonClick.
    /// </summary>
    private readonly Timer _derTimer;

    public MainView()
    {
      InitializeComponent();
      // The gallery must be built with one group before this line; Groups[0] would fail on an
      // empty collection.
      _galleryItemGroup = galleryControl.Gallery.Groups[0];
      // Both subscriptions are on static objects and are removed again in Dispose.
      Program.SAMPLES_LIST_CHANGED += _LoadSamplesList;
      Program.RESENT_SAMPLES_LIST.ListChanged += _LoadSamplesList;
      // Fills the gallery once at creation, before any list change has fired.
      _LoadSamplesList();
      // Re-parenting puts the export and print links on top of the grid instead of beside it in
      // the split panel.
      gridActionsPanel.Parent = grid;
      // Passing components makes the container own the timer, so Dispose(true) also disposes it;
      // the interval is in milliseconds and comes from the application settings.
      _derTimer = new Timer(components) { Interval = Properties.Settings.Default.TimersInterval };
      _derTimer.Tick += _DerTimerTick;
    }

    private void _LoadSamplesList()
    {
      // Rebuilt from scratch on every change of the sample list or the recent list, so items never
      // pile up as duplicates.
      _galleryItemGroup.Items.Clear();
      foreach (var sample in Program.SAMPLES)
      {
        // The metrology check is made for each sample inside the loop, so a change of mode is
        // picked up on the next rebuild.
        if(Program.DEVICE.IsMetrology)
        {
              // In metrology mode only the sample with Id -1 is offered, whatever the recent list
              // holds.
              if(sample.Id == Sample.UNKNOWN_SAMPLE_ID)
              {
                  // The Sample itself goes into Tag; the double-click handler casts it back from
                  // there.
                  var gallItem = new GalleryItem
                      {
                          Caption = sample.Title,
                          Description = sample.Description,
                          Image = sample.Picture.Image,
                          Tag = sample
                      };
                  _galleryItemGroup.Items.Add(gallItem);
              }
        }
        else
        {
              // && binds tighter than ||, so a sample with Id -1 is always listed; any other
              // sample needs both a place in the recent list and a country matching the current
              // standard's country (ISO code compared ignoring case).
              if (sample.Id == Sample.UNKNOWN_SAMPLE_ID || Program.RESENT_SAMPLES_LIST.IndexOf(sample.Id) != -1 && sample.Country.IsoCode.Equals(Program.CURRENT_STANDARD.Country.IsoCode, StringComparison.InvariantCultureIgnoreCase))
              {
                  var gallItem = new GalleryItem
                  {
                      Caption = sample.Title,
                      Description = sample.Description,
                      Image = sample.Picture.Image,
                      Tag = sample
                  };
                  _galleryItemGroup.Items.Add(gallItem);
              }
        }
      }
      // Browsing the full sample list is turned off in metrology mode, so the gallery is the only
      // way to pick a sample there.
      selectSampleButton.Enabled = !Program.DEVICE.IsMetrology;
    }

    private void _GalleryControlGalleryItemDoubleClick(object sender, GalleryItemClickEventArgs e)
    {
      // A measurement may only start after the background check passes; on failure the view stays
      // as it is.
      if(!Program.CHECK_IF_BKG_MEASURED())
      {
        return;
      }

      // The cast holds because every gallery item gets a Sample as its Tag in _LoadSamplesList.
      var sample = (Sample) e.Item.Tag;
      // The chosen sample is handed to the density selection view, which takes the measurement
      // flow from here.
      Program.MAIN_FORM.SetView(ViewType.SELECT_DENSITY, sample);
    }

    /// <summary>
    /// The argument is ignored; this view needs no parameter to refresh.
    /// </summary>
    public void SetParam(object obj)
    {

            // Rebinds to the shared result store each time the view is shown, so the grid picks up
            // results added since.
            fullMeasureActivityResultDataBindingSource.DataSource = MeasureActivityResultsSrtorage.MEASURE_ACTIVITY_RESULTS;
            // Passing true tells bound controls that the item schema may have changed as well, so
            // the grid re-reads all rows and not just the values.
            fullMeasureActivityResultDataBindingSource.ResetBindings(true);
      
    }

    private void _GridView1CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
    {
      // Only these three numeric columns are rewritten; every other column keeps its formatted
      // value.
      if(e.Column != colValue && e.Column != colProbability && e.Column != colThreshold)
      {
        return;
      }

      // Using as rather than a cast gives null for a row that holds no result object, and the text
      // is then left alone.
      var model = gridView1.GetRow(e.RowHandle) as FullMeasureActivityResultData;
      if(model == null)
      {
          return;
      }

      // NotDetected is tested first, so a row that is both not detected and overloaded shows the
      // not-detected text.
      if(e.Column == colValue)
      {
        if(model.NotDetected)
        {
          e.DisplayText = PM1406.Properties.Resources.Not_Detected;
        }
        else if(model.ValueQual == ValueQual.ValueQualOvl)
        {
          e.DisplayText = PM1406.Properties.Resources.Overload;
        }
      }

      if (e.Column == colProbability)
      {
          // A probability is meaningless when nothing was detected or the reading overloaded, so a
          // dash replaces the number.
          if (model.ValueQual == ValueQual.ValueQualOvl || model.NotDetected)
          {
              e.DisplayText = "---";
          }
      }
        
    }

    private void _SelectSampleButtonClick(object sender, EventArgs e)
    {
        Program.MAIN_FORM.SetView(ViewType.BROWSE_SAMPLE, null);
    }

    private void _DerStartButtonClick(object sender, EventArgs e)
    {
      // A stopped timer means no measurement is running, so this click starts one; otherwise it
      // falls through to the stop path.
      if (!_derTimer.Enabled)
      {
        Program.DEVICE.SetState(DeviceState.DeviceStateDoseRateMeasurement);
        // Marks the main form as busy for the whole time the timer runs; the stop path below
        // clears it.
        Program.MAIN_FORM.IsOperationInProgress = true;
        derStartButton.Text = PM1406.Properties.Resources.Stop;
        derHelpText.Text = PM1406.Properties.Resources.Dose_Rate_Measurement;
        _derTimer.Start();
        return;
      }
      // The timer is stopped before the device, so no tick reads the device after it has been told
      // to stop.
      _derTimer.Stop();
      Program.DEVICE.Stop();
      Program.DEVICE.SetState(DeviceState.DeviceStateNone);
      Program.MAIN_FORM.IsOperationInProgress = false;
      derStartButton.Text = PM1406.Properties.Resources.Start;
    }

    private void _DerTimerTick(object sender, EventArgs e)
    {
      var measurement = Program.DEVICE.Measurement;
      MeasuredValue value;
      // The label is left as it is until a measurement exists and holds a value of this type,
      // which can take several ticks after start.
      if (measurement == null || !measurement.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeCs137, out value))
      {
        return;
      }
      var qual = MeasureQualificator.QUALIFICATORS[value.Qualifier];
      // For example, a value of 0.12345 shows as "0.123" followed by two spaces and the qualifier
      // title.
      derHelpText.Text = string.Format("{0:0.000}  {1}", value.Value, qual.Title);
      derHelpText.Appearance.ForeColor = qual.Color;
    }

    protected override void Dispose(bool disposing)
    {
      // components owns the timer and the binding source, so both are disposed here.
      if (disposing && (components != null))
      {
        components.Dispose();
      }

      // Both handlers hang on static Program events; unsubscribing here keeps a disposed view from
      // being called back and from being kept alive by them.
      Program.RESENT_SAMPLES_LIST.ListChanged -= _LoadSamplesList;
      Program.SAMPLES_LIST_CHANGED -= _LoadSamplesList;
      base.Dispose(disposing);
    }

    private void _GridView1RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
    {
      // Negative handles are group or special rows with no data object behind them.
      if (e.RowHandle < 0) return;
      // Goes through grid.MainView, which InitializeComponent sets to gridView1, the same view
      // whose rows raise this event.
      var data = (FullMeasureActivityResultData) grid.MainView.GetRow(e.RowHandle);
      if (data == null) return;
      // The indexer throws if a ValueQual has no entry in QUALIFICATORS.
      var qual = MeasureQualificator.QUALIFICATORS[data.ValueQual];
      e.Appearance.ForeColor = qual.Color;
    }

    private void _ExportDataBtnClick(object sender, EventArgs e)
    {
      // The report link column is hidden so it does not appear in the export; every exit path,
      // including a cancelled dialog, has to show it again.
      reportColumn.Visible = false;
      // The dialog is an OpenFileDialog with CheckFileExists set to false, so the user can type
      // the name of a new file.
      if (exportFileDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
      {
        reportColumn.Visible = true;
        return;
      }

      // The printer renders the grid as it currently looks, which is why hiding reportColumn keeps
      // it out of the file.
      var printer = new ComponentPrinter(grid);
      // Text mode writes cells as their display text, so "Not detected", "Overload" and "---"
      // reach the spreadsheet as shown.
      try
      {
        printer.Export(ExportTarget.Xls, exportFileDialog.FileName, new XlsExportOptions { TextExportMode = TextExportMode.Text });
      }
      catch (Exception exception)
      {
        // Export errors are only shown to the user, not rethrown, so the column is restored below
        // on every path.
        XtraMessageBox.Show(exception.Message, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      reportColumn.Visible = true;
    }

    private void _PrintDataBtnClick(object sender, EventArgs e)
    {
      // Returns before the column is hidden, so there is nothing to restore.
      if (!grid.IsPrintingAvailable)
      {
        return;
      }

      reportColumn.Visible = false;
      // The column is only shown again after the preview closes, as this call blocks until then.
      grid.ShowPrintPreview();
      reportColumn.Visible = true;
    }

    /// <summary>
    /// The unboxing cast needs Id to be stored as an int; if no stored result has that Id, hit is
    /// null and goes into ReportData as it is.
    /// </summary>
    private void _RepositoryItemHyperLinkEdit1OpenLink(object sender, OpenLinkEventArgs e)
    {
      // The link cell holds the result Id; the report is built from the stored result with that
      // Id.
      FullMeasureActivityResultData hit =
        MeasureActivityResultsSrtorage.MEASURE_ACTIVITY_RESULTS.FirstOrDefault(res => res.Id == (int) e.EditValue);

      // A one-element list makes the report render exactly one result, on A4 paper.
      var report = new Report
                     {
                       DataSource = new List<ReportData> {new ReportData(hit)},
                       PaperKind = PaperKind.A4
                     };
      report.ShowPreview();
    }

    /// <summary>
    /// Builds the layout from resources and creates the one gallery group the constructor reads. It
    /// wires every event handler used above and binds the grid to a source typed as
    /// FullMeasureActivityResultData. Rows are sorted by DateTime descending, so the newest result
    /// comes first. reportColumn is bound to Id through a single-click hyperlink editor, and Value,
    /// Probability and Threshold use the "{0:n0}" format, so 1234.6 shows as "1,235" in an English
    /// culture.
    /// </summary>
    private void InitializeComponent()
    {
      components = new System.ComponentModel.Container();
      var resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
      var galleryItemGroup1 = new DevExpress.XtraBars.Ribbon.GalleryItemGroup();
      splitContainerControl1 = new DevExpress.XtraEditors.SplitContainerControl();
      splitContainerControl2 = new DevExpress.XtraEditors.SplitContainerControl();
      acivityGroup = new DevExpress.XtraEditors.GroupControl();
      panelControl1 = new DevExpress.XtraEditors.PanelControl();
      galleryControl = new DevExpress.XtraBars.Ribbon.GalleryControl();
      galleryControlClient1 = new DevExpress.XtraBars.Ribbon.GalleryControlClient();
      panelControl3 = new DevExpress.XtraEditors.PanelControl();
      selectSampleButton = new DevExpress.XtraEditors.SimpleButton();
      labelControl1 = new DevExpress.XtraEditors.LabelControl();
      derGroup = new DevExpress.XtraEditors.GroupControl();
      panelControl2 = new DevExpress.XtraEditors.PanelControl();
      panelControl4 = new DevExpress.XtraEditors.PanelControl();
      derStartButton = new DevExpress.XtraEditors.SimpleButton();
      derHelpText = new DevExpress.XtraEditors.LabelControl();
      gridActionsPanel = new DevExpress.XtraEditors.PanelControl();
      printDataBtn = new DevExpress.XtraEditors.LabelControl();
      exportDataBtn = new DevExpress.XtraEditors.LabelControl();
      grid = new DevExpress.XtraGrid.GridControl();
      fullMeasureActivityResultDataBindingSource = new System.Windows.Forms.BindingSource(components);
      gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
      colDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
      colElapsedTime = new DevExpress.XtraGrid.Columns.GridColumn();
      colName = new DevExpress.XtraGrid.Columns.GridColumn();
      colSample = new DevExpress.XtraGrid.Columns.GridColumn();
      colConclusion = new DevExpress.XtraGrid.Columns.GridColumn();
      colValue = new DevExpress.XtraGrid.Columns.GridColumn();
      colProbability = new DevExpress.XtraGrid.Columns.GridColumn();
      colThreshold = new DevExpress.XtraGrid.Columns.GridColumn();
      colStandard = new DevExpress.XtraGrid.Columns.GridColumn();
      colConfiguration = new DevExpress.XtraGrid.Columns.GridColumn();
      colDescription = new DevExpress.XtraGrid.Columns.GridColumn();
      reportColumn = new DevExpress.XtraGrid.Columns.GridColumn();
      repositoryItemHyperLinkEdit = new DevExpress.XtraEditors.Repository.RepositoryItemHyperLinkEdit();
      exportFileDialog = new System.Windows.Forms.OpenFileDialog();
      ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).BeginInit();
      splitContainerControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(splitContainerControl2)).BeginInit();
      splitContainerControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(acivityGroup)).BeginInit();
      acivityGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(panelControl1)).BeginInit();
      panelControl1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(galleryControl)).BeginInit();
      galleryControl.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(panelControl3)).BeginInit();
      panelControl3.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(derGroup)).BeginInit();
      derGroup.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(panelControl2)).BeginInit();
      panelControl2.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(panelControl4)).BeginInit();
      panelControl4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(gridActionsPanel)).BeginInit();
      gridActionsPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(grid)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(fullMeasureActivityResultDataBindingSource)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(gridView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(repositoryItemHyperLinkEdit)).BeginInit();
      SuspendLayout();
      // 
      // splitContainerControl1
      // 
      resources.ApplyResources(splitContainerControl1, "splitContainerControl1");
      splitContainerControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("splitContainerControl1.Appearance.BackColor")));
      splitContainerControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("splitContainerControl1.Appearance.GradientMode")));
      splitContainerControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("splitContainerControl1.Appearance.Image")));
      splitContainerControl1.Appearance.Options.UseBackColor = true;
      splitContainerControl1.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
      splitContainerControl1.Horizontal = false;
      splitContainerControl1.Name = "splitContainerControl1";
      resources.ApplyResources(splitContainerControl1.Panel1, "splitContainerControl1.Panel1");
      splitContainerControl1.Panel1.Controls.Add(splitContainerControl2);
      splitContainerControl1.Panel1.MinSize = 100;
      resources.ApplyResources(splitContainerControl1.Panel2, "splitContainerControl1.Panel2");
      splitContainerControl1.Panel2.Controls.Add(gridActionsPanel);
      splitContainerControl1.Panel2.Controls.Add(grid);
      splitContainerControl1.Panel2.MinSize = 50;
      splitContainerControl1.SplitterPosition = 137;
      // 
      // splitContainerControl2
      // 
      resources.ApplyResources(splitContainerControl2, "splitContainerControl2");
      splitContainerControl2.FixedPanel = DevExpress.XtraEditors.SplitFixedPanel.Panel2;
      splitContainerControl2.MinimumSize = new System.Drawing.Size(300, 0);
      splitContainerControl2.Name = "splitContainerControl2";
      resources.ApplyResources(splitContainerControl2.Panel1, "splitContainerControl2.Panel1");
      splitContainerControl2.Panel1.Controls.Add(acivityGroup);
      splitContainerControl2.Panel1.MinSize = 200;
      resources.ApplyResources(splitContainerControl2.Panel2, "splitContainerControl2.Panel2");
      splitContainerControl2.Panel2.Controls.Add(derGroup);
      splitContainerControl2.Panel2.MinSize = 250;
      splitContainerControl2.SplitterPosition = 235;
      // 
      // acivityGroup
      // 
      resources.ApplyResources(acivityGroup, "acivityGroup");
      acivityGroup.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("acivityGroup.AppearanceCaption.Font")));
      acivityGroup.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("acivityGroup.AppearanceCaption.ForeColor")));
      acivityGroup.AppearanceCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("acivityGroup.AppearanceCaption.GradientMode")));
      acivityGroup.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("acivityGroup.AppearanceCaption.Image")));
      acivityGroup.AppearanceCaption.Options.UseFont = true;
      acivityGroup.AppearanceCaption.Options.UseForeColor = true;
      acivityGroup.Controls.Add(panelControl1);
      acivityGroup.Controls.Add(labelControl1);
      acivityGroup.Name = "acivityGroup";
      // 
      // panelControl1
      // 
      resources.ApplyResources(panelControl1, "panelControl1");
      panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelControl1.Controls.Add(galleryControl);
      panelControl1.Controls.Add(panelControl3);
      panelControl1.Name = "panelControl1";
      // 
      // galleryControl
      // 
      resources.ApplyResources(galleryControl, "galleryControl");
      galleryControl.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      galleryControl.Controls.Add(galleryControlClient1);
      galleryControl.DesignGalleryGroupIndex = 0;
      galleryControl.DesignGalleryItemIndex = 0;
      galleryControl.Gallery.AllowFilter = false;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.GradientMode")));
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Image = ((System.Drawing.Image)(resources.GetObject("galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Image")));
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.Options.UseTextOptions = true;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.GradientMode")));
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Image = ((System.Drawing.Image)(resources.GetObject("galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Image")));
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.Options.UseTextOptions = true;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.GradientMode")));
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Image = ((System.Drawing.Image)(resources.GetObject("galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Image")));
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.Options.UseTextOptions = true;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      galleryControl.Gallery.Appearance.ItemCaptionAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.GradientMode")));
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Image = ((System.Drawing.Image)(resources.GetObject("galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Image")));
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.Options.UseTextOptions = true;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Hovered.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.ForeColor = ((System.Drawing.Color)(resources.GetObject("galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.ForeColor")));
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.GradientMode")));
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Image = ((System.Drawing.Image)(resources.GetObject("galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Image")));
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseForeColor = true;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.Options.UseTextOptions = true;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Normal.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.GradientMode")));
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Image = ((System.Drawing.Image)(resources.GetObject("galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Image")));
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.Options.UseTextOptions = true;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
      galleryControl.Gallery.Appearance.ItemDescriptionAppearance.Pressed.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
      galleryControl.Gallery.ContentHorzAlignment = DevExpress.Utils.HorzAlignment.Near;
      galleryItemGroup1.CaptionControlSize = new System.Drawing.Size(330, 328);
      galleryControl.Gallery.Groups.AddRange(new DevExpress.XtraBars.Ribbon.GalleryItemGroup[] { galleryItemGroup1 });
      galleryControl.Gallery.ImageSize = new System.Drawing.Size(75, 75);
      galleryControl.Gallery.ItemCheckMode = DevExpress.XtraBars.Ribbon.Gallery.ItemCheckMode.SingleCheck;
      galleryControl.Gallery.ItemImageLayout = DevExpress.Utils.Drawing.ImageLayoutMode.ZoomInside;
      galleryControl.Gallery.ItemImageLocation = DevExpress.Utils.Locations.Left;
      galleryControl.Gallery.ShowItemText = true;
      galleryControl.Gallery.ItemDoubleClick += new DevExpress.XtraBars.Ribbon.GalleryItemClickEventHandler(_GalleryControlGalleryItemDoubleClick);
      galleryControl.Name = "galleryControl";
      // 
      // galleryControlClient1
      // 
      resources.ApplyResources(galleryControlClient1, "galleryControlClient1");
      galleryControlClient1.GalleryControl = galleryControl;
      // 
      // panelControl3
      // 
      resources.ApplyResources(panelControl3, "panelControl3");
      panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelControl3.Controls.Add(selectSampleButton);
      panelControl3.Name = "panelControl3";
      // 
      // selectSampleButton
      // 
      resources.ApplyResources(selectSampleButton, "selectSampleButton");
      selectSampleButton.Name = "selectSampleButton";
      selectSampleButton.Click += new System.EventHandler(_SelectSampleButtonClick);
      // 
      // labelControl1
      // 
      resources.ApplyResources(labelControl1, "labelControl1");
      labelControl1.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.DisabledImage")));
      labelControl1.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelControl1.Appearance.ForeColor")));
      labelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("labelControl1.Appearance.GradientMode")));
      labelControl1.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.HoverImage")));
      labelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.Image")));
      labelControl1.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("labelControl1.Appearance.PressedImage")));
      labelControl1.AutoEllipsis = true;
      labelControl1.Name = "labelControl1";
      // 
      // derGroup
      // 
      resources.ApplyResources(derGroup, "derGroup");
      derGroup.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("derGroup.AppearanceCaption.Font")));
      derGroup.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("derGroup.AppearanceCaption.ForeColor")));
      derGroup.AppearanceCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("derGroup.AppearanceCaption.GradientMode")));
      derGroup.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("derGroup.AppearanceCaption.Image")));
      derGroup.AppearanceCaption.Options.UseFont = true;
      derGroup.AppearanceCaption.Options.UseForeColor = true;
      derGroup.Controls.Add(panelControl2);
      derGroup.Controls.Add(derHelpText);
      derGroup.Name = "derGroup";
      // 
      // panelControl2
      // 
      resources.ApplyResources(panelControl2, "panelControl2");
      panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelControl2.Controls.Add(panelControl4);
      panelControl2.Name = "panelControl2";
      // 
      // panelControl4
      // 
      resources.ApplyResources(panelControl4, "panelControl4");
      panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      panelControl4.Controls.Add(derStartButton);
      panelControl4.Name = "panelControl4";
      // 
      // derStartButton
      // 
      resources.ApplyResources(derStartButton, "derStartButton");
      derStartButton.Name = "derStartButton";
      derStartButton.Click += new System.EventHandler(_DerStartButtonClick);
      // 
      // derHelpText
      // 
      resources.ApplyResources(derHelpText, "derHelpText");
      derHelpText.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("derHelpText.Appearance.DisabledImage")));
      derHelpText.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("derHelpText.Appearance.ForeColor")));
      derHelpText.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("derHelpText.Appearance.GradientMode")));
      derHelpText.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("derHelpText.Appearance.HoverImage")));
      derHelpText.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("derHelpText.Appearance.Image")));
      derHelpText.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("derHelpText.Appearance.PressedImage")));
      derHelpText.AutoEllipsis = true;
      derHelpText.Name = "derHelpText";
      // 
      // gridActionsPanel
      // 
      resources.ApplyResources(gridActionsPanel, "gridActionsPanel");
      gridActionsPanel.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("gridActionsPanel.Appearance.BackColor")));
      gridActionsPanel.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridActionsPanel.Appearance.GradientMode")));
      gridActionsPanel.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("gridActionsPanel.Appearance.Image")));
      gridActionsPanel.Appearance.Options.UseBackColor = true;
      gridActionsPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      gridActionsPanel.Controls.Add(printDataBtn);
      gridActionsPanel.Controls.Add(exportDataBtn);
      gridActionsPanel.Name = "gridActionsPanel";
      // 
      // printDataBtn
      // 
      resources.ApplyResources(printDataBtn, "printDataBtn");
      printDataBtn.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("printDataBtn.Appearance.DisabledImage")));
      printDataBtn.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("printDataBtn.Appearance.Font")));
      printDataBtn.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("printDataBtn.Appearance.ForeColor")));
      printDataBtn.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("printDataBtn.Appearance.GradientMode")));
      printDataBtn.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("printDataBtn.Appearance.HoverImage")));
      printDataBtn.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("printDataBtn.Appearance.Image")));
      printDataBtn.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("printDataBtn.Appearance.PressedImage")));
      printDataBtn.Cursor = System.Windows.Forms.Cursors.Hand;
      printDataBtn.Name = "printDataBtn";
      printDataBtn.Click += new System.EventHandler(_PrintDataBtnClick);
      // 
      // exportDataBtn
      // 
      resources.ApplyResources(exportDataBtn, "exportDataBtn");
      exportDataBtn.Appearance.DisabledImage = ((System.Drawing.Image)(resources.GetObject("exportDataBtn.Appearance.DisabledImage")));
      exportDataBtn.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("exportDataBtn.Appearance.Font")));
      exportDataBtn.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("exportDataBtn.Appearance.ForeColor")));
      exportDataBtn.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("exportDataBtn.Appearance.GradientMode")));
      exportDataBtn.Appearance.HoverImage = ((System.Drawing.Image)(resources.GetObject("exportDataBtn.Appearance.HoverImage")));
      exportDataBtn.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("exportDataBtn.Appearance.Image")));
      exportDataBtn.Appearance.PressedImage = ((System.Drawing.Image)(resources.GetObject("exportDataBtn.Appearance.PressedImage")));
      exportDataBtn.Cursor = System.Windows.Forms.Cursors.Hand;
      exportDataBtn.Name = "exportDataBtn";
      exportDataBtn.Click += new System.EventHandler(_ExportDataBtnClick);
      // 
      // grid
      // 
      resources.ApplyResources(grid, "grid");
      grid.DataSource = fullMeasureActivityResultDataBindingSource;
      grid.EmbeddedNavigator.AccessibleDescription = resources.GetString("grid.EmbeddedNavigator.AccessibleDescription");
      grid.EmbeddedNavigator.AccessibleName = resources.GetString("grid.EmbeddedNavigator.AccessibleName");
      grid.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("grid.EmbeddedNavigator.AllowHtmlTextInToolTip")));
      grid.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("grid.EmbeddedNavigator.Anchor")));
      grid.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("grid.EmbeddedNavigator.BackgroundImage")));
      grid.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("grid.EmbeddedNavigator.BackgroundImageLayout")));
      grid.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("grid.EmbeddedNavigator.ImeMode")));
      grid.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("grid.EmbeddedNavigator.TextLocation")));
      grid.EmbeddedNavigator.ToolTip = resources.GetString("grid.EmbeddedNavigator.ToolTip");
      grid.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("grid.EmbeddedNavigator.ToolTipIconType")));
      grid.EmbeddedNavigator.ToolTipTitle = resources.GetString("grid.EmbeddedNavigator.ToolTipTitle");
      grid.MainView = gridView1;
      grid.Name = "grid";
      grid.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] { repositoryItemHyperLinkEdit });
      grid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { gridView1 });
      // 
      // fullMeasureActivityResultDataBindingSource
      // 
      fullMeasureActivityResultDataBindingSource.DataSource = typeof(FullMeasureActivityResultData);
      // 
      // gridView1
      // 
      gridView1.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.FocusedRow.BackColor")));
      gridView1.Appearance.FocusedRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.FocusedRow.GradientMode")));
      gridView1.Appearance.FocusedRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.FocusedRow.Image")));
      gridView1.Appearance.FocusedRow.Options.UseBackColor = true;
      gridView1.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gridView1.Appearance.OddRow.BackColor")));
      gridView1.Appearance.OddRow.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView1.Appearance.OddRow.GradientMode")));
      gridView1.Appearance.OddRow.Image = ((System.Drawing.Image)(resources.GetObject("gridView1.Appearance.OddRow.Image")));
      gridView1.Appearance.OddRow.Options.UseBackColor = true;
      gridView1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
      resources.ApplyResources(gridView1, "gridView1");
      gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
        colDateTime,
        colElapsedTime,
        colName,
        colSample,
        colConclusion,
        colValue,
        colProbability,
        colThreshold,
        colStandard,
        colConfiguration,
        colDescription,
        reportColumn});
      gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
      gridView1.GridControl = grid;
      gridView1.Name = "gridView1";
      gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
      gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
      gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
      gridView1.OptionsView.ShowGroupPanel = false;
      gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
      gridView1.OptionsView.ShowIndicator = false;
      gridView1.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
      gridView1.OptionsView.ShowViewCaption = true;
      gridView1.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
        new DevExpress.XtraGrid.Columns.GridColumnSortInfo(colDateTime, DevExpress.Data.ColumnSortOrder.Descending)});
      gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(_GridView1RowStyle);
      gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(_GridView1CustomColumnDisplayText);
      // 
      // colDateTime
      // 
      colDateTime.AppearanceCell.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("colDateTime.AppearanceCell.GradientMode")));
      colDateTime.AppearanceCell.Image = PM1406.Properties.Resources.printer;
      colDateTime.AppearanceCell.Options.UseImage = true;
      resources.ApplyResources(colDateTime, "colDateTime");
      colDateTime.DisplayFormat.FormatString = "g";
      colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
      colDateTime.FieldName = "DateTime";
      colDateTime.Name = "colDateTime";
      colDateTime.OptionsColumn.AllowEdit = false;
      colDateTime.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      colDateTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      // 
      // colElapsedTime
      // 
      resources.ApplyResources(colElapsedTime, "colElapsedTime");
      colElapsedTime.FieldName = "TimeElapsedString";
      colElapsedTime.Name = "colElapsedTime";
      colElapsedTime.OptionsColumn.AllowEdit = false;
      colElapsedTime.SortMode = DevExpress.XtraGrid.ColumnSortMode.Value;
      colElapsedTime.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
        new DevExpress.XtraGrid.GridColumnSummaryItem()});
      // 
      // colName
      // 
      resources.ApplyResources(colName, "colName");
      colName.FieldName = "Name";
      colName.Name = "colName";
      colName.OptionsColumn.AllowEdit = false;
      colName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // colSample
      // 
      resources.ApplyResources(colSample, "colSample");
      colSample.FieldName = "Sample";
      colSample.Name = "colSample";
      colSample.OptionsColumn.AllowEdit = false;
      colSample.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // colConclusion
      // 
      resources.ApplyResources(colConclusion, "colConclusion");
      colConclusion.FieldName = "Conclusion";
      colConclusion.Name = "colConclusion";
      colConclusion.OptionsColumn.AllowEdit = false;
      colConclusion.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // colValue
      // 
      resources.ApplyResources(colValue, "colValue");
      colValue.DisplayFormat.FormatString = "{0:n0}";
      colValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colValue.FieldName = "Value";
      colValue.Name = "colValue";
      colValue.OptionsColumn.AllowEdit = false;
      colValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // colProbability
      // 
      resources.ApplyResources(colProbability, "colProbability");
      colProbability.DisplayFormat.FormatString = "{0:n0}";
      colProbability.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colProbability.FieldName = "Probability";
      colProbability.Name = "colProbability";
      colProbability.OptionsColumn.AllowEdit = false;
      colProbability.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // colThreshold
      // 
      resources.ApplyResources(colThreshold, "colThreshold");
      colThreshold.DisplayFormat.FormatString = "{0:n0}";
      colThreshold.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
      colThreshold.FieldName = "Threshold";
      colThreshold.Name = "colThreshold";
      colThreshold.OptionsColumn.AllowEdit = false;
      colThreshold.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // colStandard
      // 
      resources.ApplyResources(colStandard, "colStandard");
      colStandard.FieldName = "Standard";
      colStandard.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
      colStandard.Name = "colStandard";
      colStandard.OptionsColumn.AllowEdit = false;
      colStandard.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      colStandard.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
      // 
      // colConfiguration
      // 
      resources.ApplyResources(colConfiguration, "colConfiguration");
      colConfiguration.FieldName = "Configuration";
      colConfiguration.Name = "colConfiguration";
      colConfiguration.OptionsColumn.AllowEdit = false;
      colConfiguration.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
      // 
      // colDescription
      // 
      resources.ApplyResources(colDescription, "colDescription");
      colDescription.FieldName = "Description";
      colDescription.Name = "colDescription";
      colDescription.OptionsColumn.AllowEdit = false;
      colDescription.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      // 
      // reportColumn
      // 
      resources.ApplyResources(reportColumn, "reportColumn");
      reportColumn.ColumnEdit = repositoryItemHyperLinkEdit;
      reportColumn.FieldName = "Id";
      reportColumn.Name = "reportColumn";
      reportColumn.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
      reportColumn.OptionsColumn.ReadOnly = true;
      reportColumn.OptionsColumn.ShowCaption = false;
      reportColumn.OptionsFilter.AllowAutoFilter = false;
      reportColumn.OptionsFilter.AllowFilter = false;
      // 
      // repositoryItemHyperLinkEdit
      // 
      resources.ApplyResources(repositoryItemHyperLinkEdit, "repositoryItemHyperLinkEdit");
      repositoryItemHyperLinkEdit.Mask.AutoComplete = ((DevExpress.XtraEditors.Mask.AutoCompleteType)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.AutoComplete")));
      repositoryItemHyperLinkEdit.Mask.BeepOnError = ((bool)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.BeepOnError")));
      repositoryItemHyperLinkEdit.Mask.EditMask = resources.GetString("repositoryItemHyperLinkEdit.Mask.EditMask");
      repositoryItemHyperLinkEdit.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.IgnoreMaskBlank")));
      repositoryItemHyperLinkEdit.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.MaskType")));
      repositoryItemHyperLinkEdit.Mask.PlaceHolder = ((char)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.PlaceHolder")));
      repositoryItemHyperLinkEdit.Mask.SaveLiteral = ((bool)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.SaveLiteral")));
      repositoryItemHyperLinkEdit.Mask.ShowPlaceHolders = ((bool)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.ShowPlaceHolders")));
      repositoryItemHyperLinkEdit.Mask.UseMaskAsDisplayFormat = ((bool)(resources.GetObject("repositoryItemHyperLinkEdit.Mask.UseMaskAsDisplayFormat")));
      repositoryItemHyperLinkEdit.Name = "repositoryItemHyperLinkEdit";
      repositoryItemHyperLinkEdit.SingleClick = true;
      repositoryItemHyperLinkEdit.OpenLink += new DevExpress.XtraEditors.Controls.OpenLinkEventHandler(_RepositoryItemHyperLinkEdit1OpenLink);
      // 
      // exportFileDialog
      // 
      exportFileDialog.CheckFileExists = false;
      exportFileDialog.DefaultExt = "xls";
      resources.ApplyResources(exportFileDialog, "exportFileDialog");
      // 
      // MainView
      // 
      resources.ApplyResources(this, "$this");
      AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      Controls.Add(splitContainerControl1);
      Name = "MainView";
      ((System.ComponentModel.ISupportInitialize)(splitContainerControl1)).EndInit();
      splitContainerControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(splitContainerControl2)).EndInit();
      splitContainerControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(acivityGroup)).EndInit();
      acivityGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(panelControl1)).EndInit();
      panelControl1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(galleryControl)).EndInit();
      galleryControl.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(panelControl3)).EndInit();
      panelControl3.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(derGroup)).EndInit();
      derGroup.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(panelControl2)).EndInit();
      panelControl2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(panelControl4)).EndInit();
      panelControl4.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(gridActionsPanel)).EndInit();
      gridActionsPanel.ResumeLayout(false);
      gridActionsPanel.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(grid)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(fullMeasureActivityResultDataBindingSource)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(gridView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(repositoryItemHyperLinkEdit)).EndInit();
      ResumeLayout(false);
    }
  }
}
