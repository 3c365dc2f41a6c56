#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;

using DevExpress.Skins;
using DevExpress.LookAndFeel;
using DevExpress.UserSkins;
using DevExpress.XtraEditors;

using Pm1406DeviceLibrary;
using PM1406.Components;
using PM1406.Forms;
using PM1406.Utils;

using IODirectory = System.IO.Directory;
using IOFile = System.IO.File;
using IOPath = System.IO.Path;
using IOSearchOption = System.IO.SearchOption;
using IOStreamReader = System.IO.StreamReader;

#endregion//Using Directives

namespace PM1406
{
    /// <summary>
    /// Главный класс приложения
    /// </summary>
    static class Program
    {
        #region Fields

        /// <summary>
        /// Главная форма приложения
        /// </summary>
        public static MainForm MAIN_FORM;

        /// <summary>
        /// Рабочий каталог приложения
        /// </summary>
        internal static readonly string STORAGE_PATH = System.Environment.GetFolderPath(System.Environment.SpecialFolder.CommonApplicationData) + IOPath.DirectorySeparatorChar + "Galraro" + IOPath.DirectorySeparatorChar + "PM1406" + IOPath.DirectorySeparatorChar;

        /// <summary>
        /// Объект класса Pm1406Device
        /// </summary>
        internal static Pm1406Device DEVICE;

        /// <summary>
        /// Событие DEVICE_BACKGROUND_MEASURE_NEEDED
        /// </summary>
        internal static event EventHandler DEVICE_BACKGROUND_MEASURE_NEEDED;

        /// <summary>
        /// Список стандартов, загружаемых при старте приложения
        /// </summary>
        internal static readonly List<Standard> STANDARDS = new List<Standard>();

        /// <summary>
        /// Событие STANDARDS_LIST_CHANGED
        /// </summary>
        internal static event ListChangedEventHandler STANDARDS_LIST_CHANGED;

        /// <summary>
        /// Объект класса Standard для текущего стандарта
        /// </summary>
        internal static Standard CURRENT_STANDARD
        {
            get
            {
                // When no loaded standard carries the stored Id (a first start, or a standard
                // file removed), the first loaded standard stands in.
                return STANDARDS.FirstOrDefault(standard => standard.Id == Properties.Settings.Default.CurrentStandard) ?? STANDARDS.FirstOrDefault();
            }
        }

        /// <summary>
        /// Список образцов, загружаемых при старте приложения
        /// </summary>
        internal static readonly List<Sample> SAMPLES = new List<Sample>();

        /// <summary>
        /// Событие SAMPLES_LIST_CHANGED
        /// </summary>
        internal static event ListChangedEventHandler SAMPLES_LIST_CHANGED;

        #region UNKNOWN_SAMPLE_IMAGE
        /// <summary>
        /// Путь к изображению, используемого в случае, когда обнаруженый вещество не распознано
        /// </summary>
        public static readonly string DEFAULT_UNKNOWN_SAMPLE_IMAGE = IOPath.GetDirectoryName(Application.ExecutablePath) + IOPath.DirectorySeparatorChar + "Generic" + IOPath.DirectorySeparatorChar + "unknown.jpg";

        /// <summary>
        /// Путь к изображению, используемого в случае, когда обнаруженый вещество не распознано
        /// </summary>
        public static string UNKNOWN_SAMPLE_IMAGE
        {
            get
            {
                if (string.IsNullOrEmpty(Properties.Settings.Default.UnknownSampleImage))
                    return DEFAULT_UNKNOWN_SAMPLE_IMAGE;

                // A stored path whose file was moved or deleted falls back to the bundled image
                // instead of failing the image load.
                if (!IOFile.Exists(Properties.Settings.Default.UnknownSampleImage))
                    return DEFAULT_UNKNOWN_SAMPLE_IMAGE;

                return Properties.Settings.Default.UnknownSampleImage;
            }
            set
            {
                Properties.Settings.Default.UnknownSampleImage = value;
                Properties.Settings.Default.Save();
            }
        }
        #endregion//UNKNOWN_SAMPLE_IMAGE

        /// <summary>
        /// Список путей к последним спектрам
        /// </summary>
        public static ResentSamplesList RESENT_SAMPLES_LIST;

        #endregion//Fields

        #region Entry Point

