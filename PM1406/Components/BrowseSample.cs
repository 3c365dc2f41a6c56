/*
 * Shows the current standard's activity groups as root rows of a tree, with each matching sample
 * beneath its group, and lets the user open one sample in the density-selection view. SetParam
 * refills the shared binding source that feeds the tree. The double-click handler later reads that
 * same source by node index, so it depends on the order SetParam added the items. The draw handler
 * blanks the nuclide and density cells on rows with children. The cancel button leaves for the
 * main view without a choice.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using System.Windows.Forms;
using System.Linq;
using Pm1406DeviceLibrary;
using System.Drawing;

namespace PM1406.Components
{
	/// <summary>
	/// サンプル選択のカスタムコントロールクラス
	/// </summary>
	public class BrowseSample : XtraUserControl, Forms.IView
	{
		#region コンストラクタ

		/// <summary>
		/// 新しい BrowseSample のインスタンスを設定します
		/// </summary>
		public BrowseSample()
		{
			this.InitializeComponent();
		}

		#endregion コンストラクタ

		#region パブリック メソッド

		/// <summary>
		/// ビュー切替時のパラメーター設定（パラメーターなし）
		/// </summary>
		public void SetParam(object obj)
		{
			// Group IDs already added, so a sample is kept only when its group is listed too.
			List<String> ids = new List<string>();
			// Clearing first stops a repeated view switch from stacking a second copy of every
			// group and sample.
			sampleBindingObjectBindingSource.Clear();
			
			// Activity groups of the current standard go in first as root nodes, each with ID "AG"
			// plus the group id.
			foreach (SampleBindingObject s in 
				Program.CURRENT_STANDARD.ActivityGroups.Select(ag => new SampleBindingObject{
					ID = SampleBindingObject.AG_PREFIX + ag.Id, 
					Title = ag.Title})) 
			{
				sampleBindingObjectBindingSource.Add(s);
				// The recorded ID is what a sample's ParentID must equal later: a group with Id 3
				// is stored as the prefix followed by "3".
				ids.Add(s.ID);
			}

			// Samples are kept only when non-null, have an Id other than -1 and share the country
			// ISO code of the current standard, compared ignoring case.
			foreach (SampleBindingObject s in 
				Program.SAMPLES.Select(SampleBindingObject.FROM_SAMPLE)
					.Where(s => s != null && s.Id != Sample.UNKNOWN_SAMPLE_ID && 
						s.Country.IsoCode.Equals(Program.CURRENT_STANDARD.Country.IsoCode, 
						StringComparison.InvariantCultureIgnoreCase))) 
			{
				// A sample without a group, or whose group is not in the current standard, is
				// dropped because its ParentID matches no root.
				if (ids.Contains(s.ParentID)) 
				{
					sampleBindingObjectBindingSource.Add(s);
				}
			}

			// Rebinding makes the tree rebuild its nodes after items were added one by one.
			this.sampleBindingObjectBindingSource.ResetBindings(true);
		}

		/// <summary>
		/// [キャンセル] ボタンクリック時のハンドラ。メインビューへ戻る。
		/// </summary>
		private void _CancelButtonClick(object sender, EventArgs e)
		{
			// Leaves this view without passing any sample on.
			Program.MAIN_FORM.TryToReReturnToMainView();
		}

		#endregion パブリック メソッド

		#region プライベート メソッド

		/// <summary>
		/// TreeListのダブルクリック処理。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _TreeListDoubleClick(object sender, EventArgs e)
		{
			TreeList tree = (TreeList)sender;
			// MousePosition is in screen coordinates, so it is converted to the tree's client
			// coordinates before hit-testing at the cursor's place at double-click time.
			TreeListHitInfo hitInfo = tree.CalcHitInfo(tree.PointToClient(Control.MousePosition));

			// A double-click on empty space or a header hits no node.
			if (hitInfo.Node == null) 
			{
				return;
			}

			// Level 0 nodes are activity groups, not samples, so they cannot open the density
			// view.
			if (hitInfo.Node.Level == 0) 
			{
				return;
			}


			// Node Id is taken as the index into the binding source, which holds groups first and
			// then samples in insertion order.
			Sample sample = (Sample)sampleBindingObjectBindingSource[hitInfo.Node.Id];
			// The chosen item goes to the main form as the parameter of the density-selection
			// view.
			Program.MAIN_FORM.SetView(Forms.ViewType.SELECT_DENSITY, sample);
		}

		/// <summary>
		/// TreeListのCustomDrawNodeCellイベント。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _TreeListCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
		{
			// Leaf rows are samples and keep all their values.
			if (!e.Node.HasChildren)
			{
				// The test is HasChildren, not Level, so a group with no matching samples keeps
				// its own nuclide and density text.
				return;
			}

			// Group rows have no nuclide or density of their own, so those cells are drawn empty.
			if (e.Column == this.colNuclideCS | e.Column == this.colDensity)
			{
				// The single | evaluates both comparisons, but the result is the same as with ||.
				e.CellText = "";
			}
		}

		#endregion プライベート メソッド

		#region Private Field Members

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;

		private GridBand gridBand1;

		private PanelControl panelControl1;

		private SimpleButton cancelButton;

		private TreeList treeList;

		private TreeListColumn colTitle;

		private TreeListColumn colDescription;

		/// <summary>
		/// Item type is SampleBindingObject; SetParam writes it, and the double-click handler reads
		/// it by index.
		/// </summary>
		private BindingSource sampleBindingObjectBindingSource;

		private TreeListColumn colNuclideCS;

		private TreeListColumn colDensity;

		#endregion Private Field Members

		#region Dispose

		/// <summary>
		/// Dispose any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// components stays null if InitializeComponent never ran, and on the finalizer path
			// (disposing false) managed parts are left alone.
			if (disposing && (this.components != null)) {
				this.components.Dispose();
			}

			// The base dispose runs in every case, whether or not the components were disposed.
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Component Designer

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BrowseSample));
			this.gridBand1 = new DevExpress.XtraGrid.Views.BandedGrid.GridBand();
			this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
			this.cancelButton = new DevExpress.XtraEditors.SimpleButton();
			this.treeList = new DevExpress.XtraTreeList.TreeList();
			this.colTitle = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colNuclideCS = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colDensity = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.colDescription = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.sampleBindingObjectBindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
			this.panelControl1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeList)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBindingObjectBindingSource)).BeginInit();
			this.SuspendLayout();
			// 
			// gridBand1
			// 
			resources.ApplyResources(this.gridBand1, "gridBand1");
			// 
			// panelControl1
			// 
			resources.ApplyResources(this.panelControl1, "panelControl1");
			this.panelControl1.Controls.Add(this.cancelButton);
			this.panelControl1.Name = "panelControl1";
			// 
			// cancelButton
			// 
			resources.ApplyResources(this.cancelButton, "cancelButton");
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Click += new System.EventHandler(this._CancelButtonClick);
			// 
			// treeList
			// 
			// 
			// treeList.Appearance.Empty
			// 
			this.treeList.Appearance.Empty.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.Empty.BackColor")));
			this.treeList.Appearance.Empty.BackColor2 = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.Empty.BackColor2")));
			this.treeList.Appearance.Empty.Options.UseBackColor = true;
			// 
			// treeList.Appearance.EvenRow
			// 
			this.treeList.Appearance.EvenRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.EvenRow.BackColor")));
			this.treeList.Appearance.EvenRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.EvenRow.ForeColor")));
			this.treeList.Appearance.EvenRow.Options.UseBackColor = true;
			this.treeList.Appearance.EvenRow.Options.UseForeColor = true;
			// 
			// treeList.Appearance.FocusedCell
			// 
			this.treeList.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.FocusedCell.BackColor")));
			this.treeList.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.FocusedCell.ForeColor")));
			this.treeList.Appearance.FocusedCell.Options.UseBackColor = true;
			this.treeList.Appearance.FocusedCell.Options.UseForeColor = true;
			// 
			// treeList.Appearance.FocusedRow
			// 
			this.treeList.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.FocusedRow.BackColor")));
			this.treeList.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.FocusedRow.ForeColor")));
			this.treeList.Appearance.FocusedRow.Options.UseBackColor = true;
			this.treeList.Appearance.FocusedRow.Options.UseForeColor = true;
			// 
			// treeList.Appearance.FooterPanel
			// 
			this.treeList.Appearance.FooterPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.FooterPanel.BackColor")));
			this.treeList.Appearance.FooterPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.FooterPanel.BorderColor")));
			this.treeList.Appearance.FooterPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.FooterPanel.ForeColor")));
			this.treeList.Appearance.FooterPanel.Options.UseBackColor = true;
			this.treeList.Appearance.FooterPanel.Options.UseBorderColor = true;
			this.treeList.Appearance.FooterPanel.Options.UseForeColor = true;
			// 
			// treeList.Appearance.GroupButton
			// 
			this.treeList.Appearance.GroupButton.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.GroupButton.BackColor")));
			this.treeList.Appearance.GroupButton.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.GroupButton.BorderColor")));
			this.treeList.Appearance.GroupButton.Options.UseBackColor = true;
			this.treeList.Appearance.GroupButton.Options.UseBorderColor = true;
			// 
			// treeList.Appearance.GroupFooter
			// 
			this.treeList.Appearance.GroupFooter.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.GroupFooter.BackColor")));
			this.treeList.Appearance.GroupFooter.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.GroupFooter.BorderColor")));
			this.treeList.Appearance.GroupFooter.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.GroupFooter.ForeColor")));
			this.treeList.Appearance.GroupFooter.Options.UseBackColor = true;
			this.treeList.Appearance.GroupFooter.Options.UseBorderColor = true;
			this.treeList.Appearance.GroupFooter.Options.UseForeColor = true;
			// 
			// treeList.Appearance.HeaderPanel
			// 
			this.treeList.Appearance.HeaderPanel.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.HeaderPanel.BackColor")));
			this.treeList.Appearance.HeaderPanel.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.HeaderPanel.BorderColor")));
			this.treeList.Appearance.HeaderPanel.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.HeaderPanel.ForeColor")));
			this.treeList.Appearance.HeaderPanel.Options.UseBackColor = true;
			this.treeList.Appearance.HeaderPanel.Options.UseBorderColor = true;
			this.treeList.Appearance.HeaderPanel.Options.UseForeColor = true;
			// 
			// treeList.Appearance.HideSelectionRow
			// 
			this.treeList.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.HideSelectionRow.BackColor")));
			this.treeList.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.HideSelectionRow.ForeColor")));
			this.treeList.Appearance.HideSelectionRow.Options.UseBackColor = true;
			this.treeList.Appearance.HideSelectionRow.Options.UseForeColor = true;
			// 
			// treeList.Appearance.HorzLine
			// 
			this.treeList.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.HorzLine.BackColor")));
			this.treeList.Appearance.HorzLine.Options.UseBackColor = true;
			// 
			// treeList.Appearance.OddRow
			// 
			this.treeList.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.OddRow.BackColor")));
			this.treeList.Appearance.OddRow.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.OddRow.BorderColor")));
			this.treeList.Appearance.OddRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.OddRow.ForeColor")));
			this.treeList.Appearance.OddRow.Options.UseBackColor = true;
			this.treeList.Appearance.OddRow.Options.UseBorderColor = true;
			this.treeList.Appearance.OddRow.Options.UseForeColor = true;
			// 
			// treeList.Appearance.Preview
			// 
			this.treeList.Appearance.Preview.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.Preview.BackColor")));
			this.treeList.Appearance.Preview.Font = ((System.Drawing.Font)(resources.GetObject("treeList.Appearance.Preview.Font")));
			this.treeList.Appearance.Preview.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.Preview.ForeColor")));
			this.treeList.Appearance.Preview.Options.UseBackColor = true;
			this.treeList.Appearance.Preview.Options.UseFont = true;
			this.treeList.Appearance.Preview.Options.UseForeColor = true;
			// 
			// treeList.Appearance.Row
			// 
			this.treeList.Appearance.Row.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.Row.BackColor")));
			this.treeList.Appearance.Row.BorderColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.Row.BorderColor")));
			this.treeList.Appearance.Row.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.Row.ForeColor")));
			this.treeList.Appearance.Row.Options.UseBackColor = true;
			this.treeList.Appearance.Row.Options.UseBorderColor = true;
			this.treeList.Appearance.Row.Options.UseForeColor = true;
			// 
			// treeList.Appearance.SelectedRow
			// 
			this.treeList.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.SelectedRow.BackColor")));
			this.treeList.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.SelectedRow.ForeColor")));
			this.treeList.Appearance.SelectedRow.Options.UseBackColor = true;
			this.treeList.Appearance.SelectedRow.Options.UseForeColor = true;
			// 
			// treeList.Appearance.TreeLine
			// 
			this.treeList.Appearance.TreeLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.TreeLine.BackColor")));
			this.treeList.Appearance.TreeLine.Options.UseBackColor = true;
			// 
			// treeList.Appearance.VertLine
			// 
			this.treeList.Appearance.VertLine.BackColor = ((System.Drawing.Color)(resources.GetObject("treeList.Appearance.VertLine.BackColor")));
			this.treeList.Appearance.VertLine.Options.UseBackColor = true;
			this.treeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colTitle,
            this.colNuclideCS,
            this.colDensity,
            this.colDescription});
			this.treeList.DataSource = this.sampleBindingObjectBindingSource;
			resources.ApplyResources(this.treeList, "treeList");
			this.treeList.Name = "treeList";
			this.treeList.OptionsBehavior.Editable = false;
			this.treeList.OptionsBehavior.EnableFiltering = true;
			this.treeList.OptionsBehavior.PopulateServiceColumns = true;
			this.treeList.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeList.OptionsView.EnableAppearanceEvenRow = true;
			this.treeList.OptionsView.EnableAppearanceOddRow = true;
			this.treeList.OptionsView.ShowHorzLines = false;
			this.treeList.OptionsView.ShowIndicator = false;
			this.treeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this._TreeListCustomDrawNodeCell);
			this.treeList.DoubleClick += new System.EventHandler(this._TreeListDoubleClick);
			// 
			// colTitle
			// 
			resources.ApplyResources(this.colTitle, "colTitle");
			this.colTitle.FieldName = "Title";
			this.colTitle.Name = "colTitle";
			// 
			// colNuclideCS
			// 
			resources.ApplyResources(this.colNuclideCS, "colNuclideCS");
			this.colNuclideCS.FieldName = "NuclideCS";
			this.colNuclideCS.Name = "colNuclideCS";
			// 
			// colDensity
			// 
			resources.ApplyResources(this.colDensity, "colDensity");
			this.colDensity.FieldName = "Density";
			this.colDensity.Name = "colDensity";
			// 
			// colDescription
			// 
			resources.ApplyResources(this.colDescription, "colDescription");
			this.colDescription.FieldName = "Description";
			this.colDescription.Name = "colDescription";
			// 
			// sampleBindingObjectBindingSource
			// 
			this.sampleBindingObjectBindingSource.DataSource = typeof(PM1406.Components.SampleBindingObject);
			// 
			// BrowseSample
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeList);
			this.Controls.Add(this.panelControl1);
			this.Name = "BrowseSample";
			((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
			this.panelControl1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.treeList)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.sampleBindingObjectBindingSource)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion Component Designer
	}
}
