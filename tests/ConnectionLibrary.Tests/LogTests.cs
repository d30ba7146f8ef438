/*
 * Checks that switching SaveLogsToDisk on after a device has already logged still writes a single
 * file. The file is named after the last element of the port path and holds both the earlier and
 * the later note.
 */
using System;
using System.IO;
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class LogTests
    {
        [Fact]
        public void SavingLogsSwitchedOnLaterWritesTheLogFile()
        {
            var dir = Path.Combine(Path.GetTempPath(), "connlib-logs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            // AlternateLogPathname sends logs into a unique temp directory. It is reset in finally
            // so that other tests log as before.
            Globals.AlternateLogPathname = dir;
            try
            {
                var dev = new Device(new FakeComm("/dev/ttyUSB5"));
                dev.Log.Note("before");
                dev.SaveLogsToDisk = true;
                dev.Log.Note("after");
                dev.SaveLogsToDisk = false;

                var file = Assert.Single(Directory.GetFiles(dir));
                Assert.StartsWith("ttyUSB5 ", Path.GetFileName(file));
                var text = File.ReadAllText(file);
                Assert.Contains("before", text);
                Assert.Contains("after", text);
            }
            finally
            {
                Globals.AlternateLogPathname = null;
                Directory.Delete(dir, true);
            }
        }
    }
}
