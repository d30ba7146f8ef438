/*
 * Runs the library's scan end to end through DeviceList against an external device process on a
 * pseudo-terminal, which stubs/standin.sh starts in a given role and Dispose stops. Devices arrive
 * asynchronously through DeviceConnected into a locked list, which WaitFor polls for up to 15
 * seconds. The tests cover finding an SR laser, a controller with its head, and a foreign identity
 * that is excluded. Others cover a set-then-query round trip, removal when the port disappears,
 * and user and temporary exclusions.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    /// <summary>
    /// Detection and commands through the library as the app joins it (DeviceList), against the
    /// device stand-in started by stubs/standin.sh on /dev/ttyUSB9. The test host needs
    /// LD_PRELOAD=&lt;repo&gt;/stubs/ptyshim.so (see README). Runs alone: the scan and the
    /// exclusion list are process-wide.
    /// </summary>
    [CollectionDefinition("StandIn", DisableParallelization = true)]
    public class StandInCollection { }

    [Collection("StandIn")]
    public class StandInTests : IDisposable
    {
        const string Port = "/dev/ttyUSB9";
        /// <summary>
        /// Resolved once per process by walking up from the test binary's folder.
        /// </summary>
        static readonly string Script = FindScript();
        readonly DeviceList Devices = new DeviceList();
        /// <summary>
        /// Filled from DeviceConnected on a library thread, so every access locks it.
        /// </summary>
        readonly List<Device> Connected = new List<Device>();

        public StandInTests()
        {
            Devices.DeviceConnected += dev => { lock (Connected) Connected.Add(dev); };
        }

        /// <summary>
        /// Hardware signaling is global, so it is switched off for the next test. The list is
        /// closed before the device process is stopped.
        /// </summary>
        public void Dispose()
        {
            Globals.EnableRS232HardwareSignaling = false;
            Devices.Close();
            StandIn("stop");
        }

        [Fact]
        public void ScanFindsSrLaser()
        {
            Globals.EnableRS232HardwareSignaling = true;   // CTS/DSR must follow RTS/DTR (the shim loops them)
            Assert.Equal(Port, Scan<SR_Laser>("sr").PortName);
        }

        [Fact]
        public void ScanFindsMiniControllerAndItsLxHead()
        {
            Scan<Mini_Controller>("mini");
            LX_Laser head = WaitFor<LX_Laser>();   // connected later by the controller's polling
            // The controller's head is unit 1 and shares the controller's port name.
            Assert.Equal(1, head.UnitIndex);
            Assert.Equal(Port, head.PortName);
        }

        [Fact]
        public void ScanExcludesForeignIdentityAsNotCoherent()
        {
            StandIn("start", "foreign");
            // With a foreign identity nothing connects, and the port is recorded with the
            // NotCoherent reason.
            Devices.ScanForDevices();
            Assert.Empty(Connected);
            Assert.Contains(ExclusionList.AllItems, item => item.PortName == Port && item.Reason == ExclusionReason.NotCoherent);
        }

        [Fact]
        public void SetThenQueryThroughDevice()
        {
            LX_Laser lx = Scan<LX_Laser>("lx");
            lx.PowerLevel_AsReal_mW = 50f;
            // The set goes to the device process, and the value read back is compared to 3 decimal
            // places.
            Assert.Equal(50f, lx.PowerLevel_AsReal_mW, 3);
            lx.LaserEnabled_AsBool = true;
            // Enabling the laser must show the emission flag in the live status word.
            Assert.True(lx.SystemStatus_Live_AsUint.FlagsSet(SystemStatusCodes.LaserEmission));
        }

        [Fact]
        public void DeviceWhosePortIsRemovedLeavesTheList()
        {
            LX_Laser lx = Scan<LX_Laser>("lx");

            // Stopping the process removes the port. The loop gives the list up to 150 × 100 ms =
            // 15 s to drop the laser.
            StandIn("stop");

            for (int i = 0; i < 150 && Devices.Contains(lx); ++i)
                Thread.Sleep(100);
            Assert.False(Devices.Contains(lx));
        }

        [Fact]
        public void UserAndTemporaryExclusionsTakeTheRealPortOut()
        {
            StandIn("start", "foreign");
            try
            {
                // A user exclusion takes effect on Refresh: the port leaves the device port list,
                // and its single entry has the UserExclusion reason.
                ExclusionList.SetUserExcludedPortNames(Port);
                ExclusionList.Refresh();
                Assert.DoesNotContain(Port, ExclusionList.SolrovioRS232DevicePortNames);
                Assert.Equal(ExclusionReason.UserExclusion, ExclusionList.AllItems.Single(i => i.PortName == Port).Reason);

                // Clearing the user list and adding a temporary exclusion changes the reason to
                // Temporary after the next Refresh.
                ExclusionList.SetUserExcludedPortNames("");
                ExclusionList.SetTemporaryExclusion(Port);
                ExclusionList.Refresh();
                Assert.Equal(ExclusionReason.Temporary, ExclusionList.AllItems.Single(i => i.PortName == Port).Reason);
            }
            finally
            {
                // Both kinds of exclusion are cleared and refreshed in finally, so the port
                // returns to the list for later tests, which the final assert checks.
                ExclusionList.SetUserExcludedPortNames("");
                ExclusionList.ClearTemporaryExclusions();
                ExclusionList.Refresh();
            }
            Assert.Contains(Port, ExclusionList.SolrovioRS232DevicePortNames);
        }

        /// <summary>
        /// Starts the device process in the given role, scans once and waits for a device of type
        /// T.
        /// </summary>
        T Scan<T>(string kind) where T : Device
        {
            StandIn("start", kind);
            Devices.ScanForDevices();
            return WaitFor<T>();
        }

        /// <summary>
        /// Returns the first connected device of type T, checking every 100 ms. After 15 s the
        /// assertion fails and lists every exclusion, showing why the port was skipped.
        /// </summary>
        T WaitFor<T>() where T : Device
        {
            var watch = Stopwatch.StartNew();
            for (;;)
            {
                lock (Connected)
                {
                    T dev = Connected.OfType<T>().FirstOrDefault();
                    if (dev != null)
                        return dev;
                }
                Assert.True(watch.ElapsedMilliseconds < 15000, typeof(T).Name + " not connected on " + Port
                    + "; exclusions: " + string.Join(", ", ExclusionList.AllItems.Select(i => i.PortName + "=" + i.Reason)));
                Thread.Sleep(100);
            }
        }

        static void StandIn(params string[] args)
        {
            // Starting needs the pty shim preloaded. When LD_PRELOAD is unset, a placeholder text
            // makes the Contains assertion fail with a readable message.
            if (args[0] == "start")
                Assert.Contains("ptyshim.so", Environment.GetEnvironmentVariable("LD_PRELOAD") ?? "(LD_PRELOAD not set)");
            // The script path is quoted for the shell and the arguments follow it. Stderr is
            // redirected so it can appear in the failure message.
            var info = new ProcessStartInfo("/bin/sh", "\"" + Script + "\" " + string.Join(" ", args))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process p = Process.Start(info))
            {
                // A run that does not exit within 60 s, or that exits nonzero, fails the test with
                // its stderr.
                bool done = p.WaitForExit(60000);
                Assert.True(done && p.ExitCode == 0, "standin.sh " + string.Join(" ", args) + ": " + p.StandardError.ReadToEnd());
            }
        }

        /// <summary>
        /// Falls back to the relative path when no ancestor folder holds stubs/standin.sh.
        /// </summary>
        static string FindScript()
        {
            for (var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); dir != null; dir = dir.Parent)
            {
                string script = Path.Combine(dir.FullName, "stubs", "standin.sh");
                if (File.Exists(script))
                    return script;
            }
            return "stubs/standin.sh";
        }
    }
}
