/*
 * Keeps the device program's settings in one MySettings object, which is read from an XML file
 * under the user's local application data folder when a ProgramSettings is built and written back
 * when Save is called. Nearly every property forwards to a field of that object, so changes stay
 * in memory until Save. BasicFault and FalseAlarmCoefficient each recompute the other from the
 * current SystemFault when set. StoreBackground snapshots background and fault values into the
 * private *Bkg fields. ProcessStandard later restores that snapshot, applies a Standard and
 * discards the background counts when the standard differs from the snapshot. The applied standard
 * and sample are kept in static fields shared by all instances.
 */
using System;
using System.IO;
using System.Reflection;
using System.Xml;
using System.Xml.Serialization;

namespace Pm1406DeviceLibrary
{
    /// <summary>
    /// Класс с настройками.
    /// </summary>
    internal sealed class ProgramSettings
    {
        #region Константы

        /// <summary>
        /// Коэффициент запаса.
        /// </summary>
        public const float RESERVE_COEFF = 2.0f;
        
        #endregion
        
        #region Поля

        /// <summary>
        /// File name used when the constructor gets no key; joined with DEFAULT_EXT it gives
        /// default.xml.
        /// </summary>
        private static string DEFAULT_NAME = "default";

        private static string DEFAULT_EXT = ".xml";

        /// <summary>
        /// File name only, without folder; Load and Save join it to _path on each call.
        /// </summary>
        private readonly string _file;

        /// <summary>
        /// Single in-memory copy of all settings, set once by the constructor; every forwarding
        /// property reads and writes its fields, and Save serializes it whole.
        /// </summary>
        private readonly MySettings _settings;

        /// <summary>
        /// Путь до папки с настройками.
        /// </summary>
        private readonly string _path;

        
        /// <summary>
        /// Стандарт, загружаемый из пресета.
        /// </summary>
        public static Standard STANDARD;

        /// <summary>
        /// Проба, загружаемая из пресета.
        /// </summary>
        public static Sample SAMPLE;

        /// <summary>
        /// Строковая константа для хранения в реестре на ПК.  
        /// </summary>
        public static String SETTINGS_KEY = null;
        
        #endregion

        #region Конструктор

        /// <summary>
        /// A null key selects the default file; any other key becomes the file name, so keys such
        /// as lab and field keep separate files lab.xml and field.xml in the same folder.
        /// </summary>
        public ProgramSettings(string strKey = null)
        {
            _file = strKey == null ? DEFAULT_NAME + DEFAULT_EXT : strKey + DEFAULT_EXT;
            // CodeBase is a file URI of the entry assembly, so its file name without extension is
            // the executable's name, which names the per-program settings folder; the assembly
            // name is used if that gives null.
            var exeName = Path.GetFileNameWithoutExtension(Assembly.GetEntryAssembly().CodeBase)
                          ?? Assembly.GetEntryAssembly().GetName().Name;
            _path = Path.Combine(Environment
                .GetFolderPath(Environment.SpecialFolder.LocalApplicationData), exeName);

            // The folder is created up front so that a later Save can create the file in it; Load
            // on a missing file still falls back to defaults.
            if (!Directory.Exists(_path))
            {
                Directory.CreateDirectory(_path);
            }

            // Read once here; later changes to the file on disk are not picked up by this
            // instance.
            _settings = Load();
        }

        #endregion

        #region Сохранение и загрузка

        private MySettings Load()
        {
            XmlReader reader = null;
            try
            {
                // DTD processing is prohibited and no resolver is set, so reading the settings
                // file cannot pull in external entities or documents.
                reader = new XmlTextReader(Path.Combine(_path, _file))
                {
                    DtdProcessing = DtdProcessing.Prohibit,
                    XmlResolver = null
                };
                var xmlSerializer = new XmlSerializer(typeof (MySettings));
                return (MySettings) xmlSerializer.Deserialize(reader);
            }
            catch (Exception)
            {
                // Any failure, including a missing file, bad XML or a type mismatch, silently
                // gives defaults. A later Save overwrites the unreadable file with those defaults.
                return new MySettings();
            }
            finally
            {
                // Closing in finally releases the file handle whether deserialization returned or
                // ended in the catch.
                if (reader != null) reader.Close();
            }
        }

