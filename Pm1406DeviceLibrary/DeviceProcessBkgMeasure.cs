/*
 * Measures background on a worker thread. It reads a spectrum about once a minute and adds its
 * time to a running total. For each enabled nuclide it reports count rate, detection threshold,
 * false-alarm probability and remaining time through ADeviceProcess.RaiseEvent. Once every
 * nuclide's estimated time is reached, it stores the last spectrum with the last calibration and
 * raises a stop event. An interrupt ends with a stop event, an abort stores a partial spectrum,
 * and any other failure reports no device.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Pm1406Library;
using System.Threading;

namespace Pm1406DeviceLibrary
{
    class DeviceProcessBkgMeasure : ADeviceProcessActivityBase
    {
        /// <summary>
        /// K40 is added before Cs137 so the loop below hands the K40 count rate to the Cs137
        /// estimate; a nuclide whose minimum activity is zero or less is not measured at all.
        /// </summary>
        public DeviceProcessBkgMeasure(DeviceProcessEventHandler process, Pm1406Lib hardware, bool bContinue)
            : base(process, hardware, bContinue, true)
        {
            this.Density = 1.0;
            this.Volume = 1.0;
            this.Mode = new List<MeasuredValueType>();
            if (ActivityMinK40 > 0) this.Mode.Add(MeasuredValueType.MeasuredValueTypeK40);
            if (ActivityMinCs137 > 0) this.Mode.Add(MeasuredValueType.MeasuredValueTypeCs137);
        }
        #region Process
        protected override void Execute()
        {
            SpectrumDataBase spectrum = null;
            EnergyCalibrationPoint calibr = null;
            try
            {
                if (this.Mode == null) throw new ThreadInterruptedException();
                ADeviceProcess.Hardware.StartSpectrum();
                // Starting the clock here makes the first read wait a full 60 s after the spectrum
                // is started.
                DateTime lastTime = DateTime.Now;

                do
                {
                    // Up to three tries per cycle, and lastTime does not change between tries, so
                    // only the first try waits. Interrupts pass straight out, while any other
                    // error discards the spectrum and retries; three failures end in the no-device
                    // event.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            while (lastTime + TimeSpan.FromMilliseconds(60000) > DateTime.Now) Thread.Sleep(1000);
                            spectrum = this.ProcessSpectrum();
                            calibr = ADeviceProcess.Calibration.GetByTemperature(spectrum.Temperature);
                            spectrum.Scale(calibr.nScale1, calibr.nScale2);
                            break;
                        }
                        catch (ThreadInterruptedException) { throw; }
                        catch { spectrum = null; }
                    }
                    if (spectrum == null) throw new Exception();
                    // timeStorage counts seconds over all cycles, so every estimate below uses the
                    // whole accumulated time.
                    this.timeStorage += spectrum.Time;
                    
                    MeasurementResult result = new MeasurementResult() { TimeElapsed = TimeSpan.FromSeconds(this.timeStorage), MeasuredValue = new Dictionary<MeasuredValueType, MeasuredValue>() };
                    uint maxTimeToWait = 0;

                    Double lastValue = 0;

                    foreach (MeasuredValueType nextType in Mode)
                    {
                        #region set task parameters
                        double cps, actvity;
                        switch (nextType)
                        {
                            case MeasuredValueType.MeasuredValueTypeCs137:
                                cps = CalculateCps(spectrum, MeasuredValueType.MeasuredValueTypeCs137, new uint[] { calibr.ToChannel(this.RangeCs137.Min(), (uint)spectrum.Data.Length), calibr.ToChannel(this.RangeCs137.Max(), (uint)spectrum.Data.Length) });
                                actvity = this.ActivityMinCs137;
                                break;
                            case MeasuredValueType.MeasuredValueTypeK40:
                                cps = CalculateCps(spectrum, MeasuredValueType.MeasuredValueTypeK40, new uint[] { calibr.ToChannel(this.RangeK40.Min(), (uint)spectrum.Data.Length), calibr.ToChannel(this.RangeK40.Max(), (uint)spectrum.Data.Length) });
                                actvity = this.ActivityMinK40;
                                break;
                            default:
                                continue;
                        }
                        #endregion
                        uint timeToWait = GetEstimatedTime(nextType, actvity, cps, this.timeStorage, lastValue);
                        timeToWait = CheckTime(this.MeasurementTime, timeToWait);
                        if (maxTimeToWait < timeToWait) maxTimeToWait = timeToWait;
                        // Probability falls as counts grow: a coefficient of 2 with 4 cps and 100
                        // s gives 2 / sqrt(400) = 0.1. With no rate or no time, it is 1.
                        var alpha = cps <= 0 || this.timeStorage == 0 ? 1 : (FalseAlarmCoefficient / Math.Sqrt(cps * this.timeStorage));
                        // A value is ready once the accumulated time reaches its own estimate.
                        var qual = timeToWait <= this.timeStorage ? ValueQual.ValueQualNormal : ValueQual.ValueQualNotReady;
                        result.MeasuredValue.Add(nextType, new MeasuredValue()
                        {
                            Value = cps,
                            Threshold = CalculateMinDetectedActivity(nextType, cps, this.timeStorage, lastValue),
                            Probability = alpha,
                            Qualifier = qual
                        });
                        // Only K40 leaves its rate for the next type; after Cs137, the value
                        // resets to 0.
                        lastValue = nextType == MeasuredValueType.MeasuredValueTypeK40 ? cps : 0;
                    }
                    // The remaining wait is the largest estimate minus the time already spent,
                    // never below zero. For example, 300 s estimated with 120 s stored reports 180
                    // s, and zero ends the loop.
                    maxTimeToWait = maxTimeToWait > this.timeStorage ? maxTimeToWait - this.timeStorage : 0;
                    result.TimeEstimated = TimeSpan.FromSeconds(maxTimeToWait);
                    ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultOk, result));
                    if (maxTimeToWait == 0) break;
                    lastTime = DateTime.Now;
                }
                while (true);

                this.LastReadSpectrum.Scale(calibr.nScale1, calibr.nScale2);
                this.StoreSpectrum(LastReadSpectrum, calibr, this.SpectraPath);
                
                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultStop, null));

            }
            catch (ThreadAbortException) 
            {
                // An abort before any spectrum and calibration exist stores nothing.
                if (this.LastReadSpectrum != null && calibr != null)
                {
                    this.LastReadSpectrum.Scale(calibr.nScale1, calibr.nScale2);
                    this.StoreSpectrum(LastReadSpectrum, calibr, this.SpectraPath);
                }
            }
            catch (ThreadInterruptedException)
            {
                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultStop, null));
            }
            catch (Exception)
            {
                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultNoDevice, null));
            }
        }
        #endregion

    }
}
