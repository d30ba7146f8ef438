/*
 * Checks that OC_Version orders by the number in each part rather than by text, and that LX_Laser
 * gates features and commands on the firmware version it reads with SYST:INF:FVER?.
 * FakeComm.Values maps each query to the reply it returns. FakeComm.Sent is checked to show that a
 * refused command was never sent.
 */
using System;
using ConnectionLibrary;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class VersionTests
    {
        [Theory]
        [InlineData("2.0.13", "2.0.4", 1)]      // numeric, not text, order
        [InlineData("V2.0.1", "1.9.99", 1)]
        [InlineData("1.0.12", "1.0.13", -1)]
        [InlineData("0.0.3", "0.0.3", 0)]
        [InlineData("1.2", "1.2.5", -1)]        // a missing part ranks below a present one
        public void VersionsOrderByNumber(string a, string b, int sign)
        {
            var va = new OC_Version(a);
            var vb = new OC_Version(b);
            // Only the sign of CompareTo matters, so it is normalised first, and the >= and <
            // operators must agree with that sign. For "2.0.13" against "2.0.4" the third parts
            // compare as 13 > 4, while text order would put "2.0.13" first because '1' < '4'.
            Assert.Equal(sign, Math.Sign(va.CompareTo(vb)));
            Assert.Equal(sign >= 0, va >= vb);
            Assert.Equal(sign < 0, va < vb);
        }

        // Features follow the firmware version the laser reports; the app's names are the same gates.
        [Theory]
        [InlineData("2.0.10", Feature.SpecialDigitalPhotodiodeCalMode, true)]
        [InlineData("2.0.11", Feature.LaserDiodePowerStatus, true)]
        [InlineData("2.0.0", Feature.OBIS_Plus, true)]
        [InlineData("2.0.8", Feature.AnalogModulation_FactoryCal, true)]
        [InlineData("0.9", Feature.AutoPowCalPD, false)]
        public void LaserImplementsFeaturesByFirmware(string firmware, Feature feature, bool expected)
        {
            var comm = new FakeComm();
            comm.Values["SYST:INF:FVER?"] = firmware;
            var laser = new LX_Laser(comm);

            // Implements answers from the version string the fake returns for the firmware query,
            // so each row controls the result through its firmware alone.
            Assert.Equal(expected, laser.Implements(feature));
            // The throw is checked only for features the firmware lacks. ThrowsAny also accepts
            // any type derived from RenvoLix.
            if (!expected)
                Assert.ThrowsAny<RenvoLix>(() => laser.ThrowIfNotImplemented(feature));
        }

        [Fact]
        public void NewerFirmwareRefusesRemovedCommands()
        {
            var comm = new FakeComm();
            comm.Values["SYST:INF:FVER?"] = "2.0.4";
            comm.Values["CAL:AMOD:CWD?"] = "17";
            var laser = new LX_Laser(comm);
            // On 2.0.4 firmware, reading this property must throw even though the fake has a reply
            // ready for its query.
            Assert.ThrowsAny<RenvoLix>(() => laser.AnalogModulationCwdDAC);
            // The refusal has to happen before anything is sent, so the query must not appear in
            // Sent.
            Assert.DoesNotContain("CAL:AMOD:CWD?", comm.Sent);
        }
    }
}
