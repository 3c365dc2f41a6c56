/*
 * Keeps at most ten distinct sample ids, oldest first, and saves them to a file in the storage
 * path after each addition before raising ListChanged. LOAD restores the saved list, or starts one
 * that holds only the unknown sample id.
 */
using System;
using System.Collections.Generic;

namespace PM1406
{
    internal delegate void ListChangedEventHandler();
}

namespace PM1406.Utils
{
    [Serializable]
    public class ResentSamplesList : List<int>
    {
        private static readonly string _FILE = Program.STORAGE_PATH + "LatestSamples.dat";

        internal event ListChangedEventHandler ListChanged;

        public new void Add(int item)
        {
            // An id that is already present is ignored, so its position is not moved to the end.
            if (IndexOf(item) != -1) return;
            if (Count == 10)
            {
                RemoveAt(0);
            }
            base.Add(item);
            _Save();
            if (ListChanged != null) ListChanged();
        }

        private void _Save()
        {
            Serializer.SAVE(this, _FILE);
        }

        public static ResentSamplesList LOAD()
        {
            return (ResentSamplesList)(Serializer.LOAD(_FILE) ?? new ResentSamplesList { Pm1406DeviceLibrary.Sample.UNKNOWN_SAMPLE_ID });
        }
    }
}
