/*
 * Builds the main window in code and switches its content between views. The command buttons and
 * the background-needed event call SetView, which creates a view for a ViewType, puts it in the
 * panel, disposes the one before and hands it a parameter through IView. The configuration and
 * standard drop-downs read from and write to Program's state. A one-second timer refreshes the
 * device status line. IsOperationInProgress locks the commands and selectors while a view runs an
 * operation.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Pm1406DeviceLibrary;
using PM1406.Components;
using PM1406.Utils;

namespace PM1406.Forms
{
    /// <summary>
    /// The main window: commands, the configuration and standard selectors, a status line and a
    /// panel that hosts one view at a time.
    /// </summary>
    public class MainForm : Form
    {
        private readonly Panel _viewPanel = new Panel { Dock = DockStyle.Fill };
        private readonly ToolStrip _commands = new ToolStrip();
        private readonly ToolStrip _selectors = new ToolStrip();
        private readonly ToolStripComboBox _configurations = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
        private readonly ToolStripComboBox _standards = new ToolStripComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 220 };
        private readonly ToolStripStatusLabel _status = new ToolStripStatusLabel();
        /// <summary>
        /// This is the Windows Forms timer, so Tick runs on the UI thread and _ShowStatus can set
        /// the label directly.
        /// </summary>
        private readonly Timer _statusTimer = new Timer { Interval = 1000 };
        private Control _view;
        /// <summary>
        /// Incremented by every SetView call, so a call can tell whether another switch happened
        /// while its view was being built.
        /// </summary>
        private int _viewCount;
        /// <summary>
        /// True while this form refills a drop-down, so the SelectedIndexChanged handlers do not
        /// pass the refill back to Program as a user choice.
        /// </summary>
        private bool _loading;
        private bool _isOperationInProgress;

        public MainForm()
        {
            Text = "PM1406";
            StartPosition = FormStartPosition.Manual;
            Bounds = new System.Drawing.Rectangle(0, 0, 1024, 768);
            _AddCommand("Main", ViewType.MAIN);
            _AddCommand("Measure background", ViewType.MEASURE_BACKGROUND);
            _AddCommand("Check background", ViewType.CHECK_BACKGROUND);
            _AddCommand("Browse samples", ViewType.BROWSE_SAMPLE);
            _AddCommand("Standards", ViewType.VIEW_STANDARDS);
            _AddCommand("Configurations", ViewType.MANAGE_CONFIGURATIONS);
            _AddCommand("Options", ViewType.OPTIONS);
            // This command does not go through SetView, so the current view stays in place.
            _commands.Items.Add("Update from web service", null, (sender, e) => _UpdateFromWebService());
            _selectors.Items.AddRange(new ToolStripItem[] { new ToolStripLabel("Configuration:"), _configurations, new ToolStripLabel("Standard:"), _standards });
            _configurations.SelectedIndexChanged += (sender, e) => { if (!_loading) Program.SET_CONFIGURATION((string)_configurations.SelectedItem); };
            _standards.SelectedIndexChanged += (sender, e) => { if (!_loading) Program.SET_STANDARD((Standard)_standards.SelectedItem); };
            var statusStrip = new StatusStrip();
            statusStrip.Items.Add(_status);
            // The fill panel comes first in the collection, so it is docked last and takes only
            // the space the strips leave. Of the two top strips, _commands ends up above
            // _selectors.
            Controls.AddRange(new Control[] { _viewPanel, _selectors, _commands, statusStrip });
            LoadConfigurations();
            _LoadStandards();
            // These are Program's events, so the handlers are removed again in OnFormClosed.
            Program.STANDARDS_LIST_CHANGED += _LoadStandards;
            Program.DEVICE_BACKGROUND_MEASURE_NEEDED += _OnBackgroundMeasureNeeded;
            _statusTimer.Tick += (sender, e) => _ShowStatus();
            _statusTimer.Start();
        }

        /// <summary>
        /// While true the user can't leave the running view.
        /// </summary>
        public bool IsOperationInProgress
        {
            get { return _isOperationInProgress; }
            // Both strips are disabled together. The running view cannot be left through a
            // command, and the configuration or standard cannot be changed under it.
            set { _isOperationInProgress = value; _commands.Enabled = _selectors.Enabled = !value; }
        }

        public void SetView(ViewType type, object param)
        {
            // Example: SetView(A) makes the count 1. If A's constructor calls SetView(B), the
            // count becomes 2 and B is installed. Back in the outer call, 1 differs from 2, so A
            // is disposed and B stays.
            var count = ++_viewCount;
            Control view = _CreateView(type);
            // A view's constructor may itself switch to another view; that switch wins.
            if (count != _viewCount)
            {
                view.Dispose();
                return;
            }
            // The new view is added before the old one is removed and disposed. SetParam runs only
            // once the view is docked in the panel. Every type _CreateView returns must implement
            // IView, or the cast at the end throws.
            var previous = _view;
            _view = view;
            view.Dock = DockStyle.Fill;
            _viewPanel.Controls.Add(view);
            if (previous != null)
            {
                _viewPanel.Controls.Remove(previous);
                previous.Dispose();
            }
            ((IView)view).SetParam(param);
        }

        public void TryToReReturnToMainView()
        {
            // Does nothing while an operation is in progress.
            if (!IsOperationInProgress)
                SetView(ViewType.MAIN, null);
        }

        public void LoadConfigurations()
        {
            _loading = true;
            _configurations.Items.Clear();
            _configurations.Items.AddRange(Properties.Settings.Default.ConfigurationList.Cast<object>().ToArray());
            // The match ignores case, so a saved "default" selects "Default". When no name
            // matches, FindIndex gives -1 and nothing is selected.
            _configurations.SelectedIndex = _configurations.Items.Cast<string>().ToList().FindIndex(name => name.Equals(Properties.Settings.Default.CurrentConfiguration, StringComparison.CurrentCultureIgnoreCase));
            _loading = false;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // The main view is set up first and then replaced by the background check when one is
            // due. The current standard is passed to Program.SET_STANDARD again once the main view
            // exists.
            SetView(ViewType.MAIN, null);
            Program.SET_STANDARD(Program.CURRENT_STANDARD);
            if (Program.DEVICE.IsBkgMeasured && _IsBackgroundCheckDue())
                SetView(ViewType.CHECK_BACKGROUND, null);
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            Program.STANDARDS_LIST_CHANGED -= _LoadStandards;
            Program.DEVICE_BACKGROUND_MEASURE_NEEDED -= _OnBackgroundMeasureNeeded;
            _statusTimer.Stop();
            base.OnFormClosed(e);
        }

        private static bool _IsBackgroundCheckDue()
        {
            // Intervals count from the last check. A weekly check made on day 1 is due from the
            // same time on day 8. AddMonths keeps the day where it can, and otherwise moves to the
            // last day of a shorter month. Any interval value not listed means no check is due.
            var last = Properties.Settings.Default.checkBackgroundLastTime;
            switch ((CheckBackgroundIntervals)Properties.Settings.Default.checkBackgroundInterval)
            {
                case CheckBackgroundIntervals.WEEKLY:
                    return last.AddDays(7) <= DateTime.Now;
                case CheckBackgroundIntervals.MONTHLY:
                    return last.AddMonths(1) <= DateTime.Now;
                case CheckBackgroundIntervals.YEARLY:
                    return last.AddYears(1) <= DateTime.Now;
                default:
                    return false;
            }
        }

        private static Control _CreateView(ViewType type)
        {
            switch (type)
            {
                case ViewType.MEASURE_BACKGROUND: return new MeasureBackground();
                case ViewType.CHECK_BACKGROUND: return new BackgroundCheck();
                case ViewType.SELECT_DENSITY: return new SelectDensity();
                case ViewType.MEASURE_ACTIVITY: return new MeasureActivity();
                case ViewType.BROWSE_SAMPLE: return new BrowseSample();
                case ViewType.VIEW_STANDARDS: return new Standards();
                case ViewType.MANAGE_CONFIGURATIONS: return new Configurations();
                case ViewType.OPTIONS: return new Options();
                // ViewType.MAIN and any type not listed give MainView.
                default: return new MainView();
            }
        }

        private void _AddCommand(string text, ViewType type)
        {
            // The lambda captures this call's type, so each button keeps its own view type.
            _commands.Items.Add(text, null, (sender, e) => SetView(type, null));
        }

        private void _LoadStandards()
        {
            _loading = true;
            _standards.Items.Clear();
            _standards.Items.AddRange(Program.STANDARDS.Cast<object>().ToArray());
            _standards.SelectedItem = Program.CURRENT_STANDARD;
            _loading = false;
        }

        private void _OnBackgroundMeasureNeeded(object sender, EventArgs e)
        {
            // Shows the warning, then opens background measurement.
            XtraMessageBox.Show(Properties.Resources.YouHaveToMeasureBackgroundFirst, Properties.Resources.Warning, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            SetView(ViewType.MEASURE_BACKGROUND, null);
        }

        private static void _UpdateFromWebService()
        {
            // On any failure of the fetch, only the error box is shown and nothing is reloaded. On
            // success, the standards are reloaded before the samples.
            try
            {
                WebServiceData.FETCH();
            }
            catch (Exception)
            {
                XtraMessageBox.Show(Properties.Resources.Error, Properties.Resources.Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            Program.LOAD_STANDARDS();
            Program.LOAD_SAMPLES();
        }

        private void _ShowStatus()
        {
            // Only DeviceStateNone shows as not connected. Any other state shows Ready and the
            // serial number.
            _status.Text = Program.DEVICE.DeviceState == DeviceState.DeviceStateNone
                ? Properties.Resources.Not_Connected
                : Properties.Resources.Ready + "   " + Program.DEVICE.SerialNumber;
        }
    }
}
