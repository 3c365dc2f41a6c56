/*
 * Pm1406Device ties a hardware interface, a device finder and a connector to one exchange channel.
 * The finder reports a device through OnFound, which starts the connector, and the connector's
 * reports update the device state and raise the optional connection handler. SetState stops any
 * running process and asks a ProcessBuilder for a new one, whose results come back through
 * OnDeviceProcessEvent and are kept as a copy of the latest MeasurementResult. Most parameters are
 * read and saved through a fresh ProgramSettings for the static settings key, so the key picks the
 * profile every call works on. DeviceProcessBkgCheck is one such process: at least every 30
 * seconds it compares Cs-137 and K-40 count rates with the stored background until its estimated
 * time runs out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using Pm1406Library;
using ExchangeLibrary;
using DataLogger;

namespace Pm1406DeviceLibrary
{
    /// <summary>
    /// Carries the connection flag into OnConnectionStateChanged; false makes the device drop back
    /// to DeviceStateNone and restart the finder.
    /// </summary>
    public class ConnectionEventArgs : EventArgs
    {
        public readonly bool Connected;

        public ConnectionEventArgs(bool connected)
        {
            Connected = connected;
        }
    }

    /// <summary>
    /// Owns the whole device lifecycle: searching, connecting, running one measurement process at a
    /// time and exposing the settings of the current profile. Process events may arrive on another
    /// thread than public calls, so shared fields are touched under LockData, which is static and
    /// therefore shared by every instance.
    /// </summary>
    public class Pm1406Device : IFoodMeter, ITechnoMode
    {
        // Lock to sinchronize the thread.
        private static readonly object LockData = new object();
        // Channel to bind the device to the searching, connecting and information updating thread.
        // Also implements one of the logical layers.
        private readonly ExchangeChannel _exchange;
        // Interface class for device.
        private readonly Pm1406Lib _hardware;
        // Device searcher.
        private readonly DeviceFinder _finder;
        // Device connecter.
        private DeviceConnector _connector;
        // Current device state.
        private DeviceState _deviceState;
        // Current device process.
        private ADeviceProcess _deviceProcess;
        // Current process state.
        private CurrentProcessState _processState;
        // Current measurement results.
        private MeasurementResult _measurement;

        /*
         * Event signaling connection changed.
         * No need to call it updates automatically.
         */
        private event EventHandler EventConnect;

        /// <summary>
        /// The handler is optional and is raised with a null sender and null arguments, so
        /// subscribers learn only that the connection changed and must read DeviceState themselves.
        /// The channel is created first because the hardware interface and the finder both receive
        /// it.
        /// </summary>
        public Pm1406Device(EventHandler onConnectionChanged = null)
        {
            // Set event handler.
            EventConnect += onConnectionChanged;
            // Set initial process state.
            _processState = CurrentProcessState.Stop;
            // Create exchange channel.
            _exchange = new ExchangeChannel();
            // Create hardware interface class.
            _hardware = new Pm1406Lib(_exchange);
            // Set initial state.
            _deviceState = DeviceState.DeviceStateNone;
            // Configure and start device state update checker/device finder.
            _finder = new DeviceFinder(OnFound, _exchange);
            // Set initial settings string.
            ProgramSettings.SETTINGS_KEY = "";
        }

        /// <summary>
        /// The connector is created once and reused, so later calls from OnFound, Stop and the Stop
        /// process event only restart the same object.
        /// </summary>
        private void StartConnector()
        {
            if (_connector == null)
            {
                _connector = new DeviceConnector(OnConnectionStateChanged, _exchange, _hardware);
            }
            _connector.Start();
        }

        /// <summary>
        /// Runs when the finder reports a device. It drops the old measurement and the settings
        /// held by ADeviceProcess so the new device does not inherit them, then starts connecting.
        /// </summary>
        private void OnFound(object sender, EventArgs e)
        {
            Logger.Store(ToString() + "." + MethodBase.GetCurrentMethod().Name);
            _measurement = null;
            ADeviceProcess.ClearSettings();
            StartConnector();
        }

        /// <summary>
        /// A lost connection, or a report before any connector exists, resets the state to
        /// DeviceStateNone, restarts the search and always notifies the handler.
        /// </summary>
        private void OnConnectionStateChanged(object sender, ConnectionEventArgs e)
        {
            Logger.Store(ToString() + "." + MethodBase.GetCurrentMethod().Name);
            if (_connector == null || !e.Connected)
            {
                _deviceState = DeviceState.DeviceStateNone;
                _finder.Start();
                if (EventConnect != null) EventConnect(null, null);
                return;
            }
            // Any state other than DeviceStateNone counts as already connected, so the handler
            // fires only on the change from None to Connected. A connect report during
            // DeviceStateBkgMeasure just sets the state to Connected without notifying.
            DeviceState deviceStatePrevious = (_deviceState == DeviceState.DeviceStateNone)? DeviceState.DeviceStateNone : DeviceState.DeviceStateConnected;
            _deviceState = DeviceState.DeviceStateConnected;
            /*
             * If device state changed call event handler.
             * No need to call it automatically.
             */
            if (EventConnect != null && _deviceState != deviceStatePrevious)
                EventConnect(null, null);
        }

        /// <summary>
        /// Handles results from the running process. Ok replaces the stored measurement with a
        /// copy. NoDevice and Stop both store a running background measurement first and then mark
        /// the process stopped. NoDevice also treats the device as disconnected, while Stop only
        /// drops the process and restarts the connector.
        /// </summary>
        private void OnDeviceProcessEvent(object sender, DeviceProcessEventArgs e)
        {
            switch (e.ErrorCode)
            {
                case DeviceProcessResult.DeviceProcessResultOk:
                    // An Ok event without a measurement leaves the previous result in place.
                    if (e.Measurement != null)
                    {
                        lock (LockData)
                        {
                            _measurement = new MeasurementResult(e.Measurement);
                        }
                    }
                    break;
                case DeviceProcessResult.DeviceProcessResultNoDevice:
                    switch (_deviceState)
                    {
                        case DeviceState.DeviceStateBkgMeasure:
                            // StoreBackground runs before the state changes below, while
                            // _deviceState still shows the background measurement and _measurement
                            // still holds its last reading.
                            StoreBackground();
                            break;
                        default:
                            break;
                    }
                    _processState = CurrentProcessState.Stop;
                    // Reuses the disconnect path, which sets DeviceStateNone, restarts the finder
                    // and raises the connection handler.
                    OnConnectionStateChanged(this, new ConnectionEventArgs(false));
                    break;
                case DeviceProcessResult.DeviceProcessResultStop:
                    switch (_deviceState)
                    {
                        case DeviceState.DeviceStateBkgMeasure:
                            StoreBackground();
                            break;
                        default:
                            break;
                    }                
                    _deviceProcess = null;
                    _processState = CurrentProcessState.Stop;
                    // SetState stops the connector when it starts a process, so it is started
                    // again once the process ends.
                    StartConnector();
                    break;
            }
        }

        /// <summary>
        /// Get current device state.
        /// </summary>
        public DeviceState DeviceState
        {
            get { return _deviceState; }
        }

        /// <summary>
        /// Get current process state.
        /// </summary>
        public CurrentProcessState ProcessState
        {
            get { return _processState; }
        }

        /// <summary>
        /// Gets or sets the profile that holds the settings.
        /// </summary>
        public String SettingsStringKey
        {
            get
            {
                return ProgramSettings.SETTINGS_KEY;
            }
            set
            {
                // The key is switched only after SetState(DeviceStateNone) has cleared the current
                // measurement. The nested lock inside SetState works because Monitor locks are
                // reentrant on the same thread.
                lock (LockData)
                {
                    SetState(DeviceState.DeviceStateNone);
                    ProgramSettings.SETTINGS_KEY = value;
                }
            }
        }

        public Double ExampleDensity
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.ExampleDensity;
            }
            set
            {
                lock (LockData)
                {
                    // Only ExampleDensity is changed, on a settings object freshly loaded for the
                    // current key, and then saved.
                    new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ExampleDensity = value }.Save();
                }
            }
        }

        public Double MinDetectableActivityCs
        {
            get
            {
                double result;
                lock (LockData)
                {
                    ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                    // Returns the larger of the detection limit and the configured minimum, plus
                    // 0.5; a detection limit of 3.2 and a minimum of 5 give 5.5.
                    // ActivityMinDetectCs137 is the value StoreBackground copies from the
                    // background-check threshold.
                    result = (settings.ActivityMinDetectCs137 > settings.ActivityMinCs137) ? settings.ActivityMinDetectCs137 + 0.5 : settings.ActivityMinCs137 + 0.5;
                }
                return result;
            }
        }

        public TimeSpan StorageTime
        {
            get
            {
                TimeSpan result;
                lock (LockData)
                {
                    ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                    // ActivityTime is taken as seconds, so 3600 gives one hour.
                    result = TimeSpan.FromSeconds(settings.ActivityTime);
                }
                return result;
            }
        }

        public Double MinDetectableActivityK
        {
            get
            {
                double result;
                lock (LockData)
                {
                    ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                    // Same rule for K-40: a detection limit of 12 and a minimum of 8 give 12.5.
                    result = (settings.ActivityMinDetectK40 > settings.ActivityMinK40) ? settings.ActivityMinDetectK40 + 0.5 : settings.ActivityMinK40 + 0.5;
                }
                return result;
            }
        }

        public Double ThresholdActivityCs
        {
            set
            {
                // Write-only; it writes the same setting that ActivityCsThr below reads and
                // writes.
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ActivityCs137Thr = value }.Save();
            }
        }
        public Double ThresholdActivityK
        {
            set
            {
                // Write-only; it writes the same setting as ActivityKThr.
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ActivityK40Thr = value }.Save();
            }
        }

        public String SpectraPath
        {
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { SpectraPath = value }.Save();
            }
        }

        /// <summary>
        /// Set the workable volume of sample our device can measure.
        /// </summary>
        public Double ExampleVolume
        {
            set
            {
                lock (LockData)
                {
                    // Values outside (0, 1] are ignored without error: 0.5 is saved, while 0 or
                    // 1.2 leave the stored volume unchanged.
                    if (value <= 0 || value > 1)
                        return;
                    new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ExampleVolume = value }.Save();
                }
            }
        }

        public Standard CurrentStandard
        {
            set
            {
                lock (LockData)
                {
                    // Changing the standard first resets the state, which clears the current
                    // measurement. The settings object then applies the standard and is saved.
                    SetState(DeviceState.DeviceStateNone);
                    ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                    settings.ProcessStandard(value);
                    settings.Save();
                }
            }
            get
            {
                // The getter reads the static ProgramSettings.STANDARD instead of loading the
                // profile.
                return ProgramSettings.STANDARD;
            }
        }

        public Sample CurrentSample
        {
            set
            {
                lock (LockData)
                {
                    // Uses the same reset, apply and save order as CurrentStandard.
                    SetState(DeviceState.DeviceStateNone);
                    ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                    settings.ProcessSample(value);
                    settings.Save();
                }
            }
            get
            {
                return ProgramSettings.SAMPLE;
            }
        }

        /// <summary>
        /// Could we measure the sample by our device? [YES/NO]
        /// </summary>
        /// <returns>[YES/NO]</returns>
        public Boolean IsSampleCanBeMeasured()
        {
            // The answer comes entirely from the current profile's CheckSample.
            ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
            return settings.CheckSample();
        }

        /// <summary>
        /// Has background been measured yet? [YES/NO]
        /// </summary>
        public Boolean IsBkgMeasured
        {
            get { return IsNewBkgMeasured(ProgramSettings.SETTINGS_KEY); }
        }

        /// <summary>
        /// See IFoodMeter.
        /// </summary>
        public Boolean IsNewBkgMeasured(string strNewKey)
        {
            // Reads the profile named by strNewKey without changing the static key, so a caller
            // can check another profile before switching to it.
            ProgramSettings settings = new ProgramSettings(strNewKey);
            return settings.IsBkgMeasured();
        }

        /// <summary>
        /// Is background measured for this standard? [YES/NO]
        /// </summary>
        /// <param name="standard">Standard.</param>
        public Boolean IsBkgStandardMeasured(Standard standard)
        {
            ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
            // The result is whatever IsStandardChanged reports for the current profile.
            return settings.IsStandardChanged(standard);
        }

        /// <summary>
        /// Get device measured value.
        /// </summary>
        public MeasurementResult Measurement
        {
            get
            {
                MeasurementResult result;
                lock (LockData)
                {
                    // Callers get a copy rather than the object the process replaces. The result
                    // is null until the first Ok result and after every reset.
                    result = (_measurement == null) ? null : new MeasurementResult(_measurement);
                }
                return result;
            }
        }

        /// <summary>
        /// Set device State.
        /// </summary>
        /// <param name="state">State to set.</param>
        /// <param name="bContinue">Set [true] to continue with previous duration. Set [false] to restart measurement time/</param>
        public void SetState(DeviceState state, Boolean bContinue = false)
        {
            // DeviceStateConnected is set only by connection reports, so requests for it are
            // ignored.
            if (state == DeviceState.DeviceStateConnected) return;

            lock (LockData)
            {
                // DeviceStateNone skips Close, so the finder and connector keep running. Any other
                // state first stops them and the current process.
                if (state != DeviceState.DeviceStateNone)
                {
                    Close();
                }
                _measurement = null;
                ProcessBuilder processBuilder = new ProcessBuilder(OnDeviceProcessEvent, _hardware);
                try
                {
                    // The state and process state change only when a process was built and
                    // ADeviceProcess reports it running. Otherwise, or if building throws, both
                    // keep their old values.
                    _deviceProcess = processBuilder.MakeProcess(state, _measurement, bContinue);
                    if (_deviceProcess != null && ADeviceProcess.IsInProcess())
                    {
                        _deviceState = state;
                        _processState = CurrentProcessState.Run;
                    }
                }
                catch {}
            }
        }
        /// <summary>
        /// Stop device from working.
        /// </summary>
        public void Close()
        {
            // Unlike Stop, Close also halts search and connection. The connector is started again
            // only by Stop or by a Stop event from a process.
            lock (LockData)
            {
                if (_finder != null)
                {
                    _finder.Stop();
                }
                if (_connector != null)
                {
                    _connector.Stop();
                }
                StopOnly();
            }
        }
        /// <summary>
        /// Gets or sets the measurement time.
        /// </summary>
        public Int32 MeasurementTime
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.MeasurementTime;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { MeasurementTime = value }.Save();
            }
        }

        /// <summary>
        /// Get the device serial number.
        /// </summary>
        public String SerialNumber
        {
            get
            {
                string result;
                lock (LockData)
                {
                    // Reads the serial number reported by the exchange channel, under the lock.
                    result = (_exchange == null) ? "" : _exchange.ConnectedSerial;
                }
                return result;
            }
        }

        public Boolean IsMetrology
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.IsMetrology;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { IsMetrology = value }.Save();
            }
        }

        public Boolean ShowNotDetected
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.ShowNotDetected;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ShowNotDetected = value }.Save();
            }
        }

        /// <summary>
        /// Stops the running process through the static ADeviceProcess.Stop and marks the process
        /// state stopped, without touching the finder or connector.
        /// </summary>
        private void StopOnly()
        {
            lock (LockData)
            {
                ADeviceProcess.Stop();
                _deviceProcess = null;
                _processState = CurrentProcessState.Stop;
            }
        }

        public void Stop()
        {
            StopOnly();
            // Restarts the connector that SetState stopped through Close.
            StartConnector();
        }

        /// <summary>
        /// Saves the latest measurement as the new background of the current profile. Without a
        /// measurement it does nothing.
        /// </summary>
        public void StoreBackground()
        {
            MeasuredValue mv;
            lock (LockData)
            {
                if (_measurement == null) return;
                mv = null;
                // Elapsed time is truncated to whole seconds, so 95.7 s is stored as 95.
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY) { BkgTime = (UInt32)_measurement.TimeElapsed.TotalSeconds };
                // Each isotope is copied only when present and non-null, so a check run for Cs-137
                // alone leaves the K-40 fields of the settings object untouched.
                if (_measurement.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeCs137, out mv) && (mv != null))
                {
                    // Value is the count rate and Threshold the minimum activity that
                    // DeviceProcessBkgCheck stored for this isotope.
                    settings.BkgCs137Cps = mv.Value;
                    settings.ActivityMinDetectCs137 = mv.Threshold;
                }
                if (_measurement.MeasuredValue.TryGetValue(MeasuredValueType.MeasuredValueTypeK40, out mv) && (mv != null))
                {
                    settings.BkgK40Cps = mv.Value;
                    settings.ActivityMinDetectK40 = mv.Threshold;
                }
                settings.StoreBackground();
                settings.Save();
            }
        }

        /// <summary>
        /// Save device spectrum to a file.
        /// </summary>
        /// <param name="strFileName">File name.</param>
        public void SaveSpectrumToFile(string strFileName, Boolean bScale = true)
        {
            if (_hardware == null) { throw new Exception(); }
            // Reads the spectrum, then the temperature, which picks the matching energy
            // calibration point. That point both scales the data when bScale is set and is written
            // alongside it.
            SpectrumDataBase sp = _hardware.ReadSpectrum(false);
            sp.Temperature = _hardware.GetTemperature();
            EnergyCalibrationPoint calibrationPoint = _hardware.ReadCalibrations().GetByTemperature(sp.Temperature);
            if (bScale)
            {
                sp.Scale(calibrationPoint.nScale1, calibrationPoint.nScale2);
            }
            string info = _hardware.GetDeviceInfo();
            // StreamWriter.Null marks a writer not yet opened, so the catch closes only a writer
            // that was really created before rethrowing.
            StreamWriter stream = StreamWriter.Null;
            try
            {
                // The file is overwritten rather than appended, and it is written as ASCII.
                stream = new StreamWriter(strFileName, false, System.Text.Encoding.ASCII);
                _hardware.WriteSpectrumToFile(stream, sp, calibrationPoint, info);
                stream.Close();

            }
            catch (Exception)
            {
                if (StreamWriter.Null != stream)
                {
                    stream.Close();
                }
                throw;
            }
        }


        #region Device Parameters

        /*
         * All of them store values in settings files.
         */
        public double SystemFault
        {
            // As with the properties above, each getter loads a fresh ProgramSettings for the
            // current key and each setter saves one, so nothing is cached in the device.
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.SystemFault;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { SystemFault = value }.Save();
            }
        }
        public double BasicFault
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.BasicFault;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { BasicFault = value }.Save();
            }
        }
        public double InfluenceCoefficientKtoCs
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.InfluenceCoefficientKtoCs;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { InfluenceCoefficientKtoCs = value }.Save();
            }
        }
        // K-factor.
        public double FalseAlarmCoefficient
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.FalseAlarmCoefficient;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { FalseAlarmCoefficient = value }.Save();
            }
        }
        public double ActivityMinCs
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.ActivityMinCs137;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ActivityMinCs137 = value }.Save();
            }
        }
        public double ActivityMinK
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.ActivityMinK40;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ActivityMinK40 = value }.Save();
            }
        }
        public double[] CsWindowRange
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.CsWindowRange;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { CsWindowRange = value }.Save();
            }
        }
        public double[] KWindowRange
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.KWindowRange;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { KWindowRange = value }.Save();
            }
        }
        public double ActivityCsThr
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.ActivityCs137Thr;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ActivityCs137Thr = value }.Save();
            }
        }
        public double ActivityKThr
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.ActivityK40Thr;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { ActivityK40Thr = value }.Save();
            }
        }
        public double[] DoseRateThrs
        {
            get
            {
                ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);
                return settings.DoseRateThrs;
            }
            set
            {
                new ProgramSettings(ProgramSettings.SETTINGS_KEY) { DoseRateThrs = value }.Save();
            }
        }
        #endregion
    }

    /// <summary>
    /// In the background check, Value holds the count rate in an isotope window, Threshold the
    /// minimum activity, Probability the statistical fault and Qualifier the verdict.
    /// </summary>
    public class MeasuredValue
    {
        public double Value;
        public double Threshold;        // activity threshold
        public double Probability;
        public ValueQual Qualifier;
        public Boolean NotDetected;
    };

    public class MeasurementResult
    {
        public MeasurementResult() { }
        /// <summary>
        /// A null source yields an object with zero times and no dictionary. The dictionary is
        /// copied into a new one, but its MeasuredValue entries are the same objects, so changing a
        /// field of an entry shows in both copies.
        /// </summary>
        public MeasurementResult(MeasurementResult measurement)
        {
            if (measurement == null) { return; }
            // Adding to a zero TimeSpan yields an equal value.
            TimeElapsed = new TimeSpan() { }.Add(measurement.TimeElapsed);
            TimeMax = new TimeSpan() { }.Add(measurement.TimeMax);
            TimeEstimated = new TimeSpan() { }.Add(measurement.TimeEstimated);
            StorageTime = new TimeSpan() { }.Add(measurement.StorageTime);
            if (measurement.MeasuredValue != null)
            {
                MeasuredValue = new Dictionary<MeasuredValueType, MeasuredValue>(measurement.MeasuredValue);
            }
        }

        /// <summary>
        /// Gets or sets measurement time.
        /// </summary>
        public TimeSpan TimeElapsed { get; set; }

        /// <summary>
        /// Gets or sets maximum measurement time.
        /// </summary>
        public TimeSpan TimeMax { get; set; }

        /// <summary>
        /// Gets or sets time remaining.
        /// </summary>
        public TimeSpan TimeEstimated { get; set; }

        /// <summary>
        /// Gets or sets the storage time.
        /// </summary>
        public TimeSpan StorageTime { get; set; }

        /// <summary>
        /// Gets or sets the measuredvalue.
        /// Dictionary
        /// </summary>
        public Dictionary<MeasuredValueType, MeasuredValue> MeasuredValue { get; set; }
    }

    /// <summary>
    /// Background check device process.
    /// </summary>
    class DeviceProcessBkgCheck : ADeviceProcessActivityBase
    {
        /// <summary>
        /// The background is checked as an ideal sample with density and volume 1. Only isotopes
        /// with a positive configured minimum activity are measured; if both minimums are zero the
        /// list is empty and the first reading ends the check. BasicFault is scaled by the
        /// false-alarm coefficient, so 0.2 with a coefficient of 2 becomes 0.4.
        /// </summary>
        public DeviceProcessBkgCheck(DeviceProcessEventHandler process, Pm1406Lib hardware, bool bContinue)
            : base(process, hardware, bContinue, false)
        {
            Density = 1;
            Volume = 1;
            Mode = new List<MeasuredValueType>();
            if (ActivityMinCs137 > 0) Mode.Add(MeasuredValueType.MeasuredValueTypeCs137);
            if (ActivityMinK40 > 0) Mode.Add(MeasuredValueType.MeasuredValueTypeK40);
            BasicFault *= FalseAlarmCoefficient;
        }

        protected override void Execute()
        {
            try
            {
                // A null Mode goes through the interrupt handler, so the owner still receives a
                // Stop event.
                if (Mode == null) throw new ThreadInterruptedException();

                ADeviceProcess.Hardware.StartSpectrum();
                DateTime lastReading = DateTime.Now;
                timeStorage = 0;
                while (true)
                {
                    // Polls once a second until 30 s have passed since the last reading. Readings
                    // are therefore at least 30 s apart, and the first comes 30 s after the
                    // spectrum starts.
                    while (lastReading + TimeSpan.FromMilliseconds(30000) > DateTime.Now)
                    {
                        Thread.Sleep(1000);
                    }
                    SpectrumDataBase sp = ProcessSpectrum();
                    // The calibration point is chosen for every reading from that spectrum's
                    // temperature, so temperature drift also moves the channel windows.
                    EnergyCalibrationPoint calibrationPoint = ADeviceProcess.Calibration.GetByTemperature(sp.Temperature);
                    sp.Scale(calibrationPoint.nScale1, calibrationPoint.nScale2);
                    // timeStorage sums the spectrum's own time over all readings and drives every
                    // statistical test below.
                    timeStorage += sp.Time;
                    // Each reading builds a new result that holds the total elapsed time; TimeMax
                    // and StorageTime stay zero.
                    MeasurementResult measurementResult = new MeasurementResult() { TimeElapsed = TimeSpan.FromSeconds(timeStorage), MeasuredValue = new Dictionary<MeasuredValueType, MeasuredValue>() };
                    uint nSecondsEstimatedRemaining = 0;
                    foreach (MeasuredValueType mode in Mode)
                    {
                        double activityMin;
                        double cps;
                        uint secondsEstimate;
                        ValueQual qualif;
                        double fault;
                        double cpsSaved;

                        switch (mode)
                        {
                            case MeasuredValueType.MeasuredValueTypeCs137:
                                cpsSaved = BkgCs137Cps;
                                // The Cs-137 energy range is mapped to a pair of channel numbers
                                // using the calibration point and the spectrum length, and
                                // CalculateCps counts between them.
                                cps = CalculateCps(sp, MeasuredValueType.MeasuredValueTypeCs137, new uint[] { calibrationPoint.ToChannel(RangeCs137.Min(), (uint)sp.Data.Length), calibrationPoint.ToChannel(RangeCs137.Max(), (uint)sp.Data.Length) });
                                activityMin = ActivityMinCs137;
                                break;
                            case MeasuredValueType.MeasuredValueTypeK40:
                                cpsSaved = BkgK40Cps;
                                cps = CalculateCps(sp, MeasuredValueType.MeasuredValueTypeK40, new uint[] { calibrationPoint.ToChannel(RangeK40.Min(), (uint)sp.Data.Length), calibrationPoint.ToChannel(RangeK40.Max(), (uint)sp.Data.Length) });
                                activityMin = ActivityMinK40;
                                break;
                            default:
                                continue;
                        }
                        // A negative saved rate means there is no usable background. The value is
                        // reported as ValueQualParamsThr2 without threshold or fault, and its
                        // estimate does not extend the run.
                        if (cpsSaved < 0)
                        {
                            qualif = ValueQual.ValueQualParamsThr2;
                            measurementResult.MeasuredValue.Add(mode, new MeasuredValue() { Value = cps, Qualifier = qualif });
                        }
                        else
                        {
                            // The estimate is a total time in seconds, since the code below
                            // compares it with timeStorage and subtracts timeStorage from it to
                            // get the time remaining.
                            secondsEstimate = GetEstimatedTime(mode, activityMin, cps, timeStorage, 0);
                            // Relative statistical fault of the counts, scaled by the false-alarm
                            // coefficient. With a coefficient of 2, 4 cps and 100 s it is 2/√400 =
                            // 0.1; with no counts or no time it is 1.
                            fault = (cps > 0) && (timeStorage > 0) ? FalseAlarmCoefficient / Math.Sqrt(cps * timeStorage) : 1;
                            // Once the estimated time is reached, the exact test decides between
                            // ValueQualNormal and ValueQualParamsThr2. Before that, the approximate
                            // test can already report ValueQualParamsThr2, but otherwise the
                            // result stays ValueQualNotReady.
                            qualif = (timeStorage >= secondsEstimate) ? IsBkgChangedExact(cps, cpsSaved, timeStorage) ? ValueQual.ValueQualParamsThr2 : ValueQual.ValueQualNormal : IsBkgChangedAprox(cps, cpsSaved, timeStorage) ? ValueQual.ValueQualParamsThr2 : ValueQual.ValueQualNotReady;
                            measurementResult.MeasuredValue.Add(mode, new MeasuredValue() { Value = cps, Threshold = activityMin, Probability = fault, Qualifier = qualif });
                            // The longest estimate among the isotopes decides how long the check
                            // runs.
                            if (nSecondsEstimatedRemaining < secondsEstimate)
                            {
                                nSecondsEstimatedRemaining = secondsEstimate;
                            }
                        }
                        if (qualif == ValueQual.ValueQualParamsThr1)
                        {
                            nSecondsEstimatedRemaining = timeStorage;
                            break;
                        }
                    }
                    // Converts the estimate to the time still remaining. An estimate of 300 s
                    // after 120 s leaves 180 s, and an estimate already reached gives 0.
                    nSecondsEstimatedRemaining = (nSecondsEstimatedRemaining > timeStorage) ? nSecondsEstimatedRemaining - timeStorage : 0;             
                    measurementResult.TimeEstimated = TimeSpan.FromSeconds(nSecondsEstimatedRemaining);
                    // The owner copies this result into its measurement, which StoreBackground
                    // later saves.
                    ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultOk, measurementResult));
                    // Zero remaining ends the loop. The Stop event that follows lets the owner
                    // store the background if it is in the background-measurement state.
                    if (nSecondsEstimatedRemaining == 0)
                    {
                        break;
                    }
                    lastReading = DateTime.Now;
                }
                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultStop, null));
            }
            catch (ThreadAbortException) { }
            catch (ThreadInterruptedException)
            {
                // An interrupted thread counts as a normal stop, while any other exception is
                // reported as NoDevice, which the owner treats as a disconnect.
                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultStop, null));
            }
            catch (Exception) { ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultNoDevice, null)); }
        }

        protected override double GetMinimumStatistics()
        {
            // At least 10 counts (cps × seconds) are needed before the approximate test may flag a
            // change.
            return 10;
        }

        /// <summary>
        /// Early test against the spread of the saved rate. With 4 saved cps over 100 s the limit
        /// is 3·√(4/100) = 0.6, so a reading of 4.7 cps is flagged. Below 10 total counts, such as
        /// 0.05 cps over 100 s, it never flags.
        /// </summary>
        private Boolean IsBkgChangedAprox(double currentCps, double savedCps, uint nTime)
        {
            if (currentCps * nTime < GetMinimumStatistics()) { return false; }
            return Math.Abs(currentCps - savedCps) > 3 * Math.Sqrt(savedCps / nTime);
        }

        /// <summary>
        /// Final 2-sigma test using the current rate. For 4.7 cps over 100 s the limit is 2·√0.047
        /// ≈ 0.43, so a difference of 0.7 counts as changed. Zero time never does.
        /// </summary>
        private Boolean IsBkgChangedExact(double currentCps, double savedCps, uint nTime)
        {
            if (nTime == 0) { return false; }
            return Math.Abs(currentCps - savedCps) >= 2 * Math.Sqrt(currentCps / nTime);
        }
    }

    /// <summary>
    /// Last activity buffer.
    /// </summary>
    class LastActivityValue
    {
        /// <summary>
        /// Last value.
        /// </summary>
        public double Value;
        /// <summary>
        /// Last Delta.
        /// </summary>
        public double Delta;
        /// <summary>
        /// Last threshold value.
        /// </summary>
        public double Threshold;
    }

    class LastCpsValue
    {
        public double CpsFullK;
        public double CpsFullCs;
        public UInt32 Time;
    }
}