        /// <summary>
        /// Точка входа в приложение
        /// </summary>
        [STAThread]
        static void Main()
        {
            //Устанавливаем текущие культуру приложения и культуру ресурсов
            System.Globalization.CultureInfo newCulture = System.Globalization.CultureInfo.CreateSpecificCulture(Properties.Settings.Default.Language.Name);
            // The UI culture and the resource culture are both set before any form is built, so
            // every resource string loads in the configured language.
            Thread.CurrentThread.CurrentUICulture = Properties.Resources.Culture = newCulture;

            //Установки форм и элементов управления
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Form skins and bonus skins must be registered before the Whiteprint skin is
            // selected, or that skin name is not found.
            SkinManager.EnableFormSkins();
            BonusSkins.Register();
            UserLookAndFeel.Default.SetSkinStyle("Whiteprint");

            //Проверяем наличие необходимых каталогов, при необходимости создаем их
            _CHECK_DIRECTORIES();

            //Делаем глобальной опцию логирования. Если установлена в "true" - создаем файл лога в корне каталога приложения.
            DataLogger.Logger.MakeLog = false;

            //Создаем объект для работы с устройством PM1406.
            DEVICE = new Pm1406Device(null)
            {
                SettingsStringKey = Properties.Settings.Default.CurrentConfiguration
            };

            //Загружаем все стандарты, находящиеся внутри исполняемого каталога приложения
            LOAD_STANDARDS();

            //Загружаем все образцы, находящиеся внутри исполняемого каталога приложения
            LOAD_SAMPLES();

            //Загружаем список последних спектров
            RESENT_SAMPLES_LIST = ResentSamplesList.LOAD();

            //Создаем и запускаем главную форму приложения, пока она не будет закрыта
            MAIN_FORM = new MainForm();
            // This blocks until the main form closes; only then is the device closed.
            Application.Run(MAIN_FORM);

            //Устройство отключается при закрытии главной формы приложения
            DEVICE.Close();
        }
        #endregion//Entry Point

        #region Helper Methods

        /// <summary>
        /// Проверяет наличие необходимых каталогов, при необходимости создает каталоги.
        /// </summary>
        private static void _CHECK_DIRECTORIES()
        {
            #region Путь к рабочему каталогу программы

            // The shared data folder under CommonApplicationData is created before any settings or
            // logs depend on it.
            if (!IODirectory.Exists(STORAGE_PATH))
                IODirectory.CreateDirectory(STORAGE_PATH);
            #endregion//Путь к рабочему каталогу программы

            #region Путь к тем каталогам, которые могут быть сконфигурированы пользователем

            // The folder is created and saved only when no spectra folder has been configured yet.
            // A user-set path is left alone, even if it no longer exists.
            if (string.IsNullOrEmpty(Properties.Settings.Default.SpectraFilesStorage))
            {
                var dir = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + IOPath.DirectorySeparatorChar + "PM1406" + IOPath.DirectorySeparatorChar + "Spectrum";
                if (!IODirectory.Exists(dir))
                    IODirectory.CreateDirectory(dir);

                Properties.Settings.Default.SpectraFilesStorage = dir;
                Properties.Settings.Default.Save();
            }

            #endregion//Путь к тем каталогам, которые могут быть сконфигурированы пользователем
        }

        /// <summary>
        /// Загружаем все стандарты, находящиеся внутри исполняемого каталога приложения
        /// </summary>
        internal static void LOAD_STANDARDS()
        {
            // The list is cleared and refilled in place because STANDARDS is readonly and other
            // code holds this same instance.
            STANDARDS.Clear();
            var directory = IOPath.GetDirectoryName(Application.ExecutablePath) + IOPath.DirectorySeparatorChar + "Generic";
            // Only files named Standard_*.xml in the Generic folder are read. Any file that fails
            // to deserialize aborts the whole load.
            var xmlFiles = IODirectory.GetFiles(directory, "Standard_*.xml");
            var standards = xmlFiles
                .Select(file => new { file, xmlSerializer = new XmlSerializer(typeof(Standard)) })
                .Select(e => new { e, reader = new IOStreamReader(e.file) })
                .Select(e => { using (e.reader) return (Standard)e.e.xmlSerializer.Deserialize(e.reader); });
            // The query is lazy; files are opened and deserialized only as this loop enumerates
            // them.
            foreach (var standard in standards)
                STANDARDS.Add(standard);

            // Web service standards are appended after local ones. Ids are not checked for
            // duplicates, and FirstOrDefault in CURRENT_STANDARD picks the local one first.
            var webservicedStandards = WebServiceData.READ_STANDARDS();
            foreach (var standard in webservicedStandards)
                STANDARDS.Add(standard);

            if (STANDARDS_LIST_CHANGED != null)
                STANDARDS_LIST_CHANGED();
        }

        /// <summary>
        /// Устанавливает новое имя настроек прибора
        /// </summary>
        /// <param name="name">Имя настроек прибора</param>
        internal static void SET_CONFIGURATION(string name)
        {
            // The name is compared ignoring case, so "Default" and "default" count as the same
            // configuration and nothing is saved or re-applied.
            if (name.Equals(Properties.Settings.Default.CurrentConfiguration, StringComparison.CurrentCultureIgnoreCase))
                return;

            Properties.Settings.Default.CurrentConfiguration = name;
            Properties.Settings.Default.Save();

            DEVICE.SettingsStringKey = name;

            // CURRENT_STANDARD is looked up by the stored standard Id, not by configuration.
            // Re-applying it pushes the standard to the device again under the new settings key
            // and raises the background prompt if needed. If no loaded standard has that Id, the
            // property yields the first loaded standard.
            SET_STANDARD(CURRENT_STANDARD);
        }

