#region Using Directives
using System;
using Pm1406DeviceLibrary;
#endregion//Using Directives

namespace PM1406.Components
{
    /// <summary>
    /// Класс помощник для создания таблицы результаты выполнения проверки фона
    /// </summary>
    [Serializable]
    public class MeasureBackgroundResultDataRow
    {
        /// <summary>
        /// Свойство DateTime.
        /// </summary>
        public DateTime DateTime { get; set; }
        
        /// <summary>
        /// Свойство EstimatedTime.
        /// </summary>
        public TimeSpan EstimatedTime { get; set; }
        
        /// <summary>
        /// Свойство ElapsedTime.
        /// </summary>
        public TimeSpan ElapsedTime { get; set; }

        /// <summary>
        /// Свойство ConfigurationName.
        /// </summary>
        public string ConfigurationName { get; set; }

        /// <summary>
        /// Свойство Standard.
        /// </summary>
        public Standard Standard { get; set; }
    }
}
