/*
 * Runs one activity measurement of a sample. SetParam fills the screen from a MeasureActivityData.
 * The start/stop button then configures Program.DEVICE and enables a timer, and each tick copies
 * the device's current MeasurementResult into two grid rows and a combined verdict label. A run
 * ends either when the user stops it through a dialog, or on its own when the device reports Stop
 * or its elapsed time drifts away from the local timeline. Both paths can store the qualifying
 * rows through _SaveMeasureResult. The two row objects live as long as the control and are reused
 * across runs: _ResetData clears their values, and the added flags keep each one in the binding
 * source at most once.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Pm1406DeviceLibrary;
using PM1406.Forms;
using PM1406.Utils;
using StoppingMeasure = PM1406.Forms.StoppingMeasure;

namespace PM1406.Components {
    /// <summary>
    /// Screen for one activity measurement of caesium and potassium. SetParam must be called before
    /// any button works, because the handlers read _data.
    /// </summary>
    public class MeasureActivity : DevExpress.XtraEditors.XtraUserControl, IView {
        internal const int STATUS_IMAGE = 7;

        /// <summary>
        /// Caesium result row, created once and changed in place by _ResetData and _SetRow, so the
        /// binding source always holds this same instance.
        /// </summary>
        private readonly MeasureActivityResultData _csRow = new MeasureActivityResultData {Name = Properties.Resources.Name_CS137, ValueQual = ValueQual.ValueQualNotAvaliable, IsMeasured = false};
        /// <summary>
        /// Potassium result row, kept and updated the same way as _csRow.
        /// </summary>
        private readonly MeasureActivityResultData _kRow = new MeasureActivityResultData {Name = Properties.Resources.Name_K40, ValueQual = ValueQual.ValueQualNotAvaliable, IsMeasured = false};
        /// <summary>
        /// Set only by SetParam and null until then. _ResultViewRowStyle checks it because the grid
        /// can paint earlier.
        /// </summary>
        private MeasureActivityData _data;

        /// <summary>
        /// Set once the row has been added to the binding source and never cleared, so after its
        /// first appearance the row stays in the grid for the life of the control.
        /// </summary>
        private bool _kRowAdded;
        private bool _csRowAdded;

        private IContainer components;
        private DevExpress.XtraEditors.GroupControl groupControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private DevExpress.XtraEditors.PictureEdit picture;
        private DevExpress.XtraEditors.SimpleButton cancelButton;
        private DevExpress.XtraEditors.SimpleButton startStopButton;
        private DevExpress.XtraEditors.PanelControl panel1Control;
        private DevExpress.XtraEditors.LabelControl description;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.LabelControl weight;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private DevExpress.XtraEditors.LabelControl volume;
        private DevExpress.XtraEditors.SimpleButton backButton;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        /// <summary>
        /// Timer whose Tick polls the device at the TimersInterval setting. Its Enabled property
        /// also tells the start/stop handler whether a run is active.
        /// </summary>
        private System.Windows.Forms.Timer worker;
        private DevExpress.XtraGrid.GridControl grid;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private DevExpress.XtraGrid.Columns.GridColumn columnName;
        private DevExpress.XtraGrid.Columns.GridColumn columnValue;
        private DevExpress.XtraGrid.Columns.GridColumn columnProbability;
        private DevExpress.XtraGrid.Columns.GridColumn columnThreshold;
        private DevExpress.XtraGrid.Columns.GridColumn columnConclusion;
        private DevExpress.XtraEditors.LabelControl conclusion;
        private System.Windows.Forms.BindingSource measureActivityResultDataBindingSource;
        private DevExpress.XtraEditors.PictureEdit pictureOverlay;
        private DevExpress.XtraEditors.LabelControl checkBgLabelWarning;
        private DevExpress.XtraNavBar.NavBarControl navBarControl1;
        private DevExpress.XtraNavBar.NavBarGroup navBarShowDetails;
        private DevExpress.XtraNavBar.NavBarGroupControlContainer navBarGroupControlContainer1;
        private DevExpress.XtraEditors.PanelControl panel;
        private DevExpress.XtraEditors.PanelControl panel2Control;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel3;
        private DevExpress.XtraEditors.SimpleButton setThButton;
        private DevExpress.XtraEditors.SpinEdit activityThresholdCs;
        private DevExpress.XtraEditors.SpinEdit activityThresholdK;
        private System.Windows.Forms.CheckBox activityThresholdCsLabel;
        private System.Windows.Forms.CheckBox activityThresholdKLabel;
        private DevExpress.XtraEditors.MemoEdit memo;
        private DevExpress.XtraEditors.CheckEdit continueMeasurement;
        /// <summary>
        /// Local run clock. Start and Stop bracket a run, and the TimeSpan that Stop returns is the
        /// duration passed to _SaveMeasureResult.
        /// </summary>
        private TimeLine timeLine;

        public MeasureActivity() {
            InitializeComponent();
            // Activity needs a measured background. Without one the screen hands over to the
            // background view and returns early, so _ResetData and the settings below are skipped.
            if (!Program.DEVICE.IsBkgMeasured) {
                Program.MAIN_FORM.SetView(ViewType.MEASURE_BACKGROUND, null);
                return;
            }
            _ResetData();
            // The warning label shows only when the background-check setting asks for a check
            // before each activity measurement. The same setting makes the first Start press
            // divert to the background check screen.
            checkBgLabelWarning.Visible = (CheckBackgroundIntervals) Properties.Settings.Default.checkBackgroundInterval == CheckBackgroundIntervals.BEFORE_ACTIVITY_MEASUREMENT;
            // Restores the details group to the state the nav bar handlers saved last time.
            navBarShowDetails.Expanded = Properties.Settings.Default.ShowMeasureDetails;
            // Both panels fill the same parent. SetParam makes exactly one of them visible.
            panel1Control.Dock = DockStyle.Fill;
            panel2Control.Dock = DockStyle.Fill;
        }

        /// <summary>
        /// Casts the parameter to MeasureActivityData, so any other type throws
        /// InvalidCastException. The sample title is appended to the caption that came from
        /// resources.
        /// </summary>
        public void SetParam(object obj) {
            _data = (MeasureActivityData) obj;
            groupControl.Text += String.Format(": {0}", _data.Sample.Title);
            picture.Image = _data.Sample.Picture.Image;
            description.Text = _data.Sample.Description;
            weight.Text = _data.Weight + PM1406.Properties.Resources.GramsAbbreviation;
            volume.Text = _data.Volume + PM1406.Properties.Resources.MiliLitresAbbreviation;

            // CONCLUSION PICTURE
            pictureOverlay.Parent = picture;
            // With the sample picture as parent, Left and Top are measured inside that picture.
            // The verdict image therefore sits 64 by 70 pixels into it, and the transparent back
            // colour lets the picture show through.
            pictureOverlay.Left = 64;
            pictureOverlay.Top = 70;
            pictureOverlay.BackColor = System.Drawing.Color.Transparent;

            // Id -1 marks a custom sample. It shows the threshold panel first, and the device
            // receives CurrentSample as null.
            if (_data.Sample.Id == Sample.UNKNOWN_SAMPLE_ID) {
                // The button first reads Next. The start handler renames it to Start once the
                // thresholds have been applied.
                startStopButton.Text = PM1406.Properties.Resources.Next;

                panel2Control.Visible = true;
                panel1Control.Visible = false;

                // The spin editors cannot go below the device's minimum detectable activity, so a
                // custom threshold is never lower than what can be measured.
                activityThresholdCs.Properties.MinValue = (decimal) Program.DEVICE.MinDetectableActivityCs;
                activityThresholdK.Properties.MinValue = (decimal) Program.DEVICE.MinDetectableActivityK;
            } else {
                panel2Control.Visible = false;
                // A known sample gets an enabled start button at once. For a custom sample the
                // button's state follows the threshold check boxes.
                panel1Control.Visible = startStopButton.Enabled = true;
            }

            // Simulates a press so the run starts right away. The start handler sets AutoStart
            // itself before it hands _data to the background check view.
            if (_data.AutoStart) {
                _StartStopButtonClick(null, null);
            }
            
        }

        private void _BackButtonClick(object sender, EventArgs e) {
            // Goes back to density selection and passes the same sample along.
            Program.MAIN_FORM.SetView(ViewType.SELECT_DENSITY, _data.Sample);
        }

        private void _CancelButtonClick(object sender, EventArgs e) {
            // Cancel is disabled while a run is active, so this only runs between runs.
            Program.MAIN_FORM.TryToReReturnToMainView();
        }

        private void _StartStopButtonClick(object sender, EventArgs e) {
            // For a custom sample the first press only applies the thresholds and switches to the
            // measuring panel. It does not start a run. The next press starts it.
            if (panel2Control.Visible) {
                _SetThButtonClick(sender, e);
                startStopButton.Text = PM1406.Properties.Resources.Start;
                return;
            }

            // Every press puts the overlay back to the unknown image, including a press that only
            // opens the stop dialog.
            pictureOverlay.Image = PM1406.Properties.Resources.Unknown_bmp;

            // A disabled timer means this press starts a run. An enabled timer means it asks to
            // stop one.
            if (!worker.Enabled) {
                Program.DEVICE.SpectraPath = PM1406.Properties.Settings.Default.SpectraFilesStorage;
                Program.DEVICE.ExampleVolume = _data.VolumeFactor;
                // Density is weight divided by volume, so a weight of 500 and a volume of 250 give
                // 2.
                Program.DEVICE.ExampleDensity = (double) (_data.Weight/_data.Volume);
                // A custom sample reaches the device as a null CurrentSample. The thresholds from
                // _SetThButtonClick apply instead.
                Program.DEVICE.CurrentSample = _data.Sample.Id == Sample.UNKNOWN_SAMPLE_ID ? null : _data.Sample;
                // The continue option is locked from here on. Its value is read by SetState below,
                // and only a stop by the user unlocks it again.
                continueMeasurement.Enabled = false; 

                //succesfull BG check
                if (!Program.DEVICE.IsSampleCanBeMeasured()) {
                    // If the device rejects the sample, the user is warned and the screen goes
                    // back to the main view without starting a run.
                    DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.CurrentSampleCantBeMeasured, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Program.MAIN_FORM.TryToReReturnToMainView();
                    return;
                }

                //can done future BG test
                if (!_data.AutoStart && (CheckBackgroundIntervals) Properties.Settings.Default.checkBackgroundInterval == CheckBackgroundIntervals.BEFORE_ACTIVITY_MEASUREMENT) {
                    // AutoStart is set before _data goes to the background check view. If that
                    // view passes the same object back through SetParam, the run starts without
                    // another press and this branch is skipped.
                    _data.AutoStart = true;
                    Program.MAIN_FORM.SetView(ViewType.CHECK_BACKGROUND, _data);
                    return;
                }

                // Rows are cleared before the device state changes, so the first tick cannot mix
                // values from the previous run.
                _ResetData();
                // The continue check box is passed to the device as the second argument of the
                // activity state.
                Program.DEVICE.SetState(DeviceState.DeviceStateActivity, continueMeasurement.Checked);
                // Every started run adds the sample id. A custom sample adds UNKNOWN_SAMPLE_ID.
                Program.RESENT_SAMPLES_LIST.Add(_data.Sample.Id);
                worker.Enabled = true;
                timeLine.Start();
                // Stays true until the stop branch below or _MeasureEnded clears it.
                Program.MAIN_FORM.IsOperationInProgress = true;
                startStopButton.Text = PM1406.Properties.Resources.Stop;

                // Both ways off the screen are disabled for the whole run, so it cannot be left
                // while the timer is polling the device.
                cancelButton.Enabled = backButton.Enabled = false;

                // nastaveni stavoveho pruhu
                conclusion.Appearance.ForeColor = PM1406.Properties.Settings.Default.Color_Normal;
                conclusion.Appearance.BackColor = System.Drawing.Color.Transparent;
            } else {
                // The dialog is told whether at least one row holds a usable value, meaning
                // neither ValueQualNotReady nor ValueQualNotAvaliable. Yes stops and saves, No
                // keeps the run going, and any other result stops without saving.
                var s = new StoppingMeasure(_csRow.ValueQual != ValueQual.ValueQualNotReady && _csRow.ValueQual != ValueQual.ValueQualNotAvaliable ||
                                            _kRow.ValueQual != ValueQual.ValueQualNotReady && _kRow.ValueQual != ValueQual.ValueQualNotAvaliable);
                s.ShowDialog();
                if (s.DialogResult != DialogResult.No) {
                    Program.DEVICE.Stop();
                    worker.Enabled = false;
                    // The duration returned here is what a Yes answer stores with the records.
                    TimeSpan t = timeLine.Stop();
                    Program.MAIN_FORM.IsOperationInProgress = false;
                    Program.DEVICE.SetState(DeviceState.DeviceStateNone, false);
                    startStopButton.Text = PM1406.Properties.Resources.Start;
                    // A stop by the user unlocks Back and the continue option, which the automatic
                    // end in _MeasureEnded leaves disabled.
                    cancelButton.Enabled = backButton.Enabled = continueMeasurement.Enabled = true;

                    if (s.DialogResult == DialogResult.Yes) {
                        _SaveMeasureResult(t);
                    }

                    // Clearing IsMeasured makes the grid show "---" again while the last values
                    // stay in the rows.
                    _csRow.IsMeasured = _kRow.IsMeasured = false;
                }
                // The dialog is disposed only after its result has been read.
                s.Dispose();
            }
        }

        /// <summary>
        /// Sets both rows back to not available with zero value, threshold and probability, and
        /// puts the conclusion label in its neutral style. Rows already bound stay in the grid and
        /// show "---" until new values arrive.
        /// </summary>
        private void _ResetData() {
            _csRow.ValueQual = ValueQual.ValueQualNotAvaliable;
            _csRow.IsMeasured = false;
            _csRow.Probability = _csRow.Threshold = _csRow.Value = 0;

            _kRow.ValueQual = ValueQual.ValueQualNotAvaliable;
            _kRow.IsMeasured = false;
            _kRow.Probability = _kRow.Threshold = _kRow.Value = 0;

            // ResetBindings(true) makes the grid read every row again after their fields were
            // changed in place.
            measureActivityResultDataBindingSource.ResetBindings(true);

            conclusion.Text = PM1406.Properties.Resources.NotAvaliable;
            conclusion.Appearance.ForeColor = PM1406.Properties.Settings.Default.Color_ControlText;
            conclusion.Appearance.BackColor = System.Drawing.Color.Transparent;
        }

        /// <summary>
        /// A null Measurement before the device has any data is tolerated: both helpers return
        /// early, and the drift check is skipped.
        /// </summary>
        private void _WorkerTick(object sender, EventArgs e) {
            _SetProgress(Program.DEVICE.Measurement);
            _SetData(Program.DEVICE.Measurement);

            if (Program.DEVICE.Measurement != null) {
                TimeSpan time = Program.DEVICE.Measurement.TimeElapsed;
                // Ends the run when the device's elapsed time and the local timeline differ by
                // more than 5 minutes in either direction. The comparison uses Math.Abs, so the
                // device clock may run ahead or behind.
                if (Math.Abs(time.Subtract(timeLine.ElapsedTime).TotalMinutes) > 5) {
                    // _MeasureEnded disables the timer. The return keeps this tick from reaching
                    // the Stop check and ending the run a second time.
                    _MeasureEnded();
                    return;
                }
            }

            // Stop is the normal end of a run. The drift check above can end it earlier.
            if (Program.DEVICE.ProcessState == CurrentProcessState.Stop) {
                _MeasureEnded();
            }
        }

        /// <summary>
        /// Copies each nuclide value found in this result into its row, then merges the two
        /// qualifiers to set the conclusion text, image and colours.
        /// </summary>
        private void _SetData(MeasurementResult measure) {
            if (measure == null) {
                return;
            }

            // Both start as not available, so a nuclide missing from this result is ignored by the
            // merge even though its row keeps the values from an earlier tick.
            ValueQual csQualificator = ValueQual.ValueQualNotAvaliable;
            ValueQual kQualificator = ValueQual.ValueQualNotAvaliable;

            MeasuredValue measuredValue;
            if (measure.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeCs137, out measuredValue)) {
                // Each row is bound the first time its nuclide appears. The flags stop a second
                // Add from duplicating the row on later ticks, and a nuclide the device never
                // reports never gets a row.
                if (!_csRowAdded) {
                    measureActivityResultDataBindingSource.Add(_csRow);
                    _csRowAdded = true;
                }
                _SetRow(_csRow, measuredValue);
                csQualificator = measuredValue.Qualifier;
            }

            if (measure.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeK40, out measuredValue)) {
                if (!_kRowAdded) {
                    measureActivityResultDataBindingSource.Add(_kRow);
                    _kRowAdded = true;
                }
                _SetRow(_kRow, measuredValue);
                kQualificator = measuredValue.Qualifier;
            }

            // SET OVERVIEW QUALIFICATOR
            ValueQual overallQualificator = _CHOOSE_QUALIFICATOR(csQualificator, kQualificator);
            // Looked up with the merged qualifier, which is ValueQualNotAvaliable when neither
            // nuclide was reported.
            MeasureQualificator qual = MeasureQualificator.QUALIFICATORS[overallQualificator];
            conclusion.Text = qual.Title;
            pictureOverlay.Image = qual.Image;
            // A usable verdict is shown as white text on the verdict colour. ValueQualNotReady and
            // ValueQualNotAvaliable keep a transparent background with coloured text, so they do
            // not look like a result.
            if (overallQualificator != ValueQual.ValueQualNotReady && overallQualificator != ValueQual.ValueQualNotAvaliable) {
                conclusion.Appearance.ForeColor = System.Drawing.Color.White;
                conclusion.Appearance.BackColor = qual.Color;
            } else {
                conclusion.Appearance.ForeColor = qual.Color;
                conclusion.Appearance.BackColor = System.Drawing.Color.Transparent;
            }
        }

        /// <summary>
        /// Marks the row as measured so the display handler shows numbers, then refreshes the grid
        /// after every single row. The cast to int truncates the probability, so 12.8 becomes 12.
        /// </summary>
        private void _SetRow(MeasureActivityResultData row, MeasuredValue value) {
            row.IsMeasured = true;
            row.Value = value.Value;
            row.Threshold = value.Threshold;
            row.Probability = (int) value.Probability;
            row.ValueQual = value.Qualifier;
            row.NotDetected = value.NotDetected;
            measureActivityResultDataBindingSource.ResetBindings(true);
        }

        /// <summary>
        /// Merges two qualifiers and depends on the declared order of ValueQual.
        /// ValueQualNotAvaliable counts as absent, so the other value wins. If either value is at
        /// or below ValueQualNotReady, the result is ValueQualNormal only when both are
        /// ValueQualNormal, and ValueQualNotReady otherwise. Above that band the larger value wins.
        /// For example, ValueQualNormal with ValueQualNotAvaliable gives ValueQualNormal, while
        /// ValueQualNormal with any other low-band value gives ValueQualNotReady.
        /// </summary>
        private static ValueQual _CHOOSE_QUALIFICATOR(ValueQual q1, ValueQual q2) {
            // Tested first, so ValueQualNotAvaliable never reaches the ordered comparisons below,
            // wherever it sits in the enum. If both are ValueQualNotAvaliable, q2 is returned and
            // it is also ValueQualNotAvaliable.
            if (q1 == ValueQual.ValueQualNotAvaliable) {
                return q2;
            }
            if (q2 == ValueQual.ValueQualNotAvaliable) {
                return q1;
            }
            if (q1 <= ValueQual.ValueQualNotReady || q2 <= ValueQual.ValueQualNotReady) {
                return q1 == ValueQual.ValueQualNormal && q2 == ValueQual.ValueQualNormal ? ValueQual.ValueQualNormal : ValueQual.ValueQualNotReady;
            }
            return q1 > q2 ? q1 : q2;
        }

        /// <summary>
        /// Ends a run that the device or the drift check has finished. It stops the device, the
        /// timer and the timeline, then stores the result unless the merged qualifier is
        /// ValueQualNotReady.
        /// </summary>
        private void _MeasureEnded() {
            // PRERUSENIE CITANIA ZARIADENIA
            Program.DEVICE.Stop();
            worker.Enabled = false;
            TimeSpan t = timeLine.Stop();
            Program.MAIN_FORM.IsOperationInProgress = false;

            startStopButton.Text = PM1406.Properties.Resources.Start;
            cancelButton.Enabled = true;
            // After an automatic end only Cancel is left. Back and the continue option stay
            // disabled until the screen is left.
            backButton.Enabled = continueMeasurement.Enabled = false;

            // VYHODNOTENIE QUALIFIKATOROV

            ValueQual overallQualificator = _CHOOSE_QUALIFICATOR(_csRow.ValueQual, _kRow.ValueQual);
            // An overall ValueQualNotReady is only reported and nothing is stored. A stop by the
            // user goes through the dialog instead and can still save partial rows.
            if (overallQualificator == ValueQual.ValueQualNotReady) {
                DevExpress.XtraEditors.XtraMessageBox.Show(Properties.Resources.SampleCantBeEstimated, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            // A merged ValueQualNotAvaliable also reaches this call.
            _SaveMeasureResult(t);
        }

        /// <summary>
        /// Stores one record per nuclide with a usable qualifier. The records are added to the
        /// storage before the note dialog opens, and the note and image are copied onto them
        /// afterwards. Both records share the same note and image. SAVE runs even when neither row
        /// qualified.
        /// </summary>
        private void _SaveMeasureResult(TimeSpan timeElapsed) {
            var form = new SaveMeasureActivityResult();
            FullMeasureActivityResultData csDto = null, kdto = null;
            // Rows with ValueQualNotReady or ValueQualNotAvaliable are never saved.
            if (_csRow.ValueQual != ValueQual.ValueQualNotReady && _csRow.ValueQual != ValueQual.ValueQualNotAvaliable) {
                csDto = FullMeasureActivityResultData.FROM_RESULT_DATA(_csRow, _data.Sample, timeElapsed);
                MeasureActivityResultsSrtorage.MEASURE_ACTIVITY_RESULTS.Add(csDto);
            }

            if (_kRow.ValueQual != ValueQual.ValueQualNotReady && _kRow.ValueQual != ValueQual.ValueQualNotAvaliable) {
                kdto = FullMeasureActivityResultData.FROM_RESULT_DATA(_kRow, _data.Sample, timeElapsed);
                MeasureActivityResultsSrtorage.MEASURE_ACTIVITY_RESULTS.Add(kdto);
            }
            // The dialog's result is not read, so Description and Image are copied whichever
            // button closes it.
            form.ShowDialog();

            if (csDto != null) {
                csDto.Description = form.Description;
                csDto.Image = form.Image;
            }

            if (kdto != null) {
                kdto.Description = form.Description;
                kdto.Image = form.Image;
            }

            MeasureActivityResultsSrtorage.SAVE();
            form.Dispose();
        }

        /// <summary>
        /// Passes the estimated, maximum and storage times straight to the timeline, which draws
        /// the progress.
        /// </summary>
        private void _SetProgress(MeasurementResult measure) {
            if (measure == null) {
                return;
            }
            timeLine.SetProgress(measure.TimeEstimated, measure.TimeMax, measure.StorageTime);
        }

        /// <summary>
        /// Colours each row's text by that row's own qualifier, using the same QUALIFICATORS table
        /// as the conclusion label.
        /// </summary>
        private void _ResultViewRowStyle(object sender, RowStyleEventArgs e) {
            // Negative handles are not data rows. _data is checked because styling can run before
            // SetParam.
            if(e.RowHandle < 0 || _data == null) {
                return;
            }
            var row = gridView2.GetRow(e.RowHandle) as MeasureActivityResultData;
            if (row == null) {
                return;
            }

            MeasureQualificator q = MeasureQualificator.QUALIFICATORS[row.ValueQual];
            e.Appearance.ForeColor = q.Color;
        }

        /// <summary>
        /// Only the value, probability and threshold columns are rewritten. Name and conclusion
        /// keep their bound text.
        /// </summary>
        private void _GridView2CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            if(e.Column != columnValue && e.Column != columnProbability && e.Column != columnThreshold) {
                return;
            }

            var data = gridView2.GetRow(e.RowHandle) as MeasureActivityResultData;
            if (data == null) {
                return;
            }

            // A row that is bound but not measured in this run shows "---" in the numeric columns
            // instead of stale zeros.
            if(!data.IsMeasured) {
                e.DisplayText = @"---";
                return;
            }

            // In the value column, "not detected" takes priority over overload. In every other
            // case the n0-formatted number stays.
            if(e.Column == columnValue) {
                if (data.NotDetected) {
                    e.DisplayText = PM1406.Properties.Resources.Not_Detected;    
                } else if (data.ValueQual == ValueQual.ValueQualOvl) {
                    e.DisplayText = PM1406.Properties.Resources.Overload;
                }
            }

            if(e.Column == columnProbability) {
                // An uncertainty is meaningless for an overload or an undetected nuclide, so it is
                // hidden there.
                if(data.ValueQual == ValueQual.ValueQualOvl || data.NotDetected) {
                    e.DisplayText = @"---";
                    return;
                }

                // Probability 12 shows as "±12". Setting DisplayText here replaces the column's n0
                // format.
                e.DisplayText = @"±" + data.Probability;
            }
        }

        private void _NavBarControl1GroupCollapsed(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e) {
            // The expanded state of the details group is saved on every toggle so that the next
            // screen opens the same way.
            PM1406.Properties.Settings.Default.ShowMeasureDetails = navBarShowDetails.Expanded;
            PM1406.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Does the same as the collapsed handler. It reads Expanded instead of assuming true.
        /// </summary>
        private void _NavBarControl1GroupExpanded(object sender, DevExpress.XtraNavBar.NavBarGroupEventArgs e) {
            PM1406.Properties.Settings.Default.ShowMeasureDetails = navBarShowDetails.Expanded;
            PM1406.Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Writes both thresholds to the device and switches to the measuring panel. It runs either
        /// from setThButton or from the first start press for a custom sample.
        /// </summary>
        private void _SetThButtonClick(object sender, EventArgs e) {
            // A threshold whose box is unchecked is sent as -1, which disables that nuclide's
            // limit on the device.
            Program.DEVICE.ThresholdActivityCs = activityThresholdCsLabel.Checked ? (double) activityThresholdCs.Value : -1;
            Program.DEVICE.ThresholdActivityK = activityThresholdKLabel.Checked ? (double) activityThresholdK.Value : -1;

            panel2Control.Visible = false;
            panel1Control.Visible = true;
        }

        /// <summary>
        /// Each box enables its own spin editor. The apply and start buttons stay enabled while at
        /// least one box is checked, so unchecking both disables both buttons and every custom run
        /// has at least one limit.
        /// </summary>
        private void _ActivityThresholdCsLabelCheckedChanged(object sender, EventArgs e) {
            activityThresholdCs.Enabled = activityThresholdCsLabel.Checked;
            setThButton.Enabled = startStopButton.Enabled = activityThresholdCsLabel.Checked || activityThresholdKLabel.Checked;
        }

        private void _ActivityThresholdKLabelCheckedChanged(object sender, EventArgs e) {
            activityThresholdK.Enabled = activityThresholdKLabel.Checked;
            setThButton.Enabled = startStopButton.Enabled = activityThresholdCsLabel.Checked || activityThresholdKLabel.Checked;
        }

        /// <summary>
        /// The container holds the binding source and the timer, so both are disposed before the
        /// base control.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the control tree with layout suspended until the end. The inner panel stacks
        /// panel2Control (threshold editors) over panel1Control (timeline, details grid,
        /// description). The grid is read-only, with sorting, filtering and menus turned off, and
        /// is bound to a binding source typed for MeasureActivityResultData. Row style and display
        /// text go through the two handlers above.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            var resources = new ComponentResourceManager(typeof(MeasureActivity));
            groupControl = new DevExpress.XtraEditors.GroupControl();
            tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            panel = new DevExpress.XtraEditors.PanelControl();
            panel2Control = new DevExpress.XtraEditors.PanelControl();
            memo = new DevExpress.XtraEditors.MemoEdit();
            tableLayoutPanel3 = new System.Windows.Forms.TableLayoutPanel();
            setThButton = new DevExpress.XtraEditors.SimpleButton();
            activityThresholdCs = new DevExpress.XtraEditors.SpinEdit();
            activityThresholdK = new DevExpress.XtraEditors.SpinEdit();
            activityThresholdCsLabel = new System.Windows.Forms.CheckBox();
            activityThresholdKLabel = new System.Windows.Forms.CheckBox();
            panel1Control = new DevExpress.XtraEditors.PanelControl();
            timeLine = new TimeLine();
            navBarControl1 = new DevExpress.XtraNavBar.NavBarControl();
            navBarShowDetails = new DevExpress.XtraNavBar.NavBarGroup();
            navBarGroupControlContainer1 = new DevExpress.XtraNavBar.NavBarGroupControlContainer();
            grid = new DevExpress.XtraGrid.GridControl();
            measureActivityResultDataBindingSource = new System.Windows.Forms.BindingSource(components);
            gridView2 = new DevExpress.XtraGrid.Views.Grid.GridView();
            columnName = new DevExpress.XtraGrid.Columns.GridColumn();
            columnConclusion = new DevExpress.XtraGrid.Columns.GridColumn();
            columnValue = new DevExpress.XtraGrid.Columns.GridColumn();
            columnProbability = new DevExpress.XtraGrid.Columns.GridColumn();
            columnThreshold = new DevExpress.XtraGrid.Columns.GridColumn();
            description = new DevExpress.XtraEditors.LabelControl();
            panelControl2 = new DevExpress.XtraEditors.PanelControl();
            checkBgLabelWarning = new DevExpress.XtraEditors.LabelControl();
            pictureOverlay = new DevExpress.XtraEditors.PictureEdit();
            conclusion = new DevExpress.XtraEditors.LabelControl();
            tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            weight = new DevExpress.XtraEditors.LabelControl();
            volume = new DevExpress.XtraEditors.LabelControl();
            picture = new DevExpress.XtraEditors.PictureEdit();
            cancelButton = new DevExpress.XtraEditors.SimpleButton();
            panelControl3 = new DevExpress.XtraEditors.PanelControl();
            continueMeasurement = new DevExpress.XtraEditors.CheckEdit();
            startStopButton = new DevExpress.XtraEditors.SimpleButton();
            backButton = new DevExpress.XtraEditors.SimpleButton();
            worker = new System.Windows.Forms.Timer(components);
            ((ISupportInitialize) groupControl).BeginInit();
            groupControl.SuspendLayout();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize) panel).BeginInit();
            panel.SuspendLayout();
            ((ISupportInitialize) panel2Control).BeginInit();
            panel2Control.SuspendLayout();
            ((ISupportInitialize) memo.Properties).BeginInit();
            tableLayoutPanel3.SuspendLayout();
            ((ISupportInitialize) activityThresholdCs.Properties).BeginInit();
            ((ISupportInitialize) activityThresholdK.Properties).BeginInit();
            ((ISupportInitialize) panel1Control).BeginInit();
            panel1Control.SuspendLayout();
            ((ISupportInitialize) navBarControl1).BeginInit();
            navBarControl1.SuspendLayout();
            navBarGroupControlContainer1.SuspendLayout();
            ((ISupportInitialize) grid).BeginInit();
            ((ISupportInitialize) measureActivityResultDataBindingSource).BeginInit();
            ((ISupportInitialize) gridView2).BeginInit();
            ((ISupportInitialize) panelControl2).BeginInit();
            panelControl2.SuspendLayout();
            ((ISupportInitialize) pictureOverlay.Properties).BeginInit();
            tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize) picture.Properties).BeginInit();
            ((ISupportInitialize) panelControl3).BeginInit();
            panelControl3.SuspendLayout();
            ((ISupportInitialize) continueMeasurement.Properties).BeginInit();
            SuspendLayout();
            // 
            // groupControl
            // 
            resources.ApplyResources(groupControl, "groupControl");
            groupControl.AppearanceCaption.Font = (System.Drawing.Font) resources.GetObject("groupControl.AppearanceCaption.Font");
            groupControl.AppearanceCaption.ForeColor = (System.Drawing.Color) resources.GetObject("groupControl.AppearanceCaption.ForeColor");
            groupControl.AppearanceCaption.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("groupControl.AppearanceCaption.GradientMode");
            groupControl.AppearanceCaption.Image = (System.Drawing.Image) resources.GetObject("groupControl.AppearanceCaption.Image");
            groupControl.AppearanceCaption.Options.UseFont = true;
            groupControl.AppearanceCaption.Options.UseForeColor = true;
            groupControl.Controls.Add(tableLayoutPanel1);
            groupControl.Name = "groupControl";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(tableLayoutPanel1, "tableLayoutPanel1");
            tableLayoutPanel1.BackColor = System.Drawing.Color.Transparent;
            tableLayoutPanel1.Controls.Add(panel, 1, 0);
            tableLayoutPanel1.Controls.Add(panelControl2, 0, 0);
            tableLayoutPanel1.Controls.Add(cancelButton, 0, 1);
            tableLayoutPanel1.Controls.Add(panelControl3, 1, 1);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // panel
            // 
            resources.ApplyResources(panel, "panel");
            panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel.Controls.Add(panel2Control);
            panel.Controls.Add(panel1Control);
            panel.Name = "panel";
            // 
            // panel2Control
            // 
            resources.ApplyResources(panel2Control, "panel2Control");
            panel2Control.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel2Control.Controls.Add(memo);
            panel2Control.Controls.Add(tableLayoutPanel3);
            panel2Control.Name = "panel2Control";
            // 
            // memo
            // 
            resources.ApplyResources(memo, "memo");
            memo.Name = "memo";
            memo.Properties.AccessibleDescription = resources.GetString("memo.Properties.AccessibleDescription");
            memo.Properties.AccessibleName = resources.GetString("memo.Properties.AccessibleName");
            memo.Properties.Appearance.ForeColor = (System.Drawing.Color) resources.GetObject("memo.Properties.Appearance.ForeColor");
            memo.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("memo.Properties.Appearance.GradientMode");
            memo.Properties.Appearance.Image = (System.Drawing.Image) resources.GetObject("memo.Properties.Appearance.Image");
            memo.Properties.Appearance.Options.UseForeColor = true;
            memo.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            memo.Properties.NullValuePrompt = resources.GetString("memo.Properties.NullValuePrompt");
            memo.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("memo.Properties.NullValuePromptShowForEmptyValue");
            memo.Properties.ReadOnly = true;
            // 
            // tableLayoutPanel3
            // 
            resources.ApplyResources(tableLayoutPanel3, "tableLayoutPanel3");
            tableLayoutPanel3.Controls.Add(setThButton, 1, 2);
            tableLayoutPanel3.Controls.Add(activityThresholdCs, 1, 0);
            tableLayoutPanel3.Controls.Add(activityThresholdK, 1, 1);
            tableLayoutPanel3.Controls.Add(activityThresholdCsLabel, 0, 0);
            tableLayoutPanel3.Controls.Add(activityThresholdKLabel, 0, 1);
            tableLayoutPanel3.Name = "tableLayoutPanel3";
            // 
            // setThButton
            // 
            resources.ApplyResources(setThButton, "setThButton");
            setThButton.Name = "setThButton";
            setThButton.Click += _SetThButtonClick;
            // 
            // activityThresholdCs
            // 
            resources.ApplyResources(activityThresholdCs, "activityThresholdCs");
            activityThresholdCs.Name = "activityThresholdCs";
            activityThresholdCs.Properties.AccessibleDescription = resources.GetString("activityThresholdCs.Properties.AccessibleDescription");
            activityThresholdCs.Properties.AccessibleName = resources.GetString("activityThresholdCs.Properties.AccessibleName");
            activityThresholdCs.Properties.Appearance.Font = (System.Drawing.Font) resources.GetObject("activityThresholdCs.Properties.Appearance.Font");
            activityThresholdCs.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("activityThresholdCs.Properties.Appearance.GradientMode");
            activityThresholdCs.Properties.Appearance.Image = (System.Drawing.Image) resources.GetObject("activityThresholdCs.Properties.Appearance.Image");
            activityThresholdCs.Properties.Appearance.Options.UseFont = true;
            activityThresholdCs.Properties.AutoHeight = (bool) resources.GetObject("activityThresholdCs.Properties.AutoHeight");
            activityThresholdCs.Properties.Buttons.AddRange(new[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            activityThresholdCs.Properties.DisplayFormat.FormatString = "{0:0}";
            activityThresholdCs.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            activityThresholdCs.Properties.EditFormat.FormatString = "{0:0}";
            activityThresholdCs.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            activityThresholdCs.Properties.IsFloatValue = false;
            activityThresholdCs.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType) resources.GetObject("activityThresholdCs.Properties.Mask.AutoComplete");
            activityThresholdCs.Properties.Mask.BeepOnError = (bool) resources.GetObject("activityThresholdCs.Properties.Mask.BeepOnError");
            activityThresholdCs.Properties.Mask.EditMask = resources.GetString("activityThresholdCs.Properties.Mask.EditMask");
            activityThresholdCs.Properties.Mask.IgnoreMaskBlank = (bool) resources.GetObject("activityThresholdCs.Properties.Mask.IgnoreMaskBlank");
            activityThresholdCs.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType) resources.GetObject("activityThresholdCs.Properties.Mask.MaskType");
            activityThresholdCs.Properties.Mask.PlaceHolder = (char) resources.GetObject("activityThresholdCs.Properties.Mask.PlaceHolder");
            activityThresholdCs.Properties.Mask.SaveLiteral = (bool) resources.GetObject("activityThresholdCs.Properties.Mask.SaveLiteral");
            activityThresholdCs.Properties.Mask.ShowPlaceHolders = (bool) resources.GetObject("activityThresholdCs.Properties.Mask.ShowPlaceHolders");
            activityThresholdCs.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("activityThresholdCs.Properties.Mask.UseMaskAsDisplayFormat");
            activityThresholdCs.Properties.MaxValue = new decimal(new[] {99999, 0, 0, 0});
            activityThresholdCs.Properties.NullValuePrompt = resources.GetString("activityThresholdCs.Properties.NullValuePrompt");
            activityThresholdCs.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("activityThresholdCs.Properties.NullValuePromptShowForEmptyValue");
            // 
            // activityThresholdK
            // 
            resources.ApplyResources(activityThresholdK, "activityThresholdK");
            activityThresholdK.Name = "activityThresholdK";
            activityThresholdK.Properties.AccessibleDescription = resources.GetString("activityThresholdK.Properties.AccessibleDescription");
            activityThresholdK.Properties.AccessibleName = resources.GetString("activityThresholdK.Properties.AccessibleName");
            activityThresholdK.Properties.Appearance.Font = (System.Drawing.Font) resources.GetObject("activityThresholdK.Properties.Appearance.Font");
            activityThresholdK.Properties.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("activityThresholdK.Properties.Appearance.GradientMode");
            activityThresholdK.Properties.Appearance.Image = (System.Drawing.Image) resources.GetObject("activityThresholdK.Properties.Appearance.Image");
            activityThresholdK.Properties.Appearance.Options.UseFont = true;
            activityThresholdK.Properties.AutoHeight = (bool) resources.GetObject("activityThresholdK.Properties.AutoHeight");
            activityThresholdK.Properties.Buttons.AddRange(new[] {new DevExpress.XtraEditors.Controls.EditorButton()});
            activityThresholdK.Properties.DisplayFormat.FormatString = "{0:0}";
            activityThresholdK.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            activityThresholdK.Properties.EditFormat.FormatString = "{0:0}";
            activityThresholdK.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            activityThresholdK.Properties.IsFloatValue = false;
            activityThresholdK.Properties.Mask.AutoComplete = (DevExpress.XtraEditors.Mask.AutoCompleteType) resources.GetObject("activityThresholdK.Properties.Mask.AutoComplete");
            activityThresholdK.Properties.Mask.BeepOnError = (bool) resources.GetObject("activityThresholdK.Properties.Mask.BeepOnError");
            activityThresholdK.Properties.Mask.EditMask = resources.GetString("activityThresholdK.Properties.Mask.EditMask");
            activityThresholdK.Properties.Mask.IgnoreMaskBlank = (bool) resources.GetObject("activityThresholdK.Properties.Mask.IgnoreMaskBlank");
            activityThresholdK.Properties.Mask.MaskType = (DevExpress.XtraEditors.Mask.MaskType) resources.GetObject("activityThresholdK.Properties.Mask.MaskType");
            activityThresholdK.Properties.Mask.PlaceHolder = (char) resources.GetObject("activityThresholdK.Properties.Mask.PlaceHolder");
            activityThresholdK.Properties.Mask.SaveLiteral = (bool) resources.GetObject("activityThresholdK.Properties.Mask.SaveLiteral");
            activityThresholdK.Properties.Mask.ShowPlaceHolders = (bool) resources.GetObject("activityThresholdK.Properties.Mask.ShowPlaceHolders");
            activityThresholdK.Properties.Mask.UseMaskAsDisplayFormat = (bool) resources.GetObject("activityThresholdK.Properties.Mask.UseMaskAsDisplayFormat");
            activityThresholdK.Properties.MaxValue = new decimal(new[] {99999, 0, 0, 0});
            activityThresholdK.Properties.NullValuePrompt = resources.GetString("activityThresholdK.Properties.NullValuePrompt");
            activityThresholdK.Properties.NullValuePromptShowForEmptyValue = (bool) resources.GetObject("activityThresholdK.Properties.NullValuePromptShowForEmptyValue");
            // 
            // activityThresholdCsLabel
            // 
            resources.ApplyResources(activityThresholdCsLabel, "activityThresholdCsLabel");
            activityThresholdCsLabel.Checked = true;
            activityThresholdCsLabel.CheckState = CheckState.Checked;
            activityThresholdCsLabel.Name = "activityThresholdCsLabel";
            activityThresholdCsLabel.UseVisualStyleBackColor = true;
            activityThresholdCsLabel.CheckedChanged += _ActivityThresholdCsLabelCheckedChanged;
            // 
            // activityThresholdKLabel
            // 
            resources.ApplyResources(activityThresholdKLabel, "activityThresholdKLabel");
            activityThresholdKLabel.Checked = true;
            activityThresholdKLabel.CheckState = CheckState.Checked;
            activityThresholdKLabel.Name = "activityThresholdKLabel";
            activityThresholdKLabel.UseVisualStyleBackColor = true;
            activityThresholdKLabel.CheckedChanged += _ActivityThresholdKLabelCheckedChanged;
            // 
            // panel1Control
            // 
            resources.ApplyResources(panel1Control, "panel1Control");
            panel1Control.Appearance.BackColor = (System.Drawing.Color) resources.GetObject("panel1Control.Appearance.BackColor");
            panel1Control.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("panel1Control.Appearance.GradientMode");
            panel1Control.Appearance.Image = (System.Drawing.Image) resources.GetObject("panel1Control.Appearance.Image");
            panel1Control.Appearance.Options.UseBackColor = true;
            panel1Control.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panel1Control.Controls.Add(timeLine);
            panel1Control.Controls.Add(navBarControl1);
            panel1Control.Controls.Add(description);
            panel1Control.Name = "panel1Control";
            // 
            // timeLine
            // 
            resources.ApplyResources(timeLine, "timeLine");
            timeLine.Name = "timeLine";
            // 
            // navBarControl1
            // 
            resources.ApplyResources(navBarControl1, "navBarControl1");
            navBarControl1.ActiveGroup = navBarShowDetails;
            navBarControl1.Controls.Add(navBarGroupControlContainer1);
            navBarControl1.Groups.AddRange(new[] {navBarShowDetails});
            navBarControl1.Name = "navBarControl1";
            navBarControl1.OptionsNavPane.ExpandedWidth = (int) resources.GetObject("resource.ExpandedWidth");
            navBarControl1.StoreDefaultPaintStyleName = true;
            navBarControl1.GroupExpanded += _NavBarControl1GroupExpanded;
            navBarControl1.GroupCollapsed += _NavBarControl1GroupCollapsed;
            // 
            // navBarShowDetails
            // 
            resources.ApplyResources(navBarShowDetails, "navBarShowDetails");
            navBarShowDetails.ControlContainer = navBarGroupControlContainer1;
            navBarShowDetails.Expanded = PM1406.Properties.Settings.Default.ShowMeasureDetails;
            navBarShowDetails.GroupClientHeight = 97;
            navBarShowDetails.GroupStyle = DevExpress.XtraNavBar.NavBarGroupStyle.ControlContainer;
            navBarShowDetails.Name = "navBarShowDetails";
            navBarShowDetails.NavigationPaneVisible = false;
            // 
            // navBarGroupControlContainer1
            // 
            resources.ApplyResources(navBarGroupControlContainer1, "navBarGroupControlContainer1");
            navBarGroupControlContainer1.Controls.Add(grid);
            navBarGroupControlContainer1.Name = "navBarGroupControlContainer1";
            // 
            // grid
            // 
            resources.ApplyResources(grid, "grid");
            grid.DataSource = measureActivityResultDataBindingSource;
            grid.EmbeddedNavigator.AccessibleDescription = resources.GetString("grid.EmbeddedNavigator.AccessibleDescription");
            grid.EmbeddedNavigator.AccessibleName = resources.GetString("grid.EmbeddedNavigator.AccessibleName");
            grid.EmbeddedNavigator.AllowHtmlTextInToolTip = (DevExpress.Utils.DefaultBoolean) resources.GetObject("grid.EmbeddedNavigator.AllowHtmlTextInToolTip");
            grid.EmbeddedNavigator.Anchor = (AnchorStyles) resources.GetObject("grid.EmbeddedNavigator.Anchor");
            grid.EmbeddedNavigator.BackgroundImage = (System.Drawing.Image) resources.GetObject("grid.EmbeddedNavigator.BackgroundImage");
            grid.EmbeddedNavigator.BackgroundImageLayout = (ImageLayout) resources.GetObject("grid.EmbeddedNavigator.BackgroundImageLayout");
            grid.EmbeddedNavigator.ImeMode = (ImeMode) resources.GetObject("grid.EmbeddedNavigator.ImeMode");
            grid.EmbeddedNavigator.TextLocation = (DevExpress.XtraEditors.NavigatorButtonsTextLocation) resources.GetObject("grid.EmbeddedNavigator.TextLocation");
            grid.EmbeddedNavigator.ToolTip = resources.GetString("grid.EmbeddedNavigator.ToolTip");
            grid.EmbeddedNavigator.ToolTipIconType = (DevExpress.Utils.ToolTipIconType) resources.GetObject("grid.EmbeddedNavigator.ToolTipIconType");
            grid.EmbeddedNavigator.ToolTipTitle = resources.GetString("grid.EmbeddedNavigator.ToolTipTitle");
            grid.MainView = gridView2;
            grid.Name = "grid";
            grid.ViewCollection.AddRange(new BaseView[] {gridView2});
            // 
            // measureActivityResultDataBindingSource
            // 
            measureActivityResultDataBindingSource.DataSource = typeof(MeasureActivityResultData);
            // 
            // gridView2
            // 
            gridView2.Appearance.Row.Font = (System.Drawing.Font) resources.GetObject("gridView2.Appearance.Row.Font");
            gridView2.Appearance.Row.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("gridView2.Appearance.Row.GradientMode");
            gridView2.Appearance.Row.Image = (System.Drawing.Image) resources.GetObject("gridView2.Appearance.Row.Image");
            gridView2.Appearance.Row.Options.UseFont = true;
            gridView2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            resources.ApplyResources(gridView2, "gridView2");
            gridView2.Columns.AddRange(new[] {columnName, columnConclusion, columnValue, columnProbability, columnThreshold});
            gridView2.FocusRectStyle = DrawFocusRectStyle.None;
            gridView2.GridControl = grid;
            gridView2.Name = "gridView2";
            gridView2.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            gridView2.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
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
            gridView2.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView2.OptionsView.ShowIndicator = false;
            gridView2.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            gridView2.RowHeight = 35;
            gridView2.RowStyle += _ResultViewRowStyle;
            gridView2.CustomColumnDisplayText += _GridView2CustomColumnDisplayText;
            // 
            // columnName
            // 
            resources.ApplyResources(columnName, "columnName");
            columnName.FieldName = "Name";
            columnName.Name = "columnName";
            // 
            // columnConclusion
            // 
            resources.ApplyResources(columnConclusion, "columnConclusion");
            columnConclusion.FieldName = "Conclusion";
            columnConclusion.Name = "columnConclusion";
            // 
            // columnValue
            // 
            resources.ApplyResources(columnValue, "columnValue");
            columnValue.DisplayFormat.FormatString = "{0:n0}";
            columnValue.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            columnValue.FieldName = "Value";
            columnValue.Name = "columnValue";
            // 
            // columnProbability
            // 
            resources.ApplyResources(columnProbability, "columnProbability");
            columnProbability.DisplayFormat.FormatString = "{0:n0}";
            columnProbability.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            columnProbability.FieldName = "Probability";
            columnProbability.Name = "columnProbability";
            // 
            // columnThreshold
            // 
            resources.ApplyResources(columnThreshold, "columnThreshold");
            columnThreshold.DisplayFormat.FormatString = "{0:n0}";
            columnThreshold.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            columnThreshold.FieldName = "Threshold";
            columnThreshold.Name = "columnThreshold";
            // 
            // description
            // 
            resources.ApplyResources(description, "description");
            description.Appearance.DisabledImage = (System.Drawing.Image) resources.GetObject("description.Appearance.DisabledImage");
            description.Appearance.ForeColor = (System.Drawing.Color) resources.GetObject("description.Appearance.ForeColor");
            description.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("description.Appearance.GradientMode");
            description.Appearance.HoverImage = (System.Drawing.Image) resources.GetObject("description.Appearance.HoverImage");
            description.Appearance.Image = (System.Drawing.Image) resources.GetObject("description.Appearance.Image");
            description.Appearance.PressedImage = (System.Drawing.Image) resources.GetObject("description.Appearance.PressedImage");
            description.Name = "description";
            // 
            // panelControl2
            // 
            resources.ApplyResources(panelControl2, "panelControl2");
            panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl2.Controls.Add(checkBgLabelWarning);
            panelControl2.Controls.Add(pictureOverlay);
            panelControl2.Controls.Add(conclusion);
            panelControl2.Controls.Add(tableLayoutPanel2);
            panelControl2.Controls.Add(picture);
            panelControl2.Name = "panelControl2";
            // 
            // checkBgLabelWarning
            // 
            resources.ApplyResources(checkBgLabelWarning, "checkBgLabelWarning");
            checkBgLabelWarning.Appearance.DisabledImage = (System.Drawing.Image) resources.GetObject("checkBgLabelWarning.Appearance.DisabledImage");
            checkBgLabelWarning.Appearance.ForeColor = (System.Drawing.Color) resources.GetObject("checkBgLabelWarning.Appearance.ForeColor");
            checkBgLabelWarning.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("checkBgLabelWarning.Appearance.GradientMode");
            checkBgLabelWarning.Appearance.HoverImage = (System.Drawing.Image) resources.GetObject("checkBgLabelWarning.Appearance.HoverImage");
            checkBgLabelWarning.Appearance.Image = (System.Drawing.Image) resources.GetObject("checkBgLabelWarning.Appearance.Image");
            checkBgLabelWarning.Appearance.PressedImage = (System.Drawing.Image) resources.GetObject("checkBgLabelWarning.Appearance.PressedImage");
            checkBgLabelWarning.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            checkBgLabelWarning.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            checkBgLabelWarning.Name = "checkBgLabelWarning";
            // 
            // pictureOverlay
            // 
            resources.ApplyResources(pictureOverlay, "pictureOverlay");
            pictureOverlay.EditValue = PM1406.Properties.Resources.Unknown_bmp;
            pictureOverlay.Name = "pictureOverlay";
            pictureOverlay.Properties.AccessibleDescription = resources.GetString("pictureOverlay.Properties.AccessibleDescription");
            pictureOverlay.Properties.AccessibleName = resources.GetString("pictureOverlay.Properties.AccessibleName");
            pictureOverlay.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            // 
            // conclusion
            // 
            resources.ApplyResources(conclusion, "conclusion");
            conclusion.Appearance.DisabledImage = (System.Drawing.Image) resources.GetObject("conclusion.Appearance.DisabledImage");
            conclusion.Appearance.Font = (System.Drawing.Font) resources.GetObject("conclusion.Appearance.Font");
            conclusion.Appearance.GradientMode = (System.Drawing.Drawing2D.LinearGradientMode) resources.GetObject("conclusion.Appearance.GradientMode");
            conclusion.Appearance.HoverImage = (System.Drawing.Image) resources.GetObject("conclusion.Appearance.HoverImage");
            conclusion.Appearance.Image = (System.Drawing.Image) resources.GetObject("conclusion.Appearance.Image");
            conclusion.Appearance.PressedImage = (System.Drawing.Image) resources.GetObject("conclusion.Appearance.PressedImage");
            conclusion.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            conclusion.Name = "conclusion";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(tableLayoutPanel2, "tableLayoutPanel2");
            tableLayoutPanel2.Controls.Add(weight, 0, 1);
            tableLayoutPanel2.Controls.Add(volume, 0, 0);
            tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // weight
            // 
            resources.ApplyResources(weight, "weight");
            weight.Name = "weight";
            // 
            // volume
            // 
            resources.ApplyResources(volume, "volume");
            volume.Name = "volume";
            // 
            // picture
            // 
            resources.ApplyResources(picture, "picture");
            picture.Name = "picture";
            picture.Properties.AccessibleDescription = resources.GetString("picture.Properties.AccessibleDescription");
            picture.Properties.AccessibleName = resources.GetString("picture.Properties.AccessibleName");
            picture.Properties.ReadOnly = true;
            picture.Properties.ShowMenu = false;
            // 
            // cancelButton
            // 
            resources.ApplyResources(cancelButton, "cancelButton");
            cancelButton.Name = "cancelButton";
            cancelButton.Click += _CancelButtonClick;
            // 
            // panelControl3
            // 
            resources.ApplyResources(panelControl3, "panelControl3");
            panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            panelControl3.Controls.Add(continueMeasurement);
            panelControl3.Controls.Add(startStopButton);
            panelControl3.Controls.Add(backButton);
            panelControl3.Name = "panelControl3";
            // 
            // continueMeasurement
            // 
            resources.ApplyResources(continueMeasurement, "continueMeasurement");
            continueMeasurement.Name = "continueMeasurement";
            continueMeasurement.Properties.AccessibleDescription = resources.GetString("continueMeasurement.Properties.AccessibleDescription");
            continueMeasurement.Properties.AccessibleName = resources.GetString("continueMeasurement.Properties.AccessibleName");
            continueMeasurement.Properties.AutoHeight = (bool) resources.GetObject("continueMeasurement.Properties.AutoHeight");
            continueMeasurement.Properties.Caption = resources.GetString("continueMeasurement.Properties.Caption");
            continueMeasurement.Properties.DisplayValueChecked = resources.GetString("continueMeasurement.Properties.DisplayValueChecked");
            continueMeasurement.Properties.DisplayValueGrayed = resources.GetString("continueMeasurement.Properties.DisplayValueGrayed");
            continueMeasurement.Properties.DisplayValueUnchecked = resources.GetString("continueMeasurement.Properties.DisplayValueUnchecked");
            // 
            // startStopButton
            // 
            resources.ApplyResources(startStopButton, "startStopButton");
            startStopButton.Name = "startStopButton";
            startStopButton.Click += _StartStopButtonClick;
            // 
            // backButton
            // 
            resources.ApplyResources(backButton, "backButton");
            backButton.Name = "backButton";
            backButton.Click += _BackButtonClick;
            // 
            // worker
            // 
            worker.Interval = PM1406.Properties.Settings.Default.TimersInterval;
            worker.Tick += _WorkerTick;
            // 
            // MeasureActivity
            // 
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(groupControl);
            MinimumSize = new System.Drawing.Size(600, 430);
            Name = "MeasureActivity";
            ((ISupportInitialize) groupControl).EndInit();
            groupControl.ResumeLayout(false);
            tableLayoutPanel1.ResumeLayout(false);
            ((ISupportInitialize) panel).EndInit();
            panel.ResumeLayout(false);
            ((ISupportInitialize) panel2Control).EndInit();
            panel2Control.ResumeLayout(false);
            panel2Control.PerformLayout();
            ((ISupportInitialize) memo.Properties).EndInit();
            tableLayoutPanel3.ResumeLayout(false);
            tableLayoutPanel3.PerformLayout();
            ((ISupportInitialize) activityThresholdCs.Properties).EndInit();
            ((ISupportInitialize) activityThresholdK.Properties).EndInit();
            ((ISupportInitialize) panel1Control).EndInit();
            panel1Control.ResumeLayout(false);
            ((ISupportInitialize) navBarControl1).EndInit();
            navBarControl1.ResumeLayout(false);
            navBarGroupControlContainer1.ResumeLayout(false);
            ((ISupportInitialize) grid).EndInit();
            ((ISupportInitialize) measureActivityResultDataBindingSource).EndInit();
            ((ISupportInitialize) gridView2).EndInit();
            ((ISupportInitialize) panelControl2).EndInit();
            panelControl2.ResumeLayout(false);
            ((ISupportInitialize) pictureOverlay.Properties).EndInit();
            tableLayoutPanel2.ResumeLayout(false);
            tableLayoutPanel2.PerformLayout();
            ((ISupportInitialize) picture.Properties).EndInit();
            ((ISupportInitialize) panelControl3).EndInit();
            panelControl3.ResumeLayout(false);
            ((ISupportInitialize) continueMeasurement.Properties).EndInit();
            ResumeLayout(false);
        }
    }
}
