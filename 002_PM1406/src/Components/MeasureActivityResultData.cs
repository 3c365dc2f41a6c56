using Pm1406DeviceLibrary;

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
        public string Conclusion { get; set; }
        public ValueQual ValueQual { get; set; }
        public bool IsMeasured { get; set; }
        public bool NotDetected { get; set; }
    }
}
