/*
 * Drives two calibration tabs of the main form: an automatic power calibration page and a manual
 * power calibration table page. Each page's Initialize casts the selected device to
 * IPowerCalibration into PowCal_SelectedLaser, switches it to its calibration operating mode,
 * sizes sliders and graphs from the maximums declared on the device's members, and enables the
 * controls. Each DeInitialize turns emission off, restores the default mode and closes
 * PageDisabledForm. The FetchStatus methods read device values into a shared parameter object and
 * then Invoke an update method that writes them into graphs or grid cells. Button handlers run
 * modal dialogs while the refresh and polling threads are suspended, and the manual page uses
 * CurManCalIndex as the row being edited, with -1 meaning none.
 */
using System;
using System.Windows.Forms;
using System.IO;
using TalreMex;
using ConnectionLibrary;
using Helper;
using ConnectionUtilityLibrary;

namespace BravaTor
{
    public partial class BravaTor : Form
    {

        /// <summary>
        /// Initialize Auto Power Calibration tab.
        /// </summary>
        [NeverThrows]
        private void tabPageAutoPowerCal_Initialize()
        {
            IsModified = false;        // don't want focus shifting from operation on this page to make user think its edits might have been lost with this Initialize call

            // This is null when the selected device lacks power calibration support. That null
            // selects the disabling branch below, and the other handlers on these pages check it
            // before touching the device.
            PowCal_SelectedLaser = SelectedDevice as IPowerCalibration;

            CalStatusUpdateParameters csup = CalStatusUpdateParamsArgs[0];   // so we don't have to change to refer to array each time

            // Device setup only happens when a calibration-capable device is present and
            // PageDisabledForm is inactive. Otherwise the page falls to the else branch, which
            // disables the calibration groups.
            if (PowCal_SelectedLaser != null && PageDisabledForm.Inactive)
            {
                SelectedLaser_IndicateEmissionStatus(buttonVoltCalEmissionStartStop);
                // Puts the laser into its device-specific calibration mode. DeInitialize later
                // reverts it to DefaultOperatingMode_AsEnum.
                SelectedLaser.OperatingMode_AsEnum = PowCal_SelectedLaser.PowerCalibrationOperatingMode;

                Type devType = PowCal_SelectedLaser.GetType();
                // Ranges are looked up by member name on the device's runtime type, so different
                // device types get different scales.
                int maxCalibrationVoltageDAC = DeviceMemberAttribute.GetMemberMaxValue(devType, "CalibrationVoltageDAC_AsInt");
                int maxCalibrationPowerDAC = DeviceMemberAttribute.GetMemberMaxValue(devType, "CalibrationPowerDAC_AsInt");
                int maxCalibrationPhotoDiodeCurrent = DeviceMemberAttribute.GetMemberMaxValue(devType, "CalibrationPhotoDiodeCurrent_AsInt");

                CalPowerDacNumericSlider.MaxValue = maxCalibrationPowerDAC;
                // Large ticks fall every 10000 counts when the maximum is above 10000, otherwise
                // every 1000. For example, a maximum of 65535 gives ticks of 10000 and a maximum
                // of 4095 gives ticks of 1000.
                CalPowerDacNumericSlider.TickLargeFrequency = maxCalibrationPowerDAC > 10000 ? 10000 : 1000;

                CalVoltageDacNumericSlider.MaxValue = maxCalibrationVoltageDAC;
                CalVoltageDacNumericSlider.TickLargeFrequency = maxCalibrationVoltageDAC > 10000 ? 10000 : 1000;
                CalVoltageDacNumericSlider.ThresholdCold = 1500F;

                CalPhotoDiodeCurrentLinearGraph.MaxValue = maxCalibrationPhotoDiodeCurrent;
                CalPhotoDiodeCurrentLinearGraph.TickLargeFrequency = maxCalibrationPhotoDiodeCurrent > 10000 ? 10000 : 1000;
                // The photodiode ADC colour zones come from the device. buttonAutoCal_Click later
                // refuses to run while the reading is below the cold threshold.
                CalPhotoDiodeCurrentLinearGraph.ThresholdHot = PowCal_SelectedLaser.AutoPowerCalPhotodiodeCurrentAdcHot;
                CalPhotoDiodeCurrentLinearGraph.ThresholdWarm = PowCal_SelectedLaser.AutoPowerCalPhotodiodeCurrentAdcWarm;
                CalPhotoDiodeCurrentLinearGraph.ThresholdCold = PowCal_SelectedLaser.AutoPowerCalPhotodiodeCurrentAdcCold;

                // Warm and hot share the same red current limit, so the bar has no separate warm
                // band.
                AutoCalOutputCurrentGraph.ThresholdWarm = AutoCalOutputCurrentGraph.ThresholdHot = SelectedLaser.DiodeCurrentThresholdRed_AsReal_mA;
                AutoCalOutputCurrentGraph.TickLargeFrequency = SelectedLaser.DiodeCurrentGraphTickLargeFrequency;
                AutoCalOutputCurrentGraph.MaxValue = SelectedLaser.DiodeCurrentGraphMaximum;

                CalPowerDacNumericSlider.SliderValue = SafeAccess.Int("CalibrationPowerDAC", () => PowCal_SelectedLaser.CalibrationPowerDAC_AsInt);
                CalVoltageDacNumericSlider.SliderValue = SafeAccess.Int("CalibrationVoltageDAC", () => PowCal_SelectedLaser.CalibrationVoltageDAC_AsInt);
                textBoxPhotoDiodeOffset.Text = SafeAccess.Int("CalibrationPhotoDiodeOffset", () => PowCal_SelectedLaser.CalibrationPhotoDiodeOffset_AsInt).ToString();
                // Both limits start at 50 degrees Celsius, and the empty catch keeps whatever was
                // assigned before a read failed. If the low read throws, both stay at 50; if only
                // the high read throws, start holds the device's low limit and end stays at 50.
                Temperature startTLimit = new CelsiusTemperature(50), endTLimit = startTLimit;
                try {
                    startTLimit = PowCal_SelectedLaser.DiodeTemperatureLimitLow_AsTemp;
                    endTLimit = PowCal_SelectedLaser.DiodeTemperatureLimitHigh_AsTemp;
                } catch { }
                CalDiodeTemp_Graph.Text = string.Format("Diode Temp ( {0} )", Temperature.CurrentScaleAbbreviation);
                CalDiodeTemp_Graph.MinValue = 0;
                // The graph spans 0 to 110% of the high limit, so a limit value of 40 gives a
                // maximum of 44. Hot and warm both sit at the high limit and cold at the low
                // limit.
                CalDiodeTemp_Graph.MaxValue = endTLimit.Value * 1.1F;
                CalDiodeTemp_Graph.ThresholdHot = endTLimit.Value;
                CalDiodeTemp_Graph.ThresholdWarm = endTLimit.Value;
                CalDiodeTemp_Graph.ThresholdCold = startTLimit.Value;
                // For example, a nominal power of 100 mW pre-fills the box with 110; the user
                // edits this before running automatic calibration.
                ActualPowerTextBox.Text = (SafeAccess.Real("NominalPower", () => PowCal_SelectedLaser.NominalPower_AsReal_mW) * 1.1F).ToString();    // default is 10% above nominal power
                PhotoDacGroupBox.Enabled = true;
                // Setting SliderValue and Value together makes the slider's position and its
                // displayed reading start equal.
                CalPhotoDiodeGainNumericSlider.SliderValue = CalPhotoDiodeGainNumericSlider.Value =
                    SafeAccess.Int("CalibrationPhotoDiodeGain", () => PowCal_SelectedLaser.CalibrationPhotoDiodeGain_AsInt);
                CalPhotoDiodeCurrentLinearGraph.Value = SafeAccess.Int("CalibrationPhotoDiodeCurrent", () => PowCal_SelectedLaser.CalibrationPhotoDiodeCurrent_AsInt);

                // This is only a warning: the controls below are enabled whether or not the
                // feature is present.
                if (!SelectedLaser.Implements(Feature.AutoPowCalPD))    // firmware update notification for PowCal switchover over to PD Current from Diode Current
                {
                    MessageBox.Show(string.Format("Calibration requires firmware version {0} or newer.  The selected laser has firmware version {1}.",
                        "1.0",
                        SelectedLaser.FirmwareVersion),
                        "Obsolete Firmware Version", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                groupBoxVoltageDAC.Enabled = groupBoxPowerDAC.Enabled = groupBoxAutomaticPowerCalibration.Enabled = groupBoxDiodeMeasurements.Enabled = buttonVoltCalEmissionStartStop.Enabled = CommitCalButton.Enabled = true;
                // This sets buttonAutoCal from the current emission state.
                UpdateCalEmissionIndicators();
            }
            else
            {
                // The emission button stays usable for any selected laser, even one without power
                // calibration.
                groupBoxVoltageDAC.Enabled = groupBoxPowerDAC.Enabled = groupBoxAutomaticPowerCalibration.Enabled = groupBoxDiodeMeasurements.Enabled = CommitCalButton.Enabled = false;
                buttonVoltCalEmissionStartStop.Enabled = (SelectedLaser != null);
            }
        }

        /// <summary>
        /// Undoes Initialize for the automatic page. If the device is a Laser and the page was not
        /// disabled, emission is turned off and the default operating mode is restored.
        /// PageDisabledForm is closed in every case.
        /// </summary>
        [NeverThrows]
        private void tabPageAutoPowerCal_DeInitialize()
        {
            // The pattern match skips the device writes when PowCal_SelectedLaser is null or not a
            // Laser.
            if ((PowCal_SelectedLaser as Laser) is Laser selectedLaser && PageDisabledForm.Inactive)
            {
                selectedLaser.LaserEnabled_AsBool = false;                  // shut off laser
                selectedLaser.OperatingMode_AsEnum = selectedLaser.DefaultOperatingMode_AsEnum;
            }
            PageDisabledForm.Close();
        }

        /// <summary>
        /// buttonAutoCal is enabled only while LaserEnabled_AsBool is true, and disabled when no
        /// laser is selected. The status bar is refreshed afterwards.
        /// </summary>
        [NeverThrows]
        private void UpdateCalEmissionIndicators()
        {
            SelectedLaser_IndicateEmissionStatus(buttonVoltCalEmissionStartStop);
            if (SelectedLaser != null)
            {
                buttonAutoCal.Enabled = SelectedLaser.LaserEnabled_AsBool;
            }
            else
            {
                buttonAutoCal.Enabled = false;
            }
            UpdateStatusBar();
        }


        /// <summary>
        /// Polling step for the automatic page. It reads seven device values into the shared
        /// CalStatusUpdateParamsArgs[0] and then Invokes CalStatusUpdate with that same array, so
        /// the controls are written on the form's thread.
        /// </summary>
        [NeverThrows]
        private void tabPageCalVoltage_FetchStatus()
        {
            // Polling is skipped entirely while the page is disabled.
            if (PageDisabledForm.Active) { return; }
            CalStatusUpdateParameters csup = CalStatusUpdateParamsArgs[0];
            try
            {
                if (PowCal_SelectedLaser != null)
                {
                    csup.CalibrationPowerDAC_AsInt = PowCal_SelectedLaser.CalibrationPowerDAC_AsInt;
                    csup.DiodeVoltageDrop = PowCal_SelectedLaser.DiodeVoltageDrop_AsReal;
                    csup.DiodeCathodeVoltage = PowCal_SelectedLaser.DiodeCathodeVoltage_AsReal;
                    csup.DiodeTemperature_AsTemp = PowCal_SelectedLaser.DiodeTemperature_AsTemp;
                    csup.OutputCurrentLevel_AsReal_mA = PowCal_SelectedLaser.OutputCurrentLevel_AsReal_mA;
                    csup.CalibrationPhotoDiodeDAC_AsInt = PowCal_SelectedLaser.CalibrationPhotoDiodeGain_AsInt;
                    csup.CalibrationPhotoDiodeCurrentADC_AsInt = PowCal_SelectedLaser.CalibrationPhotoDiodeCurrent_AsInt;
                }
            }
            catch (Exception) { (PowCal_SelectedLaser as Device)?.DisconnectThisDevice(); ; return; }
            // This also runs when PowCal_SelectedLaser is null; CalStatusUpdate then does nothing.
            // A failed device read instead disconnects the device and returns before this line.
            Invoke((Action<CalStatusUpdateParameters>)CalStatusUpdate, CalStatusUpdateParamsArgs);
        }

        /// <summary>
        /// Copies the polled values into the controls. The power DAC slider shows 0 while emission
        /// is off, whatever value the device reports.
        /// </summary>
        [NeverThrows]
        private void CalStatusUpdate(CalStatusUpdateParameters csup)
        {
            if (PowCal_SelectedLaser != null)
            {
                CalPowerDacNumericSlider.Value = SelectedLaser.LaserEnabled_AsBool ? csup.CalibrationPowerDAC_AsInt : 0;

                float dv = csup.DiodeVoltageDrop;
                float cv = csup.DiodeCathodeVoltage;

                // Voltage graphs only grow. A reading at or above the maximum raises it to the
                // next whole volt, so 3.2 V on a 3 V graph sets the maximum to 4. A reading of
                // exactly 3.0 leaves it at 3.
                if (linearGraphDiodeVoltage.MaxValue <= dv)
                {
                    linearGraphDiodeVoltage.MaxValue = (float) Math.Ceiling(dv);
                }
                if (linearGraphCathodeVoltage.MaxValue <= cv)
                {
                    linearGraphCathodeVoltage.MaxValue = (float) Math.Ceiling(cv);
                }
                // A reading below MinValue is not shown, and the bar keeps its previous value.
                if (dv <= linearGraphDiodeVoltage.MaxValue && dv >= linearGraphDiodeVoltage.MinValue)
                {
                    linearGraphDiodeVoltage.Value = dv;                
                }
                if (cv <= linearGraphCathodeVoltage.MaxValue && cv >= linearGraphCathodeVoltage.MinValue)
                {
                    linearGraphCathodeVoltage.Value = cv;                
                }

                CalDiodeTemp_Graph.Value = csup.DiodeTemperature_AsTemp.Value;

                // set graph bar
                float ccl = csup.OutputCurrentLevel_AsReal_mA;
                // When the current overshoots the graph, the maximum becomes 120% of the reading.
                // Large ticks become the largest power of ten not above CurrentSlider.MaxValue.
                // For example, a reading of 250 with a slider maximum of 500 gives a graph maximum
                // of 300 and ticks every 100.
                if (ccl > AutoCalOutputCurrentGraph.MaxValue)
                {
                    var bt = (int)Math.Log10(CurrentSlider.MaxValue);
                    var tinyFreq = (int)Math.Pow(10, bt);

                    AutoCalOutputCurrentGraph.MaxValue = ccl * 1.2F; AutoCalOutputCurrentGraph.TickLargeFrequency = tinyFreq; AutoCalOutputCurrentGraph.TickTinyFrequency = 0;
                }

                AutoCalOutputCurrentGraph.Value = ccl;

                // set PhotoDiode Gain number slider
                CalPhotoDiodeGainNumericSlider.Value = csup.CalibrationPhotoDiodeDAC_AsInt;
                // set PhotoDiode Current Linear graph
                CalPhotoDiodeCurrentLinearGraph.Value = csup.CalibrationPhotoDiodeCurrentADC_AsInt;
            }
        }

        /// <summary>
        /// Toggles emission first, so that the indicator refresh sees the new state and enables or
        /// disables buttonAutoCal to match.
        /// </summary>
        [NeverThrows]
        private void buttonVoltCalEmissionStartStop_Click(object sender, EventArgs e)
        {
            SelectedLaser_ToggleEmissions();
            UpdateCalEmissionIndicators();
        }

        /// <summary>
        /// Gain edits are written straight to the device. The int cast truncates, so 12.9 is sent
        /// as 12.
        /// </summary>
        [NeverThrows]
        private void PhotoDiodeGainNumericSlider_ValueChanged(float value)
        {
            if (PowCal_SelectedLaser != null)
            {
                SafeAccess.Action("set CalibrationPhotoDiodeGain", () => PowCal_SelectedLaser.CalibrationPhotoDiodeGain_AsInt = (int)value);
            }
        }

        /// <summary>
        /// The power DAC edit is written to the device at once while the automatic page is active.
        /// </summary>
        [NeverThrows]
        private void CalPowerDacNumericSlider_ValueChanged(float value)
        {
            if (PowCal_SelectedLaser != null)
            {
                SafeAccess.Action("set CalibrationPowerDAC", () => PowCal_SelectedLaser.CalibrationPowerDAC_AsInt = (int)value);
            }
        }


        /// <summary>
        /// The voltage DAC edit is written to the device at once, truncated to an int like the
        /// other sliders.
        /// </summary>
        [NeverThrows]
        private void VoltageDACnumericSlider_ValueChanged(float value)
        {
            if (PowCal_SelectedLaser != null)
            {
                SafeAccess.Action("set CalibrationVoltageDAC", () => PowCal_SelectedLaser.CalibrationVoltageDAC_AsInt = (int)value);
            }
        }

        [NeverThrows]
        private void textBoxPhotoDiodeOffset_TextChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Copies the current photodiode ADC reading into the offset box. It reaches the device
        /// only when CommitCalButton_Click parses it.
        /// </summary>
        [NeverThrows]
        private void AutoPowCalSetPDOffset_Click(object sender, EventArgs e)
        {
            textBoxPhotoDiodeOffset.Text = CalPhotoDiodeCurrentLinearGraph.Value.ToString();
        }

        /// <summary>
        /// Validates the entered power and the photodiode reading before running the automatic
        /// calibration dialog.
        /// </summary>
        [NeverThrows]
        private void buttonAutoCal_Click(object sender, EventArgs e)
        {
            // float.TryParse uses the current culture here. A non-numeric entry stops the handler
            // with a message.
            if (!float.TryParse(ActualPowerTextBox.Text, out float actualPower_mW))
            {
                MessageBox.Show("Bad number for Actual Power: " + ActualPowerTextBox.Text, "Data Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            var photodiodeCurrentADC_AsInt = SafeAccess.Int("CalibrationPhotoDiodeCurrent", () => PowCal_SelectedLaser.CalibrationPhotoDiodeCurrent_AsInt);
            var autoPowerCalPhotodiodeCurrentAdcCold = SafeAccess.Int("AutoPowerCalPhotodiodeCurrentAdcCold", () => PowCal_SelectedLaser.AutoPowerCalPhotodiodeCurrentAdcCold);
            
            // The photodiode reading must reach the device's cold threshold. For example, with a
            // cold threshold of 1000, a reading of 900 aborts.
            if (photodiodeCurrentADC_AsInt < autoPowerCalPhotodiodeCurrentAdcCold)
            {
                MessageBox.Show("You first must adjust Photodiode Gain DAC so that Photodiode Current ADC is near the top of the green zone but not into the red.", "Auto Cal Setup Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            float nominalPower_mW = SafeAccess.Real("NominalPower", () => SelectedLaser.NominalPower_AsReal_mW);
            float maximumPower_mW = SafeAccess.Real("MaximumPower", () => SelectedLaser.MaximumPower_AsReal_mW);


            // When RevisePowerSettings.Consistent rejects the entered power against nominal and
            // maximum power, the user revises it and the result goes back into the text box.
            // Calibration does not run on this click, so the button must be pressed again.
            if (!RevisePowerSettings.Consistent(nominalPower_mW, maximumPower_mW, actualPower_mW)) {
                using RevisePowerSettings revise = new RevisePowerSettings(PowCal_SelectedLaser, actualPower_mW);

                revise.ShowDialog();

                ActualPowerTextBox.Text = revise.ActualPower_mW.ToString();
            } else {

                // The laser polling thread and the form refresh thread are paused for as long as
                // CalLaserForm is open. They resume in reverse order afterwards.
                SelectedLaser.SuspendPollingThread("Automatic Power Calibration");
                TheRefreshThread.Suspend();
                using (CalLaserForm calLaserForm = new CalLaserForm(PowCal_SelectedLaser, actualPower_mW))
                    calLaserForm.ShowDialog();
                TheRefreshThread.Resume();
                SelectedLaser.ResumePollingThread("Automatic Power Calibration");

                // After the dialog, the slider shows the device's power DAC (0 if emission is off)
                // and the table grid is reloaded from the device.
                CalPowerDacNumericSlider.Value = SelectedLaser.LaserEnabled_AsBool ? SafeAccess.Int("CalibrationPowerDAC", () => PowCal_SelectedLaser.CalibrationPowerDAC_AsInt) : 0;
                FillLaserPowerCalTableGrid(PowCal_SelectedLaser);
            }
        }

        /// <summary>
        /// The default parameters let code call this without an event. It writes the parsed
        /// photodiode offset to the device and then runs CalCommitForm with a null action while the
        /// refresh threads are suspended.
        /// </summary>
        [NeverThrows]
        private void CommitCalButton_Click(object sender = null, EventArgs e = null)
        {
            if (PowCal_SelectedLaser != null)
            {
                SuspendRefreshThreads("Calibration Commit");
                // An unparsable offset is skipped silently, leaving the device's value as it was,
                // and the commit still runs.
                if (int.TryParse(textBoxPhotoDiodeOffset.Text, out int photoOffsetInt))
                {
                    PowCal_SelectedLaser.CalibrationPhotoDiodeOffset_AsInt = photoOffsetInt;
                }
                using (CalCommitForm ccf = new CalCommitForm(PowCal_SelectedLaser, null))
                {
                    ccf.ShowDialog();
                }
                ResumeRefreshThreads("Calibration Commit");
            }
            else
            {
                MessageBox.Show("Selected laser must be OBIS LX", "Cannot commit calibration", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #region ManualPowerCal

        /// <summary>
        /// Routes tab events. Authorization happens while the page is being selected, Initialize
        /// after selection, and DeInitialize on leaving. Every event then clears the prompt and
        /// refreshes the emission display.
        /// </summary>
        private void tabPageManualPowerCal_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
        {
            switch (e.Reason)
            {

                case SelectionOrPageChangedEventType.PageSelecting:
                    // This runs on PageSelecting, ahead of the PageSelected Initialize that checks
                    // PageDisabledForm.Inactive.
                    PageDisabledForm.AuthorizeCalMode_LX_or_LS(SelectedLaser);
                    break;
                case SelectionOrPageChangedEventType.PageSelected:
                    tabPageManualPowerCal_Initialize();
                    break;
                case SelectionOrPageChangedEventType.PageDeselected:
                    tabPageManualPowerCal_DeInitialize();
                    break;
            }

            textBoxManCalPrompt.Text = "";
            ManCalIndicateEmissionStatus();
        }

        /// <summary>
        /// Prepares the manual page. It does the same device cast and mode switch as the automatic
        /// page, then loads the device's table into the grid read-only and fills the analog
        /// modulation index boxes. It ends with CurManCalIndex at -1, which also stops
        /// tabPageManualPowerCal_FetchStatus from polling.
        /// </summary>
        private void tabPageManualPowerCal_Initialize()
        {
            InitDataGridViewCellStyles(dataGridViewLaserPowerCalTable);

            PowCal_SelectedLaser = SelectedDevice as IPowerCalibration;

            if (PowCal_SelectedLaser != null && PageDisabledForm.Inactive)   // selectedLaser not null means device implements calibration             
            {
                SelectedLaser_IndicateEmissionStatus(buttonManCalOnOff);
                SelectedLaser.OperatingMode_AsEnum = PowCal_SelectedLaser.PowerCalibrationOperatingMode;

                Type devType = PowCal_SelectedLaser.GetType();
                int maxCalibrationPowerDAC = DeviceMemberAttribute.GetMemberMaxValue(devType, "CalibrationPowerDAC_AsInt");

                ManCalPowerDACsliderNumeric.MaxValue = maxCalibrationPowerDAC;
                ManCalPowerDACsliderNumeric.TickLargeFrequency = maxCalibrationPowerDAC > 10000 ? 10000 : 1000;

                // fill the laser power cal table grid
                FillLaserPowerCalTableGrid(PowCal_SelectedLaser);

                // set the power DAC slider value
                ManCalPowerDACsliderNumeric.SliderValue = PowCal_SelectedLaser.CalibrationPowerDAC_AsInt;

                // set analog modulation index controls
                var modIx = SelectedLaser as IAccessAnalogModulationIndicies;
                // The index boxes are filled only when the device both reports the feature and
                // implements the interface. Otherwise they are blanked and disabled.
                if (SelectedLaser.Implements(Feature.AmodIndicies) && modIx != null)
                {
                    CalAmodIndiciesGroupBox.Enabled = true;
                    CalAmodIndexLowTextBox.Text = modIx.AnalogModulationIndexLow;
                    CalAmodIndexHighTextBox.Text = modIx.AnalogModulationIndexHigh;
                }
                else
                {
                    CalAmodIndiciesGroupBox.Enabled = false;
                    CalAmodIndexLowTextBox.Text = CalAmodIndexHighTextBox.Text = "";
                }
                buttonManCalStartNewTable.Enabled = true;
            }
            else
            {
                // With no usable device, the grid is blanked and a new table cannot be started.
                ClearLaserPowerCalTableGrid();
                buttonManCalStartNewTable.Enabled = false;
            }
            // This runs after the index boxes are filled, so these buttons end up off even if a
            // TextChanged handler turned save and abandon on during the fill.
            buttonManCalAbandonChanges.Enabled = buttonManCalAddNewSettings.Enabled = buttonManCalClearNewSetting.Enabled = buttonManCalSaveChanges.Enabled = false;
            CurManCalIndex = -1;
        }

        /// <summary>
        /// Same shutdown as the automatic page: emission off and default mode if the page was
        /// enabled, and PageDisabledForm closed in every case.
        /// </summary>
        private void tabPageManualPowerCal_DeInitialize()
        {
            if ((PowCal_SelectedLaser as Laser) is Laser selectedLaser && PageDisabledForm.Inactive)
            {
                selectedLaser.LaserEnabled_AsBool = false;                  // shut off laser
                selectedLaser.OperatingMode_AsEnum = selectedLaser.DefaultOperatingMode_AsEnum;
            }

            PageDisabledForm.Close();
        }

        /// <summary>
        /// Polls only while a row is being edited, emission is on and the page is enabled. It then
        /// Invokes ManCalStatusUpdate to write the readings into that row.
        /// </summary>
        private void tabPageManualPowerCal_FetchStatus()
        {
            ManCalStatusUpdateParameters csup = ManCalStatusUpdateParamsArgs[0];

            if (PowCal_SelectedLaser != null && PageDisabledForm.Inactive && SelectedLaser.LaserEnabled_AsBool && CurManCalIndex >= 0)
            {
                try
                {
                    csup.CalibrationPhotoDiodeCurrentADCAsInt = PowCal_SelectedLaser.CalibrationPhotoDiodeCurrent_AsInt;
                    csup.CalibrationPowerDACAsInt = PowCal_SelectedLaser.CalibrationPowerDAC_AsInt;
                }
                catch (Exception) { (PowCal_SelectedLaser as Device)?.DisconnectThisDevice(); ; return; }
                Invoke((Action<ManCalStatusUpdateParameters>)ManCalStatusUpdate, ManCalStatusUpdateParamsArgs);
            }
        }

        /// <summary>
        /// Columns 2 and 3 of the active row take the live power DAC and photodiode ADC readings.
        /// The row therefore keeps whatever was last polled when the user adds a new row or saves.
        /// </summary>
        [NeverThrows]
        private void ManCalStatusUpdate(ManCalStatusUpdateParameters csup)
        {
            if (CurManCalIndex >= 0)
            {
                dataGridViewLaserPowerCalTable[2, CurManCalIndex].Value = csup.CalibrationPowerDACAsInt;
                dataGridViewLaserPowerCalTable[3, CurManCalIndex].Value = csup.CalibrationPhotoDiodeCurrentADCAsInt;
            }
        }

        /// <summary>
        /// The manual power group is enabled exactly when the selected device supports power
        /// calibration.
        /// </summary>
        [NeverThrows]
        private void ManCalIndicateEmissionStatus()
        {
            SelectedLaser_IndicateEmissionStatus(buttonManCalOnOff);

            if (PowCal_SelectedLaser != null)
            {
                groupBoxManCalPower.Enabled = true;
            }
            else
            {
                groupBoxManCalPower.Enabled = false;
            }
            UpdateStatusBar();
        }

        /// <summary>
        /// Loads the table from the device and renders it into the grid read-only. A null device
        /// blanks the grid instead.
        /// </summary>
        [NeverThrows]
        private void FillLaserPowerCalTableGrid(IAccessPowerTable dev)
        {
            if (dev != null)           // selectedLaser not null means device also  implements calibration             
            {
                var table = dev.LoadPowerCalibrationTable();
                table.SaveToGrid(dataGridViewLaserPowerCalTable);
                dataGridViewLaserPowerCalTable.ReadOnly = true;
            }
            else
            {
                ClearLaserPowerCalTableGrid();
            }
        }

        /// <summary>
        /// Resizes the grid to a fixed row count and blanks all four columns of every row. That row
        /// count also bounds how far CurManCalIndex can advance.
        /// </summary>
        [NeverThrows]
        private void ClearLaserPowerCalTableGrid()
        {
            dataGridViewLaserPowerCalTable.RowCount = 13;
            for (int i = 0; i < dataGridViewLaserPowerCalTable.RowCount; ++i)
            {
                dataGridViewLaserPowerCalTable[0, i].Value = "";
                dataGridViewLaserPowerCalTable[1, i].Value = "";
                dataGridViewLaserPowerCalTable[2, i].Value = "";
                dataGridViewLaserPowerCalTable[3, i].Value = "";
            }
        }

        /// <summary>
        /// Clear is allowed only above row 0, so the first row cannot be removed. Add is allowed
        /// only while a row is active and another row follows it; with 13 rows, index 12 disables
        /// Add.
        /// </summary>
        [NeverThrows]
        private void ManCalIndicateAddClearButtonsEnablement()
        {
            buttonManCalClearNewSetting.Enabled = (CurManCalIndex > 0);
            buttonManCalAddNewSettings.Enabled = (CurManCalIndex >= 0) && (CurManCalIndex < dataGridViewLaserPowerCalTable.RowCount - 1);
        }

        /// <summary>
        /// Any edit to either index box offers save and abandon.
        /// </summary>
        private void CalAmodIndexHighLowTextBox_TextChanged(object sender, EventArgs e)
        {
            buttonManCalAbandonChanges.Enabled = buttonManCalSaveChanges.Enabled = true;
        }

        /// <summary>
        /// After the toggle, a laser left emitting in another mode is switched to Constant_Power.
        /// </summary>
        private void buttonManCalOnOff_Click(object sender, EventArgs e)
        {
            SelectedLaser_ToggleEmissions();
            if (PowCal_SelectedLaser != null)
            {
                if (SelectedLaser.LaserEnabled_AsBool && SelectedLaser.OperatingMode_AsEnum != OperatingMode.Constant_Power)
                {
                    SelectedLaser.OperatingMode_AsEnum = OperatingMode.Constant_Power;
                }
                ManCalIndicateEmissionStatus();
            }
        }

        /// <summary>
        /// After a Yes, blanks the grid, makes it editable and resets CurManCalIndex to -1, so the
        /// Add call below moves it to row 0.
        /// </summary>
        private void buttonManStartNewTable_Click(object sender, EventArgs e)
        {
            DialogResult answer = MessageBox.Show("Do not clear the table unless you are prepared to re-enter all the calibration values.  " +
                "Press Yes to continue; press No to preserve the existing table.",
                "Are You Really Sure?", MessageBoxButtons.YesNo, MessageBoxIcon.Warning);
            if (answer != DialogResult.Yes) { return; }

            ClearLaserPowerCalTableGrid();
            dataGridViewLaserPowerCalTable.ReadOnly = false;
            CurManCalIndex = -1;
            buttonManCalAddNewSetting_Click(null, null);
            // Row 0's power defaults to 110% of nominal, so a nominal of 50 becomes 55.
            dataGridViewLaserPowerCalTable[1, CurManCalIndex].Value = SelectedLaser.NominalPower_AsReal * 1.1F;
            buttonManCalAbandonChanges.Enabled = buttonManCalSaveChanges.Enabled = true;
            ManCalIndicateAddClearButtonsEnablement();
        }

        /// <summary>
        /// Advances CurManCalIndex, numbers the row in column 0, puts a placeholder in the power
        /// column and focuses that cell. At the last row it does nothing.
        /// </summary>
        private void buttonManCalAddNewSetting_Click(object sender, EventArgs e)
        {
            if (CurManCalIndex < dataGridViewLaserPowerCalTable.RowCount - 1)
            {
                ++CurManCalIndex;
                dataGridViewLaserPowerCalTable[0, CurManCalIndex].Value = CurManCalIndex;
                dataGridViewLaserPowerCalTable[1, CurManCalIndex].Value = "[enter power level]";
                dataGridViewLaserPowerCalTable.CurrentCell = dataGridViewLaserPowerCalTable[1, CurManCalIndex];
                ManCalIndicateAddClearButtonsEnablement();
            }
        }

        /// <summary>
        /// Removes the newest row by blanking it and stepping CurManCalIndex back one. For example,
        /// at index 3 it blanks row 3 and focuses row 2's power cell.
        /// </summary>
        private void buttonClearNewSetting_Click(object sender, EventArgs e)
        {
            if (CurManCalIndex > 0)
            {
                var rowToClear = CurManCalIndex;

                CurManCalIndex--;

                dataGridViewLaserPowerCalTable[0, rowToClear].Value = "";
                dataGridViewLaserPowerCalTable[1, rowToClear].Value = "[enter power level]";
                dataGridViewLaserPowerCalTable[2, rowToClear].Value = "";
                dataGridViewLaserPowerCalTable[3, rowToClear].Value = "";

                dataGridViewLaserPowerCalTable.CurrentCell = dataGridViewLaserPowerCalTable[1, CurManCalIndex];
                ManCalIndicateAddClearButtonsEnablement();

            }
        }

        private void dataGridViewLaserPowerCalTable_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {

        }

        /// <summary>
        /// The slider value is truncated to an int and sent to the device at once.
        /// </summary>
        private void ManCalPowerDACsliderNumeric_ValueChanged(float value)
        {
            if (PowCal_SelectedLaser != null)
            {
                PowCal_SelectedLaser.CalibrationPowerDAC_AsInt = (int)value;
            }
        }

        /// <summary>
        /// Writes the index values first, then reads the grid into a table and commits it through
        /// CalCommitForm, whose action saves the table to the device. The form is disabled and the
        /// refresh threads paused meanwhile. Initialize then reloads the grid from the device and
        /// resets the edit state.
        /// </summary>
        private void buttonSaveManualCalChanges_Click(object sender, EventArgs e)
        {
            // An index box that does not parse is skipped, and its device value is left as it was.
            if (SelectedLaser is IAccessAnalogModulationIndicies modIx && SelectedLaser.Implements(Feature.AmodIndicies) && modIx != null)
            {
                if (Int32.TryParse(CalAmodIndexLowTextBox.Text, out int intVal))
                {
                    modIx.AnalogModulationIndexLow_AsInt = intVal;
                }
                if (Int32.TryParse(CalAmodIndexHighTextBox.Text, out intVal))
                {
                    modIx.AnalogModulationIndexHigh_AsInt = intVal;
                }
            }
     
            var table = new PowerCalbrationTable();
            // The table is read from the grid before the dialog opens, so the commit action saves
            // that snapshot.
            table.LoadFromGrid(dataGridViewLaserPowerCalTable);
            
            this.textBoxManCalPrompt.Text = "Saving Cal Table to device -- please wait";
            SuspendRefreshThreads("Calibration Commit");
            this.Enabled = false;
            using (CalCommitForm ccf = new CalCommitForm(
                PowCal_SelectedLaser, 
                () => table.Save((IAccessPowerTable)PowCal_SelectedLaser)
                ))
            {
                ccf.ShowDialog();
                // The dialog's position relative to this form is kept in settings.
                Properties.Settings.Default.CalCommitFormOffset = FormHelper.SaveOffset(ccf, this);
            }
            this.Enabled = true;
            ResumeRefreshThreads("Calibration Commit");
            this.textBoxManCalPrompt.Text = "";

            tabPageManualPowerCal_Initialize();
        }

        /// <summary>
        /// Discards edits by reloading the grid and index boxes from the device.
        /// </summary>
        private void buttonAbandonManualCalChanges_Click(object sender, EventArgs e)
        {
            tabPageManualPowerCal_Initialize();
        }

        /// <summary>
        /// Exports the grid's current contents, not the device's table, to a text file. On OK, the
        /// chosen folder and full path become the defaults for the next save dialog.
        /// </summary>
        private void buttonManCalSaveFile_Click(object sender, EventArgs e)
        {
            var table = new PowerCalbrationTable();
            table.LoadFromGrid(dataGridViewLaserPowerCalTable);

            SaveFileDialog saveFileDialog = new SaveFileDialog
            {
                Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
                FilterIndex = 1,
                RestoreDirectory = true,
                InitialDirectory = Properties.Settings.Default.FileSaveFolder,
                FileName = Properties.Settings.Default.CalTabFilename
            };

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                var fullPath = Path.GetFullPath(saveFileDialog.FileName);
                Properties.Settings.Default.FileSaveFolder = System.IO.Path.GetDirectoryName(fullPath);
                Properties.Settings.Default.CalTabFilename = fullPath;
                table.SaveToFile(fullPath);
            }
        }

        #endregion ManualPowerCal


    }
}
