/*
 * Drives LS-series lasers on top of the OBIS_Laser base, adding a current-protection query and BRF
 * and LBO temperature readings and limits. Queries go through SendAndReceive and writes through
 * SendAndReceiveCal, with {0} in each command filled by UnitSuffix and the scale name sent as
 * well. Each temperature quantity comes as a Get/Set pair taking an explicit scale, an overload
 * pair that uses Temperature.CurrentScale at call time, a string property, and a Temperature
 * property parsed with AsTemperature.
 */
using System;

namespace ConnectionLibrary
{
    /*********************************************************
     * 
     * LS Class
     * 
     * Serves as the base class for all LS-series lasers
     * 
     *********************************************************/
    [DeviceType("LS", SourceFilename = "LS_Laser.cs", IconBasename = "LS_DevType.bmp")]
    public class LS_Laser : OBIS_Laser, IAccessBrfTemperatureAndLimits, IAccessLboTemperatureAndLimits
    {
        /// <summary>
        /// Minimum-version object for the diode power status feature, built from the const string
        /// below; a const is fixed at compile time, so declaring it later in the class does not
        /// leave this built from an unset value.
        /// </summary>
        public static readonly OC_Version DIODE_POWER_STATUS_VERSION = new OC_Version(DIODE_POWER_STATUS_VERSION_STRING);

        public const string DIODE_POWER_STATUS_VERSION_STRING = "0.410";

        //super constructors
        public LS_Laser(Communicator comm) : this(comm, 0, null) { }
        public LS_Laser(Communicator comm, Controller controller) : this(comm, 0, controller) { }
        /// <summary>
        /// Fallback in amps returned by CurrentProtectionLevelMax when the laser answers with an
        /// error or the query throws; it is formatted with double.ToString, so the default 2.0
        /// becomes "2".
        /// </summary>
        public double DEFAULT_MAX_CURRENT_LEVEL = 2.0;
        /// <summary>
        /// The base constructor runs first, then the system type is cached as "LS"; the shorter
        /// constructors chain here with unit index 0 and, for the first, a null controller.
        /// </summary>
        public LS_Laser(Communicator comm, int unitIndex, Controller controller) : base(comm, unitIndex, controller)
        {
            SystemTypeCached = "LS";
        }

        /// <summary>
        /// Only LaserDiodePowerStatus can return true, and only if ImplementedInVersion accepts
        /// version 0.410; every other feature gives false here without asking the base class.
        /// </summary>
        public override bool Implements(Feature feature)
        {
            switch (feature)
            {
                case Feature.LaserDiodePowerStatus:
                    return ImplementedInVersion(DIODE_POWER_STATUS_VERSION);
            }

            return false;
        }

        /// <summary>
        /// The red diode-current threshold is simply the protection level maximum as a number, so
        /// it shares that property's fallback of DEFAULT_MAX_CURRENT_LEVEL.
        /// </summary>
        [NeverThrows]
        [DeviceProperty("Diode Current Threshold Red"
            , PropertyUnits.Amps
            )]
        public override float DiodeCurrentThresholdRed_AsReal
        {
            get
            {
                return CurrentProtectionLevelMax_AsReal;
            }
        }

        [NeverThrows]
        [DeviceProperty("Current Protection Level Max"
            , PropertyUnits.Amps
            , SCPI = "SOUR{0}:CURR:PROT:LEVEL?"
            , Calibration = true
            )]
        public string CurrentProtectionLevelMax
        {
            get
            {
                // A reply starting with "ERR" and any exception (reported through ReportError)
                // both fall through to the default, so this getter returns a value instead of
                // throwing; for example a reply of "ERR-100" yields "2" with the field at its
                // default.
                try
                {
                    string level = SendAndReceive("SOUR{0}:CURR:PROT:LEVEL?", UnitSuffix);

                    if (!level.StartsWith("ERR"))
                        return level;
                }
                catch (Exception ex)
                {
                    ReportError("Ignoring exception fetching Current Protection Level: {0}", ex.Message);
                }

                return DEFAULT_MAX_CURRENT_LEVEL.ToString();
            }
        }

        [NeverThrows]
        [DeviceProperty("Current Protection Level Max"
            , PropertyUnits.Amps
            , Calibration = true
            )]
        public float CurrentProtectionLevelMax_AsReal
        {
            // Converts the string from CurrentProtectionLevelMax, fallback included, to a float
            // with AsRealFromLaser.
            get { return AsRealFromLaser(CurrentProtectionLevelMax); }
        }

