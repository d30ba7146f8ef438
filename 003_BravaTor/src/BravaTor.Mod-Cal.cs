/*
 * Runs the modulation calibration page. On selection it checks authorization, builds a
 * ModCalSettings for the selected LX_Laser and fills the operating-mode combo. Picking a mode
 * pushes it to that object and reloads every slider, enable state and caption from it. The
 * object's Modified flag decides whether leaving asks to save or abandon, and the object is
 * dropped once the page is left.
 */
using System;
using System.Windows.Forms;

using ConnectionLibrary;

// Externally defined components

namespace BravaTor
{
    public partial class BravaTor : Form
	{
        /// <summary>
        /// Null until the page is initialized for an authorized laser, and null again after the
        /// page is left.
        /// </summary>
        private ModCalSettings ModCalSettings;

        private void ModCalPage_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
        {
            switch (e.Reason)
            {
                case SelectionOrPageChangedEventType.PageSelected:
                    PageDisabledForm.AuthorizeCalMode_LXModulation2(SelectedDevice as LX_Laser, "Modulation Calibration Disabled");
                    ModCalPage_Initialize();
                    break;
                case SelectionOrPageChangedEventType.PageDeselecting:
                    if (ModCalSettings != null && ModCalSettings.Modified)   // Get confirmation before leaving.
                    {
                        // A true prompt result cancels the page change; the lambdas run whichever
                        // handler the user chooses.
                        e.Cancel = PageDisabledForm.PromptUserToSaveCalibrationChanges(() => ModCalSaveChangesButton_Click(),
                                                                      () => ModCalAbandonChangesButton_Click(), true);
                    }
                    break;
                case SelectionOrPageChangedEventType.PageDeselected:
                    PageDisabledForm.Close();
                    DeviceNames.Enabled = true;
                    ModCalSettings = null;
                    break;
            }
        }

        private void ModCalPage_Initialize()
        {
            try
            {                
                ModCalCurrentFeedbackGroupBox.Enabled =
                ModCalOpticalFeedbackGroupBox.Enabled =
                ModCalPowerLevelGroupBox.Enabled =
                ModCalBlankingLevelSlider.Enabled =
                ModCalPowerMonitorSlider.Enabled =
                ModCalSaveChangesButton.Enabled =
                ModCalAbandonChangesButton.Enabled =
                ModCalStartStopButton.Enabled =
                PrevFieldCalResultsGroupBox.Enabled = PageDisabledForm.Inactive;

                ModCalCorrectedCFGtextBox.Text = "";
                ModCalCorrectedCFOtextBox.Text = "";

                // Buttons are refreshed before the possible early return, and the start/stop
                // button is refreshed again once ModCalSettings exists.
                ModCalUpdateExitButtons();
                ModCalUpdateStartStopButton();

                if (PageDisabledForm.Active)
                    return;

                // This must be set before the combo's selection changes, because the combo's
                // handler does nothing while it is null.
                ModCalSettings = new ModCalSettings((LX_Laser)SelectedDevice);

                ModCalUpdateStartStopButton();

                ModCalOpModeCombo.Items.Clear();
                foreach (var opMode in ModCalSettings.Laser.OperatingModesSupported)
                    ModCalOpModeCombo.Items.Add(opMode);

                // When this changes the selection, the combo's change handler loads the sliders
                // for the laser's current mode.
                ModCalOpModeCombo.SelectedItem = ModCalSettings.Laser.OperatingMode_AsTuple;
                ModCalOpModeCombo.Enabled = SelectedLaser is IOperatingModeReadWrite;
            }
            catch (InvalidOperationException)
            {
                // An InvalidOperationException from any step above turns every control off and
                // leaves the button reading Start.
                ModCalStartStopButton.Text = "Start";
                ModCalCurrentFeedbackGroupBox.Enabled =
                ModCalOpticalFeedbackGroupBox.Enabled =
                ModCalPowerLevelGroupBox.Enabled =
                ModCalBlankingLevelSlider.Enabled =
                ModCalPowerMonitorSlider.Enabled =
                ModCalSaveChangesButton.Enabled =
                ModCalAbandonChangesButton.Enabled =
                ModCalStartStopButton.Enabled =
                ModCalOpModeCombo.Enabled = false;
            }
        }

