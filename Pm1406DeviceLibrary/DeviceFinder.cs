/*
 * Polls the exchange channel on a background thread until a device with the product ID in pid is
 * connected, then raises the found event once and lets the thread end. The thread, channel,
 * handlers and last-found time are static, so every instance shares them. Each constructor adds
 * its handler to that shared event and starts polling if no poll is running.
 */
using System;
using System.Threading;
using ExchangeLibrary;


namespace Pm1406DeviceLibrary
{
    public class DeviceFinder
    {
        private static Thread _thrFinderThread;
        private static event EventHandler EventFound;
        private static ExchangeChannel _exchange;
        private static DateTime _lastTime = new DateTime(0);

        public DeviceFinder (EventHandler found, ExchangeChannel exchange)
        {
            EventFound+=found;
            _exchange = exchange;
            this.Start();
        }
        public void Start()
        {
            if (_thrFinderThread == null || !_thrFinderThread.IsAlive) { _thrFinderThread = new Thread(Execute) { Name = this.ToString() }; _thrFinderThread.Start(); }
        }

        public void Stop()
        {
            if ( _thrFinderThread!=null && _thrFinderThread.IsAlive)_thrFinderThread.Abort();
        }
        private static void Execute()
        {
            uint[] pid={34710};

            try 
            {
                while (true)
                {
                    while (_lastTime + TimeSpan.FromMilliseconds(5000) > DateTime.Now) Thread.Sleep(1000);
                    if (_exchange.FindConnected(pid) > 0) break;
                    Thread.Sleep(5000);
                }
                // Recording this time makes the next Start wait at least 5 s before it polls
                // again.
                _lastTime = DateTime.Now; 
                EventFound(null,null);
            }
            catch (ThreadAbortException) { }
        }
    }
}
