/*
 * Watches a USB device from a background thread. It opens device indices in turn until OpenDevice
 * returns something other than uint.MaxValue, records the serial number, raises the connection
 * event with true, then calls CheckConnected every five seconds. Every field is static, so all
 * instances share one thread, channel, hardware object and event; each constructor adds its
 * handler and replaces the channel and hardware. Stop aborts the thread without raising the event,
 * while any other exception closes the device and raises the event with false.
 */
using System.Threading;
using ExchangeLibrary;
using Pm1406Library;

namespace Pm1406DeviceLibrary
{
    public class DeviceConnector
    {
        public delegate void ConnectionEventHandler(object sender, ConnectionEventArgs e);
        /// <summary>
        /// Static, so handlers from every constructed instance accumulate and all of them are
        /// called on each report.
        /// </summary>
        private static event ConnectionEventHandler EventConnect;

        private static Thread _thrCheckConnectionThread;
        private static ExchangeChannel _exchange;
        private static Pm1406Lib _hardware;

        public DeviceConnector(ConnectionEventHandler connect, ExchangeChannel exchange, Pm1406Lib hardware)
        {
            EventConnect += connect;
            _exchange = exchange;
            _hardware = hardware;
        }

        /// <summary>
        /// Запуск потока проверки подключения прибора по USB
        /// </summary>
        public void Start()
        {
            // Only one watcher thread runs; calling Start while it is alive does nothing.
            if (_thrCheckConnectionThread == null || !_thrCheckConnectionThread.IsAlive)
            {
                _thrCheckConnectionThread = new Thread(Execute) { Name = this.ToString() };
                _thrCheckConnectionThread.Start();
            }
        }

        /// <summary>
        /// Остановить поток проверки подключения прибора
        /// </summary>
        public void Stop()
        {
            if (_thrCheckConnectionThread != null && _thrCheckConnectionThread.IsAlive)
            {
                _thrCheckConnectionThread.Abort();
            }
        }

        /// <summary>
        /// Цикл проверки подключения прибора
        /// </summary>
        private static void Execute()
        {
            try
            {
                for (int i = 0; i < _exchange.DeviceList.Count; i++)
                {
                    if (_exchange.OpenDevice((uint)i) != uint.MaxValue)
                    {
                        break;
                    }
                }

                // Also reached when the device list is empty or no index could be opened.
                if (!_exchange.IsConnected())
                {
                    throw new System.Exception();
                }

                _exchange.ConnectedSerial = _hardware.ReadSerialNumber();
                EventConnect(null, new ConnectionEventArgs(true));
                for (;;)
                {
                    _hardware.CheckConnected();
                    Thread.Sleep(5000);
                }
            }
            catch (ThreadAbortException)
            {
                // ignored
            }
            catch (System.Exception)
            {
                _exchange.CloseDevice();
                EventConnect(null, new ConnectionEventArgs(false));
            }
        }
    }
}
