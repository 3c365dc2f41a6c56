/*
 * User control that lists the program's standards through one binding source shared by the list,
 * labels, memo and both grids. SetParam loads the data, selecting a standard swaps the picture,
 * and cancel returns to the main view.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Pm1406DeviceLibrary;
using PM1406.Forms;
using PM1406.Properties;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace PM1406.Components
{
	public partial class Standards : XtraUserControl, IView
	{
		public Standards()
		{
			InitializeComponent();
		}

		#region IView members

		public void SetParam( object obj )
		{
			this.standardBindingSource.DataSource = Program.STANDARDS;
			// Makes every bound control re-read the data, including its structure.
			this.standardBindingSource.ResetBindings(true);
		}

		#endregion

		#region UI

		private void _GridView1CustomColumnDisplayText( object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e )
		{
			// Only double and float cells are rewritten; other types keep their default text.
			if ( !(e.Value is Double) && !(e.Value is Single) )
				return ;

			var d = Convert.ToDouble(e.Value);
			// A value of exactly zero, such as 0.0, shows as not available.
			if ( Math.Abs(d-0.0) < double.Epsilon )
				e.DisplayText = Properties.Resources.NotAvaliable;
		}

		#endregion

		private void _CancelButtonClick( object sender, EventArgs e )
		{
			Program.MAIN_FORM.TryToReReturnToMainView();
		}

		private void _StandardsListSelectedValueChanged( object sender, EventArgs e )
		{
			var standard = (Standard)this.standardsList.SelectedItem;
			// Falls back to the brick image when nothing is selected or the standard has no
			// picture.
			this.picture.Image = standard != null && standard.Picture != null ? standard.Picture.Image : Resources.brick;
		}
	}
}
