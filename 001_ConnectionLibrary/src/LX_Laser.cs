/*
 * Drives one laser head over a text command link by formatting command templates with the unit
 * suffix and sending them through the base class's send-and-receive helpers. Queries end in "?"
 * and go through SendAndReceive, while most writes go through SendAndReceiveCal and a few through
 * SendAndReceiveOK. Firmware version decides what may be sent: Implements maps each Feature to a
 * version constant, and accessors guard themselves with ThrowIfNotImplemented or
 * ThrowIfAfterRemovedVersion before any I/O. Long operations such as commit, automatic power
 * calibration, field recalibration and factory restore suspend the polling thread, disable
 * controller timeouts, or both, and undo that in finally blocks. Several of them then poll the
 * status word through WaitCalibrationComplete, which records its elapsed time in
 * CalibrationElapsedMilliseconds.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace ConnectionLibrary
{
    /// <summary>
    /// Device class for the LX head, built on OBIS_Laser. Almost every member is a pair: a string
    /// property that carries the raw device text, and a typed wrapper (_AsInt, _AsReal, _AsBool,
    /// _AsTemp) that converts through AsInt, AsRealFromLaser, AsRealToLaser or AsTemperature. The
    /// wrapper holds no state of its own, so each read or write of a wrapper is one round trip to
    /// the head.
    /// </summary>
    [DeviceType("LX", SourceFilename = "LX_Laser.cs", IconBasename = "LX_DevType.bmp")]
    public class LX_Laser : OBIS_Laser,
                            IAccessInternalTemperatureAndLimits,
                            IAccessDiodeTemperatureAndLimits,
                            IAccessDiodeTemperatureSetPoint,
                            IControlBlankingEnabled,
                            IAnalogModulationFieldCal,
                            ISpecialDigitalPhotodiodeCalMode,
                            IPowerCalibration,
                            ICalibrationCommit,
                            IAccessPowerTable,
                            IAccessAnalogModulationIndicies,
                            IDiodeCurrent
    {
        /// <summary>
        /// These two labels start with "v", unlike the dotted strings below, and no OC_Version
        /// instance is built from them. In the code shown, CAL_CURR_COMMAND_VERSION_STRING appears
        /// only as VersionAdded metadata on the nominal-current properties.
        /// </summary>
        public const string CAL_HWFW_MOD_VERSION_STRING = "v0.181"; // Support for more modulation calibration tweaks
        public const string CAL_CURR_COMMAND_VERSION_STRING = "v0.202"; // Available via serial but importance is uncertain.
        
        /// <summary>
        /// Each dotted string is kept as a const so it can be used as an attribute argument
        /// (VersionAdded, VersionRemoved), which must be a compile-time constant. The same string
        /// is parsed again into an OC_Version further down for the runtime checks.
        /// </summary>
        public const string OldestSupporttedFirmwareVersionString = "1.0";
        public const string OBIS_PLUS_VERSION_STRING = "2.0.0";
        public const string NEW_COMMIT_MODS_VERSION_STRING = "2.0.2";
        public const string MOD_CAL_V3_VERSION_STRING = "2.0.4";  // Support for more modulation calibration tweaks
        public const string RESTORE_FACTORY_CAL_VERSION_STRING = "2.0.8";
        public const string CAL_POW_MOD_COMMAND_VERSION_STRING = "2.0.10";
        public const string DIODE_POWER_STATUS_VERSION_STRING = "2.0.11";
        public const string MOD_CAL_V4_VERSION_STRING = "2.0.13"; // Support for ModCalCorrectedValues

        /// <summary>
        /// Both values are milliseconds. AUTO_CAL_TIMEOUT is passed as the explicit timeout of the
        /// automatic power calibration exchange.
        /// </summary>
        public const int CAL_COMMIT_TIMEOUT = 30000;
        public const int AUTO_CAL_TIMEOUT = 240000;

        /// <summary>
        /// Section identifiers that CalibrationCommit(string) places as the {1} argument of
        /// "CAL{0}:COMMIT {1}". For example, passing CalCommitSection3 sends "CAL{0}:COMMIT 3" with
        /// the unit suffix filled in for {0}.
        /// </summary>
        public const string CalCommitSection0 = "0";
        public const string CalCommitSection1 = "1";
        public const string CalCommitSection2 = "2";
        public const string CalCommitSection3 = "3";
        public const string CalCommitSection4 = "4";
        public const string CalCommitSection5 = "5";
        public const string CalCommitSection6 = "6";

        /// <summary>
        /// Command templates in which {0} is always filled with UnitSuffix. Getters append "?" to
        /// the template, and setters append " {1}" for the new value. For example, the blanking
        /// getter sends "SOUR{0}:AM:BLAN?" and the setter sends "SOUR{0}:AM:BLAN {1}".
        /// </summary>
        private const string ModulationBlankingEnabled_Scpi = "SOUR{0}:AM:BLAN";
        private const string PowerLookUpPhotodiode_Scpi = "CAL{0}:PLUT:PHOT";
        private const string PhotodiodeFeedbackGain_Scpi = "CAL{0}:AMOD:PFG";
        private const string PhotodiodeFeedbackOffset_Scpi = "CAL{0}:AMOD:PFO";
        private const string CurrentFeedbackGainSlow_Scpi = "CAL{0}:AMOD:CFG:SLOW";
        private const string CurrentFeedbackGainFast_Scpi = "CAL{0}:AMOD:CFG:FAST";
        private const string CurrentFeedbackOffsetSlow_Scpi = "CAL{0}:AMOD:CFO:SLOW";
        private const string CurrentFeedbackOffsetFast_Scpi = "CAL{0}:AMOD:CFO:FAST";
        private const string CalAmodCfoDigso_Scpi = "CAL{0}:AMOD:CFO:DIGSO";
        private const string CalAmodCfoMixc_Scpi = "CAL{0}:AMOD:CFO:MIXC";
        private const string CalAmodCfoMixso_Scpi = "CAL{0}:AMOD:CFO:MIXSO";
        private const string CalAmodCfoAnalo_Scpi = "CAL{0}:AMOD:CFO:ANALO";
        private const string CalAmodCfgMixc_Scpi = "CAL{0}:AMOD:CFG:MIXC";
        private const string CalAmodCfgMixc_Corrected_Scpi = "CAL{0}:AMOD:CFG:MIXCC";
        private const string CalAmodCfoDigso_Corrected_Scpi = "CAL{0}:AMOD:CFO:DIGSOC";
        private const string CalAmodCfoMixc_Corrected_Scpi = "CAL{0}:AMOD:CFO:MIXCC";
        private const string CalAmodCfoMixso_Corrected_Scpi = "CAL{0}:AMOD:CFO:MIXSOC";
        private const string CalAmodCfoAnalo_Corrected_Scpi = "CAL{0}:AMOD:CFO:ANALOC";
        private const string CalAmodBlankingLevel_Scpi = "CAL{0}:AMOD:BLEV";
        private const string CalPowerMonitor_Scpi = "CAL{0}:POW:MON";
        private const string CalAmodPowPfoDAC_Scpi = "CAL{0}:POW:PFO";
        /// <summary>
        /// These are public, unlike the templates above, because attributes on this class refer to
        /// them and other code can refer to them too.
        /// </summary>
        public const string SpecialDigitalPhotodiodeCalMode_Scpi = "CAL{0}:POW:MOD";
        public const string AnalogModulationFieldRecalibration_SCPI = "SOUR{0}:POW:CAL";
        /// <summary>
        /// Both values are in seconds and feed EstimatedFieldCalTime, which charges a fixed startup
        /// cost plus a cost per low modulation index. With an index of 5 the estimate is 20 + 28 ×
        /// 5 = 160 s.
        /// </summary>
        public const int FIELD_CAL_TIME_STARTUP = 20;
        public const int FIELD_CAL_TIME_PER_ENTRY = 28;

        /// <summary>
        /// Unlike the templates above, FieldRecalHours_SCPI already ends in "?" and is sent as
        /// written, with only {0} filled.
        /// </summary>
        public const string RestoreFactoryCalibration_SCPI = "SOUR{0}:POW:UNC";
        public const string FieldRecalHours_SCPI = "SYST{0}:INF:FCH?";

        /// <summary>
        /// Runtime forms of the version strings above. Implements passes them to
        /// ImplementedInVersion, and the accessors pass them to ThrowIfAfterRemovedVersion. Static
        /// readonly fields are initialized in textual order before the static constructor body
        /// runs, so they are ready before any instance exists.
        /// </summary>
        public static readonly OC_Version OldestSupporttedFirmwareVersion = new OC_Version(OldestSupporttedFirmwareVersionString);
        public static readonly OC_Version OBIS_PLUS_VERSION = new OC_Version(OBIS_PLUS_VERSION_STRING);
        public static readonly OC_Version NEW_COMMIT_MODS_VERSION = new OC_Version(NEW_COMMIT_MODS_VERSION_STRING);
        public static readonly OC_Version MOD_CAL_V3_VERSION = new OC_Version(MOD_CAL_V3_VERSION_STRING);
        public static readonly OC_Version RESTORE_FACTORY_CAL_VERSION = new OC_Version(RESTORE_FACTORY_CAL_VERSION_STRING);
        public static readonly OC_Version CAL_POW_MOD_COMMAND_VERSION = new OC_Version(CAL_POW_MOD_COMMAND_VERSION_STRING);
        public static readonly OC_Version DIODE_POWER_STATUS_VERSION = new OC_Version(DIODE_POWER_STATUS_VERSION_STRING);
        public static readonly OC_Version MOD_CAL_V4_VERSION = new OC_Version(MOD_CAL_V4_VERSION_STRING);

        /// <summary>
        /// One list shared by every LX_Laser instance. The static constructor fills it once, and
        /// OperatingModesSupported hands out this same object, so a change made through any
        /// instance shows on all of them.
        /// </summary>
        static List<OperatingModeTuple> SupportedOperatingModesV3 = new List<OperatingModeTuple>();

        // Stored command time after completion of the commit
        public long CalibrationElapsedMilliseconds = 0;

        /// <summary>
        /// Null means the noise value has not been read yet. SystemNoise fills it on first use, and
        /// SystemNoiseLive overwrites it on every call.
        /// </summary>
        protected string SystemNoiseCached = null;

        /// <summary>
        /// Fixed photodiode ADC targets for the automatic power calibration. These return constants
        /// and touch no hardware, which is why they carry NeverThrows.
        /// </summary>
        [NeverThrows]
        public int AutoPowerCalPhotodiodeCurrentAdcHot {  get { return 29000; } }
        [NeverThrows]
        public int AutoPowerCalPhotodiodeCurrentAdcWarm { get { return 28500; } }
        [NeverThrows]
        public int AutoPowerCalPhotodiodeCurrentAdcCold { get { return 26000; } }

        /// <summary>
        /// Both short constructors chain to the three-argument form with unit index 0. This one
        /// also passes a null controller.
        /// </summary>
        public LX_Laser(Communicator comm)
            : this(comm, 0, null)
        {
        }

        public LX_Laser(Communicator comm, Controller controller)
            : this(comm, 0, controller)
        {
        }
        /// <summary>
        /// Fallback value in amps that DiodeCurrentNominalMaximum returns, as text, when the
        /// CAL:CURR? query throws. It is a public instance field, so changing it affects only this
        /// instance's fallback.
        /// </summary>
        public double DEFAULT_MAX_CURRENT_LEVEL = 0.1;

        /// <summary>
        /// The base constructor runs first. SystemTypeCached is then set to "LX" for this class.
        /// </summary>
        public LX_Laser(Communicator comm, int unitIndex, Controller controller)
            : base(comm, unitIndex, controller)
        {
            SystemTypeCached = "LX";
        }

        /// <summary>
        /// Open and Close only forward to the base class. They are the places to add LX-specific
        /// setup or teardown.
        /// </summary>
        public override void Open()
        {
            base.Open();
        }

        public override void Close()
        {
            base.Close();
        }
        /// <summary>
        /// Adds the seven modes in a fixed order, and the list keeps that order. The Digital and
        /// DIGSO entries pass an extra true argument to OperatingModeTupleExt, which the other Ext
        /// entries omit.
        /// </summary>
        static LX_Laser()
        {
            SupportedOperatingModesV3.Add(new OperatingModeTupleInt(OperatingMode.CWP, "CWP", "CW:Power"));
            SupportedOperatingModesV3.Add(new OperatingModeTupleInt(OperatingMode.CWC, "CWC", "CW:Current"));
            SupportedOperatingModesV3.Add(new OperatingModeTupleExt(OperatingMode.Digital, "Digital", "Digital:Current", true));
            SupportedOperatingModesV3.Add(new OperatingModeTupleExt(OperatingMode.DIGSO, "DIGSO", "Digital:Power", true));
            SupportedOperatingModesV3.Add(new OperatingModeTupleExt(OperatingMode.Analog, "Analog", "Analog:Power"));
            SupportedOperatingModesV3.Add(new OperatingModeTupleExt(OperatingMode.MIXSO, "MIXSO", "Mixed:Power"));
            SupportedOperatingModesV3.Add(new OperatingModeTupleExt(OperatingMode.MIXED, "MIXED", "Mixed:Current"));
        }

        /// <summary>
        /// The mode set depends on firmware. Heads that pass the OBIS_Plus version check get the
        /// shared static list; all others get the list held on Laser.
        /// </summary>
        public override List<OperatingModeTuple> OperatingModesSupported
        {
            get
            {
                if (Implements(Feature.OBIS_Plus))
                {
                    return SupportedOperatingModesV3;
                }
                else
                {
                    return Laser.SupportedOperatingModes_OPSLandV1DDL;
                }
            }
        }

        /// <summary>
        /// Power calibration runs in whatever mode Laser.StandardOperatingMode.Current gives. This
        /// class adds no LX-specific choice.
        /// </summary>
        public OperatingMode PowerCalibrationOperatingMode
        {
            get { return Laser.StandardOperatingMode.Current.Mode; }
        }

        /// <summary>
        /// Each supported Feature maps to exactly one version constant and defers to
        /// ImplementedInVersion. CalBlankingLevelAndAssociated and AnalogCalibration_V3 share
        /// MOD_CAL_V3_VERSION, so they always agree. Any Feature not listed returns false, so a
        /// guard built on such a feature refuses on every LX head.
        /// </summary>
        public override bool Implements(Feature feature)
        {
            switch (feature)
            {
                case Feature.OldestSupporttedHwFw:
                    return ImplementedInVersion(OldestSupporttedFirmwareVersion);
                case Feature.LaserDiodePowerStatus:
                    return ImplementedInVersion(DIODE_POWER_STATUS_VERSION);
                case Feature.CalBlankingLevelAndAssociated:
                    return ImplementedInVersion(MOD_CAL_V3_VERSION);
                case Feature.SpecialDigitalPhotodiodeCalMode:
                    return ImplementedInVersion(CAL_POW_MOD_COMMAND_VERSION);
                // 2.0.10 calibration mod scripts, CAL:POW:UNCOMMIT, etc.
                case Feature.RestoreFactoryCalSettings:
                    return ImplementedInVersion(RESTORE_FACTORY_CAL_VERSION);
                // definition of OBIS+ mostly, probably good for getting behavior dependent on APS settings.
                case Feature.OBIS_Plus:
                    return ImplementedInVersion(OBIS_PLUS_VERSION);
                case Feature.NewCommitMods:
                    return ImplementedInVersion(NEW_COMMIT_MODS_VERSION);
                case Feature.AnalogCalibration_V3:
                    return ImplementedInVersion(MOD_CAL_V3_VERSION);
                case Feature.ModCalCorrectedValues:
                    return ImplementedInVersion(MOD_CAL_V4_VERSION);
                default:
                    return false;
            }
        }
        #region ICalibrationCommit Members
        /// <summary>
        /// The parameterless CalibrationCommit passes this value as its section argument. Its text
        /// goes straight into the command after "CAL{0}:COMMIT ".
        /// </summary>
        public string CalCommitSectionAll { get { return ""; } }

        /// <summary>
        /// Delegates to the string overload with CalCommitSectionAll, so the feature check, polling
        /// suspension and completion wait all apply here too.
        /// </summary>
        [DeviceMethod("Calibration Commit", Calibration = true, Slow = true,
                        SCPI = "CAL{0}:COMMIT")]
        public void CalibrationCommit()
        {
            CalibrationCommit(CalCommitSectionAll);
        }

        /// <summary>
        /// After the calibration commit is sent down, special handling required
        /// We are not supposed to talk to the laser and then will timeout all
        /// </summary>
        [DeviceMethod("Calibration Commit", Calibration = true, Slow = true,
                        SCPI = "CAL{0}:COMMIT")]
        public void CalibrationCommit(string section)
        {
            // Firmware older than the oldest supported version gets nothing sent. The method
            // returns quietly rather than throwing.
            if (!Implements(Feature.OldestSupporttedHwFw))
            {
                return;
            }
            // Polling is suspended before controller timeouts are turned off. The finally block
            // undoes them in the opposite order. The cast yields null when the controller does not
            // implement ICommunicationsTimeoutEnable, and every use checks for that.
            SuspendPollingThread("Cal Commit", false);
            ICommunicationsTimeoutEnable cte = Controller as ICommunicationsTimeoutEnable;
            if (cte != null) { cte.CommunicationsTimeoutEnable_AsBool = false; }

            try
            {
                try
                {
                    // A timeout here is expected while the head writes its calibration, so it is
                    // swallowed. Any other exception propagates; the finally below still restores
                    // polling and timeouts.
                    SendAndReceiveCal("CAL{0}:COMMIT {1}", UnitSuffix, section);
                }
                catch (TimeoutException)
                {
                    // Don't worry about the timeout
                }

                // Only firmware with NewCommitMods reports the in-progress bit this method waits on.
                // Older firmware returns as soon as the command is sent. A wait that times out or
                // ends with the calibration fault bit set throws, so callers see the failure.
                if (Implements(Feature.NewCommitMods) && !WaitCalibrationComplete(10))
                {
                    throw new CoherentCommandException("{0}: calibration commit did not complete", PortNameWithUnitSuffix);
                }
            }
            finally
            {
                // Restored in the reverse order they were disabled, on every path out of the
                // method.
                if (cte != null) { cte.CommunicationsTimeoutEnable_AsBool = true; }
                ResumePollingThread("Cal Commit", false);
            }
        }

        /// <summary>
        /// Wait until operating status no longer reports a calibration is in progress
        /// </summary>
        /// <param name="timeout_in_seconds"></param>
        /// <returns></returns>
        public bool WaitCalibrationComplete(int timeout_in_seconds)
        {
            // The budget is twice the requested seconds, in milliseconds. A call with 10 allows 10
            // × 1000 × 2 = 20000 ms. The int product overflows above about 1,073,741 seconds.
            int max_elapsed_in_ms = timeout_in_seconds * 1000 * 2;
            Stopwatch stopwatch = Stopwatch.StartNew();
            do
            {
                // The elapsed time is checked before each sleep. A timed-out wait therefore
                // returns false without touching CalibrationElapsedMilliseconds, which keeps the
                // value from the last successful wait.
                if (stopwatch.ElapsedMilliseconds > max_elapsed_in_ms)
                {
                    return false;
                }
                // Every pass sleeps 500 ms before it reads the live status word, so even a
                // calibration that has already finished costs at least one half-second sleep and
                // one status read. Within a 20000 ms budget that allows roughly 40 reads, fewer if
                // each read takes time.
                System.Threading.Thread.Sleep(500);
                // Bit clear if none in progress, so AND will be false
            } while ((SystemStatus_Live_AsUint & 0x800u) != 0);
            // Reached only once the in-progress bit reads clear. The field is then overwritten
            // with this wait's duration, whichever caller started it: commit, field recalibration
            // or factory restore.
            CalibrationElapsedMilliseconds = stopwatch.ElapsedMilliseconds;
            // Return true if no errors
            return (SystemFaults_AsUint & 0x40000u) == 0;
        }

    
        #endregion
        #region IAccessInternalTemperatureAndLimits Members

        /// <summary>
        /// The query carries the scale name after the command, so the head replies in that scale.
        /// The matching setter writes through SendAndReceiveCal and sends the value first, then the
        /// scale name.
        /// </summary>
        public string GetDiodeTemperatureLimitHigh(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:DIOD:HIGH? {1}", UnitSuffix, scale.ToString());
        }

        public string SetDiodeTemperatureLimitHigh(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:DIOD:HIGH {1} {2}", UnitSuffix, value, scale.ToString());
        }

        /// <summary>
        /// Get Diode Temperature Limit High in the current scale
        /// </summary>
        /// <returns>Temperature Limit in the current scale</returns>
        public string GetDiodeTemperatureLimitHigh()
        {
            return GetDiodeTemperatureLimitHigh(Temperature.CurrentScale);
        }

        /// <summary>
        /// Set Diode Temperature Limit High in the current scale
        /// </summary>
        public string SetDiodeTemperatureLimitHigh(string value)
        {
            return SetDiodeTemperatureLimitHigh(Temperature.CurrentScale, value);
        }

        /// <summary>
        /// Two views of one limit. The string property uses Temperature.CurrentScale for both
        /// reading and writing, while the _AsTemp form below parses the reply through
        /// AsTemperature.
        /// </summary>
        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Max, Advanced = true,
                            SCPI = "SOUR{0}:TEMP:PROT:DIOD:HIGH? {1}")]
        public string DiodeTemperatureLimitHigh
        {
            get { return GetDiodeTemperatureLimitHigh(); }
            set { SetDiodeTemperatureLimitHigh(value); }
        }

        /// <summary>
        /// The setter sends the value in the Temperature's own scale (ThisScale), not the current
        /// display scale. A Celsius value is written as Celsius even when the application shows
        /// Fahrenheit.
        /// </summary>
        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Max, Calibration = true, Advanced = true)]
        public Temperature DiodeTemperatureLimitHigh_AsTemp
        {
            get { return AsTemperature(GetDiodeTemperatureLimitHigh()); }
            set { SetDiodeTemperatureLimitHigh(value.ThisScale, value.Value.ToString()); }
        }

        public string GetDiodeTemperatureLimitLow(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:DIOD:LOW? {1}", UnitSuffix, scale.ToString());
        }

        public string SetDiodeTemperatureLimitLow(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:DIOD:LOW {1} {2}", UnitSuffix, value, scale.ToString());
        }

        /// <summary>
        /// Get Diode Temperature Limit Low in the current scale
        /// </summary>
        /// <returns>Temperature Limit in the current scale</returns>
        public string GetDiodeTemperatureLimitLow()
        {
            return GetDiodeTemperatureLimitLow(Temperature.CurrentScale);
        }

        /// <summary>
        /// Set Diode Temperature Limit Low in the current scale
        /// </summary>
        public string SetDiodeTemperatureLimitLow(string value)
        {
            return SetDiodeTemperatureLimitLow(Temperature.CurrentScale, value);
        }

        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Min,
                            SCPI = "SOUR{0}:TEMP:PROT:DIOD:LOW? {1}", Calibration = true, Advanced = true)]
        public string DiodeTemperatureLimitLow
        {
            get { return GetDiodeTemperatureLimitLow(); }
            set { SetDiodeTemperatureLimitLow(value); }
        }

        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Min, Advanced = true)]
        public Temperature DiodeTemperatureLimitLow_AsTemp
        {
            get { return AsTemperature(GetDiodeTemperatureLimitLow()); }
            set { SetDiodeTemperatureLimitLow(value.ThisScale, value.Value.ToString()); }
        }

        /// <summary>
        /// Read-only: the diode temperature has no setter, only the query with a scale argument.
        /// DiodeTemperature and DiodeTemperature_AsTemp both read it in the current scale.
        /// </summary>
        public string GetDiodeTemperature(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:DIOD? {1}", UnitSuffix, scale.ToString());
        }

        /// <summary>
        /// Get Diode Temperature in the current scale
        /// </summary>
        /// <returns>Temperature in the current scale</returns>
        public string GetDiodeTemperature()
        {
            return GetDiodeTemperature(Temperature.CurrentScale);
        }

        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Actual,
                            SCPI = "SOUR{0}:TEMP:DIOD? {1}")]
        public string DiodeTemperature
        {
            get { return GetDiodeTemperature(); }
        }

        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Actual)]
        public Temperature DiodeTemperature_AsTemp
        {
            get { return AsTemperature(GetDiodeTemperature()); }
        }

        /// <summary>
        /// The set point follows the same query-with-scale pattern as the limits. Its setter
        /// overloads, however, take the value first and the scale second.
        /// </summary>
        public string GetDiodeSetPointTemperature(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:DSET? {1}", UnitSuffix, scale.ToString());
        }

        public string GetDiodeSetPointTemperature()
        {
            return GetDiodeSetPointTemperature(Temperature.CurrentScale);
        }

        public void SetDiodeSetPointTemperature(string temp)
        {
            SetDiodeSetPointTemperature(temp, Temperature.CurrentScale);
        }

/// <summary>
/// Takes its arguments in (temp, scale) order, the reverse of the limit setters' (scale, value).
/// The command text is the same shape either way: value, then scale name.
/// </summary>
public void SetDiodeSetPointTemperature(string temp, Temperature.Scale scale)
{
  SendAndReceiveCal("SOUR{0}:TEMP:DSET {1} {2}", UnitSuffix, temp, scale.ToString());
}

[DeviceProperty("Diode Set Point Temperature", PropertyUnits.Temperature, Calibration=true,
                            SCPI = "SOUR{0}:TEMP:DSET? {1}")]
        public string DiodeSetPointTemperature
        {
            get { return GetDiodeSetPointTemperature(); }
            set { SetDiodeSetPointTemperature(value); }
        }

        /// <summary>
        /// Like the other _AsTemp setters, this writes Value in its own ThisScale, so no conversion
        /// to the current scale happens before sending.
        /// </summary>
        [DeviceProperty("Diode Set Point Temperature", PropertyUnits.Temperature, Calibration = true)]
        public Temperature DiodeSetPointTemperature_AsTemp
        {
            get { return AsTemperature(GetDiodeSetPointTemperature()); }
            set { SetDiodeSetPointTemperature(value.Value.ToString(), value.ThisScale); }
        }

        #endregion

        #region IAccesssInternalTemperatureAndLimits Members

        /// <summary>
        /// The internal-temperature limits mirror the diode ones exactly. Only the command node
        /// changes, from DIOD to INT.
        /// </summary>
        public string GetInternalTemperatureLimitHigh(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:INT:HIGH? {1}", UnitSuffix, scale.ToString());
        }

        public string SetInternalTemperatureLimitHigh(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:INT:HIGH {1} {2}", UnitSuffix, value, scale.ToString());
        }

        /// <summary>
        /// Get Internal Temperature Limit High in the current scale
        /// </summary>
        /// <returns>Temperature Limit in the current scale</returns>
        public string GetInternalTemperatureLimitHigh()
        {
            return GetInternalTemperatureLimitHigh(Temperature.CurrentScale);
        }

        /// <summary>
        /// Set Internal Temperature Limit High in the current scale
        /// </summary>
        public string SetInternalTemperatureLimitHigh(string value)
        {
            return SetInternalTemperatureLimitHigh(Temperature.CurrentScale, value);
        }

        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Max, Calibration = true, Advanced = true,
                            SCPI = "SOUR{0}:TEMP:PROT:INT:HIGH? {1}")]
        public string InternalTemperatureLimitHigh
        {
            get { return GetInternalTemperatureLimitHigh(); }
            set { SetInternalTemperatureLimitHigh(value); }
        }

        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Max, Calibration = true, Advanced = true)]
        public Temperature InternalTemperatureLimitHigh_AsTemp
        {
            get { return AsTemperature(GetInternalTemperatureLimitHigh()); }
            set { SetInternalTemperatureLimitHigh(value.ThisScale, value.Value.ToString()); }
        }

        public string GetInternalTemperatureLimitLow(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:PROT:INT:LOW? {1}", UnitSuffix, scale.ToString());
        }

        public string SetInternalTemperatureLimitLow(Temperature.Scale scale, string value)
        {
            return SendAndReceiveCal("SOUR{0}:TEMP:PROT:INT:LOW {1} {2}", UnitSuffix, value, scale.ToString());
        }

        /// <summary>
        /// Get Internal Temperature Limit Low in the current scale
        /// </summary>
        /// <returns>Temperature Limit in the current scale</returns>
        public string GetInternalTemperatureLimitLow()
        {
            return GetInternalTemperatureLimitLow(Temperature.CurrentScale);
        }

        /// <summary>
        /// Set Internal Temperature Limit Low in the current scale
        /// </summary>
        public string SetInternalTemperatureLimitLow(string value)
        {
            return SetInternalTemperatureLimitLow(Temperature.CurrentScale, value);
        }

        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Min, Advanced = true, Calibration = true,
                            SCPI = "SOUR{0}:TEMP:PROT:INT:LOW? {1}")]
        public string InternalTemperatureLimitLow
        {
            get { return GetInternalTemperatureLimitLow(); }
            set { SetInternalTemperatureLimitLow(value); }
        }

        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Min, Calibration = true, Advanced = true)]
        public Temperature InternalTemperatureLimitLow_AsTemp
        {
            get { return AsTemperature(GetInternalTemperatureLimitLow()); }
            set { SetInternalTemperatureLimitLow(value.ThisScale, value.Value.ToString()); }
        }

        /// <summary>
        /// The current internal temperature is query-only. The no-argument form and both properties
        /// read it in Temperature.CurrentScale.
        /// </summary>
        public string GetInternalTemperature(Temperature.Scale scale)
        {
            return SendAndReceive("SOUR{0}:TEMP:INT? {1}", UnitSuffix, scale.ToString());
        }

        /// <summary>
        /// Get Internal Temperature in the current scale
        /// </summary>
        /// <returns>Temperature in the current scale</returns>
        public string GetInternalTemperature()
        {
            return GetInternalTemperature(Temperature.CurrentScale);
        }

        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Actual,
                            SCPI = "SOUR{0}:TEMP:INT? {1}")]
        public string InternalTemperature
        {
            get { return GetInternalTemperature(); }
        }

        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Actual)]
        public Temperature InternalTemperature_AsTemp
        {
            get { return AsTemperature(GetInternalTemperature()); }
        }
        #endregion
        #region IAccessDiodeCurrentLimits Members
        /// <summary>
        /// Amps as device text, read with a bare query and written through SendAndReceiveCal. The
        /// _AsReal property below converts in both directions with AsRealFromLaser and
        /// AsRealToLaser.
        /// </summary>
        public string GetDiodeCurrentThresholdLow()
        {
            return SendAndReceive("SOUR{0}:CURR:LIM:LOW?", UnitSuffix);
        }

        public string SetDiodeCurrentThresholdLow(string value)
        {
            return SendAndReceiveCal("SOUR{0}:CURR:LIM:LOW {1}", UnitSuffix, value);
        }

        [DeviceProperty("Diode Current Threshold Low", PropertyUnits.Amps, Calibration = true,
                        SCPI = "SOUR{0}:CURR:LIM:LOW?")]
        public string DiodeCurrentThresholdLow
        {
            get { return GetDiodeCurrentThresholdLow(); }
            set { SetDiodeCurrentThresholdLow(value); }
        }

        [DeviceProperty("Diode Current Threshold Low", PropertyUnits.Amps, Calibration = true,
                        SCPI = "SOUR{0}:CURR:LIM:LOW?")]
        public float DiodeCurrentThresholdLow_AsReal
        {
            get { return AsRealFromLaser(DiodeCurrentThresholdLow); }
            set { DiodeCurrentThresholdLow = AsRealToLaser(value); }
        }

        #endregion
        #region IPowerCalibration Members
        /// <summary>
        /// Automatically detect the laser head photodiode feedback sensitivity characteristics.  This is been
        /// called AutoCal in the past and we don't want to mix the terms up.  This API accepts a power level,
        /// however the doc states that the value is ignored.  It also seems to fall back to a 1.0W power level
        /// if it is 0, however catch doesn't really have a problem using it that way so pretend the value is
        /// reported at the temperature.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [DeviceMethod("Start Automatic Power Calibration", Calibration = true,
                        SCPI = "CAL{0}:POW:AUT {1}")]
        public string StartAutomaticPowerCalibration(string value)
        {
            // Polling is suspended outside the try, so if suspending itself throws, no matching
            // resume runs. Once it succeeds, the finally block resumes polling on every exit path.
            SuspendPollingThread("Power Calibration");
            // Automatic calibration can run for up to AUTO_CAL_TIMEOUT (240 s), so the
            // long-timeout overload is used while polling is suspended. Polling resumes even if
            // this call throws.
            try
            {
                return SendAndReceive(AUTO_CAL_TIMEOUT, "CAL{0}:POW:AUT {1}", UnitSuffix, value);
            }
            finally
            {
                ResumePollingThread("Power Calibration");
            }
        }

        /// <summary>
        /// Start Automatic Power Calibration, specified in Watts as a real number.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        [DeviceMethod("Start Automatic Power Calibration", Calibration = true,
                        SCPI = "CAL{0}:POW:AUT {1}")]
        public string StartAutomaticPowerCalibration(float value)
        {
            // The float is converted to device text by AsRealToLaser before being sent, so both
            // overloads end in the same command.
            return StartAutomaticPowerCalibration(AsRealToLaser(value));
        }

        /// <summary>
        /// Sends the four fields as index, power, ADC count, photodiode count, separated by commas.
        /// Any exception is reported through ReportError and swallowed, which keeps the NeverThrows
        /// promise, so a caller gets no signal that the write failed.
        /// </summary>
        [NeverThrows]
        [DeviceMethod("Set Power Calibration Table Entry", Calibration = true,
                        SCPI = "CAL{0}:POW:TABLE {1},{2},{3},{4}")]
        public void SetPowerCalibrationTableEntry(string index, string power, string adc_count, string pd_count)
        {
            try
            {
                SendAndReceive("CAL{0}:POW:TABLE {1},{2},{3},{4}", UnitSuffix, index, power, adc_count, pd_count);
            }
            catch (Exception e)
            {
                ReportError("Ignoring exception while setting power table entry: {0}", e.Message);
            }
        }

        /// <summary>
        /// Returns the head's raw comma-separated reply. On any exception it reports the error and
        /// falls through to a zero reply instead of throwing.
        /// </summary>
        [NeverThrows]
        [DeviceMethod("Get PowerCalibration Table Entry", Calibration = true,
                        SCPI = "CAL{0}:POW:TABLE? {1}")]
        public string GetPowerCalibrationTableEntry(int index)
        {
            try
            {
                return SendAndReceive("CAL{0}:POW:TABLE? {1}", UnitSuffix, index);
            }
            catch (Exception e)
            {
                ReportError("Ignoring exception while getting power table entry: {0}", e.Message);
            }
            // Three zero fields, so the out-parameter overload parses a failed read into power 0,
            // ADC 0 and photodiode 0 rather than hitting its short-reply branch.
            return "0,0,0";
        }

        [NeverThrows]
        [DeviceMethod("Set Power Calibration Table Entry", Calibration = true,
                        SCPI = "CAL{0}:POW:TABLE {1},{2},{3},{4}")]
        public void SetPowerCalibrationTableEntry(int index, float power, int adc_count, int pd_count)
        {
            SetPowerCalibrationTableEntry(index.ToString(), AsRealToLaser(power), adc_count.ToString(), pd_count.ToString());
        }

        /// <summary>
        /// Splits the reply on commas and fills the outputs from the first three fields. Extra
        /// fields are ignored. For a reply such as "a,b,c", power comes from AsRealFromLaser("a")
        /// and the counts from AsInt on "b" and "c".
        /// </summary>
        [NeverThrows]
        [DeviceMethod("Get PowerCalibration Table Entry", Calibration = true,
                        SCPI = "CAL{0}:POW:TABLE? {1}")]
        public void GetPowerCalibrationTableEntry(int index, out float power, out int adc_count, out int pd_count)
        {
            // All three outputs are zeroed first. C# requires out parameters to be assigned on
            // every path, and a reply with fewer than three fields returns these zeros unchanged.
            power = 0;
            adc_count = 0;
            pd_count = 0;
            string reply = GetPowerCalibrationTableEntry(index);
            string[] tokens = reply.Split(',');
            if (tokens.Length >= 3)
            {
                power = AsRealFromLaser(tokens[0]);
                adc_count = AsInt(tokens[1]);
                pd_count = AsInt(tokens[2]);
            }
        }

        /// <summary>
        /// This function is marked as [NeverThrows] because when we are switching laser
        /// classes we may be pumping in a -10 to y readback for the lens type.  Rather than
        /// just plough up the UI we will return a list with zeros and set the selected
        /// power index to 0.
        /// </summary>
        /// <returns></returns>
        [DeviceMethod("Load Power Calibration Table", Calibration = true,
                        SCPI = "[Custom]")]
        [NeverThrows]
        public PowerCalbrationTable LoadPowerCalibrationTable()
        {
            // A new table is built and filled by PowerCalbrationTable.Load, which receives this
            // laser to talk through. This method adds no error handling of its own around that
            // call.
            PowerCalbrationTable table = new PowerCalbrationTable();
            table.Load(this);
            return table;
        }

        [NeverThrows]
        [DeviceMethod("Load Power Calibration Table", Calibration = true,
                        SCPI = "[Custom]")]
        public void SavePowerCalibrationTable(PowerCalbrationTable table)
        {
            // Writing is delegated to the table's Save with this laser as the target. The method
            // sends nothing itself.
            table.Save(this);
        }

		/// <summary>
		/// Query-only diode voltage readings, each with an _AsReal view that parses through
		/// AsRealFromLaser. Every read of either view sends a new query.
		/// </summary>
		[DeviceProperty("Diode Voltage", PropertyUnits.Volts, Advanced = true, 
						SCPI = "CAL{0}:VOLT:DIOD?")]
		public string DiodeVoltageDrop
		{
			get { return SendAndReceive("CAL{0}:VOLT:DIOD?", UnitSuffix); }
		}

		[DeviceProperty("Diode Voltage", PropertyUnits.Volts, Advanced = true)]
		public float DiodeVoltageDrop_AsReal
		{
			get { return AsRealFromLaser(DiodeVoltageDrop); }
		}

		[DeviceProperty("Diode Cathode Voltage", PropertyUnits.Volts, Advanced = true, 
						SCPI = "CAL{0}:VOLT:CATH?")]
		public string DiodeCathodeVoltage
		{
			get { return SendAndReceive("CAL{0}:VOLT:CATH?", UnitSuffix); }
		}

		[DeviceProperty("Diode Cathode Voltage", PropertyUnits.Volts, Advanced = true)]
		public float DiodeCathodeVoltage_AsReal
		{
			get { return AsRealFromLaser(DiodeCathodeVoltage); }
		}

        /// <summary>
        /// Raw DAC registers. The Bits values in the attributes give the register width as
        /// metadata: 16 for power, 12 for voltage. No range check happens before a value is sent.
        /// </summary>
        [DeviceProperty("Calibration Power DAC", PropertyUnits.Number, Bits = 16, Reserved = true, 
                        SCPI = "CAL{0}:POW:SET?")]
        public string CalibrationPowerDAC
        {
            get { return SendAndReceive("CAL{0}:POW:SET?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:POW:SET {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Calibration Power DAC", PropertyUnits.Number, Bits = 16, Reserved = true)]
        public int CalibrationPowerDAC_AsInt
        {
            get { return AsInt(CalibrationPowerDAC); }
            set { CalibrationPowerDAC = value.ToString(); }
        }

        [DeviceProperty("Calibration Voltage DAC", PropertyUnits.Number, Bits = 12, Reserved = true, 
                        SCPI = "CAL{0}:VOLT:SET?")]
        public string CalibrationVoltageDAC
        {
            get { return SendAndReceive("CAL{0}:VOLT:SET?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:VOLT:SET {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Calibration Voltage DAC", PropertyUnits.Number, Bits = 12, Reserved = true)]
        public int CalibrationVoltageDAC_AsInt
        {
            get { return AsInt(CalibrationVoltageDAC); }
            set { CalibrationVoltageDAC = value.ToString(); }
        }

        [DeviceProperty("Calibration Photo Diode Gain", PropertyUnits.Number, Bits = 8,
                        Calibration = true, Advanced = true, VersionAdded = "1.0",
                        SCPI = "CAL{0}:GAIN:SET?")]
        public string CalibrationPhotoDiodeGain
        {
            get { return SendAndReceive("CAL{0}:GAIN:SET?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:GAIN:SET {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Calibration Photo Diode Gain", PropertyUnits.Number, Bits = 8, Advanced = true, Calibration = true)]
        public int CalibrationPhotoDiodeGain_AsInt
        {
            get { return AsInt(CalibrationPhotoDiodeGain); }
            set { CalibrationPhotoDiodeGain = value.ToString(); }
        }

        [DeviceProperty("Calibration Photo Diode Offset", PropertyUnits.Number, Bits = 16, Calibration = true, Advanced = true, VersionAdded = "1.0",
                        SCPI = "CAL{0}:OFFS:SET?")]
        public string CalibrationPhotoDiodeOffset
        {
            get { return SendAndReceive("CAL{0}:OFFS:SET?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:OFFS:SET {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Calibration Photo Diode Offset", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true)]
        public int CalibrationPhotoDiodeOffset_AsInt
        {
            get { return AsInt(CalibrationPhotoDiodeOffset); }
            set { CalibrationPhotoDiodeOffset = value.ToString(); }
        }

        /// <summary>
        /// The string accessor is protected, so outside code can only read the value through the
        /// int view below. The setter is reachable only from this class and its subclasses.
        /// </summary>
        [DeviceProperty("Calibration Photo Diode Current", PropertyUnits.Number, Bits = 15, Advanced = true, Calibration = true, VersionAdded = "1.0",
                        SCPI = "CAL{0}:VPDL?")]
        protected string CalibrationPhotoCurrentADC
        {
            get { return SendAndReceive("CAL{0}:VPDL?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:VPDL {1}", UnitSuffix, value); }
        }

        /// <summary>
        /// Read-only int view. Each read issues a new CAL:VPDL? query and parses the reply with
        /// AsInt.
        /// </summary>
        [DeviceProperty("Calibration Photo Diode Current", PropertyUnits.Number, Bits = 15, Advanced = true, Calibration = true)]
        public int CalibrationPhotoDiodeCurrent_AsInt
        {
            get { return AsInt(CalibrationPhotoCurrentADC); }
        }
	
   		// This section is for the analogmodulation commands some of which
        // are still the same for LX and some are different per laser.
        // They have a mix of commandset #1(2.0.0) and cs #2(2.0.4).
        // common to both.

        [DeviceProperty("Analog Modulation Trim Pot", PropertyUnits.Number, 
                        Bits = 8, Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING, 
                        SCPI = "CAL{0}:AMOD:PSET?")]
        public string AnalogModulationTrimPot
        {
            // Both accessors call ThrowIfAfterRemovedVersion before any I/O, so on firmware at or
            // past the OBIS+ version neither one sends anything. The next three pairs use the same
            // guard.
            get { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); return SendAndReceive("CAL{0}:AMOD:PSET?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); SendAndReceiveCal("CAL{0}:AMOD:PSET {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Trim Pot", PropertyUnits.Number, Bits = 8, Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public int AnalogModulationTrimPot_AsInt
        {
            get { return AsInt(AnalogModulationTrimPot); }
            set { AnalogModulationTrimPot = value.ToString(); }
        }

        [DeviceProperty("Analog Modulation CWD DAC", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true,
                        VersionRemoved = OBIS_PLUS_VERSION_STRING, SCPI = "CAL{0}:AMOD:CWD?")]
        public string AnalogModulationCwdDAC
        {
            get { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); return SendAndReceive("CAL{0}:AMOD:CWD?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); SendAndReceiveCal("CAL{0}:AMOD:CWD {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation CWD DAC", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public int AnalogModulationCwdDAC_AsInt
        {
            get { return AsInt(AnalogModulationCwdDAC); }
            set { AnalogModulationCwdDAC = value.ToString(); }
        }

        [DeviceProperty("Analog Modulation Voltage High", PropertyUnits.Volts,
                        SCPI = "CAL{0}:AMOD:VOLT:HIGH?",
                        Advanced = true, Calibration = true,  VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public string AnalogModulationVoltageHigh
        {
            get { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); return SendAndReceive("CAL{0}:AMOD:VOLT:HIGH?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); SendAndReceiveCal("CAL{0}:AMOD:VOLT:HIGH {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Voltage High", PropertyUnits.Volts, Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public float AnalogModulationVoltageHigh_AsReal
        {
            get { float fval = AsRealFromLaser(AnalogModulationVoltageHigh); return fval; }
            set { AnalogModulationVoltageHigh = AsRealToLaser(value); }
        }

        [DeviceProperty("Analog Modulation Voltage Low", PropertyUnits.Volts, 
                        SCPI = "CAL{0}:AMOD:VOLT:LOW?",
                        Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public string AnalogModulationVoltageLow
        {
            get { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); return SendAndReceive("CAL{0}:AMOD:VOLT:LOW?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(OBIS_PLUS_VERSION); SendAndReceiveCal("CAL{0}:AMOD:VOLT:LOW {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Voltage Low", PropertyUnits.Volts, Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public float AnalogModulationVoltageLow_AsReal
        {
            get { float fval = AsRealFromLaser(AnalogModulationVoltageLow); return fval; }
            set { AnalogModulationVoltageLow = AsRealToLaser(value); }
        }

        /// <summary>
        /// The VersionRemoved value on these two pairs is attribute metadata only. Their accessors
        /// have no version guard and send the FIELD:MIN and FIELD:MAX commands on any firmware.
        /// </summary>
        [DeviceProperty("Analog Modulation Field Minimum", PropertyUnits.Number, 
                        SCPI = "CAL{0}:AMOD:FIELD:MIN?",
                        Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public string AnalogModulationFieldMinimum
        {
            get { return SendAndReceive("CAL{0}:AMOD:FIELD:MIN?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:AMOD:FIELD:MIN {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Field Minimum", PropertyUnits.Number, Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public float AnalogModulationFieldMinimum_AsReal
        {
            get { float fval = AsRealFromLaser(AnalogModulationFieldMinimum); return fval; }
            set { AnalogModulationFieldMinimum = AsRealToLaser(value); }
        }

        [DeviceProperty("Analog Modulation Field Maximum", PropertyUnits.Number, 
                        SCPI = "CAL{0}:AMOD:FIELD:MAX?",
                        Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public string AnalogModulationFieldMaximum
        {
            get { return SendAndReceive("CAL{0}:AMOD:FIELD:MAX?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:AMOD:FIELD:MAX {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Field Maximum", PropertyUnits.Number, Advanced = true, Calibration = true, VersionRemoved = OBIS_PLUS_VERSION_STRING)]
        public float AnalogModulationFieldMaximum_AsReal
        {
            get { float fval = AsRealFromLaser(AnalogModulationFieldMaximum); return fval; }
            set { AnalogModulationFieldMaximum = AsRealToLaser(value); }
        }

        /// <summary>
        /// Guarded by Feature.OBIS_Plus. The setter goes through SendAndReceiveOK rather than
        /// SendAndReceiveCal, so it follows the OK-reply path.
        /// </summary>
        [DeviceProperty("Modulation Blanking Enabled", PropertyUnits.Boolean, SCPI=ModulationBlankingEnabled_Scpi, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public string ModulationBlankingEnabled
        {
            get { ThrowIfNotImplemented(Feature.OBIS_Plus); return SendAndReceive(ModulationBlankingEnabled_Scpi+"?", UnitSuffix); }
            set { ThrowIfNotImplemented(Feature.OBIS_Plus); SendAndReceiveOK(ModulationBlankingEnabled_Scpi+" {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Modulation Blanking Enabled", PropertyUnits.Boolean, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public bool ModulationBlankingEnabled_AsBool
        {
            // A RenvoLix exception from the read, including the guard's refusal if it throws that
            // type, gives false instead of propagating. The setter has no such catch.
            get { try { return AsBool(ModulationBlankingEnabled); } catch (RenvoLix) { return false; } }
            set { ModulationBlankingEnabled = AsOnOff(value); }
        }

        /// <summary>
        /// Sends the power with the query and expects an integer photodiode value back.
        /// </summary>
        [DeviceMethod("Power Look Up Photodiode", PropertyUnits.Number, SCPI=PowerLookUpPhotodiode_Scpi, Advanced = true, VersionAdded = OBIS_PLUS_VERSION_STRING) ]
        public int PowerLookUpPhotodiode(float power)
        {
            ThrowIfNotImplemented(Feature.OBIS_Plus);
            string reply = SendAndReceive(PowerLookUpPhotodiode_Scpi + "? {1}", UnitSuffix, power);
            int result;
            // Any reply that does not parse as an int becomes -1. Callers must treat a negative
            // result as a failed lookup, since this method does not throw for bad replies.
            if (!WinCE_Glue.TryParse(reply, out result))
            {
                result = -1;
            }

            return result;
        }

        /// <summary>
        /// Photodiode feedback gain and offset are guarded only by Feature.OBIS_Plus and stay
        /// available on later firmware. The current-feedback pairs below are not.
        /// </summary>
        [DeviceProperty("Photodiode Feedback Gain", PropertyUnits.Number, Bits = 8, SCPI = PhotodiodeFeedbackGain_Scpi, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public string PhotodiodeFeedbackGain
        {
            get { ThrowIfNotImplemented(Feature.OBIS_Plus); return SendAndReceive(PhotodiodeFeedbackGain_Scpi + "?", UnitSuffix); }
            set { ThrowIfNotImplemented(Feature.OBIS_Plus); SendAndReceiveCal(PhotodiodeFeedbackGain_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Photodiode Feedback Gain", PropertyUnits.Number, Bits = 8, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public int PhotodiodeFeedbackGain_AsInt { get { string reply = PhotodiodeFeedbackGain; return AsInt(reply); } set { PhotodiodeFeedbackGain = value.ToString(); } }

        [DeviceProperty("Optical Feedback Offset", PropertyUnits.Number, Bits = 16, SCPI = PhotodiodeFeedbackOffset_Scpi, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public string PhotodiodeFeedbackOffset
        {
            get { ThrowIfNotImplemented(Feature.OBIS_Plus); return SendAndReceive(PhotodiodeFeedbackOffset_Scpi + "?", UnitSuffix); }
            set { ThrowIfNotImplemented(Feature.OBIS_Plus); SendAndReceiveCal(PhotodiodeFeedbackOffset_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Photodiode Feedback Offset", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public int PhotodiodeFeedbackOffset_AsInt { get { string reply = PhotodiodeFeedbackOffset; return AsInt(reply); } set { PhotodiodeFeedbackOffset = value.ToString(); } }

        /// <summary>
        /// Two guards give these current-feedback pairs a version window: the OBIS_Plus feature
        /// check, and ThrowIfAfterRemovedVersion at the MOD_CAL_V3 version. They can be used from
        /// the OBIS+ version up to, but not including, modulation calibration V3.
        /// </summary>
        [DeviceProperty("Current Feedback Gain, Slow", PropertyUnits.Number, Bits = 8, SCPI = CurrentFeedbackGainSlow_Scpi, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public string CurrentFeedbackGainSlow
        {
            get { ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION);  ThrowIfNotImplemented(Feature.OBIS_Plus); return SendAndReceive(CurrentFeedbackGainSlow_Scpi + "?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION);  ThrowIfNotImplemented(Feature.OBIS_Plus); SendAndReceiveCal(CurrentFeedbackGainSlow_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Current Feedback Gain, Slow", PropertyUnits.Number, Bits = 8,                     VersionAdded = OBIS_PLUS_VERSION_STRING, Advanced = true, Calibration = true, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public int CurrentFeedbackGainSlow_AsInt { get { return AsInt(CurrentFeedbackGainSlow); } set { CurrentFeedbackGainSlow = value.ToString(); } }

        [DeviceProperty("Current Feedback Gain, Fast", PropertyUnits.Number, Bits = 8, SCPI = CurrentFeedbackGainFast_Scpi, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public string CurrentFeedbackGainFast
        {
            get { ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION);  ThrowIfNotImplemented(Feature.OBIS_Plus); return SendAndReceive(CurrentFeedbackGainFast_Scpi + "?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION);  ThrowIfNotImplemented(Feature.OBIS_Plus); SendAndReceiveCal(CurrentFeedbackGainFast_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Current Feedback Gain, Fast", PropertyUnits.Number, Bits = 8,                     VersionAdded = OBIS_PLUS_VERSION_STRING, Advanced = true, Calibration = true, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public int CurrentFeedbackGainFast_AsInt { get { return AsInt(CurrentFeedbackGainFast); } set { CurrentFeedbackGainFast = value.ToString(); } }

        [DeviceProperty("Current Feedback Offset, Slow", PropertyUnits.Number, Bits = 16, SCPI = CurrentFeedbackOffsetSlow_Scpi, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public string CurrentFeedbackOffsetSlow
        {
            // This getter runs the feature check before the removed-version check, the reverse of
            // its setter and its neighbours. On old firmware it therefore fails on the OBIS+ check
            // first.
            get { ThrowIfNotImplemented(Feature.OBIS_Plus); ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION); return SendAndReceive(CurrentFeedbackOffsetSlow_Scpi + "?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION); ThrowIfNotImplemented(Feature.OBIS_Plus); SendAndReceiveCal(CurrentFeedbackOffsetSlow_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Current Feedback Offset, Slow", PropertyUnits.Number, Bits = 16,              VersionAdded = OBIS_PLUS_VERSION_STRING, Advanced = true, Calibration = true, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public int CurrentFeedbackOffsetSlow_AsInt { get { return AsInt(CurrentFeedbackOffsetSlow); } set { CurrentFeedbackOffsetSlow = value.ToString(); } }

        [DeviceProperty("Current Feedback Offset, Fast", PropertyUnits.Number, Bits = 16, SCPI = CurrentFeedbackOffsetFast_Scpi, Advanced = true, Calibration = true, VersionAdded = OBIS_PLUS_VERSION_STRING, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public string CurrentFeedbackOffsetFast
        {
            get { ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION); ThrowIfNotImplemented(Feature.OBIS_Plus); return SendAndReceive(CurrentFeedbackOffsetFast_Scpi + "?", UnitSuffix); }
            set { ThrowIfAfterRemovedVersion(MOD_CAL_V3_VERSION); ThrowIfNotImplemented(Feature.OBIS_Plus); SendAndReceiveCal(CurrentFeedbackOffsetFast_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Current Feedback Offset, Fast", PropertyUnits.Number, Bits = 16,              VersionAdded = OBIS_PLUS_VERSION_STRING, Advanced = true, Calibration = true, VersionRemoved = MOD_CAL_V3_VERSION_STRING)]
        public int CurrentFeedbackOffsetFast_AsInt { get { return AsInt(CurrentFeedbackOffsetFast); } set { CurrentFeedbackOffsetFast = value.ToString(); } }

        // Some of these get dropped in 220 and some of the 220 commands cater to these still.
        // Commands common to the LX and the 220.  These are for all laser types
        [DeviceProperty("CalAmodCfoDigso", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoDigso_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalAmodCfoDigso
        {
            // Each of the four offset pairs here and the gain pair below is guarded by
            // Feature.AnalogCalibration_V3, which Implements ties to MOD_CAL_V3_VERSION. On older
            // heads the guard refuses before any command is sent.
            get { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); return SendAndReceive(CalAmodCfoDigso_Scpi + "?", UnitSuffix);   }
            set { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); SendAndReceiveCal(CalAmodCfoDigso_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Optical Feedback Offset", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalAmodCfoDigso_AsInt { get { return AsInt(CalAmodCfoDigso); } set { CalAmodCfoDigso = value.ToString(); } }
   
        [DeviceProperty("CalAmodCfoMixc", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoMixc_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalAmodCfoMixc
        {
            get { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); return SendAndReceive(CalAmodCfoMixc_Scpi + "?", UnitSuffix);   }
            set { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); SendAndReceiveCal(CalAmodCfoMixc_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Optical Feedback Offset", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalAmodCfoMixc_AsInt { get { return AsInt(CalAmodCfoMixc); } set { CalAmodCfoMixc = value.ToString(); } }
   
        [DeviceProperty("CalAmodCfoMixso", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoMixso_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalAmodCfoMixso
        {
            get { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); return SendAndReceive(CalAmodCfoMixso_Scpi + "?", UnitSuffix);   }
            set { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); SendAndReceiveCal(CalAmodCfoMixso_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Optical Feedback Offset", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalAmodCfoMixso_AsInt { get { return AsInt(CalAmodCfoMixso); } set { CalAmodCfoMixso = value.ToString(); } }
   
        [DeviceProperty("CalAmodCfoAnalo", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoAnalo_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalAmodCfoAnalo
        {
            get { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); return SendAndReceive(CalAmodCfoAnalo_Scpi + "?", UnitSuffix);   }
            set { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); SendAndReceiveCal(CalAmodCfoAnalo_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Optical Feedback Offset", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalAmodCfoAnalo_AsInt { get { return AsInt(CalAmodCfoAnalo); } set { CalAmodCfoAnalo = value.ToString(); } }

        [DeviceProperty("CalAmodCfgMixc", PropertyUnits.Number, Bits = 8, SCPI = CalAmodCfgMixc_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalAmodCfgMixc
        {
            get { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); return SendAndReceive(CalAmodCfgMixc_Scpi + "?", UnitSuffix);   }
            set { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); SendAndReceiveCal(CalAmodCfgMixc_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("CalAmodCfgMixc", PropertyUnits.Number, Bits = 8, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalAmodCfgMixc_AsInt { get { return AsInt(CalAmodCfgMixc); } set { CalAmodCfgMixc = value.ToString(); } }

        /// <summary>
        /// Read-only corrected values with no runtime guard. The MOD_CAL_V4 version and the
        /// Feature.ModCalCorrectedValues check appear only in metadata and in Implements, so a
        /// caller must check that feature before reading.
        /// </summary>
        [DeviceProperty("CalAmodCfgMixc_Corrected", PropertyUnits.Number, Bits = 8, SCPI = CalAmodCfgMixc_Corrected_Scpi,  Advanced = true, VersionAdded = MOD_CAL_V4_VERSION_STRING)]
        public string CalAmodCfgMixc_Corrected { get { return SendAndReceive(CalAmodCfgMixc_Corrected_Scpi + "?", UnitSuffix);   } }

        [DeviceProperty("CalAmodCfoDigso_Corrected", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoDigso_Corrected_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V4_VERSION_STRING)]
        public string CalAmodCfoDigso_Corrected { get { return SendAndReceive(CalAmodCfoDigso_Corrected_Scpi + "?", UnitSuffix);   } }

        [DeviceProperty("CalAmodCfoMixc_Corrected", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoMixc_Corrected_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V4_VERSION_STRING)]
        public string CalAmodCfoMixc_Corrected { get { return SendAndReceive(CalAmodCfoMixc_Corrected_Scpi + "?", UnitSuffix);   } }

        [DeviceProperty("CalAmodCfoMixso_Corrected", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoMixso_Corrected_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V4_VERSION_STRING)]
        public string CalAmodCfoMixso_Corrected { get { return SendAndReceive(CalAmodCfoMixso_Corrected_Scpi + "?", UnitSuffix);   } }

        [DeviceProperty("CalAmodCfoAnalo_Corrected", PropertyUnits.Number, Bits = 16, SCPI = CalAmodCfoAnalo_Corrected_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V4_VERSION_STRING)]
        public string CalAmodCfoAnalo_Corrected { get { return SendAndReceive(CalAmodCfoAnalo_Corrected_Scpi + "?", UnitSuffix);   } }

        /// <summary>
        /// The blanking level and power monitor pairs have no runtime guard even though their
        /// metadata gives MOD_CAL_V3 as the version added. Reads and writes are sent on any
        /// firmware.
        /// </summary>
        [DeviceProperty("Analog Modulation Blanking Level", PropertyUnits.Number, Bits = 8, SCPI = CalAmodBlankingLevel_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalAmodBlankingLevelDAC
        {
            get { return SendAndReceive(CalAmodBlankingLevel_Scpi + "?", UnitSuffix);   }
            set { SendAndReceiveCal(CalAmodBlankingLevel_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Blanking Level", PropertyUnits.Number, Bits = 8, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalAmodBlankingLevelDAC_AsInt { get { return AsInt(CalAmodBlankingLevelDAC); } set { CalAmodBlankingLevelDAC = value.ToString(); } }

        [DeviceProperty("Analog Modulation Power Monitor", PropertyUnits.Number, Bits = 8, SCPI = CalPowerMonitor_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalPowerMonitorDAC
        {
            get { return SendAndReceive(CalPowerMonitor_Scpi + "?", UnitSuffix);   }
            set { SendAndReceiveCal(CalPowerMonitor_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Power Monitor", PropertyUnits.Number, Bits = 8, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalPowerMonitorDAC_AsInt { get { return AsInt(CalPowerMonitorDAC); } set { CalPowerMonitorDAC = value.ToString(); } }

        /// <summary>
        /// The same PFO template is used here without an index, and by the table methods below with
        /// an index argument.
        /// </summary>
        [DeviceProperty("Photo Feedback Offset DAC", PropertyUnits.Number, Bits = 16, SCPI = CalAmodPowPfoDAC_Scpi, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public string CalAmodPowPfoDAC
        {
            get { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); return SendAndReceive(CalAmodPowPfoDAC_Scpi + "?", UnitSuffix);   }
            set { ThrowIfNotImplemented(Feature.AnalogCalibration_V3); SendAndReceiveCal(CalAmodPowPfoDAC_Scpi + " {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Photo Feedback Offset DAC", PropertyUnits.Number, Bits = 16, Advanced = true, Calibration = true, VersionAdded = MOD_CAL_V3_VERSION_STRING)]
        public int CalAmodPowPfoDAC_AsInt { get { return AsInt(CalAmodPowPfoDAC); } set { CalAmodPowPfoDAC = value.ToString(); } }

        /// <summary>
        /// Reads one entry by sending its index with the query. A reply that does not parse as an
        /// int becomes -1, so -1 marks a failed entry in the table.
        /// </summary>
        public int GetCalPfoDACTableEntry(int index)
        {
            ThrowIfNotImplemented(Feature.AnalogCalibration_V3);
            string result = SendAndReceive(CalAmodPowPfoDAC_Scpi + "? {1}", UnitSuffix, index);
            int value;
            if (!WinCE_Glue.TryParse(result, out value))
            {
                value = -1;
            }
            return value;
        }

        public void SetCalPfoDACTableEntry(int index, int value)
        {
            ThrowIfNotImplemented(Feature.AnalogCalibration_V3);
            // The template places a comma and a space between index and value, so entry 2 set to
            // 500 sends "CAL{0}:POW:PFO 2, 500" with the unit suffix filled in.
            SendAndReceiveCal(CalAmodPowPfoDAC_Scpi + " {1}, {2}", UnitSuffix, index, value);
        }

        /// <summary>
        /// Reads entries 0 through 12, one query per entry, so a full table costs 13 round trips.
        /// An entry whose reply does not parse shows as -1, while a thrown exception from the guard
        /// or the link stops the loop and propagates.
        /// </summary>
        public PhotodiodeCalibrationTable GetCalPfoDACTable()
        {
            PhotodiodeCalibrationTable pctab = new PhotodiodeCalibrationTable();
            for (int i = 0; i < 13; i++)
            {
                pctab[i] = GetCalPfoDACTableEntry(i);
            }
            return pctab;
        }

        /// <summary>
        /// Writes entries 0 through 12, one command each. If one write throws, the loop stops and
        /// the entries before it have already been changed on the head.
        /// </summary>
        public void SaveCalPfoDACTable(PhotodiodeCalibrationTable table)
        {
            for (int i = 0; i < 13; i++)
            {
                SetCalPfoDACTableEntry(i, table[i]);
            }
        }


        #endregion

        #region ISpecialDigitalPhotodiodeCalMode Members
        /// <summary>
        /// Most laser types don't understand this command so always OFF for them.
        /// </summary>
        /// <returns>ON if special feedback is enabled for calibration purposes</returns>
        [DeviceProperty("Special Digital Photodiode Calibration Mode", PropertyUnits.Boolean,
                        SCPI = SpecialDigitalPhotodiodeCalMode_Scpi, Advanced = true, Calibration = true, VersionAdded = CAL_POW_MOD_COMMAND_VERSION_STRING)]
        public string SpecialDigitalPhotodiodeCalMode {
            // On firmware without Feature.SpecialDigitalPhotodiodeCalMode the getter returns "OFF"
            // without sending anything, so reading is allowed on any head.
            get {
                if (Implements(Feature.SpecialDigitalPhotodiodeCalMode))
                {
                    string result = SendAndReceive(SpecialDigitalPhotodiodeCalMode_Scpi + "?", UnitSuffix);
                    return result;
                }
                else
                {
                    return "OFF";
                }
            }
            // Writing is stricter than reading: the setter throws on unsupported firmware, then
            // sends through SendAndReceiveOK.
            set { ThrowIfNotImplemented(Feature.SpecialDigitalPhotodiodeCalMode); SendAndReceiveOK(SpecialDigitalPhotodiodeCalMode_Scpi + " {1}", UnitSuffix, value); }
        }
        /// <summary>
        /// Overrides the base bool view. On unsupported firmware a read gives AsBool("OFF"), while
        /// a write reaches the throwing setter.
        /// </summary>
        [DeviceProperty("Special Digital Photodiode Calibration Mode", PropertyUnits.Boolean)]
        public override bool SpecialDigitalPhotodiodeCalMode_AsBool
        {
            get { return AsBool(SpecialDigitalPhotodiodeCalMode); }
            set { SpecialDigitalPhotodiodeCalMode = AsOnOff(value); }
        }
        #endregion

        #region IAccessAnalogModulationIndicies Members

        /// <summary>
        /// The 0 to 19 range exists only in the attribute metadata. The setter sends any value
        /// through SendAndReceiveCal without checking it. The low index also sets the
        /// field-recalibration wait length.
        /// </summary>
        [DeviceProperty("Analog Modulation Index High", PropertyUnits.Number, Min = 0, Max = 19, 
                        SCPI = "CAL{0}:AMOD:IND:HIGH?",
                        Advanced = true, Calibration = true)]
        public string AnalogModulationIndexHigh
        {
            get { return SendAndReceive("CAL{0}:AMOD:IND:HIGH?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:AMOD:IND:HIGH {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Index High", PropertyUnits.Number, Min = 0, Max = 19, Advanced = true, Calibration = true)]
        public int AnalogModulationIndexHigh_AsInt
        {
            get { return AsInt(AnalogModulationIndexHigh); }
            set { AnalogModulationIndexHigh = value.ToString(); }
        }

        [DeviceProperty("Analog Modulation Index Low", PropertyUnits.Number, Min = 0, Max = 19,
                        SCPI = "CAL{0}:AMOD:IND:LOW?",
                        Advanced = true, Calibration = true)]
        public string AnalogModulationIndexLow
        {
            get { return SendAndReceive("CAL{0}:AMOD:IND:LOW?", UnitSuffix); }
            set { SendAndReceiveCal("CAL{0}:AMOD:IND:LOW {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Analog Modulation Index Low", PropertyUnits.Number, Min = 0, Max = 19, Advanced = true, Calibration = true)]
        public int AnalogModulationIndexLow_AsInt
        {
            get { return AsInt(AnalogModulationIndexLow); }
            set { AnalogModulationIndexLow = value.ToString(); }
        }
        #endregion

        #region IAnalogModulationFieldCal Members

        /// <summary>
        /// Both short overloads end in the string overload. This one passes a fixed argument, and
        /// the float overload converts its percent with AsRealToLaser.
        /// </summary>
        [DeviceMethod("Analog Modulation Field Recalibration", Calibration = true, Slow = true, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public bool AnalogModulationFieldRecalibration()
        {
            return AnalogModulationFieldRecalibration("");
        }

        [DeviceMethod("Analog Modulation Field Recalibration", Calibration = true, Slow = true, VersionAdded = OBIS_PLUS_VERSION_STRING)]
        public bool AnalogModulationFieldRecalibration(float percent)
        {
            return AnalogModulationFieldRecalibration(AsRealToLaser(percent));
        }

        [DeviceMethod("Analog Modulation Field Recalibration", Calibration = true, Slow = true, VersionAdded = OBIS_PLUS_VERSION_STRING,
                        SCPI = LX_Laser.AnalogModulationFieldRecalibration_SCPI)]
        public bool AnalogModulationFieldRecalibration(string value)
        {
            // The guard runs before anything is sent, so non-OBIS+ heads get an exception rather
            // than a false result.
            ThrowIfNotImplemented(Feature.OBIS_Plus);
            // The recalibration command is sent while controller timeouts are still on. They are
            // turned off only after the reply, for the long wait that follows.
            string result = SendAndReceive(AnalogModulationFieldRecalibration_SCPI+" {1}", UnitSuffix, value);
            ICommunicationsTimeoutEnable cte = Controller as ICommunicationsTimeoutEnable;
            if (cte != null) { cte.CommunicationsTimeoutEnable_AsBool = false; }

            // Any reply other than exactly "OK" counts as the head refusing. Timeouts are turned
            // back on before returning false, because the finally block below does not cover this
            // path.
            if (result != "OK")
            {
                if (cte != null) { cte.CommunicationsTimeoutEnable_AsBool = true; }
                return false; // Error means command was not accepted.
            }

            // The wait is sized from the low modulation index; see EstimatedFieldCalTime. Timeouts
            // are re-enabled even if the wait or that read throws.
            bool cal_result;
            try
            {
                // The wait budget comes from EstimatedFieldCalTime, and WaitCalibrationComplete
                // doubles it. An index of 5 gives 160 s and a 320000 ms budget. Reading the
                // estimate itself queries the low index while timeouts are off.
                cal_result = WaitCalibrationComplete(EstimatedFieldCalTime);
            }
            finally
            {
                if (cte != null) { cte.CommunicationsTimeoutEnable_AsBool = true; }
            }
            return cal_result;
        }

        /// <summary>
        /// Seconds, derived from the low modulation index read live from the head:
        /// FIELD_CAL_TIME_STARTUP plus FIELD_CAL_TIME_PER_ENTRY times the index. An index of 0
        /// gives 20 and an index of 19 gives 20 + 532 = 552.
        /// </summary>
        public int EstimatedFieldCalTime
        {
            get { return FIELD_CAL_TIME_STARTUP + FIELD_CAL_TIME_PER_ENTRY * AnalogModulationIndexLow_AsInt; }
        }

        #endregion

        #region IRestoreFactoryCalibration Members

        /// <summary>
        /// Restores the field recal table to be the factory recalibration table stored in the head
        /// This command expects a "CAL:POW:COMMIT" command to be sent after it to be effective.
        /// Typically it will be sent from the Factory Integration PC.
        /// </summary>
        [DeviceMethod("Restore Factory Calibration", VersionAdded=CAL_POW_MOD_COMMAND_VERSION_STRING, SCPI = LX_Laser.RestoreFactoryCalibration_SCPI)]
        public void RestoreFactoryCalibration()
        {
            // Firmware without RestoreFactoryCalSettings gets nothing sent and no exception.
            // Otherwise polling is suspended and timeouts disabled, in the same order as
            // CalibrationCommit.
            if (Implements(Feature.RestoreFactoryCalSettings))
            {
                SuspendPollingThread("Restore Factory Cal");
                ICommunicationsTimeoutEnable cte = Controller as ICommunicationsTimeoutEnable;
                if (cte != null) { cte.CommunicationsTimeoutEnable_AsBool = false; }

                try
                {
                    try
                    {
                        // The template is passed to SendAndReceive as given, so {0} is filled with
                        // UnitSuffix and nothing follows it.
                        SendAndReceive(LX_Laser.RestoreFactoryCalibration_SCPI, UnitSuffix);
                    }
                    catch (TimeoutException)
                    {
                        // Don't worry about the timeout
                    }

                    // The wait is allowed 4 s, which WaitCalibrationComplete doubles to 8000 ms.
                    // Its return value is not used here, so neither a timeout nor the fault bit
                    // reaches the caller.
                    WaitCalibrationComplete(4);
                }
                finally
                {
                    // Restored on every path out, even when the restore or the wait throws.
                    if (cte != null) { cte.CommunicationsTimeoutEnable_AsBool = true; }
                    ResumePollingThread("Restore Factory Cal");
                }
            }
        }
        #endregion

        #region IDiodeCurrentLimit
        /// <summary>
        /// Computed from the nominal maximum rather than queried. With the 0.1 A fallback the red
        /// threshold is 0.1 × 1.1 = 0.11 A. Because the nominal getter swallows its errors, this
        /// stays NeverThrows.
        /// </summary>
        [NeverThrows]
        public override float DiodeCurrentThresholdRed_AsReal
        {
            // Diode threshold red is 10% above max diode current
            get
            {
                return DiodeCurrentNominalMaximum_AsReal * (float)1.1;
            }
        }
        #endregion

        /// <summary>
        /// The getter returns the head's reply, or on any exception reports it and returns
        /// DEFAULT_MAX_CURRENT_LEVEL as text formatted by double.ToString in the current culture.
        /// The setter reports and swallows failures, so callers cannot tell whether the write
        /// reached the head.
        /// </summary>
        [DeviceProperty("Diode Current Nominal Maximum", PropertyUnits.Amps, Calibration = true, VersionAdded = CAL_CURR_COMMAND_VERSION_STRING, SCPI = "CAL{0}:CURR?")]
        [NeverThrows]
        public string DiodeCurrentNominalMaximum {
            get {
                try
                {
                    return SendAndReceive("CAL{0}:CURR?", UnitSuffix);
                }
                catch (Exception x)
                {
                    ReportError("Ignoring exception trying to fetch nominal current: {0}", x.Message);
                }
                return DEFAULT_MAX_CURRENT_LEVEL.ToString();
            }
            set
            {
                try
                {
                    SendAndReceiveCal("CAL{0}:CURR {1}", UnitSuffix, value);
                }
                catch (Exception x)
                {
                    ReportError("Ignoring exception trying to change nominal current: {0}", x.Message);
                }
            }
        }

        /// <summary>
        /// Amps as a float. The read parses whatever text the nominal getter produced, including
        /// its fallback value.
        /// </summary>
        [NeverThrows]
        [DeviceProperty("Diode Current Nominal Maximum", PropertyUnits.Amps, Calibration = true, VersionAdded = CAL_CURR_COMMAND_VERSION_STRING, SCPI = "CAL{0}:CURR?")]
        public float DiodeCurrentNominalMaximum_AsReal
        {
            get
            {
                return AsRealFromLaser(DiodeCurrentNominalMaximum);
            }
            set
            {
                DiodeCurrentNominalMaximum = AsRealToLaser(value);
            }
        }

        /// <summary>
        /// A milliamp view over the amp property. A reading of 0.1 A gives 100 mA, and setting 250
        /// mA writes 0.25 A through AsRealToLaser.
        /// </summary>
        [NeverThrows]
        public float DiodeCurrentNominalMaximum_AsReal_mA
        {
            get
            {
                return DiodeCurrentNominalMaximum_AsReal * 1000.0F;
            }
            set
            {
                DiodeCurrentNominalMaximum_AsReal = value / 1000.0F;
            }
        }

        #region LX_Command_Set_2.0.8
        /// <summary>
        /// Query-only. The command constant already ends in "?", and the _AsReal form parses the
        /// reply with AsRealFromLaser.
        /// </summary>
        [DeviceProperty("Field Recal Hours", PropertyUnits.Hours, SCPI = LX_Laser.FieldRecalHours_SCPI, VersionAdded = RESTORE_FACTORY_CAL_VERSION_STRING)]
        public string FieldRecalHours {  get {return SendAndReceive(LX_Laser.FieldRecalHours_SCPI, UnitSuffix); } }
        [DeviceProperty("Field Recal Hours", PropertyUnits.Hours, VersionAdded = RESTORE_FACTORY_CAL_VERSION_STRING)]
        public float FieldRecalHours_AsReal { get { return AsRealFromLaser(FieldRecalHours); } }
        #endregion

        /// <summary>
        /// Query-only. The raw reply text is returned without parsing.
        /// </summary>
        [DeviceProperty("Board Revisions", PropertyUnits.Number, Advanced = true, SCPI = "CAL{0}:TEST:CODE?")]
        public string CalibrationBoardRevisions { get { return SendAndReceive("CAL{0}:TEST:CODE?", UnitSuffix); } }

        /// <summary>
        /// This Get/Set System Noise property is defined for the LX laser type - the 220
        /// renames this command to "SystemSerialPortNoise" - LX Controlled lasers don't have
        /// USB.
        /// </summary>
        public string SystemNoiseLive
        {
            // Every read queries the head and overwrites SystemNoiseCached. This is the only path
            // in this class that refreshes the cache after its first fill.
            get
            {
                SystemNoiseCached = SendAndReceive("SYST{0}:NOIS?", UnitSuffix);
                return SystemNoiseCached;
            }
        }

        [DeviceProperty("System Noise", PropertyUnits.Number, Advanced = true, Cached = true, SCPI = "SYST{0}:NOIS?")]
        public string SystemNoise
        {
            get
            {
                // The first read fills the cache through SystemNoiseLive. Later reads return the
                // stored text without touching the link until SystemNoiseLive is called again.
                if (SystemNoiseCached == null)
                {
                    SystemNoiseCached = SystemNoiseLive;
                }
                return SystemNoiseCached;
            }
        }

        /// <summary>
        /// Get the System Noise value using the int value.
        /// </summary>
        [DeviceProperty("System Noise", PropertyUnits.Number)]
        public int SystemNoise_AsInt
        {
            // Parses the cached text, so it triggers a query only when the cache is still null.
            get { return AsInt(SystemNoise); }
        }

        /// <summary>
        /// Calls to these two methods are left out of the build unless the caller's build defines
        /// GENERATE_NOISE_LOGFILE. Their bodies are empty, so they do nothing even when the calls
        /// are kept.
        /// </summary>
        [Conditional("GENERATE_NOISE_LOGFILE")]
        protected void OpenNoiseLogfile()
        {
        }
        [Conditional("GENERATE_NOISE_LOGFILE")]
        protected void CloseNoiseLogfile()
        {
        }

    }
}
