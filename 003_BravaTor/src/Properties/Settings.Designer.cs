namespace BravaTor.Properties {
    
    
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Editors.SettingsDesigner.SettingsSingleFileGenerator", "10.0.0.0")]
    internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase {
        
        private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));
        
        public static Settings Default {
            get {
                return defaultInstance;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100,100,650,450")]
        public string MainWindowLocationSize {
            get {
                return ((string)(this["MainWindowLocationSize"]));
            }
            set {
                this["MainWindowLocationSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("100")]
        public string PasswordWindowLocationSize {
            get {
                return ((string)(this["PasswordWindowLocationSize"]));
            }
            set {
                this["PasswordWindowLocationSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("450")]
        public string AreYouSureWindowLocationSize {
            get {
                return ((string)(this["AreYouSureWindowLocationSize"]));
            }
            set {
                this["AreYouSureWindowLocationSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".")]
        public string FileSaveFolder {
            get {
                return ((string)(this["FileSaveFolder"]));
            }
            set {
                this["FileSaveFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute(".")]
        public string FileLoadFolder {
            get {
                return ((string)(this["FileLoadFolder"]));
            }
            set {
                this["FileLoadFolder"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FaultIndicatorFormLocation {
            get {
                return ((string)(this["FaultIndicatorFormLocation"]));
            }
            set {
                this["FaultIndicatorFormLocation"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string ExcludedPortNames {
            get {
                return ((string)(this["ExcludedPortNames"]));
            }
            set {
                this["ExcludedPortNames"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CalCommitFormOffset {
            get {
                return ((string)(this["CalCommitFormOffset"]));
            }
            set {
                this["CalCommitFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AnalogModCalFormOffset {
            get {
                return ((string)(this["AnalogModCalFormOffset"]));
            }
            set {
                this["AnalogModCalFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CalLaserFormOffset {
            get {
                return ((string)(this["CalLaserFormOffset"]));
            }
            set {
                this["CalLaserFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CalPasswordFormOffset {
            get {
                return ((string)(this["CalPasswordFormOffset"]));
            }
            set {
                this["CalPasswordFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string DeviceErrorsFormOffset {
            get {
                return ((string)(this["DeviceErrorsFormOffset"]));
            }
            set {
                this["DeviceErrorsFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FaultsFormOffset {
            get {
                return ((string)(this["FaultsFormOffset"]));
            }
            set {
                this["FaultsFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FormSaveChangesOffset {
            get {
                return ((string)(this["FormSaveChangesOffset"]));
            }
            set {
                this["FormSaveChangesOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string RevisePowerSettingsFormOffset {
            get {
                return ((string)(this["RevisePowerSettingsFormOffset"]));
            }
            set {
                this["RevisePowerSettingsFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SavePersistentSettingsFormOffset {
            get {
                return ((string)(this["SavePersistentSettingsFormOffset"]));
            }
            set {
                this["SavePersistentSettingsFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string FileLoadFilename {
            get {
                return ((string)(this["FileLoadFilename"]));
            }
            set {
                this["FileLoadFilename"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string SelectedTemperatureScale {
            get {
                return ((string)(this["SelectedTemperatureScale"]));
            }
            set {
                this["SelectedTemperatureScale"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string CommExclusionFormOffset {
            get {
                return ((string)(this["CommExclusionFormOffset"]));
            }
            set {
                this["CommExclusionFormOffset"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool OptionSaveLogsToDisk {
            get {
                return ((bool)(this["OptionSaveLogsToDisk"]));
            }
            set {
                this["OptionSaveLogsToDisk"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("CalibrationTable1.txt")]
        public string CalTabFilename {
            get {
                return ((string)(this["CalTabFilename"]));
            }
            set {
                this["CalTabFilename"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NoiseFormLocationSize {
            get {
                return ((string)(this["NoiseFormLocationSize"]));
            }
            set {
                this["NoiseFormLocationSize"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RefreshIntervalDevices {
            get {
                return ((int)(this["RefreshIntervalDevices"]));
            }
            set {
                this["RefreshIntervalDevices"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0")]
        public int RefreshIntervalUI {
            get {
                return ((int)(this["RefreshIntervalUI"]));
            }
            set {
                this["RefreshIntervalUI"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool CommLoggerEnableTraceOutput {
            get {
                return ((bool)(this["CommLoggerEnableTraceOutput"]));
            }
            set {
                this["CommLoggerEnableTraceOutput"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string AlternateLogPathname {
            get {
                return ((string)(this["AlternateLogPathname"]));
            }
            set {
                this["AlternateLogPathname"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool DisableCDRH_DelayWarningMessageDisabled {
            get {
                return ((bool)(this["DisableCDRH_DelayWarningMessageDisabled"]));
            }
            set {
                this["DisableCDRH_DelayWarningMessageDisabled"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool EnableRS232HardwareSignaling {
            get {
                return ((bool)(this["EnableRS232HardwareSignaling"]));
            }
            set {
                this["EnableRS232HardwareSignaling"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool EnableCheckNewerVersion {
            get {
                return ((bool)(this["EnableCheckNewerVersion"]));
            }
            set {
                this["EnableCheckNewerVersion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AdvancedPropertiesSelected {
            get {
                return ((bool)(this["AdvancedPropertiesSelected"]));
            }
            set {
                this["AdvancedPropertiesSelected"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("False")]
        public bool AdvancedCalPropertiesSelected {
            get {
                return ((bool)(this["AdvancedCalPropertiesSelected"]));
            }
            set {
                this["AdvancedCalPropertiesSelected"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("PdCalibrationTable1.txt")]
        public string PdCalTabFilename {
            get {
                return ((string)(this["PdCalTabFilename"]));
            }
            set {
                this["PdCalTabFilename"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("0.5")]
        public string PdCalTabMaxSigma {
            get {
                return ((string)(this["PdCalTabMaxSigma"]));
            }
            set {
                this["PdCalTabMaxSigma"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("")]
        public string NoReminderVersion {
            get {
                return ((string)(this["NoReminderVersion"]));
            }
            set {
                this["NoReminderVersion"] = value;
            }
        }
        
        [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
        [global::System.Configuration.UserScopedSettingAttribute()]
        [global::System.Configuration.DefaultSettingValueAttribute("True")]
        public bool FirstTimeAfterInstall {
            get {
                return ((bool)(this["FirstTimeAfterInstall"]));
            }
            set {
                this["FirstTimeAfterInstall"] = value;
            }
        }
    }
}
