/*
 * Drives one detector through an ExchangeChannel. Each public operation first makes sure a device
 * address is known, scanning addresses with an info command if none is cached. It then sends
 * commands packed by CmdDetector and parses the replies with CmdResponse. Spectra are assembled
 * from 64-channel parts until the spectrum object reports itself full, and memory reads come in
 * 128-byte chunks that feed the serial number, sensitivity and energy-calibration decoding.
 * GetConnectedDeviceList opens each enumerated device in turn, clears the cached address, reads
 * the serial number and closes the device.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using DataLogger;
using DetectorCommand;
using ExchangeLibrary;

namespace Pm1406Library
{
    /// <summary>
    /// Talks to one detector over a shared channel; every public call except
    /// GetConnectedDeviceList and WriteSpectrumToFile takes the static lock, so all instances
    /// share it.
    /// </summary>
    public class Pm1406Lib
    {
        private static readonly object _lock = new object();

        /// <summary>
        /// Serves both as the "not found yet" marker for _address and as the default argument
        /// meaning "use the cached address", so the address scan stops before 0xFF.
        /// </summary>
        private const byte NO_ADDRESS = 0xFF;   // no address
        #region cmd

        /// <summary>
        /// A reply carrying this code counts as a failed attempt, just like a missing or unparsed
        /// reply.
        /// </summary>
        private const byte CMD_ERROR = 0xEE;
        private const byte CMD_INFO = 0x49;
        private const byte CMD_RESETSTATISTICS = 0x58;
        private const byte CMD_RESETSPECTRUM = 0x41;
        private const byte CMD_SWITCHON = 0x31;
        private const byte CMD_SWITCHOFF = 0x30;
        private const byte CMD_GETSPECTRUM = 0x4D;
        /// <summary>
        /// Also used by ReadSpectrumPart to fetch parts of the short spectrum, with the part index
        /// in the second data byte.
        /// </summary>
        private const byte CMD_STARTSPECTRUM = 0x44;
        /// <summary>
        /// ReadDataBlock uses this command for every memory read, including the serial number and
        /// sensitivity areas.
        /// </summary>
        private const byte CMD_GETENERGYTABLE = 0x67;
        private const byte CMD_GETMEASUREMENT = 0x52;

        #endregion cmd

        #region member

        private readonly ExchangeChannel _exchange;
        /// <summary>
        /// Cached after the first successful search and reset only by GetConnectedDeviceList, so a
        /// device swap on the same channel keeps the old address.
        /// </summary>
        private byte _address;

        #endregion member

        public Pm1406Lib(ExchangeChannel exchange)
        {
            _exchange = exchange;
            // Because the address starts unknown, the first device call triggers the scan in
            // FindDetectorAddress.
            _address = NO_ADDRESS;
        }

        /// <summary>
        /// Sends device the command. Can use any address
        /// </summary>
        /// <param name="cmdCode"></param>
        /// <param name="receive"></param>
        /// <param name="address"></param>
        /// <param name="data"></param>
        private void SendDeviceCmd(byte cmdCode, out byte[] receive, byte address = NO_ADDRESS, byte[] data = null)
        {
            // With an explicit address the counter starts at 3, so the loop body runs once; with
            // the cached address it runs up to three times. The address scan relies on this to try
            // each candidate only once.
            var cycles = address != NO_ADDRESS ? 3 : 0;

            if (!_exchange.IsConnected())
            {
                throw new Exception("SendDeviceCmd.IsConnected");
            }

            do
            {
                var addr = address != NO_ADDRESS ? address : _address;
                var cmdDetector = new CmdDetector(cmdCode, addr, data);
                // A write failure throws at once without retrying; only a missing, unparsed or
                // error reply leads to another attempt.
                if (!_exchange.WriteData(cmdDetector.Data))
                {
                    throw new Exception("SendDeviceCmd.WriteData");
                }
                byte[] bufferIn;
                // A zero result from ReadData counts as no reply within 1000 ms; the attempt is
                // repeated, or the generic exception below is thrown once attempts run out.
                if (0 != _exchange.ReadData(out bufferIn, 1000))
                {
                    var cmdResults = new CmdResponse(bufferIn);
                    if (cmdResults.IsParsed && CMD_ERROR != cmdResults.CmdCode)
                    {
                        receive = cmdResults.Data;
                        DataLogger.Logger.Store(String.Concat(this, ".", System.Reflection.MethodInfo.GetCurrentMethod().Name, "\tcmdCode:", cmdCode, "\t Successfully"));
                        return;
                    }
                }
            } while (++cycles < 3);
            throw new Exception("SendDeviceCmd");
        }

        /// <summary>
        /// Send device the command with packing/unpacking by CmdDetector
        /// </summary>
        /// <param name="cmdCode"></param>
        /// <param name="address"></param>
        /// <param name="data"></param>
        private void SendDeviceCmd(byte cmdCode, byte address = NO_ADDRESS, byte[] data = null)
        {
            // Same retry rule as the overload above, but the reply payload is discarded, so only
            // success or failure matters.
            var cycles = address != NO_ADDRESS ? 3 : 0;

            if (!_exchange.IsConnected())
            {
                throw new Exception("SendDeviceCmd.IsConnected");
            }
            do
            {
                var addr = address != NO_ADDRESS ? address : _address;
                var cmdDetector = new CmdDetector(cmdCode, addr, data);
                if (!_exchange.WriteData(cmdDetector.Data))
                {
                    throw new Exception("SendDeviceCmd.WriteData");
                }
                byte[] bufferIn;
                if (0 != _exchange.ReadData(out bufferIn, 1000))
                {
                    var cmdResults = new CmdResponse(bufferIn);
                    if (cmdResults.IsParsed && CMD_ERROR != cmdResults.CmdCode)
                    {
                        DataLogger.Logger.Store(String.Concat(this, ".", System.Reflection.MethodInfo.GetCurrentMethod().Name, "\tcmdCode:", cmdCode, "\t Successfully"));
                        return;
                    }
                }
            } while (++cycles < 3);
            throw new Exception("SendDeviceCmd");
        }

        /// <summary>
        /// Send device the command with packing/unpacking by CmdDetector
        /// </summary>
        /// <param name="cmdCode"></param>
        /// <param name="data"></param>
        /// <param name="receive"></param>
        private void SendDeviceCmd(byte cmdCode, byte[] data, out byte[] receive, uint uTimeOut = 2000)
        {
            // Always targets the cached address and always allows three attempts; the caller
            // chooses the timeout per attempt.
            var j = 0;
            if (!_exchange.IsConnected())
            {
                throw new Exception("SendDeviceCmd.IsConnected");
            }
            do
            {
                var cmdDetector = new CmdDetector(cmdCode, _address, data);
                if (!_exchange.WriteData(cmdDetector.Data))
                {
                    throw new Exception("SendDeviceCmd.WriteData");
                }
                byte[] bufferIn;
                if (0 != _exchange.ReadData(out bufferIn, uTimeOut))
                {
                    var cmdResults = new CmdResponse(bufferIn);
                    if (cmdResults.IsParsed && CMD_ERROR != cmdResults.CmdCode)
                    {
                        receive = cmdResults.Data;
                        DataLogger.Logger.Store(String.Concat(this, ".", System.Reflection.MethodInfo.GetCurrentMethod().Name, "\tcmdCode:", cmdCode, "\t Successfully"));
                        return;
                    }
                }
            } while (++j < 3);
            throw new Exception("SendDeviceCmd");
        }

        /// <summary>
        /// Searches the detector address
        /// </summary>
        private bool FindDetectorAddress()
        {
            byte[] bufferIn;
            byte addr = 0;
            // A cached address skips the scan, so the scan runs once per instance until
            // GetConnectedDeviceList clears the address.
            if (NO_ADDRESS != _address)
            {
                return true;
            }
            // Tries addresses 0 through 254 with one info request each; if nothing answers, that
            // is 255 waits of up to 1000 ms before returning false.
            for (; addr < NO_ADDRESS; addr++)
            {
                try
                {
                    // Any exception for a candidate, including a write failure or a lost
                    // connection, is swallowed and the next address is tried.
                    SendDeviceCmd(CMD_INFO, out bufferIn, addr);
                    _address = addr;
                    return true;
                }
                catch
                {
                    // continue
                }
            }
            return false;
        }

        #region public

        public string GetDeviceInfo()
        {
            lock (_lock)
            {
                // A failed scan becomes a bare exception; the other device calls below follow the
                // same pattern.
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                byte[] bufferIn;
                // The info reply is requested again at the found address, even right after a scan
                // that used the same command.
                SendDeviceCmd(CMD_INFO, out bufferIn);
                var builder = new StringBuilder(bufferIn.Length);

                // Each byte becomes one char directly, with no text encoding, and only the first
                // 32 are kept: a 40-byte reply yields a 32-character string.
                foreach (var bt in bufferIn)
                {
                    builder.Append((char)bt);
                    if (builder.Length >= 32)
                    {
                        break;
                    }
                }
                return builder.ToString();
            }
        }

        public void ClearStatistics()
        {
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                SendDeviceCmd(CMD_RESETSTATISTICS);
            }
        }

        public void ClearSpectrum()
        {
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                SendDeviceCmd(CMD_RESETSPECTRUM);
            }
        }

        public void SwitchOnOff(bool bOn = true)
        {
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                var command = bOn ? CMD_SWITCHON : CMD_SWITCHOFF;
                SendDeviceCmd(command);
            }
        }

        public int GetTemperature()
        {
            int nTemperature;
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                byte[] bufferIn;
                SendDeviceCmd(CMD_INFO, out bufferIn);
                // Byte 37 of the info reply is returned as an unsigned value from 0 to 255; a
                // reply shorter than 38 bytes makes the indexing throw.
                nTemperature = bufferIn[37];
            }
            return nTemperature;
        }

        /// <summary>
        /// Called only from ReadSpectrum inside the lock, so it takes no lock itself.
        /// </summary>
        private uint[] ReadSpectrumPart(int nIndex, bool bShort)
        {
            if (!FindDetectorAddress())
            {
                throw new Exception();
            }
            byte[] bufferIn;
            // The two spectrum kinds use different commands and put the part index in different
            // data bytes; the byte cast keeps only the low 8 bits of the index.
            if (bShort)
            {
                var data = new byte[4];
                data[1] = (byte)nIndex;
                SendDeviceCmd(CMD_STARTSPECTRUM, data, out bufferIn, 1000);
            }
            else
            {
                var data = new byte[2];
                data[0] = (byte)nIndex;
                SendDeviceCmd(CMD_GETSPECTRUM, data, out bufferIn, 1000);
            }
            // A valid part has 2 header bytes plus 64 two-byte channels, which is 130 bytes;
            // anything shorter is rejected.
            if (bufferIn.Length < 130)
            {
                throw new Exception();
            }
            var spectrumPart = new uint[64];

            for (var i = 0; i < 64; ++i)
            {
                // Channels are little-endian 16-bit values: bytes 0x34 and 0x12 at offsets 2 and 3
                // give channel 0 = 0x1234 = 4660.
                spectrumPart[i] = bufferIn[2 + 2 * i] + 256u * bufferIn[2 + 2 * i + 1];
            }
            return spectrumPart;
        }

        public SpectrumDataBase ReadSpectrum(bool bShort = false)
        {
            lock (_lock)
            {
                SpectrumDataBase spectrumData;
                if (bShort)
                {
                    spectrumData = new SpectrumDataShort();
                }
                else
                {
                    spectrumData = new SpectrumData();
                }
                // Parts are read until the spectrum reports full: 1024/64 = 16 parts for the long
                // kind and 128/64 = 2 for the short one. Add drops a part that would run past the
                // end, so fullness depends on parts fitting exactly.
                int nIndex = 0;
                do
                {
                    var spectrumPart = ReadSpectrumPart(nIndex++, bShort);
                    spectrumData.Add(spectrumPart, spectrumPart.Length);
                } while (!spectrumData.IsSpectrumFull());

                // The first two channels carry a time counter instead of counts, with the low word
                // in channel 0 and the high word in channel 1, divided by 4. For example, 400 and
                // 0 give Time = 100. The channels are then zeroed so they do not count as spectrum
                // data.
                spectrumData.Time = (spectrumData.Data[0] + 65536 * spectrumData.Data[1]) / 4;
                spectrumData.Data[0] = 0;
                spectrumData.Data[1] = 0;

                return spectrumData;
            }
        }

        public void StartSpectrum()
        {
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                var data = new byte[4];
                byte[] bufferIn;
                // Sends four zero bytes and checks only the reply length; the spectrum part in the
                // reply is discarded.
                SendDeviceCmd(CMD_STARTSPECTRUM, data, out bufferIn, 2000);
                if (bufferIn.Length < 130)
                {
                    throw new Exception();
                }
            }
        }

        /// <summary>
        /// Takes no lock itself; every caller already holds it.
        /// </summary>
        private byte[] ReadDataBlock(ushort address, int length)
        {
            if (!FindDetectorAddress())
            {
                throw new Exception();
            }
            var dataBlock = new byte[length];

            int position = 0;
            var startAddr = address;
            do
            {
                // Reads in chunks of at most 128 bytes, so a length of 300 gives chunks of 128,
                // 128 and 44 bytes.
                var len = position + 128 <= length ? 128 : length - position;
                byte[] bufferIn;
                var data = new byte[4];
                // The memory address goes little-endian into data bytes 2 and 3, while bytes 0 and
                // 1 stay zero.
                data[2] = (byte)startAddr;
                data[3] = (byte)(startAddr >> 8);
                SendDeviceCmd(CMD_GETENERGYTABLE, data, out bufferIn, 400);
                // A chunk reply has a 4-byte header before 128 payload bytes, hence 132; the full
                // size is required even when only part of the chunk is copied.
                if (bufferIn.Length < 132)
                {
                    throw new Exception();
                }
                Array.Copy(bufferIn, 4, dataBlock, position, len);
                position += len;
                startAddr += (ushort)len;
            } while (position < length);

            return dataBlock;
        }

        /// <summary>
        /// Decodes entry number position from the two raw tables: two 16-bit little-endian scale
        /// words from arrK and three 4-byte floats from arrE.
        /// </summary>
        private EnergyCalibrationPoint MakeEnergyCalibrationPoint(byte[] arrK, byte[] arrE, int position)
        {
            var offsetK = position * EnergyCalibration.SIZE_K_LINE;
            var offsetE = position * EnergyCalibration.SIZE_E_LINE;

            var scale1 = BitConverter.ToUInt16(arrK, offsetK);
            // 0xFFFF is treated as an unset word and becomes 0, as in the second word below.
            if (scale1 == 0xFFFF)
            {
                scale1 = 0;
            }
            var scale2 = BitConverter.ToUInt16(arrK, offsetK + EnergyCalibration.SIZE_K);

            if (scale2 == 0xFFFF)
            {
                scale2 = 0;
            }
            // ieee
            var coeffA = TexasConverter.MakeFloat(new[] { arrE[offsetE + 1], arrE[offsetE], arrE[offsetE + 3], arrE[offsetE + 2] });
            // Like coeffA, each float swaps the two bytes within each 16-bit word before
            // conversion: stored bytes b0 b1 b2 b3 are passed as b1 b0 b3 b2. The three floats sit
            // at offsets 0, 4 and 8 of the entry.
            var coeffB = TexasConverter.MakeFloat(new[] { arrE[offsetE + 4 + 1], arrE[offsetE + 4], arrE[offsetE + 4 + 3], arrE[offsetE + 4 + 2] });
            var fwhm = TexasConverter.MakeFloat(new[] { arrE[offsetE + 8 + 1], arrE[offsetE + 8], arrE[offsetE + 8 + 3], arrE[offsetE + 8 + 2] });
            return new EnergyCalibrationPoint(coeffA, coeffB, fwhm, scale1, scale2);
        }

        public EnergyCalibration ReadCalibrations()
        {
            lock (_lock)
            {
                // Both table sizes come from EnergyCalibration, so each read covers Size()
                // entries; ReadDataBlock finds the address itself if needed.
                var length = EnergyCalibration.SIZE_K_LINE * EnergyCalibration.Size();
                var arrK = ReadDataBlock(0xE2B0, length);
                length = EnergyCalibration.SIZE_E_LINE * EnergyCalibration.Size();
                var arrE = ReadDataBlock(0xE410, length);

                var calibration = new EnergyCalibration();
                int position = 0;
                // Entries are decoded until the calibration reports full, and position indexes
                // into tables sized for Size() entries.
                while (!calibration.IsFull())
                {
                    calibration.Add(MakeEnergyCalibrationPoint(arrK, arrE, position++));
                }
                return calibration;
            }
        }

        public string ReadSerialNumber()
        {
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                // Reads 50 bytes but uses only the first four, as a little-endian signed 32-bit
                // number written in invariant-culture decimal.
                byte[] bufferIn = ReadDataBlock(0xE000, 50);
                return BitConverter.ToInt32(bufferIn, 0).ToString(CultureInfo.InvariantCulture);
            }
        }

        /// <summary>
        /// Measure connection
        /// </summary>
        public void CheckConnected()
        {
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                // The measurement reply is discarded; success shows only that the device gave a
                // parsed, non-error reply.
                SendDeviceCmd(CMD_GETMEASUREMENT);
            }
        }

        /// <summary>
        /// Takes no lock itself; each ReadSerialNumber call takes it. Returns null when no device
        /// is found, and null entries for devices that fail to open.
        /// </summary>
        public String[] GetConnectedDeviceList(IEnumerable<uint> pid, EventHandler process = null)
        {
            var nSize = _exchange.FindConnected(pid);       // gets amount of detected devices
            if (nSize <= 0)
            {
                return null;
            }
            var serialNumbers = new String[nSize];

            uint i = 0;
            do
            {
                if (null != process)        // on search progress
                {
                    // Called once per enumerated device, before the device is opened, with a null
                    // sender and null arguments.
                    process(null, null);
                }
                // uint.MaxValue from OpenDevice marks a failed open, and that slot stays null.
                if (uint.MaxValue != _exchange.OpenDevice(i))     // open succeeded
                {
                    try
                    {
                        // Each device answers at its own address, so it is searched anew.
                        _address = NO_ADDRESS;
                        // If the serial read throws, the device is still closed, but the exception
                        // ends the whole enumeration. After the loop, _address holds the address
                        // found on the last device read.
                        serialNumbers[i] = ReadSerialNumber();   // detected device
                    }
                    finally
                    {
                        _exchange.CloseDevice();
                    }
                }
            } while (++i < nSize);
            return serialNumbers;
        }

        /// <summary>
        /// Writes a sectioned text spectrum and takes no lock; the caller owns the writer and must
        /// flush or dispose it.
        /// </summary>
        public void WriteSpectrumToFile(StreamWriter writer, SpectrumDataBase spectrum, EnergyCalibrationPoint energyPoint, String strInfo)
        {
            writer.WriteLine("$MCA_166_ID:");
            writer.WriteLine(strInfo);
            writer.WriteLine("$MEAS_TIM:");
            // The same Time value is written twice on one line.
            writer.WriteLine("{0} {1}", spectrum.Time, spectrum.Time);
            writer.WriteLine("$DATA:");

            // Writes the first and last channel index, for example "0 1023" for a long spectrum;
            // after ReadSpectrum, channels 0 and 1 hold 0.
            writer.WriteLine("{0} {1}", 0, spectrum.Data.Length - 1);
            foreach (var dataPoint in spectrum.Data)
            {
                writer.WriteLine("{0}", dataPoint);
            }

            writer.WriteLine("$ENER_FIT:");
            // Only coeffA and coeffB are written, with 2 and 4 decimals, followed by a literal 0;
            // ToString uses the current culture's decimal separator.
            writer.WriteLine("{0} {1} {2}", energyPoint.dCoeffA.ToString("F2"), energyPoint.dCoeffB.ToString("F4"), "0");
        }

        public double ReadSensivity(int param)
        {
            lock (_lock)
            {
                if (!FindDetectorAddress())
                {
                    throw new Exception();
                }
                byte[] bufferIn = ReadDataBlock(0xE000, 32);
                // The double is read little-endian at offset 8 + 8 * param within 32 bytes, so
                // param values 0 to 2 map to offsets 8, 16 and 24, and any other value makes
                // BitConverter throw.
                var dSensivity = BitConverter.ToDouble(bufferIn, 8 + param * 8);
                // NaN, infinity and values outside 1e-6 to 1e6, including zero and negatives, fall
                // back to 1.0.
                if (Double.IsNaN(dSensivity) || Double.IsInfinity(dSensivity) || dSensivity < 1e-6 || dSensivity > 1e6)
                {
                    return 1.0;
                }
                return dSensivity;
            }
        }

        #endregion public
    }
}
