/*
 * Drives the SR laser through text commands sent by inherited helpers, mostly with UnitSuffix
 * filling the {0} slot. Open opens the communicator, turns handshaking on and the prompt off, and
 * starts the polling thread only if both settings succeed. Most readings come as a string property
 * that queries the device, paired with an _AsReal, _AsInt, _AsBool or _AsTemp twin that converts
 * the text. The calibration commit and automatic power calibration suspend polling and resume it
 * in a finally block. The power table is read and written row by row through PowerCalbrationTable.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Threading;

namespace ConnectionLibrary
{
    [DeviceType("SR", SourceFilename = "SR_Laser.cs", IconBasename = "Ray_DevType.bmp")]
    public class SR_Laser : Laser, IInvertModulationInputs, IAccessInternalTemperature, IAccessDiodeTemperatureAndLimits, IAccessDiodeHours, IControlCDRH_Delay, IPowerCalibration, ICalibrationCommit, IAccessPowerTable, IDiodeCurrent, IOperatingModeRead
    {
        /// <summary>
        /// Given to SendAndReceive ahead of the command by StartAutomaticPowerCalibration, which is
        /// the only call here that passes such a value.
        /// </summary>
        public const int AUTO_CAL_TIMEOUT = 240000;
        /// <summary>
        /// These are the same command roots that the modulation properties below spell out inline,
        /// so changing a constant does not change those properties.
        /// </summary>
        public const string ModulationInputInverted_Analog_SCPI = "SOUR:AM:APOL";
        public const string ModulationInputInverted_Digital_SCPI = "SOUR:AM:DPOL";

        /// <summary>
        /// Shared by every instance. The static constructor fills it once, and
        /// OperatingModesSupported returns this same list object, so a caller that changes it
        /// changes it for all SR lasers.
        /// </summary>
        static List<OperatingModeTuple> SupportedOperatingModes;

        /// <summary>
        /// WaitCalibrationComplete sets this only when the status bit clears in time; a timed-out
        /// wait leaves the earlier value in place.
        /// </summary>
        public long CalibrationElapsedMilliseconds;

        #region Automatic Power Calibration Photodiode Current ADC
        /// <summary>
        /// These are fixed values, and no device command is sent to get them.
        /// </summary>
        [NeverThrows]
        public int AutoPowerCalPhotodiodeCurrentAdcHot { get { return 3625; } }
        [NeverThrows]
        public int AutoPowerCalPhotodiodeCurrentAdcWarm { get { return 3562; } }
        [NeverThrows]
        public int AutoPowerCalPhotodiodeCurrentAdcCold { get { return 3250; } }
        #endregion

        #region Constructors and Version_Specific 
        public SR_Laser(Communicator comm)
            : base(comm)
        {
            // The type code is stored without asking the device.
            SystemTypeCached = "SR";
        }
        public override void Open()
        {
            // Do this before calling Open
            this.Communications.Open();

            // If either setting throws, the error is logged, Close is called, and the method
            // returns without setting IsOpen and without starting polling.
            try
            {
                // Enable Handshaking, in case it was not already enabled.
                HandshakingEnabledAsBool = true;

                // Disable sending the prompt after each command (only needed for RS-232, but does not hurt over any comms type)
                PromptModeEnabledAsBool = false;

                // This is reached only when both settings were accepted.
                IsOpen = true;
            }
            catch (Exception e)
            {
                Log.Error("Device Open error: " + e.Message);
                Close();
                return;
            }

            // Runs only on the success path, after IsOpen has been set.
            LoadCacheAndLaunchPollingThread();
        }

        /// <summary>
        /// Runs once, before the type is first used, and fixes the supported modes to power, analog
        /// and digital in that order.
        /// </summary>
        static SR_Laser()
        {
            SupportedOperatingModes = new List<OperatingModeTuple>();

            SupportedOperatingModes.Add(StandardOperatingMode.Power);
            SupportedOperatingModes.Add(StandardOperatingMode.Analog);
            SupportedOperatingModes.Add(StandardOperatingMode.Digital);
        }
        public override List<OperatingModeTuple> OperatingModesSupported
        {
            get
            {
                return SupportedOperatingModes;
            }
        }

        // Using this approach because it is easier to reference a Tuple from a method rather than an enumeration value
        // (or an instance of an enumeration value).
        public override OperatingModeTuple OperatingMode_AsTuple
        {
            [NeverThrows]
            get { return base.OperatingMode_AsTuple; }
            [NeverThrows]
            set
            {
                // Setting a different mode only reports an error; the mode is never changed here.
                // Setting the current mode does nothing at all.
                if (value != base.OperatingMode_AsTuple)
                {
                    ReportError("Ignoring attempt to set SR laser operating mode to: {0}", value.Mode);
                }
            }
        }

        [NeverThrows]
        public override OperatingModeTuple DefaultOperatingMode_AsTuple { get { return StandardOperatingMode.Power; } }


        /// <summary>
        /// Reads the mode through DefaultOperatingMode_AsEnum rather than querying the device.
        /// </summary>
        [NeverThrows]
        public OperatingMode PowerCalibrationOperatingMode { get { return DefaultOperatingMode_AsEnum; } }

        public override bool Implements(Feature feature)
        {
            // Only OldestSupporttedHwFw gets true. Every other feature, NewCommitMods included,
            // gets false from this override, and those answers decide the branches in
            // CalibrationCommit.
            switch (feature)
            {
                // All of the CoSine Apps started supporting SR devices right away:
                //  So return "true" for all "OldestSupporttedHwFw" queries:
                case Feature .OldestSupporttedHwFw:
                    return true;

                default:
                    return false;
            }
        }
        #endregion

        #region Diode Current
        [DeviceProperty("Diode Current Threshold Red", PropertyUnits.Amps)]
        [NeverThrows]
        public override float DiodeCurrentThresholdRed_AsReal
        {
            get
            {
                // The red threshold is 10% over the nominal maximum; for example, a 2.0 A nominal
                // gives 2.2 A. Each read queries the nominal value again.
                return DiodeCurrentNominalMaximum_AsReal * 1.1f;
            }
        }
        /// <summary>
        /// The nominal-maximum getter returns this as text when its query throws, so a failed query
        /// does not propagate from that getter.
        /// </summary>
        public double DEFAULT_MAX_CURRENT_LEVEL = 0.1;
        #endregion

        #region Diode Current Nominal Maximum (Amps)
        [DeviceProperty("Diode Current Nominal Maximum", PropertyUnits.Amps, SCPI = "CAL{0}:CURR?", Calibration = true)]
        [NeverThrows]
        public string DiodeCurrentNominalMaximum
        {
            get
            {
                // Any exception is reported and swallowed, and the default level is returned
                // instead.
                try
                {
                    return SendAndReceive("CAL{0}:CURR?", UnitSuffix);
                }
                catch (Exception exc)
                {
                    this.ReportError("Ignoring exception trying to fetch nominal current: {0}", exc.Message);
                }
                return DEFAULT_MAX_CURRENT_LEVEL.ToString();
            }

            set
            {
                // A failed write is reported but not rethrown, so the setter gives callers no sign
                // of whether the value reached the device.
                try
                {
                    SendAndReceiveCal("CAL{0}:CURR {1}", UnitSuffix, value);
                }
                catch (Exception exc)
                {
                    this.ReportError("Ignoring exception trying to change nominal current: {0}", exc.Message);
                }
            }
        }
        [DeviceProperty("Diode Current Nominal Maximum", PropertyUnits.Amps, SCPI = "CAL{0}:CURR?", Calibration = true)]
        [NeverThrows]
        public float DiodeCurrentNominalMaximum_AsReal
        {
            // Both directions go through the string property, so its fallback value and its error
            // swallowing apply here too.
            get { return AsRealFromLaser(DiodeCurrentNominalMaximum); }
            set { DiodeCurrentNominalMaximum = AsRealToLaser(value); }
        }
        #endregion

        #region Diode Temperature and Limits
        #region Diode Temperature
        /// <summary>
        /// Fixed limits of 20 and 55 degrees Celsius; the device is never queried for them.
        /// </summary>
        Temperature Default_DiodeTemperatureLimitLow_AsTemp = new CelsiusTemperature(20);
        Temperature Default_DiodeTemperatureLimitHigh_AsTemp = new CelsiusTemperature(55);

        /// <summary>
        /// Each read passes the stored Celsius value through ToDefaultScale again rather than
        /// keeping a converted copy.
        /// </summary>
        public Temperature DiodeTemperatureLimitLow_AsTemp { get { return this.Default_DiodeTemperatureLimitLow_AsTemp.ToDefaultScale; } }
        public Temperature DiodeTemperatureLimitHigh_AsTemp { get { return this.Default_DiodeTemperatureLimitHigh_AsTemp.ToDefaultScale; } }

        public string GetDiodeTemperature(Temperature.Scale scale)
        {
            // The scale's ToString text fills {1}, after UnitSuffix in {0}.
            return SendAndReceive("SOUR{0}:TEMP:DIOD? {1}", UnitSuffix, scale.ToString());
        }
        public string GetDiodeTemperature()
        {
            // Temperature.CurrentScale is read at the moment of the call.
            return GetDiodeTemperature(Temperature.CurrentScale);
        }

        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Actual, SCPI = "SOUR{0}:TEMP:DIOD? {1}")]
        public string DiodeTemperature { get { return GetDiodeTemperature(); } }
        [DeviceMinMaxActual("Diode Temperature", PropertyUnits.Temperature, MinMaxActual.Actual)]
        public Temperature DiodeTemperature_AsTemp
        {
            // Sends a fresh query on every read; nothing is cached.
            get
            {
                return AsTemperature(DiodeTemperature);
            }
        }
        #endregion
        #endregion

        #region Internal Temperature
        public string GetInternalTemperature(Temperature.Scale scale)
        {
            // Same command shape as the diode query, with INT in place of DIOD, so the scale text
            // again fills {1}.
            return SendAndReceive("SOUR{0}:TEMP:INT? {1}", UnitSuffix, scale.ToString());
        }
        public string GetInternalTemperature()
        {
            return GetInternalTemperature(Temperature.CurrentScale);
        }

        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Actual, SCPI = "SOUR{0}:TEMP:INT? {1}")]
        public string InternalTemperature
        {
            get { return GetInternalTemperature(); }
        }
        [DeviceMinMaxActual("Internal Temperature", PropertyUnits.Temperature, MinMaxActual.Actual)]
        public Temperature InternalTemperature_AsTemp
        {
            get
            {
                // Sends a fresh query on every read and converts the returned text with
                // AsTemperature.
                return AsTemperature(InternalTemperature);
            }
        }
        #endregion

        #region (SR_Laser) Modulation Input Inverted, Analog
        [DeviceProperty("Modulation Input Inverted, Analog", PropertyUnits.Boolean, SCPI = "SOUR:AM:APOL", Advanced = true)]
        public string ModulationInputInverted_Analog
        {
            get
            {
                // Sent as a plain query with no arguments.
                return SendAndReceive("SOUR:AM:APOL?");
            }
            set
            {
                // The value goes in as {0}. This command has no unit suffix, unlike the CAL
                // commands.
                SendAndReceiveOK("SOUR:AM:APOL {0}", value);
            }
        }
        #region (SR_Laser) Modulation Input Inverted, Analog, as Boolean and String
        [DeviceProperty("Modulation Input Inverted, Analog", PropertyUnits.Boolean, Advanced = true)]
        public bool ModulationInputInverted_Analog_AsBool
        {
            get
            {
                // A RenvoLix raised while querying or converting reads as false, so a failed read
                // looks the same as a normal setting. Other exception types still propagate.
                try { return AsBool(ModulationInputInverted_Analog); }
                catch (RenvoLix) { return false; }
            }
            set
            {
                // AsOnOff turns the bool into the text that the string setter sends as {0}.
                ModulationInputInverted_Analog = AsOnOff(value);
            }
        }
        #endregion
        #endregion

        #region (SR_Laser) Modulation Input Inverted, Digital
        /// <summary>
        /// Specifies whether the digital polarity of the Modulation Input Inverted, Digital is normal or inverted.
        /// 
        /// The digital modulation input will provide power control of the laser.  If polarity is inverted,
        /// the laser will turn off when the digital modulation input is a logic ‘1’ and the laser will turn
        /// on when the digital modulation input is a logic ‘0’.  Normal polarity allows the laser to turn
        /// off when the digital modulation input is a logic ‘0’ and the laser will turn on when the
        /// digital modulation input is a logic ‘1’.
        /// 
        /// (Enumerated value, "ON|OFF".  Supports queries.  Power up default = ON)
        /// </summary>
        [DeviceProperty("Modulation Input Inverted, Digital", PropertyUnits.Boolean, SCPI = "[Custom]", Advanced = true)]
        public string ModulationInputInverted_Digital
        {
            get
            {
                // Sent as a plain query with no arguments.
                return SendAndReceive("SOUR:AM:DPOL?");
            }
            set
            {
                SendAndReceiveOK("SOUR:AM:DPOL {0}", value);
            }
        }
        [DeviceProperty("Modulation Input Inverted, Digital", PropertyUnits.Boolean, Advanced = true)]
        public bool ModulationInputInverted_Digital_AsBool
        {
            get
            {
                // Handled the same way as the analog form: a RenvoLix becomes false, and other
                // exceptions propagate.
                try { return AsBool(ModulationInputInverted_Digital); }
                catch (RenvoLix) { return false; }
            }
            set
            {
                // The bool is turned into text by AsOnOff before it is sent.
                ModulationInputInverted_Digital = AsOnOff(value);
            }
        }
        #endregion

        #region Power Calibration Table Entry
        [DeviceMethod("Set Power Calibration Table Entry", Calibration = true, SCPI = "CAL{0}:POW:TABLE {1},{2},{3},{4}")]
        [NeverThrows]
        public void SetPowerCalibrationTableEntry(string index, string power, string adc_count, string pd_count)
        {
            try
            {
                // The index and counts go out exactly as the caller gave them, in slots {1} to
                // {4}. Any exception is reported and swallowed.
                SendAndReceive("CAL{0}:POW:TABLE {1},{2},{3},{4}", UnitSuffix, index, power, adc_count, pd_count);
            }
            catch (Exception exc)
            {
                this.ReportError("Ignoring exception while setting power table entry: {0}", exc.Message);
            }
        }

        [NeverThrows]
        [DeviceMethod("Get PowerCalibration Table Entry", Calibration = true, SCPI = "CAL{0}:POW:TABLE? {1}")]
        public string GetPowerCalibrationTableEntry(int index)
        {
            try
            {
                return SendAndReceive("CAL{0}:POW:TABLE? {1}", UnitSuffix, index);
            }
            catch (Exception exc)
            {
                this.ReportError("Ignoring exception while getting power table entry: {0}", exc.Message);
            }
            // The fallback has three zero fields, so the out overload still parses it, giving all
            // zeros.
            return "0,0,0";
        }
        #endregion

        #region Client side SetPowerCalibrationTableEntry and GetPowerCalibrationTableEntry
        [DeviceMethod("Set Power Calibration Table Entry", Calibration = true, SCPI = "CAL{0}:POW:TABLE {1},{2},{3},{4}")]
        [NeverThrows]
        public void SetPowerCalibrationTableEntry(int index, float power, int adc_count, int pd_count)
        {
            // Power is converted with AsRealToLaser and the counts with plain ToString. For
            // example, row 2 with counts 3000 and 800 passes "2", the power text, "3000" and "800"
            // to the string overload.
            SetPowerCalibrationTableEntry(index.ToString(), AsRealToLaser(power), adc_count.ToString(), pd_count.ToString());
        }

        [NeverThrows]
        [DeviceMethod("Get PowerCalibration Table Entry", Calibration = true, SCPI = "CAL{0}:POW:TABLE? {1}")]
        public void GetPowerCalibrationTableEntry(int index, out float power, out int adc_count, out int pd_count)
        {
            // Zeroed first, so a short or failed reply leaves all three outputs at 0.
            power = 0;
            adc_count = 0;
            pd_count = 0;

            string response = GetPowerCalibrationTableEntry(index);
            string[] words = response.Split(',');

            // With fewer than three comma fields the zeros stay, and fields past the third are
            // ignored. A reply such as x,3000,800 gives the power converted from x, 3000 and 800.
            if (words.Length >= 3)
            {
                power = AsRealFromLaser(words[0]);
                adc_count = AsInt(words[1]);
                pd_count = AsInt(words[2]);
            }
        }
        #endregion

        #region Load Power Calibration Table
        [DeviceMethod("Load Power Calibration Table", Calibration = true, SCPI = "[Custom]")]
        [NeverThrows]
        public PowerCalbrationTable LoadPowerCalibrationTable()
        {
            // The new table fills itself by asking this laser for each row through
            // IAccessPowerTable.
            PowerCalbrationTable table = new PowerCalbrationTable();
            table.Load(this);
            return table;
        }


        [NeverThrows]
        [DeviceMethod("Load Power Calibration Table", Calibration = true, SCPI = "[Custom]")]
        public void SavePowerCalibrationTable(PowerCalbrationTable table)
        {
            // The table writes its rows back to this laser through IAccessPowerTable.
            table.Save(this);
        }
        #endregion

        #region Laser Calibration Values
        #region Calibration Commit
        public string CalCommitSectionAll
        {
            get
            {
                return ""; // Empty string 
            }
        }

        [DeviceMethod("Calibration Commit", Calibration = true, Slow = true, SCPI = "CAL{0}:COMMIT")]
        public void CalibrationCommit()
        {
            // The no-argument form sends CalCommitSectionAll as the section.
            CalibrationCommit(CalCommitSectionAll);
        }

        [DeviceMethod("Calibration Commit", Calibration = true, Slow = true, SCPI = "CAL{0}:COMMIT")]
        public void CalibrationCommit(string section)
        {
            // Returns before sending any command if that feature is reported missing; this class's
            // Implements reports it present.
            if(!Implements(Feature.OldestSupporttedHwFw))
            {
                return;
            }
                
            // Polling stays suspended from before the command until after the optional wait. The
            // finally block resumes it even when an exception other than a timeout escapes.
            this.SuspendPollingThread("Cal Commit");
            try
            {
                try
                {
                    SendAndReceiveCal("CAL{0}:COMMIT {1}", UnitSuffix, section);
                }
                catch (TimeoutException)
                { // can occur for "MC" versions sometimes because they don't respond until after the commit has completed. 
                }

                // With this class's Implements, NewCommitMods is false, so the wait runs only when
                // a derived type reports that feature.
                if(Implements(Feature.NewCommitMods))
                {
                    WaitCalibrationComplete(10);
                }
            }
            finally
            {
                this.ResumePollingThread("Cal Commit");
            }
        }
        /// <summary>
        /// Polls every 500 ms until status bit 0x800 clears. It returns false on timeout, and
        /// otherwise returns true only when fault bit 0x40000 is clear.
        /// </summary>
        public bool WaitCalibrationComplete(int timeout_in_seconds)
        {
            // For example, 10 seconds gives 10000 ms.
            int timeout = timeout_in_seconds * 1000;
            Stopwatch timeoutBeginWatch = Stopwatch.StartNew();

            // The loop always sleeps once before the first status read. The time check comes
            // before each sleep, so a 10 s limit can run up to about half a second past 10000 ms
            // before false is returned.
            do
            {
                if (timeoutBeginWatch.ElapsedMilliseconds > timeout)
                {
                    return false;
                }

                Thread.Sleep(500);
            } while ((this.SystemStatus_Live_AsUint & 0x800u) != 0u);

            // Recorded only when the wait completes, never on timeout.
            this.CalibrationElapsedMilliseconds = timeoutBeginWatch.ElapsedMilliseconds;
            return (this.SystemFaults_AsUint & 0x40000u) == 0u;
        }
        #endregion // Calibration Commit

        [DeviceMethod("Start Automatic Power Calibration", Calibration = true, SCPI = "CAL{0}:POW:AUT {1}")]
        public string StartAutomaticPowerCalibration(string value)
        {
            // Polling resumes even if SendAndReceive throws.
            this.SuspendPollingThread("Power Calibration");
            try
            {
                // Unlike every other query in this class, this one passes AUTO_CAL_TIMEOUT ahead
                // of the command.
                return SendAndReceive(AUTO_CAL_TIMEOUT, "CAL{0}:POW:AUT {1}", UnitSuffix, value);
            }
            finally
            {
                this.ResumePollingThread("Power Calibration");
            }
        }
        [DeviceMethod("Start Automatic Power Calibration", Calibration = true, SCPI = "CAL{0}:POW:AUT {1}")]
        public string StartAutomaticPowerCalibration(float value)
        {
            // The power is turned into text with AsRealToLaser, and the string overload then
            // handles polling and sending.
            return StartAutomaticPowerCalibration(AsRealToLaser(value));
        }

        [DeviceProperty("Diode Voltage", PropertyUnits.Volts, Advanced = true, SCPI = "CAL{0}:VOLT:DIOD?")]
        public string DiodeVoltageDrop
        {
            get
            {
                // Read-only; each get sends the query again.
                return SendAndReceive("CAL{0}:VOLT:DIOD?", UnitSuffix);
            }
        }
        [DeviceProperty("Diode Voltage", PropertyUnits.Volts, Advanced = true)]
        public float DiodeVoltageDrop_AsReal
        {
            get
            {
                // Converts fresh query text on each read, so a failed query surfaces here, with no
                // fallback value.
                return AsRealFromLaser(DiodeVoltageDrop);
            }
        }

        [DeviceProperty("Diode Cathode Voltage", PropertyUnits.Volts, Advanced = true, SCPI = "CAL{0}:VOLT:CATH?")]
        public string DiodeCathodeVoltage
        {
            get
            {
                // Read-only; each get sends the query again.
                return SendAndReceive("CAL{0}:VOLT:CATH?", UnitSuffix);
            }
        }
        [DeviceProperty("Diode Cathode Voltage", PropertyUnits.Volts, Advanced = true)]
        public float DiodeCathodeVoltage_AsReal
        {
            get
            {
                return AsRealFromLaser(DiodeCathodeVoltage);
            }
        }

        #region Calibration Power DAC
        [DeviceProperty("Calibration Power DAC", PropertyUnits.Number, Bits = 12, Reserved = true, SCPI = "CAL{0}:POW:SET?")]
        public string CalibrationPowerDAC
        {
            get
            {
                // The getter uses plain SendAndReceive, while the setter goes through
                // SendAndReceiveCal like the other calibration writes.
                return SendAndReceive("CAL{0}:POW:SET?", UnitSuffix);
            }
            set
            {
                this.SendAndReceiveCal("CAL{0}:POW:SET {1}", UnitSuffix, value);
            }
        }
        [DeviceProperty("Calibration Power DAC", PropertyUnits.Number, Bits = 12, Reserved = true)]
        public int CalibrationPowerDAC_AsInt
        {
            get
            {
                return AsInt(this.CalibrationPowerDAC);
            }
            // Bits = 12 is only attribute metadata; no range check happens here, so any int is
            // sent as its decimal text.
            set
            {
                this.CalibrationPowerDAC = value.ToString();
            }
        }
        #endregion
        #region Calibration Voltage DAC
        [DeviceProperty("Calibration Voltage DAC", PropertyUnits.Number, Bits = 12, Reserved = true, SCPI = "CAL{0}:VOLT:SET?")]
        public string CalibrationVoltageDAC
        {
            get
            {
                // Same pattern as the power DAC: the getter uses SendAndReceive and the setter
                // uses SendAndReceiveCal.
                return SendAndReceive("CAL{0}:VOLT:SET?", UnitSuffix);
            }
            set
            {
                this.SendAndReceiveCal("CAL{0}:VOLT:SET {1}", UnitSuffix, value);
            }
        }
        [DeviceProperty("Calibration Voltage DAC", PropertyUnits.Number, Bits = 12, Reserved = true)]
        public int CalibrationVoltageDAC_AsInt
        {
            get
            {
                return AsInt(this.CalibrationVoltageDAC);
            }
            // No range check is made here; the int is sent as its decimal text.
            set
            {
                this.CalibrationVoltageDAC = value.ToString();
            }
        }
        #endregion
        #region Calibration Photo Diode Gain
        [DeviceProperty("Calibration Photo Diode Gain", PropertyUnits.Number, Bits = 8, Calibration = true, Advanced = true, SCPI = "CAL{0}:GAIN:SET?")]
        public string CalibrationPhotoDiodeGain
        {
            get
            {
                // The getter uses SendAndReceive and the setter uses SendAndReceiveCal, with the
                // value in {1}.
                return SendAndReceive("CAL{0}:GAIN:SET?", UnitSuffix);
            }
            set
            {
                this.SendAndReceiveCal("CAL{0}:GAIN:SET {1}", UnitSuffix, value);
            }
        }
        [DeviceProperty("Calibration Photo Diode Gain", PropertyUnits.Number, Bits = 8, Advanced = true, Calibration = true)]
        public int CalibrationPhotoDiodeGain_AsInt
        {
            get
            {
                return AsInt(this.CalibrationPhotoDiodeGain);
            }
            // Bits = 8 on the attribute does not limit the value; any int is sent as its decimal
            // text.
            set
            {
                this.CalibrationPhotoDiodeGain = value.ToString();
            }
        }
        #endregion
        #region Calibration Photo Diode Offset
        [DeviceProperty("Calibration Photo Diode Offset", PropertyUnits.Number, Bits = 12, Calibration = true, Advanced = true, SCPI = "CAL{0}:OFFS:SET?")]
        public string CalibrationPhotoDiodeOffset
        {
            get
            {
                // The getter uses SendAndReceive and the setter uses SendAndReceiveCal, with the
                // value in {1}.
                return SendAndReceive("CAL{0}:OFFS:SET?", UnitSuffix);
            }
            set
            {
                this.SendAndReceiveCal("CAL{0}:OFFS:SET {1}", UnitSuffix, value);
            }
        }
        [DeviceProperty("Calibration Photo Diode Offset", PropertyUnits.Number, Bits = 12, Advanced = true, Calibration = true)]
        public int CalibrationPhotoDiodeOffset_AsInt
        {
            get
            {
                return AsInt(this.CalibrationPhotoDiodeOffset);
            }
            // No range check is made here; the int is sent as its decimal text.
            set
            {
                this.CalibrationPhotoDiodeOffset = value.ToString();
            }
        }
        #endregion
        #region Calibration Photo Diode Current
        /// <summary>
        /// The string form is protected and writable, but the public int form below only reads, so
        /// writes must come from this class or a subclass.
        /// </summary>
        [DeviceProperty("Calibration Photo Diode Current", PropertyUnits.Number, Bits = 12, Advanced = true, Calibration = true, SCPI = "CAL{0}:VPDL?")]
        protected string CalibrationPhotoCurrentADC
        {
            get
            {
                return SendAndReceive("CAL{0}:VPDL?", UnitSuffix);
            }
            set
            {
                this.SendAndReceiveCal("CAL{0}:VPDL {1}", UnitSuffix, value);
            }
        }
        [DeviceProperty("Calibration Photo Diode Current", PropertyUnits.Number, Bits = 12, Advanced = true, Calibration = true)]
        public int CalibrationPhotoDiodeCurrent_AsInt
        {
            get
            {
                // Each read sends the query again and converts the reply with AsInt.
                return AsInt(this.CalibrationPhotoCurrentADC);
            }
        }
        #endregion
        #endregion
    }
}
