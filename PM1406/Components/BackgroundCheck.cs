/*
 * Runs a background check on the device and shows the result in a two-row grid: the first row is
 * fed by the Cs137 value and the second by the K40 value. The Start button sets the device state
 * and enables the worker timer and the time line. Each tick then polls Program.DEVICE.Measurement,
 * advances the time line and rewrites both row statuses. Once the device reports Stop, the tick
 * ends the run and, based on the result, offers a background measurement, opens the activity
 * measurement passed to SetParam, or shows a completion message. The row colours follow from the
 * status text alone.
 */
namespace PM1406.Components {
	using System;
	using System.Drawing;
	using System.Windows.Forms;
	using DevExpress.Utils;
	using DevExpress.XtraBars;
	using DevExpress.XtraBars.Docking;
	using DevExpress.XtraBars.Ribbon.Gallery;
	using DevExpress.XtraBars.Ribbon.ViewInfo;
	using DevExpress.XtraEditors;
	using DevExpress.XtraEditors.Drawing;
	using DevExpress.XtraEditors.Repository;
	using DevExpress.XtraEditors.ViewInfo;
	using DevExpress.XtraGrid;
	using DevExpress.XtraGrid.Columns;
	using DevExpress.XtraGrid.Views.Grid;
	using DevExpress.XtraNavBar;
	using Pm1406DeviceLibrary;
	using PM1406.Forms;
	using PM1406.Properties;

  /// <summary>
  /// Structure of the BackgroundCheck component.
  /// </summary>
  public partial class BackgroundCheck : XtraUserControl, IView {
		#region Constants
		internal const int STATUS_IMAGE = 8;
		#endregion
		#region Variables
		/// <summary>
		/// Latest measurement read by the worker tick; it is null while the device has none.
		/// </summary>
		private MeasurementResult _measure;
	  /// <summary>
	  /// Set by SetParam; when AutoStart is set, a result within range goes straight to the
	  /// activity measurement view.
	  /// </summary>
	  private MeasureActivityData _measureActivityData;
		/// <summary>
		/// The binding source holds these exact instances, so each status change needs
		/// ResetBindings before the grid shows it.
		/// </summary>
		private readonly MeasureBackgroundDataRow _csRow = new MeasureBackgroundDataRow
		{
			Name = Resources.Name_CS137,
			Status = Resources.NotAvaliable
		};

