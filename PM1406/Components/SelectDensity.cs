/*
 * Acts as a wizard step that gets a sample through SetParam, lets the user pick a fill level on
 * the track bar and derives volume and weight from it, then hands them on to the measurement view.
 * SetParam must run before the track bar changes, because the track bar handler reads _sample.
 * Setting the track bar to 4 in SetParam runs that handler, which fills in the first values.
 */
using System;
using System.Windows.Forms;
using PM1406.Forms;

namespace PM1406.Components
{
    public partial class SelectDensity : DevExpress.XtraEditors.XtraUserControl, IView
    {
        private Pm1406DeviceLibrary.Sample _sample;

        public SelectDensity()
        {
            InitializeComponent();
        }

        public void SetParam(object obj)
        {
            _sample = (Pm1406DeviceLibrary.Sample) obj;
            picture.Image = _sample.Picture.Image;
            groupControl.Text += string.Format(": {0}", _sample.Title);
            description.Text = _sample.Description;
            helpText.Text = _sample.HelpText;
            volume.Properties.ReadOnly = false;
            weight.Properties.ReadOnly = false;
            // The track bar handler multiplies by this step, so each of the five positions (0 to
            // 4) adds 125 to the volume.
            volume.Properties.Increment = 125;
            // Both editors share one handler, so editing either one rechecks whether Next may be
            // enabled.
            weight.ValueChanged += _WeightEditValueChanged;
            volume.ValueChanged += _WeightEditValueChanged;
            trackBar.Value = 4;
            pictureBox1.Parent = picture;
            pictureBox1.BackColor = System.Drawing.Color.Transparent;
        }

        private void _TrackBarEditValueChanged(object sender, EventArgs e)
        {
            switch (trackBar.Value)
            {
                case 0:
                    pictureBox1.Image = Properties.Resources.cup_04;
                    break;
                case 1:
                    pictureBox1.Image = Properties.Resources.cup_03;
                    break;
                case 2:
                    pictureBox1.Image = Properties.Resources.cup_02;
                    break;
                case 3:
                    pictureBox1.Image = Properties.Resources.cup_01;
                    break;
                case 4:
                    pictureBox1.Image = Properties.Resources.cup_00;
                    break;
            }
            // The weight limits are 0.2 and 1.6 times the volume; at position 4 the volume is 500,
            // so weight may range from 100 to 800, and at position 0 both limits are 0.
            weight.Properties.MaxValue = trackBar.Value*volume.Properties.Increment*1.6m;
            weight.Properties.MinValue = trackBar.Value * volume.Properties.Increment * 0.2m;
            // For the unknown sample the weight is not recomputed and keeps whatever the user
            // entered.
            if (_sample.Id != Pm1406DeviceLibrary.Sample.UNKNOWN_SAMPLE_ID)
            {
                weight.Value = trackBar.Value*volume.Properties.Increment*(decimal) _sample.Density;
            }
            volume.Value = trackBar.Value*volume.Properties.Increment;
        }

        private void _CancelButtonClick(object sender, EventArgs e)
        {
            Program.MAIN_FORM.TryToReReturnToMainView();
        }

        private void _NextButtonClick(object sender, EventArgs e)
        {
            // VolumeFactor scales the position to the range 0 to 1, so position 3 gives 0.75.
            Program.MAIN_FORM.SetView(ViewType.MEASURE_ACTIVITY, new MeasureActivityData()
                                                                     {
                                                                         Sample = _sample,
                                                                         VolumeFactor = trackBar.Value/4.0,
                                                                         Volume = volume.Value,
                                                                         Weight = weight.Value
                                                                     });
        }

        private void _WeightEditValueChanged(object sender, EventArgs e)
        {
            // Position 0 sets the volume to 0, which keeps Next disabled.
            nextButton.Enabled = volume.Value > 0 && weight.Value > 0;
        }
    }
}
