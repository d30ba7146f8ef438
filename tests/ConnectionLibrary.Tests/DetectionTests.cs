/*
 * Checks how the library turns a probed port into a device object. A generic Device over a
 * FakeComm asks for its type and is promoted to the matching class or to null. A head on a
 * controller port keeps its unit index and its controller, and an opened controller reports its
 * heads through the detector's DeviceConnected event. Further cases check that a head reset
 * resumes the other heads' polling when the port-bitmask query times out, that a serial port that
 * fails to open is not counted open, and that each screened port's outcome is recorded in
 * ExclusionList while its open count is given back.
 */
using System;
using System.Linq;
using System.Threading;
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class DetectionTests
    {
        [Theory]
        [InlineData("DDL", "LX_Laser")]
        [InlineData("OPSL", "LS_Laser")]
        [InlineData("STINGRAY", "SR_Laser")]
        [InlineData("MINI", "Mini_Controller")]
        [InlineData("MULTI", "Multi_Controller")]
        [InlineData("MASTER", "Master_Controller")]
        [InlineData("BERG", null)]
        public void DeviceOfEachTypeBecomesItsClass(string type, string expectedClass)
        {
            // Only the type query is given a value; any other query the promotion sends gets
            // ERR-100 from the fake.
            var comm = new FakeComm();
            comm.Values["SYST:INF:TYP?"] = type;

            // The FakeDetector acts as the device's owner. BERG has no class, so null is expected
            // and the communicator check is skipped.
            var dev = new Device(comm).GetSpecficDeviceObject(new FakeDetector());

            Assert.Equal(expectedClass, dev == null ? null : dev.GetType().Name);
            // The promoted object must carry the very communicator the generic probe used.
            if (dev != null) Assert.Same(comm, dev.Communications);
        }

        [Theory]
        [InlineData("DDL", "LX_Laser")]
        [InlineData("SR", null)]
        public void HeadOnAControllerPortBecomesItsClass(string type, string expectedClass)
        {
            var comm = new FakeComm();
            // The port number goes into the SYST suffix, so unit 4 is asked SYST4:INF:TYP?. SR has
            // no head class under a controller and yields null.
            comm.Values["SYST4:INF:TYP?"] = type;
            var controller = new Multi_Controller(comm, new FakeDetector());

            // The `as` cast also turns any non-head result into null, so the null row covers both
            // outcomes.
            var head = new Device(comm, 4).GetSpecficDeviceObject(controller) as OBIS_Laser;

            Assert.Equal(expectedClass, head == null ? null : head.GetType().Name);
            if (head != null)
            {
                Assert.Equal(4, head.UnitIndex);
                Assert.Same(controller, head.Controller);
            }
        }

        [Fact]
        public void ControllerOpensItsHeadsOnItsOwnPort()
        {
            // The refresh interval is a static shared by all devices. It is shortened so the
            // controller's polling opens heads quickly, and it is restored in finally even if Open
            // throws.
            int interval = Device.DefaultRefreshInterval;
            Device.DefaultRefreshInterval = 20;
            var comm = new FakeComm();
            comm.Values["SYST:INF:ENUM?"] = "7";          // ports 1, 2 and 3
            comm.Values["SYST1:INF:TYP?"] = "DDL";
            comm.Values["SYST2:INF:TYP?"] = "SR";         // not a head a controller can hold
            comm.Values["SYST3:INF:TYP?"] = "LS";
            var detector = new FakeDetector();
            var controller = new Multi_Controller(comm, detector);
            try
            {
                controller.Open();
                // Heads connect asynchronously from the controller's polling. The loop waits up to
                // 250 × 20 ms = 5 s for two of them, then leaves the assertions to report what
                // arrived.
                for (int i = 0; i < 250 && detector.Connected.Count < 2; ++i) Thread.Sleep(20);
            }
            finally
            {
                Device.DefaultRefreshInterval = interval;
            }
            // Heads are sorted by unit, so the expected order does not depend on connection order.
            // They are closed before the controller so the shared port's open count can fall to
            // zero.
            var heads = detector.Connected.Cast<OBIS_Laser>().OrderBy(h => h.UnitIndex).ToList();
            foreach (var head in heads) head.Close();
            controller.Close();

            Assert.Equal(new[] { "LX_Laser:1", "LS_Laser:3" }, heads.Select(h => h.GetType().Name + ":" + h.UnitSuffix));
            Assert.All(heads, h => Assert.Same(comm, h.Communications));
            Assert.Equal(0, comm.Opens);                  // every open of the shared port was given back
        }

        [Fact]
        public void HeadResetResumesTheOtherHeadsWhenTheBitmaskQueryFails()
        {
            var comm = new FakeComm().Reply("SYST:INF:ENUM?");          // no reply: a timeout
            var controller = new Multi_Controller(comm, new FakeDetector());
            // The controller's head table is private, so reflection fills it with heads on units 1
            // and 2 without running detection.
            var heads = (System.Collections.Generic.Dictionary<int, OBIS_Laser>)typeof(Controller)
                .GetField("ConnectedDevicesByUnit", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(controller);
            heads[1] = new LX_Laser(comm, 1, controller);
            heads[2] = new LX_Laser(comm, 2, controller);
            // Only head 2 gets a polling thread, so the test can see whether resetting head 1
            // leaves it suspended.
            var other = FakeComm.Polling(heads[2]);

            // The bitmask query gets an empty scripted reply, so the reset throws the fake's
            // TimeoutException. Head 2's polling must still be running afterwards.
            Assert.Throws<TimeoutException>(() => controller.SubDeviceBeingReset(heads[1]));
            Assert.False(other.Suspended);
        }

        [Fact]
        public void PortThatFailsToOpenIsNotCountedOpen()
        {
            // No such device node exists, so Open fails with IOException. The second attempt must
            // fail the same way instead of being treated as already open.
            var comm = new SerialCommunicator("/dev/ttyNoSuchPort");
            Assert.Throws<System.IO.IOException>(() => comm.Open());
            Assert.False(comm.IsOpen);
            Assert.Throws<System.IO.IOException>(() => comm.Open());   // tried again
        }

        [Fact]
        public void ScreeningOutcomeIsRecordedPerPort()
        {
            var detector = new FakeDetector();
            var comms = new System.Collections.Generic.List<FakeComm>();
            // Ports ending in 0 fail to open; the rest become FakeComms answering DDL. They are
            // collected in order, so comms[0] is ttyFake1 and comms[1] is ttyFake2.
            detector.MakeComm = port => {
                if (port.EndsWith("0")) throw new System.IO.IOException("no such port");
                var c = new FakeComm(port); c.Values["SYST:INF:TYP?"] = "DDL"; comms.Add(c); return c;
            };
            // The exclusion list is process-wide and may already hold entries for a port, so the
            // last matching item is taken.
            Func<string, ExclusionReason> reason = port =>
                ExclusionList.AllItems.Last(i => string.Equals(i.PortName, port, StringComparison.OrdinalIgnoreCase)).Reason;

            // A port that cannot be opened gives no device and is recorded as CannotAccess.
            Assert.Null(detector.OpenNewDevice("/dev/ttyFake0"));
            Assert.Equal(ExclusionReason.CannotAccess, reason("/dev/ttyFake0"));

            // Screen fixes CheckDevice's verdict, so ttyFake1 is rejected before any promotion.
            detector.Screen = ExclusionReason.NotCoherent;
            Assert.Null(detector.OpenNewDevice("/dev/ttyFake1"));
            Assert.Equal(ExclusionReason.NotCoherent, reason("/dev/ttyFake1"));
            Assert.Equal(0, comms[0].Opens);              // a rejected port is closed again

            detector.Screen = ExclusionReason.NotExcluded;
            // An accepted port is promoted to LX_Laser from its DDL type answer.
            var dev = detector.OpenNewDevice("/dev/ttyFake2");
            Assert.IsType<LX_Laser>(dev);
            Assert.Equal(ExclusionReason.NotExcluded, reason("/dev/ttyFake2"));
            Assert.Equal(1, comms[1].Opens);              // the generic probe closed, the laser keeps it open
            dev.Close();
            Assert.Equal(0, comms[1].Opens);
        }
    }
}
