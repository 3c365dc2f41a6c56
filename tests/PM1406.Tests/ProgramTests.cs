/*
 * End-to-end tests of the running program under ProgramFixture. Every test starts from the
 * fixture's Reset: main configuration, standard 1, MainView and an idle detector. Tests act on the
 * UI thread through F.Ui and answer modal dialogs through F.Do, DoAnswering and Answer. They reach
 * private fields and methods through Get and Call, and change the simulated detector's input with
 * F.Source. Tests that measure call F.Background first; that background is measured once and
 * shared by the whole collection. The tests after "The rules." call single private rules such as
 * _CHOOSE_QUALIFICATOR and _CollectResult directly, and put back any storage file they overwrite.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Pm1406DeviceLibrary;
using PM1406.Components;
using PM1406.Forms;
using PM1406.Utils;
using WebServiceStandIn;
using Xunit;
using static PM1406.Tests.ProgramFixture;
using R = PM1406.Properties.Resources;
using Settings = PM1406.Properties.Settings;

namespace PM1406.Tests
{
    /// <summary>
    /// The program's jobs, each through its own code as the main window joins it (MainForm, the views and their
    /// handlers, Program's calls), on the simulated detector, then the rules they rest on.
    /// </summary>
    [Collection("program")]
    public class ProgramTests
    {
        /// <summary>
        /// Shared by every test of the "program" collection; state such as the measured background
        /// carries over from one test to the next.
        /// </summary>
        private readonly ProgramFixture F;

        public ProgramTests(ProgramFixture fixture)
        {
            F = fixture;
            // xunit builds a new instance for each test, so this reset runs before every test
            // whatever the previous one left behind.
            F.Reset();
        }

        /// <summary>
        /// Read on each use because Program.DEVICE is static and can be replaced.
        /// </summary>
        private static Pm1406Device D => Program.DEVICE;

        private static ToolStripComboBox Selector(string name) => Get<ToolStripComboBox>(Window, name);

        /// <summary>
        /// Sorted, so comparisons ignore the order in which lists were loaded.
        /// </summary>
        private static int[] Ids(IEnumerable<Sample> samples) => samples.Select(s => s.Id).OrderBy(i => i).ToArray();

        private static int[] Ids(IEnumerable<Standard> standards) => standards.Select(s => s.Id).OrderBy(i => i).ToArray();

        /// <summary>
        /// Parses the first space-separated word of the help text with the current culture. It
        /// gives -1 when that word is no number, such as before the first reading, which keeps
        /// "&gt; 0" waits waiting.
        /// </summary>
        private static double DoseRate(MainView view)
        {
            double value;
            return double.TryParse(Get<Control>(view, "derHelpText").Text.Split(' ')[0], out value) ? value : -1;
        }

        [Fact]
        public void StartLoadsTheShippedDataAndShowsTheMainWindow()
        {
            // Captured by the fixture at start, before it answered the background prompt.
            Assert.Equal(new[] { 1 }, F.StartStandards);
            Assert.Equal(new[] { -1, 101, 102, 103 }, F.StartSamples.OrderBy(i => i));
            Assert.Equal(new[] { 102 }, F.StartRecent);
            // The configuration had no background: MainView opened, then the prompt, then MeasureBackground.
            Assert.Equal("MainView", F.ViewUnderStartPrompt);
            Assert.Equal(R.YouHaveToMeasureBackgroundFirst, F.StartPrompt.Text);
            Assert.Equal(1, D.CurrentStandard.Id);
            // Until also fails if any dialog opens while waiting for the status text.
            F.Until(() => F.Ui(() => Get<ToolStripStatusLabel>(Window, "_status").Text) == R.Ready + "   14060042", 30);
            F.Ui(() =>
            {
                Assert.True(Window.Visible);
                Assert.Equal(F.Main, Selector("_configurations").SelectedItem);
                Assert.Equal(1, ((Standard)Selector("_standards").SelectedItem).Id);
                // The gallery shows the unknown sample (-1) and recent 102, but not 101, which is
                // loaded but not in the recent list.
                var shown = Gallery(Assert.IsType<MainView>(F.View));
                Assert.Contains(-1, shown);
                Assert.Contains(102, shown);
                Assert.DoesNotContain(101, shown);
            });
        }

        [Fact]
        public void EveryViewOpensThroughSetView()
        {
            var sample = Program.SAMPLES.First(s => s.Id == 101);
            var data = new MeasureActivityData { Sample = sample, Volume = 500, Weight = 500, VolumeFactor = 1 };
            // MeasureActivity hands over to MeasureBackground while no background is stored.
            var names = new[] { "MainView", "MainView", "MeasureBackground", "BackgroundCheck", "SelectDensity",
                D.IsBkgMeasured ? "MeasureActivity" : "MeasureBackground", "BrowseSample", "Standards", "Configurations", "Options", "MainView" };
            foreach (ViewType type in Enum.GetValues(typeof(ViewType)))
            {
                // SELECT_DENSITY takes a Sample and MEASURE_ACTIVITY a MeasureActivityData; the
                // other views get null.
                var param = type == ViewType.SELECT_DENSITY ? sample : type == ViewType.MEASURE_ACTIVITY ? (object)data : null;
                F.Ui(() =>
                {
                    Window.SetView(type, param);
                    var view = F.View;
                    // Forces a synchronous repaint, so a view that fails to draw fails within this
                    // Ui call.
                    view.Refresh();
                    Assert.Equal(names[(int)type], view.GetType().Name);
                    Assert.True(view.Visible && view.Width > 0 && view.Height > 0, type + " is not shown");
                });
            }
        }

        [Fact]
        public void UpdateFromTheWebServiceLoadsEveryPageAndKeepsTheDataWhenItFails()
        {
            F.WebUpdate();
            Assert.True(WebServiceData.IS_DOWNLOADED);
            // The stand-in serves two standards and three samples in pages of two.
            Assert.Equal(new[] { 2, 3 }, Ids(WebServiceData.READ_STANDARDS()));
            Assert.Equal(new[] { 201, 202, 203 }, Ids(WebServiceData.READ_SAMPLES()));
            Assert.Equal(new[] { 1, 2, 3 }, Ids(Program.STANDARDS));
            Assert.Equal(new[] { -1, 101, 102, 103, 201, 202, 203 }, Ids(Program.SAMPLES));
            Assert.Equal(3, F.Ui(() => Selector("_standards").Items.Count));
            F.Server.Dispose();
            try
            {
                Assert.ThrowsAny<WebException>(() => WebServiceData.FETCH());
                // Do asserts that exactly one dialog opened, the error box, answered OK.
                var error = F.Do(() => Command("Update from web service").PerformClick(), DialogResult.OK);
                Assert.Equal(R.Error, error[0].Text);
                // The cache and the loaded lists are as before the failure: 7 samples is the 4
                // shipped plus the 3 served.
                Assert.Equal(new[] { 2, 3 }, Ids(WebServiceData.READ_STANDARDS()));
                Assert.Equal(new[] { 1, 2, 3 }, Ids(Program.STANDARDS));
                Assert.Equal(7, Program.SAMPLES.Count);
            }
            finally
            {
                // Restarted on the same URI in finally, so later tests and WebUpdate still find it
                // even if an assertion failed.
                F.Server = new WebServiceServer(F.WebUri, Path.Combine(F.Bin, "data"));
            }
        }

        [Fact]
        public void DoseRateShowsAValueThatRisesWithTheSourceUntilStopped()
        {
            var view = F.Ui(() => Assert.IsType<MainView>(F.View));
            F.Ui(() => Press(view, "derStartButton"));
            Assert.True(F.Ui(() => Window.IsOperationInProgress));
            // Waits for the first reading; DoseRate is -1 until one is shown.
            F.Until(() => F.Ui(() => DoseRate(view)) > 0, 30);
            var low = F.Ui(() => DoseRate(view));
            F.Source("background = 200; cs137 = 100");
            // The stronger source must raise the reading above three times the first value.
            F.Until(() => F.Ui(() => DoseRate(view)) > 3 * low, 60);
            F.Ui(() =>
            {
                // The same button stops the measurement it started.
                Press(view, "derStartButton");
                Assert.False(Window.IsOperationInProgress);
                Assert.Equal(R.Start, Get<Control>(view, "derStartButton").Text);
            });
            Assert.Equal(CurrentProcessState.Stop, D.ProcessState);
            // The device goes back to connected only after a while, so this waits for it.
            Make.WaitFor(() => D.DeviceState == DeviceState.DeviceStateConnected, 30);
        }

        [Fact]
        public void SelectingAConfigurationAppliesItToTheDetector()
        {
            var other = F.Config("other");
            // The stored standard is no longer there: the first loaded one stands in.
            F.Ui(() => { Settings.Default.ConfigurationList.Add(other); Settings.Default.CurrentStandard = 99; Window.LoadConfigurations(); });
            // The new configuration has no stored background, hence the single prompt that Do
            // expects.
            var asked = F.Do(() => Selector("_configurations").SelectedItem = other, DialogResult.OK);
            Assert.Equal(R.YouHaveToMeasureBackgroundFirst, asked[0].Text);
            // Reload reads the settings as saved, proving they were written and not only set in
            // memory.
            F.Ui(() => Settings.Default.Reload());
            Assert.Equal(other, Settings.Default.CurrentConfiguration);
            Assert.Equal(other, D.SettingsStringKey);
            // Standard 99 gives way to standard 1 both on the device and in the saved settings.
            Assert.Equal(1, D.CurrentStandard.Id);
            Assert.Equal(1, Settings.Default.CurrentStandard);
            Assert.False(D.IsBkgMeasured);
            F.Ui(() => Assert.IsType<MeasureBackground>(F.View));
            // Main may or may not have a background by now, depending on which tests ran, so
            // however many dialogs come are accepted.
            F.DoAnswering(() => Selector("_configurations").SelectedItem = F.Main, DialogResult.OK);
            Assert.Equal(F.Main, D.SettingsStringKey);
        }

        [Fact]
        public void ConfigurationsAreAddedRemovedAndSavedAndTheMainListFollows()
        {
            F.Ui(() =>
            {
                Window.SetView(ViewType.MANAGE_CONFIGURATIONS, null);
                var view = F.View;
                var list = Get<ListBoxControl>(view, "configList");
                Assert.Equal(new[] { F.Main }, list.Items.Cast<string>());
                // Each round opens the name field, types a name and confirms it, adding "first"
                // and then "second".
                foreach (var name in new[] { "first", "second" })
                {
                    Press(view, "addButton");
                    Get<TextEdit>(view, "newConfigName").Text = name;
                    Press(view, "newButton");
                }
                list.SelectedIndex = -1;
                Press(view, "removeButton"); // nothing selected: nothing removed
                // Main, "first" and "second".
                Assert.Equal(3, list.ItemCount);
                // Index 1 is "first", so "second" remains.
                list.SelectedIndex = 1;
                Press(view, "removeButton");
                Press(view, "saveButton");
                Settings.Default.Reload();
                Assert.Equal(new[] { F.Main, "second" }, Settings.Default.ConfigurationList.Cast<string>());
                Assert.Equal(new[] { F.Main, "second" }, Selector("_configurations").Items.Cast<string>());
                // Saving keeps main selected and returns the window to MainView.
                Assert.Equal(F.Main, Selector("_configurations").SelectedItem);
                Assert.IsType<MainView>(F.View);
            });
        }

        [Fact]
        public void SelectingAStandardGivesItToTheDetectorAndAsksForABackground()
        {
            F.WebUpdate(); // standard 2 (Cs-137 minimum 8 Bq/kg) comes from the web service
            // A fresh configuration file with no background gives one prompt.
            F.Do(() => Program.SET_CONFIGURATION(F.Config("standard")), DialogResult.OK);
            Assert.Equal(20.5, D.MinDetectableActivityCs); // standard 1's minimum of 20, no background yet
            var asked = F.Do(() => Selector("_standards").SelectedItem = Program.STANDARDS.First(s => s.Id == 2), DialogResult.OK);
            Assert.Equal(R.YouHaveToMeasureBackgroundFirst, asked[0].Text);
            Assert.Equal(2, D.CurrentStandard.Id);
            // As with standard 1 (20 becoming 20.5), the device's value sits 0.5 above the
            // standard's minimum of 8 while no background is stored.
            Assert.Equal(8.5, D.MinDetectableActivityCs);
            F.Ui(() => Settings.Default.Reload());
            Assert.Equal(2, Settings.Default.CurrentStandard);
            F.Ui(() => Assert.IsType<MeasureBackground>(F.View));
        }

        [Fact]
        public void StandardsViewShowsTheLoadedStandards()
        {
            F.Ui(() =>
            {
                Window.SetView(ViewType.VIEW_STANDARDS, null);
                var list = Get<ListBoxControl>(F.View, "standardsList");
                // GetItemText gives the text each item shows, compared in load order with the
                // standards' titles.
                Assert.Equal(Program.STANDARDS.Select(s => s.Title), list.Items.Cast<object>().Select(list.GetItemText));
                // Selecting the last standard must bring up a picture for it.
                list.SelectedIndex = list.Items.Count - 1;
                Assert.NotNull(Get<PictureEdit>(F.View, "picture").Image);
            });
        }

        [Fact]
        public void BackgroundMeasurementEndsByItselfAndIsStoredWithItsHistory()
        {
            F.Background();
            Assert.Equal(R.MeasurementCompleted, F.BackgroundEnd.Text);
            Assert.True(D.IsBkgMeasured);
            Assert.All(F.BackgroundRows, row => Assert.Equal(R.Normal, row.Status));
            // The rate must fall within 35 % of 20 × 133 / 1024 ≈ 2.60, that is between about 1.69
            // and 3.51.
            Assert.InRange(F.BackgroundRows[0].Cps, 20 * 133 / 1024.0 * 0.65, 20 * 133 / 1024.0 * 1.35);
            // One new entry, capped at 25: with 25 already stored the count stays 25.
            Assert.Equal(Math.Min(F.HistoryBefore + 1, 25), F.HistoryAfter);
            // The history reloads when the view opens again.
            var history = History();
            F.Ui(() =>
            {
                Window.SetView(ViewType.MEASURE_BACKGROUND, null);
                var rows = Rows(Get<GridView>(F.View, "resGridView")).Cast<MeasureBackgroundResultDataRow>().ToList();
                // Both sides are sorted, so the grid's own row order doesn't matter.
                Assert.Equal(history.Select(r => r.DateTime).OrderBy(t => t), rows.Select(r => r.DateTime).OrderBy(t => t));
            });
            Assert.Contains(history, r => r.ConfigurationName == F.Main && r.Standard.Id == 1 && r.EstimatedTime == TimeSpan.Zero);
        }

        [Fact]
        public void BackgroundCheckEndsAndHandsOverToTheActivityMeasurement()
        {
            F.Background();
            var since = DateTime.Now;
            // An unchanged source is flagged by chance about one check in five; the user then declines to measure
            // the background again and checks once more.
            Dialog end = null;
            // Going by the comment's rate of one in five, three tries leave about one chance in
            // 125 of no completed check.
            for (var i = 0; i < 3 && end?.Text != R.MeasurementCompleted; i++)
            {
                F.Ui(() => { Window.SetView(ViewType.CHECK_BACKGROUND, null); Press(F.View, "startStopButton"); });
                Assert.True(F.Ui(() => Window.IsOperationInProgress));
                end = F.WaitDialog(240);
                // A flagged check asks whether to measure the background again; No declines, and
                // the loop checks again.
                F.Answer(end, end.Text == R.MeasurementCompleted ? DialogResult.OK : DialogResult.No);
            }
            Assert.Equal(R.MeasurementCompleted, end.Text);
            F.Ui(() => Settings.Default.Reload());
            // The finished check records its time in the saved settings.
            Assert.True(Settings.Default.checkBackgroundLastTime >= since);
            Assert.False(F.Ui(() => Window.IsOperationInProgress));

            // Before an activity measurement: Start runs the check, which then starts the measurement itself.
            F.Ui(() => { Settings.Default.checkBackgroundInterval = (int)CheckBackgroundIntervals.BEFORE_ACTIVITY_MEASUREMENT; Settings.Default.Save(); });
            var results = Results().Count;
            // Starts non-null so the loop runs at least once; null then means the measurement view
            // came without a dialog.
            Dialog flagged = new Dialog();
            for (var i = 0; i < 3 && flagged != null; i++)
            {
                var view = F.OpenActivity(102);
                // Under this interval the view warns that a check will run, and Start leads to the
                // check instead.
                F.Ui(() => { Assert.True(Get<Control>(view, "checkBgLabelWarning").Visible); Press(view, "startStopButton"); });
                F.Ui(() => Assert.IsType<BackgroundCheck>(F.View));
                Assert.Equal(DeviceState.DeviceStateBkgCheck, D.DeviceState);
                // Gives the flagged dialog, or null once the check has handed over to
                // MeasureActivity.
                flagged = F.WaitFor(() => F.Ui(() => F.View is MeasureActivity), 240);
                if (flagged != null) F.Answer(flagged, DialogResult.No);
            }
            Assert.Null(flagged);
            var activity = F.Ui(() => (MeasureActivity)F.View);
            Assert.Equal(DeviceState.DeviceStateActivity, D.DeviceState);
            Assert.Equal(CurrentProcessState.Run, D.ProcessState);
            Assert.True(F.Ui(() => Window.IsOperationInProgress));
            // Stopping with Cancel ends the measurement and keeps nothing, so the count is
            // unchanged.
            F.Do(() => Press(activity, "startStopButton"), DialogResult.Cancel);
            Assert.Equal(results, Results().Count);
        }

        [Fact]
        public void SampleFromTheGalleryIsMeasuredKeptAndShown()
        {
            F.Background();
            var results = Results().Count;
            var view = F.OpenActivity(102);
            // About 290 Bq/kg of Cs-137 in the milk, over its limit of 50.
            F.Source("background = 20; cs137 = 30");
            F.Ui(() => Press(view, "startStopButton"));
            // The measurement ends by itself and asks to save; up to 600 s are allowed.
            var save = F.WaitDialog(600);
            Assert.IsType<SaveMeasureActivityResult>(save.Form);
            // The first text box of the save form takes the description stored with the result.
            F.Ui(() => All(save.Form).OfType<TextBox>().First().Text = "first milk");
            F.Answer(save, DialogResult.OK);
            var kept = Results();
            Assert.Equal(results + 1, kept.Count);
            var row = kept.Last();
            Assert.Equal("Cow milk", row.Sample);
            Assert.Equal(R.Name_CS137, row.Name);
            // Over the limit of 50, so Thr2.
            Assert.Equal(ValueQual.ValueQualParamsThr2, row.ValueQual);
            Assert.Equal(50, row.Threshold);
            // A wide band around the expected value, since the simulated counts vary between runs.
            Assert.InRange(row.Value, 150, 450);
            Assert.Equal("first milk", row.Description);
            Assert.Equal(F.Main, row.Configuration);
            Assert.Contains(102, Program.RESENT_SAMPLES_LIST);
            F.Ui(() =>
            {
                Window.SetView(ViewType.MAIN, null);
                var shown = Rows(Get<GridView>(F.View, "gridView1")).Cast<FullMeasureActivityResultData>();
                // The new result is in MainView's grid with its description.
                Assert.Contains(shown, r => r.Id == row.Id && r.Description == "first milk");
            });
        }

        [Fact]
        public void UnknownSampleIsMeasuredAgainstItsOwnThresholds()
        {
            F.Background();
            var results = Results().Count;
            // The unknown sample needs a weight set in SelectDensity before Next.
            var view = F.OpenActivity(-1, select => Get<SpinEdit>(select, "weight").Value = 500);
            F.Ui(() =>
            {
                Assert.True(Get<Control>(view, "panel2Control").Visible); // the thresholds come first
                // Only the Cs-137 threshold is ticked, set to 100; K-40 is left out.
                Get<CheckBox>(view, "activityThresholdCsLabel").Checked = true;
                Get<CheckBox>(view, "activityThresholdKLabel").Checked = false;
                Get<SpinEdit>(view, "activityThresholdCs").Value = 100;
                Press(view, "startStopButton"); // Next
                Assert.True(Get<Control>(view, "panel1Control").Visible);
            });
            // The source is changed only once the thresholds are set and the measurement screen is
            // up.
            F.Source("background = 20; cs137 = 30"); // about 300 Bq/kg
            F.Ui(() => Press(view, "startStopButton"));
            // The unknown sample joins the recent list, kept on disk.
            Assert.Contains(-1, Program.RESENT_SAMPLES_LIST);
            Assert.Contains(-1, ResentSamplesList.LOAD());
            var save = F.WaitDialog(600);
            Assert.IsType<SaveMeasureActivityResult>(save.Form);
            // OK on the save form keeps the result.
            F.Answer(save, DialogResult.OK);
            var kept = Results();
            Assert.Equal(results + 1, kept.Count); // Cs-137 only: no K-40 threshold was set
            var row = kept.Last();
            Assert.Equal(R.Unknown_Product_Title, row.Sample);
            // The threshold comes from the value typed in, not from a standard.
            Assert.Equal(100, row.Threshold);
            Assert.Equal(ValueQual.ValueQualParamsThr2, row.ValueQual);
        }

        [Fact]
        public void BrowseListsOnlyTheStandardsCountryAndGroupsAndOpensASample()
        {
            F.Background();
            // Sample 103's country, reused so the ungrouped entry differs only in its group.
            var jp = Program.SAMPLES.First(s => s.Id == 103).Country;
            // An entry from another country and one whose group (9) isn't among the standard's
            // groups; neither may appear in the tree.
            var foreign = new Sample { Id = 901, Title = "Foreign rice", Country = new Country { IsoCode = "DE" }, ActivityGroup = new ActivityGroup { Id = 3 } };
            var ungrouped = new Sample { Id = 902, Title = "Ungrouped rice", Country = jp, ActivityGroup = new ActivityGroup { Id = 9 } };
            // Added on the UI thread, the thread on which the program reads this list.
            F.Ui(() => Program.SAMPLES.AddRange(new[] { foreign, ungrouped }));
            try
            {
                var tree = F.Ui(() =>
                {
                    Window.SetView(ViewType.BROWSE_SAMPLE, null);
                    ((IView)F.View).SetParam(null); // shown again, the tree lists each entry once
                    return All(F.View).OfType<TreeView>().Single();
                });
                F.Ui(() =>
                {
                    var groups = tree.Nodes.Cast<TreeNode>().ToList();
                    // The standard's groups in this order, each with only its own country's
                    // samples.
                    Assert.Equal(new[] { "Drinking water", "Milk", "General foods" }, groups.Select(n => n.Text));
                    Assert.Equal(new[] { "Tap water" }, groups[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    Assert.Equal(new[] { "Cow milk" }, groups[1].Nodes.Cast<TreeNode>().Select(n => n.Text));
                    var general = groups[2].Nodes.Cast<TreeNode>().Select(n => n.Text).ToList();
                    Assert.Contains("Rice", general);
                    Assert.DoesNotContain("Foreign rice", general);
                    Assert.DoesNotContain("Ungrouped rice", general);
                    // A double click on Rice, where the mouse is, opens SelectDensity for it.
                    var rice = groups[2].Nodes.Cast<TreeNode>().First(n => n.Text == "Rice");
                    // Expanded so the node has bounds on screen.
                    groups[2].Expand();
                    var bounds = rice.Bounds;
                    // Node bounds are in the tree's client coordinates, while Cursor.Position
                    // takes screen coordinates, hence PointToScreen.
                    Cursor.Position = tree.PointToScreen(new Point(bounds.X + bounds.Width / 2, bounds.Y + bounds.Height / 2));
                });
                // Invokes the private double-click handler with the tree list as sender, in place
                // of a real double click.
                F.Ui(() => Call(F.View, "_TreeListDoubleClick", Get<Control>(F.View, "treeList"), EventArgs.Empty));
                var select = F.Ui(() => Assert.IsType<SelectDensity>(F.View));
                Assert.EndsWith(": Rice", F.Ui(() => Get<Control>(select, "groupControl").Text));
                // Its measurement puts Rice in the recent list and so in MainView's gallery.
                F.Ui(() => Press(select, "nextButton"));
                var activity = F.Ui(() => Assert.IsType<MeasureActivity>(F.View));
                F.Ui(() => Press(activity, "startStopButton"));
                // Rice joins the recent list once its measurement starts, before anything is
                // saved.
                Assert.Contains(103, Program.RESENT_SAMPLES_LIST);
                // Stopped with Cancel, so no result is kept.
                F.Do(() => Press(activity, "startStopButton"), DialogResult.Cancel);
                F.Ui(() =>
                {
                    Window.SetView(ViewType.MAIN, null);
                    Assert.Contains(103, Gallery(F.View));
                });
            }
            finally
            {
                // Removed in finally so later tests see only the shipped samples.
                F.Ui(() => { Program.SAMPLES.Remove(foreign); Program.SAMPLES.Remove(ungrouped); });
            }
        }

        [Fact]
        public void OptionsAreSavedAndReadBackByTheSettingsAndTheDevice()
        {
            // A configuration of its own, so the changed options don't affect the main one.
            F.Do(() => Program.SET_CONFIGURATION(F.Config("options")), DialogResult.OK);
            var spectra = F.Config("options-spectra");
            F.Ui(() =>
            {
                Window.SetView(ViewType.OPTIONS, null);
                var view = F.View;
                Get<TrackBarControl>(view, "track").Value = (int)CheckBackgroundIntervals.MONTHLY;
                Get<TextEdit>(view, "spectraFilesStorageEdit").EditValue = spectra;
                Get<TextEdit>(view, "webServiceDataBaseUri").EditValue = "http://localhost:1/other/";
                // Index 2 together with the spin value gives a fixed time, which the device reads
                // as 15.
                Get<RadioGroup>(view, "measurementTimeRadioGroup").SelectedIndex = 2;
                Get<SpinEdit>(view, "measurementTimeMinutes").Value = 15;
                // Verification mode appears on the device as IsMetrology.
                Get<CheckEdit>(view, "isVerificationMode").Checked = true;
                Get<CheckEdit>(view, "showNotDetected").Checked = true;
                Press(view, "saveButton");
                // Reload shows the values were saved, not only set.
                Settings.Default.Reload();
            });
            Assert.Equal((int)CheckBackgroundIntervals.MONTHLY, Settings.Default.checkBackgroundInterval);
            Assert.Equal(spectra, Settings.Default.SpectraFilesStorage);
            Assert.Equal("http://localhost:1/other/", Settings.Default.WebServiceDataBaseUri);
            Assert.Equal(15, D.MeasurementTime);
            Assert.True(D.IsMetrology);
            Assert.True(D.ShowNotDetected);
            F.Ui(() =>
            {
                // In verification mode MainView offers the unknown sample only.
                var main = Assert.IsType<MainView>(F.View);
                Assert.Equal(new[] { -1 }, Gallery(main));
                // Choosing another sample is disabled in verification mode.
                Assert.False(Get<Control>(main, "selectSampleButton").Enabled);
                // Reopening the view checks that its controls are filled from the saved values.
                Window.SetView(ViewType.OPTIONS, null);
                var view = F.View;
                Assert.Equal((int)CheckBackgroundIntervals.MONTHLY, Get<TrackBarControl>(view, "track").Value);
                Assert.Equal(2, Get<RadioGroup>(view, "measurementTimeRadioGroup").SelectedIndex);
                Assert.Equal(15, Get<SpinEdit>(view, "measurementTimeMinutes").Value);
                Assert.True(Get<CheckEdit>(view, "isVerificationMode").Checked);
                Assert.True(Get<CheckEdit>(view, "showNotDetected").Checked);
                // The image button lies on this tab and Press insists the button can be selected,
                // so the tab is brought forward first.
                Get<DevExpress.XtraTab.XtraTabControl>(view, "xtraTabControl1").SelectedTabPage = Get<DevExpress.XtraTab.XtraTabPage>(view, "viewTab");
                // A text file offered as the picture.
                Get<OpenFileDialog>(view, "selectSampleImage").FileName = Path.Combine(F.Dir, "source.txt");
            });
            // A picture file that is no image is refused with a message and the setting kept.
            var refused = F.ChooseFile(() => Press(F.View, "changeUnknownSampleImageButton"));
            F.Answer(refused, DialogResult.OK);
            Assert.Equal(R.Error, refused.Caption);
            // The setting keeps the value the fixture gave it at start.
            Assert.Equal("", Settings.Default.UnknownSampleImage);
        }

        // The rules.

        [Fact]
        public void VerdictsCombineNotReadyFirstThenTheWorse()
        {
            const ValueQual NA = ValueQual.ValueQualNotAvaliable, UNKNOWN = ValueQual.ValueQualUnknown, NOT_READY = ValueQual.ValueQualNotReady,
                NORMAL = ValueQual.ValueQualNormal, THR1 = ValueQual.ValueQualParamsThr1, THR2 = ValueQual.ValueQualParamsThr2, OVL = ValueQual.ValueQualOvl;
            // Each case is (Cs-137 verdict, K-40 verdict, combined verdict).
            var cases = new[]
            {
                // A nuclide not measured leaves the other's verdict.
                (NA, NORMAL, NORMAL), (THR2, NA, THR2), (NA, NA, NA),
                // Either not ready (or unknown): the sample can't be estimated.
                (NOT_READY, NORMAL, NOT_READY), (THR2, NOT_READY, NOT_READY), (NOT_READY, OVL, NOT_READY), (NORMAL, UNKNOWN, NOT_READY),
                // Otherwise the worse verdict.
                (NORMAL, NORMAL, NORMAL), (NORMAL, THR2, THR2), (THR1, NORMAL, THR1), (THR1, THR2, THR2), (OVL, THR2, OVL)
            };
            // Given a Type, Call invokes the private static method with no instance.
            foreach (var (cs, k, expected) in cases)
                Assert.Equal(expected, (ValueQual)Call(typeof(MeasureActivity), "_CHOOSE_QUALIFICATOR", cs, k));
        }

        [Fact]
        public void StoppingAMeasurementKeepsWhatTheAnswerSays()
        {
            F.Background();
            var results = Results().Count;
            D.MeasurementTime = -1; // until stopped
            var view = F.OpenActivity(102);
            F.Source("background = 20; cs137 = 30");
            // First press starts the measurement; later presses ask how to stop it.
            F.Ui(() => Press(view, "startStopButton"));
            // Continue: the measurement goes on.
            Assert.IsType<StoppingMeasure>(F.Do(() => Press(view, "startStopButton"), DialogResult.No)[0].Form);
            Assert.Equal(CurrentProcessState.Run, D.ProcessState);
            // The view's polling timer also keeps running.
            Assert.True(F.Ui(() => Window.IsOperationInProgress && Get<Timer>(view, "worker").Enabled));
            // Stop: it ends and nothing is kept.
            F.Do(() => Press(view, "startStopButton"), DialogResult.Cancel);
            Assert.Equal(CurrentProcessState.Stop, D.ProcessState);
            Assert.False(F.Ui(() => Window.IsOperationInProgress || Get<Timer>(view, "worker").Enabled));
            Assert.Equal(results, Results().Count);
            // Stop and save, once a reading gave a verdict: the result is kept.
            F.Ui(() => Press(view, "startStopButton"));
            F.Until(() => F.Ui(() => Get<MeasureActivityResultData>(view, "_csRow").ValueQual) == ValueQual.ValueQualParamsThr2, 180);
            // Yes (stop and save) to the stop question, then OK to the save form that follows it.
            var asked = F.Do(() => Press(view, "startStopButton"), DialogResult.Yes, DialogResult.OK);
            Assert.IsType<SaveMeasureActivityResult>(asked[1].Form);
            Assert.Equal(CurrentProcessState.Stop, D.ProcessState);
            Assert.Equal(results + 1, Results().Count);
            Assert.Equal(ValueQual.ValueQualParamsThr2, Results().Last().ValueQual);
        }

        [Fact]
        public void RecentSamplesKeepTheLastTenWithoutRepeatsAcrossARestart()
        {
            var file = Program.STORAGE_PATH + "LatestSamples.dat";
            // The file's bytes are put back in finally, so the recent list survives the test.
            var kept = File.ReadAllBytes(file);
            try
            {
                var list = new ResentSamplesList();
                // A repeated id keeps its place and isn't added again: 1, 2, 3, 4 … 12 are twelve
                // ids, and the last ten are 3 to 12. Were the repeat of 2 moved to the end, 3
                // would drop out instead.
                foreach (var id in new[] { 1, 2, 3, 2, 4, 5, 6, 7, 8, 9, 10, 11, 12, 12 }) list.Add(id);
                Assert.Equal(Enumerable.Range(3, 10), list);
                // LOAD reads the same ten back, oldest first, so each Add is written to disk.
                Assert.Equal(Enumerable.Range(3, 10), ResentSamplesList.LOAD());
            }
            finally
            {
                File.WriteAllBytes(file, kept);
            }
        }

        [Fact]
        public void BackgroundHistoryKeepsTheLast25()
        {
            var file = Program.STORAGE_PATH + "MeasureBackgroundResults.dat";
            // The file may not exist yet; null marks that it is to be deleted afterwards.
            var kept = File.Exists(file) ? File.ReadAllBytes(file) : null;
            try
            {
                F.Ui(() =>
                {
                    Window.SetView(ViewType.MEASURE_BACKGROUND, null);
                    // Thirty results with estimated times of 1 to 30 minutes and no measured
                    // values.
                    for (var i = 1; i <= 30; i++)
                        Call(F.View, "_CollectResult", new MeasurementResult { TimeEstimated = TimeSpan.FromMinutes(i), MeasuredValue = new Dictionary<MeasuredValueType, MeasuredValue>() });
                });
                // Only the last 25 stay: minutes 6 to 30, oldest first.
                var last = Enumerable.Range(6, 25).Select(i => TimeSpan.FromMinutes(i));
                Assert.Equal(last, History().Select(r => r.EstimatedTime));
                F.Ui(() =>
                {
                    Window.SetView(ViewType.MEASURE_BACKGROUND, null);
                    // Sorted, so only the set of rows the reopened grid shows is compared, not its
                    // order.
                    Assert.Equal(last, Rows(Get<GridView>(F.View, "resGridView")).Cast<MeasureBackgroundResultDataRow>().Select(r => r.EstimatedTime).OrderBy(t => t));
                    // A 300-character file name, preset for the file dialog the export opens.
                    Get<OpenFileDialog>(F.View, "exportFileDialog").FileName = Path.Combine(F.Dir, new string('h', 300) + ".xls");
                });
                // Its export under a file name the file system refuses is reported.
                var refused = F.ChooseFile(() => Call(F.View, "_ExportDataBtnClick", null, EventArgs.Empty));
                F.Answer(refused, DialogResult.OK);
                Assert.Equal(R.Error, refused.Caption);
            }
            finally
            {
                // Deleted when it didn't exist before, otherwise restored.
                if (kept == null) File.Delete(file);
                else File.WriteAllBytes(file, kept);
            }
        }

        [Fact]
        public void MeasuringWithoutABackgroundIsRefusedAndTheBackgroundOffered()
        {
            // A fresh configuration without a background prompts once on selection.
            F.Do(() => Program.SET_CONFIGURATION(F.Config("no-background")), DialogResult.OK);
            F.Ui(() => Window.SetView(ViewType.MAIN, null));
            bool? allowed = null;
            // Declining the offer refuses the measurement and leaves MainView shown.
            var asked = F.Do(() => allowed = Program.CHECK_IF_BKG_MEASURED(), DialogResult.No);
            Assert.Equal(R.YouHaveToMeasureBackgroundFirst, asked[0].Text);
            Assert.False(allowed);
            F.Ui(() => Assert.IsType<MainView>(F.View));
            // Accepting still refuses, but opens MeasureBackground.
            F.Do(() => allowed = Program.CHECK_IF_BKG_MEASURED(), DialogResult.Yes);
            Assert.False(allowed);
            F.Ui(() => Assert.IsType<MeasureBackground>(F.View));
        }
    }
}
