/*
 * Abstract laser device that maps SCPI queries and commands onto typed properties. Raw string
 * properties send a command formatted with UnitSuffix. The _AsReal, _AsBool and _AsInt wrappers
 * convert the reply, and the _mW and _mA wrappers scale it by 1000. Operating mode, laser-enabled
 * state and wavelength are cached in fields. Open starts the polling thread once the base has
 * opened, and each watchdog tick compares emission status with the cached enabled state to raise
 * LaserEnabledChanged. Members marked NeverThrows catch exceptions, report them with ReportError
 * and return a fallback value instead.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConnectionLibrary
{
    [DeviceType("Laser", SourceFilename = "Laser.cs")]
    public abstract class Laser : Device, IControlCDRH_Delay, IAccessDiodeHours, IOperatingModeRead
    {
        /// <summary>
        /// Raised from OnWatchdogTimerTick with the new emission state, only when that state
        /// differs from the cached one.
        /// </summary>
        public Action<bool> LaserEnabledChanged;
        public static readonly Temperature DefaultNominalMinimumTemperature = new CelsiusTemperature(0);
        public static readonly Temperature DefaultNominalMaximumTemperature = new CelsiusTemperature(50);

        /// <summary>
        /// Default mode list: the four standard modes plus Mixed. OperatingModesSupported returns
        /// it unless overridden, and the getter matches the laser's reply against each entry's
        /// SourceArg.
        /// </summary>
        protected static List<OperatingModeTuple> SupportedOperatingModes_OPSLandV1DDL = new List<OperatingModeTuple>()
        {
                Laser.StandardOperatingMode.Power,
                Laser.StandardOperatingMode.Current,
                Laser.StandardOperatingMode.Digital,
                Laser.StandardOperatingMode.Analog,
                new OperatingModeTupleExt(OperatingMode.MIXED, "Mixed", "Mixed Modulation")
        };

        public static class StandardOperatingMode
        {
            public static OperatingModeTuple Power = new OperatingModeTupleInt(OperatingMode.CWP, "CWP", "CW Power");
            public static OperatingModeTuple Current = new OperatingModeTupleInt(OperatingMode.CWC, "CWC", "CW Current");
            public static OperatingModeTuple Digital = new OperatingModeTupleExt(OperatingMode.Digital, "Digital", "Digital Modulation");
            public static OperatingModeTuple Analog = new OperatingModeTupleExt(OperatingMode.Analog, "Analog", "Analog Modulation");
        }

        [NeverThrows]
        [DeviceProperty("Diode Current Threshold Red", PropertyUnits.Amps)]
        public abstract float DiodeCurrentThresholdRed_AsReal { get; }
        /// <summary>
        /// Null until the first read or set. While it is null, LaserEnabled_AsBool queries the
        /// laser, and the first watchdog tick only seeds the value without notifying.
        /// </summary>
        protected bool? LaserEnabled_Cached = null;
        /// <summary>
        /// {0} takes UnitSuffix and {1} the mode's SourceArg; the OperatingMode_AsTuple setter
        /// picks the INT or EXT form from the tuple's Source.
        /// </summary>
        private const string SCPI_SOUR_AM_EXT = "SOUR{0}:AM:EXT {1}";
        private const string SCPI_SOUR_AM_INT = "SOUR{0}:AM:INT {1}";

        /// <summary>
        /// Filled on the first read of Wavelength; a null or empty value causes a fresh query.
        /// </summary>
        protected string WavelengthCached;

        #region Constructors, Open, OnWatchdogTimerTick
        public Laser(Communicator comm) : base(comm)
        {
        }

        public Laser(Communicator communications, int unitIndex) : base(communications, unitIndex)
        {
        }

        public override void Open()
        {
            base.Open();
            // The cache and polling thread start only after base.Open returns, so an exception
            // there skips them.
            LoadCacheAndLaunchPollingThread();
        }

        protected override void OnWatchdogTimerTick()
        {
            base.OnWatchdogTimerTick();
            if (this.IsOpen)
            {
                // Emission status, not the LaserEnabled query, updates LaserEnabled_Cached here,
                // so a value written by the LaserEnabled_AsBool setter is compared against the
                // next observed emission. Example: cache true and emission false gives
                // LaserEnabledChanged(false), and the cache then becomes false.
                bool currentLaserEnabled = SystemStatus_Emission;
                if (LaserEnabled_Cached.HasValue &&                 // Don't notify anyone for first status notice we receive
                    currentLaserEnabled != LaserEnabled_Cached.Value &&
                    LaserEnabledChanged != null)
                {
                    LaserEnabledChanged(currentLaserEnabled);
                }
                LaserEnabled_Cached = currentLaserEnabled;
            }
        }
        #endregion Constructors, Open, OnWatchdogTimerTick

        #region OperatingModes

        public virtual List<OperatingModeTuple> OperatingModesSupported
        {
            get { return SupportedOperatingModes_OPSLandV1DDL; }
        }

        public string[] OperatingModesNames
        {
            get { return OperatingModesSupported.Select(tuple => tuple.Name).ToArray(); }
        }

        public virtual bool SpecialDigitalPhotodiodeCalMode_AsBool
        {
            get
            {
                return false;
            }
            set
            {
                // Reading always gives false and writing throws NotImplementedException, so a
                // subclass that supports this mode must override both accessors.
                throw new NotImplementedException("SpecialDigitalPhotodiodeCalMode_AsBool");
            }
        }

        public OperatingModeTuple OperatingMode_AsTuple_Cached { get; protected set; }

        [DeviceProperty("Operating Mode", PropertyUnits.OperatingMode, SCPI = "SOUR{0}:AM:SOUR", Cached = true)]
        public virtual OperatingModeTuple OperatingMode_AsTuple
        {
            [NeverThrows]
            get
            {
                // The laser is queried only while the cache is null, which happens at first use or
                // after a failed set.
                if (OperatingMode_AsTuple_Cached == null)
                {
                    string src = "Not Received";
                    try
                    {
                        src = SendAndReceive("SOUR{0}:AM:SOUR?", UnitSuffix).ToUpper();
                        // First throws InvalidOperationException when no supported mode's
                        // SourceArg matches the upper-cased reply. That case and any communication
                        // error fall back to DefaultOperatingMode_AsTuple, which is also cached,
                        // so the laser is not asked again until the cache is cleared.
                        OperatingMode_AsTuple_Cached = OperatingModesSupported.First(tuple => String.Compare(tuple.SourceArg, src, StringComparison.OrdinalIgnoreCase) == 0);
                    }
                    catch (InvalidOperationException)
                    {
                        ReportError("Ignoring Laser's report of unsupported operating mode: {0}", src);
                        OperatingMode_AsTuple_Cached = DefaultOperatingMode_AsTuple;
                    }
                    catch (Exception ex)
                    {
                        ReportError("Ignoring exception getting Laser's Operating Mode: {0}", ex.Message);
                        OperatingMode_AsTuple_Cached = DefaultOperatingMode_AsTuple;
                    }
                }
                return OperatingMode_AsTuple_Cached;
            }
            [NeverThrows]
            set
            {
                if (!OperatingModesSupported.Contains(value))
                {
                    ReportError("Ignoring attempt to set Laser {0}'s Operating Mode to {1}", Nickname, value.Mode);
                    return;
                }

                try
                {
                    // A Source that is neither Internal nor External sends nothing, yet the value
                    // is still cached below.
                    switch (value.Source)
                    {
                        case ModulationSource.Internal:
                            SendAndReceiveOK(SCPI_SOUR_AM_INT, UnitSuffix, value.SourceArg);
                            break;
                        case ModulationSource.External:
                            SendAndReceiveOK(SCPI_SOUR_AM_EXT, UnitSuffix, value.SourceArg);
                            break;
                    }
                }
                catch (Exception ex)
                {
                    ReportError("Ignoring exception setting Laser's Operating Mode: {0}", ex.Message);
                    // The cache is cleared, so the getter asks the laser which mode it is in.
                    OperatingMode_AsTuple_Cached = null;
                    return;
                }
                OperatingMode_AsTuple_Cached = value;
            }
        }

        [DeviceProperty("Operating Mode", PropertyUnits.OperatingMode, SCPI = "[Custom]")]
        public OperatingMode OperatingMode_AsEnum
        {
            [NeverThrows]
            get
            {
                return OperatingMode_AsTuple == null ? DefaultOperatingMode_AsEnum : OperatingMode_AsTuple.Mode;
            }
            [NeverThrows]
            set
            {
                try
                {
                    // Finds the first supported tuple with this Mode and passes it to the tuple
                    // setter, which sends the command. An unsupported mode makes First throw
                    // InvalidOperationException, which is reported here.
                    OperatingMode_AsTuple = OperatingModesSupported.First(tuple => tuple.Mode == value);
                }
                catch (InvalidOperationException)
                {
                    ReportError("Ignoring attempt to set Laser {0} to invalid operating mode {1}", Nickname, value);
                }
                catch (Exception exception)
                {
                    ReportError("Impossible error setting Laser {0}'s operating mode: {1}", Nickname, exception.Message);
                }
            }
        }

        [NeverThrows]
        public virtual OperatingModeTuple DefaultOperatingMode_AsTuple
        {
            get { return Laser.StandardOperatingMode.Power; }
        }
        
        [NeverThrows]
        public OperatingMode DefaultOperatingMode_AsEnum
        {
            get { return DefaultOperatingMode_AsTuple.Mode; }
        }

        [DeviceProperty("Laser Enabled", PropertyUnits.Boolean, Cached = true)]
        [NeverThrows]
        public bool LaserEnabled_AsBool
        {
            [NeverThrows]
            get
            {
                // On a failed query false is returned but nothing is cached, so the next read asks
                // the laser again.
                if (!LaserEnabled_Cached.HasValue)
                {
                    try
                    {
                        LaserEnabled_Cached = AsBool(LaserEnabled_Live);
                    }
                    catch (Exception ex)
                    {
                        ReportError("Exception fetching {0}'s LaserEnabled status: {1}", Nickname, ex.Message);
                        return false;
                    }
                }
                return LaserEnabled_Cached.Value;

            }
            [NeverThrows]
            set
            {
                // The cache is updated before the command is sent and keeps the new value even if
                // sending fails.
                LaserEnabled_Cached = value;
                try
                {
                    LaserEnabled_Live = AsOnOff(value);     // Avoid "stacking" returned OK that might result from setter
                    var systemStatus = SystemStatus_Live;      // Solrovio OPSLab Laser systems sometimes suspends "emission on/off" requests
                }
                catch (Exception ex)     // because it wants to do other things and then responds OK later!
                {
                    ReportError("Ignoring Exception while fetching {0}'s LaserEnabled status: {1}", Nickname, ex.Message);
                }
            }
        }

        [CanThrow]
        [DeviceProperty("Laser Enabled", PropertyUnits.Boolean, SCPI="SOUR{0}:AM:STATE?")]
        protected string LaserEnabled_Live
        {
            get { return SendAndReceive("SOUR{0}:AM:STATE?", UnitSuffix); }
            set { SendAndReceiveOK("SOUR{0}:AM:STATE {1}", UnitSuffix, value); }
        }

        [NeverThrows]
        public bool SystemStatus_LaserWarmup
        {
            get { return SystemStatus_Cached.IfBitsSet(SystemStatusCodes.LaserWarmUp); }
        }

        [NeverThrows]
        public virtual bool SystemStatus_LaserReady
        {
            get
            {
                // Ready means that none of the LaserBlockers bits are set in the cached status.
                bool laserReady = !SystemStatus_Cached.IfBitsSet(SystemStatusCodes.LaserBlockers);
                return laserReady;
            }
        }

        #endregion OperatingModes

        #region CDRH_Delay
        [DeviceProperty("CDRH Delay Enabled", PropertyUnits.Boolean, SCPI = "SYST{0}:CDRH?")]
        public string CDRH_DelayEnabled
        {
            get { return SendAndReceive("SYST{0}:CDRH?", UnitSuffix); }
            set { SendAndReceiveOK("SYST{0}:CDRH {1}", UnitSuffix, value); }
        }

        [DeviceProperty("CDRH Delay Enabled", PropertyUnits.Boolean)]
        public bool CDRH_DelayEnabled_AsBool
        {
            // A RenvoLix from the query or the conversion reads as false; other exception types
            // propagate.
            get { try { return AsBool(CDRH_DelayEnabled); } catch (RenvoLix) { return false; } }
            set { CDRH_DelayEnabled = AsOnOff(value); }
        }
        #endregion CDRH_Delay

        #region Status and Faults

        public string GetFaultsString()
        {
            string str = "";
            // The top bit is masked out only for this test, and FaultCodeName receives the full
            // value. Example: 0x80000000 alone gives an empty string.
            if ((SystemFaults_AsUint & (UInt32)0x7FFFFFFF) != 0)
                str = Flags.FaultCodeName(SystemFaults_AsUint);
            return str;
        }

        public string GetStatusString()
        {
            // Checks run in priority order: faults, then warm-up, then for a ready laser CDRH
            // delay, emission with the live power level, or Ready. A laser that is neither warming
            // up nor ready shows its operating mode name.
            string status = GetFaultsString();
            if (status != "")
                return status; // if fault exists, return fault string
            if (SystemStatus_LaserWarmup)
                return "Warm Up";
            if (SystemStatus_LaserReady)
            {
                if (SystemStatus_CDRH_Delay)
                    return "CDRH Delay";
                else if (SystemStatus_Emission)
                    return "Emitting @ " + PowerLevel_AsReal_mW + " mW";
                else
                    return "Ready";
            }
            else
                return OperatingMode_AsTuple.Name;
        }

        public bool IsWaiting
        {
            get
            {
                // Any fault bit, including the top bit that GetFaultsString ignores, means the
                // laser is not waiting.
                if (SystemFaults_AsUint != 0)
                    return false;
                return SystemStatus_CDRH_Delay ||
                       Flags.TrueIffFlagsSet(SystemStatus_AsUint, SystemStatusCodes.LaserWarmUp);
            }
        }

        #endregion Status and Faults
        #region Calibration

        public string WavelengthRaw
        {
            get { return SendAndReceive("SYST{0}:INF:WAV?", UnitSuffix); }
            // Writes go through SendAndReceiveCal, as the other calibration setters do, rather
            // than the SendAndReceiveOK used for operating values.
            set { SendAndReceiveCal("SYST{0}:INF:WAV {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Wavelength", PropertyUnits.NanoMeters, SCPI = "SYST{0}:INF:WAV?", Calibration = true, Cached = true)]
        public string Wavelength
        {
            get
            {
                if (String.IsNullOrEmpty(WavelengthCached))
                    WavelengthCached = WavelengthRaw;
                // A reply of the literal text "wavelength" is replaced by "640", and that
                // replacement is cached.
                if (WavelengthCached == "wavelength")
                    WavelengthCached = "640";
                return WavelengthCached;
            }
            set { WavelengthRaw = value; }
        }

        [DeviceProperty("Wavelength", PropertyUnits.NanoMeters, Calibration = true)]
        public int Wavelength_AsInt
        {
            // A RenvoLix raised while reading or parsing gives 0.
            get { try { return AsInt(Wavelength); } catch (RenvoLix) { return 0; } }
            set { Wavelength = value.ToString(); }
        }

        [DeviceProperty("Calibration Date", PropertyUnits.Date, SCPI = "SYST{0}:INF:CDATE?", Calibration = true)]
        public string CalibrationDate
        {
            get { return UnQuote(SendAndReceive("SYST{0}:INF:CDATE?", UnitSuffix)); }
            set { SendAndReceiveCal("SYST{0}:INF:CDATE \"{1}\"", UnitSuffix, value); }
        }

        [DeviceProperty("Nominal Power", PropertyUnits.Watts, SCPI = "SOUR{0}:POW:NOM?", Calibration = true)]
        [NeverThrows]
        public string NominalPower
        {
            // Any failure is reported and the string "0.1" is returned, so NominalPower_AsReal
            // still has a value to parse.
            get { try { return SendAndReceive("SOUR{0}:POW:NOM?", UnitSuffix); } catch (Exception ex) { ReportError("Ignoring exception getting {0}'s Nominal Power: {1}", Nickname, ex.Message); } return "0.1"; }
            set { try { SendAndReceiveCal("SOUR{0}:POW:NOM {1}", UnitSuffix, value); } catch (Exception ex) { ReportError("Ignoring exception setting {0}'s Nominal Power: {1}", Nickname, ex.Message); } }
        }

        [DeviceProperty("Nominal Power", PropertyUnits.Watts, Calibration = true)]
        public float NominalPower_AsReal
        {
            get { return AsRealFromLaser(NominalPower); }
            // The value is converted with AsRealToLaser and sent through the NominalPower setter,
            // whose own catch reports failures instead of throwing them.
            set { NominalPower = AsRealToLaser(value); }
        }

        public float NominalPower_AsReal_mW
        {
            get { return NominalPower_AsReal * 1000; }
            set { NominalPower_AsReal = value / 1000; }
        }

        [NeverThrows]
        public virtual float MinimumPower_AsReal_mW
        {
            get { return 0; }
            set { }
        }

        [NeverThrows]
        public virtual float MaximumPower_AsReal_mW
        {
            // 1100 converts watts to milliwatts and adds 10 percent: a nominal 0.1 W gives 110 mW.
            get { return NominalPower_AsReal * 1100; }
            set { }
        }

        [DeviceMethod("Clear Diode Hours", SCPI = "SYST{0}:DIOD:HOUR:CLE", Calibration=true)]
        public void ClearDiodeHours()
        {
            SendAndReceiveOK("SYST{0}:DIOD:HOUR:CLE", UnitSuffix);
        }

        #endregion Calibration

        #region Power Rating

        [DeviceProperty("Power Rating", PropertyUnits.Watts, SCPI = "SYST{0}:INF:POW?", Reserved = true)]
        public string PowerRating
        {
            get { return SendAndReceive("SYST{0}:INF:POW?", UnitSuffix); }
        }

        [DeviceProperty("Power Rating", PropertyUnits.Watts, Reserved = true)]
        public float PowerRating_AsReal
        {
            get { return AsRealFromLaser(PowerRating); }
        }

        public float PowerRatingAsRealmW
        {
            get { return PowerRating_AsReal * 1000; }
        }
        #endregion Power Rating

        #region DiodeHours

        [DeviceProperty("Diode Hours", PropertyUnits.Hours, SCPI = "SYST{0}:DIOD:HOUR?")]
        public String DiodeHours
        {
            get { return SendAndReceive("SYST{0}:DIOD:HOUR?", UnitSuffix); }
        }

        [DeviceProperty("Diode Hours", PropertyUnits.Hours)]
        public float DiodeHours_AsReal
        {
            get { return AsRealFromLaser(DiodeHours); }
        }
        #endregion

        #region GraphThresholds

        [NeverThrows]
        public int DiodeCurrentThresholdRed_AsReal_mA { get { return (int)(DiodeCurrentThresholdRed_AsReal * 1000); } }

        [NeverThrows]
        public int DiodeCurrentGraphTickLargeFrequency
        {
            get
            {
                int diodeThreshold_mA = 50;
                try
                {
                    diodeThreshold_mA = DiodeCurrentThresholdRed_AsReal_mA;
                }
                catch (Exception ex) { ReportError("DiodeCurrentGraphTickLargeFrequency: ignoring " + ex.Message); }
                // Example: a red threshold of 1.5 A is 1500 mA and gives 100, 0.3 A gives 50, and
                // 0.1 A gives 20, as does a failed read that leaves the 50 mA default.
                return diodeThreshold_mA > 1000 ? 100 : diodeThreshold_mA >= 200 ? 50 : 20;  // This looks good (for Valor)
            }
        }
        /// <summary>
        /// Places one large tick above the red threshold: 300 mA gives 50 + 300 = 350.
        /// </summary>
        [NeverThrows]
        public int DiodeCurrentGraphMaximum { get { return DiodeCurrentGraphTickLargeFrequency + DiodeCurrentThresholdRed_AsReal_mA; } }
        #endregion


        #region OutputCurrentLevel
        [DeviceMinMaxActual("Diode Current", PropertyUnits.Amps, MinMaxActual.Actual)]
        [DeviceProperty("Output Current Level", PropertyUnits.Amps, SCPI = "SOUR{0}:POW:CURR?")]
        public string OutputCurrentLevel
        {
            get { return SendAndReceive("SOUR{0}:POW:CURR?", UnitSuffix); }
        }

        [DeviceProperty("Output Current Level", PropertyUnits.Amps)]
        [DeviceMinMaxActual("Diode Current", PropertyUnits.Amps, MinMaxActual.Actual)]
        public float OutputCurrentLevel_AsReal
        {
            get { return AsRealFromLaser(OutputCurrentLevel); }
        }

        public virtual float OutputCurrentLevel_AsReal_mA
        {
            get { return OutputCurrentLevel_AsReal * 1000; }
        }

        public float OutputCurrentLevel_AsReal_mW_OpModeQualified
        {
            // Gives 0 when the current mode's tuple has CurrentEnabled false; otherwise it gives
            // the live current in mA.
            get { return OperatingMode_AsTuple.CurrentEnabled ? OutputCurrentLevel_AsReal_mA : 0; }
        }

        #endregion OutputCurrentLevel

        #region PowerLevel

        [DeviceProperty("Power Level", PropertyUnits.Watts, SCPI = "SOUR{0}:POW:LEV:IMM:AMPL?")]
        public string PowerLevel
        {
            get { return SendAndReceive("SOUR{0}:POW:LEV:IMM:AMPL?", UnitSuffix); }
            set { SendAndReceiveOK("SOUR{0}:POW:LEV:IMM:AMPL {1}", UnitSuffix, value); }
        }

        [DeviceProperty("Power Level", PropertyUnits.Watts)]
        public float PowerLevel_AsReal
        {
            get { return AsRealFromLaser(PowerLevel); }
            set { PowerLevel = AsRealToLaser(value); }
        }

        public float PowerLevel_AsReal_mW
        {
            get { return PowerLevel_AsReal * 1000; }
            set { PowerLevel_AsReal = value / 1000; }
        }

        public float PowerLevel_AsReal_Percent
        {
            // Example: 50 mW against a 100 mW nominal gives 50. A nominal of 0 yields Infinity or
            // NaN, because float division does not throw.
            get { return 100 * PowerLevel_AsReal_mW / NominalPower_AsReal_mW; }
        }

        public string PowerLevel_mW
        {
            // Invariant culture keeps the decimal point whatever the locale. The setter parses
            // user text with AsRealFromUser and divides by 1000 on its way to the watt setter.
            get { return PowerLevel_AsReal_mW.ToString(System.Globalization.CultureInfo.InvariantCulture); }
            set { PowerLevel_AsReal_mW = AsRealFromUser(value); }
        }

        public float OutputPowerLevel_AsReal_mW_OpModeQualified
        {
            get { return OperatingMode_AsTuple.PowerEnabled ? PowerLevel_AsReal_mW : 0; }
        }

        #endregion PowerLevel
    }
}
