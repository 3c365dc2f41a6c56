using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Pm1406DeviceLibrary;
using Xunit;

namespace PM1406.Tests
{
    /// <summary>
    /// One Pm1406Device on the simulated detector for all device tests, as the program has one. The
    /// detector's source file and every test's settings and spectra live in a temporary folder.
    /// </summary>
    public sealed class DetectorFixture : IDisposable
    {
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "pm1406-tests-" + Guid.NewGuid().ToString("N"));
        public readonly Pm1406Device Device;

        public DetectorFixture()
        {
            Directory.CreateDirectory(Dir);
            Source("background = 20");
            Environment.SetEnvironmentVariable("PM1406_SIM_SOURCE", Path.Combine(Dir, "source.txt"));
            Device = new Pm1406Device();
        }

        /// <summary>Writes the detector's source; ';' separates lines.</summary>
        public void Source(string text)
        {
            File.WriteAllText(Path.Combine(Dir, "source.txt"), text.Replace(';', '\n'));
        }

        public void Dispose()
        {
            Device.Close();
            try { Directory.Delete(Dir, true); } catch (IOException) { }
        }
    }

    /// <summary>The device processes share static state, so these tests run one at a time.</summary>
    [CollectionDefinition("detector")]
    public class DetectorCollection : ICollectionFixture<DetectorFixture> { }

    internal static class Make
    {
        /// <summary>Cs-137 0.1 and K-40 0.02 counts/s per Bq/kg; no K-40 influence, no shielding.</summary>
        public static Standard Standard(float csMin = 20) => new Standard
        {
            Title = "Test standard", NuclideCSMin = csMin, NuclideKMin = 100, ActivityAccuracyLow = 8,
            ActivityAccuracyHigh = 38, MSigma = 2.575f, detectionEfficiencyCs_1 = 0.1f, detectionEfficiencyK_1 = 0.02f
        };

        public static Sample Sample(float csLimit, float kLimit) => new Sample { Title = "Test sample", Density = 1, NuclideCS = csLimit, NuclideK = kLimit };

        public static void WaitFor(Func<bool> condition, int seconds)
        {
            var end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out after " + seconds + " s");
                Thread.Sleep(250);
            }
        }
    }

    [Collection("detector")]
    public class DeviceTests
    {
        // The Cs-137 (400-800 keV) and K-40 (1200-1600 keV) windows each take 133 of the 1024
        // channels of 3 keV, so each sees this share of the flat background.
        private const double WINDOW = 133.0 / 1024;
        private readonly DetectorFixture _f;

        public DeviceTests(DetectorFixture fixture)
        {
            _f = fixture;
        }

        private Pm1406Device D => _f.Device;

        /// <summary>Sets the source and a configuration of the test's own; returns its spectra folder.</summary>
        private string Begin(string name, string source = "background = 20")
        {
            _f.Source(source);
            D.Stop();
            Make.WaitFor(() => D.DeviceState == DeviceState.DeviceStateConnected, 60);
            D.SettingsStringKey = Path.Combine(_f.Dir, name);
            return Path.Combine(_f.Dir, name + "-spectra");
        }

        /// <summary>Runs a process until it ends by itself (it reads every 30-60 s); returns its last result.</summary>
        private MeasurementResult Run(DeviceState state, int minutes)
        {
            D.SetState(state);
            Assert.Equal(CurrentProcessState.Run, D.ProcessState);
            Make.WaitFor(() => D.ProcessState == CurrentProcessState.Stop, minutes * 60);
            return D.Measurement;
        }

        private void MeasureBackground()
        {
            D.CurrentStandard = Make.Standard();
            Assert.False(D.IsBkgMeasured);
            var result = Run(DeviceState.DeviceStateBkgMeasure, 5);
            Assert.Equal(TimeSpan.Zero, result.TimeEstimated);
            Assert.Equal(2, result.MeasuredValue.Count);
            foreach (var value in result.MeasuredValue.Values)
            {
                Assert.InRange(value.Value, 20 * WINDOW * 0.65, 20 * WINDOW * 1.35);
                Assert.Equal(ValueQual.ValueQualNormal, value.Qualifier);
            }
            Assert.True(D.IsBkgMeasured);
        }

        [Fact]
        public void DetectorIsFoundAndConnectedAndItsLossSeen()
        {
            Begin("connect");
            Assert.Equal("14060042", D.SerialNumber);
            _f.Source("attached = no");
            Make.WaitFor(() => D.DeviceState == DeviceState.DeviceStateNone, 30);
            _f.Source("background = 20");
            Make.WaitFor(() => D.DeviceState == DeviceState.DeviceStateConnected, 60);
        }

        [Fact]
        public void StandardAndSampleAreApplied()
        {
            Begin("apply");
            D.CurrentStandard = Make.Standard();
            Assert.False(D.IsBkgMeasured);
            D.CurrentSample = Make.Sample(30, 400);
            Assert.True(D.IsSampleCanBeMeasured());
            D.CurrentSample = Make.Sample(10, 400); // under the standard's Cs-137 minimum of 20
            Assert.False(D.IsSampleCanBeMeasured());
        }

        [Fact]
        public void TechnoParametersAreKeptPerConfiguration()
        {
            Begin("techno-a");
            var first = D.SettingsStringKey;
            D.CsWindowRange = new[] { 450.0, 850.0 };
            D.DoseRateThrs = new[] { 0.3, 1.2 };
            D.SettingsStringKey = Path.Combine(_f.Dir, "techno-b");
            Assert.Equal(new[] { 400.0, 800.0 }, D.CsWindowRange);
            Assert.Equal(new[] { 0.0, 0.0 }, D.DoseRateThrs);
            D.SettingsStringKey = first;
            Assert.Equal(new[] { 450.0, 850.0 }, D.CsWindowRange);
            Assert.Equal(new[] { 0.3, 1.2 }, D.DoseRateThrs);
        }

        [Fact]
        public void BackgroundMeasurementEndsByItselfOrIsStoppedAndStored()
        {
            var spectra = Begin("background");
            D.SpectraPath = spectra;
            MeasureBackground();
            var spectrum = File.ReadAllLines(Assert.Single(Directory.GetFiles(spectra, "*.spe")));
            Assert.Equal("0 1023", spectrum[Array.IndexOf(spectrum, "$DATA:") + 1]);
            // A stricter standard needs a new background, taking several minutes; the user stops
            // it after the first reading and keeps what was measured.
            D.CurrentStandard = Make.Standard(10);
            Assert.False(D.IsBkgMeasured);
            D.SetState(DeviceState.DeviceStateBkgMeasure);
            Make.WaitFor(() => D.Measurement != null, 120);
            Assert.True(D.Measurement.TimeEstimated > TimeSpan.Zero);
            D.Stop();
            Assert.False(D.IsBkgMeasured);
            D.StoreBackground();
            Assert.True(D.IsBkgMeasured);
            Make.WaitFor(() => Directory.GetFiles(spectra, "*.spe").Length == 2, 10);
            // Interrupted while it waits for its next reading, the measurement ends as stopped.
            D.SetState(DeviceState.DeviceStateBkgMeasure);
            Thread.Sleep(2000);
            ((Thread)typeof(ADeviceProcess).GetField("_thrProcessThread", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Interrupt();
            Make.WaitFor(() => D.ProcessState == CurrentProcessState.Stop, 10);
        }

        [Fact]
        public void BackgroundCheckTellsTheSameSourceFromAStrongerOne()
        {
            Begin("check");
            MeasureBackground();
            // The check flags a difference of two standard deviations of a 30 s reading, so an
            // unchanged source is flagged by chance about one check in five here.
            var unchanged = false;
            for (var i = 0; i < 3 && !unchanged; i++)
                unchanged = Run(DeviceState.DeviceStateBkgCheck, 3).MeasuredValue.Values.All(v => v.Qualifier == ValueQual.ValueQualNormal);
            Assert.True(unchanged);
            _f.Source("background = 60");
            var stronger = Run(DeviceState.DeviceStateBkgCheck, 3);
            Assert.Equal(2, stronger.MeasuredValue.Count);
            Assert.All(stronger.MeasuredValue.Values, v => Assert.Equal(ValueQual.ValueQualParamsThr2, v.Qualifier));
        }

        [Fact]
        public void ActivityFollowsTheSourceAndEndsWithAVerdict()
        {
            D.SpectraPath = Begin("activity");
            MeasureBackground();
            D.CurrentSample = Make.Sample(30, 400);
            Assert.True(D.IsSampleCanBeMeasured());
            _f.Source("background = 20; cs137 = 5; k40 = 3");
            var result = Run(DeviceState.DeviceStateActivity, 6);
            Assert.Equal(TimeSpan.Zero, result.TimeEstimated);
            var cs = result.MeasuredValue[MeasuredValueType.MeasuredValueTypeCs137];
            var k = result.MeasuredValue[MeasuredValueType.MeasuredValueTypeK40];
            Assert.InRange(cs.Value, 50 * 0.7, 50 * 1.3); // 5 counts/s at 0.1 per Bq/kg
            Assert.InRange(k.Value, 150 * 0.65, 150 * 1.35); // 3 counts/s at 0.02 per Bq/kg
            Assert.Equal(ValueQual.ValueQualParamsThr2, cs.Qualifier); // over its limit of 30
            Assert.Equal(ValueQual.ValueQualNormal, k.Qualifier); // under its limit of 400
            Assert.Equal(2, Directory.GetFiles(Path.Combine(_f.Dir, "activity-spectra"), "*.spe").Length);
        }

        [Fact]
        public void DoseRateReportsAValue()
        {
            Begin("dose");
            D.SetState(DeviceState.DeviceStateDoseRateMeasurement);
            Make.WaitFor(() => D.Measurement != null, 30);
            var value = D.Measurement.MeasuredValue[MeasuredValueType.MeasuredValueTypeCs137];
            Assert.True(value.Value > 0);
            Assert.InRange(value.Probability, 0.01, 1);
            // Started again, the device still hears each of the process's events once.
            D.SetState(DeviceState.DeviceStateDoseRateMeasurement);
            var handlers = (Delegate)typeof(ADeviceProcess).GetField("_deviceEvent", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            Assert.Single(handlers.GetInvocationList(), h => h.Target == D);
            D.Stop();
            Assert.Equal(CurrentProcessState.Stop, D.ProcessState);
        }

        [Fact]
        public void SpectrumIsSavedToFileWithItsCalibration()
        {
            Begin("save", "background = 20; cs137 = 200");
            Thread.Sleep(8000); // the detector takes up its new source at the next connection check (5 s)
            var file = Path.Combine(_f.Dir, "saved.spe");
            D.SaveSpectrumToFile(file);
            var lines = File.ReadAllLines(file);
            Assert.Equal("$MCA_166_ID:", lines[0]);
            var data = Array.IndexOf(lines, "$DATA:");
            Assert.Equal("0 1023", lines[data + 1]);
            var counts = lines.Skip(data + 2).Take(1024).Select(double.Parse).ToArray();
            // The Cs-137 peak is centred on 662 keV / 3 keV = channel 220.
            Assert.InRange(Enumerable.Range(190, 61).Sum(i => i * counts[i]) / Enumerable.Range(190, 61).Sum(i => counts[i]), 218.5, 222.5);
            Assert.Equal("$ENER_FIT:", lines[data + 1026]);
            var fit = lines[data + 1027].Split(' ').Select(s => double.Parse(s, CultureInfo.CurrentCulture)).ToArray();
            Assert.Equal(new[] { 0.0, 3.0, 0.0 }, fit);
            Assert.ThrowsAny<IOException>(() => D.SaveSpectrumToFile(Path.Combine(_f.Dir, "missing", "saved.spe")));
        }
    }
}
