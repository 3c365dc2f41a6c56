/*
 * Holds the values of one grid row. Conclusion has no setter and is read on each get from
 * MeasureQualificator.QUALIFICATORS by ValueQual, so it always follows ValueQual.
 */
using Pm1406DeviceLibrary;
using PM1406.Utils;

namespace PM1406.Components
{
    /// <summary>
    /// One nuclide's row in the activity measurement grid.
    /// </summary>
    public class MeasureActivityResultData
    {
        public string Name { get; set; }
        public double Value { get; set; }
        public double Probability { get; set; }
        public double Threshold { get; set; }
        public string Conclusion { get { return MeasureQualificator.QUALIFICATORS[ValueQual].Title; } }
        public ValueQual ValueQual { get; set; }
        public bool IsMeasured { get; set; }
        public bool NotDetected { get; set; }
    }
}
