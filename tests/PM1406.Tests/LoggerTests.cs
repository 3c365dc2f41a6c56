using System;
using System.IO;
using System.Threading;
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

            // A full log whose next name is taken by a folder can't be moved away: like any other
            // I/O failure this drops the batch, and once the name is free the log rotates.
            var lost = "lost " + Guid.NewGuid();
            var i = 0;
            while (File.Exists(Path.ChangeExtension(log, null) + "_" + i + ".log")) i++;
            var next = Path.ChangeExtension(log, null) + "_" + i + ".log";
            File.WriteAllText(log, new string('x', 1000000));
            Directory.CreateDirectory(next);
            Logger.MakeLog = true;
            try
            {
                Logger.Store(lost);
                Thread.Sleep(2000);
                Assert.Equal(1000000, new FileInfo(log).Length);
                Directory.Delete(next);
                Logger.Store(on);
                Make.WaitFor(() => Read(log).Contains(on), 10);
                Assert.DoesNotContain(lost, Read(log));
                Assert.Equal(1000000, new FileInfo(next).Length);
            }
            finally
            {
                Logger.MakeLog = false;
                if (Directory.Exists(next)) Directory.Delete(next);
                File.Delete(next);
            }
        }
    }
}
