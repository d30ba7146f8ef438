/*
 * Checks status decoding and polling behaviour of Device and PollingThread. A FakeComm answers the
 * status and fault words, and the tests compare the live value, the text from Flags.PrimaryStatus
 * and the emission flag. Other tests check that a failed status read keeps the last good value and
 * that a laser's readiness also follows its controller's status. A timing test holds the poller's
 * lock to unregister handlers while the thread waits on it, and a table test checks colours from
 * the two wavelength mappings.
 */
using System.Threading;
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class StatusTests
    {
        // Status and fault words as the device sends them (8 hex digits), decoded the way the
        // device list shows them.
        [Theory]
        [InlineData("00000006", "00000000", "Emitting", true)]
        [InlineData("00000014", "00000000", "CDRH Delay", false)]
        [InlineData("00000104", "00000000", "Warming up", false)]
        [InlineData("00000808", "00000000", "Calibrating", false)]
        [InlineData("00000008", "00000000", "Ready", false)]
        [InlineData("00000040", "00000000", "Laser Msg Pending", false)]
        [InlineData("00000001", "00000004", "Internal (CPU) Temperature out of range", false)]
        [InlineData("00000001", "00040000", "[Unknown Fault Code 00040000]", false)]
        [InlineData("00000000", "40100000", "Controller Checksum", false)]
        public void StatusAndFaultWordsDecode(string status, string faults, string shown, bool emitting)
        {
            // Each query is answered from Values with the word followed by OK.
            var comm = new FakeComm();
            comm.Values["SYST:STAT?"] = status;
            comm.Values["SYST:FAUL?"] = faults;
            var dev = new Device(comm);

            // The live value is the hex text parsed as an unsigned 32-bit number, so "00000104"
            // gives 0x104.
            Assert.Equal(uint.Parse(status, System.Globalization.NumberStyles.HexNumber), dev.SystemStatus_Live_AsUint);
            Assert.Equal(shown, Flags.PrimaryStatus(dev).Status);
            Assert.Equal(emitting, dev.SystemStatus_Emission);
        }

        /// <summary>
        /// Exposes the protected Lock so the test can hold it while the poller runs.
        /// </summary>
        class Poller : PollingThread
        {
            public Poller() : base("test", 200) { }
            public object HandlerLock { get { return Lock; } }
        }

        [Fact]
        public void HandlerUnregisteredWhilePollingWaitsIsNotCalled()
        {
            var poller = new Poller();
            var called = new ManualResetEventSlim();
            bool gone = false, calledAfterwards = false;
            // The handler records whether it ran after unregistration and signals its first run.
            poller.RegisterHandler(() => { calledAfterwards |= gone; called.Set(); });
            poller.Start();
            // Waiting for the first call shows that the poller has entered its cycle.
            Assert.True(called.Wait(5000));
            Thread.Sleep(50);                       // the poller sleeps its 200 ms interval
            lock (poller.HandlerLock)
            {
                Thread.Sleep(300);                  // it wakes, reads the handler and waits here
                poller.UnRegisterHandlers();
                gone = true;
            }
            // Gives the released poller time to finish its cycle before the thread is stopped.
            Thread.Sleep(100);
            poller.Terminate();
            Assert.False(calledAfterwards);
        }

        // Drawing colours: violet, green-yellow, orange and red come out as such.
        [Theory]
        [InlineData(false, 410u, 142, 0, 255)]
        [InlineData(false, 640u, 255, 20, 0)]
        [InlineData(true, 545u, 146, 255, 0)]
        [InlineData(true, 600u, 255, 190, 0)]
        public void WavelengthsGiveTheirColours(bool second, uint nm, int r, int g, int b)
        {
            // The flag picks between the two mappings, and every result must be fully opaque.
            var c = second ? Wavelengths_II.ToColor(nm) : Wavelengths.ToColor(nm);
            Assert.Equal(new[] { 255, r, g, b }, new int[] { c.A, c.R, c.G, c.B });
        }

        [Fact]
        public void ErrorReplyKeepsTheLastGoodStatus()
        {
            // Only the first status query is scripted; later ones get ERR-100 from the fake.
            var comm = new FakeComm().Reply("SYST:STAT?", "00000104", "OK");
            var dev = new Device(comm);
            Assert.Equal(0x104u, dev.SystemStatus_Live_AsUint);
            Assert.Equal(0x104u, dev.SystemStatus_Live_AsUint);   // now ERR-100 twice: ignored
            // The text form also keeps the last good word.
            Assert.Equal("00000104", dev.SystemStatus);
        }

        [Fact]
        public void LaserReadinessFollowsBlockersOnLaserAndController()
        {
            var comm = new FakeComm();
            var controller = new Mini_Controller(comm, new FakeDetector());
            var laser = new LX_Laser(comm, 1, controller);
            // The laser is unit 1 on the shared port, so its status query is SYST1 while the
            // controller's is SYST.
            comm.Values["SYST1:STAT?"] = "00000004";
            comm.Values["SYST:STAT?"] = "08000000";
            // Both live words are read first, so readiness is judged from these values.
            var status = laser.SystemStatus_Live + controller.SystemStatus_Live;
            Assert.True(laser.SystemStatus_LaserReady);
            Assert.True(controller.IsEnumerated);

            comm.Values["SYST:STAT?"] = "0A000000";     // controller key switch open
            // Only the controller's word is read again, yet the laser's readiness and primary
            // status now report the controller's blocker.
            status = controller.SystemStatus_Live;
            Assert.False(laser.SystemStatus_LaserReady);
            Assert.Equal("Key Switch Open", Flags.PrimaryStatus(laser).Status);
        }
    }
}
