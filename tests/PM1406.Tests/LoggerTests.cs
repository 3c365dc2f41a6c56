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
            // Shared, so the logger can still open the file while the test reads it.
            try { using (var reader = new StreamReader(new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))) return reader.ReadToEnd(); }
            catch (IOException) { return ""; }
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