        /// <summary>
        /// Устанавливает новый стандарт
        /// </summary>
        /// <param name="standard">Имя стандарта</param>
        internal static void SET_STANDARD(Standard standard)
        {
            Properties.Settings.Default.CurrentStandard = standard.Id;
            Properties.Settings.Default.Save();

            // This reads back through CURRENT_STANDARD rather than using the argument. If the Id
            // matches no loaded standard, the device gets the first loaded standard.
            DEVICE.CurrentStandard = CURRENT_STANDARD;
            // SET_STANDARD can run before the main form exists; the view is reset only once it
            // does.
            if (MAIN_FORM != null)
                MAIN_FORM.TryToReReturnToMainView();

            if (SAMPLES_LIST_CHANGED != null)
                SAMPLES_LIST_CHANGED();

            // The prompt is raised only when the device reports no background for the new
            // standard. Subscribers receive null sender and args.
            if (!DEVICE.IsBkgMeasured)
                if (DEVICE_BACKGROUND_MEASURE_NEEDED != null)
                    DEVICE_BACKGROUND_MEASURE_NEEDED(null, null);
        }

        /// <summary>
        /// Загружаем все образцы, находящиеся внутри исполняемого каталога приложения
        /// </summary>
        internal static void LOAD_SAMPLES()
        {
            SAMPLES.Clear();
            // UNKNOWN_SAMPLE_IMAGE falls back to the bundled image, so this path is never empty.
            // It is read again on every reload, so a changed setting takes effect here.
            var image = Serializer.FROM_FILE(UNKNOWN_SAMPLE_IMAGE);
            var unknown = new Sample
            {
                Id = Sample.UNKNOWN_SAMPLE_ID, 
                Title = Properties.Resources.Unknown_Product_Title, 
                Picture = new Picture() { Image = image }, 
                Description = Properties.Resources.Unknown_Product_Description
            };
            // The placeholder sample with Id -1 is always added first, so SAMPLES is never empty
            // and index 0 is the unrecognised material.
            SAMPLES.Add(unknown);

            var directory = IOPath.GetDirectoryName(Application.ExecutablePath) + IOPath.DirectorySeparatorChar + "Generic" + IOPath.DirectorySeparatorChar + "Samples" + IOPath.DirectorySeparatorChar;
            // Every file in Samples is read as a Sample regardless of extension.
            var xmlFiles = IODirectory.GetFiles(directory);
            foreach (var file in xmlFiles)
            {
                var xmlSerializer = new XmlSerializer(typeof(Sample));
                Sample sample;
                using (var reader = new IOStreamReader(file))
                    sample = (Sample)xmlSerializer.Deserialize(reader);

                foreach (var standard in STANDARDS)
                    foreach (var activityGroup in standard.ActivityGroups.Where(ag => ag.Id == sample.ActivityGroup.Id ))
                    {
                        sample.ActivityGroup = activityGroup;
                        // Only the first group with a matching Id in each standard is taken. The
                        // outer loop keeps going, so when several standards hold a group with that
                        // Id, the last standard in STANDARDS wins. This relies on LOAD_STANDARDS
                        // having run first; otherwise the sample keeps the group it was
                        // deserialized with.
                        break;
                    }

                SAMPLES.Add(sample);
            }

            // Web service samples are appended as they are, without rebinding their activity
            // groups.
            var webservicedSamples = WebServiceData.READ_SAMPLES();
            foreach (var sample in webservicedSamples)
                SAMPLES.Add(sample);

            if (SAMPLES_LIST_CHANGED != null)
                SAMPLES_LIST_CHANGED();
        }

        /// <summary>
        /// Проверке фона
        /// </summary>
        /// <returns>
        /// Возвращает логическое выражение, которое показывает, сделана ли проверка фона для текущего стандарта
        /// </returns>
        public static bool CHECK_IF_BKG_MEASURED()
        {
            if (!DEVICE.IsBkgMeasured)
            {
                DialogResult result = XtraMessageBox.Show(Properties.Resources.YouHaveToMeasureBackgroundFirst, Properties.Resources.Warning, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                // Even when the operator agrees to go to background measurement, this returns
                // false, so the caller must not continue the measurement.
                if (result == DialogResult.Yes)
                    MAIN_FORM.SetView(ViewType.MEASURE_BACKGROUND, null);
                return false;
            }

            return true;
        }

        #endregion//Helper Methods
    }
}
