/*
 * Holds the shared arithmetic that activity and background processes use. The constructor loads
 * window ranges, background rates, fault levels and volume-linear coefficients from
 * ProgramSettings. When a run is continued, it also seeds the inherited count and time stores from
 * saved rates times saved durations. Derived processes then call the time estimators, which
 * combine DetectionEfficiency, ShieldingFactor, InfluenceCoeffKtoCs and the background variance
 * terms from GetDispBkg and GetCoeffC. Density and Volume are mutable fields that every
 * coefficient reads, so GetMaxTime overrides and restores them. ProcessSpectrum turns successive
 * hardware readings into differences, and StoreSpectrum writes a spectrum to a file named after
 * the current time.
 */
using System;
using System.Text;
using System.IO;
using System.Xml.Serialization;
using DataLogger;
using Pm1406Library;

namespace Pm1406DeviceLibrary
{
    internal abstract class ADeviceProcessActivityBase : ADeviceProcess
    {
        /// <summary>
        /// Fewest counts (rate times elapsed time) accepted as enough statistics. GetEstimatedTime
        /// and CheckEstimatedTime compare against GetMinimumStatistics, which returns this value
        /// unless a derived class overrides it.
        /// </summary>
        protected const double MIN_STAT = 64;
        protected const double OVL_LEVEL = 0.1 * 1000000;

        protected readonly double[] RangeCs137, RangeK40;
        /// <summary>
        /// Outside background work the constructor keeps the larger of the configured minimum and
        /// the minimum detectable activity. In a background process the configured minimum is kept
        /// as is.
        /// </summary>
        protected readonly double ActivityMinCs137, ActivityMinK40;
        /// <summary>
        /// Background rates per window, returned by SelectBkgCps and feeding GetCoeffC and
        /// GetDispBkg.
        /// </summary>
        protected readonly double BkgCs137Cps, BkgK40Cps;
        protected readonly uint BkgTime;
        /// <summary>
        /// Stored as a fraction: a setting of 20 percent becomes 0.2. GetBasicFault returns this
        /// value and squares of it appear in every time and minimum-activity formula.
        /// </summary>
        protected double BasicFault;
        protected readonly double SystemFault;
        /// <summary>
        /// Mutable because GetMaxTime sets both to 1 for its coefficients and then restores them.
        /// DetectionEfficiency, ShieldingFactor and InfluenceCoeffKtoCs all read the current
        /// values.
        /// </summary>
        protected double Density, Volume;
        /// <summary>
        /// If both configured thresholds are zero or negative, both fall back to the ActivityMin
        /// values. Otherwise both are taken from settings as they are.
        /// </summary>
        protected readonly double ActivityCs137Thr, ActivityK40Thr;
        protected string SpectraPath;
        
        #region Influence coeffs
        /// <summary>
        /// Two linear-in-Density pairs: the _1_ pair applies when Volume is above 0.5, the _05_
        /// pair otherwise.
        /// </summary>
        private readonly double influenceCoeffK_1_1;
        private readonly double influenceCoeffK_1_2;
        private readonly double influenceCoeffK_05_1;
        private readonly double influenceCoeffK_05_2;
        #endregion
        #region Shielding factors
        /// <summary>
        /// Each factor is an exponent coefficient linear in Volume; ShieldingFactor multiplies it
        /// by density and exponentiates.
        /// </summary>
        private readonly double shieldingFactorCs_1;
        private readonly double shieldingFactorCs_2;
        private readonly double shieldingFactorK_1;
        private readonly double shieldingFactorK_2;
        #endregion
        #region Detection efficiency
        /// <summary>
        /// Efficiency per window is linear in Volume; DetectionEfficiency scales it by density and
        /// a sensitivity adjustment.
        /// </summary>
        private readonly double detectionEfficiencyCs_1;
        private readonly double detectionEfficiencyCs_2;
        private readonly double detectionEfficiencyK_1;
        private readonly double detectionEfficiencyK_2;
        #endregion

        protected readonly bool IsMetrology; //режим лаборатории
        protected readonly bool ShowNotDetected;
        protected readonly double FalseAlarmCoefficient;
        protected readonly uint ResumeTime; //Продолжительность спектра
        protected readonly double ActivityMinDetectCs137, ActivityMinDetectK40;

        protected Pm1406Library.SpectrumDataBase LastReadSpectrum; //последний считанный спектр
        protected readonly int MeasurementTime;
        