        /// <summary>
        /// Overwrites the file with the current _settings in UTF-16 encoding; any exception, such
        /// as an unwritable folder, is swallowed, so the caller gets no sign that nothing was
        /// saved.
        /// </summary>
        public void Save()
        {
            try
            {
                XmlWriter writer = new XmlTextWriter(Path.Combine(_path, _file), System.Text.Encoding.Unicode);
                var xmlSerializer = new XmlSerializer(typeof (MySettings));
                xmlSerializer.Serialize(writer, _settings);
                writer.Close();
            }
            catch
            {
            }
        }

        #endregion

        #region Настройки

        #region Запоминать не в реестр

        /// <summary>
        /// These properties forward straight to MySettings fields with no checks; arrays are handed
        /// out by reference, so changing an element changes the stored settings without going
        /// through the setter.
        /// </summary>
        public double[] CsWindowRange
        {
            get { return _settings.CsWindowRange; }
            set { _settings.CsWindowRange = value; }
        }

        public double[] KWindowRange
        {
            get { return _settings.KWindowRange; }
            set { _settings.KWindowRange = value; }
        }

        /// <summary>
        /// Измеренный фон Cs-137
        /// </summary>
        private double BkgCs137CpsBkg
        {
            // The *Bkg properties hold the snapshot taken by StoreBackground; being private, they
            // are written only there and read by SetCurrentBkg and IsStandardChanged.
            get { return _settings.BkgCs137CpsBkg; }
            set { _settings.BkgCs137CpsBkg = value; }
        }

        /// <summary>
        /// Измеренный фон K-40
        /// </summary>
        private double BkgK40CpsBkg
        {
            get { return _settings.BkgK40CpsBkg; }
            set { _settings.BkgK40CpsBkg = value; }
        }


        private uint BkgTimeBkg
        {
            // Zero here means no background time was stored; SetCurrentBkg copying it back makes
            // IsBkgMeasured return false.
            get { return _settings.BkgTimeBkg; }
            set { _settings.BkgTimeBkg = value; }
        }

        private double ActivityMinK40Bkg
        {
            get { return _settings.ActivityMinK40Bkg; }
            set { _settings.ActivityMinK40Bkg = value; }
        }

        private double ActivityMinCs137Bkg
        {
            get { return _settings.ActivityMinCs137Bkg; }
            set { _settings.ActivityMinCs137Bkg = value; }
        }

        private double BasicFaultBkg
        {
            get { return _settings.BasicFaultBkg; }
            set { _settings.BasicFaultBkg = value; }
        }

        /// <summary>
        /// Путь до папки для спектров.
        /// </summary>
        public string SpectraPath
        {
            get { return _settings.SpectraPath; }
            set { _settings.SpectraPath = value; }
        }

        private double SystemFaultBkg
        {
            get { return _settings.SystemFaultBkg; }
            set { _settings.SystemFaultBkg = value; }
        }
        #endregion

        /// <summary>
        /// Минимальная детектируемая активность Cs-137. [Бк/кг]. Вычисляется.
        /// </summary>
        public double ActivityMinCs137
        {
            // A negative value, -1 by default, marks the minimum activity as not set;
            // IsStandardSet requires it above zero.
            get { return _settings.ActivityMinCs137; }
            set { _settings.ActivityMinCs137 = value; }
        }

        /// <summary>
        /// Режим работы прибора. true - метрологический, false - нормативный.
        /// </summary>
        public bool IsMetrology
        {
            get { return _settings.IsMetrology; }
            set { _settings.IsMetrology = value; }
        }

        /// <summary>
        /// Параметр, влияющий на отображение нуклидов Cs-137 и K-40. true - отображаются всегда, false - отображируются, если детектируются.
        /// </summary>
        public bool ShowNotDetected
        {
            get { return _settings.ShowNotDetected; }
            set { _settings.ShowNotDetected = value; }
        }

        public double ActivityMinK40
        {
            get { return _settings.ActivityMinK40; }
            set { _settings.ActivityMinK40 = value; }
        }

