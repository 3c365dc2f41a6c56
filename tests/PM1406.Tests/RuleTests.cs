/*
 * Uses xUnit to pin down the arithmetic rules of the PM1406 libraries. These cover the four-byte
 * device float format, spectrum subtraction, range sums and scaling, temperature interpolation of
 * energy calibration, and the settings checks for sample limits and stored backgrounds. The
 * converter and spectrum tests build their inputs in memory and share no state. Each settings test
 * starts from a ProgramSettings rooted in its own new temporary folder.
 */
using System;
using System.IO;
using System.Linq;
using Pm1406DeviceLibrary;
using Pm1406Library;
using Xunit;

namespace PM1406.Tests
{
    public class ConverterAndSpectrumRules
    {
        [Fact]
        public void TexasConverterWritesAndReadsTheDeviceFloatFormat()
        {
            // Big-endian; exponent + 1 in the top byte, sign at bit 23, the IEEE mantissa below.
            Assert.Equal(new byte[] { 0x81, 0x40, 0, 0 }, TexasConverter.MakeBytes(3f));
            Assert.Equal(new byte[] { 0x81, 0xC0, 0, 0 }, TexasConverter.MakeBytes(-3f));
            Assert.Equal(3.0, TexasConverter.MakeFloat(new byte[] { 0x81, 0x40, 0, 0 }));
            Assert.Equal(-3.0, TexasConverter.MakeFloat(new byte[] { 0x81, 0xC0, 0, 0 }));
            // Round trips must be exact for these values, from a small fraction to a large
            // magnitude.
            foreach (var value in new[] { 1f, -1.5f, 0.001f, 661.7f, 3e6f })
                Assert.Equal(value, (float)TexasConverter.MakeFloat(TexasConverter.MakeBytes(value)));
            Assert.Equal(0.0, TexasConverter.MakeFloat(TexasConverter.MakeBytes(0f)));
            // A buffer of three bytes, shorter than the four-byte format, is still expected to
            // read as zero.
            Assert.Equal(0.0, TexasConverter.MakeFloat(new byte[3]));
        }

        [Fact]
        public void SubtractKeepsWhatWasGainedAndNeverGoesBelowZero()
        {
            var later = new SpectrumData(Enumerable.Repeat(10u, 1024).ToArray()) { Time = 100 };
            var earlier = new SpectrumData(Enumerable.Range(0, 1024).Select(i => (uint)(i % 20)).ToArray()) { Time = 40 };
            // Gained time is 100 - 40 = 60. Channel 5 keeps 10 - 5 = 5, while channel 15 would be
            // 10 - 15 and is clamped to 0.
            var gained = later.Subtract(earlier);
            Assert.Equal(60u, gained.Time);
            Assert.Equal(Enumerable.Range(0, 1024).Select(i => (uint)Math.Max(0, 10 - i % 20)), gained.Data);
            // Subtract returns a new spectrum and leaves the receiver's counts as they were.
            Assert.All(later.Data, count => Assert.Equal(10u, count));
            // When the subtracted spectrum is longer, time clamps at zero rather than wrapping the
            // unsigned value.
            Assert.Equal(0u, earlier.Subtract(later).Time);
            // A null spectrum means nothing to remove, so the result carries the full time and
            // counts.
            var whole = later.Subtract(null);
            Assert.Equal(100u, whole.Time);
            Assert.Equal(later.Data, whole.Data);
        }

        [Fact]
        public void CountsInRangeTakesTheHalfOpenRangeEitherWayRound()
        {
            var spectrum = new SpectrumData(Enumerable.Range(0, 1024).Select(i => (uint)i).ToArray());
            // Each channel holds its own index, so bounds 5 and 2 given in reverse order select
            // channels 2, 3 and 4.
            Assert.Equal(2u + 3 + 4, spectrum.CountsInRange(new uint[] { 5, 2 }));
            // A range ending at 1024, one past the last channel, is expected to give 0 rather than
            // a partial sum.
            Assert.Equal(0u, spectrum.CountsInRange(new uint[] { 2, 1024 }));
            Assert.Equal(0u, spectrum.CountsInRange(new uint[] { 7, 7 }));
        }

        // Borders n - K1/n move counts in channel c up by about K1/c channels and keep their sum.
        [Fact]
        public void ScaleMovesAFullSpectrumPeakUpAndKeepsItsCounts()
        {
            var data = new uint[1024];
            data[220] = 1000;
            var spectrum = new SpectrumData(data);
            // With K1 = 1000, counts in channel 220 shift by about 1000 / 220 ≈ 4.5, so the
            // centroid lands near 224.5. Up to two counts may be lost.
            spectrum.Scale(1000, 0);
            Assert.InRange(spectrum.Data.Sum(c => (long)c), 998, 1000);
            Assert.InRange(spectrum.Data.Select((c, i) => (double)c * i).Sum() / spectrum.Data.Sum(c => (long)c), 223.5, 225.5);
        }

        [Fact]
        public void ScaleMovesAShortSpectrumPeakUpAndKeepsItsCounts()
        {
            var data = new uint[128];
            data[27] = 1000;
            var spectrum = new SpectrumDataShort(data);
            // In 128 channels the peak at 27 is expected to move by only about half a channel,
            // with up to three counts lost.
            spectrum.Scale(1000, 0);
            Assert.InRange(spectrum.Data.Sum(c => (long)c), 997, 1000);
            Assert.InRange(spectrum.Data.Select((c, i) => (double)c * i).Sum() / spectrum.Data.Sum(c => (long)c), 27.3, 27.8);
        }

