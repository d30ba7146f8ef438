/*
 * Holds copy-ready patterns for device properties. Each pattern is a raw string property that
 * formats the unit into a SCPI query or setting, plus typed wrappers that convert through AsBool,
 * AsInt or the real-number helpers. The helpers here return fixed values or their own input, so
 * these properties show only the shape of the call chain: a typed wrapper calls the string
 * property, which calls the send helper.
 */
using System;
using System.Collections.Generic;

namespace ConnectionLibrary
{
    class MethodTemplates
    {
        /// <summary>
        /// Substituted for {0} in each command. It is never assigned here, so it keeps its default
        /// of 0.
        /// </summary>
        int UnitSuffix;

        // STUB'd
        string SendAndReceive(string cmd, int unit)
        {
            return "";
        }

        // STUB'd
        string SendAndReceiveOK(string cmd, int unit, object value)
        {
            return "";
        }

        // STUB'd
        string SendAndReceiveCal(string cmd, int unit, object value)
        {
            return "";
        }

        // STUB'd
        string UnQuote(string s)
        {
            return s;
        }

        // STUB'd
        bool AsBool(string s)
        {
            return false;
        }

        // STUB'd
        string AsOnOff(bool b)
        {
            return "";
        }

        // STUB'd
        int AsInt(string s)
        {
            return 0;
        }

        // STUB'd
        float AsRealFromUser(string s)
        {
            return 0;
        }

        // STUB'd
        float AsRealFromLaser(string s)
        {
            return 0;
        }

        // STUB'd
        string AsRealToLaser(float value)
        {
            return "";
        }

        #region Device Property Template List

        #region [DeviceProperty("...", PropertyUnits.Date, Calibration = true)]

        [DeviceProperty("Calibration Date", PropertyUnits.Date, Calibration = true)]
        public string CalibrationDate
        { 
            get
            {
                // The reply passes through UnQuote, and the setter wraps the value in double
                // quotes, so the date travels as quoted text.
                return UnQuote(SendAndReceive("SYST{0}:INF:CDATE?", UnitSuffix));
            }
            set
            {
                // Goes through SendAndReceiveCal, the route these templates use for calibration
                // properties, rather than SendAndReceiveOK.
                SendAndReceiveCal("SYST{0}:INF:CDATE \"{1}\"", UnitSuffix, value);
            }
        }

        #endregion

        #region [DeviceProperty("...", PropertyUnits.Boolean)]

        [DeviceProperty("Boolean Property Enabled", PropertyUnits.Boolean)]
        public string BooleanPropertyEnabled
        {
            get
            {
                return SendAndReceive("SYST{0}:CDRH?", UnitSuffix);
            }
            set
            {
                SendAndReceiveOK("SYST{0}:CDRH {1}", UnitSuffix, value);
            }
        }

        [DeviceProperty("Boolean Property Enabled", PropertyUnits.Boolean)]
        public bool BooleanPropertyEnabled_AsBool
        {
            get
            {
                // A RenvoLix from conversion reads as false.
                try { return AsBool(BooleanPropertyEnabled); }
                catch (RenvoLix) { return false; }
            }
            set
            {
                BooleanPropertyEnabled = AsOnOff(value);
            }
        }

        #endregion

        #region [DeviceProperty("...", PropertyUnits.NanoMeters, Calibration = true)]

        [DeviceProperty("Wavelength", PropertyUnits.NanoMeters, Calibration = true, Cached = true)]
        public string Wavelength
        {
            get
            {
                return SendAndReceive("SYST{0}:INF:WAV?", UnitSuffix);
            }
            set
            {
                SendAndReceiveCal("SYST{0}:INF:WAV {1}", UnitSuffix, value);
            }
        }

        [DeviceProperty("Wavelength", PropertyUnits.NanoMeters, Calibration = true)]
        public int Wavelength_AsInt
        {
            get
            {
                // A RenvoLix from conversion reads as 0.
                try { return AsInt(Wavelength); }
                catch (RenvoLix) { return 0; }
            }
            set
            {
                // Sends the integer as decimal text through the calibration setter above.
                Wavelength = value.ToString();
            }
        }

        #endregion

        #region [DeviceProperty("...", PropertyUnits.Watts)]

        [DeviceProperty("Power Level", PropertyUnits.Watts)]
        public string PowerLevel
        {
            get
            {
                return SendAndReceive("SOUR{0}:POW:LEV:IMM:AMPL?", UnitSuffix);
            }
            set
            {
                SendAndReceiveOK("SOUR{0}:POW:LEV:IMM:AMPL {1}", UnitSuffix, value);
            }
        }

        [DeviceProperty("Power Level", PropertyUnits.Watts)]
        public float PowerLevel_AsReal
        {
            get
            {
                // Watts as a float: converted from the laser's text by AsRealFromLaser and back by
                // AsRealToLaser.
                return AsRealFromLaser(this.PowerLevel);
            }
            set
            {
                this.PowerLevel = AsRealToLaser(value);
            }
        }

        public float PowerLevel_AsReal_mW
        {
            get
            {
                // Scales watts by 1000: 0.25 W reads as 250, and writing 250 stores 0.25 W.
                return PowerLevel_AsReal * 1000;
            }
            set
            {
                PowerLevel_AsReal = value / 1000;
            }
        }

        public string PowerLevel_mW
        {
            get
            {
                // Invariant culture keeps a point as the decimal separator whatever the locale, as
                // in "250.5".
                return PowerLevel_AsReal_mW.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
            set
            {
                // User text is parsed by AsRealFromUser, then passes down the mW, W and string
                // layers to the command.
                PowerLevel_AsReal_mW = AsRealFromUser(value);
            }
        }

        #endregion

        #endregion
    }
}
