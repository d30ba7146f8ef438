namespace ConnectionLibrary
{
    /// <summary>
    /// Raised by the detectors and the device list when a device comes or goes.
    /// </summary>
    public delegate void DeviceConnectionEvent(Device device);

    /// <summary>
    /// The work a PollingThread does on each pass.
    /// </summary>
    public delegate void PollingThreadEventHandler();

    /// <summary>
    /// Units of a device member; the name is shown in the UI. OnOff, Celsius and Lot are the app's
    /// own units: no library member carries them.
    /// </summary>
    public enum PropertyUnits
    {
        NoUnits, Number, Temperature, Boolean, Amps, Watts, Volts, Hours, NanoMeters, OperatingMode, Date, Ohms,
        OnOff, Celsius, Lot
    }

    /// <summary>
    /// Attributes.cs indexes {"Min","Max","Actual"} with these, so the values stay 0, 1, 2.
    /// </summary>
    public enum MinMaxActual { Min = 0, Max = 1, Actual = 2 }

    public enum ExclusionReason
    {
        NotExcluded, CannotAccess, UserExclusion, Temporary, NotWanted, NotConnected, NotCoherent, NotResponsive
    }

    public enum ModulationSource { Internal, External }

    /// <summary>
    /// The library's modes, then the app's names: an app name for a library mode is an alias of it;
    /// Calibration, Standby and Idle are modes no laser here reports.
    /// </summary>
    public enum OperatingMode
    {
        CWC, CWP, HSS, Pulse, Analog, Digital, DIGSO, Unknown, MIXED, MIXSO,
        ConstantPower = CWP, Constant_Power = CWP, Power = CWP, ConstantCurrent = CWC,
        DigitalModulation = Digital, AnalogModulation = Analog,
        MixedModulation = MIXED, MixedSmallSignalModulation = MIXSO,
        Calibration, Standby, Idle
    }

    /// <summary>
    /// Optional features, answered by Device.Implements from the firmware version. The app's names
    /// are aliases of the library feature with the same version gate.
    /// </summary>
    public enum Feature
    {
        OBIS_Plus, AnalogCalibration_V3, OldestSupporttedHwFw, SpecialDigitalPhotodiodeCalMode, NewCommitMods,
        ControllerAutoStartSwitch, AnalogModulationGainMini, RestoreFactoryCalSettings, LaserDiodePowerStatus,
        ModCalCorrectedValues, CalBlankingLevelAndAssociated, AnalogModulationImpedance,
        DIODE_POWER = LaserDiodePowerStatus,
        SPECIAL_DIGITAL_PHOTODIODE_CAL_MODE = SpecialDigitalPhotodiodeCalMode,
        AnalogModulation_FactoryCal = RestoreFactoryCalSettings,   // restore factory cal (SOUR:POW:UNC)
        AnalogModulation_FieldCal = OBIS_Plus,                     // field recal (SOUR:POW:CAL) needs OBIS_Plus
        AmOperationMode = CalBlankingLevelAndAssociated,           // blanking level and power monitor DACs
        OP_PFCF_ParametersReportedVia_ADMN_PRVC = ModCalCorrectedValues, // corrected CFG/CFO read-backs
        AutoPowCalPD = OldestSupporttedHwFw,                       // "Calibration requires firmware version 1.0"
        AmodIndicies = OldestSupporttedHwFw,                       // CAL:AMOD:IND has no version gate
        // Named by the app's laser monitor only; no device here implements them.
        LaserEnabled = 100, OperatingMode, DigitalSlotInterlockStatus, InterlockStatusesOut, ADC_Monitoring, Ired_Monitoring, Status
    }

    /// <summary>
    /// Status word bits (SYST:STAT?, 8 hex digits). The app's other spellings are aliases.
    /// </summary>
    [System.Flags]
    public enum SystemStatusCodes : uint
    {
        LaserFault = 0x00000001,
        LaserEmission = 0x00000002,
        LaserReady = 0x00000004,
        Standby = 0x00000008,
        CDRH_Delay = 0x00000010,
        LaserHWFault = 0x00000020,
        LaserError = 0x00000040,            // errors queued
        LaserCalibrated = 0x00000080,
        LaserWarmUp = 0x00000100,
        LaserModulating = 0x00000200,
        LaserCalibrating = 0x00000800,
        LaserDiodePower = 0x00001000,
        OperatingHoursLimitViolated = 0x00002000,
        SecurityCodeAuthorized = 0x00004000,
        AnyInterlock = 0x00008000,
        OperatorCtrl = 0x00010000,
        KeySwitchOpen = 0x02000000,
        InterlockOpen = 0x04000000,
        LasersEnumerated = 0x08000000,
        RemoteActive = 0x10000000,
        ControllerError = 0x20000000,
        ControllerFault = 0x40000000,
        ControllerIndicator = 0x80000000,

        // A fault on the device itself (Flags.PrimaryStatus).
        LaserFaultFlags = LaserFault | LaserHWFault,
        // Any of these keeps a laser from being ready (Laser/OBIS_Laser.SystemStatus_LaserReady).
        LaserBlockers = LaserFault | LaserHWFault | LaserWarmUp | LaserCalibrating | AnyInterlock
                      | KeySwitchOpen | InterlockOpen | ControllerFault,

        // The app's spellings
        Fault = LaserFault, FAULT = LaserFault, WARNINGS = LaserFault, Fault_With_Reset = LaserFault,
        Emission = LaserEmission, EMISSION = LaserEmission, EmissionEnabled = LaserEmission, SP_CW_Enable = LaserEmission,
        Ready = LaserReady, READY = LaserReady,
        STAND_BY = Standby, SP_Ready = Standby,
        CDRH_DELAY = CDRH_Delay,
        HardwareFault = LaserHWFault, General_Fault = LaserHWFault,
        ErrorInQueue = LaserError, ERROR = LaserError,
        PowerCalibration = LaserCalibrated,
        Warmup = LaserWarmUp, WARM_UP = LaserWarmUp,
        DigitalModulation = LaserModulating,
        DiodePowerEnabled = LaserDiodePower, LD12V_OK = LaserDiodePower,
        KeyswitchOff = KeySwitchOpen, KEYSWITCH_OPEN = KeySwitchOpen,
        HeadEnumerated = LasersEnumerated, SDR_VALID = LasersEnumerated,
        RemoteConnection = RemoteActive, REMOTE_ACTIVE = RemoteActive,
        ControllerErrorInQueue = ControllerError, CONTROLLER_ERROR = ControllerError,
        IsController = ControllerIndicator,
    }

    /// <summary>
    /// Fault word bits (SYST:FAUL?, 8 hex digits): laser faults in the low 20 bits, controller
    /// faults under 0x40000000. The app's other spellings are aliases.
    /// </summary>
    [System.Flags]
    public enum SystemFaultCodes : uint
    {
        BasePlateTemp = 0x1,
        DiodeTemp = 0x2,
        InternalTemp = 0x4,
        Interlock = 0x8,
        I2C_Error = 0x10,
        OverCurrent = 0x20,
        LaserChecksum = 0x40,
        LaserChecksumRecovery = 0x80,
        BufferOverflow = 0x100,
        WarmupLimit = 0x200,
        TecDriver = 0x400,
        RS485 = 0x800,
        DIODE_TEMP_LIMIT = 0x1000,
        LASER_READY = 0x2000,
        FATAL_ERROR = 0x4000,
        Startup_Error = 0x8000,
        Watchdog_Reset_Error = 0x10000,
        DiodeEndLife = 0x20000,
        CalibrationFailed = 0x40000,
        ControllerChecksum = 0x40100000,

        // The app's spellings
        Fault_Baseplate_Temp = BasePlateTemp, BaseTempFault = BasePlateTemp,
        Fault_Diode_Temp = DiodeTemp, DiodeTempFault = DiodeTemp,
        Fault_Internal_Temp = InternalTemp, CpuTempFault = InternalTemp,
        Fault_Laser_Interlock = Interlock, LockFault = Interlock,
        Fault_Laser_I2C = I2C_Error, I2cFault = I2C_Error,
        Fault_Laser_OverCurrent = OverCurrent, AmpsFault = OverCurrent,
        Fault_Laser_Checksum = LaserChecksum,
        Fault_Laser_Checksum_Recovery = LaserChecksumRecovery,
        Fault_Laser_Message_Buffer_Overflow = BufferOverflow,
        Fault_Laser_Warmup_Time_Limit = WarmupLimit,
        Fault_Laser_TEC_Driver = TecDriver,
        Fault_RS485 = RS485,
        Fault_Laser_Diode_Temp_Limit = DIODE_TEMP_LIMIT,
        Fault_Laser_Power_Timeout = LASER_READY,
        Fault_Laser_Fatal_Error = FATAL_ERROR,
        Fault_Diode_Driver = Startup_Error, DeviceBootFault = Startup_Error,
        FATAL_system_watchdog_reset = Watchdog_Reset_Error,
        Fault_Controller_Checksum = ControllerChecksum, BootFault = ControllerChecksum,
        // No library bit matches these three app names; they get bits of their own.
        Fault_Laser_Photo_Diode = 0x80000,
        SystemFault = 0x40000000,            // a controller fault word (Flags.FaultCodeName)
        Fault_Controller_Indicator = 0x80000000, // the word came from a controller (masked out as a fault)
    }
}