        private void ModCalOpsModeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ModCalSettings != null)
            {
                // The mode goes to the settings object first, because the enable checks and values
                // below are read from it.
                ModCalSettings.SelectedLaser_OperatingMode_AsTuple = (OperatingModeTuple)ModCalOpModeCombo.SelectedItem;

                ModCalPfgSlider.Enabled = ModCalSettings.PFGEnabled();
                ModCalPfoSlider.Enabled = ModCalSettings.PFOEnabled();
                ModCalCfgSlider.Enabled = ModCalSettings.CFGEnabled();
                ModCalCfoSlider.Enabled = ModCalSettings.CFOEnabled();
                ModCalBlankingLevelSlider.Enabled = ModCalSettings.BlankingLevelEnabled();
                ModCalPowerMonitorSlider.Enabled = ModCalSettings.PowerMonitorEnabled();
                ModCalPowerLevelSlider.Enabled = ModCalSettings.PowerDacEnabled();

                // Set while values load, so slider handlers that test it don't write these values
                // back to the laser.
                RecursiveSliderUpdate = true;
                float nomPow_mW = ModCalSettings.Laser.NominalPower_AsReal_mW;
                float maxPow_mW = ModCalSettings.Laser.MaximumPower_AsReal_mW;
               
                // The power slider runs from 0 to 10% above maximum power. Example: maximum 50 mW
                // and nominal 40 mW give a range of 0 to 55, hot at 50 and warm at 40.
                ModCalPowerLevelSlider.MaxValue = maxPow_mW + maxPow_mW / 10;
                ModCalPowerLevelSlider.ThresholdHot = maxPow_mW;
                ModCalPowerLevelSlider.ThresholdWarm = nomPow_mW;
                ModCalPowerLevelSlider.ThresholdCold = ModCalSettings.Laser.MinimumPower_AsReal_mW;
                ModCalPowerLevelSlider.MinValue = 0;
                ModCalPowerLevelSlider.SliderValue = ModCalSettings.Laser.PowerLevel_AsReal_mW;
                ModCalPfgSlider.SliderValue = ModCalSettings.SelectedLaserPFG;
                ModCalPfoSlider.SliderValue = ModCalSettings.SelectedLaserPFO;
                ModCalCfgSlider.SliderValue = ModCalSettings.SelectedLasersCFG;
                ModCalCfoSlider.SliderValue = ModCalSettings.SelectedLasersCFO;
                ModCalBlankingLevelSlider.SliderValue = ModCalSettings.SelectedLasersBlankingLevel;
                ModCalPowerMonitorSlider.SliderValue = ModCalSettings.SelectedLasersPowerMonitorDAC;
                RecursiveSliderUpdate = false;

                // Corrected CFG and CFO values are shown only when the laser reports them;
                // otherwise both boxes are blank.
                PrevFieldCalResultsGroupBox.Enabled = ModCalSettings.Laser.Implements(Feature.OP_PFCF_ParametersReportedVia_ADMN_PRVC);

                if (PrevFieldCalResultsGroupBox.Enabled)
                {
                    ModCalCorrectedCFGtextBox.Text = ModCalSettings.SelectedLasersCFG_Corrected;
                    ModCalCorrectedCFOtextBox.Text = ModCalSettings.SelectedLasersCFO_Corrected;
                }
                else
                {
                    ModCalCorrectedCFGtextBox.Text = ModCalCorrectedCFOtextBox.Text = "";
                }

                ModCalPfoSlider.Caption = "Optical Feedback Offset [PFO]";
                ModCalPfgSlider.Caption = "Optical Feedback Gain [PFG]";
                // The suffix is added only when the slider is enabled for the selected mode.
                ModCalCfgSlider.Caption = "Current Feedback Gain " + (ModCalCfgSlider.Enabled ? ModCalSettings.SelectedCfgSuffix() : "");
                ModCalCfoSlider.Caption = "Current Feedback Offset " + (ModCalCfoSlider.Enabled ? ModCalSettings.SelectedCfoSuffix() : "");
            }
        }
	}
}