        [Fact]
        public void CalibrationInterpolatesBetweenItsTemperaturePoints()
        {
            // Point i is for -20 + 4i degrees; here its offset is i keV.
            var calibration = new EnergyCalibration();
            for (var i = 0; i < EnergyCalibration.Size(); i++) calibration.Add(new EnergyCalibrationPoint(i, 3, 46, 0, 0));
            Assert.Equal(0, calibration.GetByTemperature(-20).dCoeffA, 6);
            // At -14 degrees, halfway between point 1 (-16) and point 2 (-12), the offset is 1.5.
            // At 21 degrees, a quarter of the way from point 10 (20) to point 11 (24), it is
            // 10.25.
            Assert.Equal(1.5, calibration.GetByTemperature(-14).dCoeffA, 6);
            Assert.Equal(10.25, calibration.GetByTemperature(21).dCoeffA, 6);
            Assert.Equal(3, calibration.GetByTemperature(21).dCoeffB, 6);
            // Temperatures beyond either end take the first or last point, and 19 at 80 degrees
            // means the last point is index 19.
            Assert.Equal(0, calibration.GetByTemperature(-30).dCoeffA, 6);
            Assert.Equal(19, calibration.GetByTemperature(80).dCoeffA, 6);
        }

        [Fact]
        public void ToChannelPlacesAnEnergyInEitherSpectrumLength()
        {
            var point = new EnergyCalibrationPoint(10, 3, 46, 0, 0);
            // The same energy lands about eight times lower in 128 channels: 217 here, 27 below.
            Assert.Equal(217u, point.ToChannel(661.7, 1024));
            Assert.Equal(27u, point.ToChannel(661.7, 128));
            // Energies past the top clamp to the last channel, 1023.
            Assert.Equal(1023u, point.ToChannel(5000, 1024));
            Assert.Equal(0u, point.ToChannel(5, 1024)); // below the offset of 10 keV
            Assert.Equal(0u, new EnergyCalibrationPoint(0, 0, 0, 0, 0).ToChannel(661.7, 1024));
        }
    }

    [Collection("detector")]
    public class SettingsRules
    {
        private static ProgramSettings Fresh() => new ProgramSettings(Path.Combine(Path.GetTempPath(), "pm1406-rules-" + Guid.NewGuid().ToString("N")));

        /// <summary>
        /// A limit passes only if it is at least the standard's minimum and at least the detectable
        /// activity. A detectable value of -1 sets no bound, and limits of zero pass whatever is
        /// detectable.
        /// </summary>
        [Theory]
        [InlineData(30, 400, -1, -1, true)]
        [InlineData(20, 100, 20, 100, true)] // equal to the minimums
        [InlineData(19, 400, -1, -1, false)] // under the standard's Cs-137 minimum
        [InlineData(30, 99, -1, -1, false)] // under the standard's K-40 minimum
        [InlineData(30, 400, 31, -1, false)] // under what the background lets be detected
        [InlineData(30, 400, -1, 401, false)]
        [InlineData(0, 0, 50, 500, true)] // no limits: nothing to check
        public void SampleCanBeMeasuredOnlyIfItsLimitsCanBeDetected(double csLimit, double kLimit, double csDetect, double kDetect, bool expected)
        {
            var settings = Fresh();
            settings.ActivityMinCs137 = 20;
            settings.ActivityMinK40 = 100;
            settings.ActivityCs137Thr = csLimit;
            settings.ActivityK40Thr = kLimit;
            settings.ActivityMinDetectCs137 = csDetect;
            settings.ActivityMinDetectK40 = kDetect;
            Assert.Equal(expected, settings.CheckSample());
        }

        [Fact]
        public void BackgroundIsKeptForTheSameOrALooserStandardOnly()
        {
            var settings = Fresh();
            var standard = Make.Standard();
            Assert.True(settings.IsStandardChanged(standard)); // no background stored yet
            settings.ProcessStandard(standard);
            settings.BkgCs137Cps = settings.BkgK40Cps = 2.6;
            settings.BkgTime = 60;
            // Storing the background ties it to the processed standard, after which that same
            // standard counts as unchanged.
            settings.StoreBackground();
            Assert.False(settings.IsStandardChanged(standard));
            // A standard built with 40 is unchanged while one built with 10 is changed, so only a
            // looser standard keeps the background.
            Assert.False(settings.IsStandardChanged(Make.Standard(40)));
            Assert.True(settings.IsStandardChanged(Make.Standard(10)));
            var other = Make.Standard();
            // A different shielding factor alone also marks the standard as changed.
            other.shieldingFactorCs_2 = 0.1f;
            Assert.True(settings.IsStandardChanged(other));
            settings.ProcessStandard(standard);
            Assert.True(settings.IsBkgMeasured());
            // Processing a standard that counts as changed clears the measured-background state.
            settings.ProcessStandard(Make.Standard(10));
            Assert.False(settings.IsBkgMeasured());
        }
    }
}
