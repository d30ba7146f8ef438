/*
 * Declares nested helper types and small accessors for the main form. Plain data holders carry
 * operating readings, calibration values and read-only input states as single objects. An enum and
 * an event-args class describe page and device selection changes. Two wrapper classes hold
 * interface references and read temperature limits or device settings through them. The private
 * Get methods each read one property from the currently selected laser, device or mini controller
 * at call time. OpModeComboInitSetting records a laser and its calibration mode so later code can
 * tell when a saved setup no longer applies.
 */
using System;
using System.Resources;

using System.Windows.Forms;
using BravaTorLibrary;
using System.IO.Ports;
using TalreMex;
using SplashScreenLibrary;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor {
public partial class BravaTor : System.Windows.Forms.Form {

public static readonly OC_Version OBICON_MOD_CAL_PRE_V3_VERSION = new OC_Version("1.0.5.15");

/// <summary>
/// Reason can only be assigned here or in a derived class. Cancel is reset to false, so every new
/// instance starts uncanceled.
/// </summary>
public class SelectionOrPageChangedEventArgs {
    // Used to convey an event was canceled by the event recipient
    public bool Cancel;

    // Properties
    public SelectionOrPageChangedEventType Reason { get; protected set; }

    // Constructor
    public SelectionOrPageChangedEventArgs(SelectionOrPageChangedEventType reason) {
        Reason = reason;
        Cancel = false;
    }
}
//=====================================================================================
public class OperatingParameters {
    public Laser SelectedLaser;
    public bool LaserEnabled;
    public Temperature DiodeTemperature;
    public Temperature Temperature1;
    public Temperature Temperature2;
    public float OutputPowerLevel;
    public float OutputCurrentLevel;
}

/// <summary>
/// Fields ending in _AsInt hold raw integer converter values. The float fields hold values already
/// in real units, such as the output current in mA.
/// </summary>
public class CalStatusUpdateParameters {
    public int CalibrationPhotoDiodeDAC_AsInt;
    public int CalibrationPhotoDiodeCurrentADC_AsInt;
    public int CalibrationPowerDAC_AsInt;
    public float DiodeVoltageDrop;
    public float DiodeCathodeVoltage;
    public Temperature DiodeTemperature_AsTemp;
    public float OutputCurrentLevel_AsReal_mA;
}

public class ManCalStatusUpdateParameters {
    public int CalibrationPhotoDiodeCurrentADCAsInt;
    public int CalibrationPowerDACAsInt;
}
public class CalPdStatusUpdateParameters {
    public int CalibrationPhotoDiodeCurrentADCAsInt;
    public int CalAmodPowPfoDAC_AsInt;
}


//=====================================================================================
// Holds copy of ordinarily read-only device states.
// Bits and other data types are converted to Boolean and so on.
private class ReadOnlyGPIO {
    /// <summary>
    /// Records which controller the flags below were read from.
    /// </summary>
    public Mini_Controller SelectedController;
    public bool AutostartSwitch;
    public bool LD5vdcOK;
    public bool InterlockOpen;
    public bool StandbySwitch;
    public bool Rs232Connected;
    public bool SDRConnected;
    public bool Local5vdcOK;
    public bool LOW10vdc;
    public bool USBVbusInterrupt;
}

//=====================================================================================

/// <summary>
///
/// Occurs before a page is selected or the selected device changes. Allows the
/// action to be canceled.
///
/// </summary>
protected delegate void SelectionOrPageChangedEvent(object sender, SelectionOrPageChangedEventArgs e);

public delegate void AnnounceSuspensionDelegate(string message);

private delegate void UpdateOperatingParametersDelegate(OperatingParameters ops);
public enum SelectionOrPageChangedEventType : int {
    PageSelecting,
    PageSelected,
    SeletedDeviceChanged,
    PageDeselecting,
    PageDeselected,
}

/// <summary>
/// Groups the diode and baseplate limit interfaces so limits can be fetched through plain methods.
/// Each getter dereferences its interface field directly, so that field must be assigned before the
/// getter is called.
/// </summary>
private sealed class TemperatureLimitAccess {
    public IAccessDiodeTemperatureAndLimits diodeTempAccess;
    public BravaTor Owner;
    public IAccessBaseplateTemperatureAndLimits accessBpTemp;

    public Temperature GetDiodeTemperatureLimitLow() {
        return diodeTempAccess.DiodeTemperatureLimitLow_AsTemp;

    }

    public Temperature GetDiodeTemperatureLimitHigh() {
        return diodeTempAccess.DiodeTemperatureLimitHigh_AsTemp;

    }

    public Temperature GetBaseplateTemperatureLimitLow() {
        return accessBpTemp.BaseplateTemperatureLimitLow_AsTemp;

    }

    public Temperature GetBaseplateTemperatureLimitHigh() {
        return accessBpTemp.BaseplateTemperatureLimitHigh_AsTemp;
    }
}

/// <summary>
/// These getters read live values from SelectedLaser on every call instead of caching them, so a
/// laser must be selected when they run.
/// </summary>
private float GetDiodeCurrentThresholdRed() {
    return SelectedLaser.DiodeCurrentThresholdRed_AsReal_mA;
}

private float GetNominalPower() {
    return SelectedLaser.NominalPower_AsReal_mW;
}

private float GetMaximumPower() {
    return SelectedLaser.MaximumPower_AsReal_mW;
}

private float GetPowerLevel() {
    return SelectedLaser.PowerLevel_AsReal_mW;
}

private bool GetCalibrationMode() {
    return SelectedLaser.CalibrationMode;
}

/// <summary>
/// Each getter reads one setting through its own interface field, so only getters whose interface
/// has been assigned can be called. Counters and hours come back as strings, just as the interface
/// supplies them.
/// </summary>
private sealed class SettingsAccess {
    public IControlIndicatorLight icil;
    public IControlAutoStart icas;
    public IControlCDRH_Delay iccd;
    public IControlBlankingEnabled icbe;
    public IAccessPowerCycleCount iapcc;
    public IAccessDiodeHours iadh;
    public IAccessSystemHours iash;
    public IInvertModulationInputs iimi;
    public BravaTor Owner;

    public bool GetLaserStatusIndicator() {
        return icil.LaserStatusIndicator_AsBool;
    }

    public bool GetAutoStart() {
        return icas.AutoStart_AsBool;
    }

    public bool GetCdrhDelayEnabled() {
        return iccd.CDRH_DelayEnabled_AsBool;
    }

    public bool GetModulationBlankingEnabled() {
        return icbe.ModulationBlankingEnabled_AsBool;
    }

    public string GetPowerCycleCount() {
        return iapcc.PowerCycleCount;
    }

    public string GetDiodeHours() {
        return iadh.DiodeHours;
    }

    public string GetSystemHours() {
        return iash.SystemHours;
    }

    public bool GetModulationInputInvertedAnalog() {
        return iimi.ModulationInputInverted_Analog_AsBool;
    }

    public bool GetModulationInputInvertedDigital() {
        return iimi.ModulationInputInverted_Digital_AsBool;
    }
}
private class OpModeComboInitSetting {
    private Laser Laser;
    private bool CalMode;

    public OpModeComboInitSetting(Laser laser) {
        Laser = laser;
        CalMode = laser.CalibrationMode;
    }

    /// <summary>
    /// Returns true when the given laser is not equal to the one captured at construction, or when
    /// it has entered calibration mode since then. A laser that has left calibration mode is not
    /// obsolete: captured CalMode true with a current mode of false gives false.
    /// </summary>
    public bool Obsolete(Laser laser) {
        return (
           (laser != Laser) ||
            laser.CalibrationMode && !CalMode
        );
    }
}

//=====================================================================================
private delegate void UpdateReadOnlyGPIOMethod(ReadOnlyGPIO gpio);



/// <summary>
/// Like the laser getters, these read SelectedDevice and SelectedMiniController at call time rather
/// than caching.
/// </summary>
private String GetNickname() {
    return SelectedDevice.Nickname;
}

private String GetSystemTypePublicName() {
    return SelectedDevice.SystemTypePublicName;
}

private String GetSerialNumber() {
    return SelectedDevice.SerialNumber;
}

private string GetPortNameWithUnitSuffix() {
    return SelectedDevice.PortNameWithUnitSuffix;
}

private String GetFirmwareVersion() {
    return SelectedDevice.FirmwareVersion;
}

private string GetAnalogModulationImpedance() {
    return SelectedMiniController.AnalogModulationImpedance;
}

}

}
