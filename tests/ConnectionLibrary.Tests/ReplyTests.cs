/*
 * Exercises the Device reply handshake over a scripted FakeComm: a query ends in OK, a set gets OK
 * alone, an ERR reply causes one resend, and a reply ending in neither is a handshake error. Other
 * tests cover brace characters in replies versus format placeholders, OK-only and calibration-mode
 * writes, and polling and timeouts restored after failed calibration steps. The last two cover
 * interpolation in a power table loaded from a file and draining the pending-error queue.
 */
using System;
using System.IO;
using System.Linq;
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class ReplyTests
    {
        // Each case: the lines the device sends for the first (and, after ERR, second) attempt.
        [Theory]
        [InlineData("12.5|OK", "", "12.5", 1)]              // a query: value, then OK
        [InlineData("OK", "", "OK", 1)]                     // a set: OK alone
        [InlineData("ERR-100", "3|OK", "3", 2)]             // ERR: the command goes again once
        [InlineData("ERR-100", "ERR-100", "ERR-100", 2)]    // still ERR: returned, not thrown
        [InlineData("ERR900|7|OK", "", "7", 1)]             // ERR900 skipped, the next reply read
        public void ReplyHandshake(string first, string second, string expected, int sends)
        {
            // Each pipe-separated case becomes one scripted reply. The second is queued only for
            // cases that resend, so ERR-100 followed by 3|OK gives "3" after 2 sends.
            var comm = new FakeComm().Reply("SOUR:POW:NOM?", first.Split('|'));
            if (second != "") comm.Reply("SOUR:POW:NOM?", second.Split('|'));
            var dev = new Device(comm);

            // UnitSuffix is empty for a Device without a unit, so the fake receives SOUR:POW:NOM?
            // and its script applies.
            Assert.Equal(expected, dev.SendAndReceive("SOUR{0}:POW:NOM?", dev.UnitSuffix));
            Assert.Equal(sends, comm.Sent.Count);
        }

        [Fact]
        public void ReplyWithoutOkOrErrIsAHandshakeError()
        {
            // The value line is followed by garbage rather than OK or ERR.
            var dev = new Device(new FakeComm().Reply("SYST:STAT?", "00000000", "garbage"));
            Assert.Throws<CoherentHandshakeException>(() => dev.SendAndReceive("SYST{0}:STAT?", dev.UnitSuffix));
        }

        [Fact]
        public void TextWithBracesKeepsItsOwnError()
        {
            // Replies carrying {0}, } and {x} must surface as handshake and command errors, while
            // a format that refers to a missing argument {1} raises the format exception.
            var dev = new Device(new FakeComm().Reply("SYST:STAT?", "{0", "}").Reply("SYST:CDRH ON", "{x}", "OK"));
            Assert.Throws<CoherentFormatException>(() => dev.AsInt("{1}"));
            Assert.Throws<CoherentHandshakeException>(() => dev.SendAndReceive("SYST:STAT?"));
            Assert.Throws<CoherentCommandException>(() => dev.SendAndReceiveOK("SYST:CDRH ON"));
        }

        [Fact]
        public void OkAndCalibrationWritesNeedTheirReplies()
        {
            var comm = new FakeComm();
            // Unit 1 puts SYST1 and SOUR1 into the commands.
            var head = new Device(comm, 1);

            // a set answered by an error throws (outside cal mode: DialogPageDisabledFormTests)
            comm.Reply("SYST1:CDRH ON", "ERR-203").Reply("SYST1:CDRH ON", "ERR-203");
            // ERR-203 is scripted twice because the error retry resends the command. The second
            // ERR makes SendAndReceiveOK throw.
            Assert.ThrowsAny<RenvoLix>(() => head.SendAndReceiveOK("SYST{0}:CDRH {1}", head.UnitSuffix, "ON"));

            // Once the calibration-mode query answers ON, SendAndReceiveCal sends the write and
            // returns the fake's OK for an unscripted set.
            comm.Values["SYST1:CAL:MODE?"] = "ON";
            Assert.True(head.CalibrationMode);
            Assert.Equal("OK", head.SendAndReceiveCal("SOUR{0}:POW:NOM {1}", head.UnitSuffix, "0.1"));
            Assert.Contains("SOUR1:POW:NOM 0.1", comm.Sent);
        }

        [Fact]
        public void SrLaserSendsPolarityAndResumesPollingAfterAFailedCalibration()
        {
            var comm = new FakeComm().Reply("CAL:POW:AUT 0.1");             // no reply: a timeout
            var sr = new SR_Laser(comm);
            // The polling thread lets the test see whether the failed calibration leaves polling
            // suspended.
            var poll = FakeComm.Polling(sr);
            // The two polarity setters send exactly one ON and one OFF command, in that order,
            // with no queries in between.
            sr.ModulationInputInverted_Analog_AsBool = true;
            sr.ModulationInputInverted_Digital_AsBool = false;
            Assert.Equal(new[] { "SOUR:AM:APOL ON", "SOUR:AM:DPOL OFF" }, comm.Sent);

            Assert.Throws<TimeoutException>(() => sr.StartAutomaticPowerCalibration("0.1"));
            Assert.False(poll.Suspended);
        }

        [Fact]
        public void LxCalibrationStepsThatFailRestorePollingAndTimeouts()
        {
            var comm = new FakeComm()
                .Reply("SOUR1:POW:UNC", "0", "garbage")                          // restore: handshake error
                .Reply("CAL1:POW:AUT 0.1");                                      // auto cal: timeout
            comm.Values["SYST1:INF:FVER?"] = "2.0.13";
            // A Mini_Controller on the same FakeComm owns the head.
            var head = new LX_Laser(comm, 1, new Mini_Controller(comm, new FakeDetector()));
            var poll = FakeComm.Polling(head);
            Action[] steps = {
                () => head.CalibrationCommit(),                     // not in calibration mode
                () => head.RestoreFactoryCalibration(),
                () => head.AnalogModulationFieldRecalibration(),    // low index unreadable
                () => head.StartAutomaticPowerCalibration("0.1"),
            };
            // Each step must throw, and polling must be running again after each one.
            foreach (var step in steps)
            {
                Assert.ThrowsAny<Exception>(step);
                Assert.False(poll.Suspended);
            }
            // Three steps switch the timeout off and back on around their work, so equal counts
            // show that each off was paired with an on.
            Assert.Equal(3, comm.Sent.Count(c => c == "SYST:COMM:TIMEO OFF"));
            Assert.Equal(3, comm.Sent.Count(c => c == "SYST:COMM:TIMEO ON"));
        }

        [Fact]
        public void PowerTableFromAFileInterpolatesBetweenRows()
        {
            var table = new PowerCalbrationTable();
            var file = Path.GetTempFileName();
            // The rows are given out of order. With 1 → 3000 and 2 → 5000, a lookup of 1.5
            // interpolates to 4000, and 2.5 above the top row gives 5000.
            File.WriteAllLines(file, new[] { "2 5000 0", "1 3000 0", "0 0 0" });
            try { table.LoadFromFile(file); } finally { File.Delete(file); }
            Assert.Equal(5000, table.LookupDAC(2.5f));
            Assert.Equal(4000, table.LookupDAC(1.5f));
        }

        [Fact]
        public void PendingErrorsAreReadUntilTheQueueIsEmpty()
        {
            var comm = new FakeComm()
                .Reply("SYST:ERR:NEXT?", "-100,\"Unknown command\"", "OK")
                .Reply("SYST:ERR:NEXT?", "-203,\"Command is password protected\"", "OK");
            // Once the two scripted errors are used up, the Values entry answers no-error, which
            // ends the loop. That makes three sends, and the two errors are joined with CRLF.
            comm.Values["SYST:ERR:NEXT?"] = "0,\"No error\"";

            Assert.Equal("-100,\"Unknown command\"\r\n-203,\"Command is password protected\"",
                         new Device(comm).GetAllPendingErrors());
            Assert.Equal(3, comm.Sent.Count);
        }
    }
}
