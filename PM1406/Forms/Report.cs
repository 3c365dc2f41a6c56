/*
 * Defines a printable report with one detail band of labels, a line and a picture, each bound by
 * member name to the ReportData type through a BindingSource. InitializeComponent creates every
 * control, applies layout and text from the report's resources and sets the bindings. It then
 * attaches the bands and the data source between BeginInit and EndInit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraPrinting;
using DevExpress.XtraReports.UI;

using PM1406.Components;
using System.Drawing.Printing;
using PM1406.Utils;

namespace PM1406.Forms
{
	public class Report : DevExpress.XtraReports.UI.XtraReport
	{
		/// <summary>
		/// XtraReport の新規インスタンスを初期化
		/// </summary>
		public Report()
		{
			// Must run before the report is used, because it creates every band and control that
			// the fields below refer to.
			this.InitializeComponent();
		}

		/// <summary>
		/// リソースを破棄する。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
		protected override void Dispose(bool disposing)
		{
			// components owns the binding source, so disposing it also releases that source.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region int	Report

		/// <summary>
		/// デザイナサポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Report));
			this.Detail = new DevExpress.XtraReports.UI.DetailBand();
			this.xrLabel1 = new DevExpress.XtraReports.UI.XRLabel();
			this.timeElapsed = new DevExpress.XtraReports.UI.XRLabel();
			this.labelElapsed = new DevExpress.XtraReports.UI.XRLabel();
			this.picture = new DevExpress.XtraReports.UI.XRPictureBox();
			this.description = new DevExpress.XtraReports.UI.XRLabel();
			this.standard = new DevExpress.XtraReports.UI.XRLabel();
			this.labelStandard = new DevExpress.XtraReports.UI.XRLabel();
			this.activity = new DevExpress.XtraReports.UI.XRLabel();
			this.labelActivity = new DevExpress.XtraReports.UI.XRLabel();
			this.measurementTime = new DevExpress.XtraReports.UI.XRLabel();
			this.labelMeasurementTime = new DevExpress.XtraReports.UI.XRLabel();
			this.result = new DevExpress.XtraReports.UI.XRLabel();
			this.labelResult = new DevExpress.XtraReports.UI.XRLabel();
			this.labelDateTime = new DevExpress.XtraReports.UI.XRLabel();
			this.xrLine1 = new DevExpress.XtraReports.UI.XRLine();
			this.labelTitle = new DevExpress.XtraReports.UI.XRLabel();
			this.TopMargin = new DevExpress.XtraReports.UI.TopMarginBand();
			this.BottomMargin = new DevExpress.XtraReports.UI.BottomMarginBand();
			this.bindingSource = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// 
			// Detail
			// 
			this.Detail.Controls.AddRange(new DevExpress.XtraReports.UI.XRControl[] {
            this.xrLabel1,
            this.timeElapsed,
            this.labelElapsed,
            this.picture,
            this.description,
            this.standard,
            this.labelStandard,
            this.activity,
            this.labelActivity,
            this.measurementTime,
            this.labelMeasurementTime,
            this.result,
            this.labelResult,
            this.labelDateTime,
            this.xrLine1,
            this.labelTitle});
			resources.ApplyResources(this.Detail, "Detail");
			this.Detail.Name = "Detail";
			this.Detail.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			// 
			// xrLabel1
			// 
			this.xrLabel1.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Name")});
			resources.ApplyResources(this.xrLabel1, "xrLabel1");
			this.xrLabel1.Name = "xrLabel1";
			this.xrLabel1.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.xrLabel1.StylePriority.UseFont = false;
			// 
			// timeElapsed
			// 
			this.timeElapsed.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "TimeElapsedString")});
			resources.ApplyResources(this.timeElapsed, "timeElapsed");
			this.timeElapsed.Name = "timeElapsed";
			this.timeElapsed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.timeElapsed.StylePriority.UseFont = false;
			// 
			// labelElapsed
			// 
			resources.ApplyResources(this.labelElapsed, "labelElapsed");
			this.labelElapsed.Name = "labelElapsed";
			this.labelElapsed.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.labelElapsed.StylePriority.UseFont = false;
			// 
			// picture
			// 
			this.picture.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Image", null, "Image")});
			resources.ApplyResources(this.picture, "picture");
			this.picture.Name = "picture";
			this.picture.Sizing = DevExpress.XtraPrinting.ImageSizeMode.ZoomImage;
			// 
			// description
			// 
			this.description.AnchorVertical = DevExpress.XtraReports.UI.VerticalAnchorStyles.Top;
			this.description.AutoWidth = true;
			this.description.CanShrink = true;
			this.description.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Description")});
			resources.ApplyResources(this.description, "description");
			this.description.Multiline = true;
			this.description.Name = "description";
			this.description.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.description.StylePriority.UseFont = false;
			// 
			// standard
			// 
			this.standard.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Standard.Title")});
			resources.ApplyResources(this.standard, "standard");
			this.standard.Name = "standard";
			this.standard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.standard.StylePriority.UseFont = false;
			// 
			// labelStandard
			// 
			resources.ApplyResources(this.labelStandard, "labelStandard");
			this.labelStandard.Name = "labelStandard";
			this.labelStandard.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.labelStandard.StylePriority.UseFont = false;
			// 
			// activity
			// 
			this.activity.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "CValue", "{0:#,#}")});
			resources.ApplyResources(this.activity, "activity");
			this.activity.Name = "activity";
			this.activity.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.activity.StylePriority.UseFont = false;
			// 
			// labelActivity
			// 
			resources.ApplyResources(this.labelActivity, "labelActivity");
			this.labelActivity.Name = "labelActivity";
			this.labelActivity.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.labelActivity.StylePriority.UseFont = false;
			// 
			// measurementTime
			// 
			this.measurementTime.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "DateTime", "{0:dd.MM.yyyy HH:mm}")});
			resources.ApplyResources(this.measurementTime, "measurementTime");
			this.measurementTime.Name = "measurementTime";
			this.measurementTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.measurementTime.StylePriority.UseFont = false;
			// 
			// labelMeasurementTime
			// 
			resources.ApplyResources(this.labelMeasurementTime, "labelMeasurementTime");
			this.labelMeasurementTime.Name = "labelMeasurementTime";
			this.labelMeasurementTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.labelMeasurementTime.StylePriority.UseFont = false;
			// 
			// result
			// 
			this.result.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "Conclusion")});
			resources.ApplyResources(this.result, "result");
			this.result.Name = "result";
			this.result.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.result.StylePriority.UseFont = false;
			// 
			// labelResult
			// 
			resources.ApplyResources(this.labelResult, "labelResult");
			this.labelResult.Name = "labelResult";
			this.labelResult.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.labelResult.StylePriority.UseFont = false;
			// 
			// labelDateTime
			// 
			this.labelDateTime.DataBindings.AddRange(new DevExpress.XtraReports.UI.XRBinding[] {
            new DevExpress.XtraReports.UI.XRBinding("Text", null, "DateTime")});
			resources.ApplyResources(this.labelDateTime, "labelDateTime");
			this.labelDateTime.Name = "labelDateTime";
			this.labelDateTime.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			// 
			// xrLine1
			// 
			this.xrLine1.BorderWidth = 1;
			this.xrLine1.LineWidth = 2;
			resources.ApplyResources(this.xrLine1, "xrLine1");
			this.xrLine1.Name = "xrLine1";
			this.xrLine1.StylePriority.UseBorderWidth = false;
			// 
			// labelTitle
			// 
			resources.ApplyResources(this.labelTitle, "labelTitle");
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Padding = new DevExpress.XtraPrinting.PaddingInfo(2, 2, 0, 0, 100F);
			this.labelTitle.StylePriority.UseFont = false;
			// 
			// TopMargin
			// 
			this.TopMargin.Name = "TopMargin";
			this.TopMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			resources.ApplyResources(this.TopMargin, "TopMargin");
			// 
			// BottomMargin
			// 
			resources.ApplyResources(this.BottomMargin, "BottomMargin");
			this.BottomMargin.Name = "BottomMargin";
			this.BottomMargin.Padding = new DevExpress.XtraPrinting.PaddingInfo(0, 0, 0, 0, 100F);
			// 
			// bindingSource
			// 
			this.bindingSource.DataSource = typeof(PM1406.Components.ReportData);
			// 
			// Report
			// 
			this.Bands.AddRange(new DevExpress.XtraReports.UI.Band[] {
            this.Detail,
            this.TopMargin,
            this.BottomMargin});
			this.DataSource = this.bindingSource;
			this.Margins = new System.Drawing.Printing.Margins(100, 100, 100, 63);
			this.Version = "12.1";
			((System.ComponentModel.ISupportInitialize)(this.bindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this)).EndInit();

		}

		#endregion int	Report

		#region private int	Field

		private System.ComponentModel.IContainer components;

		private DevExpress.XtraReports.UI.DetailBand Detail;

		private DevExpress.XtraReports.UI.TopMarginBand TopMargin;

		private DevExpress.XtraReports.UI.BottomMarginBand BottomMargin;

		private System.Windows.Forms.BindingSource bindingSource;

		private DevExpress.XtraReports.UI.XRLabel labelTitle;

		private DevExpress.XtraReports.UI.XRLabel labelDateTime;

		private DevExpress.XtraReports.UI.XRLine xrLine1;

		/// <summary>
		/// Shows CValue with format #,#, so 12345 prints as 12,345 using the current culture's
		/// group separator.
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel activity;

		private DevExpress.XtraReports.UI.XRLabel labelActivity;

		/// <summary>
		/// Shows DateTime as day.month.year hour:minute with two-digit parts.
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel measurementTime;

		private DevExpress.XtraReports.UI.XRLabel labelMeasurementTime;

		private DevExpress.XtraReports.UI.XRLabel result;

		private DevExpress.XtraReports.UI.XRLabel labelResult;

		private DevExpress.XtraReports.UI.XRLabel standard;

		private DevExpress.XtraReports.UI.XRLabel labelStandard;

		private DevExpress.XtraReports.UI.XRPictureBox picture;

		private DevExpress.XtraReports.UI.XRLabel description;

		private DevExpress.XtraReports.UI.XRLabel labelElapsed;

		/// <summary>
		/// 経過
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel timeElapsed;

		/// <summary>
		/// Bound to the Name member of each data row.
		/// </summary>
		private DevExpress.XtraReports.UI.XRLabel xrLabel1;

		#endregion private int	Field
	}
}
