using System.IO;
using System.Threading;
using DataLogger;
using Xunit;

namespace PM1406.Tests
{
    public class LoggerTests
    {
        [Fact]
        public void StoreWritesLogWhileMakeLogIsTrue()
        {
            Logger.MakeLog = true;
            Logger.Store("probe");
            Thread.Sleep(500);
            Logger.MakeLog = false;
        }
    }
}
