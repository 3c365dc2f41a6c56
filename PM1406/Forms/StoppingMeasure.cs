using System.Windows.Forms;

namespace PM1406.Forms
{
    /// <summary>
    /// Asked when a running measurement is stopped: Yes stops and keeps the result (offered only
    /// when there is one to keep), No keeps measuring, Cancel stops without keeping.
    /// </summary>
    public class StoppingMeasure : Form
    {
        public StoppingMeasure(bool canSave)
        {
            Text = Properties.Resources.Stop;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(420, 90);
            Controls.Add(new Label { Text = "Stop the measurement?", Location = new System.Drawing.Point(12, 12), AutoSize = true });
            var save = _AddButton("Stop and save", DialogResult.Yes, 12);
            save.Enabled = canSave;
            CancelButton = _AddButton("Continue", DialogResult.No, 146);
            _AddButton("Stop", DialogResult.Cancel, 280);
        }

        private Button _AddButton(string text, DialogResult result, int left)
        {
            var button = new Button { Text = text, DialogResult = result, Location = new System.Drawing.Point(left, 48), Size = new System.Drawing.Size(128, 28) };
            Controls.Add(button);
            return button;
        }
    }
}