        /// <summary>
        /// Вычисляет поправочный коэффициент влияния калия на цезий
        /// </summary>
        protected double InfluenceCoeffKtoCs
        {
            // A Volume above 0.5 selects the _1_ pair, and 0.5 or less selects the _05_ pair. The
            // linear result is scaled by the AdjInflKtoCs adjustment. For example, Volume 1,
            // Density 1.2 and coefficients 0.1 and 0.05 give 0.17 times the adjustment.
            get
            {
                var coef = Volume > 0.5 ? 
                    (influenceCoeffK_1_1 * Density + influenceCoeffK_1_2) :
                    (influenceCoeffK_05_1 * Density + influenceCoeffK_05_2);
                return coef * Adjust[Ajustments.AdjInflKtoCs];
            }
        }
        
        /// <summary>
        /// The base constructor runs first and has already stopped any running process, created
        /// CountsStorage with zeros and set timeStorage to 0. This constructor then fills those
        /// only when bContinue is set.
        /// </summary>
        protected ADeviceProcessActivityBase(DeviceProcessEventHandler process, Pm1406Lib hardware, bool bContinue, bool bkgProcess)
            : base(process, hardware, bContinue)
        {
            ProgramSettings settings = new ProgramSettings(ProgramSettings.SETTINGS_KEY);

            RangeCs137 = settings.CsWindowRange;
            RangeK40 = settings.KWindowRange;

            ActivityMinCs137 = settings.ActivityMinCs137 > settings.ActivityMinDetectCs137 || bkgProcess ? settings.ActivityMinCs137 : settings.ActivityMinDetectCs137;
            ActivityMinK40 = settings.ActivityMinK40 > settings.ActivityMinDetectK40 || bkgProcess ? settings.ActivityMinK40 : settings.ActivityMinDetectK40;
            BkgCs137Cps = settings.BkgCs137Cps;
            BkgK40Cps = settings.BkgK40Cps;

            BkgTime = settings.BkgTime;
            BasicFault = settings.BasicFault / 100.0;
            SystemFault = settings.SystemFault / 100.0;

            IsMetrology = settings.IsMetrology;
            FalseAlarmCoefficient = settings.FalseAlarmCoefficient;
            
            // In laboratory mode Density is fixed at 1 and ExampleDensity is ignored; Volume is
            // read from settings in both modes.
            Density = IsMetrology ? 1 : settings.ExampleDensity;
            Volume = settings.ExampleVolume;
            ShowNotDetected = settings.ShowNotDetected;

            influenceCoeffK_1_1 = settings.influenceCoeffK_1_1;
            influenceCoeffK_1_2 = settings.influenceCoeffK_1_2;
            influenceCoeffK_05_1 = settings.influenceCoeffK_05_1;
            influenceCoeffK_05_2 = settings.influenceCoeffK_05_2;
            shieldingFactorCs_1 = settings.shieldingFactorCs_1;
            shieldingFactorCs_2 = settings.shieldingFactorCs_2;
            shieldingFactorK_1 = settings.shieldingFactorK_1;
            shieldingFactorK_2 = settings.shieldingFactorK_2;
            detectionEfficiencyCs_1 = settings.detectionEfficiencyCs_1;
            detectionEfficiencyCs_2 = settings.detectionEfficiencyCs_2;
            detectionEfficiencyK_1 = settings.detectionEfficiencyK_1;
            detectionEfficiencyK_2 = settings.detectionEfficiencyK_2;
            ActivityMinDetectCs137 = settings.ActivityMinDetectCs137;
            ActivityMinDetectK40 = settings.ActivityMinDetectK40;

            if (settings.ActivityCs137Thr <= 0 && settings.ActivityK40Thr <= 0)
            {
                ActivityCs137Thr = ActivityMinCs137;
                ActivityK40Thr = ActivityMinK40;
            }
            else
            {
                ActivityCs137Thr = settings.ActivityCs137Thr;
                ActivityK40Thr = settings.ActivityK40Thr;
            }

            // ProcessBuilder reads these two flags after construction and throws instead of
            // starting when a required one is false.
            IsBkgMeasured = settings.IsBkgMeasured();
            IsStandardSet = settings.IsStandardSet();
            MeasurementTime = settings.MeasurementTime;

            // Continuing rebuilds the accumulated counts as rate times duration, truncated to
            // UInt32. For example, 2.5 cps over 600 s gives 1500 counts with timeStorage 600, so
            // CalculateCps resumes at the same rate. bkgProcess selects the background or the
            // activity pair of saved values.
            if (bContinue)
            {
                if (bkgProcess)
                {
                    CountsStorage[MeasuredValueType.MeasuredValueTypeCs137] = (UInt32)(settings.BkgCs137Cps * settings.BkgTime);
                    CountsStorage[MeasuredValueType.MeasuredValueTypeK40] = (UInt32)(settings.BkgK40Cps * settings.BkgTime);
                    timeStorage = settings.BkgTime;
                }
                else
                {
                    CountsStorage[MeasuredValueType.MeasuredValueTypeCs137] = (UInt32)(settings.ActivityCpsCs * settings.ActivityTime);
                    CountsStorage[MeasuredValueType.MeasuredValueTypeK40] = (UInt32)(settings.ActivityCpsK * settings.ActivityTime);
                    timeStorage = settings.ActivityTime;
                }
            }
            LastReadSpectrum = null;
            // Taken after seeding, so it equals the continued duration, or 0 for a fresh run.
            ResumeTime = timeStorage;
            SpectraPath = settings.SpectraPath;
        }
        
