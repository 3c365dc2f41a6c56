using System.Collections.Generic;
using PM1406.Utils;

namespace PM1406.Components
{
    /// <summary>
    /// The kept activity results, loaded from and saved to a file in the program's storage.
    /// </summary>
    internal static class MeasureActivityResultsSrtorage
    {
        private static readonly string _FILE = Program.STORAGE_PATH + "MeasureActivityResults.dat";

        public static readonly List<FullMeasureActivityResultData> MEASURE_ACTIVITY_RESULTS =
            (List<FullMeasureActivityResultData>)Serializer.LOAD(_FILE) ?? new List<FullMeasureActivityResultData>();

        public static void SAVE()
        {
            Serializer.SAVE(MEASURE_ACTIVITY_RESULTS, _FILE);
        }
    }
}