        public double BkgCs137Cps
        {
            // -1 marks the background count rate as not measured; ClearCurrentBkg sets it and
            // IsBkgMeasured checks it.
            get { return _settings.BkgCs137Cps; }
            set { _settings.BkgCs137Cps = value; }
        }

        public double BkgK40Cps
        {
            get { return _settings.BkgK40Cps; }
            set { _settings.BkgK40Cps = value; }
        }

        public uint BkgTime
        {
            get { return _settings.BkgTime; }
            set { _settings.BkgTime = value; }
        }

        public double ActivityMinDetectK40
        {
            get { return _settings.ActivityMinDetectK40; }
            set { _settings.ActivityMinDetectK40 = value; }
        }

        public double ActivityMinDetectCs137
        {
            get { return _settings.ActivityMinDetectCs137; }
            set { _settings.ActivityMinDetectCs137 = value; }
        }

        public double BasicFault
        {
            get { return _settings.BasicFault; }
            set
            {
                _settings.BasicFault = value;
                // The partner is written through the field, not the property, so the two setters
                // never call each other in a loop; the result uses the SystemFault held at this
                // moment, so SystemFault has to be set first.
                _settings.FalseAlarmCoefficient = CalcFalseAlarm(value);
            }
        }

        public double SystemFault
        {
            get { return _settings.SystemFault; }
            set { _settings.SystemFault = value; }
        }

        public double InfluenceCoefficientKtoCs
        {
            get { return _settings.InfluenceCoefficientKtoCs; }
            set { _settings.InfluenceCoefficientKtoCs = value; }
        }

        /// <summary>
        /// Коэффициент запаса за ложное срабатывание.
        /// </summary>
        public double FalseAlarmCoefficient
        {
            get { return _settings.FalseAlarmCoefficient; }
            set
            {
                _settings.FalseAlarmCoefficient = value;
                // Mirror of the BasicFault setter: BasicFault is derived from the new coefficient
                // and the current SystemFault.
                _settings.BasicFault = CalcBasicFault(value);
            }
        }

        public double ExampleDensity
        {
            get { return _settings.ExampleDensity; }
            set { _settings.ExampleDensity = value; }
        }

        public double ExampleVolume
        {
            get { return _settings.ExampleVolume; }
            set { _settings.ExampleVolume = value; }
        }

        public double ActivityCs137Thr
        {
            get { return _settings.ActivityCs137Thr; }
            set { _settings.ActivityCs137Thr = value; }
        }

        public double ActivityK40Thr
        {
            get { return _settings.ActivityK40Thr; }
            set { _settings.ActivityK40Thr = value; }
        }

        public double[] DoseRateThrs
        {
            get { return _settings.DoseRateThrs; }
            set { _settings.DoseRateThrs = value; }
        }

        public double[] DoseRateWindows
        {
            get { return _settings.DoseRateWindows; }
            set { _settings.DoseRateWindows = value; }
        }

        public double[] DoseRateCoeffs
        {
            get { return _settings.DoseRateCoeffs; }
            set { _settings.DoseRateCoeffs = value; }
        }

        public double ActivityCpsCs
        {
            get { return _settings.ActivityCpsCs; }
            set { _settings.ActivityCpsCs = value; }
        }

        public double ActivityCpsK
        {
            get { return _settings.ActivityCpsK; }
            set { _settings.ActivityCpsK = value; }
        }

        public uint ActivityTime
        {
            get { return _settings.ActivityTime; }
            set { _settings.ActivityTime = value; }
        }

        public int MeasurementTime
        {
            get { return _settings.MeasurementTime; }
            set { _settings.MeasurementTime = value; }
        }

        #region Метрологические настройки

        /// <summary>
        /// Коэффициент влияния на Cs-137 для пробы плотностью 1 кг/л
        /// </summary>
        public float influenceCoeffK_1_1
        {
            // These twelve coefficients are copied from each applied Standard by ProcessStandard
            // and compared exactly with the next standard's in IsStandardChanged.
            get { return _settings.influenceCoeffK_1_1; }
            set { _settings.influenceCoeffK_1_1 = value; }
        }

