namespace PM1406.Components {
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	
	partial class BackgroundCheck {
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Timer worker;

		protected override void Dispose(bool disposing) {
			if (disposing && components != null) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PM1406.Components.BackgroundCheck));
			this.groupControl = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.picture = new DevExpress.XtraEditors.PictureEdit();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.startStopButton = new DevExpress.XtraEditors.SimpleButton();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
			this.navBarShowDetails = new DevExpress.XtraNavBar.NavBarGroup();
			this.navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
			this.statusViewGrid = new DevExpress.XtraGrid.GridControl();
			this.measureBackgroundDataRowBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.columnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.columnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
			this.memo = new DevExpress.XtraEditors.MemoEdit();
			this.timeLine = new PM1406.Components.TimeLine();
			this.worker = new System.Windows.Forms.Timer(this.components);
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
			this.groupControl.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).BeginInit();
			this.navBarControl1.SuspendLayout();
			this.navBarGroupControlContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusViewGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.measureBackgroundDataRowBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// groupControl
			// 
			resources.ApplyResources(this.groupControl, "groupControl");
			this.groupControl.AppearanceCaption.Font = ((System.Drawing.Font)(resources.GetObject("groupControl.AppearanceCaption.Font")));
			this.groupControl.AppearanceCaption.ForeColor = ((System.Drawing.Color)(resources.GetObject("groupControl.AppearanceCaption.ForeColor")));
			this.groupControl.AppearanceCaption.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupControl.AppearanceCaption.GradientMode")));
			this.groupControl.AppearanceCaption.Image = ((System.Drawing.Image)(resources.GetObject("groupControl.AppearanceCaption.Image")));
			this.groupControl.AppearanceCaption.Options.UseFont = true;
			this.groupControl.AppearanceCaption.Options.UseForeColor = true;
			this.groupControl.Controls.Add(this.tableLayoutPanel1);
			this.groupControl.Name = "groupControl";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
			this.tableLayoutPanel1.Controls.Add(this.picture, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.cancelButton, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.startStopButton, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.panelControl1, 1, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// picture
			// 
			resources.ApplyResources(this.picture, "picture");
			this.picture.EditValue = global::PM1406.Properties.Resources.beaker;
			this.picture.Name = "picture";
			this.picture.Properties.AccessibleDescription = resources.GetString("picture.Properties.AccessibleDescription");
			this.picture.Properties.AccessibleName = resources.GetString("picture.Properties.AccessibleName");
			this.picture.Properties.ReadOnly = true;
			this.picture.Properties.ShowMenu = false;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this._CancelButtonClick);
			// 
			// startStopButton
			// 
			resources.ApplyResources(this.startStopButton, "startStopButton");
			this.startStopButton.Name = "startStopButton";
			this.startStopButton.Click += new System.EventHandler(this._StartStopButtonClick);
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("panelControl1.Appearance.BackColor")));
			this.panelControl1.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("panelControl1.Appearance.GradientMode")));
			this.panelControl1.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("panelControl1.Appearance.Image")));
			this.panelControl1.Appearance.Options.UseBackColor = true;
			this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.panelControl1.Controls.Add(this.navBarControl1);
			this.panelControl1.Controls.Add(this.memo);
			this.panelControl1.Controls.Add(this.timeLine);
			this.panelControl1.Name = "panelControl1";
			// 
			// navBarControl1
			// 
			resources.ApplyResources(this.navBarControl1, "navBarControl1");
			this.navBarControl1.ActiveGroup = this.navBarShowDetails;
			this.navBarControl1.Controls.Add(this.navBarGroupControlContainer1);
			this.navBarControl1.Groups.AddRange(new DevExpress.XtraNavBar.NavBarGroup[] {
            this.navBarShowDetails});
			this.navBarControl1.Name = "navBarControl1";
			this.navBarControl1.OptionsNavPane.ExpandedWidth = ((int)(resources.GetObject("resource.ExpandedWidth")));
			this.navBarControl1.StoreDefaultPaintStyleName = true;
			this.navBarControl1.GroupExpanded += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this._NavBarControl1GroupExpanded);
			this.navBarControl1.GroupCollapsed += new DevExpress.XtraNavBar.NavBarGroupEventHandler(this._NavBarControl1GroupCollapsed);
			// 
			// navBarShowDetails
			// 
			resources.ApplyResources(this.navBarShowDetails, "navBarShowDetails");
			this.navBarShowDetails.ControlContainer = this.navBarGroupControlContainer1;
			this.navBarShowDetails.Expanded = global::PM1406.Properties.Settings.Default.ShowMeasureDetails;
			this.navBarShowDetails.GroupClientHeight = 97;
			this.navBarShowDetails.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.LargeIconsText;
			this.navBarShowDetails.Name = "navBarShowDetails";
			this.navBarShowDetails.NavigationPaneVisible = false;
			// 
			// navBarGroupControlContainer1
			// 
			resources.ApplyResources(this.navBarGroupControlContainer1, "navBarGroupControlContainer1");
			this.navBarGroupControlContainer1.Controls.Add(this.statusViewGrid);
			this.navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
			// 
			// statusViewGrid
			// 
			resources.ApplyResources(this.statusViewGrid, "statusViewGrid");
			this.statusViewGrid.DataSource = this.measureBackgroundDataRowBindingSource;
			this.statusViewGrid.EmbeddedNavigator.AccessibleDescription = resources.GetString("statusViewGrid.EmbeddedNavigator.AccessibleDescription");
			this.statusViewGrid.EmbeddedNavigator.AccessibleName = resources.GetString("statusViewGrid.EmbeddedNavigator.AccessibleName");
			this.statusViewGrid.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("statusViewGrid.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.statusViewGrid.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("statusViewGrid.EmbeddedNavigator.Anchor")));
			this.statusViewGrid.EmbeddedNavigator.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("statusViewGrid.EmbeddedNavigator.BackgroundImage")));
			this.statusViewGrid.EmbeddedNavigator.BackgroundImageLayout = ((System.Windows.Forms.ImageLayout)(resources.GetObject("statusViewGrid.EmbeddedNavigator.BackgroundImageLayout")));
			this.statusViewGrid.EmbeddedNavigator.ImeMode = ((System.Windows.Forms.ImeMode)(resources.GetObject("statusViewGrid.EmbeddedNavigator.ImeMode")));
			this.statusViewGrid.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("statusViewGrid.EmbeddedNavigator.TextLocation")));
			this.statusViewGrid.EmbeddedNavigator.ToolTip = resources.GetString("statusViewGrid.EmbeddedNavigator.ToolTip");
			this.statusViewGrid.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("statusViewGrid.EmbeddedNavigator.ToolTipIconType")));
			this.statusViewGrid.EmbeddedNavigator.ToolTipTitle = resources.GetString("statusViewGrid.EmbeddedNavigator.ToolTipTitle");
			this.statusViewGrid.MainView = this.gridView2;
			this.statusViewGrid.Name = "statusViewGrid";
			this.statusViewGrid.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView2});
			// 
			// measureBackgroundDataRowBindingSource
			// 
			this.measureBackgroundDataRowBindingSource.DataSource = typeof(MeasureBackgroundDataRow);
			// 
			// gridView2
			// 
			this.gridView2.Appearance.Row.Font = ((System.Drawing.Font)(resources.GetObject("gridView2.Appearance.Row.Font")));
			this.gridView2.Appearance.Row.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("gridView2.Appearance.Row.GradientMode")));
			this.gridView2.Appearance.Row.Image = ((System.Drawing.Image)(resources.GetObject("gridView2.Appearance.Row.Image")));
			this.gridView2.Appearance.Row.Options.UseFont = true;
			this.gridView2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			resources.ApplyResources(this.gridView2, "gridView2");
			this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnName,
            this.columnStatus});
			this.gridView2.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this.gridView2.GridControl = this.statusViewGrid;
			this.gridView2.Name = "gridView2";
			this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView2.OptionsBehavior.Editable = false;
			this.gridView2.OptionsBehavior.ReadOnly = true;
			this.gridView2.OptionsCustomization.AllowFilter = false;
			this.gridView2.OptionsCustomization.AllowSort = false;
			this.gridView2.OptionsFilter.AllowFilterEditor = false;
			this.gridView2.OptionsFilter.AllowFilterIncrementalSearch = false;
			this.gridView2.OptionsFilter.AllowMRUFilterList = false;
			this.gridView2.OptionsFind.AllowFindPanel = false;
			this.gridView2.OptionsMenu.EnableColumnMenu = false;
			this.gridView2.OptionsMenu.EnableFooterMenu = false;
			this.gridView2.OptionsMenu.EnableGroupPanelMenu = false;
			this.gridView2.OptionsMenu.ShowAutoFilterRowItem = false;
			this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView2.OptionsSelection.EnableAppearanceFocusedRow = false;
			this.gridView2.OptionsSelection.EnableAppearanceHideSelection = false;
			this.gridView2.OptionsView.ShowDetailButtons = false;
			this.gridView2.OptionsView.ShowGroupPanel = false;
			this.gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			this.gridView2.OptionsView.ShowIndicator = false;
			this.gridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this.gridView2.RowHeight = 35;
			this.gridView2.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this._GridView2RowStyle);
			// 
			// columnName
			// 
			resources.ApplyResources(this.columnName, "columnName");
			this.columnName.FieldName = "Name";
			this.columnName.Name = "columnName";
			// 
			// columnStatus
			// 
			resources.ApplyResources(this.columnStatus, "columnStatus");
			this.columnStatus.FieldName = "Status";
			this.columnStatus.Name = "columnStatus";
			// 
			// memo
			// 
			resources.ApplyResources(this.memo, "memo");
			this.memo.Name = "memo";
			this.memo.Properties.AccessibleDescription = resources.GetString("memo.Properties.AccessibleDescription");
			this.memo.Properties.AccessibleName = resources.GetString("memo.Properties.AccessibleName");
			this.memo.Properties.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("memo.Properties.Appearance.ForeColor")));
			this.memo.Properties.Appearance.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("memo.Properties.Appearance.GradientMode")));
			this.memo.Properties.Appearance.Image = ((System.Drawing.Image)(resources.GetObject("memo.Properties.Appearance.Image")));
			this.memo.Properties.Appearance.Options.UseForeColor = true;
			this.memo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.memo.Properties.NullValuePrompt = resources.GetString("memo.Properties.NullValuePrompt");
			this.memo.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("memo.Properties.NullValuePromptShowForEmptyValue")));
			this.memo.Properties.ReadOnly = true;
			// 
			// timeLine
			// 
			resources.ApplyResources(this.timeLine, "timeLine");
			this.timeLine.Name = "timeLine";
			// 
			// worker
			// 
			this.worker.Interval = global::PM1406.Properties.Settings.Default.TimersInterval;
			this.worker.Tick += new System.EventHandler(this._WorkerTick);
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupControl);
			this.MinimumSize = new System.Drawing.Size(600, 450);
			this.Name = "BackgroundCheck";
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
			this.groupControl.ResumeLayout(false);
			this.tableLayoutPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.navBarControl1)).EndInit();
			this.navBarControl1.ResumeLayout(false);
			this.navBarGroupControlContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusViewGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.measureBackgroundDataRowBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.memo.Properties)).EndInit();
			this.ResumeLayout(false);
		}

		private DevExpress.XtraEditors.GroupControl groupControl;
		private TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.PictureEdit picture;
		private DevExpress.XtraEditors.SimpleButton cancelButton;

		private DevExpress.XtraEditors.SimpleButton startStopButton;

		private DevExpress.XtraEditors.PanelControl panelControl1;
		private TimeLine timeLine;
		private DevExpress.XtraGrid.GridControl statusViewGrid;
		private BindingSource measureBackgroundDataRowBindingSource;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Columns.GridColumn columnName;
		private DevExpress.XtraGrid.Columns.GridColumn columnStatus;
		private DevExpress.XtraEditors.MemoEdit memo;
		private DevExpress.XtraNavBar.NavBarControl navBarControl1;
		private DevExpress.XtraNavBar.NavBarGroup navBarShowDetails;
		private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
	}
}