        /// <summary>
        /// Fills {0} with UnitSuffix and {1} with the scale enum's name, so the scale is sent as
        /// the last word of the query.
        /// </summary>
        public string GetBRFTemperatureLimitHigh(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:BRF:HIGH? {1}", UnitSuffix, scale.ToString());
        }
        /// <summary>
        /// Writes go through SendAndReceiveCal and put the value before the scale name, the reverse
        /// of the order in which this method takes them.
        /// </summary>
        public string SetBRFTemperatureLimitHigh(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:BRF:HIGH {1} {2}", UnitSuffix, value, scale.ToString());
        }
        /// <summary>
        /// Temperature.CurrentScale is read on each call, so changing it changes the scale of later
        /// reads and writes made through these overloads and the string properties.
        /// </summary>
        public string GetBRFTemperatureLimitHigh()
        {
            return GetBRFTemperatureLimitHigh(Temperature.CurrentScale);
        }
        public string SetBRFTemperatureLimitHigh(string value)
        {
            return SetBRFTemperatureLimitHigh(Temperature.CurrentScale, value);
        }

        /// <summary>
        /// The string form hands the raw reply back and sends the caller's text as given, with no
        /// parsing or range check.
        /// </summary>
        [DeviceMinMaxActual("BRF Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Max
            , SCPI = "SOUR{0}:TEMP:PROT:BRF:HIGH? {1}"
            , Reserved = true)]
        public string BRFTemperatureLimitHigh
        {
            get { return GetBRFTemperatureLimitHigh(); }
            set { SetBRFTemperatureLimitHigh(value); }
        }

        /// <summary>
        /// Reads in the current scale and parses with AsTemperature; writes send the Temperature in
        /// its own ThisScale, so its number needs no conversion before sending.
        /// </summary>
        [DeviceMinMaxActual("BRF Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Max
            , Reserved = true)]
        public Temperature BRFTemperatureLimitHigh_AsTemp
        {
            get { return AsTemperature(GetBRFTemperatureLimitHigh()); }
            set { SetBRFTemperatureLimitHigh(value.ThisScale, value.Value.ToString()); }
        }
        public string GetBRFTemperatureLimitLow(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:BRF:LOW? {1}", UnitSuffix, scale.ToString());
        }
        public string SetBRFTemperatureLimitLow(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:BRF:LOW {1} {2}", UnitSuffix, value, scale.ToString());
        }
        public string GetBRFTemperatureLimitLow()
        {
            return GetBRFTemperatureLimitLow(Temperature.CurrentScale);
        }
        public string SetBRFTemperatureLimitLow(string value)
        {
            return SetBRFTemperatureLimitLow(Temperature.CurrentScale, value);
        }

        /// <summary>
        /// Unlike the high limit, the low BRF limit is also marked Calibration in its attributes.
        /// </summary>
        [DeviceMinMaxActual("BRF Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Min
            , SCPI = "SOUR{0}:TEMP:PROT:BRF:LOW? {1}"
            , Reserved = true
            , Calibration = true)]
        public string BRFTemperatureLimitLow
        {
            get { return GetBRFTemperatureLimitLow(); }
            set { SetBRFTemperatureLimitLow(value); }
        }

        [DeviceMinMaxActual("BRF Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Min
            , Reserved = true
            , Calibration = true)]
        public Temperature BRFTemperatureLimitLow_AsTemp
        {
            get { return AsTemperature(GetBRFTemperatureLimitLow()); }
            set { SetBRFTemperatureLimitLow(value.ThisScale, value.Value.ToString()); }
        }
        public string GetBRFTemperature(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:BRF? {1}", UnitSuffix, scale.ToString());
        }
        public string SetBRFTemperature(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:BRF {1} {2}", UnitSuffix, value, scale.ToString());
        }
        public string GetBRFTemperature()
        {
            return GetBRFTemperature(Temperature.CurrentScale);
        }
        public string SetBRFTemperature(string value)
        {
            return SetBRFTemperature(Temperature.CurrentScale, value);
        }

        [DeviceMinMaxActual("BRF Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Actual
            , Reserved = true)]
        public string BRFTemperature
        {
            get { return GetBRFTemperature(); }
            set { SetBRFTemperature(value); }
        }

        /// <summary>
        /// For the actual BRF reading the SCPI text sits on the Temperature property rather than on
        /// the string one.
        /// </summary>
        [DeviceMinMaxActual("BRF Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Actual
            , SCPI = "SOUR{0}:TEMP:BRF? {1}"
            , Reserved = true)]
        public Temperature BRFTemperature_AsTemp
        {
            get { return AsTemperature(GetBRFTemperature()); }
            set { SetBRFTemperature(value.ThisScale, value.Value.ToString()); }
        }