        /// <summary>
        /// Коэффициент влияния на K-40 для пробы плотностью 1 кг/л
        /// </summary>
        public float influenceCoeffK_1_2
        {
            get { return _settings.influenceCoeffK_1_2; }
            set { _settings.influenceCoeffK_1_2 = value; }
        }

        /// <summary>
        /// Коэффициент влияния на Cs-137 для пробы плотностью 0.5 кг/л
        /// </summary>
        public float influenceCoeffK_05_1
        {
            get { return _settings.influenceCoeffK_05_1; }
            set { _settings.influenceCoeffK_05_1 = value; }
        }

        /// <summary>
        /// Коэффициент влияния на K-40 для пробы плотностью 0.5 кг/л
        /// </summary>
        public float influenceCoeffK_05_2
        {
            get { return _settings.influenceCoeffK_05_2; }
            set { _settings.influenceCoeffK_05_2 = value; }
        }

        /// <summary>
        /// Коэффициент ослабления Cs-137 через защитный экран 1
        /// </summary>
        public float shieldingFactorCs_1
        {
            get { return _settings.shieldingFactorCs_1; }
            set { _settings.shieldingFactorCs_1 = value; }
        }

        /// <summary>
        /// Коэффициент ослабления Cs-137 через защитный экран 2
        /// </summary>
        public float shieldingFactorCs_2
        {
            get { return _settings.shieldingFactorCs_2; }
            set { _settings.shieldingFactorCs_2 = value; }
        }

        /// <summary>
        /// Коэффициент ослабления K-40 через защитный экран 1
        /// </summary>
        public float shieldingFactorK_1
        {
            get { return _settings.shieldingFactorK_1; }
            set { _settings.shieldingFactorK_1 = value; }
        }

        /// <summary>
        /// Коэффициент ослабления K-40 через защитный экран 2
        /// </summary>
        public float shieldingFactorK_2
        {
            get { return _settings.shieldingFactorK_2; }
            set { _settings.shieldingFactorK_2 = value; }
        }

        /// <summary>
        /// Эффективность детектирования согласно предоставленному файлу (Cs-137)
        /// </summary>
        public float detectionEfficiencyCs_1
        {
            get { return _settings.detectionEfficiencyCs_1; }
            set { _settings.detectionEfficiencyCs_1 = value; }
        }

        /// <summary>
        /// Эффективность детектирования без учета экранов (Cs-137).
        /// Предоставляется для конкретного прибора
        /// </summary>
        public float detectionEfficiencyCs_2
        {
            get { return _settings.detectionEfficiencyCs_2; }
            set { _settings.detectionEfficiencyCs_2 = value; }
        }

        /// <summary>
        /// Эффективность детектирования согласно предоставленному файлу (K-40)
        /// </summary>
        public float detectionEfficiencyK_1
        {
            get { return _settings.detectionEfficiencyK_1; }
            set { _settings.detectionEfficiencyK_1 = value; }
        }

        /// <summary>
        /// Эффективность детектирования без учета экранов (K-40).
        /// Предоставляется для конкретного прибора
        /// </summary>
        public float detectionEfficiencyK_2
        {
            get { return _settings.detectionEfficiencyK_2; }
            set { _settings.detectionEfficiencyK_2 = value; }
        }

        #endregion

        #endregion

        #region Инициализация каждого свойства
        
        /// <summary>
        /// Во время сохранения в соответствующих настройках хранятся фоновые темп. норм., систем., относ. и минимальные активности для выбранного стандарта.
        /// Актуально для "замыливания" параметров стандарта при очистке минимальной активности.
        /// </summary>
        public void StoreBackground()
        {
            // Copies current values into the private snapshot fields; nothing reaches the file
            // until Save is called.
            BkgTimeBkg = BkgTime;
            SystemFaultBkg = SystemFault;
            BasicFaultBkg = BasicFault;
            ActivityMinCs137Bkg = ActivityMinCs137;
            ActivityMinK40Bkg = ActivityMinK40;
            BkgCs137CpsBkg = BkgCs137Cps;
            BkgK40CpsBkg = BkgK40Cps;
        }

