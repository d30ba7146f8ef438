/*
 * Creates the main form's controls, suspends their layout and configures the status tab's fault
 * and status indicator lights.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading; // for thread
using System.IO; // need for file I/O.
using System.Diagnostics; // need it for process calls

using TalreMex;

namespace BravaTor
{
	public partial class BravaTor : Form
	{
		/// <summary>
		/// Configuration stops partway through a control's settings and continues in
		/// InitializeComponentPart2 through Part6, which are called in that order at the end.
		/// </summary>
		private void InitializeComponent()
		{
            components = new System.ComponentModel.Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(BravaTor));
            this.tabStatus = new System.Windows.Forms.TabPage();
            this.groupBoxSystemFaults = new System.Windows.Forms.GroupBox();
            this.indicatorFaultWatchdogReset = new TalreMex.IndicatorLight();
            this.imageListLightsRed = new System.Windows.Forms.ImageList(this.components);
            this.indicatorFaultStartupError = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserFatalError = new TalreMex.IndicatorLight();
            this.textBoxSystemFaultsHexBits = new System.Windows.Forms.TextBox();
            this.indicatorFaultLaserDiodeTempLimit = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserReadyTimeout = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserPhotoDiode = new TalreMex.IndicatorLight();
            this.indicatorFaultRS485 = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserTecDriver = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserWarmupLimit = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserBufferOverflow = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserChecksumRecovery = new TalreMex.IndicatorLight();
            this.indicatorFaultControllerIndicator = new TalreMex.IndicatorLight();
            this.imageListBlueLights = new System.Windows.Forms.ImageList(this.components);
            this.indicatorFaultControllerChecksum = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserChecksum = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserOverCurrent = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserI2C = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserInterlock = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserInternalTemp = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserDiodeTemp = new TalreMex.IndicatorLight();
            this.indicatorFaultLaserBasePlateTemp = new TalreMex.IndicatorLight();
            this.groupBoxSystemStatus = new System.Windows.Forms.GroupBox();
            this.indicatorStatusLaserDiodePower = new TalreMex.IndicatorLight();
            this.imageListGreenLights = new System.Windows.Forms.ImageList(this.components);
            this.indicatorStatusLaserModulation = new TalreMex.IndicatorLight();
            this.textBoxSystemStatusHexBits = new System.Windows.Forms.TextBox();
            this.indicatorStatusControllerKeySwitchOpen = new TalreMex.IndicatorLight();
            this.imageListLightsYellow = new System.Windows.Forms.ImageList(this.components);
            this.indicatorStatusControllerInterlockOpen = new TalreMex.IndicatorLight();
            this.indicatorStatusWarmupLaser = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserCalGood = new TalreMex.IndicatorLight();
            this.imageListCalGoodLight = new System.Windows.Forms.ImageList(this.components);
            this.indicatorStatusControllerIndicator = new TalreMex.IndicatorLight();
            this.indicatorStatusControllerRemoteActive = new TalreMex.IndicatorLight();
            this.indicatorStatusControllerFault = new TalreMex.IndicatorLight();
            this.indicatorStatusControllerErrorsQueued = new TalreMex.IndicatorLight();
            this.indicatorStatusControllerEnumeration = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserErrorsQueued = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserHWFault = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserCDRH_Delay = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserStandby = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserReady = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserEmission = new TalreMex.IndicatorLight();
            this.indicatorStatusLaserFault = new TalreMex.IndicatorLight();
            this.imageListLightsGreenYellow = new System.Windows.Forms.ImageList(this.components);
            this.imageListGreenYellowRed = new System.Windows.Forms.ImageList(this.components);
            this.imageListWhiteLights = new System.Windows.Forms.ImageList(this.components);
            this.Main_StatusStrip = new System.Windows.Forms.StatusStrip();
            this.toolStripSplitButton1 = new System.Windows.Forms.ToolStripSplitButton();
            this.HelpAbout_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.CurrentDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.ConnectedDeviceStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.OpsModeStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.EmissionStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.CDRH_DelayStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.CalibrationStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.ModificationStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.RefreshThreadStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.SystemNoiseStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.tabMain = new System.Windows.Forms.TabControl();
            this.tabPageOperations = new System.Windows.Forms.TabPage();
            this.groupBoxOpsTemps = new System.Windows.Forms.GroupBox();
            this.DiodeSetTempSlider = new TalreMex.LinearSlider();
            this.OpsTemperatureGraph2 = new TalreMex.LinearGraph();
            this.OpsTemperatureGraph1 = new TalreMex.LinearGraph();
            this.groupBoxOpsOutLevels = new System.Windows.Forms.GroupBox();
            this.CurrentSlider = new TalreMex.LinearSlider();
            this.buttonClearPower = new System.Windows.Forms.Button();
            this.buttonSetPower = new System.Windows.Forms.Button();
            this.PowerLevel = new System.Windows.Forms.TextBox();
            this.PowerSlider = new TalreMex.LinearSlider();
            this.OperatingModegroupBox = new System.Windows.Forms.GroupBox();
            this.buttonLaserStartStop = new System.Windows.Forms.Button();
            this.OpModeCombo = new System.Windows.Forms.ComboBox();
            this.tabPageUtility = new System.Windows.Forms.TabPage();
            this.Prefs_InvertModInputs = new System.Windows.Forms.GroupBox();
            this.PrefsDigitalModInvertedCheckBox = new System.Windows.Forms.CheckBox();
            this.PrefsAnalogModInvertedCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.buttonChooseLogfileFolder = new System.Windows.Forms.Button();
            this.OptionSaveLogsToDisk = new System.Windows.Forms.CheckBox();
            this.groupBoxPreferencesSelectedDevice = new System.Windows.Forms.GroupBox();
            this.PrefsVersionNumberTextBox = new System.Windows.Forms.TextBox();
            this.label21 = new System.Windows.Forms.Label();
            this.liveEditPreferencesNickname = new TalreMex.LiveEditUserControl();
            this.textBoxPreferencesPort = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxPreferencesDeviceType = new System.Windows.Forms.TextBox();
            this.label14 = new System.Windows.Forms.Label();
            this.textBoxPreferencesSerial = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox16 = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.liveEditUIRefreshInterval = new TalreMex.LiveEditUserControl();
            this.liveEditStatusRefreshInterval = new TalreMex.LiveEditUserControl();
            this.groupBox8 = new System.Windows.Forms.GroupBox();
            this.OptionBlankingEnabledcheckBox = new System.Windows.Forms.CheckBox();
            this.LaserIndicatorEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.OptionAutoStartCheckBox = new System.Windows.Forms.CheckBox();
            this.OptionCDRHEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBoxSelectedTempScale = new System.Windows.Forms.GroupBox();
            this.TemperatureScaleComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxDeviceHistory = new System.Windows.Forms.GroupBox();
            this.textBoxUtilityPowerCycles = new System.Windows.Forms.TextBox();
            this.ClearHistory_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearHistoryToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.textBoxUtilityDiodeHours = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxUtilitySystemHours = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.AnalogModGroupBox = new System.Windows.Forms.GroupBox();
            this.AnalogModImpedanceComboBox = new System.Windows.Forms.ComboBox();
            this.groupBoxUserSettings = new System.Windows.Forms.GroupBox();
            this.buttonSaveUserSettings = new System.Windows.Forms.Button();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxUserSetting2 = new System.Windows.Forms.TextBox();
            this.textBoxUserSetting1 = new System.Windows.Forms.TextBox();
            this.textBoxUserSetting0 = new System.Windows.Forms.TextBox();
            this.textBoxUserSetting3 = new System.Windows.Forms.TextBox();
            this.groupBox15 = new System.Windows.Forms.GroupBox();
            this.RestoreFactoryCalButton = new System.Windows.Forms.Button();
            this.buttonUserFieldPowerCalibration = new System.Windows.Forms.Button();
            this.EditCommPortExclusionListButton = new System.Windows.Forms.Button();
            this.buttonResetSelectedDevice = new System.Windows.Forms.Button();
            this.tabPageControllerInfo = new System.Windows.Forms.TabPage();
            this.dgvDeviceInfo = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PropertiesGrid_contextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveDeviceSettingsToFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAdvancedSettingsInfoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.PropertiesTempScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.celciusPropScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fahrenheitPropScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tabPagePersistentSettings = new System.Windows.Forms.TabPage();
            this.CalDataGridView = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Units = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalPropGrid_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.saveChangesToPersistantSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.abandonChangesToPersistentSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadChangesFromExternalFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAllSettingsToExternalFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.showAdvancedSettingsCalToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.setAllDatePropertesToTodaysDateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.reLoadSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CalPropTempScaleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.celciusCalPropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.fahrenheitCalPropToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxCopySettingsToFromFile = new System.Windows.Forms.GroupBox();
            this.buttonSaveSettings = new System.Windows.Forms.Button();
            this.buttonLoadSettings = new System.Windows.Forms.Button();
            this.groupBoxPermanantSettings = new System.Windows.Forms.GroupBox();
            this.buttonApplyChanges = new System.Windows.Forms.Button();
            this.buttonAbandonChanges = new System.Windows.Forms.Button();
            this.tabPageCalVoltageAndPower = new System.Windows.Forms.TabPage();
            this.CommitCalButton = new System.Windows.Forms.Button();
            this.PhotoDacGroupBox = new System.Windows.Forms.GroupBox();
            this.AutoPowCalSetPDOffset = new System.Windows.Forms.Button();
            this.CalPhotoDiodeGainNumericSlider = new TalreMex.SliderNumericUserControl();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxPhotoDiodeOffset = new System.Windows.Forms.TextBox();
            this.CalPhotoDiodeCurrentLinearGraph = new TalreMex.LinearGraph();
            this.buttonVoltCalEmissionStartStop = new System.Windows.Forms.Button();
            this.groupBoxDiodeMeasurements = new System.Windows.Forms.GroupBox();
            this.CalDiodeTemp_Graph = new TalreMex.LinearGraph();
            this.AutoCalOutputCurrentGraph = new TalreMex.LinearGraph();
            this.linearGraphDiodeVoltage = new TalreMex.LinearGraph();
            this.linearGraphCathodeVoltage = new TalreMex.LinearGraph();
            this.groupBoxAutomaticPowerCalibration = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.buttonAutoCal = new System.Windows.Forms.Button();
            this.ActualPowerTextBox = new System.Windows.Forms.TextBox();
            this.groupBoxPowerDAC = new System.Windows.Forms.GroupBox();
            this.CalPowerDacNumericSlider = new TalreMex.SliderNumericUserControl();
            this.groupBoxVoltageDAC = new System.Windows.Forms.GroupBox();
            this.CalVoltageDacNumericSlider = new TalreMex.SliderNumericUserControl();
            this.tabPagePowerCalTable = new System.Windows.Forms.TabPage();
            this.CalAmodIndiciesGroupBox = new System.Windows.Forms.GroupBox();
            this.CalAmodIndexHighTextBox = new System.Windows.Forms.TextBox();
            this.CalAmodIndexLowTextBox = new System.Windows.Forms.TextBox();
            this.label18 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.buttonManCalSaveFile = new System.Windows.Forms.Button();
            this.buttonManCalLoadFile = new System.Windows.Forms.Button();
            this.buttonManCalClearNewSetting = new System.Windows.Forms.Button();
            this.textBoxManCalPrompt = new System.Windows.Forms.TextBox();
            this.buttonManCalAddNewSettings = new System.Windows.Forms.Button();
            this.buttonManCalStartNewTable = new System.Windows.Forms.Button();
            this.groupBoxManCalPower = new System.Windows.Forms.GroupBox();
            this.ManCalPowerDACsliderNumeric = new TalreMex.SliderNumericUserControl();
            this.buttonManCalOnOff = new System.Windows.Forms.Button();
            this.buttonManCalResetDevice = new System.Windows.Forms.Button();
            this.buttonManCalAbandonChanges = new System.Windows.Forms.Button();
            this.buttonManCalSaveChanges = new System.Windows.Forms.Button();
            this.dataGridViewLaserPowerCalTable = new System.Windows.Forms.DataGridView();
            this.TableIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.TablePowerLevel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DAC_Count = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PdCount = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.tabPageModCalPdTable = new System.Windows.Forms.TabPage();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.CalPdPage_MaxSigmaTextBox = new System.Windows.Forms.TextBox();
            this.CalPdPage_AutoFillTableButton = new System.Windows.Forms.Button();
            this.CalPdPage_AutoFillSettingButton = new System.Windows.Forms.Button();
            this.CalPdPage_Grid = new System.Windows.Forms.DataGridView();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.CalPdPage_StatusTextbox = new System.Windows.Forms.TextBox();
            this.groupBox4 = new System.Windows.Forms.GroupBox();
            this.CalPdTab_PfoSlider = new TalreMex.SliderNumericUserControl();
            this.CalPdPage_OnOffButton = new System.Windows.Forms.Button();
            this.CalPdPage_SaveFileButton = new System.Windows.Forms.Button();
            this.CalPdPage_LoadFileButton = new System.Windows.Forms.Button();
            this.CalPdPage_ClearNewButton = new System.Windows.Forms.Button();
            this.CalPdPage_StartNewButton = new System.Windows.Forms.Button();
            this.CalPdPage_AbandonChangesButton = new System.Windows.Forms.Button();
            this.CalPdPage_CommitChangesButton = new System.Windows.Forms.Button();
            this.CalPdPage_AddNewButton = new System.Windows.Forms.Button();
            this.tabPageModulationCal = new System.Windows.Forms.TabPage();
            this.PrevFieldCalResultsGroupBox = new System.Windows.Forms.GroupBox();
            this.ModCalCorrectedCFGtextBox = new System.Windows.Forms.TextBox();
            this.ModCalCorrectedCFOtextBox = new System.Windows.Forms.TextBox();
            this.ModCalStartStopButton = new System.Windows.Forms.Button();
            this.ModCalOpModeCombo = new System.Windows.Forms.ComboBox();
            this.ModCalAbandonChangesButton = new System.Windows.Forms.Button();
            this.ModCalSaveChangesButton = new System.Windows.Forms.Button();
            this.ModCalPowerLevelGroupBox = new System.Windows.Forms.GroupBox();
            this.ModCalPowerLevelSlider = new TalreMex.SliderNumericUserControl();
            this.ModCalOpticalFeedbackGroupBox = new System.Windows.Forms.GroupBox();
            this.ModCalPfgSlider = new TalreMex.SliderNumericUserControl();
            this.ModCalPfoSlider = new TalreMex.SliderNumericUserControl();
            this.ModCalCurrentFeedbackGroupBox = new System.Windows.Forms.GroupBox();
            this.ModCalCfgSlider = new TalreMex.SliderNumericUserControl();
            this.ModCalCfoSlider = new TalreMex.SliderNumericUserControl();
            this.ModCalPowerMonitorSlider = new TalreMex.SliderNumericUserControl();
            this.ModCalBlankingLevelSlider = new TalreMex.SliderNumericUserControl();
            this.tabPageModInputCal = new System.Windows.Forms.TabPage();
            this.ModInputCal_AbandonButton = new System.Windows.Forms.Button();
            this.ModInputCal_CommitButton = new System.Windows.Forms.Button();
            this.ModInputCal_GainSlider = new TalreMex.SliderNumericUserControl();
            this.ModInputCal_OffsetSlider = new TalreMex.SliderNumericUserControl();
            this.tabGPIO_Test = new System.Windows.Forms.TabPage();
            this.labelGpioErrorMessage = new System.Windows.Forms.Label();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.USBVbusInterrupt = new TalreMex.IndicatorLight();
            this.LOW10vdc = new TalreMex.IndicatorLight();
            this.Local5vdcOK = new TalreMex.IndicatorLight();
            this.SDRConnected = new TalreMex.IndicatorLight();
            this.Rs232Connected = new TalreMex.IndicatorLight();
            this.StandbySwitch = new TalreMex.IndicatorLight();
            this.InterlockOpen = new TalreMex.IndicatorLight();
            this.LD5vdcOK = new TalreMex.IndicatorLight();
            this.AutostartSwitch = new TalreMex.IndicatorLight();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.LaserPowerEnable = new TalreMex.IndicatorLight();
            this.imageListSwitches = new System.Windows.Forms.ImageList(this.components);
            this.LaserPowerEnableRetry = new TalreMex.IndicatorLight();
            this.SDRPowerEnable = new TalreMex.IndicatorLight();
            this.EmissionLED = new TalreMex.IndicatorLight();
            this.DebugLed2 = new TalreMex.IndicatorLight();
            this.DebugLed1 = new TalreMex.IndicatorLight();
            this.CCBInhibit = new TalreMex.IndicatorLight();
            this.RemoteLED = new TalreMex.IndicatorLight();
            this.FaultLED = new TalreMex.IndicatorLight();
            this.ReadyLED = new TalreMex.IndicatorLight();
            this.tabTerminal = new System.Windows.Forms.TabPage();
            this.textBoxTerminalPortName = new System.Windows.Forms.TextBox();
            this.textEntry = new System.Windows.Forms.TextBox();
            this.textTerminal = new System.Windows.Forms.TextBox();
            this.TerminalPage_ContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.clearScreenToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.autoScrollToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.enableWatchdogToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopyAllToClipboardTerminalMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EnterCommandsFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.groupBoxControllerStatus = new System.Windows.Forms.GroupBox();
            this.Status_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.showFaultPanelToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.indicatorControllerStatusKeySwitchOpen = new TalreMex.IndicatorLight();
            this.indicatorControllerStatusError = new TalreMex.IndicatorLight();
            this.indicatorControllerStatusEnumerated = new TalreMex.IndicatorLight();
            this.indicatorControllerStatusFault = new TalreMex.IndicatorLight();
            this.indicatorControllerStatusRemoteActive = new TalreMex.IndicatorLight();
            this.groupBoxLaserStatus = new System.Windows.Forms.GroupBox();
            this.indicatorLightLaserDiodePower = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusWarmup = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusCalGood = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusFault = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusError = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusStandby = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusCDRH_Delay = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusEmission = new TalreMex.IndicatorLight();
            this.indicatorLightLaserStatusReady = new TalreMex.IndicatorLight();
            this.pictureBoxLogo = new System.Windows.Forms.PictureBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.textBoxNoDeviceFound = new System.Windows.Forms.TextBox();
            this.DeviceNames_ContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.ejectDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemReset = new System.Windows.Forms.ToolStripMenuItem();
            this.renameSelectedDeviceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.expandAllEntriesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.collapseAllDevicesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemShowErrorHistory = new System.Windows.Forms.ToolStripMenuItem();
            this.reScanDeviceListToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DeviceNames = new System.Windows.Forms.ListBox();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.buttonAllStop = new System.Windows.Forms.Button();
            this.buttonAllStart = new System.Windows.Forms.Button();
            this.imageListStartStop = new System.Windows.Forms.ImageList(this.components);
            this.TinyImageList = new System.Windows.Forms.ImageList(this.components);
            this.DeviceStatusImageList = new System.Windows.Forms.ImageList(this.components);
            this.RunningStateImageList = new System.Windows.Forms.ImageList(this.components);
            this.toolTipMain = new System.Windows.Forms.ToolTip(this.components);
            this.label1 = new System.Windows.Forms.Label();
            this.tabStatus.SuspendLayout();
            this.groupBoxSystemFaults.SuspendLayout();
            this.groupBoxSystemStatus.SuspendLayout();
            this.Main_StatusStrip.SuspendLayout();
            this.HelpAbout_ContextMenuStrip.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.tabPageOperations.SuspendLayout();
            this.groupBoxOpsTemps.SuspendLayout();
            this.groupBoxOpsOutLevels.SuspendLayout();
            this.OperatingModegroupBox.SuspendLayout();
            this.tabPageUtility.SuspendLayout();
            this.Prefs_InvertModInputs.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBoxPreferencesSelectedDevice.SuspendLayout();
            this.groupBox16.SuspendLayout();
            this.groupBox8.SuspendLayout();
            this.groupBoxSelectedTempScale.SuspendLayout();
            this.groupBoxDeviceHistory.SuspendLayout();
            this.ClearHistory_ContextMenuStrip.SuspendLayout();
            this.AnalogModGroupBox.SuspendLayout();
            this.groupBoxUserSettings.SuspendLayout();
            this.groupBox15.SuspendLayout();
            this.tabPageControllerInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDeviceInfo)).BeginInit();
            this.PropertiesGrid_contextMenuStrip.SuspendLayout();
            this.tabPagePersistentSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalDataGridView)).BeginInit();
            this.CalPropGrid_ContextMenuStrip.SuspendLayout();
            this.groupBoxCopySettingsToFromFile.SuspendLayout();
            this.groupBoxPermanantSettings.SuspendLayout();
            this.tabPageCalVoltageAndPower.SuspendLayout();
            this.PhotoDacGroupBox.SuspendLayout();
            this.groupBoxDiodeMeasurements.SuspendLayout();
            this.groupBoxAutomaticPowerCalibration.SuspendLayout();
            this.groupBoxPowerDAC.SuspendLayout();
            this.groupBoxVoltageDAC.SuspendLayout();
            this.tabPagePowerCalTable.SuspendLayout();
            this.CalAmodIndiciesGroupBox.SuspendLayout();
            this.groupBoxManCalPower.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewLaserPowerCalTable)).BeginInit();
            this.tabPageModCalPdTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CalPdPage_Grid)).BeginInit();
            this.groupBox4.SuspendLayout();
            this.tabPageModulationCal.SuspendLayout();
            this.PrevFieldCalResultsGroupBox.SuspendLayout();
            this.ModCalPowerLevelGroupBox.SuspendLayout();
            this.ModCalOpticalFeedbackGroupBox.SuspendLayout();
            this.ModCalCurrentFeedbackGroupBox.SuspendLayout();
            this.tabPageModInputCal.SuspendLayout();
            this.tabGPIO_Test.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabTerminal.SuspendLayout();
            this.TerminalPage_ContextMenu.SuspendLayout();
            this.groupBoxControllerStatus.SuspendLayout();
            this.Status_ContextMenuStrip.SuspendLayout();
            this.groupBoxLaserStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLogo)).BeginInit();
            this.groupBox10.SuspendLayout();
            this.DeviceNames_ContextMenuStrip.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabStatus
            // 
            this.tabStatus.BackColor = System.Drawing.SystemColors.Control;
            this.tabStatus.Controls.Add(this.groupBoxSystemFaults);
            this.tabStatus.Controls.Add(this.groupBoxSystemStatus);
            this.tabStatus.Location = new System.Drawing.Point(4, 40);
            this.tabStatus.Name = "tabStatus";
            this.tabStatus.Size = new System.Drawing.Size(553, 331);
            this.tabStatus.TabIndex = 6;
            this.tabStatus.Text = "Status";
            // 
            // groupBoxSystemFaults
            // 
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultWatchdogReset);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultStartupError);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserFatalError);
            this.groupBoxSystemFaults.Controls.Add(this.textBoxSystemFaultsHexBits);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserDiodeTempLimit);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserReadyTimeout);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserPhotoDiode);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultRS485);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserTecDriver);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserWarmupLimit);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserBufferOverflow);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserChecksumRecovery);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultControllerIndicator);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultControllerChecksum);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserChecksum);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserOverCurrent);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserI2C);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserInterlock);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserInternalTemp);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserDiodeTemp);
            this.groupBoxSystemFaults.Controls.Add(this.indicatorFaultLaserBasePlateTemp);
            this.groupBoxSystemFaults.Location = new System.Drawing.Point(7, 145);
            this.groupBoxSystemFaults.Name = "groupBoxSystemFaults";
            this.groupBoxSystemFaults.Size = new System.Drawing.Size(482, 140);
            this.groupBoxSystemFaults.TabIndex = 3;
            this.groupBoxSystemFaults.TabStop = false;
            this.groupBoxSystemFaults.Text = "System Faults";
            // 
            // indicatorFaultWatchdogReset
            // 
            this.indicatorFaultWatchdogReset.AutoCheck = false;
            this.indicatorFaultWatchdogReset.Images = this.imageListLightsRed;
            this.indicatorFaultWatchdogReset.Location = new System.Drawing.Point(6, 121);
            this.indicatorFaultWatchdogReset.Name = "indicatorFaultWatchdogReset";
            this.indicatorFaultWatchdogReset.Size = new System.Drawing.Size(116, 17);
            this.indicatorFaultWatchdogReset.TabIndex = 21;
            this.indicatorFaultWatchdogReset.Text = "Watchdog Fault";
            this.indicatorFaultWatchdogReset.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultWatchdogReset.Value = 0;
            // 
            // imageListLightsRed
            // 
            this.imageListLightsRed.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLightsRed.ImageStream")));
            this.imageListLightsRed.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLightsRed.Images.SetKeyName(0, "LightRedOff.bmp");
            this.imageListLightsRed.Images.SetKeyName(1, "LightRedOn.bmp");
            // 
            // indicatorFaultStartupError
            // 
            this.indicatorFaultStartupError.AutoCheck = false;
            this.indicatorFaultStartupError.Images = this.imageListLightsRed;
            this.indicatorFaultStartupError.Location = new System.Drawing.Point(145, 121);
            this.indicatorFaultStartupError.Name = "indicatorFaultStartupError";
            this.indicatorFaultStartupError.Size = new System.Drawing.Size(85, 17);
            this.indicatorFaultStartupError.TabIndex = 20;
            this.indicatorFaultStartupError.Text = "Startup Error";
            this.indicatorFaultStartupError.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultStartupError.Value = 0;
            // 
            // indicatorFaultLaserFatalError
            // 
            this.indicatorFaultLaserFatalError.AutoCheck = false;
            this.indicatorFaultLaserFatalError.Images = this.imageListLightsRed;
            this.indicatorFaultLaserFatalError.Location = new System.Drawing.Point(313, 70);
            this.indicatorFaultLaserFatalError.Name = "indicatorFaultLaserFatalError";
            this.indicatorFaultLaserFatalError.Size = new System.Drawing.Size(85, 17);
            this.indicatorFaultLaserFatalError.TabIndex = 19;
            this.indicatorFaultLaserFatalError.Text = "Fatal Error";
            this.indicatorFaultLaserFatalError.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserFatalError.Value = 0;
            // 
            // textBoxSystemFaultsHexBits
            // 
            this.textBoxSystemFaultsHexBits.Location = new System.Drawing.Point(85, -5);
            this.textBoxSystemFaultsHexBits.Name = "textBoxSystemFaultsHexBits";
            this.textBoxSystemFaultsHexBits.ReadOnly = true;
            this.textBoxSystemFaultsHexBits.Size = new System.Drawing.Size(75, 20);
            this.textBoxSystemFaultsHexBits.TabIndex = 18;
            this.textBoxSystemFaultsHexBits.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // indicatorFaultLaserDiodeTempLimit
            // 
            this.indicatorFaultLaserDiodeTempLimit.AutoCheck = false;
            this.indicatorFaultLaserDiodeTempLimit.Images = this.imageListLightsRed;
            this.indicatorFaultLaserDiodeTempLimit.Location = new System.Drawing.Point(313, 19);
            this.indicatorFaultLaserDiodeTempLimit.Name = "indicatorFaultLaserDiodeTempLimit";
            this.indicatorFaultLaserDiodeTempLimit.Size = new System.Drawing.Size(123, 17);
            this.indicatorFaultLaserDiodeTempLimit.TabIndex = 17;
            this.indicatorFaultLaserDiodeTempLimit.Text = "Diode Temp Limit";
            this.indicatorFaultLaserDiodeTempLimit.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserDiodeTempLimit.Value = 0;
            // 
            // indicatorFaultLaserReadyTimeout
            // 
            this.indicatorFaultLaserReadyTimeout.AutoCheck = false;
            this.indicatorFaultLaserReadyTimeout.Images = this.imageListLightsRed;
            this.indicatorFaultLaserReadyTimeout.Location = new System.Drawing.Point(313, 36);
            this.indicatorFaultLaserReadyTimeout.Name = "indicatorFaultLaserReadyTimeout";
            this.indicatorFaultLaserReadyTimeout.Size = new System.Drawing.Size(144, 17);
            this.indicatorFaultLaserReadyTimeout.TabIndex = 16;
            this.indicatorFaultLaserReadyTimeout.Text = "Laser Ready Timeout";
            this.indicatorFaultLaserReadyTimeout.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserReadyTimeout.Value = 0;
            // 
            // indicatorFaultLaserPhotoDiode
            // 
            this.indicatorFaultLaserPhotoDiode.AutoCheck = false;
            this.indicatorFaultLaserPhotoDiode.Images = this.imageListLightsRed;
            this.indicatorFaultLaserPhotoDiode.Location = new System.Drawing.Point(313, 53);
            this.indicatorFaultLaserPhotoDiode.Name = "indicatorFaultLaserPhotoDiode";
            this.indicatorFaultLaserPhotoDiode.Size = new System.Drawing.Size(85, 17);
            this.indicatorFaultLaserPhotoDiode.TabIndex = 15;
            this.indicatorFaultLaserPhotoDiode.Text = "Photo Diode";
            this.indicatorFaultLaserPhotoDiode.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserPhotoDiode.Value = 0;
            // 
            // indicatorFaultRS485
            // 
            this.indicatorFaultRS485.AutoCheck = false;
            this.indicatorFaultRS485.Images = this.imageListLightsRed;
            this.indicatorFaultRS485.Location = new System.Drawing.Point(145, 104);
            this.indicatorFaultRS485.Name = "indicatorFaultRS485";
            this.indicatorFaultRS485.Size = new System.Drawing.Size(85, 17);
            this.indicatorFaultRS485.TabIndex = 14;
            this.indicatorFaultRS485.Text = "RS485";
            this.indicatorFaultRS485.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultRS485.Value = 0;
            // 
            // indicatorFaultLaserTecDriver
            // 
            this.indicatorFaultLaserTecDriver.AutoCheck = false;
            this.indicatorFaultLaserTecDriver.Images = this.imageListLightsRed;
            this.indicatorFaultLaserTecDriver.Location = new System.Drawing.Point(145, 87);
            this.indicatorFaultLaserTecDriver.Name = "indicatorFaultLaserTecDriver";
            this.indicatorFaultLaserTecDriver.Size = new System.Drawing.Size(85, 17);
            this.indicatorFaultLaserTecDriver.TabIndex = 13;
            this.indicatorFaultLaserTecDriver.Text = "TEC Driver";
            this.indicatorFaultLaserTecDriver.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserTecDriver.Value = 0;
            // 
            // indicatorFaultLaserWarmupLimit
            // 
            this.indicatorFaultLaserWarmupLimit.AutoCheck = false;
            this.indicatorFaultLaserWarmupLimit.Images = this.imageListLightsRed;
            this.indicatorFaultLaserWarmupLimit.Location = new System.Drawing.Point(145, 70);
            this.indicatorFaultLaserWarmupLimit.Name = "indicatorFaultLaserWarmupLimit";
            this.indicatorFaultLaserWarmupLimit.Size = new System.Drawing.Size(104, 17);
            this.indicatorFaultLaserWarmupLimit.TabIndex = 12;
            this.indicatorFaultLaserWarmupLimit.Text = "Warmup Limit";
            this.indicatorFaultLaserWarmupLimit.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserWarmupLimit.Value = 0;
            // 
            // indicatorFaultLaserBufferOverflow
            // 
            this.indicatorFaultLaserBufferOverflow.AutoCheck = false;
            this.indicatorFaultLaserBufferOverflow.Images = this.imageListLightsRed;
            this.indicatorFaultLaserBufferOverflow.Location = new System.Drawing.Point(145, 53);
            this.indicatorFaultLaserBufferOverflow.Name = "indicatorFaultLaserBufferOverflow";
            this.indicatorFaultLaserBufferOverflow.Size = new System.Drawing.Size(104, 17);
            this.indicatorFaultLaserBufferOverflow.TabIndex = 11;
            this.indicatorFaultLaserBufferOverflow.Text = "Buffer Overflow";
            this.indicatorFaultLaserBufferOverflow.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserBufferOverflow.Value = 0;
            // 
            // indicatorFaultLaserChecksumRecovery
            // 
            this.indicatorFaultLaserChecksumRecovery.AutoCheck = false;
            this.indicatorFaultLaserChecksumRecovery.Images = this.imageListLightsRed;
            this.indicatorFaultLaserChecksumRecovery.Location = new System.Drawing.Point(145, 36);
            this.indicatorFaultLaserChecksumRecovery.Name = "indicatorFaultLaserChecksumRecovery";
            this.indicatorFaultLaserChecksumRecovery.Size = new System.Drawing.Size(158, 17);
            this.indicatorFaultLaserChecksumRecovery.TabIndex = 10;
            this.indicatorFaultLaserChecksumRecovery.Text = "Laser Checksum Recovery";
            this.indicatorFaultLaserChecksumRecovery.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserChecksumRecovery.Value = 0;
            // 
            // indicatorFaultControllerIndicator
            // 
            this.indicatorFaultControllerIndicator.AutoCheck = false;
            this.indicatorFaultControllerIndicator.Images = this.imageListBlueLights;
            this.indicatorFaultControllerIndicator.Location = new System.Drawing.Point(313, 104);
            this.indicatorFaultControllerIndicator.Name = "indicatorFaultControllerIndicator";
            this.indicatorFaultControllerIndicator.Size = new System.Drawing.Size(122, 17);
            this.indicatorFaultControllerIndicator.TabIndex = 9;
            this.indicatorFaultControllerIndicator.Text = "Controller Indicator";
            this.indicatorFaultControllerIndicator.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultControllerIndicator.Value = 0;
            // 
            // imageListBlueLights
            // 
            this.imageListBlueLights.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListBlueLights.ImageStream")));
            this.imageListBlueLights.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListBlueLights.Images.SetKeyName(0, "LightBlueOff.bmp");
            this.imageListBlueLights.Images.SetKeyName(1, "LightBlueOn.bmp");
            this.imageListBlueLights.Images.SetKeyName(2, "LightWhiteOn.bmp");
            // 
            // indicatorFaultControllerChecksum
            // 
            this.indicatorFaultControllerChecksum.AutoCheck = false;
            this.indicatorFaultControllerChecksum.Images = this.imageListLightsRed;
            this.indicatorFaultControllerChecksum.Location = new System.Drawing.Point(313, 87);
            this.indicatorFaultControllerChecksum.Name = "indicatorFaultControllerChecksum";
            this.indicatorFaultControllerChecksum.Size = new System.Drawing.Size(122, 17);
            this.indicatorFaultControllerChecksum.TabIndex = 8;
            this.indicatorFaultControllerChecksum.Text = "Controller Checksum";
            this.indicatorFaultControllerChecksum.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultControllerChecksum.Value = 0;
            // 
            // indicatorFaultLaserChecksum
            // 
            this.indicatorFaultLaserChecksum.AutoCheck = false;
            this.indicatorFaultLaserChecksum.Images = this.imageListLightsRed;
            this.indicatorFaultLaserChecksum.Location = new System.Drawing.Point(145, 19);
            this.indicatorFaultLaserChecksum.Name = "indicatorFaultLaserChecksum";
            this.indicatorFaultLaserChecksum.Size = new System.Drawing.Size(104, 17);
            this.indicatorFaultLaserChecksum.TabIndex = 6;
            this.indicatorFaultLaserChecksum.Text = "Laser Checksum";
            this.indicatorFaultLaserChecksum.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserChecksum.Value = 0;
            // 
            // indicatorFaultLaserOverCurrent
            // 
            this.indicatorFaultLaserOverCurrent.AutoCheck = false;
            this.indicatorFaultLaserOverCurrent.Images = this.imageListLightsRed;
            this.indicatorFaultLaserOverCurrent.Location = new System.Drawing.Point(6, 104);
            this.indicatorFaultLaserOverCurrent.Name = "indicatorFaultLaserOverCurrent";
            this.indicatorFaultLaserOverCurrent.Size = new System.Drawing.Size(85, 17);
            this.indicatorFaultLaserOverCurrent.TabIndex = 5;
            this.indicatorFaultLaserOverCurrent.Text = "Over Current";
            this.indicatorFaultLaserOverCurrent.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserOverCurrent.Value = 0;
            // 
            // indicatorFaultLaserI2C
            // 
            this.indicatorFaultLaserI2C.AutoCheck = false;
            this.indicatorFaultLaserI2C.Images = this.imageListLightsRed;
            this.indicatorFaultLaserI2C.Location = new System.Drawing.Point(6, 87);
            this.indicatorFaultLaserI2C.Name = "indicatorFaultLaserI2C";
            this.indicatorFaultLaserI2C.Size = new System.Drawing.Size(66, 17);
            this.indicatorFaultLaserI2C.TabIndex = 4;
            this.indicatorFaultLaserI2C.Text = "I2C Error";
            this.indicatorFaultLaserI2C.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserI2C.Value = 0;
            // 
            // indicatorFaultLaserInterlock
            // 
            this.indicatorFaultLaserInterlock.AutoCheck = false;
            this.indicatorFaultLaserInterlock.Images = this.imageListLightsRed;
            this.indicatorFaultLaserInterlock.Location = new System.Drawing.Point(6, 70);
            this.indicatorFaultLaserInterlock.Name = "indicatorFaultLaserInterlock";
            this.indicatorFaultLaserInterlock.Size = new System.Drawing.Size(66, 17);
            this.indicatorFaultLaserInterlock.TabIndex = 3;
            this.indicatorFaultLaserInterlock.Text = "Interlock";
            this.indicatorFaultLaserInterlock.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserInterlock.Value = 0;
            // 
            // indicatorFaultLaserInternalTemp
            // 
            this.indicatorFaultLaserInternalTemp.AutoCheck = false;
            this.indicatorFaultLaserInternalTemp.Images = this.imageListLightsRed;
            this.indicatorFaultLaserInternalTemp.Location = new System.Drawing.Point(6, 53);
            this.indicatorFaultLaserInternalTemp.Name = "indicatorFaultLaserInternalTemp";
            this.indicatorFaultLaserInternalTemp.Size = new System.Drawing.Size(123, 17);
            this.indicatorFaultLaserInternalTemp.TabIndex = 2;
            this.indicatorFaultLaserInternalTemp.Text = "Internal Temperature";
            this.indicatorFaultLaserInternalTemp.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserInternalTemp.Value = 0;
            // 
            // indicatorFaultLaserDiodeTemp
            // 
            this.indicatorFaultLaserDiodeTemp.AutoCheck = false;
            this.indicatorFaultLaserDiodeTemp.Images = this.imageListLightsRed;
            this.indicatorFaultLaserDiodeTemp.Location = new System.Drawing.Point(6, 36);
            this.indicatorFaultLaserDiodeTemp.Name = "indicatorFaultLaserDiodeTemp";
            this.indicatorFaultLaserDiodeTemp.Size = new System.Drawing.Size(116, 17);
            this.indicatorFaultLaserDiodeTemp.TabIndex = 1;
            this.indicatorFaultLaserDiodeTemp.Text = "Diode Temperature";
            this.indicatorFaultLaserDiodeTemp.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserDiodeTemp.Value = 0;
            // 
            // indicatorFaultLaserBasePlateTemp
            // 
            this.indicatorFaultLaserBasePlateTemp.AutoCheck = false;
            this.indicatorFaultLaserBasePlateTemp.Images = this.imageListLightsRed;
            this.indicatorFaultLaserBasePlateTemp.Location = new System.Drawing.Point(6, 19);
            this.indicatorFaultLaserBasePlateTemp.Name = "indicatorFaultLaserBasePlateTemp";
            this.indicatorFaultLaserBasePlateTemp.Size = new System.Drawing.Size(133, 17);
            this.indicatorFaultLaserBasePlateTemp.TabIndex = 0;
            this.indicatorFaultLaserBasePlateTemp.Text = "Base Plate Temerature";
            this.indicatorFaultLaserBasePlateTemp.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorFaultLaserBasePlateTemp.Value = 0;
            // 
            // groupBoxSystemStatus
            // 
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserDiodePower);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserModulation);
            this.groupBoxSystemStatus.Controls.Add(this.textBoxSystemStatusHexBits);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusControllerKeySwitchOpen);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusControllerInterlockOpen);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusWarmupLaser);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserCalGood);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusControllerIndicator);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusControllerRemoteActive);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusControllerFault);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusControllerErrorsQueued);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusControllerEnumeration);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserErrorsQueued);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserHWFault);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserCDRH_Delay);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserStandby);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserReady);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserEmission);
            this.groupBoxSystemStatus.Controls.Add(this.indicatorStatusLaserFault);
            this.groupBoxSystemStatus.Location = new System.Drawing.Point(7, 5);
            this.groupBoxSystemStatus.Name = "groupBoxSystemStatus";
            this.groupBoxSystemStatus.Size = new System.Drawing.Size(482, 134);
            this.groupBoxSystemStatus.TabIndex = 2;
            this.groupBoxSystemStatus.TabStop = false;
            this.groupBoxSystemStatus.Text = "System Status";
            // 
            // indicatorStatusLaserDiodePower
            // 
            this.indicatorStatusLaserDiodePower.AutoCheck = false;
            this.indicatorStatusLaserDiodePower.Images = this.imageListGreenLights;
            this.indicatorStatusLaserDiodePower.Location = new System.Drawing.Point(6, 35);
            this.indicatorStatusLaserDiodePower.Name = "indicatorStatusLaserDiodePower";
            this.indicatorStatusLaserDiodePower.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserDiodePower.TabIndex = 19;
            this.indicatorStatusLaserDiodePower.Text = "Diode Power";
            this.indicatorStatusLaserDiodePower.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorStatusLaserDiodePower.Value = 0;
            // 
            // imageListGreenLights
            // 
            this.imageListGreenLights.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListGreenLights.ImageStream")));
            this.imageListGreenLights.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListGreenLights.Images.SetKeyName(0, "LightGreenOff.bmp");
            this.imageListGreenLights.Images.SetKeyName(1, "LightGreenOn.bmp");
            // 
            // indicatorStatusLaserModulation
            // 
            this.indicatorStatusLaserModulation.AutoCheck = false;
            this.indicatorStatusLaserModulation.Images = this.imageListGreenLights;
            this.indicatorStatusLaserModulation.Location = new System.Drawing.Point(150, 69);
            this.indicatorStatusLaserModulation.Name = "indicatorStatusLaserModulation";
            this.indicatorStatusLaserModulation.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusLaserModulation.TabIndex = 18;
            this.indicatorStatusLaserModulation.Text = "Laser Modulation";
            this.indicatorStatusLaserModulation.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorStatusLaserModulation.Value = 0;
            // 
            // textBoxSystemStatusHexBits
            // 
            this.textBoxSystemStatusHexBits.Location = new System.Drawing.Point(85, -3);
            this.textBoxSystemStatusHexBits.Name = "textBoxSystemStatusHexBits";
            this.textBoxSystemStatusHexBits.ReadOnly = true;
            this.textBoxSystemStatusHexBits.Size = new System.Drawing.Size(75, 20);
            this.textBoxSystemStatusHexBits.TabIndex = 17;
            this.textBoxSystemStatusHexBits.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // indicatorStatusControllerKeySwitchOpen
            // 
            this.indicatorStatusControllerKeySwitchOpen.AutoCheck = false;
            this.indicatorStatusControllerKeySwitchOpen.Images = this.imageListLightsYellow;
            this.indicatorStatusControllerKeySwitchOpen.Location = new System.Drawing.Point(313, 18);
            this.indicatorStatusControllerKeySwitchOpen.Name = "indicatorStatusControllerKeySwitchOpen";
            this.indicatorStatusControllerKeySwitchOpen.Size = new System.Drawing.Size(131, 17);
            this.indicatorStatusControllerKeySwitchOpen.TabIndex = 16;
            this.indicatorStatusControllerKeySwitchOpen.Text = "Key Switch Standby";
            this.indicatorStatusControllerKeySwitchOpen.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorStatusControllerKeySwitchOpen.Value = 0;
            // 
            // imageListLightsYellow
            // 
            this.imageListLightsYellow.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListLightsYellow.ImageStream")));
            this.imageListLightsYellow.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListLightsYellow.Images.SetKeyName(0, "LightYellowOff.bmp");
            this.imageListLightsYellow.Images.SetKeyName(1, "LightYellowOn.bmp");
            // 
            // indicatorStatusControllerInterlockOpen
            // 
            this.indicatorStatusControllerInterlockOpen.AutoCheck = false;
            this.indicatorStatusControllerInterlockOpen.Images = this.imageListLightsRed;
            this.indicatorStatusControllerInterlockOpen.Location = new System.Drawing.Point(150, 86);
            this.indicatorStatusControllerInterlockOpen.Name = "indicatorStatusControllerInterlockOpen";
            this.indicatorStatusControllerInterlockOpen.Size = new System.Drawing.Size(128, 17);
            this.indicatorStatusControllerInterlockOpen.TabIndex = 15;
            this.indicatorStatusControllerInterlockOpen.Text = "Interlock Open";
            this.indicatorStatusControllerInterlockOpen.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorStatusControllerInterlockOpen.Value = 0;
            // 
            // indicatorStatusWarmupLaser
            // 
            this.indicatorStatusWarmupLaser.AutoCheck = false;
            this.indicatorStatusWarmupLaser.Images = this.imageListLightsYellow;
            this.indicatorStatusWarmupLaser.Location = new System.Drawing.Point(6, 104);
            this.indicatorStatusWarmupLaser.Name = "indicatorStatusWarmupLaser";
            this.indicatorStatusWarmupLaser.Size = new System.Drawing.Size(128, 17);
            this.indicatorStatusWarmupLaser.TabIndex = 14;
            this.indicatorStatusWarmupLaser.Text = "Laser Warmup";
            this.indicatorStatusWarmupLaser.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorStatusWarmupLaser.Value = 0;
            // 
            // indicatorStatusLaserCalGood
            // 
            this.indicatorStatusLaserCalGood.AutoCheck = false;
            this.indicatorStatusLaserCalGood.Images = this.imageListCalGoodLight;
            this.indicatorStatusLaserCalGood.Location = new System.Drawing.Point(150, 52);
            this.indicatorStatusLaserCalGood.Name = "indicatorStatusLaserCalGood";
            this.indicatorStatusLaserCalGood.Size = new System.Drawing.Size(151, 17);
            this.indicatorStatusLaserCalGood.TabIndex = 13;
            this.indicatorStatusLaserCalGood.Text = "Laser Calibrated";
            this.indicatorStatusLaserCalGood.TextPlacement = TalreMex.IndicatorLight.IndicatorTextPlacement.RightOfImage;
            this.indicatorStatusLaserCalGood.Value = 0;
            // 
            // imageListCalGoodLight
            // 
            this.imageListCalGoodLight.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListCalGoodLight.ImageStream")));
            this.imageListCalGoodLight.TransparentColor = System.Drawing.Color.Transparent;
            this.imageListCalGoodLight.Images.SetKeyName(0, "LightYellowOn.bmp");
            this.imageListCalGoodLight.Images.SetKeyName(1, "LightGreenOn.bmp");
            this.imageListCalGoodLight.Images.SetKeyName(2, "LightGreenOff.bmp");
            // 
            // indicatorStatusControllerIndicator
            // 
            this.indicatorStatusControllerIndicator.AutoCheck = false;
            this.indicatorStatusControllerIndicator.Images = this.imageListBlueLights;
            this.indicatorStatusControllerIndicator.Location = new System.Drawing.Point(313, 103);
            this.indicatorStatusControllerIndicator.Name = "indicatorStatusControllerIndicator";
            this.indicatorStatusControllerIndicator.Size = new System.Drawing.Size(131, 17);
            InitializeComponentPart2();
            InitializeComponentPart3();
            InitializeComponentPart4();
            InitializeComponentPart5();
            InitializeComponentPart6();
        }
	}
}