        protected virtual double GetMinimumStatistics()
        {
            return MIN_STAT;
        }

        /// <summary>
        /// neededTime is in minutes. A value of 0 keeps the calculated time, -1 means unlimited
        /// (UInt32.MaxValue), and any other value is converted to seconds, so 5 gives 300.
        /// </summary>
        protected uint CheckTime(int neededTime, uint calculatedTime)
        {
            switch(neededTime)
            {
                case 0:
                    return calculatedTime;
                case -1:
                    return UInt32.MaxValue;
                default:
                    return (uint)(neededTime * 60);
            }
        }

        /// <summary>
        /// UInt32.MaxValue means no estimate yet. It is returned when the rate is practically zero
        /// or when time times cps is still below the minimum statistics.
        /// </summary>
        protected uint GetEstimatedTime(MeasuredValueType measValueType, double minActivity, double cps, uint time, double cpsAdd = 0)
        {
            if (Math.Abs(cps - 0) < 0.000001)
                return UInt32.MaxValue;

            if (time * cps < GetMinimumStatistics())
                return UInt32.MaxValue;
            try
            {
                // Efficiency and shielding are taken at density 1. With a as the rate from the
                // minimum activity and f as the basic fault, the result is (a + 4(s·cps + b)) /
                // (2a²f²). Here b is the optional K-40 contribution, weighted by K-40 shielding
                // and the squared influence coefficient.
                var minActiveCps = DetectionEfficiency(measValueType, 1) * minActivity;
                var bsr = cpsAdd * ShieldingFactor(MeasuredValueType.MeasuredValueTypeK40, 1) * Math.Pow(InfluenceCoeffKtoCs, 2);

                return (uint)((minActiveCps + 4 * ((ShieldingFactor(measValueType, 1) * cps) + bsr)) / (2 * Math.Pow(minActiveCps, 2) * Math.Pow(GetBasicFault(0), 2)));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// The coefficient methods read Density and Volume, so both are forced to 1 while the terms
        /// are built. Both are restored on the success path and in the catch, which returns 0.
        /// </summary>
        protected uint GetMaxTime(MeasuredValueType measValueType, double minActivity, double dBkgCps, double dAddCps = 0)
        {
            double oldDensity = Density;
            double oldVolume = Volume;
            try
            {
                Density = 1;
                Volume = 1;
                // For Cs-137 only, the K-40 window adds its rate weighted by the squared influence
                // coefficient and GetCoeffC, and it also adds its own background variance to the
                // subtracted term.
                var inflK = measValueType == MeasuredValueType.MeasuredValueTypeK40 ? 0 : Math.Pow(InfluenceCoeffKtoCs, 2) *
                                GetCoeffC(MeasuredValueType.MeasuredValueTypeK40) * dAddCps;
                var inflKwithError = measValueType == MeasuredValueType.MeasuredValueTypeK40 ? 0 :
                    Math.Pow(InfluenceCoeffKtoCs, 2) * Math.Pow(ShieldingFactor(MeasuredValueType.MeasuredValueTypeK40, -1), 2)
                    * GetDispBkg(MeasuredValueType.MeasuredValueTypeK40);

                var numerator = dBkgCps + DetectionEfficiency(measValueType, -1) * minActivity;
                var denominator = Math.Pow(GetBasicFault(0) * DetectionEfficiency(measValueType, -1) * minActivity, 2) -
                    Math.Pow(ShieldingFactor(measValueType, -1), 2) * GetDispBkg(measValueType);
                // After restoring, the quotient is divided by Volume, and also by Density unless
                // Density exceeds 1.
                Density = oldDensity; Volume = oldVolume;
                return Density > 1 ? (uint)((numerator + inflK) / (denominator - inflKwithError) / Volume) :
                    (uint)((numerator + inflK) / (denominator - inflKwithError) / Volume / Density);
            }
            catch (Exception)
            {
                Density = oldDensity; Volume = oldVolume;
                return 0;
            }
        }

        /// <summary>
        /// Estimates the needed time from the current rates. It returns UInt32.MaxValue when the
        /// squared fault times the current rate no longer exceeds the background variance terms, or
        /// when any exception occurs.
        /// </summary>
        protected uint GetShortTime(MeasuredValueType measValueType, double dFullCps, double dCurrCps, double dAddFullCps = 0)
        {
            try
            {
                var inflK = measValueType == MeasuredValueType.MeasuredValueTypeK40 ? 0 : Math.Pow(InfluenceCoeffKtoCs, 2) *
                                GetCoeffC(MeasuredValueType.MeasuredValueTypeK40) * dAddFullCps;
                var inflKwithError = measValueType == MeasuredValueType.MeasuredValueTypeK40 ? 0 :
                    Math.Pow(InfluenceCoeffKtoCs, 2) * Math.Pow(ShieldingFactor(MeasuredValueType.MeasuredValueTypeK40, -1), 2)
                    * GetDispBkg(MeasuredValueType.MeasuredValueTypeK40);

                // GetCoeffC inflates the full rate more when the background count behind it is
                // small.
                var numerator = dFullCps * GetCoeffC(measValueType);
                var denominator = Math.Pow(GetBasicFault(0) * dCurrCps, 2) - Math.Pow(ShieldingFactor(measValueType, -1), 2)
                    * GetDispBkg(measValueType);
                var denominatorInflK = denominator - inflKwithError;
                return denominatorInflK > 0 ? (uint)((numerator + inflK) / denominatorInflK) : UInt32.MaxValue;
            }
            catch (Exception)
            {
                return UInt32.MaxValue;
            }
        }

        /// <summary>
        /// Stretches an estimate until it reaches the minimum statistics. For example, cps 0.5 with
        /// an estimate of 60 gives 30 counts, below 64, so it returns 128. A time of 0 returns
        /// UInt32.MaxValue.
        /// </summary>
        protected uint CheckEstimatedTime(uint currEstimatedTime, double cps, uint time)
        {
            try
            {
                if (time == 0)
                    throw new Exception();

                if (GetMinimumStatistics() > cps * currEstimatedTime)
                    return (uint)(GetMinimumStatistics() / cps);
                else
                    return currEstimatedTime;
            }
            catch (Exception)
            {
                return UInt32.MaxValue;
            }
        }

        /// <summary>
        /// A negative density argument, the default, means the current Density field. Value types
        /// other than the two windows give 1. For example, Cs coefficients 0.02 and 0.01 at Volume
        /// 1 give 0.03 times density times AdjEffCs.
        /// </summary>
        protected double DetectionEfficiency(MeasuredValueType measValueType, double density = -1)
        {
            var detL = detectionEfficiencyCs_1 * Volume + detectionEfficiencyCs_2;
            var detH = detectionEfficiencyK_1 * Volume + detectionEfficiencyK_2;
            density = density < 0 ? Density : density;
            switch (measValueType)
            {
                case MeasuredValueType.MeasuredValueTypeCs137:
                    return density * detL * Adjust[Ajustments.AdjEffCs];
                case MeasuredValueType.MeasuredValueTypeK40:
                    return density * detH * Adjust[Ajustments.AdjEffK];
                default:
                    return 1;
            }
        }

        /// <summary>
        /// This is the inverse of GetEstimatedTime. The fraction is the positive root of 2f²T·a² −
        /// a − 4(s·B + b) = 0, divided by the density-1 efficiency to turn a rate into an activity,
        /// and 0.5 is then subtracted. A time of zero returns 0.
        /// </summary>
        protected double CalculateMinDetectedActivity(MeasuredValueType measValueType, double dBkgCps, uint nTime, double dBkgCpsAdd = 0)
        {
            if (nTime == 0)
                return 0;
            var bsr = dBkgCpsAdd * ShieldingFactor(MeasuredValueType.MeasuredValueTypeK40, 1) * Math.Pow(InfluenceCoeffKtoCs, 2);
            var value = 1 + Math.Sqrt(1 + 32d * nTime * (ShieldingFactor(measValueType, 1) * dBkgCps + bsr) * Math.Pow(GetBasicFault(0), 2));
            return value / (4d * nTime * DetectionEfficiency(measValueType, 1) * Math.Pow(GetBasicFault(0),2)) - 0.5;
        }

        /// <summary>
        /// Laboratory mode always gives 1. Otherwise the result is exp(density·(c1 + c2·Volume)),
        /// so a negative exponent sum yields a factor below 1.
        /// </summary>
        protected double ShieldingFactor(MeasuredValueType measValueType, double density = -1)
        {
            var factorCS = shieldingFactorCs_1 + shieldingFactorCs_2 * Volume;
            var factorK = shieldingFactorK_1 + shieldingFactorK_2 * Volume;
            if (IsMetrology)
                return 1;
            density = density < 0 ? Density : density;
            switch (measValueType)
            {
                case MeasuredValueType.MeasuredValueTypeCs137:
                    return Math.Exp(density * factorCS);
                case MeasuredValueType.MeasuredValueTypeK40:
                    return Math.Exp(density * factorK);
                default:
                    return 1;
            }
        }

        /// <summary>
        /// Any value type other than the two windows has no background and yields 0.
        /// </summary>
        protected double SelectBkgCps(MeasuredValueType measValueType)
        {
            switch (measValueType)
            {
                case MeasuredValueType.MeasuredValueTypeCs137:
                    return BkgCs137Cps;
                case MeasuredValueType.MeasuredValueTypeK40:
                    return BkgK40Cps;
                default:
                    return 0;
            }
        }
        
        /// <summary>
        /// Subtracting LastReadSpectrum leaves only the change since the previous call, and the
        /// current reading then becomes the next baseline. Calls must therefore follow in order on
        /// one instance. The first call subtracts the null that the constructor set.
        /// </summary>
        protected SpectrumDataBase ProcessSpectrum()
        {
            var spectrum = Hardware.ReadSpectrum(false);
            spectrum.Temperature = Hardware.GetTemperature();
            SpectrumDataBase result = spectrum.Subtract(LastReadSpectrum);
            LastReadSpectrum = spectrum;
            return result;
        }

        /// <summary>
        /// Returns BasicFault whatever the argument; every shown caller passes 0.
        /// </summary>
        protected double GetBasicFault(double minActivity = 0) //минимальная активность в единицах активности
        {
            return BasicFault;
        }

        /// <summary>
        /// Computes (1 + 1/sqrt(2(N − 1)))², where N is the background rate times BkgTime. For
        /// example, 0.5 cps over 1000 s gives N = 500 and a coefficient of about 1.064.
        /// </summary>
        protected double GetCoeffC(MeasuredValueType measValueType)
        {
            return Math.Pow(1 + 1 / Math.Sqrt(2 * (SelectBkgCps(measValueType) * BkgTime - 1)), 2);
        }

        /// <summary>
        /// Variance of the background rate: B·t Poisson counts have variance B·t, so the rate
        /// varies by B/t, for example 0.0005 for 0.5 cps over 1000 s.
        /// </summary>
        protected double GetDispBkg(MeasuredValueType measValueType)
        {
            return SelectBkgCps(measValueType) / BkgTime;
        }

        /// <summary>
        /// A null or empty path skips saving. Any failure is caught after closing an opened writer,
        /// so saving cannot interrupt the measurement.
        /// </summary>
        protected void StoreSpectrum(SpectrumDataBase spectrum, EnergyCalibrationPoint energyPoint, string path)
        {
            if (String.IsNullOrEmpty(path))
                return;
            // The file name has a resolution of one second, so two saves within the same second
            // write the same name and the later file replaces the earlier.
            string filename = DateTime.Now.ToString("dd_MM_yy_HH_mm_ss") + ".spe";
            // StreamWriter.Null marks that no file was opened, so the catch closes only a real
            // writer.
            StreamWriter file = StreamWriter.Null;
            try
            {
                if (!Directory.Exists(path))
                    Directory.CreateDirectory(path); //если не существовало, то создаем
                file = new StreamWriter(Path.Combine(path, filename), false, Encoding.ASCII);
                Hardware.WriteSpectrumToFile(file, spectrum, energyPoint, "");
                file.Close();
            }
            catch (Exception)
            {
                if (StreamWriter.Null != file)
                    file.Close();
            }
        }
    }
    
}