        private double CalcBasicFault(double value)
        {
            try
            {
                // Solves the false alarm relation for the basic fault: sqrt((0.5/k)^2 -
                // (SystemFault/100)^2)*100. With k 2.575 and SystemFault 8: 0.19417^2 = 0.03770,
                // minus 0.0064 gives 0.03130, whose root 0.1769 times 100 is about 17.69.
                var basicFault = Math.Sqrt(Math.Pow(1 / value, 2)*Math.Pow(0.5, 2) - Math.Pow(SystemFault/100, 2))*100;
                // NaN appears when the term under the root is negative, e.g. k 5 and SystemFault
                // 20 give 0.01 - 0.04; Infinity appears when k is 0. Both cases return four times
                // SystemFault, here 80.
                if (double.IsNaN(basicFault) || double.IsInfinity(basicFault))
                {
                    return SystemFault*4;
                }
                return basicFault;
            }
            catch (Exception)
            {
                return SystemFault*4;
            }
        }

        private double CalcFalseAlarm(double value)
        {
            try
            {
                // Computes 0.5 over the combined relative fault: sqrt(0.25/((value/100)^2 +
                // (SystemFault/100)^2)). With value 17.69 and SystemFault 8: 0.03129 + 0.0064 =
                // 0.03769, 0.25/0.03769 = 6.633, root about 2.575, which inverts the
                // CalcBasicFault example. If both faults are 0, the quotient and result are
                // infinite.
                return Math.Sqrt(Math.Pow(0.5, 2)/(Math.Pow(value/100, 2) + Math.Pow(SystemFault/100, 2)));
            }
            catch (Exception)
            {
                return 2.575;
            }
        }
        
        /// <summary>
        /// Применить выбранный пресет.
        /// </summary>
        /// <param name="standard">Выбранный пресет</param>
        public void ProcessStandard(Standard standard)
        {
            // A null standard is rejected before any state is touched.
            if (standard == null)
            {
                throw new EIncorrectStandard();
            }

            // Static, so every ProgramSettings instance sees the latest applied standard.
            STANDARD = standard;

            // Restores the snapshot first. Its minimum activities and fault values are overwritten
            // just below, so only the background count rates and time keep their restored values.
            SetCurrentBkg();

            ActivityMinCs137 = STANDARD.NuclideCSMin;
            ActivityMinK40 = STANDARD.NuclideKMin;
            // SystemFault must be set before FalseAlarmCoefficient, because that setter derives
            // BasicFault from the current SystemFault; MSigma 2.575 with ActivityAccuracyLow 8
            // gives BasicFault about 17.69.
            SystemFault = STANDARD.ActivityAccuracyLow;
            FalseAlarmCoefficient = STANDARD.MSigma;            

            // Runs before the metrology coefficients below are replaced, so the comparison sees
            // the coefficients of the previously applied standard; when it is true, the restored
            // background counts are discarded and must be measured again.
            if (IsStandardChanged(standard))
            {
                ClearCurrentBkg();
            }

            // Задать параметры для метрологических настроек
            influenceCoeffK_1_1 = STANDARD.influenceCoeffK_1_1;
            influenceCoeffK_1_2 = STANDARD.influenceCoeffK_1_2;
            influenceCoeffK_05_1 = STANDARD.influenceCoeffK_05_1;
            influenceCoeffK_05_2 = STANDARD.influenceCoeffK_05_2;
            shieldingFactorCs_1 = STANDARD.shieldingFactorCs_1;
            shieldingFactorCs_2 = STANDARD.shieldingFactorCs_2;
            shieldingFactorK_1 = STANDARD.shieldingFactorK_1;
            shieldingFactorK_2 = STANDARD.shieldingFactorK_2;
            detectionEfficiencyCs_1 = STANDARD.detectionEfficiencyCs_1;
            detectionEfficiencyCs_2 = STANDARD.detectionEfficiencyCs_2;
            detectionEfficiencyK_1 = STANDARD.detectionEfficiencyK_1;
            detectionEfficiencyK_2 = STANDARD.detectionEfficiencyK_2;
        }

