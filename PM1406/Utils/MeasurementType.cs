namespace PM1406.Utils
{
    /// <summary>
    /// ENUM to save count of .cs and .k measurements as they are executed
    /// </summary>
    internal enum MeasurementType
    {
        /// <summary>
        /// CS is 0 and K is 1, usable as counter indices.
        /// </summary>
        CS = 0,
        K
    }
}
