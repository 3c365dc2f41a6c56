// Stand-in for the PM1406 detector itself, a device that is not rebuilt here. It answers, at its own
// address, the commands Pm1406Lib sends through ExchangeChannel, in the layout Pm1406Lib reads. Its
// spectrum is computed: since the last reset each channel holds Poisson counts from the source (a
// flat background plus Cs-137 at 662 keV and K-40 at 1461 keV, each in counts per second), placed by
// its own linear calibration, the same at every temperature. Its clock is the wall clock.
//
// The source is a small text file named by the environment variable PM1406_SIM_SOURCE, one
// "key = value" per line, '#' starts a comment:
//   attached = yes        (no: the detector is unplugged)
//   background = 20       (counts/s spread evenly over 0-3072 keV)
//   cs137 = 0             (counts/s in the Cs-137 peak)
//   k40 = 0               (counts/s in the K-40 peak)
// It is read again whenever the detector is asked whether it is attached and at each spectrum
// reset; a missing variable, file or key gives the value shown above.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using DetectorCommand;

namespace ExchangeLibrary
{
    internal static class SimulatedDetector
    {
        public const uint PRODUCT_ID = 34710;
        public const string SOURCE_VARIABLE = "PM1406_SIM_SOURCE";

        private const byte ADDRESS = 3;
        private const int SERIAL = 14060042;
        private const byte TEMPERATURE = 22;
        private const int CHANNELS = 1024;
        // Calibration: E = OFFSET + SLOPE * channel (keV); peak FWHM 7 % at 662 keV, growing as sqrt(E).
        private const float OFFSET = 0f, SLOPE = 3f, FWHM_662 = 46.3f;

        private static readonly object Sync = new object();
        private static readonly Random Rng = new Random();
        private static readonly byte[] Memory = MakeMemory();
        private static readonly double[] CsPeak = Peak(661.7), KPeak = Peak(1460.8);

        private static readonly uint[] Counts = new uint[CHANNELS];
        private static DateTime _reset = DateTime.UtcNow, _updated = _reset;
        private static bool _attached = true;
        private static double _background = 20, _cs137, _k40;
        private static uint[] _full, _short;

        public static bool IsAttached()
        {
            lock (Sync)
            {
                ReadSource();
                return _attached;
            }
        }

        /// <summary>The framed answer to a framed command, or null when nothing answers.</summary>
        public static byte[] Answer(byte[] packet)
        {
            byte address, cmd;
            byte[] data;
            if (!Frame.TryParse(packet, out address, out cmd, out data) || address != ADDRESS) return null;
            lock (Sync)
            {
                var reply = Execute(cmd, data);
                return Frame.Make(ADDRESS, reply == null ? (byte)0xEE : cmd, reply);
            }
        }

        private static byte[] Execute(byte cmd, byte[] data)
        {
            switch (cmd)
            {
                case 0x49: // info: text in the first 32 bytes, temperature at byte 37
                    var info = new byte[40];
                    Encoding.ASCII.GetBytes("PM1406 simulated detector".PadRight(32)).CopyTo(info, 0);
                    info[37] = TEMPERATURE;
                    return info;
                case 0x41: // reset spectrum
                    Accumulate();
                    Array.Clear(Counts, 0, CHANNELS);
                    _reset = _updated = DateTime.UtcNow;
                    ReadSource();
                    return new byte[0];
                case 0x58: // reset statistics
                case 0x31: // switch on
                case 0x30: // switch off
                case 0x52: // measurement (connection check)
                    return new byte[0];
                case 0x44: // start spectrum / chunk data[1] of the 128-channel spectrum
                    return data == null || data.Length < 2 ? null : Chunk(data[1], true);
                case 0x4D: // chunk data[0] of the 1024-channel spectrum
                    return data == null || data.Length < 1 ? null : Chunk(data[0], false);
                case 0x67: // memory read: 128 bytes from address data[2] + 256 * data[3], after 4 echoed bytes
                    if (data == null || data.Length < 4) return null;
                    var block = new byte[132];
                    Array.Copy(data, block, 4);
                    Array.Copy(Memory, data[2] + 256 * data[3], block, 4, 128);
                    return block;
                default:
                    return null;
            }
        }

        /// <summary>
        /// 2 leading bytes, then 64 channels as 16-bit little-endian counts. Chunk 0 takes a new
        /// reading; channels 0 and 1 carry the live time in ticks of 1/4 s (low word first).
        /// </summary>
        private static byte[] Chunk(int index, bool isShort)
        {
            if (index == 0 || (isShort ? _short : _full) == null)
            {
                Accumulate();
                var ticks = (uint)((DateTime.UtcNow - _reset).TotalSeconds * 4);
                _full = new uint[CHANNELS];
                _short = new uint[CHANNELS / 8];
                for (var i = 0; i < CHANNELS; i++)
                {
                    _full[i] = Counts[i];
                    _short[i / 8] += Counts[i];
                }
                foreach (var spectrum in new[] { _full, _short })
                {
                    spectrum[0] = ticks & 0xFFFF;
                    spectrum[1] = ticks >> 16;
                }
            }
            var source = isShort ? _short : _full;
            if (64 * (index + 1) > source.Length) return null;
            var reply = new byte[130];
            reply[0] = (byte)index;
            for (var i = 0; i < 64; i++)
            {
                var value = Math.Min(source[64 * index + i], 0xFFFFu);
                reply[2 + 2 * i] = (byte)value;
                reply[3 + 2 * i] = (byte)(value >> 8);
            }
            return reply;
        }