        /// <summary>
        /// Возвращает true, если фон каждого нуклида был измерен.
        /// </summary>
        public bool IsBkgMeasured()
        {
            // The -1 and 0 markers set by the defaults and by ClearCurrentBkg make this false,
            // while a measured rate of exactly 0 still counts as measured.
            return BkgK40Cps >= 0 && BkgCs137Cps >= 0 && BkgTime != 0;
        }

        public bool IsStandardSet()
        {
            // The -1 defaults make this false until a positive minimum activity is stored for
            // either nuclide.
            return ActivityMinCs137 > 0 || ActivityMinK40 > 0;
        }

        private void ClearCurrentBkg()
        {
            // Puts back the not-measured markers, so IsBkgMeasured returns false until new counts
            // and time are stored.
            BkgK40Cps = -1;
            BkgCs137Cps = -1;
            BkgTime = 0;
        }

        private void SetCurrentBkg()
        {
            ActivityMinCs137 = ActivityMinCs137Bkg;
            ActivityMinK40 = ActivityMinK40Bkg;
            // Restored before SystemFault, so the FalseAlarmCoefficient recomputed by this setter
            // uses the SystemFault held before this call.
            BasicFault = BasicFaultBkg;
            SystemFault = SystemFaultBkg;
            BkgCs137Cps = BkgCs137CpsBkg;
            BkgK40Cps = BkgK40CpsBkg;
            BkgTime = BkgTimeBkg;
        }
        
        public bool IsStandardChanged(Standard standard)
        {
            // Reports a change when no snapshot minimum activity was stored (either is negative),
            // when a snapshot value exceeds the standard's value by more than 1, or when any
            // metrology coefficient is not exactly equal. Only an excess counts: snapshot 12
            // against standard 10 gives 2 > 1, a change, while snapshot 10 against standard 12
            // gives -2, no change. BasicFaultBkg is compared with ActivityAccuracyHigh and
            // SystemFaultBkg with ActivityAccuracyLow.
            return !(!(ActivityMinCs137Bkg < 0 || ActivityMinK40Bkg < 0)
                   && !(ActivityMinCs137Bkg - standard.NuclideCSMin > 1)
                   && !(ActivityMinK40Bkg - standard.NuclideKMin > 1)
                   && !(BasicFaultBkg - standard.ActivityAccuracyHigh > 1)
                   && !(SystemFaultBkg - standard.ActivityAccuracyLow > 1)
                   && influenceCoeffK_1_1.Equals(standard.influenceCoeffK_1_1)
                   && influenceCoeffK_1_2.Equals(standard.influenceCoeffK_1_2)
                   && influenceCoeffK_05_1.Equals(standard.influenceCoeffK_05_1)
                   && influenceCoeffK_05_2.Equals(standard.influenceCoeffK_05_2)
                   && shieldingFactorCs_1.Equals(standard.shieldingFactorCs_1)
                   && shieldingFactorCs_2.Equals(standard.shieldingFactorCs_2)
                   && shieldingFactorK_1.Equals(standard.shieldingFactorK_1)
                   && shieldingFactorK_2.Equals(standard.shieldingFactorK_2)
                   && detectionEfficiencyCs_1.Equals(standard.detectionEfficiencyCs_1)
                   && detectionEfficiencyCs_2.Equals(standard.detectionEfficiencyCs_2)
                   && detectionEfficiencyK_1.Equals(standard.detectionEfficiencyK_1)
                   && detectionEfficiencyK_2.Equals(standard.detectionEfficiencyK_2));
        }
        
        /// <summary>
        /// Загрузить пресет с заданными значениями пробы.
        /// </summary>
        /// <param name="sample"></param>
        public void ProcessSample(Sample sample)
        {
            // A null sample clears only the static SAMPLE; density and thresholds keep their
            // previous values.
            if (sample == null)
            {
                SAMPLE = null;
                return;
            }

            // ExampleVolume is not taken from the sample and keeps its current value.
            ExampleDensity = sample.Density;
            ActivityCs137Thr = sample.NuclideCS;
            ActivityK40Thr = sample.NuclideK;

            // Stored after its values have been copied into the settings.
            SAMPLE = sample;
        }

