// Stand-in for the detector maker's USB exchange layer (ExchangeLibrary.ExchangeChannel), which
// finds PM1406 detectors on USB by product id, opens one and carries packets to and from it. The
// detector is a device and is not rebuilt here: this channel reaches the one simulated detector in
// SimulatedDetector.cs. Only the members Pm1406Lib, DeviceFinder and DeviceConnector call.
using System.Collections.Generic;
using System.Linq;

namespace ExchangeLibrary
{
    public class ExchangeChannel
    {
        private readonly object _sync = new object();
        private bool _open;

        // The answer waits for the thread that wrote the command, so a poll from another thread
        // cannot take it.
        [System.ThreadStatic] private static byte[] _reply;

        public ExchangeChannel()
        {
            DeviceList = new List<string>();
        }

        /// <summary>Devices seen by the last FindConnected.</summary>
        public List<string> DeviceList { get; private set; }

        public string ConnectedSerial { get; set; }

        /// <summary>Counts the attached detectors whose product id is asked for.</summary>
        public int FindConnected(IEnumerable<uint> pids)
        {
            lock (_sync)
            {
                DeviceList.Clear();
                if (pids.Contains(SimulatedDetector.PRODUCT_ID) && SimulatedDetector.IsAttached())
                    DeviceList.Add("usb:" + SimulatedDetector.PRODUCT_ID);
                return DeviceList.Count;
            }
        }

        /// <summary>Returns the index opened, or uint.MaxValue when it cannot be opened.</summary>
        public uint OpenDevice(uint index)
        {
            lock (_sync)
            {
                if (index >= DeviceList.Count || !SimulatedDetector.IsAttached()) return uint.MaxValue;
                _open = true;
                return index;
            }
        }

        public void CloseDevice()
        {
            lock (_sync) _open = false;
        }

        public bool IsConnected()
        {
            lock (_sync) return _open && SimulatedDetector.IsAttached();
        }

        public bool WriteData(byte[] packet)
        {
            if (!IsConnected()) return false;
            _reply = SimulatedDetector.Answer(packet);
            return true;
        }

        /// <summary>Returns the reply length; 0 when nothing answered (no detector at that address).</summary>
        public int ReadData(out byte[] reply, uint timeout)
        {
            reply = _reply;
            _reply = null;
            return reply == null ? 0 : reply.Length;
        }
    }
}