        /// <summary>Adds the Poisson counts of the time since the last update.</summary>
        private static void Accumulate()
        {
            var now = DateTime.UtcNow;
            var seconds = (now - _updated).TotalSeconds;
            _updated = now;
            if (seconds <= 0) return;
            for (var i = 0; i < CHANNELS; i++)
                Counts[i] += Poisson(seconds * (_background / CHANNELS + _cs137 * CsPeak[i] + _k40 * KPeak[i]));
        }

        private static uint Poisson(double mean)
        {
            if (mean > 30)
            {
                // Normal approximation for large means.
                var normal = Math.Sqrt(-2 * Math.Log(1 - Rng.NextDouble())) * Math.Cos(2 * Math.PI * Rng.NextDouble());
                return (uint)Math.Max(0, Math.Round(mean + Math.Sqrt(mean) * normal));
            }
            var limit = Math.Exp(-mean);
            uint n = 0;
            for (var p = Rng.NextDouble(); p > limit; p *= Rng.NextDouble()) n++;
            return n;
        }

        /// <summary>A Gaussian peak at the energy, as fractions per channel summing to 1.</summary>
        private static double[] Peak(double energy)
        {
            var sigma = FWHM_662 * Math.Sqrt(energy / 661.7) / 2.3548;
            var shape = new double[CHANNELS];
            var sum = 0.0;
            for (var i = 0; i < CHANNELS; i++)
            {
                var d = (OFFSET + SLOPE * (i + 0.5) - energy) / sigma;
                sum += shape[i] = Math.Exp(-d * d / 2);
            }
            for (var i = 0; i < CHANNELS; i++) shape[i] /= sum;
            return shape;
        }

        /// <summary>Applies the source file at the current time; counts so far keep the old rates.</summary>
        private static void ReadSource()
        {
            bool attached = true;
            double background = 20, cs137 = 0, k40 = 0;
            var path = Environment.GetEnvironmentVariable(SOURCE_VARIABLE);
            try
            {
                if (!string.IsNullOrEmpty(path) && File.Exists(path))
                {
                    // Shared, so a test or a person can rewrite the file while it is being read.
                    string[] lines;
                    using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete)))
                        lines = reader.ReadToEnd().Split('\n');
                    foreach (var line in lines)
                    {
                        var text = line.Split('#')[0].Split('=');
                        if (text.Length != 2) continue;
                        var key = text[0].Trim().ToLowerInvariant();
                        var value = text[1].Trim().ToLowerInvariant();
                        double number;
                        if (key == "attached") attached = !(value == "no" || value == "false" || value == "0");
                        else if (double.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out number) && number >= 0)
                        {
                            if (key == "background") background = number;
                            else if (key == "cs137") cs137 = number;
                            else if (key == "k40") k40 = number;
                        }
                    }
                }
            }
            catch (IOException)
            {
                return; // being written: keep the last source
            }
            Accumulate();
            _attached = attached;
            _background = background;
            _cs137 = cs137;
            _k40 = k40;
        }

        /// <summary>
        /// Serial number at 0xE000, sensitivities (doubles, 1.0) from 0xE008, then 20 calibration
        /// points: two 16-bit scales each at 0xE2B0 (0: no correction) and offset, slope and FWHM
        /// each at 0xE410 in the device float format. Unwritten memory reads 0xFF.
        /// </summary>
        private static byte[] MakeMemory()
        {
            var memory = new byte[0x10000 + 128];
            for (var i = 0; i < memory.Length; i++) memory[i] = 0xFF;
            BitConverter.GetBytes(SERIAL).CopyTo(memory, 0xE000);
            for (var i = 0; i < 3; i++) BitConverter.GetBytes(1.0).CopyTo(memory, 0xE008 + 8 * i);
            for (var i = 0; i < 20; i++)
            {
                Array.Clear(memory, 0xE2B0 + 4 * i, 4);
                DeviceFloat(OFFSET).CopyTo(memory, 0xE410 + 12 * i);
                DeviceFloat(SLOPE).CopyTo(memory, 0xE410 + 12 * i + 4);
                DeviceFloat(FWHM_662).CopyTo(memory, 0xE410 + 12 * i + 8);
            }
            return memory;
        }

        /// <summary>
        /// IEEE single to the device format: exponent + 1 in the top byte, sign at bit 23, the
        /// 23-bit mantissa below; zero stays zero. Stored as two 16-bit words, high word first,
        /// each low byte first.
        /// </summary>
        private static byte[] DeviceFloat(float value)
        {
            var ieee = BitConverter.ToUInt32(BitConverter.GetBytes(value), 0);
            var device = ieee == 0 ? 0 : ((ieee << 1) & 0xFF000000) + 0x01000000 | (ieee >> 31) << 23 | (ieee & 0x7FFFFF);
            return new[] { (byte)(device >> 16), (byte)(device >> 24), (byte)device, (byte)(device >> 8) };
        }
    }
}