        /// <summary>
        /// The LBO methods mirror the BRF ones with LBO in each command; both LBO limit pairs and
        /// their properties are marked Calibration.
        /// </summary>
        public string GetLBOTemperatureLimitHigh(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:LBO:HIGH? {1}", UnitSuffix, scale.ToString());
        }
        public string SetLBOTemperatureLimitHigh(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:LBO:HIGH {1} {2}", UnitSuffix, value, scale.ToString());
        }
        public string GetLBOTemperatureLimitHigh()
        {
            return GetLBOTemperatureLimitHigh(Temperature.CurrentScale);
        }
        public string SetLBOTemperatureLimitHigh(string value)
        {
            return SetLBOTemperatureLimitHigh(Temperature.CurrentScale, value);
        }
        [DeviceMinMaxActual("LBO Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Max
            , SCPI = "SOUR{0}:TEMP:PROT:LBO:HIGH? {1}"
            , Calibration = true
            , Reserved = true)]
        public string LBOTemperatureLimitHigh
        {
            get { return GetLBOTemperatureLimitHigh(); }
            set { SetLBOTemperatureLimitHigh(value); }
        }
        [DeviceMinMaxActual("LBO Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Max
            , Calibration = true
            , Reserved = true)]
        public Temperature LBOTemperatureLimitHigh_AsTemp
        {
            get { return AsTemperature(GetLBOTemperatureLimitHigh()); }
            set { SetLBOTemperatureLimitHigh(value.ThisScale, value.Value.ToString()); }
        }
        public string GetLBOTemperatureLimitLow(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:LBO:LOW? {1}", UnitSuffix, scale.ToString());
        }
        public string SetLBOTemperatureLimitLow(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:LBO:LOW {1} {2}", UnitSuffix, value, scale.ToString());
        }
        public string GetLBOTemperatureLimitLow()
        {
            return GetLBOTemperatureLimitLow(Temperature.CurrentScale);
        }
        public string SetLBOTemperatureLimitLow(string value)
        {
            return SetLBOTemperatureLimitLow(Temperature.CurrentScale, value);
        }
        [DeviceMinMaxActual("LBO Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Min
            , SCPI = "SOUR{0}:TEMP:PROT:LBO:LOW? {1}"
            , Calibration = true
            , Reserved = true)]
        public string LBOTemperatureLimitLow
        {
            get { return GetLBOTemperatureLimitLow(); }
            set { SetLBOTemperatureLimitLow(value); }
        }
        [DeviceMinMaxActual("LBO Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Min
            , Calibration = true
            , Reserved = true)]
        public Temperature LBOTemperatureLimitLow_AsTemp
        {
            get { return AsTemperature(GetLBOTemperatureLimitLow()); }
            set { SetLBOTemperatureLimitLow(value.ThisScale, value.Value.ToString()); }
        }
        /// <summary>
        /// Actual LBO temperature, read under the same scale rules as the limits; the setter writes
        /// the temperature itself through SendAndReceiveCal rather than a limit.
        /// </summary>
        public string GetLBOTemperature(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:LBO? {1}", UnitSuffix, scale.ToString());
        }
        public string SetLBOTemperature(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:LBO {1} {2}", UnitSuffix, value, scale.ToString());
        }
        public string GetLBOTemperature()
        {
            return GetLBOTemperature(Temperature.CurrentScale);
        }
        public string SetLBOTemperature(string value)
        {
            return SetLBOTemperature(Temperature.CurrentScale, value);
        }
        /// <summary>
        /// Unlike BRF, the LBO actual reading carries its SCPI text on the string property.
        /// </summary>
        [DeviceMinMaxActual("LBO Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Actual
            , SCPI = "SOUR{0}:TEMP:LBO? {1}"
            , Reserved = true)]
        public string LBOTemperature
        {
            get { return GetLBOTemperature(); }
            set { SetLBOTemperature(value); }
        }
        [DeviceMinMaxActual("LBO Temperature"
            , PropertyUnits.Temperature
            , MinMaxActual.Actual
            , Reserved = true)]
        public Temperature LBOTemperature_AsTemp
        {
            // The getter goes through the no-argument GetLBOTemperature and so follows
            // Temperature.CurrentScale, while the setter uses the value's own scale.
            get { return AsTemperature(GetLBOTemperature()); }
            set { SetLBOTemperature(value.ThisScale, value.Value.ToString()); }
        }
    }

}