        /// <summary>
        /// Сделать проверку не детектирования пробы.
        /// </summary>
        /// <returns>Возвращает true, если минимальные активности не превышают заданных для пробы пороговых активностей.</returns>
        public bool CheckSample()
        {
            // A threshold of 0 or less, the default, turns off the check for that nuclide. With
            // threshold 100, ActivityMinCs137 120 returns false, while 90 together with
            // ActivityMinDetectCs137 at -1 passes the Cs-137 check.
            if (ActivityCs137Thr > 0)
            {
                if (ActivityMinCs137 > ActivityCs137Thr)
                {
                    return false;
                }
                if (ActivityMinDetectCs137 > ActivityCs137Thr)
                {
                    return false;
                }
            }

            if (ActivityK40Thr > 0)
            {
                if (ActivityMinK40 > ActivityK40Thr)
                {
                    return false;
                }
                if (ActivityMinDetectK40 > ActivityK40Thr)
                {
                    return false;
                }
            }

            return true;
        }
        #endregion
    }

    # region Класс MySettings
    /// <summary>
    /// Plain data holder for XmlSerializer: each public field becomes an element with its own name,
    /// and the public parameterless constructor lets the serializer create the object before
    /// filling in the elements it finds, so scalar fields absent from the file keep the values set
    /// there.
    /// </summary>
    public class MySettings
    {
        [XmlElement] 
        public double[] DoseRateThrs;

        [XmlElement] 
        public double[] DoseRateWindows;

        [XmlElement] 
        public double[] DoseRateCoeffs;

        [XmlElement] 
        public double[] CsWindowRange;

        [XmlElement] 
        public double[] KWindowRange;

        [XmlElement] 
        public double BkgCs137CpsBkg;

        /// <summary>
        /// Фоновая скорость счета K-40.
        /// </summary>
        [XmlElement] 
        public double BkgK40CpsBkg;

        [XmlElement] 
        public bool IsMetrology;

        [XmlElement] 
        public bool ShowNotDetected;
        
        [XmlElement] 
        public uint BkgTimeBkg;

        /// <summary>
        /// Минимальная детектируемая активность Cs-137. [Бк/кг]. Вычисляется.
        /// </summary>
        [XmlElement] 
        public double ActivityMinCs137;

        [XmlElement] 
        public double ActivityMinK40Bkg;

        /// <summary>
        /// Путь до папки для спектров.
        /// </summary>
        [XmlElement]
        public string SpectraPath;

        [XmlElement] 
        public double ActivityMinCs137Bkg;

        [XmlElement] 
        public double ActivityMinK40;

        /// <summary>
        /// Фоновая скорость счета Cs-137.
        /// </summary>
        [XmlElement] 
        public double BkgCs137Cps;

        /// <summary>
        /// Фоновая скорость счета K-40.
        /// </summary>
        [XmlElement] 
        public double BkgK40Cps;

        [XmlElement] 
        public uint BkgTime;

        [XmlElement] 
        public double ActivityMinDetectK40;

        [XmlElement] 
        public double ActivityMinDetectCs137;

        [XmlElement] 
        public double BasicFault;

        [XmlElement] 
        public double SystemFault;

        [XmlElement] 
        public double BasicFaultBkg;

        [XmlElement] 
        public double SystemFaultBkg;

        /// <summary>
        /// параметр определяющий коэффициент связи между K-40 и Cs-137
        /// </summary>
        [XmlElement] 
        public double InfluenceCoefficientKtoCs;

        [XmlElement] 
        public double FalseAlarmCoefficient;

        [XmlElement] 
        public double ExampleDensity;

        [XmlElement] 
        public double ExampleVolume;

        /// <summary>
        /// Заданная проба: активность Cs-137.
        /// </summary>
        [XmlElement] 
        public double ActivityCs137Thr;

        [XmlElement] 
        public double ActivityK40Thr;

        [XmlElement] 
        public double ActivityCpsCs;

        [XmlElement] 
        public double ActivityCpsK;

        [XmlElement] 
        public uint ActivityTime;

        [XmlElement] 
        public int MeasurementTime;

        #region Метрологические настройки
        
        /// <summary>
        /// Коэффициент влияния на Cs-137 для пробы плотностью 1 кг/л
        /// </summary>
        [XmlElement] 
        public float influenceCoeffK_1_1;

