/*
 * Turns a kept result into the values a report binds to.
 */
using System;
using System.Drawing;
using Pm1406DeviceLibrary;
using PM1406.Utils;

namespace PM1406.Components
{
    /// <summary>
    /// What Report binds, made from one kept result.
    /// </summary>
    public class ReportData
    {
        public string Name { get; set; }
        public string TimeElapsedString { get; set; }
        public Image Image { get; set; }
        public string Description { get; set; }
        public Standard Standard { get; set; }
        public double CValue { get; set; }
        public DateTime DateTime { get; set; }
        public string Conclusion { get; set; }

        public ReportData(FullMeasureActivityResultData data)
        {
            ObjectCopy.COPY_PROPERTY_VALUES(data, this);
            // The source has no CValue property; the value is kept there as Value, so it is set
            // here after the general copy.
            CValue = data.Value;
        }
    }
}
