/*
 * Lists how often the background has to be checked, from never up to yearly.
 */
using Pm1406DeviceLibrary;
using PM1406.Forms;

namespace PM1406.Components
{
    internal enum CheckBackgroundIntervals
    {
        NEVER = 0,
        BEFORE_ACTIVITY_MEASUREMENT,
        WEEKLY,
        MONTHLY,
        YEARLY
    }
}
