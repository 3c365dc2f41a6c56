namespace PM1406.Components
{
	partial class Standards
	{
		#region Code généré par le Concepteur de composants

		/// <summary> 
		/// Supprimer toutes les ressources utilisées.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Méthode ultilisée pour la création du composant - Ne pas modifié son contenu.
		/// Utiliser l'éditeur de code ou de composants pour modification
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Components.Standards));
			this.standardBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.activityGroups = new DevExpress.XtraGrid.GridControl();
			this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colTitle1 = new DevExpress.XtraGrid.Columns.GridColumn();
			this.description = new DevExpress.XtraEditors.MemoEdit();
			this.countryLabel = new DevExpress.XtraEditors.LabelControl();
			this.titleLabel = new DevExpress.XtraEditors.LabelControl();
			this.standardsList = new DevExpress.XtraEditors.ListBoxControl();
			this.doseRateLevels = new DevExpress.XtraGrid.GridControl();
			this.gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colTitle = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colValue = new DevExpress.XtraGrid.Columns.GridColumn();
			this.groupControl = new DevExpress.XtraEditors.GroupControl();
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.csLabel = new DevExpress.XtraEditors.LabelControl();
			this.kValue = new DevExpress.XtraEditors.LabelControl();
			this.kLabel = new DevExpress.XtraEditors.LabelControl();
			this.csValue = new DevExpress.XtraEditors.LabelControl();
			this.doseRateLevelsLabel = new DevExpress.XtraEditors.LabelControl();
			this.activityGroupsLabel = new DevExpress.XtraEditors.LabelControl();
			this.picture = new DevExpress.XtraEditors.PictureEdit();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			((System.ComponentModel.ISupportInitialize)(this.standardBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.activityGroups)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.description.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.standardsList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.doseRateLevels)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
			this.groupControl.SuspendLayout();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).BeginInit();
			this.SuspendLayout();
			// 
			// standardBindingSource
			// 
			this.standardBindingSource.DataSource = typeof(global::Pm1406DeviceLibrary.Standard);
			// 
			// activityGroups
			// 
			resources.ApplyResources(this.activityGroups, "activityGroups");
			this.activityGroups.DataSource = this.standardBindingSource;
			// 
			// 
			// 
			this.activityGroups.EmbeddedNavigator.AccessibleDescription = resources.GetString("activityGroups.EmbeddedNavigator.AccessibleDescription");
			this.activityGroups.EmbeddedNavigator.AccessibleName = resources.GetString("activityGroups.EmbeddedNavigator.AccessibleName");
			this.activityGroups.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("activityGroups.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.activityGroups.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("activityGroups.EmbeddedNavigator.Anchor")));
			this.activityGroups.EmbeddedNavigator.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("activityGroups.EmbeddedNavigator.BackgroundImage")));
			this.activityGroups.EmbeddedNavigator.BackgroundImageLayout = ((global::System.Windows.Forms.ImageLayout)(resources.GetObject("activityGroups.EmbeddedNavigator.BackgroundImageLayout")));
			this.activityGroups.EmbeddedNavigator.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("activityGroups.EmbeddedNavigator.ImeMode")));
			this.activityGroups.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("activityGroups.EmbeddedNavigator.TextLocation")));
			this.activityGroups.EmbeddedNavigator.ToolTip = resources.GetString("activityGroups.EmbeddedNavigator.ToolTip");
			this.activityGroups.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("activityGroups.EmbeddedNavigator.ToolTipIconType")));
			this.activityGroups.EmbeddedNavigator.ToolTipTitle = resources.GetString("activityGroups.EmbeddedNavigator.ToolTipTitle");
			this.activityGroups.MainView = this.gridView1;
			this.activityGroups.Name = "activityGroups";
			this.activityGroups.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView1});
			// 
			// gridView1
			// 
			resources.ApplyResources(this.gridView1, "gridView1");
			this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colTitle1});
			this.gridView1.GridControl = this.activityGroups;
			this.gridView1.Name = "gridView1";
			this.gridView1.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsBehavior.Editable = false;
			this.gridView1.OptionsBehavior.ReadOnly = true;
			this.gridView1.OptionsCustomization.AllowFilter = false;
			this.gridView1.OptionsCustomization.AllowGroup = false;
			this.gridView1.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridView1.OptionsFilter.AllowFilterEditor = false;
			this.gridView1.OptionsFilter.AllowFilterIncrementalSearch = false;
			this.gridView1.OptionsFind.AllowFindPanel = false;
			this.gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView1.OptionsView.ShowGroupPanel = false;
			this.gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			this.gridView1.OptionsView.ShowIndicator = false;
			this.gridView1.CustomColumnDisplayText += new DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventHandler(this._GridView1CustomColumnDisplayText);
			// 
			// colTitle1
			// 
			resources.ApplyResources(this.colTitle1, "colTitle1");
			this.colTitle1.FieldName = "Title";
			this.colTitle1.Name = "colTitle1";
			// 
			// description
			// 
			resources.ApplyResources(this.description, "description");
			this.description.DataBindings.Add(new System.Windows.Forms.Binding("EditValue", this.standardBindingSource, "Description", true));
			this.description.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.standardBindingSource, "Description", true));
			this.description.Name = "description";
			this.description.Properties.AccessibleDescription = resources.GetString("description.Properties.AccessibleDescription");
			this.description.Properties.AccessibleName = resources.GetString("description.Properties.AccessibleName");
			this.description.Properties.AppearanceReadOnly.BackColor = ((System.Drawing.Color)(resources.GetObject("description.Properties.AppearanceReadOnly.BackColor")));
			this.description.Properties.AppearanceReadOnly.GradientMode = ((System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("description.Properties.AppearanceReadOnly.GradientMode")));
			this.description.Properties.AppearanceReadOnly.Image = ((System.Drawing.Image)(resources.GetObject("description.Properties.AppearanceReadOnly.Image")));
			this.description.Properties.AppearanceReadOnly.Options.UseBackColor = true;
			this.description.Properties.NullValuePrompt = resources.GetString("description.Properties.NullValuePrompt");
			this.description.Properties.NullValuePromptShowForEmptyValue = ((bool)(resources.GetObject("description.Properties.NullValuePromptShowForEmptyValue")));
			this.description.Properties.ReadOnly = true;
			// 
			// countryLabel
			// 
			resources.ApplyResources(this.countryLabel, "countryLabel");
			this.countryLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.standardBindingSource, "Country", true));
			this.countryLabel.Name = "countryLabel";
			// 
			// titleLabel
			// 
			resources.ApplyResources(this.titleLabel, "titleLabel");
			this.titleLabel.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("titleLabel.Appearance.DisabledImage")));
			this.titleLabel.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("titleLabel.Appearance.Font")));
			this.titleLabel.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("titleLabel.Appearance.GradientMode")));
			this.titleLabel.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("titleLabel.Appearance.HoverImage")));
			this.titleLabel.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("titleLabel.Appearance.Image")));
			this.titleLabel.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("titleLabel.Appearance.PressedImage")));
			this.titleLabel.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.standardBindingSource, "Title", true));
			this.titleLabel.Name = "titleLabel";
			// 
			// standardsList
			// 
			resources.ApplyResources(this.standardsList, "standardsList");
			this.standardsList.DataSource = this.standardBindingSource;
			this.standardsList.DisplayMember = "Title";
			this.standardsList.Name = "standardsList";
			this.standardsList.ValueMember = "Id";
			this.standardsList.SelectedValueChanged += new System.EventHandler(this._StandardsListSelectedValueChanged);
			// 
			// doseRateLevels
			// 
			resources.ApplyResources(this.doseRateLevels, "doseRateLevels");
			this.doseRateLevels.DataSource = this.standardBindingSource;
			// 
			// 
			// 
			this.doseRateLevels.EmbeddedNavigator.AccessibleDescription = resources.GetString("doseRateLevels.EmbeddedNavigator.AccessibleDescription");
			this.doseRateLevels.EmbeddedNavigator.AccessibleName = resources.GetString("doseRateLevels.EmbeddedNavigator.AccessibleName");
			this.doseRateLevels.EmbeddedNavigator.AllowHtmlTextInToolTip = ((DevExpress.Utils.DefaultBoolean)(resources.GetObject("doseRateLevels.EmbeddedNavigator.AllowHtmlTextInToolTip")));
			this.doseRateLevels.EmbeddedNavigator.Anchor = ((System.Windows.Forms.AnchorStyles)(resources.GetObject("doseRateLevels.EmbeddedNavigator.Anchor")));
			this.doseRateLevels.EmbeddedNavigator.BackgroundImage = ((global::System.Drawing.Image)(resources.GetObject("doseRateLevels.EmbeddedNavigator.BackgroundImage")));
			this.doseRateLevels.EmbeddedNavigator.BackgroundImageLayout = ((global::System.Windows.Forms.ImageLayout)(resources.GetObject("doseRateLevels.EmbeddedNavigator.BackgroundImageLayout")));
			this.doseRateLevels.EmbeddedNavigator.ImeMode = ((global::System.Windows.Forms.ImeMode)(resources.GetObject("doseRateLevels.EmbeddedNavigator.ImeMode")));
			this.doseRateLevels.EmbeddedNavigator.TextLocation = ((DevExpress.XtraEditors.NavigatorButtonsTextLocation)(resources.GetObject("doseRateLevels.EmbeddedNavigator.TextLocation")));
			this.doseRateLevels.EmbeddedNavigator.ToolTip = resources.GetString("doseRateLevels.EmbeddedNavigator.ToolTip");
			this.doseRateLevels.EmbeddedNavigator.ToolTipIconType = ((DevExpress.Utils.ToolTipIconType)(resources.GetObject("doseRateLevels.EmbeddedNavigator.ToolTipIconType")));
			this.doseRateLevels.EmbeddedNavigator.ToolTipTitle = resources.GetString("doseRateLevels.EmbeddedNavigator.ToolTipTitle");
			this.doseRateLevels.MainView = this.gridView2;
			this.doseRateLevels.Name = "doseRateLevels";
			this.doseRateLevels.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
			this.gridView2});
			// 
			// gridView2
			// 
			resources.ApplyResources(this.gridView2, "gridView2");
			this.gridView2.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
			this.colTitle,
			this.colValue});
			this.gridView2.GridControl = this.doseRateLevels;
			this.gridView2.Name = "gridView2";
			this.gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.True;
			this.gridView2.OptionsBehavior.Editable = false;
			this.gridView2.OptionsBehavior.ReadOnly = true;
			this.gridView2.OptionsCustomization.AllowFilter = false;
			this.gridView2.OptionsCustomization.AllowGroup = false;
			this.gridView2.OptionsFilter.AllowColumnMRUFilterList = false;
			this.gridView2.OptionsFilter.AllowFilterEditor = false;
			this.gridView2.OptionsFilter.AllowFilterIncrementalSearch = false;
			this.gridView2.OptionsFind.AllowFindPanel = false;
			this.gridView2.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.gridView2.OptionsView.ShowGroupPanel = false;
			this.gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
			this.gridView2.OptionsView.ShowIndicator = false;
			// 
			// colTitle
			// 
			resources.ApplyResources(this.colTitle, "colTitle");
			this.colTitle.FieldName = "Title";
			this.colTitle.Name = "colTitle";
			// 
			// colValue
			// 
			resources.ApplyResources(this.colValue, "colValue");
			this.colValue.FieldName = "Value";
			this.colValue.Name = "colValue";
			// 
			// groupControl
			// 
			resources.ApplyResources(this.groupControl, "groupControl");
			this.groupControl.AppearanceCaption.Font = ((global::System.Drawing.Font)(resources.GetObject("groupControl.AppearanceCaption.Font")));
			this.groupControl.AppearanceCaption.ForeColor = ((global::System.Drawing.Color)(resources.GetObject("groupControl.AppearanceCaption.ForeColor")));
			this.groupControl.AppearanceCaption.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("groupControl.AppearanceCaption.GradientMode")));
			this.groupControl.AppearanceCaption.Image = ((global::System.Drawing.Image)(resources.GetObject("groupControl.AppearanceCaption.Image")));
			this.groupControl.AppearanceCaption.Options.UseFont = true;
			this.groupControl.AppearanceCaption.Options.UseForeColor = true;
			this.groupControl.Controls.Add(this.tableLayoutPanel1);
			this.groupControl.Controls.Add(this.picture);
			this.groupControl.Controls.Add(this.cancelButton);
			this.groupControl.Controls.Add(this.standardsList);
			this.groupControl.Controls.Add(this.description);
			this.groupControl.Controls.Add(this.countryLabel);
			this.groupControl.Controls.Add(this.titleLabel);
			this.groupControl.Name = "groupControl";
			// 
			// tableLayoutPanel1
			// 
			resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
			this.tableLayoutPanel1.Controls.Add(this.csLabel, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.kValue, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.kLabel, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.csValue, 0, 1);
			this.tableLayoutPanel1.Controls.Add(this.doseRateLevels, 0, 3);
			this.tableLayoutPanel1.Controls.Add(this.activityGroups, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.doseRateLevelsLabel, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.activityGroupsLabel, 1, 2);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			// 
			// csLabel
			// 
			resources.ApplyResources(this.csLabel, "csLabel");
			this.csLabel.Name = "csLabel";
			// 
			// kValue
			// 
			resources.ApplyResources(this.kValue, "kValue");
			this.kValue.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("kValue.Appearance.DisabledImage")));
			this.kValue.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("kValue.Appearance.Font")));
			this.kValue.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("kValue.Appearance.GradientMode")));
			this.kValue.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("kValue.Appearance.HoverImage")));
			this.kValue.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("kValue.Appearance.Image")));
			this.kValue.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("kValue.Appearance.PressedImage")));
			this.kValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.standardBindingSource, "NuclideKMin", true));
			this.kValue.Name = "kValue";
			// 
			// kLabel
			// 
			resources.ApplyResources(this.kLabel, "kLabel");
			this.kLabel.Name = "kLabel";
			// 
			// csValue
			// 
			resources.ApplyResources(this.csValue, "csValue");
			this.csValue.Appearance.DisabledImage = ((global::System.Drawing.Image)(resources.GetObject("csValue.Appearance.DisabledImage")));
			this.csValue.Appearance.Font = ((global::System.Drawing.Font)(resources.GetObject("csValue.Appearance.Font")));
			this.csValue.Appearance.GradientMode = ((global::System.Drawing.Drawing2D.LinearGradientMode)(resources.GetObject("csValue.Appearance.GradientMode")));
			this.csValue.Appearance.HoverImage = ((global::System.Drawing.Image)(resources.GetObject("csValue.Appearance.HoverImage")));
			this.csValue.Appearance.Image = ((global::System.Drawing.Image)(resources.GetObject("csValue.Appearance.Image")));
			this.csValue.Appearance.PressedImage = ((global::System.Drawing.Image)(resources.GetObject("csValue.Appearance.PressedImage")));
			this.csValue.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.standardBindingSource, "NuclideCSMin", true));
			this.csValue.Name = "csValue";
			// 
			// doseRateLevelsLabel
			// 
			resources.ApplyResources(this.doseRateLevelsLabel, "doseRateLevelsLabel");
			this.doseRateLevelsLabel.Name = "doseRateLevelsLabel";
			// 
			// activityGroupsLabel
			// 
			resources.ApplyResources(this.activityGroupsLabel, "activityGroupsLabel");
			this.activityGroupsLabel.Name = "activityGroupsLabel";
			// 
			// picture
			// 
			resources.ApplyResources(this.picture, "picture");
			this.picture.EditValue = global::PM1406.Properties.Resources.brick;
			this.picture.Name = "picture";
			this.picture.Properties.AccessibleDescription = resources.GetString("picture.Properties.AccessibleDescription");
			this.picture.Properties.AccessibleName = resources.GetString("picture.Properties.AccessibleName");
			this.picture.Properties.AllowFocused = false;
			this.picture.Properties.ReadOnly = true;
			this.picture.Properties.ShowMenu = false;
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this._CancelButtonClick);
			// 
			// Standards
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupControl);
			this.MinimumSize = new System.Drawing.Size(600, 440);
			this.Name = "Standards";
			((System.ComponentModel.ISupportInitialize)(this.standardBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.activityGroups)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.description.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.standardsList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.doseRateLevels)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridView2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
			this.groupControl.ResumeLayout(false);
			this.groupControl.PerformLayout();
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picture.Properties)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private System.ComponentModel.IContainer components;
		private DevExpress.XtraEditors.ListBoxControl standardsList;
		private DevExpress.XtraEditors.LabelControl titleLabel;
		private System.Windows.Forms.BindingSource standardBindingSource;
		private DevExpress.XtraEditors.LabelControl countryLabel;
		private DevExpress.XtraEditors.MemoEdit description;
		private DevExpress.XtraGrid.GridControl activityGroups;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
		private DevExpress.XtraGrid.Columns.GridColumn colTitle1;
		private DevExpress.XtraGrid.GridControl doseRateLevels;
		private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
		private DevExpress.XtraGrid.Columns.GridColumn colTitle;
		private DevExpress.XtraEditors.GroupControl groupControl;
		private DevExpress.XtraEditors.SimpleButton cancelButton;
		private DevExpress.XtraEditors.PictureEdit picture;
		private DevExpress.XtraGrid.Columns.GridColumn colValue;
		private DevExpress.XtraEditors.LabelControl kLabel;
		private DevExpress.XtraEditors.LabelControl csLabel;
		private DevExpress.XtraEditors.LabelControl csValue;
		private DevExpress.XtraEditors.LabelControl kValue;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
		private DevExpress.XtraEditors.LabelControl doseRateLevelsLabel;
		private DevExpress.XtraEditors.LabelControl activityGroupsLabel;

	}
}
