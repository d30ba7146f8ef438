/*
 * Declares the capability interfaces that device classes implement, so a caller reaches one
 * feature of a device (hour counters, temperatures, modulation settings or the power calibration
 * table) by casting to the interface rather than to a concrete class. Most pair a reading with a
 * setter or a Clear method. Three extend another, so a test for the base also matches them:
 * IOperatingModeReadWrite extends IOperatingModeRead, IPowerCalibration extends IAccessPowerTable,
 * and IAccessInternalTemperatureAndLimits extends IAccessInternalTemperature.
 */
using System.Collections.Generic;

namespace ConnectionLibrary
{
    // Interfaces the device classes declare. Each carries the members its callers use through it;
    // the ones only ever type-tested are plain markers.

    /// <summary>
    /// Implemented by DevicePropertyList; MultiDictionary adds members through it.
    /// </summary>
    public interface IDevicePropertyList
    {
        void AddMember(DeviceMember item);
    }

    public interface ISubDeviceEnumeration
    {
        /// <summary>
        /// Nothing here requires this count to equal ConnectedDevices.Count, so a caller that
        /// relies on that must check it.
        /// </summary>
        int SubdevicesEnumeration_AsInt { get; }
        List<Device> ConnectedDevices { get; }
    }

    public interface IDeviceHasController
    {
        Controller Controller { get; }
    }

    public interface IOperatingModeRead { }
    public interface IOperatingModeReadWrite : IOperatingModeRead { }

    public interface IControlCDRH_Delay
    {
        bool CDRH_DelayEnabled_AsBool { get; set; }
    }

    public interface IAccessDiodeHours
    {
        /// <summary>
        /// Hour and count readings come back as strings, so callers that need numbers parse them.
        /// The Clear methods return nothing, so the only way to confirm a reset is to read the
        /// property again.
        /// </summary>
        string DiodeHours { get; }
        void ClearDiodeHours();
    }

    public interface IControlIndicatorLight
    {
        bool LaserStatusIndicator_AsBool { get; set; }
    }

    public interface IControlAutoStart
    {
        bool AutoStart_AsBool { get; set; }
    }

    public interface IAccessPowerCycleCount
    {
        string PowerCycleCount { get; }
        void ClearPowerCycleCount();
    }

    public interface IAccessSystemHours
    {
        string SystemHours { get; }
        void ClearSystemHours();
    }

    public interface IAccessBaseplateTemperatureAndLimits
    {
        /// <summary>
        /// The measured temperature is read-only while both limits can be set, and nothing here
        /// keeps the low limit below the high one.
        /// </summary>
        Temperature BaseplateTemperature_AsTemp { get; }
        Temperature BaseplateTemperatureLimitLow_AsTemp { get; set; }
        Temperature BaseplateTemperatureLimitHigh_AsTemp { get; set; }
    }

    /// <summary>
    /// The app reads an LX laser's internal temperature as IAccessInternalTemperature.
    /// </summary>
    public interface IAccessInternalTemperatureAndLimits : IAccessInternalTemperature { }

    public interface IAccessDiodeTemperatureSetPoint
    {
        Temperature DiodeSetPointTemperature_AsTemp { get; set; }
        Temperature DiodeTemperature_AsTemp { get; }
    }

    public interface IAccessBrfTemperatureAndLimits { }
    public interface IAccessLboTemperatureAndLimits { }

    public interface IControlBlankingEnabled
    {
        bool ModulationBlankingEnabled_AsBool { get; set; }
    }

    public interface IAnalogModulationFieldCal
    {
        /// <summary>
        /// AmodPowerFieldRecalForm treats a false return as failure and shows EstimatedFieldCalTime
        /// to the user as seconds.
        /// </summary>
        bool AnalogModulationFieldRecalibration();
        int EstimatedFieldCalTime { get; }
    }

    public interface ISpecialDigitalPhotodiodeCalMode
    {
        bool SpecialDigitalPhotodiodeCalMode_AsBool { get; set; }
    }

    public interface IAccessPowerTable
    {
        /// <summary>
        /// An entry is read through three out parameters and written with the same three values,
        /// addressed by index. The interface sets no index range.
        /// </summary>
        void GetPowerCalibrationTableEntry(int index, out float power, out int adc_count, out int pd_count);
        void SetPowerCalibrationTableEntry(int index, float power, int adc_count, int pd_count);
        PowerCalbrationTable LoadPowerCalibrationTable();
    }

    /// <summary>
    /// The app hands a power-calibration laser on as IAccessPowerTable, so this extends it.
    /// </summary>
    public interface IPowerCalibration : IAccessPowerTable
    {
        OperatingMode PowerCalibrationOperatingMode { get; }
        int AutoPowerCalPhotodiodeCurrentAdcHot { get; }
        int AutoPowerCalPhotodiodeCurrentAdcWarm { get; }
        int AutoPowerCalPhotodiodeCurrentAdcCold { get; }
        int CalibrationPowerDAC_AsInt { get; set; }
        int CalibrationVoltageDAC_AsInt { get; set; }
        int CalibrationPhotoDiodeOffset_AsInt { get; set; }
        int CalibrationPhotoDiodeGain_AsInt { get; set; }
        int CalibrationPhotoDiodeCurrent_AsInt { get; }
        /// <summary>
        /// DiodeTemperature_AsTemp also appears in IAccessDiodeTemperatureSetPoint with the same
        /// type, so a class implementing both can serve both with one public property.
        /// </summary>
        Temperature DiodeTemperature_AsTemp { get; }
        Temperature DiodeTemperatureLimitLow_AsTemp { get; }
        Temperature DiodeTemperatureLimitHigh_AsTemp { get; }
        float NominalPower_AsReal_mW { get; set; }
        float DiodeVoltageDrop_AsReal { get; }
        float DiodeCathodeVoltage_AsReal { get; }
        float OutputCurrentLevel_AsReal_mA { get; }
        string StartAutomaticPowerCalibration(float value);
    }

    public interface ICalibrationCommit
    {
        /// <summary>
        /// CalCommitSectionAll and the section argument are both strings, so the one can be passed
        /// straight to CalibrationCommit. WaitCalibrationComplete takes its limit in seconds and
        /// answers with a bool.
        /// </summary>
        string CalCommitSectionAll { get; }
        void CalibrationCommit(string section);
        bool WaitCalibrationComplete(int timeout_in_seconds);
    }

    public interface IAccessAnalogModulationIndicies
    {
        string AnalogModulationIndexLow { get; set; }
        string AnalogModulationIndexHigh { get; set; }
        /// <summary>
        /// Each index is exposed both as text and as an int, and the interface does not say how the
        /// two forms stay in step.
        /// </summary>
        int AnalogModulationIndexLow_AsInt { get; set; }
        int AnalogModulationIndexHigh_AsInt { get; set; }
    }

    public interface IDiodeCurrent { }

    public interface IInvertModulationInputs
    {
        bool ModulationInputInverted_Analog_AsBool { get; set; }
        bool ModulationInputInverted_Digital_AsBool { get; set; }
    }

    public interface ICommunicationsTimeoutEnable
    {
        bool CommunicationsTimeoutEnable_AsBool { get; set; }
    }

    public interface IAccessAnalogModulationImpedance { }
    public interface ISharedModulation { }
    public interface IControlControllerAutoStart { }
    public interface IRemoteControlCommands { }
}
