using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Pm1406DeviceLibrary;
using PM1406.Components;
using PM1406.Forms;
using PM1406.Utils;
using WebServiceStandIn;
using Xunit;
using Settings = PM1406.Properties.Settings;

namespace PM1406.Tests
{
    /// <summary>A modal dialog the program has open: a message box (its text) or one of its own forms (its type name).</summary>
    public sealed class Dialog
    {
        public Form Form;
        public string Caption, Text;
    }

    /// <summary>
    /// The program started by its own Program.Main on a UI thread of its own (STA, running the message loop), on the
    /// simulated detector, the shipped data and the web-service stand-in. Tests act on the UI thread through Ui and Do
    /// and wait on theirs; every dialog is answered by the test. Configurations are files in a temporary folder.
    /// </summary>
    public sealed class ProgramFixture : IDisposable
    {
        private const BindingFlags ANY = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "pm1406-program-" + Guid.NewGuid().ToString("N"));
        public readonly string Bin = Path.GetDirectoryName(typeof(ProgramFixture).Assembly.Location);
        public readonly string Main, WebUri;
        public WebServiceServer Server;
        private readonly List<Exception> _errors = new List<Exception>();
        private readonly Thread _ui;

        // What the start did: the lists loaded, the background prompt and the view shown under it.
        public readonly int[] StartStandards, StartSamples, StartRecent;
        public readonly Dialog StartPrompt;
        public readonly string ViewUnderStartPrompt;

        // The background measured once in the main configuration for every test that needs one.
        public Dialog BackgroundEnd;
        public int HistoryBefore, HistoryAfter;
        public MeasureBackgroundDataRow[] BackgroundRows;

        public ProgramFixture()
        {
            Directory.CreateDirectory(Dir);
            Source("background = 20");
            Environment.SetEnvironmentVariable("PM1406_SIM_SOURCE", Path.Combine(Dir, "source.txt"));
            // Under dotnet test the program's executable is the test host, and the program reads its shipped data
            // beside it: the data built beside the test assembly is put there.
            var generic = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "Generic");
            if (Directory.Exists(generic)) Directory.Delete(generic, true);
            Copy(Path.Combine(Bin, "Generic"), generic);

            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            WebUri = "http://localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/api/v1/";
            listener.Stop();
            Server = new WebServiceServer(WebUri, Path.Combine(Bin, "data"));
            Main = Config("main");
            var s = Settings.Default;
            s.CurrentConfiguration = Main;
            s.CurrentStandard = 1;
            s.Language = new CultureInfo("en");
            s.UnknownSampleImage = "";
            Restore();

            // The program's storage: no web-service cache yet, Cow milk as the one recent sample.
            Directory.CreateDirectory(Program.STORAGE_PATH + "WebServiceData");
            foreach (var file in Directory.GetFiles(Program.STORAGE_PATH + "WebServiceData")) File.Delete(file);
            File.Delete(Program.STORAGE_PATH + "LatestSamples.dat");
            new ResentSamplesList().Add(102);

