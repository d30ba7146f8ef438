/*
 * Drives the status, device-information, calibration and power-calibration tabs of the main form
 * from whichever device is selected. A status callback marshals onto the form's thread, reads the
 * device's status and fault words, and each indicator light is lit by masking one flag and given a
 * matching tooltip. The information grid and the calibration grid are filled from the device's
 * property/value arrays. Edits on the calibration grid are coloured with ModifiedStyle and set
 * IsModified, which locks device switching until the edits are written through
 * SavePersistentSettingsForm or discarded by reloading. Settings can also be saved to and loaded
 * from "name = value" text files.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Settings = BravaTor.Properties.Settings;

using ConnectionLibrary;
using TalreMex;

namespace BravaTor
{
	public partial class BravaTor : Form
	{
		#region Status Page implementation

		/// <summary>
		/// Invoke runs RefreshStatus on the thread that owns the form's handle and waits for it to
		/// finish, so the controls are only touched from that thread; a disposed form ends the
		/// callback quietly instead of throwing.
		/// </summary>
		[NeverThrows]
		private void StatusPage_StatusUpdated()
		{
			try
			{
				Invoke(new Action(RefreshStatus));
			}

			// race condition where display has been torn down but we still have a callback scheduled.
			catch (ObjectDisposedException)
			{
				return;
			}
		}

		/// <summary>
		/// Copies the status and fault registers from SelectedDevice, both as hex text for the text
		/// boxes and as uints for the lights. With no device, it shows "No Device" and passes
		/// zeros, so every flag-driven light goes dark with its "off" tooltip.
		/// </summary>
		[NeverThrows]
		private void RefreshStatus()
		{
			uint status;
			uint faults;

			if (SelectedDevice != null)
			{
				textBoxSystemStatusHexBits.Text = SelectedDevice.SystemStatus;
				textBoxSystemFaultsHexBits.Text = SelectedDevice.SystemFaults;
				status = SelectedDevice.SystemStatus_AsUint;
				faults = SelectedDevice.SystemFaults_AsUint;
				// This Enabled flag must be set before UpdateStatusControls runs, because that
				// method reads it to decide whether the diode-power bit is tested at all.
				indicatorStatusLaserDiodePower.Enabled = SelectedDevice.Implements(Feature.LaserDiodePowerStatus);
			}
			else
			{
				indicatorStatusLaserDiodePower.Enabled = false;
				textBoxSystemStatusHexBits.Text = "No Device";
				textBoxSystemFaultsHexBits.Text = "No Device";
				status = 0;
				faults = 0;
			}
			UpdateStatusControls(status, faults);
		}

		/// <summary>
		/// Manage lighting of status indicator lights
		/// </summary>
		/// <param name="status"></param>
		/// <param name="faults"></param>
		[NeverThrows]
		private void UpdateStatusControls(uint status, uint faults)
		{
			// The calibration light is handled on its own because its meaning depends on the laser
			// type, not only on a status bit.
			IndicateLaserCalibration(status, indicatorStatusLaserCalGood);

			// If the device lacks the diode-power feature, 0 is passed instead of status, so the
			// light stays off and shows the "NOT supplied" tooltip even when the bit happens to be
			// set.
			IlluminateIndicator(indicatorStatusLaserDiodePower.Enabled ? status : 0,
				SystemStatusCodes.DiodePowerEnabled, indicatorStatusLaserDiodePower,
				"Selected Laser indicates it is supplied with +12V power",
				"Selected Laser indicates it is NOT supplied with +12V power");
			// Each call ANDs the word with one code and lights the indicator when the result is
			// nonzero. For a code of 0x10 and a status of 0x12, 0x12 & 0x10 = 0x10, so the light
			// is on; a status of 0x02 gives 0, so it is off.
			IlluminateIndicator(status, SystemStatusCodes.Fault, indicatorStatusLaserFault, "Selected Laser indicates a fault condition -- see other fault lights for more detail", "Selected Laser indicates NO faults");
			IlluminateIndicator(status, SystemStatusCodes.Emission, indicatorStatusLaserEmission, "Selected Laser indicates active emission in progress", "Selected Laser is NOT actively emitting");
			IlluminateIndicator(status, SystemStatusCodes.Ready, indicatorStatusLaserReady, "Selected Laser indicates it is ready for emission", "Selected Laser indicates it is NOT ready for emission");
			IlluminateIndicator(status, SystemStatusCodes.Standby, indicatorStatusLaserStandby, "Selected Laser indicates Standby status", "Selected Laser indicates it is NOT in Standby mode");
			IlluminateIndicator(status, SystemStatusCodes.CDRH_Delay, indicatorStatusLaserCDRH_Delay, "Selected Laser is waiting for at least 5 seconds for CDRH delay to expire before emissions begin", "Selected Laser is NOT performing CDRH delay");
			IlluminateIndicator(status, SystemStatusCodes.HardwareFault, indicatorStatusLaserHWFault, "Selected Laser indicates a 'Hardware' fault", "Selected Laser indicates NO 'Hardware' fault");
			IlluminateIndicator(status, SystemStatusCodes.ErrorInQueue, indicatorStatusLaserErrorsQueued, "Selected Laser is reporting an error -- message (should show up in pop-up window directly)", "Selected Laser indicates NO errors");
			IlluminateIndicator(status, SystemStatusCodes.Warmup, indicatorStatusWarmupLaser, "Selected Laser is warming up to operating temperature", "Selected Laser has warmed to operating temperature");
			IlluminateIndicator(status, SystemStatusCodes.DigitalModulation, indicatorStatusLaserModulation, "Selected Laser output is being modulated", "Selected Laser output is continuous wave");

			// Controller-side indicators are read from the same status word as the laser ones,
			// only with different codes.
			IlluminateIndicator(status, SystemStatusCodes.KeyswitchOff, indicatorStatusControllerKeySwitchOpen, "Selected Controller indicates key switch is set to STANDBY", "Selected Controller indicates key switch is set to ON");
			IlluminateIndicator(status, SystemStatusCodes.InterlockOpen, indicatorStatusControllerInterlockOpen, "Selected device reports that the interlock circit is open and attempts to start the laser will trigger a fault", "Interlock circuit is closed");
			IlluminateIndicator(status, SystemStatusCodes.HeadEnumerated, indicatorStatusControllerEnumeration, "Selected Controller indicates a laser is connected on its SDR cable", "Selected Controller indicates NO laser can be found connected to its SDR cable");
			IlluminateIndicator(status, SystemStatusCodes.ControllerErrorInQueue, indicatorStatusControllerErrorsQueued, "Selected Controller is reporting an error -- message (should show up in pop-up window directly)", "Selected Controller indicates NO errors");
			IlluminateIndicator(status, SystemStatusCodes.ControllerFault, indicatorStatusControllerFault, "Selected Controller is reporting a fault -- message (should show up in pop-up window directly)", "Selected Controller indicates NO fault conditions");
			IlluminateIndicator(status, SystemStatusCodes.RemoteConnection, indicatorStatusControllerRemoteActive, "Selected Controller indicates active connection to host computer (this PC)", "Selected Controller indicates NO active host connection (how can we know this?)");
			IlluminateIndicator(status, SystemStatusCodes.IsController, indicatorStatusControllerIndicator, "Selected device is a controller", "Selected device is NOT a controller");

			// From here on the fault word is masked, through the SystemFaultCodes overload, with
			// one light per fault code.
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Baseplate_Temp, indicatorFaultLaserBasePlateTemp, "Baseplate temperature is greater than 40°C or lower than 10°C", "Baseplate temperature within limits");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Diode_Temp, indicatorFaultLaserDiodeTemp, "Diode temperature is greater than 40°C or lower than 10°C", "Diode temperature within limits");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Internal_Temp, indicatorFaultLaserInternalTemp, "Microprocessor temperature exceeds factory set limit", "Microprocessor temperature within limits");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Interlock, indicatorFaultLaserInterlock, "There was no electrical power to the laser diode when commanded to emit", "No interlock fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_I2C, indicatorFaultLaserI2C, "An error was encountered in internal I2C bus communications", "No internal I2C bus fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_OverCurrent, indicatorFaultLaserOverCurrent, "Laser diode current exceeded the specified upper limit", "Laser diode current within limits");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Checksum, indicatorFaultLaserChecksum, "A checksum error occurred while accessing persistent memory where critical data is stored", "No checksum fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Checksum_Recovery, indicatorFaultLaserChecksumRecovery, "An error occurred when trying to recover from checksum error", "No checksum recovery fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Message_Buffer_Overflow, indicatorFaultLaserBufferOverflow, "An overflow error associated with message buffer was encountered in the firmware", "No buffer overflow fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Warmup_Time_Limit, indicatorFaultLaserWarmupLimit, "The 5-minute warm-up limit was exceeded", "Warmup time was not excessive");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_TEC_Driver, indicatorFaultLaserTecDriver, "An error associated with the temperature controller was encountered.  It can be caused by insufficient heat sink.", "No temperature controller fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_RS485, indicatorFaultRS485, "An error with RS485 bus communications between the laser and mini-controller", "No RS485 communication fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Diode_Temp_Limit, indicatorFaultLaserDiodeTempLimit, "Laser diode temperature deviates from the temperature set point by more than 3°C", "Laser diode temperature within 3°C of set point");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Power_Timeout, indicatorFaultLaserReadyTimeout, "Laser fails to emit within +/- 2% of the requested power", "Laser emissions within +/- 2% of requested power");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Photo_Diode, indicatorFaultLaserPhotoDiode, "internal laser photo diode hardware failure fault", "internal laser photo diode hardware functioning normally");

			IlluminateIndicator(faults, SystemFaultCodes.Fault_Laser_Fatal_Error, indicatorFaultLaserFatalError, "An irrecoverable system failure was encountered", "No irrecoverable system failure");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Diode_Driver, indicatorFaultStartupError, "An irrecoverable startup failure was encountered", "No startup errors");
			IlluminateIndicator(faults, SystemFaultCodes.FATAL_system_watchdog_reset, indicatorFaultWatchdogReset, "An irrecoverable failure was detected by the watchdog process", "No watchdog errors");
			// This uses the four-argument overload, so the off tooltip becomes "NO internal
			// controller firmware checksum fault".
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Controller_Checksum, indicatorFaultControllerChecksum, "internal controller firmware checksum fault");
			IlluminateIndicator(faults, SystemFaultCodes.Fault_Controller_Indicator, indicatorFaultControllerIndicator, "Selected device is a controller", "Selected device is NOT a controller");
		}

		/// <summary>
		/// Every overload ends here: a nonzero masked value lights the indicator. The tooltip is
		/// chosen from the Illuminated value that was just set, so light and text always agree.
		/// </summary>
		[NeverThrows]
		private void IlluminateIndicator(uint value, IndicatorLight indicator, string ifOn, string ifOff)
		{
			indicator.Illuminated = value != 0;
			toolTipMain.SetToolTip(indicator, indicator.Illuminated ? ifOn : ifOff);
		}

		[NeverThrows]
		private void IlluminateIndicator(uint value, SystemStatusCodes code, IndicatorLight indicator, string ifOn, string ifOff)
		{
			// Masking leaves only the bits of this status code, so bits in other positions cannot
			// light this indicator.
			IlluminateIndicator(value & (uint)code, indicator, ifOn, ifOff);
		}

		[NeverThrows]
		private void IlluminateIndicator(uint value, SystemFaultCodes code, IndicatorLight indicator, string ifOn, string ifOff)
		{
			IlluminateIndicator(value & (uint)code, indicator, ifOn, ifOff);
		}

		[NeverThrows]
		private void IlluminateIndicator(uint value, SystemFaultCodes code, IndicatorLight indicator, string ifOn)
		{
			// Builds the off text by prefixing "NO " to the on text, for faults that have no
			// separate wording.
			IlluminateIndicator(value & (uint)code, indicator, ifOn, "NO " + ifOn);
		}

		/// <summary>
		/// Tests SelectedLaser rather than SelectedDevice. Only LX_Laser devices have their
		/// PowerCalibration flag shown. For any other type, including none, the light's Value is
		/// set to 2 instead of toggling Illuminated, and a "no calibration status" tooltip is
		/// shown.
		/// </summary>
		[NeverThrows]
		private void IndicateLaserCalibration(uint status, IndicatorLight indicator)
		{
			if (SelectedLaser is LX_Laser)
			{
				indicator.Illuminated = status.FlagsSet(SystemStatusCodes.PowerCalibration);
				if (indicator.Illuminated)
					toolTipMain.SetToolTip(indicator, "Calibration is valid for selected laser");
				else
					toolTipMain.SetToolTip(indicator, "Selected laser may be out of calibration");
			}
			else
			{
				indicator.Value = 2;
				toolTipMain.SetToolTip(indicator, "No calibration status for selected device type");
			}
		}

		#endregion

		#region device information tab

		/// <summary>
		/// Only PageSelected triggers a refresh; every other change reason falls through the switch
		/// with no effect.
		/// </summary>
		[NeverThrows]
		private void tabPageControllerInfo_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
		{
			switch (e.Reason)
			{
				case SelectionOrPageChangedEventType.PageSelected:
					UpdateInformationPage();
					break;
			}
		}

		/// <summary>
		/// Clears the rows first so repeated refreshes don't append duplicates. The Advanced menu
		/// check decides whether advanced properties are requested, and the status bar is updated
		/// even when no device is selected.
		/// </summary>
		[NeverThrows]
		private void UpdateInformationPage()
		{
			dgvDeviceInfo.Rows.Clear();
			if (SelectedDevice != null)
				LoadGridSettings(dgvDeviceInfo, SelectedDevice.GetPropertiesAndValues(showAdvancedSettingsInfoToolStripMenuItem.Checked));

			UpdateStatusBar();
		}

		/// <summary>
		/// Adds one grid row per inner array and then checks that row's last column. A null value,
		/// or one starting with "ERR", gets ErrorStyle and the value as ErrorText; any other value
		/// gets the grid's default style. An empty array adds nothing and leaves the styles
		/// untouched.
		/// </summary>
		[NeverThrows]
		protected void LoadGridSettings(DataGridView grid, string[][] settings)
		{
			if (settings.Length <= 0)
				return;
			// The styles are created lazily, from this grid's default style, the first time any
			// grid is loaded.
			if (ErrorStyle == null)
				InitDataGridViewCellStyles(grid);

			// The last column is taken as the value column, so each inner array needs at least
			// ColumnCount entries for setting[column] to exist.
			int column = grid.ColumnCount - 1;
			for (int i = 0; i < settings.Length; i++)
			{
				string err;
				string[] setting = settings[i];

				grid.Rows.Add(setting);
				int currentRow = grid.RowCount - 1;

				// The null test comes first so that StartsWith is never called on a null value.
				if (((err = setting[column]) == null) || err.StartsWith("ERR"))
				{
					// cell references a bad register or spawned a bad exception
					grid[column, currentRow].Style = ErrorStyle;
					grid[column, currentRow].ErrorText = err;
				}
				else
				{
					// set all previous cell styles to original default
					grid[column, currentRow].Style = grid.DefaultCellStyle;
				}
			}
		}

		/// <summary>
		/// Menu entry that delegates to the Save button handler, so both follow the same path.
		/// </summary>
		private void saveDeviceSettingsToFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			buttonSaveSettings_Click(sender, e);
		}

		/// <summary>
		/// Re-reads the grid so that toggling the Advanced option adds or removes the advanced rows
		/// at once.
		/// </summary>
		private void showAdvancedSettingsInfoToolStripMenuItem_Click(object sender, EventArgs e)
		{
			UpdateInformationPage();
		}

		/// <summary>
		/// Setting the value only touches the UI when it actually changes. True enables the
		/// permanent-settings group and disables file copy and the device selector; false reverses
		/// all three. The field is assigned in both cases.
		/// </summary>
		public bool IsModified
		{
			get { return _modified; }
			protected set
			{
				if (_modified != value)
				{
					if (value)
					{
						groupBoxPermanantSettings.Enabled = true;
						groupBoxCopySettingsToFromFile.Enabled = false;

						/* prevent switching devices while there are unsaved changes */
						DeviceNames.Enabled = false;
					}
					else
					{
						groupBoxPermanantSettings.Enabled = false;
						groupBoxCopySettingsToFromFile.Enabled = true;
						DeviceNames.Enabled = true;
					}
				}
				_modified = value;
			}
		}

		/// <summary>
		/// All three styles stay null until InitDataGridViewCellStyles runs; LoadGridSettings uses
		/// the ErrorStyle null test to decide when to create them.
		/// </summary>
		public DataGridViewCellStyle ErrorStyle { get; protected set; }
		public DataGridViewCellStyle ModifiedStyle { get; protected set; }
		public DataGridViewCellStyle ReadOnlyStyle { get; protected set; }


		/// <summary>
		/// Each style copies the grid's default style and then changes one colour: red text for
		/// errors, a yellow background for edits, grey text for read-only. Calling this again
		/// replaces all three style objects.
		/// </summary>
		private void InitDataGridViewCellStyles(DataGridView gridView)
		{
			ErrorStyle = new DataGridViewCellStyle(gridView.DefaultCellStyle);
			ErrorStyle.ForeColor = System.Drawing.Color.Red;

			ModifiedStyle = new DataGridViewCellStyle(gridView.DefaultCellStyle);
			ModifiedStyle.BackColor = System.Drawing.Color.Yellow;

			ReadOnlyStyle = new DataGridViewCellStyle(gridView.DefaultCellStyle);
			ReadOnlyStyle.ForeColor = System.Drawing.Color.DarkGray;
		}

		#endregion


		#region Calibration Tab
		/// <summary>
		/// When the page is selected it is initialised. When leaving with unsaved edits, the
		/// prompt's result becomes e.Cancel, which can keep the user on the page. Once the page has
		/// been left, the device selector is re-enabled and PageDisabledForm is closed.
		/// </summary>
		[NeverThrows]
		private void tabPersistentSettings_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
		{
			switch (e.Reason)
			{
				case SelectionOrPageChangedEventType.PageSelected:
					{
						tabPersistentSettings_Initialize();
						break;
					}
				case SelectionOrPageChangedEventType.PageDeselecting:
					if (IsModified)
						e.Cancel = PageDisabledForm.PromptUserToSaveCalibrationChanges(SaveCalSettingsToDevice, null, true);
					break;
				case SelectionOrPageChangedEventType.PageDeselected:
					// This undoes the lock that IsModified = true puts on the device selector.
					DeviceNames.Enabled = true;
					PageDisabledForm.Close();
					break;
			}
		}

		/// <summary>
		/// Rebuilds the styles from the calibration grid and blocks adding or deleting rows by
		/// hand. The device data is only loaded when PageDisabledForm reports Inactive after the
		/// authorization check.
		/// </summary>
		[NeverThrows]
		private void tabPersistentSettings_Initialize()
		{
			InitDataGridViewCellStyles(CalDataGridView);

			CalDataGridView.AllowUserToAddRows = false;
			CalDataGridView.AllowUserToDeleteRows = false;

			PageDisabledForm.AuthorizeCalMode(SelectedDevice, "an OBIS Device");
			if (PageDisabledForm.Inactive)
				LoadCalSettingsFromDevice();

			UpdateStatusBar();
		}

		/// <summary>
		/// Replaces the grid with the device's current values and clears IsModified, so the Apply
		/// and Abandon paths both end in the unmodified UI state. With no device, the grid is left
		/// empty.
		/// </summary>
		[NeverThrows]
		protected void LoadCalSettingsFromDevice()
		{
			CalDataGridView.Rows.Clear();
			if (SelectedDevice != null)
				LoadCalGridSettings(CalDataGridView, SelectedDevice);

			IsModified = false;
		}

		[NeverThrows]
		protected void MarkRowReadOnly(DataGridView grid, int currentRow)
		{
			// The chained assignment gives the first three columns of the row the same
			// ReadOnlyStyle object.
			grid[0, currentRow].Style = grid[1, currentRow].Style = grid[2, currentRow].Style = ReadOnlyStyle;
		}

		/// <summary>
		/// The row check skips the header row (-1). A change in any column marks column 2, the
		/// value column, as modified and sets IsModified.
		/// </summary>
		private void CalDataGridView_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			if ((e.RowIndex >= 0) && (e.RowIndex < CalDataGridView.RowCount))
			{
				CalDataGridView[2, e.RowIndex].Style = ModifiedStyle;
				IsModified = true;
			}
		}

		private void reLoadSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			LoadCalSettingsFromDevice();
		}

		/// <summary>
		/// The modal dialog does the writing. Afterwards, non-error cells return to the default
		/// style and IsModified is cleared, whatever the dialog's result.
		/// </summary>
		protected void SaveCalSettingsToDevice()
		{
			SavePersistentSettingsForm f = new SavePersistentSettingsForm(this, CalDataGridView, SelectedDevice);
			f.ShowDialog();

			ResetNonErrorCellsStyle();
			IsModified = false;
		}

		/// <summary>
		/// Only column 2 is reset; cells still carrying ErrorStyle keep it, so error marks survive
		/// a save.
		/// </summary>
		protected void ResetNonErrorCellsStyle()
		{
			for (int i = 0; i < CalDataGridView.RowCount; i++)
			{
				DataGridViewCell cell = CalDataGridView[2, i];
				if (cell.Style != ErrorStyle)
					cell.Style = CalDataGridView.DefaultCellStyle;
			}
		}

		/// <summary>
		/// Double-clicking gives quick edits based on the row's DeviceMember units. Header rows and
		/// rows without a DeviceMember tag are ignored. Lot and unlisted units return before any
		/// change, so neither value nor style is touched.
		/// </summary>
		private void CalDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			if (e.RowIndex < 0)
				return;

			DeviceMember member = CalDataGridView[0, e.RowIndex].Tag as DeviceMember;
			if (member == null)
				return;

			String value = (String)CalDataGridView[2, e.RowIndex].Value;
			switch (member.Units)
			{
				// The comparison ignores case, so "on" becomes "OFF"; any value other than ON,
				// including an empty one, becomes "ON".
				case PropertyUnits.OnOff:
					{
						if (value.ToUpper() == "ON")
							value = "OFF";
						else
							value = "ON";
						break;
					}
				case PropertyUnits.Date:
					value = TodaysDate();
					break;
				case PropertyUnits.Celsius:
					// Toggles between "50" and "2K"; any value other than exactly "50" becomes
					// "50".
					if ("50" == value.ToUpper())
						value = "2K";
					else
						value = "50";
					break;
				case PropertyUnits.Lot:
				default:
					return;
			}
			// The new value is marked modified and its error text is cleared, then EndEdit commits
			// any edit that is in progress.
			CalDataGridView[2, e.RowIndex].Value = value;
			CalDataGridView[2, e.RowIndex].Style = ModifiedStyle;
			CalDataGridView[2, e.RowIndex].ErrorText = "";
			CalDataGridView.EndEdit();
		}

		/// <summary>
		/// Uses local time, formatted as a four-digit year, a two-digit month and a two-digit day,
		/// separated by hyphens.
		/// </summary>
		protected String TodaysDate()
		{
			DateTime now = DateTime.Now;
			return String.Format("{0:D4}-{1:D2}-{2:D2}", now.Year, now.Month, now.Day);
		}

		/// <summary>
		/// Writes today's date into every row whose tagged member has Date units; rows without a
		/// DeviceMember tag are skipped.
		/// </summary>
		private void setAllDatePropertesToTodaysDateToolStripMenuItem_Click(object sender, EventArgs e)
		{
			String todaystr = TodaysDate();

			for (int i = 0; i < CalDataGridView.RowCount; i++)
			{
				DeviceMember member = CalDataGridView[0, i].Tag as DeviceMember;
				if ((member != null) && (member.Units == PropertyUnits.Date))
					CalDataGridView[2, i].Value = todaystr;
			}
		}

		private void buttonApplyChanges_Click(object sender, EventArgs e)
		{
			SaveCalSettingsToDevice();
		}

		private void buttonAbandonChanges_Click(object sender, EventArgs e)
		{
			LoadCalSettingsFromDevice();
		}

		private void saveChangesToPersistantSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			buttonApplyChanges_Click(sender, e);
		}

		private void abandonChangesToPersistentSettingsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			buttonAbandonChanges_Click(sender, e);
		}

		private void loadChangesFromExternalFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			buttonLoadSettings_Click(sender, e);
		}

		private void saveAllSettingsToExternalFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			buttonSaveSettings_Click(sender, e);
		}

		/// <summary>
		/// The prompt's return value is ignored here. The grid is reloaded from the device
		/// afterwards in every case, so any edits not saved through the prompt are replaced.
		/// </summary>
		private void showAdvancedSettingsCalToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (IsModified)
			{
				bool AdvSettings = false;
				PageDisabledForm.PromptUserToSaveCalibrationChanges(SaveCalSettingsToDevice, null, AdvSettings);
			}
			LoadCalSettingsFromDevice();
		}

		/// <summary>
		/// Starts in the folder remembered in the settings and stores the folder of the chosen file
		/// back into them before loading it.
		/// </summary>
		private void buttonLoadSettings_Click(object sender, EventArgs e)
		{
			OpenFileDialog s = new OpenFileDialog();

			s.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			s.FilterIndex = 1;
			s.RestoreDirectory = true;
			s.InitialDirectory = Settings.Default.FileLoadFolder;

			if (s.ShowDialog() == DialogResult.OK)
			{
				string fileName = Path.GetFullPath(s.FileName);
				Settings.Default.FileLoadFolder = Path.GetDirectoryName(fileName);
				LoadCalSettingsFromFile(fileName);
			}
		}

		/// <summary>
		/// The suggested file name joins the laser's type, wavelength, model, part and serial
		/// number with hyphens. For a non-laser device there is no wavelength, and with no device
		/// no name is suggested.
		/// </summary>
		private void buttonSaveSettings_Click(object sender, EventArgs e)
		{
			SaveFileDialog s = new SaveFileDialog();

			s.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			s.FilterIndex = 1;
			s.RestoreDirectory = true;
			s.InitialDirectory = Settings.Default.FileSaveFolder;

			if (SelectedLaser != null)
				s.FileName = String.Format("{0}-{1}-{2}-{3}-{4}.txt", SelectedLaser.SystemTypePublicName,
					SelectedLaser.Wavelength, SelectedLaser.ModelName, SelectedLaser.PartNumber, SelectedLaser.SerialNumber);
			else if (SelectedDevice != null)
				s.FileName = String.Format("{0}-{1}-{2}-{3}.txt", SelectedDevice.SystemTypePublicName,
					SelectedDevice.ModelName, SelectedDevice.PartNumber, SelectedDevice.SerialNumber);


			if (s.ShowDialog() == DialogResult.OK)
			{
				string filename = Path.GetFullPath(s.FileName);
				Settings.Default.FileSaveFolder = Path.GetDirectoryName(filename);
				SaveCalSettingsToFile(filename);
			}
		}

		/// <summary>
		/// Reads the file line by line and trims each line. Blank lines and lines starting with #
		/// are skipped, and lines with no '=' are reported and skipped. Any exception shows an
		/// error box, but lines already applied stay in the grid. Apply and Abandon are enabled
		/// afterwards even if the file failed to open.
		/// </summary>
		private void LoadCalSettingsFromFile(String name)
		{
			try
			{
				using (var fs = File.OpenText(name))
				{
					string line;

					while ((line = fs.ReadLine()) != null)
					{
						line = line.Trim();

						if (line == "")
							continue;	// blank line

						if (line.StartsWith("#"))
							continue;	// Ignore comments

						// Splitting into at most two parts keeps any later '=' in the value: "a =
						// b=c" gives the name "a" and the value "b=c".
						String[] directive = line.Split(new char[] { '=' }, 2);

						if (directive.Length != 2)
						{
							MessageBox.Show("Ingoring malformed directive: " + line, "Error Loading Calibration Settings File",
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
							continue;
						}
						LoadCalSetting(directive[0].Trim(), directive[1].Trim());
					}
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("Unable to open file: " + name + ": " + e.Message, "File Open Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			buttonAbandonChanges.Enabled = true;
			buttonApplyChanges.Enabled = true;
		}

		/// <summary>
		/// Compares names with the PropertyName column, ignoring case, and only the first matching
		/// row is updated. A name with no row shows one warning and the grid is left unchanged.
		/// </summary>
		private void LoadCalSetting(String name, String value)
		{
			// locate the DataGridView row representing this calibration setting
			for (int i = 0; i < CalDataGridView.RowCount; i++)
			{
				// This assumes every PropertyName cell holds a value; a null cell would make
				// ToString throw, and LoadCalSettingsFromFile would catch that.
				if (CalDataGridView[(int)DeviceGridFields.PropertyName, i].Value.ToString().ToLower() == name.ToLower())
				{
					CalDataGridView[(int)DeviceGridFields.Value, i].Value = value;
					CalDataGridView[(int)DeviceGridFields.Value, i].Style = ModifiedStyle;
					IsModified = true;
					return;
				}
			}
			// no matching entry found -- Advanced, or perhaps not present on this device
			MessageBox.Show("Ignoring unrecognized or Advanced calibration property: " + name, "Error Loading Calibration Settings File", MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// Writes a # header line with the user name and the time; its embedded \n adds a blank
		/// line. It then writes every property, advanced ones included, as "name = value", a blank
		/// line, and the power table for LX lasers. The header is skipped when the file is read
		/// back.
		/// </summary>
		private void SaveCalSettingsToFile(String name)
		{
			try
			{
				using (TextWriter writer = File.CreateText(name))
				{
					writer.WriteLine("# This file was created by {0} on {1}\n", Environment.UserName, System.DateTime.Now);
					foreach (var parm in SelectedDevice.GetPropertiesAndValues(true))
						writer.WriteLine("{0} {1} {2}", parm[(int)DeviceGridFields.PropertyName],
							"=", parm[(int)DeviceGridFields.Value]);
					writer.WriteLine();
					// save the power calibration table
					SavePowerCalTableToFile(writer);
				}
			}
			catch (Exception e)
			{
				MessageBox.Show("Unable to create file: " + name + ": " + e.Message, "File Creation Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Only for an LX_Laser: writes one "PowerTable[i] = power, count" line per table row,
		/// numbered from 0. Other devices add nothing.
		/// </summary>
		private void SavePowerCalTableToFile(TextWriter text)
		{
			LX_Laser laser = SelectedDevice as LX_Laser;
			if (laser != null)
			{
				PowerCalbrationTable table = laser.LoadPowerCalibrationTable();
				for (int i = 0; i < table.RowCount; i++)
					text.WriteLine("PowerTable[{0}] {1} {2}, {3}", i, "=",
						table[i].Power, table[i].Count);
			}
		}

		#endregion

		#region Power Cal Tab
		/// <summary>
		/// Selecting runs the laser authorization check, selected initialises the page, and
		/// deselected tears it down. When leaving with unsaved edits, the save action calls
		/// CommitCalButton_Click with null arguments, and the prompt's result can cancel the page
		/// change. A device change is ignored.
		/// </summary>
		[NeverThrows]
		private void tabPageAutoPowerCal_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
		{
			switch (e.Reason)
			{
				case SelectionOrPageChangedEventType.PageSelecting:
					PageDisabledForm.AuthorizeCalMode_LX_or_LS(SelectedLaser);
					break;
				case SelectionOrPageChangedEventType.PageSelected:
					tabPageAutoPowerCal_Initialize();
					break;
				case SelectionOrPageChangedEventType.PageDeselecting:
					if (IsModified)
						e.Cancel = PageDisabledForm.PromptUserToSaveCalibrationChanges(() => { CommitCalButton_Click(null, null); }, null, true);
					break;
				case SelectionOrPageChangedEventType.PageDeselected:
					tabPageAutoPowerCal_DeInitialize();
					break;
				case SelectionOrPageChangedEventType.SeletedDeviceChanged:
					break;
			}
		}

		#endregion
	}
}
