/*
 * Checks two outputs of measurement results: MainView's export of its grid to an .xls file, and
 * the per-result Report. The export test swaps the static result store, Program.DEVICE and the
 * recent-samples list for its own values. It raises the export link's click by reflection while a
 * WinForms timer answers the dialogs that open, and restores the saved state in finally. It then
 * reads the workbook back with NPOI. The report test renders a Report over one ReportData and
 * looks up the page's labels by control name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using Pm1406DeviceLibrary;
using PM1406.Components;
using PM1406.Forms;
using PM1406.Utils;
using Xunit;

namespace PM1406.Tests
{
    /// <summary>
    /// Results: MainView's "Export to Excel" link writes the grid's rows to an .xls file, and the per-result
    /// Report shows the result's values. MainView needs Program.DEVICE, so these run with the device tests.
    /// </summary>
    [Collection("detector")]
    public class ExportReportTests
    {
        /// <summary>
        /// Supplies the simulated device and the working folder (Dir) that receives the exported
        /// file.
        /// </summary>
        private readonly DetectorFixture _detector;

        public ExportReportTests(DetectorFixture detector)
        {
            _detector = detector;
        }

        /// <summary>
        /// Fills every field, so each grid column and report label has a value. A not-detected
        /// result is exported as the Not_Detected text, with "---" as its error.
        /// </summary>
        private static FullMeasureActivityResultData Result(int id, DateTime time, double value, bool notDetected) => new FullMeasureActivityResultData
        {
            Id = id, DateTime = time, TimeElapsedString = "00:10:00", Name = "Cs-137", Sample = "Milk", Conclusion = "Below the limit",
            Value = value, Probability = 12, Threshold = 20, Standard = new Standard { Title = "Test standard" }, Configuration = "Default",
            Description = "Cow milk", Image = new Bitmap(40, 30), ValueQual = ValueQual.ValueQualNormal, NotDetected = notDetected
        };

        [Fact]
        public void MainViewExportWritesTheShownRowsToXls()
        {
            // The store, device and recent list are captured before anything changes so finally
            // can put them back; kept is a copy because results itself is cleared below.
            var results = MeasureActivityResultsSrtorage.MEASURE_ACTIVITY_RESULTS;
            var kept = results.ToList();
            var device = Program.DEVICE;
            var recent = Program.RESENT_SAMPLES_LIST;
            string file = Path.Combine(_detector.Dir, "results.xls");
            try
            {
                Program.DEVICE = _detector.Device;
                Program.RESENT_SAMPLES_LIST = new ResentSamplesList();
                // Cleared so the grid holds exactly the two rows added next, which the row-count
                // check on the workbook relies on.
                results.Clear();
                results.Add(Result(1, new DateTime(2024, 5, 1, 10, 0, 0), 1234.4, false));
                results.Add(Result(2, new DateTime(2024, 5, 2, 10, 0, 0), 0, true));
                using (var view = new MainView())
                {
                    view.SetParam(null);
                    // The export link asks for the file in a dialog: accept the name given (or, should the button
                    // not be found within 30 s, cancel, and the file is missing); an error shown is acknowledged.
                    var accept = new Timer { Interval = 200 };
                    // Counts ticks for the current export only; export resets it, and it only
                    // advances while no error box is showing.
                    int ticks = 0;
                    // Set only when an error box is acknowledged, from the box's private
                    // msgbox_text field.
                    string error = null;
                    accept.Tick += (s, e) =>
                    {
                        // The error box is looked for before the file dialog, so an error raised
                        // while saving is answered first.
                        var box = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == PM1406.Properties.Resources.Error);
                        var dialog = box ?? Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Text == "Export");
                        var buttons = dialog == null ? new List<Button>() : All(dialog).OfType<Button>().ToList();
                        // Mnemonic '&' is stripped from button texts. With a box the OK button is
                        // wanted; otherwise Open until the 150th tick at 200 ms, then Cancel.
                        var open = buttons.FirstOrDefault(b => b.Text.Replace("&", "") == (box != null ? "OK" : ++ticks < 150 ? "Open" : "Cancel"));
                        // The dialog or its button isn't there yet; the next tick tries again.
                        if (open == null) return;
                        if (box != null) error = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
                        open.PerformClick();
                    };
                    accept.Start();
                    // OnClick is protected, so it is invoked by reflection. The call returns only
                    // once the handler's modal dialogs close, because their message loop on this
                    // thread is what runs the timer's ticks.
                    Action<string> export = name =>
                    {
                        Field<OpenFileDialog>(view, "exportFileDialog").FileName = name;
                        ticks = 0;
                        typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                            .Invoke(Field<Control>(view, "exportDataBtn"), new object[] { EventArgs.Empty });
                    };
                    // The first export goes to a writable path and produces the file read back
                    // below.
                    export(file);
                    // A file name the file system refuses is reported, and the link column is shown again.
                    export(Path.Combine(_detector.Dir, new string('r', 300) + ".xls"));
                    // Disposed before the asserts so nothing else gets answered.
                    accept.Dispose();
                    // Only the second export, with its 300-character name, can have produced an
                    // error box.
                    Assert.NotNull(error);
                    Assert.True(Field<DevExpress.XtraGrid.Columns.GridColumn>(view, "reportColumn").Visible);
                }
            }
            finally
            {
                // Restored even when an assertion above fails, so later tests in the collection
                // see the program's own results and device.
                results.Clear();
                results.AddRange(kept);
                Program.DEVICE = device;
                Program.RESENT_SAMPLES_LIST = recent;
            }

            // Read after the view is disposed, from the file the first export wrote.
            HSSFWorkbook book;
            using (var stream = File.OpenRead(file)) book = new HSSFWorkbook(stream);
            var sheet = book.GetSheetAt(0);
            var header = sheet.GetRow(0).Cells.Select(c => c.StringCellValue).ToList();
            // Take(7) fixes the order of the first seven captions only; any further columns may
            // follow in any order.
            Assert.Equal(new[] { "Date", "Time", "Nuclide", "Sample", "Conclusion", "Activity, Bq/kg", "Error, Bq/kg" }, header.Take(7));
            Assert.DoesNotContain("Report", header);
            // LastRowNum is zero-based: 2 means the header plus the two results.
            Assert.Equal(2, sheet.LastRowNum);
            // Finds the column by its caption in the header row, so a cell is read by name rather
            // than by position.
            Func<int, string, string> cell = (row, caption) => sheet.GetRow(row).GetCell(header.IndexOf(caption)).StringCellValue;
            // Newest first, as the grid sorts; texts as the grid shows them.
            Assert.Equal(new DateTime(2024, 5, 2, 10, 0, 0).ToString("g", CultureInfo.CurrentCulture), cell(1, "Date"));
            // Row 1 is the newer, not-detected result of 2 May, so its activity is a text and its
            // error is "---".
            Assert.Equal(PM1406.Properties.Resources.Not_Detected, cell(1, "Activity, Bq/kg"));
            Assert.Equal("---", cell(1, "Error, Bq/kg"));
            // 1234.4 with "n0" gives "1,234" in an English culture; the expected text is built
            // with the same culture as the grid's.
            Assert.Equal(string.Format(CultureInfo.CurrentCulture, "{0:n0}", 1234.4), cell(2, "Activity, Bq/kg"));
            Assert.Equal("Cs-137", cell(2, "Nuclide"));
            Assert.Equal("Milk", cell(2, "Sample"));
        }

        [Fact]
        public void ReportShowsTheResultsValuesInItsLabels()
        {
            var data = Result(7, new DateTime(2024, 5, 3, 14, 30, 0), 1234567, false);
            var report = new Report { DataSource = new List<ReportData> { new ReportData(data) }, PaperKind = PaperKind.A4 };
            // CreateDocument renders the report now, giving its pages.
            var pages = report.CreateDocument();

            Assert.Single(pages);
            // ToDictionary throws on a repeated name, so each named control appears once on the
            // page.
            var items = pages[0].Items.ToDictionary(i => i.Control.Name);
            Assert.Equal("Cs-137", items["xrLabel1"].Text);
            Assert.Equal("Test standard", items["standard"].Text);
            // "#,#" groups thousands with no decimals: 1234567 gives "1,234,567" in an English
            // culture.
            Assert.Equal(string.Format(CultureInfo.CurrentCulture, "{0:#,#}", 1234567.0), items["activity"].Text);
            // Unlike the grid's culture-dependent "g" format, the report's time text is compared
            // against a fixed day.month.year pattern.
            Assert.Equal("03.05.2024 14:30", items["measurementTime"].Text);
            Assert.Equal("00:10:00", items["timeElapsed"].Text);
            Assert.Equal("Below the limit", items["result"].Text);
            Assert.Equal("Cow milk", items["description"].Text);
            // The very bitmap of the result, not a copy.
            Assert.Same(data.Image, items["picture"].Image);
            // Captions and places come from Report.resx.
            Assert.Equal("Activity, Bq/kg:", items["labelActivity"].Text);
            Assert.Equal(new RectangleF(100, 100, 627, 35), items["labelTitle"].Bounds);
        }

        /// <summary>
        /// Private fields of base classes aren't found here, as GetField with these flags doesn't
        /// return them.
        /// </summary>
        private static T Field<T>(object owner, string name) =>
            (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);

        /// <summary>
        /// Depth-first and lazy: each control is followed by all of its descendants before its next
        /// sibling.
        /// </summary>
        private static IEnumerable<Control> All(Control parent)
        {
            foreach (Control child in parent.Controls)
            {
                yield return child;
                foreach (var inner in All(child)) yield return inner;
            }
        }
    }
}