            _ui = new Thread(() =>
            {
                Application.ThreadException += (sender, e) => Fail(e.Exception);
                try { typeof(Program).GetMethod("Main", ANY).Invoke(null, null); }
                catch (Exception e) { Fail(e); }
            });
            _ui.SetApartmentState(ApartmentState.STA);
            _ui.IsBackground = true;
            _ui.Start();
            Make.WaitFor(() => { Check(); return Program.MAIN_FORM != null && Program.MAIN_FORM.IsHandleCreated; }, 60);
            // The configuration has no background yet: once shown, the main window asks for one.
            StartPrompt = WaitDialog(60);
            ViewUnderStartPrompt = Ui(() => View.GetType().Name);
            StartStandards = Program.STANDARDS.Select(x => x.Id).ToArray();
            StartSamples = Program.SAMPLES.Select(x => x.Id).ToArray();
            StartRecent = Program.RESENT_SAMPLES_LIST.ToArray();
            Answer(StartPrompt, DialogResult.OK);
        }

        public static MainForm Window => Program.MAIN_FORM;

        /// <summary>The view the main window shows.</summary>
        public Control View => Get<Control>(Window, "_view");

        public string Config(string name) => Path.Combine(Dir, name);

        /// <summary>Writes the detector's source; ';' separates lines. The detector reads the file at every
        /// exchange, and Mono refuses the write while it is open, so the write is tried again.</summary>
        public void Source(string text)
        {
            for (var i = 0; ; i++)
            {
                try { File.WriteAllText(Path.Combine(Dir, "source.txt"), text.Replace(';', '\n')); return; }
                catch (IOException) when (i < 20) { Thread.Sleep(50); }
            }
        }

        /// <summary>Back to the main configuration and standard, MainView, no dialog, the detector idle on the
        /// plain source, and the settings the tests change as they were.</summary>
        public void Reset()
        {
            for (Dialog d; (d = OpenDialog()) != null;) Answer(d, DialogResult.Cancel);
            lock (_errors) _errors.Clear();
            Source("background = 20");
            Ui(() => { Window.SetView(ViewType.MAIN, null); Program.DEVICE.Stop(); Window.IsOperationInProgress = false; Restore(); Window.LoadConfigurations(); });
            if (Settings.Default.CurrentStandard != 1) DoAnswering(() => Program.SET_STANDARD(Program.STANDARDS.First(x => x.Id == 1)), DialogResult.OK);
            if (Settings.Default.CurrentConfiguration != Main) DoAnswering(() => Program.SET_CONFIGURATION(Main), DialogResult.OK);
            Program.DEVICE.MeasurementTime = 0;
            Ui(() => Window.SetView(ViewType.MAIN, null));
            Make.WaitFor(() => Program.DEVICE.DeviceState == DeviceState.DeviceStateConnected, 60);
        }

        private void Restore()
        {
            var s = Settings.Default;
            s.ConfigurationList = new StringCollection { Main };
            s.checkBackgroundInterval = (int)CheckBackgroundIntervals.NEVER;
            s.SpectraFilesStorage = Config("spectra");
            s.WebServiceDataBaseUri = WebUri;
            s.Save();
        }

        /// <summary>Measures the background of the main configuration through MeasureBackground, once.</summary>
        public void Background()
        {
            if (BackgroundEnd != null) return;
            Ui(() => Window.SetView(ViewType.MEASURE_BACKGROUND, null));
            HistoryBefore = History().Count;
            var view = View;
            Ui(() => { Press(view, "startStopButton"); Assert.True(Window.IsOperationInProgress); });
            var end = WaitDialog(360);
            BackgroundRows = Ui(() => new[] { Get<MeasureBackgroundDataRow>(view, "_csRow"), Get<MeasureBackgroundDataRow>(view, "_kRow") });
            Answer(end, DialogResult.OK);
            HistoryAfter = History().Count;
            BackgroundEnd = end;
        }

        /// <summary>Clicks the main window's "Update from web service" with the stand-in serving; no dialog.</summary>
        public void WebUpdate() => Do(() => Command("Update from web service").PerformClick());

        public static ToolStripItem Command(string text) => Get<ToolStrip>(Window, "_commands").Items.Cast<ToolStripItem>().Single(i => i.Text == text);

        /// <summary>MainView's gallery (a double click on the sample's tile) -> SelectDensity (beaker full) -> Next.</summary>
        public MeasureActivity OpenActivity(int sampleId, Action<SelectDensity> density = null)
        {
            Ui(() => Window.SetView(ViewType.MAIN, null));
            Do(() =>
            {
                var gallery = Get<DevExpress.XtraBars.Ribbon.GalleryControl>(View, "galleryControl").Gallery;
                Call(gallery, "RaiseItemDoubleClick", gallery.Groups[0].Items.Single(i => ((Sample)i.Tag).Id == sampleId));
            });
            var select = Ui(() => Assert.IsType<SelectDensity>(View));
            Ui(() => { density?.Invoke(select); Press(select, "nextButton"); });
            return Ui(() => Assert.IsType<MeasureActivity>(View));
        }

        public static int[] Gallery(Control mainView) =>
            Get<DevExpress.XtraBars.Ribbon.GalleryControl>(mainView, "galleryControl").Gallery.Groups[0].Items.Select(i => ((Sample)i.Tag).Id).ToArray();

        public static List<MeasureBackgroundResultDataRow> History() =>
            (List<MeasureBackgroundResultDataRow>)Serializer.LOAD(Program.STORAGE_PATH + "MeasureBackgroundResults.dat") ?? new List<MeasureBackgroundResultDataRow>();

        public static List<FullMeasureActivityResultData> Results() =>
            (List<FullMeasureActivityResultData>)Serializer.LOAD(Program.STORAGE_PATH + "MeasureActivityResults.dat") ?? new List<FullMeasureActivityResultData>();

        /// <summary>Runs the function on the UI thread and gives its result.</summary>
        public T Ui<T>(Func<T> function)
        {
            var call = Window.BeginInvoke(function);
            for (var i = 0; !call.AsyncWaitHandle.WaitOne(250); i++)
            {
                if (i < 240 && _ui.IsAlive) continue;
                Check();
                Assert.True(false, "the UI thread did not answer within 60 s");
            }
            var result = (T)Window.EndInvoke(call);
            Check();
            return result;
        }

        public void Ui(Action action) => Ui(() => { action(); return 0; });

        /// <summary>Runs the action on the UI thread, answering the dialogs it opens with the answers in turn.</summary>
        public List<Dialog> Do(Action action, params DialogResult[] answers) => Run(action, answers.Length, i => answers[i]);

        /// <summary>As Do, answering however many dialogs come with the same answer.</summary>
        public List<Dialog> DoAnswering(Action action, DialogResult answer) => Run(action, int.MaxValue, i => answer);

        private List<Dialog> Run(Action action, int count, Func<int, DialogResult> answer)
        {
            var done = new ManualResetEventSlim();
            Window.BeginInvoke((Action)(() => { try { action(); } catch (Exception e) { Fail(e); } finally { done.Set(); } }));
            var dialogs = new List<Dialog>();
            var end = DateTime.Now.AddSeconds(60);
            while (!done.Wait(250))
            {
                Assert.True(DateTime.Now < end, "timed out after 60 s");
                var dialog = OpenDialog();
                if (dialog == null) continue;
                Assert.True(dialogs.Count < count, "unexpected dialog: " + dialog.Caption + ": " + dialog.Text);
                Answer(dialog, answer(dialogs.Count));
                dialogs.Add(dialog);
            }
            Check();
            if (count != int.MaxValue) Assert.Equal(count, dialogs.Count);
            return dialogs;
        }

        public Dialog OpenDialog() => Ui(() => Application.OpenForms.Cast<Form>()
            .Where(f => f != Window && f.Visible && f.Modal)
            .Select(f => new Dialog { Form = f, Caption = f.Text, Text = f.GetType().GetField("msgbox_text", ANY)?.GetValue(f) as string ?? f.GetType().Name })
            .FirstOrDefault());

        /// <summary>Clicks the dialog's button giving the answer (it must be enabled), or sets the answer where no
        /// button gives it; then waits for the dialog to close.</summary>
        public void Answer(Dialog dialog, DialogResult answer)
        {
            Ui(() =>
            {
                var button = All(dialog.Form).OfType<Button>().FirstOrDefault(b => b.DialogResult == answer);
                if (button == null) dialog.Form.DialogResult = answer;
                else { Assert.True(button.CanSelect, "\"" + button.Text + "\" can't be clicked"); button.PerformClick(); }
            });
            Make.WaitFor(() => Ui(() => dialog.Form.IsDisposed || !dialog.Form.Visible), 10);
        }

        /// <summary>Runs the action on the UI thread, accepts the file dialog it opens with the name preset (its Open
        /// button), and gives the dialog that opens next.</summary>
        public Dialog ChooseFile(Action action)
        {
            Ui(() => Window.BeginInvoke(action));
            var files = WaitDialog(10);
            Ui(() => All(files.Form).OfType<Button>().First(b => b.Text.Replace("&", "") == "Open").PerformClick());
            return WaitDialog(10);
        }

        /// <summary>Waits until the condition holds and gives null, or gives the dialog that opened before.</summary>
        public Dialog WaitFor(Func<bool> condition, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            for (;;)
            {
                var dialog = OpenDialog();
                if (dialog != null) return dialog;
                if (condition()) return null;
                Assert.True(DateTime.Now < end, "timed out after " + seconds + " s");
                Thread.Sleep(250);
            }
        }

        public Dialog WaitDialog(int seconds) => WaitFor(() => false, seconds);

        public void Until(Func<bool> condition, int seconds)
        {
            var dialog = WaitFor(condition, seconds);
            Assert.True(dialog == null, "unexpected dialog: " + dialog?.Caption + ": " + dialog?.Text);
        }

        /// <summary>Clicks a button of a view, as the user would (on the UI thread).</summary>
        public static void Press(object owner, string button)
        {
            var control = Get<Button>(owner, button);
            Assert.True(control.CanSelect, button + " can't be clicked");
            control.PerformClick();
        }

        public static T Get<T>(object owner, string field)
        {
            for (var type = owner.GetType(); type != null; type = type.BaseType)
            {
                var info = type.GetField(field, ANY);
                if (info != null) return (T)info.GetValue(owner);
            }
            throw new MissingFieldException(owner.GetType().Name, field);
        }

        public static object Call(object owner, string method, params object[] args)
        {
            var type = owner as Type ?? owner.GetType();
            try { return type.GetMethod(method, ANY).Invoke(owner is Type ? null : owner, args); }
            catch (TargetInvocationException e) { throw e.InnerException; }
        }

        public static IEnumerable<Control> All(Control control) =>
            control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));

        /// <summary>The rows a grid view shows.</summary>
        public static List<object> Rows(DevExpress.XtraGrid.Views.Base.BaseView view)
        {
            var rows = new List<object>();
            for (object row; (row = view.GetRow(rows.Count)) != null;) rows.Add(row);
            return rows;
        }

        private void Fail(Exception e)
        {
            lock (_errors) _errors.Add(e);
        }

        private void Check()
        {
            lock (_errors)
            {
                if (_errors.Count == 0) return;
                var e = _errors[0];
                _errors.Clear();
                throw new Exception("on the UI thread: " + e.Message, e);
            }
        }

        private static void Copy(string from, string to)
        {
            Directory.CreateDirectory(to);
            foreach (var file in Directory.GetFiles(from)) File.Copy(file, Path.Combine(to, Path.GetFileName(file)), true);
            foreach (var dir in Directory.GetDirectories(from)) Copy(dir, Path.Combine(to, Path.GetFileName(dir)));
        }

        public void Dispose()
        {
            try
            {
                for (Dialog d; (d = OpenDialog()) != null;) Answer(d, DialogResult.Cancel);
                Ui(() => { Window.SetView(ViewType.MAIN, null); Program.DEVICE.Stop(); Window.IsOperationInProgress = false; Window.Close(); });
            }
            catch (Exception) { }
            _ui.Join(30000);
            Program.MAIN_FORM = null;
            Server.Dispose();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>The program and the device tests share the device's static state; xunit.runner.json runs the
    /// collections one after the other.</summary>
    [CollectionDefinition("program")]
    public class ProgramCollection : ICollectionFixture<ProgramFixture> { }
}
