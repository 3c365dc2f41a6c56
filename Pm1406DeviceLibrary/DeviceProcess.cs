/*
 * Runs one device measurement at a time on a background thread and reports results through a
 * single static event. The base constructor stops any running process, registers the handler,
 * clears the hardware spectrum and statistics, caches the energy calibration and builds the
 * sensitivity adjustments; Start then runs the derived Execute. The thread, handler chain,
 * hardware, calibration and adjustments are static, so constructing a new process stops the
 * previous one's thread. The dose-rate process polls spectra, weights windowed rates into a dose
 * rate and restarts accumulation when the rate jumps. ProcessBuilder maps a device state to a
 * process and checks prerequisites before starting it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Reflection;
using System.Xml.Serialization;
using DataLogger;
using Pm1406Library;

namespace Pm1406DeviceLibrary
{
    public abstract class ADeviceProcess
    {
        public delegate void DeviceProcessEventHandler(object sender, DeviceProcessEventArgs e);

        /// <summary>
        /// Shared by all processes; changed only through EventDevice and invoked by RaiseEvent and
        /// by the constructor's failure path.
        /// </summary>
        private static DeviceProcessEventHandler _deviceEvent;
        /// <summary>
        /// Only one measurement thread exists at a time; Start refuses while it is alive.
        /// </summary>
        private static Thread _thrProcessThread = null;
        /// <summary>
        /// Kept across processes until ClearSettings, so the device is read only once.
        /// </summary>
        private static EnergyCalibration _calibration = null;
        
        /// <summary>
        /// Holds whichever hardware the most recent constructor received.
        /// </summary>
        protected static Pm1406Lib Hardware;
        
        public List<MeasuredValueType> Mode { get; protected set; }
        public bool IsBkgMeasured  { get; protected set; }
        public bool IsStandardSet  { get; protected set; }
        
        protected enum Ajustments
        {
            AdjEffCs = 0,
            AdjEffK,
            AdjInflKtoCs
        }

        /// <summary>
        /// Rebuilt by every constructor from the hardware sensitivity readings.
        /// </summary>
        protected static Dictionary<Ajustments, double> Adjust;
        
        /// <summary>
        /// Lock-free add and remove: each attempt combines or removes against a snapshot and
        /// publishes the result only if _deviceEvent still equals that snapshot. Otherwise it
        /// retries with the value CompareExchange returned, so concurrent changes do not lose
        /// handlers.
        /// </summary>
        protected static event DeviceProcessEventHandler EventDevice
        {
            add
            {
                DeviceProcessEventHandler current = _deviceEvent;
                DeviceProcessEventHandler expected;
                do
                {
                    expected = current;
                    DeviceProcessEventHandler updated = (DeviceProcessEventHandler)System.Delegate.Combine(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _deviceEvent, updated, expected);
                } while (current != expected);
            }
            remove
            {
                DeviceProcessEventHandler current = _deviceEvent;
                DeviceProcessEventHandler expected;
                do
                {
                    expected = current;
                    DeviceProcessEventHandler updated = (DeviceProcessEventHandler)System.Delegate.Remove(expected, value);
                    current = System.Threading.Interlocked.CompareExchange(ref _deviceEvent, updated, expected);
                } while (current != expected);
            }
        }
        
        protected DateTime StartTime;
        /// <summary>
        /// Set true only when the constructor finishes; Start does nothing otherwise.
        /// </summary>
        private readonly bool _bCreated;
        
        /// <summary>
        /// Accumulated counts per window; the type-keyed CalculateCps adds to them and divides by
        /// timeStorage.
        /// </summary>
        protected readonly Dictionary<MeasuredValueType, UInt32> CountsStorage;
        /// <summary>
        /// Divisor for the accumulated rates; while it is 0 the type-keyed CalculateCps returns 0
        /// and adds nothing.
        /// </summary>
        protected UInt32 timeStorage;
        
        protected ADeviceProcess(DeviceProcessEventHandler process, Pm1406Lib hardware, bool bContinue)
        {
            try
            {
                // A process still running is stopped, so only one thread works the hardware.
                Stop();
                _bCreated = false;
                // Removed first, so a handler is called once however many processes it built.
                EventDevice -= process;
                EventDevice += process;
                Hardware = hardware;
                // The device restarts accumulation from empty; a continued run restores its totals
                // from saved settings in the derived constructor.
                hardware.ClearStatistics();
                hardware.ClearSpectrum();

                // Read from the device only when nothing is cached.
                _calibration = _calibration ?? hardware.ReadCalibrations();

                Adjust = new Dictionary<Ajustments, double>
                {
                    {Ajustments.AdjEffCs, hardware.ReadSensivity(0)},
                    {Ajustments.AdjEffK, hardware.ReadSensivity(0)},
                    {Ajustments.AdjInflKtoCs, hardware.ReadSensivity(0)}
                };

                if (Adjust == null)
                    throw new Exception();

                if (_calibration == null)
                    throw new Exception();

                CountsStorage = new Dictionary<MeasuredValueType, uint>
                {
                    {MeasuredValueType.MeasuredValueTypeCs137, 0},
                    {MeasuredValueType.MeasuredValueTypeK40, 0}
                };
                
                timeStorage = 0;
                _bCreated = true;
            }
            catch (Exception)
            {
                // Failure reports NoDevice through the handler chain and leaves _bCreated false,
                // so Start ignores this instance.
                _deviceEvent(null, new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultNoDevice));
            }
        }

        /// <summary>
        /// The thread is named after the instance, and RaiseEvent puts that name in its log line.
        /// </summary>
        public void Start()
        {
            if (!_bCreated || IsInProcess())
                return;

            this.StartTime = DateTime.Now;
            _thrProcessThread = new Thread(Execute) { Name = this.ToString() };
            _thrProcessThread.Start();
        }

        /// <summary>
        /// Static, so it stops whichever process is running; Execute implementations catch
        /// ThreadAbortException to end quietly.
        /// </summary>
        public static void Stop()
        {
            if (IsInProcess())
                _thrProcessThread.Abort();
            _thrProcessThread = null;
        }

        public static bool IsInProcess()
        {
            return _thrProcessThread != null && _thrProcessThread.IsAlive;
        }

        protected static void RaiseEvent(DeviceProcessEventArgs arg)
        {
            // Handlers run on the measurement thread that calls this, after the log entry is
            // stored.
            DataLogger.Logger.Store(Thread.CurrentThread.Name + "." + MethodInfo.GetCurrentMethod().Name + "\t" + arg.ErrorCode);
            _deviceEvent(null, arg);
        }

        protected abstract void Execute();

        /// <summary>
        /// Forces the next constructor to read the calibration from the device again.
        /// </summary>
        public static void ClearSettings()
        {
            _calibration = null;
        }

        public static EnergyCalibration Calibration
        {
            get
            {
                // An empty cache reads from the device on every access without storing the result.
                return _calibration ?? Hardware.ReadCalibrations();
            }
        }
    
        /// <summary>
        /// Adds the counts in range to the running total and divides by timeStorage, so seeded
        /// counts from a continued run are included. For example, 1500 stored counts plus 300 new
        /// ones with timeStorage 600 gives 3.0.
        /// </summary>
        protected double CalculateCps(SpectrumDataBase spectrum, MeasuredValueType measuredValueType, UInt32[] range)
        {
            try
            {

                if (timeStorage == 0)
                    throw new Exception();
                CountsStorage[measuredValueType] += CalculateNumber(spectrum, range);
                return (double)CountsStorage[measuredValueType] / timeStorage;
            }
            catch(Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Clears only the counts; timeStorage keeps its value.
        /// </summary>
        protected void ResetStatistics()
        {
            CountsStorage[MeasuredValueType.MeasuredValueTypeCs137] = 0;
            CountsStorage[MeasuredValueType.MeasuredValueTypeK40] = 0;
        }

        /// <summary>
        /// Counts over the spectrum's own time; zero time or any failure gives 0.
        /// </summary>
        protected double CalculateCps(SpectrumDataBase spectrum, UInt32[] range)
        {
            try
            {
                if (spectrum.Time == 0)
                    throw new Exception();
                return (double)CalculateNumber(spectrum, range) / spectrum.Time;
            }
            catch (Exception)
            {
                return 0;
            }
        }


        /// <summary>
        /// A null range means the whole spectrum. A range whose ends coincide, zero spectrum time
        /// or any exception gives 0 counts.
        /// </summary>
        protected UInt32 CalculateNumber(SpectrumDataBase spectrum, UInt32[] range)
        {
            UInt32[] partialRange;
            try
            {
                partialRange = range ?? new UInt32[] {0, (UInt32) (spectrum.Data.Length - 1)};
                if (Math.Abs(partialRange.Max() - partialRange.Min()) < 0.1)
                    throw new Exception();
                if (spectrum.Time == 0)
                    throw new Exception();
                return spectrum.CountsInRange(partialRange);
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
    public class DeviceProcessDoseRateMeasurement : ADeviceProcess
    {
        /// <summary>
        /// Thresholds equal to this are treated as unset; SelectThreshold skips them, and a zero
        /// dose rate makes GetProbability return 1.
        /// </summary>
        private const double NO_THRESHOLD = 0;

        private readonly double[] _doseRateThrs;
        private readonly double[] _doseRateWindows;
        private readonly double[] _doseRateCoeffs;
        
        public DeviceProcessDoseRateMeasurement(DeviceProcessEventHandler process, Pm1406Lib hardware, bool bContinue)
            : base(process, hardware, bContinue)
        {
            ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);

            this._doseRateThrs = settings.DoseRateThrs;
            this._doseRateWindows = settings.DoseRateWindows;
            this._doseRateCoeffs = settings.DoseRateCoeffs;
        }

        /// <summary>
        /// Runs until aborted, producing one result per cycle.
        /// </summary>
        protected override void Execute()
        {
            try
            {
                DateTime startTime = DateTime.Now;
                Hardware.StartSpectrum();
                DateTime prevDateTime = DateTime.Now;
                SpectrumDataBase previouseSpectrum = null;
                
                while (true)
                {
                    // Waits until 5 s have passed since the previous cycle ended, checking every
                    // 500 ms, so cycles are about 5 s plus processing time.
                    while (prevDateTime + TimeSpan.FromMilliseconds(5000) > DateTime.Now)
                        Thread.Sleep(500);

                    SpectrumDataBase currentSpectrum = Hardware.ReadSpectrum(true);
                    // Spectrum time is taken from the wall clock since startTime, so it restarts
                    // whenever a jump resets startTime.
                    currentSpectrum.Time = (UInt32)(DateTime.Now - startTime).TotalSeconds;
                    currentSpectrum.Temperature = Hardware.GetTemperature();
                    // The calibration point for the current temperature rescales channels before
                    // any window is converted to a channel.
                    EnergyCalibrationPoint energyPoint = Calibration.GetByTemperature(currentSpectrum.Temperature);
                    currentSpectrum.Scale(energyPoint.nScale1, energyPoint.nScale2);

                    MeasurementResult result = new MeasurementResult
                    {
                        TimeElapsed = TimeSpan.FromSeconds(currentSpectrum.Time),
                        MeasuredValue = new Dictionary<MeasuredValueType, MeasuredValue>()
                    };

                    // The dose rate is stored under the Cs-137 key, since that is the only value
                    // this process reports.
                    var value = CalculateDerValue(currentSpectrum, energyPoint);
                    result.MeasuredValue.Add(MeasuredValueType.MeasuredValueTypeCs137, new MeasuredValue
                    {
                        Value = value,
                        Threshold = SelectThreshold(value),
                        Probability = GetProbability(value, currentSpectrum, energyPoint),
                        Qualifier = GetQualifier(value)
                    });
                    
                    RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultOk, result));

                    // currentCPS averages the rate since startTime; previouseCPS is the rate of
                    // the difference from the previous reading.
                    double currentCPS = CalculateCps(currentSpectrum, null);
                    double previouseCPS = CalculateCps(currentSpectrum.Subtract(previouseSpectrum), null);

                    // A difference of more than five Poisson standard deviations of previouseCPS
                    // counts as a change of level. For example, 100 cps tolerates up to 50. A
                    // larger jump clears the device spectrum and restarts the clock so the average
                    // follows the new level.
                    if (previouseCPS > 0 && Math.Abs(previouseCPS - currentCPS) > 5 * Math.Sqrt(previouseCPS))
                    {
                        Hardware.ClearSpectrum();
                        startTime = DateTime.Now;
                        previouseSpectrum = null;
                        
                    }
                    else
                        previouseSpectrum = currentSpectrum;
                    prevDateTime = DateTime.Now;
                }
            }
            catch (ThreadAbortException) { }
            catch (Exception)
            {
                // An abort ends the loop silently; any other error reports NoDevice and ends the
                // thread.
                RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultNoDevice));
            }
        }

        /// <summary>
        /// Each boundary energy becomes a channel, and the rate between the previous boundary and
        /// it is weighted by the matching coefficient. The tail up to the last channel uses the
        /// last entry of _doseRateCoeffs. With boundaries at channels 100 and 400, the intervals
        /// are 0–100, 100–400 and 400 to the end.
        /// </summary>
        private double CalculateDerValue(SpectrumDataBase spectrum, EnergyCalibrationPoint energyPoint)
        {

            double doseRate = 0;

            uint nLast = 0;
            for (int i = 0; i < _doseRateWindows.Length; i++)
            {
                uint nLimit = energyPoint.ToChannel(_doseRateWindows[i], (uint)spectrum.Data.Length);
                doseRate += CalculateCps(spectrum, new uint[] { nLast, nLimit }) * _doseRateCoeffs[i];
                nLast = nLimit;
            }
            doseRate += CalculateCps(spectrum, new uint[] { nLast, (uint)(spectrum.Data.Length - 1) }) * _doseRateCoeffs.Last();

            return doseRate;
        }

        /// <summary>
        /// The second threshold is tested first, so a value reaching both yields Thr2; missing
        /// entries fall through to Normal, as do exceptions.
        /// </summary>
        private ValueQual GetQualifier(double dValue)
        {
            try
            {

                if (_doseRateThrs.Length > 1 && _doseRateThrs[1] <= dValue)
                    return ValueQual.ValueQualParamsThr2;
                if (_doseRateThrs.Length > 0 && _doseRateThrs[0] <= dValue)
                    return ValueQual.ValueQualParamsThr1;
                return ValueQual.ValueQualNormal;
            }
            catch (Exception)
            {
                return ValueQual.ValueQualNormal;
            }
        }

        /// <summary>
        /// Sums window counts weighted by squared coefficients, which is the Poisson variance of
        /// the weighted count. The result is sqrt(sum)/value/time, clamped to 0.01–1. For example,
        /// a sum of 400, value 2 and time 100 gives 0.1. Zero time or a zero value returns 1.
        /// </summary>
        private double GetProbability(double dValue, SpectrumDataBase spectrum, EnergyCalibrationPoint energyPoint)
        {
            if (spectrum.Time == 0 || Math.Abs(dValue - NO_THRESHOLD) < 0.000000001)
                return 1;

            double weightedCounts = 0;

            uint nLast = 0;
            for (int i = 0; i < _doseRateWindows.Length; i++)
            {
                uint nLimit = energyPoint.ToChannel(_doseRateWindows[i], (uint)spectrum.Data.Length);
                weightedCounts += CalculateNumber(spectrum, new uint[] { nLast, nLimit }) * Math.Pow(_doseRateCoeffs[i], 2);
                nLast = nLimit;
            }
            weightedCounts += CalculateNumber(spectrum, new uint[] { nLast, (uint)(spectrum.Data.Length - 1) }) * Math.Pow(_doseRateCoeffs.Last(), 2);
            double probability = Math.Sqrt(weightedCounts) / dValue / spectrum.Time;

            if (probability > 1)
                probability = 1;
            else if (probability < 0.01)
                probability = 0.01;

            return probability;
        }

        /// <summary>
        /// Scans from the highest index down and returns the first non-zero threshold the value
        /// reaches. If none qualifies it returns the first entry, and an empty array returns 0
        /// through the catch.
        /// </summary>
        private double SelectThreshold(double dValue)
        {
            try
            {

                for (int i = _doseRateThrs.Length - 1; i >= 0; i--)
                    if (Math.Abs(NO_THRESHOLD - _doseRateThrs[i]) > 0.000001 && dValue >= _doseRateThrs[i])
                        return _doseRateThrs[i];
                return _doseRateThrs[0];
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
    /// <summary>
    /// Measurement stays null for error results such as NoDevice.
    /// </summary>
    public class DeviceProcessEventArgs
    {
        public readonly DeviceProcessResult ErrorCode;
        public readonly MeasurementResult Measurement;

        public DeviceProcessEventArgs(DeviceProcessResult result, MeasurementResult measurement = null)
        {
            ErrorCode = result;
            Measurement = measurement;
        }
    }
    public class ProcessBuilder
    {
        private readonly ADeviceProcess.DeviceProcessEventHandler _hProcess;
        private readonly Pm1406Lib _hardware;
        
        /// <summary>
        /// Static, so every builder shares the last process it made.
        /// </summary>
        private static ADeviceProcess _process;

        public ProcessBuilder(ADeviceProcess.DeviceProcessEventHandler hProcess, Pm1406Lib hardware)
        {
            _hProcess = hProcess;
            _hardware = hardware;
        }

        /// <summary>
        /// DeviceStateNone stops the running process and returns null, and unknown states return
        /// null. Other states construct the process, which already stops the old thread and clears
        /// the device, and only then check prerequisites. A failed check throws before Start,
        /// leaving the unstarted process in _process.
        /// </summary>
        public ADeviceProcess MakeProcess(DeviceState state, MeasurementResult result, bool bContinue)
        {
            switch (state)
            {
                case DeviceState.DeviceStateNone:
                    CancelProcess();
                    break;
                case DeviceState.DeviceStateBkgMeasure:
                    _process = new DeviceProcessBkgMeasure(_hProcess, _hardware, bContinue);
                    if(!_process.IsStandardSet)
                        throw new EIncorrectStandard();
                    _process.Start();
                    break;
                case DeviceState.DeviceStateBkgCheck:
                    _process = new DeviceProcessBkgCheck(_hProcess, _hardware, bContinue);
                    if (!_process.IsStandardSet)
                        throw new EIncorrectStandard();
                    if (!_process.IsBkgMeasured)
                        throw new EBkgNotMeasured();
                    _process.Start();
                    break;
                case DeviceState.DeviceStateActivity:
                    _process = new DeviceProcessActivity(_hProcess, _hardware, bContinue);
                    if (!_process.IsBkgMeasured)
                        throw new EBkgNotMeasured();
                    if (!_process.IsStandardSet)
                        throw new EIncorrectStandard();
                    _process.Start();
                    break;
                case DeviceState.DeviceStateDoseRateMeasurement:
                    _process = new DeviceProcessDoseRateMeasurement(_hProcess, _hardware, bContinue);
                    _process.Start();
                    break;
                default:
                    _process = null;
                    break;
            }
            return _process;
        }

        /// <summary>
        /// Stops any running measurement thread, whichever builder created it.
        /// </summary>
        public static void CancelProcess()
        {
            ADeviceProcess.Stop();
            _process = null;
        }
    }
}
