using System;
using System.IO;
using DataLogger;
using Xunit;

namespace PM1406.Tests
{
    public class LoggerTests
    {
        private static string Read(string path)
        {
            try { return File.ReadAllText(path); } catch (IOException) { return ""; }
        }

        [Fact]
        public void StoreWritesTheLogBesideTheAssemblyOnlyWhileMakeLogIsTrue()
        {
            var log = Path.Combine(Path.GetDirectoryName(typeof(Logger).Assembly.Location), "DeviceLibrary.log");
            var off = "off " + Guid.NewGuid();
            var on = "on " + Guid.NewGuid();
            Logger.MakeLog = false;
            Logger.Store(off);
            Logger.MakeLog = true;
            try
            {
                Logger.Store(on);
                Make.WaitFor(() => Read(log).Contains(on), 10);
            }
            finally
            {
                Logger.MakeLog = false;
            }
            Assert.DoesNotContain(off, Read(log));
        }
    }
}