		private readonly MeasureBackgroundDataRow _kRow = new MeasureBackgroundDataRow
		{
			Name = Resources.Name_K40,
			Status = Resources.NotAvaliable
		};
		#endregion
		#region Constructor and Destructor
		/// <summary>
		/// Main constructor.
		/// </summary>
		public BackgroundCheck() {
			InitializeComponent();
			// The order of these calls sets the grid order: the Cs row comes first and the K row
			// second.
			measureBackgroundDataRowBindingSource.Add(_csRow);
			measureBackgroundDataRowBindingSource.Add(_kRow);
			navBarShowDetails.Expanded = Settings.Default.ShowMeasureDetails;
    }
		#endregion
		#region CommandHandlers
		private void _StartStopButtonClick(object sender, EventArgs e) {
			// The timer's Enabled flag is the running state: off means start, on means ask whether
			// to stop.
			if (!worker.Enabled) {
        // Empty statuses match no status text in the row styling, so both rows use the plain text
        // colour until the first tick fills them.
        _csRow.Status = "";
				_kRow.Status = "";
        measureBackgroundDataRowBindingSource.ResetBindings(true);
				Program.DEVICE.SetState(DeviceState.DeviceStateBkgCheck, false);
				worker.Enabled = true;
				timeLine.Start();
        Program.MAIN_FORM.IsOperationInProgress = true;
        startStopButton.Text = Resources.Stop;
				cancelButton.Enabled = false;
			}
			else {
				// Only Yes stops the check. No leaves it running, and any other result returns
				// without change.
				DialogResult result = XtraMessageBox.Show(Resources.Process_is_not_completed, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
				switch (result) {
					case DialogResult.Yes:
						Program.DEVICE.Stop();
						Program.DEVICE.SetState(DeviceState.DeviceStateNone, false);
						worker.Enabled = false;
						timeLine.Stop();
						Program.MAIN_FORM.IsOperationInProgress = false;
					  startStopButton.Text = Resources.Start;
					  _csRow.Status = _kRow.Status = Resources.NotAvaliable;
						gridView2.Appearance.Row.ForeColor = Settings.Default.Color_ControlText;
					  measureBackgroundDataRowBindingSource.ResetBindings(true);
						gridView2.Invalidate();
						cancelButton.Enabled = true;
						break;
					case DialogResult.No:
						break;
					default:
            return;
        }
      }
		}

		private void _WorkerTick(object sender, EventArgs e) {
      _measure = Program.DEVICE.Measurement;
			_SetProgress(_measure);
      // ORed over both rows. For example, Cs at Threshold and K at Normal gives true.
      bool anyOutOfRange = false;
			MeasuredValue csValue;
			if (_measure != null && _measure.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeCs137, out csValue)) {
        anyOutOfRange |= _SetBackgroundResult(csValue, Utils.MeasurementType.CS);
      }
      else {
        // A null value leaves the row's status unchanged and adds false.
        anyOutOfRange |= _SetBackgroundResult(null, Utils.MeasurementType.CS);
      }
			MeasuredValue kValue;
			if (_measure != null && _measure.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeK40, out kValue)) {
        anyOutOfRange |= _SetBackgroundResult(kValue, Utils.MeasurementType.K);
			}
			else {
        anyOutOfRange |= _SetBackgroundResult(null, Utils.MeasurementType.K);
      }
			// Completion is found by polling, and the rows are already updated by the time this
			// tick sees Stop.
			if (Program.DEVICE.ProcessState == CurrentProcessState.Stop) {
        _EnableForm();
				// The time is saved only when the device finishes on its own, never on Stop or
				// Cancel.
				Settings.Default.checkBackgroundLastTime = DateTime.Now;
				Settings.Default.Save();
				if (anyOutOfRange) {
					if (XtraMessageBox.Show(Resources.BackgroundOutOfRange, Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes) {
						Program.MAIN_FORM.SetView(ViewType.MEASURE_BACKGROUND, null);
					}
				} else {
          if (_measureActivityData != null && _measureActivityData.AutoStart) {
            Program.MAIN_FORM.SetView(ViewType.MEASURE_ACTIVITY, _measureActivityData);
          }
          else {
            XtraMessageBox.Show(Resources.MeasurementCompleted, Resources.Completed, MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }
			}
		}

	  /// <summary>
	  /// The timer is stopped before any message box opens, so later ticks cannot repeat the
	  /// completion handling while the box is shown.
	  /// </summary>
	  private void _EnableForm() {
      worker.Stop();
      timeLine.Stop();
      startStopButton.Text = Resources.Start;
      cancelButton.Enabled = true;
      Program.MAIN_FORM.IsOperationInProgress = false;
    }

		private bool _SetBackgroundResult(MeasuredValue value, Utils.MeasurementType type) {
			if (value == null) {
				return false;
      }
      string text;
      bool isError = false;
			// Only ValueQualParamsThr1 and ValueQualParamsThr2 count as out of range. Any qualifier
			// not listed leaves an empty status, which the row styling shows in the plain text
			// colour.
			switch (value.Qualifier) {
				case ValueQual.ValueQualNormal:
					text = Resources.Normal;
					break;
				case ValueQual.ValueQualNotReady:
					text = Resources.Not_Ready;
					break;
				case ValueQual.ValueQualParamsThr1:
				case ValueQual.ValueQualParamsThr2:
					text = Resources.Threshold;
          isError = true;
					break;
				default:
					text = string.Empty;
					break;
			}
			// Any type other than CS writes the K row.
			switch (type) {
				case Utils.MeasurementType.CS:
					_csRow.Status = text;
					break;
				default:
					_kRow.Status = text;
					break;
			}
			measureBackgroundDataRowBindingSource.ResetBindings(true);
			return isError;
		}

		private void _SetProgress(MeasurementResult measure) {
			if (measure != null) {
				// A tick with no measurement leaves the time line where it was.
				timeLine.SetProgress(measure.TimeEstimated);
			}
		}

		/// <summary>
		/// This button is disabled while a check runs, so it only leaves the view when the device
		/// is idle.
		/// </summary>
		private void _CancelButtonClick(object sender, EventArgs e) {
			Program.DEVICE.Stop();
			Program.DEVICE.SetState(DeviceState.DeviceStateNone, false);
			Program.MAIN_FORM.TryToReReturnToMainView();
		}
		#endregion
		#region IView

	  /// <summary>
	  /// A non-null object of another type throws on the cast. With AutoStart, the check starts as
	  /// if Start had been clicked.
	  /// </summary>
	  public void SetParam(object obj) {
	    _measureActivityData = (MeasureActivityData)obj;
	    if (_measureActivityData!=null && _measureActivityData.AutoStart) {
        _StartStopButtonClick(null, null);
	    }
	  }

    #endregion
    #region Grid Datasource and Styling
    /// <summary>
    /// Colours are chosen by comparing the status with the resource strings, so any other text,
    /// including empty, gets the plain colour. Row handles below zero are skipped.
    /// </summary>
    private void _GridView2RowStyle(object sender, RowStyleEventArgs e) {
      var view = sender as GridView;
      if (e.RowHandle >= 0 && view != null) {
        var model = (MeasureBackgroundDataRow)view.GetRow(e.RowHandle);
        Color color;
        if (model.Status == Resources.Normal) {
          color = Settings.Default.Color_Normal;
        }
        else if (model.Status == Resources.Not_Ready) {
          color = Settings.Default.Color_NotReady;
        }
        else if (model.Status == Resources.Threshold) {
          color = Settings.Default.Color_Warning2;
        }
        else {
          color = Settings.Default.Color_ControlText;
        }
        e.Appearance.ForeColor = color;
      }
    }
    #endregion

    /// <summary>
    /// The expand and collapse handlers both store the group's current state, so the setting always
    /// matches what is on screen.
    /// </summary>
    private void _NavBarControl1GroupExpanded(object sender, NavBarGroupEventArgs e) {
	    Settings.Default.ShowMeasureDetails = navBarShowDetails.Expanded;
	    Settings.Default.Save();
    }

    private void _NavBarControl1GroupCollapsed(object sender, NavBarGroupEventArgs e) {
	    Settings.Default.ShowMeasureDetails = navBarShowDetails.Expanded;
	    Settings.Default.Save();
    }
  }
}