        /// <summary>
        /// Коэффициент влияния на K-40 для пробы плотностью 1 кг/л
        /// </summary>
        [XmlElement] 
        public float influenceCoeffK_1_2;

        /// <summary>
        /// Коэффициент влияния на Cs-137 для пробы плотностью 0.5 кг/л
        /// </summary>
        [XmlElement] 
        public float influenceCoeffK_05_1;

        /// <summary>
        /// Коэффициент влияния на K-40 для пробы плотностью 0.5 кг/л
        /// </summary>
        [XmlElement] 
        public float influenceCoeffK_05_2;

        /// <summary>
        /// Коэффициент ослабления Cs-137 через защитный экран 1
        /// </summary>
        [XmlElement] 
        public float shieldingFactorCs_1;

        /// <summary>
        /// Коэффициент ослабления Cs-137 через защитный экран 2
        /// </summary>
        [XmlElement] 
        public float shieldingFactorCs_2;

        /// <summary>
        /// Коэффициент ослабления K-40 через защитный экран 1
        /// </summary>
        [XmlElement] 
        public float shieldingFactorK_1;

        /// <summary>
        /// Коэффициент ослабления K-40 через защитный экран 2
        /// </summary>
        [XmlElement] 
        public float shieldingFactorK_2;

        /// <summary>
        /// Эффективность детектирования согласно предоставленному файлу (Cs-137)
        /// </summary>
        [XmlElement] 
        public float detectionEfficiencyCs_1;

        /// <summary>
        /// Эффективность детектирования без учета экранов (Cs-137).
        /// Предоставляется для конкретного прибора
        /// </summary>
        [XmlElement] 
        public float detectionEfficiencyCs_2;

        /// <summary>
        /// Эффективность детектирования согласно предоставленному файлу (K-40)
        /// </summary>
        [XmlElement] 
        public float detectionEfficiencyK_1;

        /// <summary>
        /// Эффективность детектирования без учета экранов (K-40).
        /// Предоставляется для конкретного прибора
        /// </summary>
        [XmlElement] 
        public float detectionEfficiencyK_2;

        #endregion

        #region Конструктор

        /// <summary>
        /// Конструктор по умолчанию.
        /// </summary>
        public MySettings()
        {
            ExampleDensity = 1;
            ExampleVolume = 1;
            // Two zero thresholds until they are set.
            DoseRateThrs = new double[2];
            DoseRateWindows = new[] {100.0, 200.0, 750.0};
            DoseRateCoeffs = new[] {0.005, 0.028, 0.022, 0.011};
            CsWindowRange = new[] {400.0, 800.0};
            KWindowRange = new[] {1200.0, 1600.0};

            // -1 marks count rates and minimum activities as not measured and 0 marks times as
            // unset; IsBkgMeasured, IsStandardSet and IsStandardChanged rely on these markers.
            BkgCs137CpsBkg = -1;
            BkgK40CpsBkg = -1;
            BkgTimeBkg = 0;

            ActivityMinCs137 = -1;
            ActivityMinK40Bkg = -1;
            ActivityMinCs137Bkg = -1;
            ActivityMinK40 = -1;
            BkgCs137Cps = -1;
            BkgK40Cps = -1;
            BkgTime = 0;
            ActivityMinDetectK40 = -1;
            ActivityMinDetectCs137 = -1;
            // Assigned to fields directly, so no recomputation happens here; the first use of
            // either the BasicFault or FalseAlarmCoefficient setter derives its partner from
            // SystemFault.
            BasicFault = 38.002;
            SystemFault = 8;
            BasicFaultBkg = 38.002;
            SystemFaultBkg = 8;
            InfluenceCoefficientKtoCs = 1.658;
            FalseAlarmCoefficient = 2.575;
            ActivityCs137Thr = 0;
            ActivityK40Thr = 0;
            SpectraPath = "";
            ActivityCpsCs = 0;
            ActivityCpsK = 0;
            ActivityTime = 0;
            MeasurementTime = 0;
            IsMetrology = false;
            ShowNotDetected = true;
        }
        #endregion
    } 
    #endregion
}
