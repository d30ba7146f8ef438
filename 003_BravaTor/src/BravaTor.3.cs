/*
 * Handles the Preferences and Status tabs of the main form: showing the selected device's settings
 * and writing the user's changes back to it. PreferencesPage_Initialize disables the
 * capability-dependent controls, reads device values through SafeAccess, and re-enables each
 * control only when SelectedDevice or SelectedLaser implements the matching interface. The shared
 * AllowRecursion flag is cleared while controls are filled in code, and the change handlers write
 * to the device only while it is true, so loading a value never writes it back. Log and
 * refresh-interval options are pushed to every device in TheDeviceList under a lock on that list.
 * Hovering over a history counter box chooses which clear action the shared context-menu item
 * runs.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using ConnectionLibrary;

namespace BravaTor
{
  using Properties;

  public partial class BravaTor : Form
  {
    [NeverThrows]
    private void PreferencesPage_SelectedIndexChanged(Object sender, SelectionOrPageChangedEventArgs e)
    {
      // Only a page selection reloads the tab; other selection-change reasons are ignored, so the
      // device is not re-read each time.
      if (e.Reason != SelectionOrPageChangedEventType.PageSelected) return;

      // Each time the page is shown, every control is reloaded from the currently selected device,
      // so the page tracks any device switch made elsewhere.
      PreferencesPage_Initialize();
    }

    [NeverThrows]
    protected void PreferencesPage_Initialize()
    {
      {
        OptionSaveLogsToDisk.Checked = Globals.OptionSaveLogsToDisk;

        {
          // FindString returns the first item that starts with the scale's name, or -1 if none
          // does, in which case the previous selection is left as it was.
          int index = TemperatureScaleComboBox.FindString(Temperature.CurrentScale.ToString());

          if (index >= 0)
          {
            TemperatureScaleComboBox.SelectedIndex = index;
          }
          // Shows the current device and UI refresh intervals; the same call also puts the stored
          // value back after an interval edit is rejected.
          UpdateRefreshIntervals();

          liveEditPreferencesNickname.InitializeToolTip(toolTipMain);
          liveEditStatusRefreshInterval.InitializeToolTip(toolTipMain);
          liveEditUIRefreshInterval.InitializeToolTip(toolTipMain);
        }
        /* ---------------------------------------  */
        /* Preferences / General                    */
        /* ---------------------------------------  */
        {
          // Start by assuming everything is disabled, and we'll enable items, 
          // one by one as we learn that they're supported

          buttonUserFieldPowerCalibration.Enabled = false;
          // These controls stay disabled unless a later step finds the device supports them, so a
          // device without a capability never shows an active control for it.
          OptionBlankingEnabledcheckBox.Enabled = false;
          RestoreFactoryCalButton.Enabled = false;
          buttonUserFieldPowerCalibration.Enabled = false;

          groupBoxPreferencesSelectedDevice.Enabled = false;
          buttonResetSelectedDevice.Enabled = false;
          AnalogModGroupBox.Enabled = false;
          groupBoxDeviceHistory.Enabled = false;
          groupBoxUserSettings.Enabled = false;

          OptionCDRHEnabledCheckBox.Enabled = false;
          OptionAutoStartCheckBox.Enabled = false;
          LaserIndicatorEnabledCheckBox.Enabled = false;

          // With no device, the page keeps every device control disabled and leaves before
          // AllowRecursion is touched.
          if (SelectedDevice == null)
          {
            /* Special init if there's no laser -- don't check any boxes. */
            OptionBlankingEnabledcheckBox.Checked = false;

            /* Laser info */
            liveEditPreferencesNickname.Text = "";
            // Clearing the text boxes keeps a previously selected device's details from remaining
            // on screen.
            textBoxPreferencesDeviceType.Text = "";
            textBoxPreferencesSerial.Text = "";
            textBoxPreferencesPort.Text = "";

            return;
          }

          /* If we get here, then there is a laser, so we can show basic device info */
          groupBoxPreferencesSelectedDevice.Enabled = true;

          // Each read goes through SafeAccess.String with a name for the value, so one failing
          // property read does not stop the rest of the page from loading.
          liveEditPreferencesNickname.Text = SafeAccess.String("Nickname", () => SelectedDevice.Nickname);
          textBoxPreferencesDeviceType.Text = SafeAccess.String("SystemTypePublicName", () => SelectedDevice.SystemTypePublicName);
          textBoxPreferencesSerial.Text = SafeAccess.String("SerialNumber", () => SelectedDevice.SerialNumber);
          textBoxPreferencesPort.Text = SafeAccess.String("PortNameWithUnitSuffix", () => SelectedDevice.PortNameWithUnitSuffix);
          PrefsVersionNumberTextBox.Text = SafeAccess.String("FirmwareVersion", () => SelectedDevice.FirmwareVersion);
          /* If we get this far, then device is supported. */

          /* know device is known and supported -- fill in some additional stuff that we'll assume every device has. */
          {
            /* Assume that every device supports all 4 of these, but read them safely */
            bool e = true;
            // Slots 0 to 3 are read one at a time through GetUserSetting, passing the slot index
            // as the argument.
            textBoxUserSetting0.Text = SafeAccess.String("UserSetting0", SelectedDevice.GetUserSetting, 0);
            textBoxUserSetting1.Text = SafeAccess.String("UserSetting1", SelectedDevice.GetUserSetting, 1);
            textBoxUserSetting2.Text = SafeAccess.String("UserSetting2", SelectedDevice.GetUserSetting, 2);
            textBoxUserSetting3.Text = SafeAccess.String("UserSetting3", SelectedDevice.GetUserSetting, 3);

            // The chained assignment sets the group box and all four text boxes to the same value,
            // e.
            groupBoxUserSettings.Enabled = textBoxUserSetting0.Enabled = textBoxUserSetting1.Enabled = textBoxUserSetting2.Enabled = textBoxUserSetting3.Enabled = e;
            // Turned off after the texts are filled in, so freshly loaded values are not marked as
            // unsaved; textBoxUserSetting_TextChanged turns it on again when the user edits one.
            buttonSaveUserSettings.Enabled = false;
          }

          // Mini_Controllers get a little extra care
          AnalogModImpedanceComboBox.Items.Clear();

          // Only a Mini_Controller gets the reset button and the analog modulation impedance
          // choices; the combo box was emptied just before, so its items are never added twice.
          if (SelectedMiniController != null)
          {
            // turn on all controls first
            buttonResetSelectedDevice.Enabled = true;
            AnalogModGroupBox.Enabled = true;
            // select the matching name from available settings
            AnalogModImpedanceComboBox.Items.AddRange(Mini_Controller.AnalogModulationImpedanceNames);

            // because we're doing PROGRAMATIC assignments to the index of the display control,
            // we need to be sure to turn off the triggering event for the control in case
            // it was enabled when we exited.
            AllowRecursion = false;
            // FindString matches the item that begins with the device's impedance string; with no
            // match it returns -1, and setting SelectedIndex to -1 leaves nothing selected.
            int index = AnalogModImpedanceComboBox.FindString(SafeAccess.String("AnalogModulationImpedance", () => SelectedMiniController.AnalogModulationImpedance));
            AnalogModImpedanceComboBox.SelectedIndex = index;
            // AllowRecursion goes back on here and off again below, so it is true only between the
            // two blocks.
            AllowRecursion = true;
          }
          else
          {
            // this is unsupported on non-Mini_Controllers, so disable the control.
            AnalogModGroupBox.Enabled = false;
          }

          // still not locked -- self populate all of the options depending on what this laser supports
          AllowRecursion = false;
          {
            // Each block below follows the same pattern: cast to a capability interface; if the
            // cast succeeds, show the value and enable the control, otherwise uncheck and disable
            // it.
            IControlIndicatorLight laser = SelectedDevice as IControlIndicatorLight;
            if (laser != null)
            {
              LaserIndicatorEnabledCheckBox.Checked = (SafeAccess.Bool("LaserStatusIndicator", () => laser.LaserStatusIndicator_AsBool));
              LaserIndicatorEnabledCheckBox.Enabled = true;
            }
            else
            {
              // The chained assignment sets both Checked and Enabled to false.
              LaserIndicatorEnabledCheckBox.Checked = LaserIndicatorEnabledCheckBox.Enabled = false;
            }
          }

          {
            IControlAutoStart laser = SelectedDevice as IControlAutoStart;
            if (laser != null)
            {
              OptionAutoStartCheckBox.Checked = (SafeAccess.Bool("AutoStart", () => laser.AutoStart_AsBool));
              OptionAutoStartCheckBox.Enabled = true;
            }
            else
            {
              OptionAutoStartCheckBox.Checked = OptionAutoStartCheckBox.Enabled = false;
            }
          }

          {
            IControlCDRH_Delay laser = SelectedDevice as IControlCDRH_Delay;
            if (laser != null)
            {
              OptionCDRHEnabledCheckBox.Checked = (SafeAccess.Bool("CDRH_DelayEnabled", () => laser.CDRH_DelayEnabled_AsBool));
              OptionCDRHEnabledCheckBox.Enabled = true;
            }
            else
            {
              OptionCDRHEnabledCheckBox.Checked = OptionCDRHEnabledCheckBox.Enabled = false;
            }
          }

          {
            IControlBlankingEnabled laser = SelectedDevice as IControlBlankingEnabled;
            if (laser != null)
            {
              OptionBlankingEnabledcheckBox.Checked = (SafeAccess.Bool("ModulationBlankingEnabled", () => laser.ModulationBlankingEnabled_AsBool));
              OptionBlankingEnabledcheckBox.Enabled = true;
            }
            else
            {
              OptionBlankingEnabledcheckBox.Checked = OptionBlankingEnabledcheckBox.Enabled = false;
            }
          }
          {
            IAccessPowerCycleCount laser = SelectedDevice as IAccessPowerCycleCount;
            if (laser != null)
            {
              // The three history counters are shown as text and are left empty and disabled when
              // the device lacks the counter.
              textBoxUtilityPowerCycles.Text = SafeAccess.String("PowerCycleCount", () => laser.PowerCycleCount);
              textBoxUtilityPowerCycles.Enabled = true;
            }
            else
            {
              textBoxUtilityPowerCycles.Text = "";
              textBoxUtilityPowerCycles.Enabled = false;
            }
          }
          {
            IAccessDiodeHours laser = SelectedDevice as IAccessDiodeHours;
            if (laser != null)
            {
              textBoxUtilityDiodeHours.Text = SafeAccess.String("DiodeHours", () => laser.DiodeHours);
              textBoxUtilityDiodeHours.Enabled = true;
            }
            else
            {
              textBoxUtilityDiodeHours.Text = "";
              textBoxUtilityDiodeHours.Enabled = false;
            }
          }
          {
            IAccessSystemHours laser = SelectedDevice as IAccessSystemHours;
            if (laser != null)
            {
              textBoxUtilitySystemHours.Text = SafeAccess.String("SystemHours", () => laser.SystemHours);
              textBoxUtilitySystemHours.Enabled = true;
            }
            else
            {
              textBoxUtilitySystemHours.Text = "";
              textBoxUtilitySystemHours.Enabled = false;
            }
          }
          {
            // This capability is tested on SelectedLaser, not SelectedDevice as in the blocks
            // above.
            IInvertModulationInputs laser = SelectedLaser as IInvertModulationInputs;
            if (laser != null)
            {
              Prefs_InvertModInputs.Enabled = true;

              PrefsAnalogModInvertedCheckBox.Checked = SafeAccess.Bool("ModulationInputInverted_Analog", () => laser.ModulationInputInverted_Analog_AsBool);
              PrefsDigitalModInvertedCheckBox.Checked = SafeAccess.Bool("ModulationInputInverted_Digital", () => laser.ModulationInputInverted_Digital_AsBool);
            }
            else
            {
              // The chained assignment disables the group and unchecks both inversion boxes.
              Prefs_InvertModInputs.Enabled = PrefsAnalogModInvertedCheckBox.Checked = PrefsDigitalModInvertedCheckBox.Checked = false;
            }
          }

        }
        /* Preferences / Service -- NEW for Firmware */
        {
          IAnalogModulationFieldCal laser = SelectedLaser as IAnalogModulationFieldCal;
          if (laser != null)
          {
            // Implementing the interface is not enough: the button is also gated on the feature
            // flag and on the laser reporting itself calibrated.
            buttonUserFieldPowerCalibration.Enabled = SelectedLaser.Implements(Feature.AnalogModulation_FieldCal) && SelectedLaser.SystemStatus_LaserCalibrated;
            RestoreFactoryCalButton.Enabled = SelectedLaser.Implements(Feature.AnalogModulation_FactoryCal) && SelectedLaser.SystemStatus_LaserCalibrated;
          }
          else
          {
            buttonUserFieldPowerCalibration.Enabled = RestoreFactoryCalButton.Enabled = false;
          }
        }
        // These two groups are enabled at this point for any selected device, whatever it
        // supports.
        groupBoxDeviceHistory.Enabled = groupBoxSelectedTempScale.Enabled = true;

        {
          OBIS_Laser laser = SelectedLaser as OBIS_Laser;
          // The clear-history menu item starts enabled only for an OBIS_Laser in calibration mode;
          // the MouseEnter handlers below recompute it later.
          clearHistoryToolStripMenuItem.Enabled = ((laser != null) && (SelectedDevice.CalibrationMode == true));
        }

        // Turned back on at the end so that from now on user edits to these controls are written
        // to the device.
        AllowRecursion = true;
      }
    }

    /// <summary>
    /// Runs only when the selected device is an LX_Laser; for any other device the click does
    /// nothing.
    /// </summary>
    private void buttonUserFieldPowerCalibration_Click(Object sender, EventArgs e)
    {
      LX_Laser lx_laser = SelectedDevice as LX_Laser;
      if (lx_laser != null)
      {
        // Recalibration needs emission off and Power mode; if either is not so, the user must
        // agree before the settings are changed.
        if (lx_laser.SystemStatus_Emission || (lx_laser.OperatingMode_AsEnum != OperatingMode.Power))
        {
          DialogResult warningResult = MessageBox.Show("In order to perform field recalibration, the laser must not be emitting and it must be set to Power mode.  Press OK and these changes will be made automatically for you.  Press Cancel to cancel the operation.",
            "Settings Must Change For Field Recalibration",
            MessageBoxButtons.OKCancel, MessageBoxIcon.Stop);

          if (warningResult == DialogResult.Cancel)
          {
            return;
          }
          else
          {
            // Mode is set to Power first, then the laser is disabled, and the status display is
            // refreshed so it shows the new state before the recalibration dialog opens.
            lx_laser.OperatingMode_AsEnum = OperatingMode.Power;
            lx_laser.LaserEnabled_AsBool = false;
            RefreshStatusLightsAndBar();
          }
        }

        // The stopwatch starts before the dialog is shown, so the time reported includes how long
        // the dialog stayed open; for example 2500 ms elapsed is shown as 2.50 seconds.
        Stopwatch s = System.Diagnostics.Stopwatch.StartNew();
        using (AmodPowerFieldRecalForm recalForm = new AmodPowerFieldRecalForm(lx_laser, false))
        {
          // The completion message is skipped only when the dialog returns Cancel; any other
          // result counts as completed.
          if (recalForm.ShowDialog() != DialogResult.Cancel)
          {
            MessageBox.Show(String.Format("Operation Completed in {0:F2} seconds.", ((float)s.ElapsedMilliseconds / 1000)), "Field Power Calibration", MessageBoxButtons.OK, MessageBoxIcon.Information);
          }
        }

        // Refreshes the status display whether or not the recalibration was cancelled.
        RefreshStatusLightsAndBar();
      }
    }
    /// <summary>
    /// Like field recalibration, this acts only on an LX_Laser and only after the user confirms
    /// with OK.
    /// </summary>
    private void RestoreFactoryCalButton_Click(Object sender, EventArgs e)
    {
      LX_Laser laser = SelectedDevice as LX_Laser;
      if (laser != null)
      {
        DialogResult userResponse = MessageBox.Show("Press OK to replace any Field Recalibration settings with the original factory calibration settings.  " +
          "If Field Recalibration has never been done then pressing Start will have no effect.",
          "Restore Factory Calibration", MessageBoxButtons.OKCancel, MessageBoxIcon.Warning);
        if (userResponse == DialogResult.OK)
        {
          laser.RestoreFactoryCalibration();
          RefreshStatusLightsAndBar();
          MessageBox.Show("Field Calibration Settings have been restored to their original Factory values", "Calibration Settings Restored", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
      }
    }

    private void buttonResetSelectedDevice_Click(Object sender, EventArgs e)
    {
      // Passes SelectedDevice straight to ResetDevice; the button is enabled by
      // PreferencesPage_Initialize only when a Mini_Controller is selected.
      ResetDevice(SelectedDevice);
    }

    private void EditCommPortExclusionListButton_Click(Object sender, EventArgs e)
    {
      // The exclusion list form is shown modally, and this handler does not act on its result.
      CommExclusionForm ioPortForm = new CommExclusionForm();
      ioPortForm.ShowDialog();
    }

    private void textBoxUserSetting_TextChanged(Object sender, EventArgs e)
    {
      // changing the text means they need to:  Save Changes or Cancel Changes
      buttonSaveUserSettings.Enabled = true;
    }
    /// <summary>
    /// The save button is turned off even when no device is selected, which drops the
    /// pending-change state.
    /// </summary>
    private void buttonSaveUserSettings_Click(Object sender, EventArgs e)
    {

      if (SelectedDevice != null)
      {
        SaveAllUserSettings();
      }
      buttonSaveUserSettings.Enabled = false;
    }
    /// <summary>
    /// Writes slots 0 to 3 in order; if one write throws, the remaining slots are not written, and
    /// the error is reported and swallowed rather than passed to the caller.
    /// </summary>
    private void SaveAllUserSettings()
    {
      try
      {
        SelectedDevice.SetUserSetting(0, textBoxUserSetting0.Text);
        SelectedDevice.SetUserSetting(1, textBoxUserSetting1.Text);
        SelectedDevice.SetUserSetting(2, textBoxUserSetting2.Text);
        SelectedDevice.SetUserSetting(3, textBoxUserSetting3.Text);
      }
      catch (Exception e)
      {
        ReportError("SaveAllUserSettings: ignoring " + e.Message);
      }
    }

    #region OPTIONS PAGE

    private void AnalogModImpedanceComboBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
      // A write happens only for a Mini_Controller and only while AllowRecursion is true, so the
      // programmatic selection made in PreferencesPage_Initialize does not echo back to the
      // device.
      Mini_Controller laser = SelectedMiniController;
      if (laser != null && AllowRecursion)
      {
        SafeAccess.Action("AnalogModulationImpedance.Set", () =>
        {
          // Only the first two characters of the selected impedance name are sent to the device.
          laser.AnalogModulationImpedance = AnalogModImpedanceComboBox.SelectedItem.ToString().Substring(0, 2);
        });
      }
    }

    private void TemperatureScaleComboBox_SelectedIndexChanged(Object sender, EventArgs e)
    {
      // Applies the chosen scale by passing the selected item's text to
      // SetSelectedTemperatureScale.
      SetSelectedTemperatureScale(TemperatureScaleComboBox.SelectedItem.ToString());
    }


    void buttonChooseLogfileFolder_Click(object sender, EventArgs e)
    {
      // The folder dialog starts at the saved alternate log folder, or at the process's current
      // directory when none is set.
      string startingPath = Globals.AlternateLogPathname;

      if (String.IsNullOrEmpty(startingPath))
      {
        startingPath = Environment.CurrentDirectory;
      }

      FolderBrowserDialog folderBrowse = new FolderBrowserDialog();
      folderBrowse.Description = "Change folder for log files:\r\n[ " + startingPath + " ]";
      folderBrowse.ShowNewFolderButton = true;
      folderBrowse.SelectedPath = startingPath;

      DialogResult result = folderBrowse.ShowDialog();
      if (result == DialogResult.OK)
      {
        // The new folder is stored whether or not logging is on; running devices are made to pick
        // it up only when saving logs is checked.
        Globals.AlternateLogPathname = folderBrowse.SelectedPath;
        if (OptionSaveLogsToDisk.Checked)
        {
          // do this to force the log file's USER NAME to change to the selected pathname.
          lock (TheDeviceList)
          {
            // Both passes run inside one lock on TheDeviceList, so other code that also locks the
            // list cannot change it between turning logging off and on again.
            foreach (Device dev in TheDeviceList)
            {
              dev.SaveLogsToDisk = false;
            }
            foreach (Device dev in TheDeviceList)
            {
              dev.SaveLogsToDisk = true;
            }
          }
        }
      }
    }
    void OptionSaveLogsToDisk_CheckedChanged(object sender, EventArgs e)
    {
      // The global option is stored first and then copied to every device, so all devices share
      // one logging setting.
      Globals.OptionSaveLogsToDisk = OptionSaveLogsToDisk.Checked;
      lock (TheDeviceList)
      {
        foreach (Device dev in TheDeviceList)
        {
          dev.SaveLogsToDisk = Globals.OptionSaveLogsToDisk;
        }
      }
    }
    void OptionCDRHEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      IControlCDRH_Delay laser = SelectedDevice as IControlCDRH_Delay;
      // Writes only for a device with a CDRH delay and only while AllowRecursion is true; turning
      // the delay off can first show a warning, unless the user chose never to see it again.
      if (laser != null && AllowRecursion)
      {
        // check the console setting; to show/supress warning
        if ((OptionCDRHEnabledCheckBox.Checked == false) && (Settings.Default.DisableCDRH_DelayWarningMessageDisabled == false))
        {
          using CDRH_DisableWarningForm CDRHwarning = new CDRH_DisableWarningForm();
          DialogResult isOK = CDRHwarning.ShowDialog();
          if (isOK == DialogResult.OK)
          {
            // The never-again choice is saved only when the user confirms with OK.
            Settings.Default.DisableCDRH_DelayWarningMessageDisabled = CDRHwarning.checkBoxNeverAgain.Checked;
          }
          else
          {
            // On cancel the box is re-checked with AllowRecursion off, so this handler's second
            // run does nothing; the earlier AllowRecursion value is then restored and nothing is
            // written to the device.
            bool prev = AllowRecursion;
            AllowRecursion = false;
            OptionCDRHEnabledCheckBox.Checked = true;
            AllowRecursion = prev;
            return;
          }
        }
        SafeAccess.Action("CDRH_DelayEnabled.Set", () =>
        {
          laser.CDRH_DelayEnabled_AsBool = OptionCDRHEnabledCheckBox.Checked;
        });
      }
    }
    void OptionAutoStartCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      IControlAutoStart laser = SelectedDevice as IControlAutoStart;
      if (laser != null && AllowRecursion)
      {
        // Like the other option handlers, the device write is skipped while AllowRecursion is
        // false and wrapped in SafeAccess.Action, so a failing write does not escape the event
        // handler.
        SafeAccess.Action("AutoStart.Set", () =>
        {
          laser.AutoStart_AsBool = OptionAutoStartCheckBox.Checked;
        });
      }
    }
    void LaserIndicatorEnabledCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      IControlIndicatorLight laser = SelectedDevice as IControlIndicatorLight;
      if (laser != null && AllowRecursion)
      {
        SafeAccess.Action("LaserStatusIndicator.Set", () =>
        {
          laser.LaserStatusIndicator_AsBool = LaserIndicatorEnabledCheckBox.Checked;
        });
      }
    }
    void OptionBlankingEnabledcheckBox_CheckedChanged(object sender, EventArgs e)
    {
      IControlBlankingEnabled laser = SelectedDevice as IControlBlankingEnabled;
      if (laser != null && AllowRecursion)
      {
        SafeAccess.Action("ModulationBlankingEnabled.Set", () =>
        {
          laser.ModulationBlankingEnabled_AsBool = OptionBlankingEnabledcheckBox.Checked;
        });
      }
    }
    #endregion

    #region USER INTERFACE REFRESH TAB
    private void liveEditPreferencesNickname_AcceptChanges(object sender, string text)
    {
      if (SelectedDevice != null)
      {
        // The nickname is written only when a device is selected, but the device name list is
        // refreshed in every case.
        SafeAccess.Action("Nickname.Set", () =>
        {
          SelectedDevice.Nickname = text;
        });
      }
      DeviceNames.Refresh();
    }

    private void liveEditStatusRefreshInterval_AcceptChanges(object sender, string text)
    {
      // On success the value goes into Device.DefaultRefreshInterval by reference, is saved to
      // settings, and is applied to every device under the list lock.
      if (TryValidateRefreshInterval(liveEditStatusRefreshInterval.Text,
        ref Device.DefaultRefreshInterval, MAIN_REFRESH_INTERVAL_MIN, MAIN_REFRESH_INTERVAL_MAX))
      {
        Settings.Default.RefreshIntervalDevices = Device.DefaultRefreshInterval;

        lock (TheDeviceList)
        {
          foreach (Device dev in TheDeviceList)
          {
            dev.SetUpdateInterval(Device.DefaultRefreshInterval);
          }
        }
      }
      // Runs on success and on failure, so a rejected entry is replaced in the box with the value
      // still in force.
      UpdateRefreshIntervals();
    }
    private void liveEditUIRefreshInterval_AcceptChanges(object sender, string text)
    {
      // DefaultMainTimerInterval is updated whenever the text is valid, but it is saved to
      // settings and applied to the timer only when TheRefreshThread exists.
      if (TryValidateRefreshInterval(liveEditUIRefreshInterval.Text,
        ref DefaultMainTimerInterval, MAIN_REFRESH_INTERVAL_MIN, MAIN_REFRESH_INTERVAL_MAX))
      {
        if (TheRefreshThread != null)
        {
          Settings.Default.RefreshIntervalUI = TheRefreshThread.Interval = DefaultMainTimerInterval;
        }
      }
      UpdateRefreshIntervals();
    }
    /// <summary>
    /// Both bounds are inclusive: a value equal to min or max is accepted. Text that is not an
    /// integer or lies outside the range shows an error and leaves setting unchanged.
    /// </summary>
    bool TryValidateRefreshInterval(string text, ref int setting, int min, int max)
    {
      int value;
      bool converted = Int32.TryParse(text, out value);
      if (converted && (value >= min && value <= max))
      {
        setting = value;
        return true;
      }
      MessageBox.Show(
        String.Format("Refresh interval must be a valid number of milliseconds between {0} and {1}", min, max),
        "Refresh Interval Range Error",
        MessageBoxButtons.OK, MessageBoxIcon.Stop);
      return false;
    }
    /// <summary>
    /// Writes both stored intervals back into their edit boxes as plain integers.
    /// </summary>
    private void UpdateRefreshIntervals()
    {
      liveEditStatusRefreshInterval.Text = Device.DefaultRefreshInterval.ToString();
      liveEditUIRefreshInterval.Text = DefaultMainTimerInterval.ToString();
    }
    #endregion


    #region PREFERENCE_TAB_GENERAL_EVENT_HANDLERS

    private void PrefsDigitalModInvertedCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      IInvertModulationInputs laser = SelectedLaser as IInvertModulationInputs;

      // Unlike the option handlers above, these writes are not wrapped in SafeAccess, so a failure
      // here is not caught in this method.
      if ((laser != null) && AllowRecursion)
      {
        laser.ModulationInputInverted_Digital_AsBool = PrefsDigitalModInvertedCheckBox.Checked;
      }
    }
    private void PrefAnalogModInvertedCheckBox_CheckedChanged(object sender, EventArgs e)
    {
      IInvertModulationInputs laser = SelectedLaser as IInvertModulationInputs;

      if ((laser != null) && AllowRecursion)
      {
        laser.ModulationInputInverted_Analog_AsBool = PrefsAnalogModInvertedCheckBox.Checked;
      }
    }

    // added for obis
    void ClearPowerCycleCount()
    {
      // Does nothing unless the device has a power-cycle counter; the warning dialog defaults to
      // Cancel, and anything but OK leaves the device untouched.
      IAccessPowerCycleCount laser = SelectedDevice as IAccessPowerCycleCount;
      if (laser != null)
      {
        // bring scary dialog to give them an escape hatch
        DialogResult response = MessageBox.Show("This function clears ALL EEPROM data, including all CALIBRATION data.  Press OK if you're sure you know what you're doing and really want to do this.  You probably should press CANCEL.",
          "Warning: Dangerous Function -- Are You Sure You Want this",
          MessageBoxButtons.OKCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        if (response != DialogResult.OK) return;

        try
        {
          laser.ClearPowerCycleCount();
          // The box is set to "0" locally instead of being read back from the device. Only
          // RenvoLix is caught.
          textBoxUtilityPowerCycles.Text = "0";
          MessageBox.Show("ALL EEPROM data has been reset, including all CALIBRATION data.  You will need to re-calibrate this laser before it will operate again.",
            "EEPROM Data Has Been Cleared", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
        catch (RenvoLix e)
        {
          MessageBox.Show("Clear Power Cycles raises error: " + e.Message, "Error Executing Command", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
      }
    }

    void ClearSystemHoursCounter()
    {
      // Unlike the power-cycle clear, this asks for no confirmation and sets the box to "0"
      // locally after the device call returns.
      IAccessSystemHours laser = SelectedDevice as IAccessSystemHours;
      if (laser != null)
      {
        try
        {
          laser.ClearSystemHours();
          textBoxUtilitySystemHours.Text = "0";
        }
        catch (RenvoLix e)
        {
          MessageBox.Show("Clear System Hours raises error: " + e.Message, "Error Executing Command", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
      }
    }
    void ClearDiodeHoursCounter()
    {
      // Follows the same pattern as the system-hours clear, with no confirmation and only RenvoLix
      // errors shown to the user.
      IAccessDiodeHours laser = SelectedDevice as IAccessDiodeHours;
      if (laser != null)
      {
        try
        {
          laser.ClearDiodeHours();
          textBoxUtilityDiodeHours.Text = "0";
        }
        catch (RenvoLix e)
        {
          MessageBox.Show("Clear Diode Hours raises error: " + e.Message, "Error Executing Command", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        }
      }
    }

    // perform-action function must be non-null.  this doesn't do anything
    void ClearFunctionDummyStub()
    {
      return;
    }


    #endregion

    #region HISTORY_HOURS_COUNTER_MENU_HANDLING

    private void textBoxUtilityPowerCycles_MouseEnter(object sender, EventArgs e)
    {
      // Hovering over a counter box relabels the shared menu item and points
      // PerformClearHistoryMenuActionFunction at the matching clear method, so the menu acts on
      // whichever counter was hovered last.
      clearHistoryToolStripMenuItem.Text = "Clear Power Cycle Count";
      PerformClearHistoryMenuActionFunction = new Action(ClearPowerCycleCount);
      // Enabled when either the selected Mini_Controller or the selected laser is in calibration
      // mode; each side is null-checked on its own.
      clearHistoryToolStripMenuItem.Enabled = ((SelectedMiniController != null) && (SelectedMiniController.CalibrationMode == true)) ||
        ((SelectedLaser != null) && (SelectedLaser.CalibrationMode == true));
    }
    private void textBoxUtilitySystemHours_MouseEnter(object sender, EventArgs e)
    {
      clearHistoryToolStripMenuItem.Text = "Clear System Hours";
      PerformClearHistoryMenuActionFunction = new Action(ClearSystemHoursCounter);
      clearHistoryToolStripMenuItem.Enabled = ((SelectedMiniController != null) && (SelectedMiniController.CalibrationMode == true)) ||
        ((SelectedLaser != null) && (SelectedLaser.CalibrationMode == true));
    }
    private void textBoxUtilityDiodeHours_MouseEnter(object sender, EventArgs e)
    {
      clearHistoryToolStripMenuItem.Text = "Clear Diode Hours";
      PerformClearHistoryMenuActionFunction = new Action(ClearDiodeHoursCounter);
      clearHistoryToolStripMenuItem.Enabled = ((SelectedMiniController != null) && (SelectedMiniController.CalibrationMode == true)) ||
        ((SelectedLaser != null) && (SelectedLaser.CalibrationMode == true));
    }

    private void clearHistoryToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Calls whichever action the last MouseEnter handler stored.
      PerformClearHistoryMenuActionFunction();
    }

    #endregion

    #region STATUS TAB
    [NeverThrows]
    private void statusPage_SelectedIndexChanged(Object sender, SelectionOrPageChangedEventArgs e)
    {
      // Like the Preferences page, the status data is refreshed only on a page selection.
      if (e.Reason != SelectionOrPageChangedEventType.PageSelected) return;

      RefreshStatus();
    }
    #endregion
  }
}
