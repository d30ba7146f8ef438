using System;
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
            var comm = new FakeComm().Reply("SOUR:POW:NOM?", first.Split('|'));
            if (second != "") comm.Reply("SOUR:POW:NOM?", second.Split('|'));
            var dev = new Device(comm);

            Assert.Equal(expected, dev.SendAndReceive("SOUR{0}:POW:NOM?", dev.UnitSuffix));
            Assert.Equal(sends, comm.Sent.Count);
        }

        [Fact]
        public void ReplyWithoutOkOrErrIsAHandshakeError()
        {
            var dev = new Device(new FakeComm().Reply("SYST:STAT?", "00000000", "garbage"));
            Assert.Throws<CoherentHandshakeException>(() => dev.SendAndReceive("SYST{0}:STAT?", dev.UnitSuffix));
        }

        [Fact]
        public void OkAndCalibrationWritesNeedTheirReplies()
        {
            var comm = new FakeComm();
            var head = new Device(comm, 1);

            // a set answered by an error throws (outside cal mode: DialogPageDisabledFormTests)
            comm.Reply("SYST1:CDRH ON", "ERR-203").Reply("SYST1:CDRH ON", "ERR-203");
            Assert.ThrowsAny<RenvoLix>(() => head.SendAndReceiveOK("SYST{0}:CDRH {1}", head.UnitSuffix, "ON"));

            comm.Values["SYST1:CAL:MODE?"] = "ON";
            Assert.True(head.CalibrationMode);
            Assert.Equal("OK", head.SendAndReceiveCal("SOUR{0}:POW:NOM {1}", head.UnitSuffix, "0.1"));
            Assert.Contains("SOUR1:POW:NOM 0.1", comm.Sent);
        }

        [Fact]
        public void PendingErrorsAreReadUntilTheQueueIsEmpty()
        {
            var comm = new FakeComm()
                .Reply("SYST:ERR:NEXT?", "-100,\"Unknown command\"", "OK")
                .Reply("SYST:ERR:NEXT?", "-203,\"Command is password protected\"", "OK");
            comm.Values["SYST:ERR:NEXT?"] = "0,\"No error\"";

            Assert.Equal("-100,\"Unknown command\"\r\n-203,\"Command is password protected\"",
                         new Device(comm).GetAllPendingErrors());
            Assert.Equal(3, comm.Sent.Count);
        }
    }
}
