/*
 * A fixed dialog, titled as a completed measurement, that takes a free-text note and optionally a
 * picture from disk. The caller reads Description and Image once it closes. The multi-line box
 * does not accept Return, so Enter presses OK through AcceptButton. Closing with the window's
 * close box gives DialogResult.Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PM1406.Utils;

namespace PM1406.Forms
{
    /// <summary>
    /// Asks a note and an optional picture for the measured sample.
    /// </summary>
    public class SaveMeasureActivityResult : Form
    {
        private readonly TextBox _description = new TextBox { Multiline = true, Location = new Point(12, 12), Size = new Size(396, 90) };
        private readonly PictureBox _picture = new PictureBox { Location = new Point(12, 110), Size = new Size(120, 90), SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle };

        public string Description { get { return _description.Text; } }

        /// <summary>
        /// Null until a picture has been chosen.
        /// </summary>
        public Image Image { get { return _picture.Image; } }

        public SaveMeasureActivityResult()
        {
            Text = Properties.Resources.MeasurementCompleted;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(420, 250);
            var pictureButton = new Button { Text = "Picture...", Location = new Point(140, 110), Size = new Size(100, 28) };
            pictureButton.Click += _PictureButtonClick;
            var okButton = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(308, 210), Size = new Size(100, 28) };
            Controls.AddRange(new Control[] { _description, _picture, pictureButton, okButton });
            AcceptButton = okButton;
        }

        private void _PictureButtonClick(object sender, EventArgs e)
        {
            // One filter entry lists all the accepted picture extensions together.
            using (var dialog = new OpenFileDialog { Filter = "Images|*.jpg;*.jpeg;*.png;*.bmp;*.gif" })
            {
                // FROM_FILE copies the picture into a new Bitmap, so the chosen file is not held
                // open while the dialog shows it.
                if (dialog.ShowDialog() == DialogResult.OK)
                    _picture.Image = Serializer.FROM_FILE(dialog.FileName);
            }
        }
    }
}
