/*
 * Runs DeviceType.UnitTest, which writes devicemembers.log into the current directory. The test
 * then checks that the log lists each device type with its class and describes the Wavelength
 * member with its command template and attributes.
 */
using System.IO;
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class DeviceTypeTests
    {
        [Fact]
        public void UnitTestListsEveryDeviceTypeWithItsMembers()
        {
            var cwd = Directory.GetCurrentDirectory();
            // The working directory is switched to the library's folder for the run and restored
            // in finally, so other tests keep their own.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(Device).Assembly.Location));
            try
            {
                DeviceType.UnitTest();
                var log = File.ReadAllText("devicemembers.log");
                // The log is deleted right after it is read, so the next run starts without it.
                File.Delete("devicemembers.log");

                foreach (var type in new[] { "LX LX_Laser", "LS LS_Laser", "SR SR_Laser", "MINI Mini_Controller", "MULTI Multi_Controller", "MASTER Master_Controller" })
                    Assert.Contains("/////// " + type + " : ", log);
                Assert.Contains("    Wavelength    Scpi=\"SYST{0}:INF:WAV?\"", log);
                Assert.Contains("        Wavelength: System.String, NanoMeters, CAL, CACHED", log);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}
