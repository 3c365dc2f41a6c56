/*
 * Measures K40 and/or Cs137 activity on a worker thread. Each pass waits a minute, reads and
 * calibrates a spectrum, adds its time to the total, and turns the count rates in energy windows
 * into background-corrected activities with confidence intervals. It then raises an Ok event with
 * the result and the time estimates. The loop ends once the accumulated time reaches the largest
 * maximum time chosen by the nuclide branches; the last spectrum is then stored and the saved
 * count rates are reset to zero. An abort, an interrupt or any other failure instead saves the
 * time and count rates reached so far, and each of these paths has its own event outcome.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;

namespace Pm1406DeviceLibrary
{
    internal class DeviceProcessActivity : ADeviceProcessActivityBase
    {
        /// <summary>
        /// A nuclide is measured only when its activity threshold is positive; if neither threshold
        /// is, Mode stays empty and Execute stops at once.
        /// </summary>
        public DeviceProcessActivity(ADeviceProcess.DeviceProcessEventHandler process, Pm1406Library.Pm1406Lib hardware, bool bContinue) :
            base(process, hardware, bContinue, false)
        {
            Mode = new List<MeasuredValueType>();
            if (ActivityCs137Thr > 0)
            {
                Mode.Add(MeasuredValueType.MeasuredValueTypeCs137);
            }
            if (ActivityK40Thr > 0)
            {
                Mode.Add(MeasuredValueType.MeasuredValueTypeK40);
            }
        }

        /// <summary>
        /// ОСНОВНОЙ ЦИКЛ ИЗМЕРЕНИЯ
        /// </summary>
        protected override void Execute()
        {
            Pm1406Library.SpectrumDataBase spectrum = null;
            Pm1406Library.EnergyCalibrationPoint poly = null;
            Dictionary<MeasuredValueType, LastActivityValue> lastActivity = null;
            // Holds the latest time and full-window count rates; every catch block saves these, so
            // the values from the last finished pass survive a failure.
            LastCpsValue cpsValues = new LastCpsValue();
            try
            {
                // An empty Mode is treated as a stop request rather than a device fault: the
                // interrupt path saves cpsValues and raises Stop, not NoDevice.
                if (Mode == null || Mode.Count == 0)
                {
                    throw new ThreadInterruptedException();
                }

                ADeviceProcess.Hardware.StartSpectrum();

                // Marks the start of the current accumulation interval; each pass waits until 60 s
                // after it before reading.
                DateTime dtStart = DateTime.Now;

                for (;;)
                {
                    // Up to three tries to read and scale a spectrum; any failure inside a try but
                    // an interruption is swallowed and the next try waits again.
                    for (int i = 0; i < 3; i++)
                    {
                        try
                        {
                            // Waits in 1 s steps. Retries after the first try find the 60 s
                            // already elapsed and read at once, because dtStart has not changed.
                            while (dtStart + TimeSpan.FromMilliseconds(60000) > DateTime.Now)
                            {
                                Thread.Sleep(1000);
                            }
                            spectrum = ProcessSpectrum();
                            // The calibration is chosen by the spectrum's temperature; poly also
                            // converts the energy windows to channels below, and it later scales
                            // the stored spectrum.
                            poly = ADeviceProcess.Calibration.GetByTemperature(spectrum.Temperature);
                            spectrum.Scale(poly.nScale1, poly.nScale2);
                            break;
                        }
                        catch (ThreadInterruptedException) { throw; }
                        catch
                        {
                            spectrum = null;
                            // ignored
                        }
                    }
                    // After three failed tries, a plain Exception reaches the outer handler, which
                    // reports NoDevice.
                    if (spectrum == null)
                    {
                        throw new Exception();
                    }

                    // Sums the time of every spectrum read so far; it divides the counting terms
                    // in the error formulas and is compared with maxTime to end the loop.
                    timeStorage += spectrum.Time;
                    MeasurementResult measurement = new MeasurementResult
                    {
                        TimeElapsed = TimeSpan.FromSeconds(timeStorage),
                        StorageTime = TimeSpan.FromSeconds(ResumeTime),
                        MeasuredValue = new Dictionary<MeasuredValueType, MeasuredValue>()
                    };

                    // Count rate in the K40 window, whose lowest and highest energies are
                    // converted to channel numbers with the current calibration. It is computed
                    // even when only Cs137 is measured, because the Cs137 branch subtracts K40
                    // interference using it.
                    double cps = CalculateCps(
                        spectrum,
                        MeasuredValueType.MeasuredValueTypeK40,
                        new []
                        {
                            poly.ToChannel(RangeK40.Min(), (uint)spectrum.Data.Length),
                            poly.ToChannel(RangeK40.Max(), (uint)spectrum.Data.Length)
                        });
                    cpsValues.CpsFullK = cps;
                    cpsValues.Time = timeStorage;

                    // Both stay 0 unless a branch sets them; when both branches run, they end up
                    // as the larger of the two results.
                    uint nextIterationTime = 0;
                    uint maxTime = 0;
                    lastActivity = new Dictionary<MeasuredValueType, LastActivityValue>();
                    if (Mode.Contains(MeasuredValueType.MeasuredValueTypeK40))
                    {
                        // Missing background data, or a minimum activity above the threshold,
                        // stops the whole measurement through the interrupt path instead of
                        // producing a value.
                        if (BkgK40Cps <= 0 ||
                            BkgTime == 0 ||
                            ActivityMinK40 > ActivityK40Thr)
                        {
                            throw new ThreadInterruptedException();
                        }
                        try
                        {
                            // Net rate after subtracting the shielded background, never below 0;
                            // the activity is that rate divided by the detection efficiency.
                            double cps_cur = CheckCountRate(MeasuredValueType.MeasuredValueTypeK40, cps, SelectBkgCps(MeasuredValueType.MeasuredValueTypeK40));
                            double activity = cps_cur / DetectionEfficiency(MeasuredValueType.MeasuredValueTypeK40);
                            // Combined standard deviation of the net rate: the sample counting
                            // term (C·cps/t) plus the shielded background variance.
                            double int_err = Math.Sqrt(GetCoeffC(MeasuredValueType.MeasuredValueTypeK40) * cps / timeStorage +
                                             Math.Pow(ShieldingFactor(MeasuredValueType.MeasuredValueTypeK40), 2) * GetDispBkg(MeasuredValueType.MeasuredValueTypeK40));
                            // Half-width of the confidence interval: the false-alarm coefficient
                            // divided by the efficiency, times the quadrature sum of the basic
                            // relative fault on the net rate and the statistical error.
                            double delta_activity = FalseAlarmCoefficient / DetectionEfficiency(MeasuredValueType.MeasuredValueTypeK40) *
                                                    Math.Sqrt(Math.Pow(cps_cur * GetBasicFault(), 2) + Math.Pow(int_err, 2));
                            // Until the counts cps × timeStorage reach the minimum statistics, the
                            // maximum time is unbounded (uint.MaxValue) before CheckTime applies
                            // MeasurementTime.
                            maxTime = cps * timeStorage < GetMinimumStatistics() ? uint.MaxValue : GetMaxTime(MeasuredValueType.MeasuredValueTypeK40, ActivityMinDetectK40, SelectBkgCps(MeasuredValueType.MeasuredValueTypeK40));
                            maxTime = CheckTime(MeasurementTime, maxTime);
                            // A shorter time is computed only when the net rate exceeds the
                            // false-alarm multiple of its error and the statistics suffice;
                            // otherwise the pass plans for the full maximum. Either result is then
                            // capped at maxTime.
                            nextIterationTime = cps_cur > FalseAlarmCoefficient * int_err && cps * timeStorage >= GetMinimumStatistics()
                                ? GetShortTime(MeasuredValueType.MeasuredValueTypeK40, cps, cps_cur)
                                : maxTime;
                            if (nextIterationTime > maxTime)
                            {
                                nextIterationTime = maxTime;
                            }

                            lastActivity.Add(MeasuredValueType.MeasuredValueTypeK40, new LastActivityValue {Delta = delta_activity, Threshold = ActivityK40Thr, Value = activity});

                            // While more time is still planned than has been accumulated, the
                            // interval is widened by 1.17 before it is compared with the
                            // threshold.
                            double deltaMult = nextIterationTime > timeStorage ? 1.17 : 1;
                            ValueQual qual = cps * timeStorage < GetMinimumStatistics()
                                                 ? ValueQual.ValueQualNotReady
                                                 : CalculateQualifier(deltaMult, delta_activity, ActivityK40Thr, activity, ActivityMinK40);
                            // Displayed values below 1 are shown as 1, while NotDetected is
                            // decided on the unclamped activity.
                            measurement.MeasuredValue.Add(MeasuredValueType.MeasuredValueTypeK40, new MeasuredValue {Value = activity < 1 ? 1 : activity, Threshold = ActivityK40Thr, Probability = delta_activity, Qualifier = qual, NotDetected = ShowNotDetected && activity < ActivityMinK40});
                        }
                        catch (Exception)
                        {
                            // A failure in this calculation makes the K40 branch ask for no
                            // further time, though the Cs137 branch can still raise both values.
                            // With cps = 0, the K40 correction in the Cs137 branch is 0, because
                            // CheckCountRate clamps the negative difference.
                            maxTime = timeStorage;
                            nextIterationTime = timeStorage;
                            cps = 0;
                        }
                    }
                    if (Mode.Contains(MeasuredValueType.MeasuredValueTypeCs137))
                    {
                        if (BkgCs137Cps <= 0 ||
                            BkgTime == 0 ||
                            ActivityMinCs137 > ActivityCs137Thr)
                        {
                            // Same validation as for K40, using the Cs137 background and limits.
                            throw new ThreadInterruptedException();
                        }
                        try
                        {
                            double cpsCs = CalculateCps(
                                spectrum,
                                MeasuredValueType.MeasuredValueTypeCs137,
                                new[]
                                {
                                    poly.ToChannel(RangeCs137.Min(), (uint)spectrum.Data.Length),
                                    poly.ToChannel(RangeCs137.Max(), (uint)spectrum.Data.Length)
                                });
                            cpsValues.CpsFullCs = cpsCs;
                            // The Cs137 net rate also loses the K40 net rate times
                            // InfluenceCoeffKtoCs and is then clamped at 0; e.g. a Cs net rate of
                            // 12, a K40 net rate of 40 and a coefficient of 0.1 give 8.
                            double cps_cs_cur = CheckCountRate(MeasuredValueType.MeasuredValueTypeCs137, cpsCs, BkgCs137Cps);
                            cps_cs_cur -= CheckCountRate(MeasuredValueType.MeasuredValueTypeK40, cps, BkgK40Cps) * InfluenceCoeffKtoCs;
                            if (cps_cs_cur < 0)
                            {
                                cps_cs_cur = 0;
                            }
                            double activity_cs = cps_cs_cur / DetectionEfficiency(MeasuredValueType.MeasuredValueTypeCs137);
                            // The error adds the K40 statistical and background terms scaled by
                            // the squared influence coefficient, because the subtracted K40 rate
                            // carries their variance.
                            double int_cs_err = Math.Sqrt(GetCoeffC(MeasuredValueType.MeasuredValueTypeCs137) * cpsCs / timeStorage +
                                Math.Pow(ShieldingFactor(MeasuredValueType.MeasuredValueTypeCs137), 2) * GetDispBkg(MeasuredValueType.MeasuredValueTypeCs137) +
                                Math.Pow(InfluenceCoeffKtoCs, 2) *
                                (GetCoeffC(MeasuredValueType.MeasuredValueTypeK40) * cps / timeStorage +
                                Math.Pow(ShieldingFactor(MeasuredValueType.MeasuredValueTypeK40), 2) * GetDispBkg(MeasuredValueType.MeasuredValueTypeK40)));
                            double delta_activity_cs = FalseAlarmCoefficient / DetectionEfficiency(MeasuredValueType.MeasuredValueTypeCs137) *
                                Math.Sqrt(Math.Pow(cps_cs_cur * GetBasicFault(), 2) + Math.Pow(int_cs_err, 2));

                            // GetMaxTime and GetShortTime receive the K40 full-window rate as an
                            // extra argument here.
                            uint maxTimeCs = cpsCs * timeStorage < GetMinimumStatistics() ? uint.MaxValue : GetMaxTime(MeasuredValueType.MeasuredValueTypeCs137, ActivityMinDetectCs137, SelectBkgCps(MeasuredValueType.MeasuredValueTypeCs137), cps);
                            maxTimeCs = CheckTime(MeasurementTime, maxTimeCs);
                            uint nextIterationTimeCs = cps_cs_cur > FalseAlarmCoefficient * int_cs_err && cpsCs * timeStorage >= GetMinimumStatistics()
                                ? GetShortTime(MeasuredValueType.MeasuredValueTypeCs137, cpsCs, cps_cs_cur, cps)
                                : maxTimeCs;
                            if (nextIterationTimeCs > maxTimeCs)
                            {
                                nextIterationTimeCs = maxTimeCs;
                            }

                            lastActivity.Add(MeasuredValueType.MeasuredValueTypeCs137, new LastActivityValue{Delta = delta_activity_cs, Threshold = ActivityCs137Thr, Value = activity_cs});
                            
                            double deltaMultCs = nextIterationTimeCs > timeStorage ? 1.17 : 1;
                            ValueQual qualCs = cpsCs * timeStorage < GetMinimumStatistics()
                                                   ? ValueQual.ValueQualNotReady
                                                   : CalculateQualifier(deltaMultCs, delta_activity_cs, ActivityCs137Thr, activity_cs, ActivityMinCs137);
                            measurement.MeasuredValue.Add(MeasuredValueType.MeasuredValueTypeCs137, new MeasuredValue
                            {
                                Value = activity_cs < 1 ? 1 : activity_cs,
                                Threshold = ActivityCs137Thr,
                                Probability = delta_activity_cs,
                                Qualifier = qualCs,
                                NotDetected = ShowNotDetected && activity_cs < ActivityMinCs137
                            });

                            // The longer of the two planned times and of the two maximum times
                            // wins, so the loop continues until the longer maximum is reached.
                            if (nextIterationTime < nextIterationTimeCs)
                            {
                                nextIterationTime = nextIterationTimeCs;
                            }
                            if (maxTime < maxTimeCs)
                            {
                                maxTime = maxTimeCs;
                            }
                        }
                        catch (Exception)
                        {
                            // This overwrites whatever the K40 branch set, so a Cs137 failure ends
                            // the measurement after this pass with 0 remaining.
                            maxTime = timeStorage;
                            nextIterationTime = timeStorage;
                        }
                    }

                    // Converts the planned total into remaining seconds: a plan of 300 with 120
                    // accumulated gives 180, and a plan already reached gives 0.
                    nextIterationTime = nextIterationTime > timeStorage
                        ? nextIterationTime - timeStorage
                        : 0;
                    measurement.TimeEstimated = TimeSpan.FromSeconds(nextIterationTime);
                    measurement.TimeMax = TimeSpan.FromSeconds(maxTime);

                    // With no time left, the qualifiers are decided against the threshold alone,
                    // which removes NotReady.
                    if (nextIterationTime == 0)
                    {
                        SetQualifiersDetected(lastActivity, ref measurement);
                    }

                    ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultOk, measurement));

                    // The exit test uses the maximum time, not the planned time, so a pass can
                    // report 0 remaining and the loop still continue until maxTime.
                    if (timeStorage >= maxTime)
                    {
                        break;
                    }
                    // Restarting the clock makes the next pass wait a full 60 s.
                    dtStart = DateTime.Now;
                }

                // Scales LastReadSpectrum with the calibration of the last pass and saves it under
                // SpectraPath.
                LastReadSpectrum.Scale(poly.nScale1, poly.nScale2);
                StoreSpectrum(LastReadSpectrum, poly, SpectraPath);

                // On normal completion the saved time and count rates are reset to 0, whereas the
                // failure paths below keep the values reached.
                new ProgramSettings(ProgramSettings.SETTINGS_KEY)
                {
                    ActivityTime = 0,
                    ActivityCpsCs = 0,
                    ActivityCpsK = 0
                }.Save();

                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultStop));

            }
            catch (ThreadAbortException)
            {
                // An abort raises no event: it saves the progress and, when both a spectrum and a
                // calibration exist, stores the spectrum.
                new ProgramSettings(ProgramSettings.SETTINGS_KEY)
                {
                    ActivityTime = cpsValues.Time,
                    ActivityCpsCs = cpsValues.CpsFullCs,
                    ActivityCpsK = cpsValues.CpsFullK
                }.Save();
                if (LastReadSpectrum != null && poly != null)
                {
                    LastReadSpectrum.Scale(poly.nScale1, poly.nScale2);
                    StoreSpectrum(LastReadSpectrum, poly, SpectraPath);
                }
            }
            catch (ThreadInterruptedException)
            {
                // Covers the Mode and background validation failures as well as interrupts during
                // waits; it saves progress and reports Stop.
                new ProgramSettings(ProgramSettings.SETTINGS_KEY)
                {
                    ActivityTime = cpsValues.Time,
                    ActivityCpsCs = cpsValues.CpsFullCs,
                    ActivityCpsK = cpsValues.CpsFullK
                }.Save();
                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultStop));
            }
            catch (Exception)
            {
                // Any other failure, including three failed spectrum reads, saves progress and
                // reports NoDevice.
                new ProgramSettings(ProgramSettings.SETTINGS_KEY)
                {
                    ActivityTime = cpsValues.Time,
                    ActivityCpsCs = cpsValues.CpsFullCs,
                    ActivityCpsK = cpsValues.CpsFullK
                }.Save();
                ADeviceProcess.RaiseEvent(new DeviceProcessEventArgs(DeviceProcessResult.DeviceProcessResultNoDevice));
            }
        }

        /// <summary>
        /// Used once no time remains. Each value keeps Ovl; otherwise it becomes Normal if the
        /// unclamped activity plus its interval stays below the threshold, and ParamsThr2 if not
        /// (90 + 15 against 100 gives ParamsThr2). A key missing from lastActivity falls back to
        /// Normal, and the stored objects are changed in place.
        /// </summary>
        private void SetQualifiersDetected(
            Dictionary<MeasuredValueType, LastActivityValue> lastActivity,
            ref MeasurementResult measurement)
        {
            foreach (var result in measurement.MeasuredValue)
            {
                try
                {
                    if (result.Value.Qualifier == ValueQual.ValueQualOvl)
                    {
                        continue;
                    }
                    result.Value.Qualifier = (lastActivity[result.Key].Value + lastActivity[result.Key].Delta <
                                              lastActivity[result.Key].Threshold
                                                 ? ValueQual.ValueQualNormal
                                                 : ValueQual.ValueQualParamsThr2);
                }
                catch (Exception)
                {
                    result.Value.Qualifier = ValueQual.ValueQualNormal;
                }
            }
        }

        /// <summary>
        /// True when a measurement exists and every value's Probability is within GetBasicFault of
        /// that value; an empty MeasuredValue gives true.
        /// </summary>
        private bool ErrorIsReached(MeasurementResult measurement)
        {
            return measurement != null &&
                   measurement.MeasuredValue.All(result => result.Value.Probability <= GetBasicFault(result.Value.Value));
        }

        /// <summary>
        /// Checked in order: overload, then the whole widened interval below the threshold, then
        /// the whole interval above it, otherwise straddling. E.g. activity 80, delta 10 and mult
        /// 1.17 span 68.3–91.7, so threshold 100 gives Normal, 60 gives ParamsThr2 and 85 gives
        /// NotReady.
        /// </summary>
        private ValueQual CalculateQualifier(double deltaActivityMult, double deltaActivity, double thrActivity, double currActivity, double minActivity)
        {
            if (currActivity > OVL_LEVEL) // ПЕРЕГРУЗ ДЕТЕКТОРА
            {
                return ValueQual.ValueQualOvl;
            }
            if (currActivity + deltaActivity * deltaActivityMult < thrActivity) // ЗНАЧЕНИЕ С ДОВЕРИТЕЛНЫМ ИНТЕРВАЛОМ ОТ ПОРОГА С УЧЕТОМ max ВРЕМЕНИ
            {
                return ValueQual.ValueQualNormal;
            }
            if (currActivity - deltaActivity * deltaActivityMult > thrActivity) // ЗНАЧЕНИЕ С ДОВЕРИТЕЛНЫМ ИНТЕРВАЛОМ ОТ ПОРОГА С УЧЕТОМ min ВРЕМЕНИ
            {
                return ValueQual.ValueQualParamsThr2;
            }
            return ValueQual.ValueQualNotReady; // НЕ ГОТОВО
        }

        /// <summary>
        /// Subtracts background times the shielding factor only when a background is given, and
        /// clamps the result at 0: 50 − 20 × 0.9 = 32, while 15 − 18 becomes 0.
        /// </summary>
        private double CheckCountRate(MeasuredValueType measValueType, double cpsCurrent, double cpsBkg)
        {
            double cps = cpsBkg > 0
                             ? cpsCurrent - cpsBkg * ShieldingFactor(measValueType)
                             : cpsCurrent;

            if (cps < 0)
            {
                cps = 0;
            }
            return cps; //возвращаем скорректированную почетом фона скорость счета
        }
    }
}
