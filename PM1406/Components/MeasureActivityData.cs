using Pm1406DeviceLibrary;

namespace PM1406.Components
{
    /// <summary>
    /// Stores data passed from SelectDensity into MeasureActivity
    /// </summary>
    public class MeasureActivityData
    {
        /// <summary>
        /// Values passed along to the activity measurement view.
        /// </summary>
        public Sample Sample;
        public decimal Weight;
        public double VolumeFactor;
        public decimal Volume;
        public bool AutoStart;
    }
}
