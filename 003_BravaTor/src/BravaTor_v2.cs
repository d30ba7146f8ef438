/*
 * Handles events for several tabs of the main form. On the modulation calibration page, sliders
 * write into ModCalSettings and then re-evaluate the save and abandon buttons. The modulation
 * input page writes offset and gain straight to the selected mini controller and keeps the
 * starting values so abandon can put them back. The terminal tab follows the selected device's
 * log, sends typed or file-loaded commands with a history, and suspends that device's refresh
 * threads while it is open. The GPIO page reads inputs, marshals them to the UI thread through
 * Invoke, presets output switches and writes clicks back to pins; a shared RecursiveSliderUpdate
 * flag mutes slider handlers while code moves sliders itself.
 */
namespace BravaTor
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.IO.Ports;
    using System.Diagnostics.Contracts;
    using System.Threading;
    using System.Windows.Forms;
    using ConnectionLibrary;
    using ConnectionUtility;
    using global::BravaTor.Properties;
    using Microsoft.Win32;

    public partial class BravaTor : Form
    {
        /// <summary>
        /// Flips the laser enable flag in the settings and relabels the button to match; with no
        /// settings loaded the click does nothing.
        /// </summary>
        private void ModCalStartStopButton_Click(object sender, EventArgs e)
        {
            if (ModCalSettings != null)
            {
                ModCalSettings.Laser.LaserEnabled_AsBool = !ModCalSettings.Laser.LaserEnabled_AsBool;
                ModCalUpdateStartStopButton();
            }
        }

        /// <summary>
        /// The label names the action a click would take: "Stop" while the laser is enabled,
        /// "Start" when it is disabled or no settings exist.
        /// </summary>
        private void ModCalUpdateStartStopButton()
        {
            if (ModCalSettings != null && ModCalSettings.Laser.LaserEnabled_AsBool)
            {
                ModCalStartStopButton.Text = "Stop";
            }
            else
            {
                ModCalStartStopButton.Text = "Start";
            }
        }

        /// <summary>
        /// The default arguments let this run directly as a prompt callback. Settings are restored
        /// before ModCalPage_Initialize so the page is rebuilt from the restored values.
        /// </summary>
        private void ModCalAbandonChangesButton_Click(object sender = null, EventArgs e = null)
        {
            ModCalSettings.RestoreDeviceSettings();
            ModCalPage_Initialize();
        }

        /// <summary>
        /// The commit dialog gets the laser and section "3". Its result is not checked: the page is
        /// re-initialized in every case so sliders and buttons show the device state after the
        /// dialog closes.
        /// </summary>
        private void ModCalSaveChangesButton_Click(object sender = null, EventArgs e = null)
        {
            using (var form = new CalCommitForm(ModCalSettings.Laser, null) { CalCommitSection = "3" })
            {
                form.ShowDialog(this);
            }
            ModCalPage_Initialize();
        }

        private void ModCalUpdateExitButtons()
        {
            // Save and abandon are enabled only when settings exist, hold changes and the
            // page-disabled form is inactive. The device selector is disabled exactly while they
            // are enabled, so the device can't be switched with edits pending.
            var enabled = (ModCalSettings != null) && ModCalSettings.Modified && PageDisabledForm.Inactive;
            ModCalSaveChangesButton.Enabled = ModCalAbandonChangesButton.Enabled = enabled;
            DeviceNames.Enabled = !enabled;
        }

        /// <summary>
        /// Ignored while code is moving sliders itself. The float is cast to int, which truncates
        /// toward zero, so 12.7 is stored as 12.
        /// </summary>
        private void ModCalPfoSlider_ValueChanged(float value)
        {
            if (RecursiveSliderUpdate)
                return;
            ModCalSettings.Laser.PhotodiodeFeedbackOffset_AsInt = (int)value;
            ModCalUpdateExitButtons();
        }

        private void ModCalPfgSlider_ValueChanged(float value)
        {
            if (RecursiveSliderUpdate)
                return;
            ModCalSettings.Laser.PhotodiodeFeedbackGain_AsInt = (int)value;
            ModCalUpdateExitButtons();
        }

        /// <summary>
        /// Once the raw offset changes, the corrected textbox shows the placeholder text instead of
        /// a value.
        /// </summary>
        private void ModCalCfoSlider_ValueChanged(float value)
        {
            if (RecursiveSliderUpdate)
                return;
            ModCalSettings.SelectedLasersCFO = (int)value;
            ModCalCorrectedCFOtextBox.Text = "[Obsolete]";
            ModCalUpdateExitButtons();
        }

        /// <summary>
        /// Same pattern as the offset slider: store the truncated gain and replace the corrected
        /// text with the placeholder.
        /// </summary>
        private void ModCalCfgSlider_ValueChanged(float value)
        {
            if (RecursiveSliderUpdate)
                return;
            ModCalSettings.SelectedLasersCFG = (int)value;
            ModCalCorrectedCFGtextBox.Text = "[Obsolete]";
            ModCalUpdateExitButtons();
        }

        private void ModCalBlankingLevelSlider_ValueChanged(float value)
        {
            if (RecursiveSliderUpdate)
                return;
            ModCalSettings.SelectedLasersBlankingLevel = (int)value;
            ModCalUpdateExitButtons();
        }

        private void PowerMonitorSlider_ValueChanged(float value)
        {
            if (RecursiveSliderUpdate)
                return;
            ModCalSettings.SelectedLasersPowerMonitorDAC = (int)value;
            ModCalUpdateExitButtons();
        }

        /// <summary>
        /// Caps the requested power at the laser maximum. Example: with a maximum of 100 mW and a
        /// slider value of 120, value becomes 100.
        /// </summary>
        private void ModCalPowerLevelSlider_ValueChanged(float value)
        {
            if (RecursiveSliderUpdate)
                return;

            if (value > ModCalSettings.Laser.MaximumPower_AsReal_mW)
            {
                value = ModCalSettings.Laser.MaximumPower_AsReal_mW;
                // The slider is moved back under the recursive flag, so the ValueChanged this
                // raises returns at the first check and doesn't clamp or store twice.
                RecursiveSliderUpdate = true;
                ModCalPowerLevelSlider.SliderValue = value;
                RecursiveSliderUpdate = false;
            }

            // Power is stored as a real number in mW, without the int truncation the other sliders
            // use.
            ModCalSettings.Laser.PowerLevel_AsReal_mW = value;
        }

        /// <summary>
        /// Runs on each page event. Selected checks authorization, then loads values. Deselecting
        /// with pending changes prompts to commit or abandon. Deselected closes the disable form.
        /// </summary>
        private void ModInputCal_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
        {
            switch (e.Reason)
            {
            case SelectionOrPageChangedEventType.PageSelected:
                PageDisabledForm.AuthorizeCalMode_MiniModInput(SelectedMiniController, "Modulation Input Calibration Disabled");
                ModInputCal_Initialize();
                break;

            case SelectionOrPageChangedEventType.PageDeselecting:
                if (ModInputCal_Modified)
                {
                    // The prompt's return value becomes e.Cancel, so a true result keeps this page
                    // selected.
                    e.Cancel = PageDisabledForm.PromptUserToSaveCalibrationChanges(
                        () => ModInputCal_CommitButton_Click(null, null),
                        () => ModInputCal_AbandonButton_Click(null, null),
                        true);
                }
                break;

            case SelectionOrPageChangedEventType.PageDeselected:
                ModInputCal_Deinitialize();
                break;
            }
        }

        /// <summary>
        /// Loads offset and gain from the controller into the sliders and saves them as the
        /// originals that abandon restores.
        /// </summary>
        private void ModInputCal_Initialize()
        {
            if (SelectedMiniController != null && PageDisabledForm.Inactive)
            {
                // Set so the slider handlers neither write the same values back nor mark the page
                // modified.
                RecursiveSliderUpdate = true;
                ModInputCal_OffsetSlider.SliderValue = ModInputCal_OriginalOffset = SelectedMiniController.AnalogModulationOutputOffset_AsInt;
                ModInputCal_GainSlider.SliderValue   = ModInputCal_OriginalGain   = SelectedMiniController.AnalogModulationOutputGain_AsInt;

                RecursiveSliderUpdate = false;
                ModInputCal_OffsetSlider.Enabled = ModInputCal_GainSlider.Enabled = true;
            }
            else
            {
                // With no controller, or while the page is disabled, both sliders are disabled.
                // Either way the page ends up unmodified.
                ModInputCal_OffsetSlider.Enabled = ModInputCal_GainSlider.Enabled = false;
            }
            ModInputCal_SetModified(false);
        }

        private void ModInputCal_Deinitialize()
        {
            PageDisabledForm.Close();
        }

        /// <summary>
        /// A single value drives the commit and abandon buttons and the modified flag. The default
        /// true is what the slider handlers pass.
        /// </summary>
        private void ModInputCal_SetModified(bool modified = true)
        {
            ModInputCal_CommitButton.Enabled = ModInputCal_AbandonButton.Enabled = ModInputCal_Modified = modified;
        }

        /// <summary>
        /// Each move is written to the controller at once, so the device follows the slider before
        /// any commit.
        /// </summary>
        private void ModInputCal_OffsetSlider_ValueChanged(float value)
        {
            if ((SelectedMiniController != null) && !RecursiveSliderUpdate)
            {
                SelectedMiniController.AnalogModulationOutputOffset_AsInt = (int)value;
                ModInputCal_SetModified();
            }
        }

        private void ModInputCal_GainSlider_ValueChanged(float value)
        {
            if ((SelectedMiniController != null) && !RecursiveSliderUpdate)
            {
                SelectedMiniController.AnalogModulationOutputGain_AsInt = (int)value;
                ModInputCal_SetModified();
            }
        }

        /// <summary>
        /// After committing, re-initializing captures the committed values as the new originals and
        /// clears the modified state.
        /// </summary>
        private void ModInputCal_CommitButton_Click(object sender = null, EventArgs e = null)
        {
            if (SelectedMiniController != null)
            {
                SelectedMiniController.CalibrationCommit();
                ModInputCal_Initialize();
            }
        }

        /// <summary>
        /// Each chained assignment writes the original to the controller first and then to the
        /// slider. The flag stops the slider handlers from marking the page modified again.
        /// </summary>
        private void ModInputCal_AbandonButton_Click(object sender = null, EventArgs e = null)
        {
            if (SelectedMiniController != null)
            {
                RecursiveSliderUpdate = true;
                ModInputCal_OffsetSlider.SliderValue = SelectedMiniController.AnalogModulationOutputOffset_AsInt = ModInputCal_OriginalOffset;
                ModInputCal_GainSlider.SliderValue   = SelectedMiniController.AnalogModulationOutputGain_AsInt   = ModInputCal_OriginalGain;
                RecursiveSliderUpdate = false;
                ModInputCal_SetModified(false);
            }
        }

        /// <summary>
        /// Only Selected and Deselected matter here. Other reasons fall through the switch with no
        /// effect.
        /// </summary>
        private void tabTerminal_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
        {
            switch (e.Reason)
            {
            case SelectionOrPageChangedEventType.PageSelected:
                tabTerminal_Initialize();
                break;

            case SelectionOrPageChangedEventType.PageDeselected:
                tabTerminal_Deinitialize();
                break;
            }
        }

        /// <summary>
        /// The device is captured at selection so deinitialization unsubscribes from the same log
        /// even if SelectedDevice changes in between.
        /// </summary>
        private void tabTerminal_Initialize()
        {
            TerminalTabSelectedDevice = SelectedDevice;
            textTerminal.Text = "";
            if (TerminalTabSelectedDevice != null)
            {
                // Refresh threads are suspended first, then the existing log text is shown, then
                // the handler subscribes for new text. Only manual traffic appears while the tab
                // is open.
                textTerminal_DisableTimers();
                textTerminal_AppendText(TerminalTabSelectedDevice.Log.GetText());
                textTerminal_ScrollToEnd();
                TerminalTabSelectedDevice.Log.TextAddedCallback += textTerminal_InvokeAppendText;

                // The watchdog item starts unchecked, matching the suspended refresh threads.
                enableWatchdogToolStripMenuItem.Checked = false;
                autoScrollToolStripMenuItem.Checked     = true;
                textTerminal.Enabled = textBoxTerminalPortName.Enabled = textEntry.Enabled = true;
                textBoxTerminalPortName.Text = TerminalTabSelectedDevice.Log.Portname;
                textEntry.Text = "";
                textEntry.Focus();
            }
            else
            {
                textBoxTerminalPortName.Text = "";
                textTerminal.Text = "[ No Device Selected ]";
                textTerminal.Enabled = textBoxTerminalPortName.Enabled = textEntry.Enabled = false;
            }
        }

        /// <summary>
        /// Undoes initialization. It unsubscribes so the log stops calling into a hidden tab, then
        /// resumes the refresh threads.
        /// </summary>
        private void tabTerminal_Deinitialize()
        {
            if (TerminalTabSelectedDevice != null)
            {
                TerminalTabSelectedDevice.Log.TextAddedCallback -= textTerminal_InvokeAppendText;
                textTerminal_EnableTimers();
            }
        }

        /// <summary>
        /// The name string identifies this caller to the resume and suspend routines.
        /// </summary>
        private void textTerminal_EnableTimers()
        {
            ResumeRefreshThreads("Terminal Window", TerminalTabSelectedDevice.Communications);
        }

        private void textTerminal_DisableTimers()
        {
            SuspendRefreshThreads("Terminal Window", TerminalTabSelectedDevice.Communications);
        }

        /// <summary>
        /// Log callbacks can come from a thread other than the UI thread. Invoke runs the append on
        /// the UI thread and waits for it to finish.
        /// </summary>
        private void textTerminal_InvokeAppendText(string s)
        {
            if (textTerminal.InvokeRequired)
            {
                this.Invoke(new Action<string>(textTerminal_AppendText), new object[] { s });
            }
            else
            {
                textTerminal_AppendText(s);
            }
        }

        /// <summary>
        /// Auto-scroll is decided per append from the menu item's checked state.
        /// </summary>
        private void textTerminal_AppendText(string s)
        {
            textTerminal.AppendText(s);
            if (autoScrollToolStripMenuItem.Checked)
            {
                textTerminal_ScrollToEnd();
            }
        }

        /// <summary>
        /// Moves the caret to the end with an empty selection so ScrollToCaret shows the last line.
        /// Refresh repaints at once.
        /// </summary>
        private void textTerminal_ScrollToEnd()
        {
            textTerminal.SelectionStart  = textTerminal.TextLength;
            textTerminal.SelectionLength = 0;
            textTerminal.ScrollToCaret();
            textTerminal.Refresh();
        }

        /// <summary>
        /// Does nothing without a device.
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TerminalTabSelectedDevice == null)
                return;
            var saveFileDialog =
                new SaveFileDialog
                {
                    Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    InitialDirectory = Properties.Settings.Default.FileSaveFolder
                };

            // The default name is the port name plus the local time, with '/' changed to '-' and
            // ':' changed to '.' because neither is allowed in Windows file names.
            var datetimestring  = DateTime.Now.ToString().Replace('/', '-').Replace(':', '.');
            saveFileDialog.FileName = TerminalTabSelectedDevice.Log.Portname + " " + datetimestring + ".txt";

            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                var fullpath = Path.GetFullPath(saveFileDialog.FileName);
                // The chosen folder is remembered for the next save. The file gets the visible
                // terminal text, not the device log.
                Properties.Settings.Default.FileSaveFolder = Path.GetDirectoryName(fullpath);
                using (var tw = File.CreateText(fullpath))
                {
                    tw.Write(textTerminal.Text);
                }
            }
        }

        /// <summary>
        /// Clears the entry box each time it gains focus.
        /// </summary>
        private void textEntry_Enter(object sender, EventArgs e)
        {
            textEntry.Clear();
        }

        /// <summary>
        /// Enter sends the line and clears the box. Setting Handled keeps the carriage return out
        /// of the text box.
        /// </summary>
        private void textEntry_KeyPress(object sender, KeyPressEventArgs e)
        {
            var c = e.KeyChar;
            if (c == '\r')
            {
                SendManualCommand(textEntry.Text);
                textEntry.Clear();
                e.Handled = true;
            }
        }

        /// <summary>
        /// Up and Down walk the history. The index ranges from 0 to Count, where Count is the blank
        /// slot after the newest entry. Example: with 3 entries at index 3, Up goes to 2 and shows
        /// the newest, and Down at 3 stays there and clears the box. Other keys return without
        /// setting Handled.
        /// </summary>
        private void textEntry_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
            case Keys.Up   : if (CommandHistoryIndex > 0)                  --CommandHistoryIndex; break;
            case Keys.Down : if (CommandHistoryIndex < CommandHistory.Count) ++CommandHistoryIndex; break;
            default: return;
            }

            e.Handled = true;

            if (CommandHistoryIndex < CommandHistory.Count)
            {
                textEntry.Text = CommandHistory[CommandHistoryIndex];
                textEntry.SelectionLength = 0;
                textEntry.SelectionStart = textEntry.Text.Length;
            }
            else
            {
                textEntry.Clear();
            }
        }

        /// <summary>
        /// A new command is appended and the index moves past the end. A repeated command is not
        /// added again. Instead the index is set just after its entry. Example: with history [a, b,
        /// c], sending "a" sets the index to 1, so Up recalls "a".
        /// </summary>
        private void SendManualCommand(string cmd)
        {
            var index = CommandHistory.IndexOf(cmd);
            if (index < 0)
            {
                CommandHistory.Add(cmd);
                CommandHistoryIndex = CommandHistory.Count;
            }
            else
            {
                CommandHistoryIndex = index + 1;
            }

            SendManualCommandNoHistory(cmd);
        }

        /// <summary>
        /// Sends nothing when no device is selected. A timeout is written into the terminal; any
        /// other exception is reported and swallowed so the UI keeps running.
        /// </summary>
        private void SendManualCommandNoHistory(string cmd)
        {
            try
            {
                if (TerminalTabSelectedDevice != null)
                {
                    TerminalTabSelectedDevice.SendAndReceive(cmd);
                }
            }
            catch (System.TimeoutException)
            {
                textTerminal_InvokeAppendText("[Timeout waiting for response]\r\n");
            }
            catch (Exception e)
            {
                ReportError("Manual command ignoring " + e.Message);
            }
        }

        /// <summary>
        /// Scrolls to the end at once. Later appends check the item's Checked state themselves.
        /// </summary>
        private void autoScrollToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textTerminal_ScrollToEnd();
        }

        /// <summary>
        /// Clears the device log as well as the box, so reopening the tab does not bring the old
        /// text back.
        /// </summary>
        private void clearScreenToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textTerminal.Text = "";
            if (TerminalTabSelectedDevice != null)
            {
                TerminalTabSelectedDevice.Log.Clear();
            }
        }

        /// <summary>
        /// While the tab is open, checking the watchdog item resumes the device's refresh threads
        /// and unchecking it suspends them again.
        /// </summary>
        private void enableWatchdogToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (TerminalTabSelectedDevice != null)
            {
                if (enableWatchdogToolStripMenuItem.Checked)
                {
                    textTerminal_EnableTimers();
                }
                else
                {
                    textTerminal_DisableTimers();
                }
            }
        }

        private void CopyAllToClipboardTerminalMenuItem_Click(object sender, EventArgs e)
        {
            Clipboard.SetText(this.textTerminal.Text);
        }

        /// <summary>
        /// Sends every line of the chosen file in order, bypassing the history. Empty lines are
        /// sent as empty commands, and ReadLine returning null ends the loop at end of file. The
        /// folder and file name are remembered for next time.
        /// </summary>
        private void EnterCommandsFromFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var fileDialog = new OpenFileDialog()
                {
                    Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*",
                    FilterIndex = 1,
                    RestoreDirectory = true,
                    InitialDirectory = Properties.Settings.Default.FileLoadFolder,
                    FileName = Properties.Settings.Default.FileLoadFilename,
                };
            if (fileDialog.ShowDialog() == DialogResult.OK)
            {
                var fullpath = Path.GetFullPath(fileDialog.FileName);
                Properties.Settings.Default.FileLoadFolder = Path.GetDirectoryName(fullpath);
                Properties.Settings.Default.FileLoadFilename = fileDialog.FileName;
                using (var tw = File.OpenText(fullpath))
                {
                    for (;;)
                    {
                        var line = tw.ReadLine();
                        if (line == null)
                            break;
                        SendManualCommandNoHistory(line);
                    }
                }
            }
        }

        /// <summary>
        /// Element 0 of gpios_arg holds the shared ReadOnlyGPIO. Its controller is updated on every
        /// page event, before the switch, so status reads use the current selection.
        /// </summary>
        private void gpioPage_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
        {
            var gpio = (ReadOnlyGPIO)gpios_arg[0];
            gpio.SelectedController = SelectedMiniController;
            switch (e.Reason)
            {
            // Authorization is checked while the page is still being selected. Switch presets are
            // read once it is shown.
            case SelectionOrPageChangedEventType.PageSelecting :
                PageDisabledForm.AuthorizeCalMode(SelectedMiniController, "an OBIS Mini-Controller");
                break;

            case SelectionOrPageChangedEventType.PageSelected  :
                PresetGPIOSwitches();
                break;

            case SelectionOrPageChangedEventType.PageDeselected:
                PageDisabledForm.Close();
                break;
            }
        }

        /// <summary>
        /// Skipped while the disable form is active. Exceptions are reported through
        /// InvokeReportError and not rethrown, so a failed read doesn't end the status updates.
        /// </summary>
        private void GpioPage_StatusUpdated()
        {
            if (PageDisabledForm.Active)
                return;

            try
            {
                FetchReadOnlyGPIO();
            }
            catch (Exception e)
            {
                InvokeReportError("Ignoring exception during GpioPage_StatusUpdated: " + e.Message);
            }
        }

        /// <summary>
        /// Reads the input pins into the shared object and then hands gpios_arg to
        /// UpdateReadOnlyGPIO on the UI thread through Invoke. With no controller it reads and
        /// displays nothing.
        /// </summary>
        private void FetchReadOnlyGPIO()
        {
            var gpio = (ReadOnlyGPIO)gpios_arg[0];
            var controller = gpio.SelectedController;
            if (controller != null)
            {
                gpio.AutostartSwitch    = controller.GetGPIO(29);
                gpio.LD5vdcOK           = controller.GetGPIO(38);
                gpio.InterlockOpen      = controller.GetGPIO(39);
                gpio.StandbySwitch      = controller.GetGPIO(40);

                gpio.Rs232Connected     = controller.GetGPIO(51);
                gpio.SDRConnected       = controller.GetGPIO(52);
                gpio.Local5vdcOK        = controller.GetGPIO(53);
                gpio.LOW10vdc           = controller.GetGPIO(54);

                gpio.USBVbusInterrupt   = controller.GetGPIO(61);

                this.Invoke(new UpdateReadOnlyGPIOMethod(UpdateReadOnlyGPIO), gpios_arg);
            }
        }

        /// <summary>
        /// Copies the cached input states to the indicators. With no selected controller, every
        /// indicator is turned off.
        /// </summary>
        private void UpdateReadOnlyGPIO(ReadOnlyGPIO gpio)
        {
            if (SelectedMiniController != null)
            {
                AutostartSwitch.Illuminated       = gpio.AutostartSwitch;
                LD5vdcOK.Illuminated              = gpio.LD5vdcOK;
                InterlockOpen.Illuminated         = gpio.InterlockOpen;
                StandbySwitch.Illuminated         = gpio.StandbySwitch;

                Rs232Connected.Illuminated        = gpio.Rs232Connected;
                SDRConnected.Illuminated          = gpio.SDRConnected;
                Local5vdcOK.Illuminated           = gpio.Local5vdcOK;
                LOW10vdc.Illuminated              = gpio.LOW10vdc;

                USBVbusInterrupt.Illuminated      = gpio.USBVbusInterrupt;
            }
            else
            {
                AutostartSwitch.Illuminated       = LD5vdcOK.Illuminated           = InterlockOpen.Illuminated  =
                StandbySwitch.Illuminated         = Rs232Connected.Illuminated     = SDRConnected.Illuminated   =
                Local5vdcOK.Illuminated           = LOW10vdc.Illuminated           = USBVbusInterrupt.Illuminated = false;
            }
        }

        /// <summary>
        /// Reads the output pins once when the page is selected, so each switch starts out matching
        /// the device. With no controller, all switches are off and the error label is shown.
        /// </summary>
        private void PresetGPIOSwitches()
        {
            if (SelectedMiniController != null)
            {
                ReadyLED.Illuminated              = SelectedMiniController.GetGPIO(8);
                FaultLED.Illuminated              = SelectedMiniController.GetGPIO(9);
                RemoteLED.Illuminated             = SelectedMiniController.GetGPIO(10);
                CCBInhibit.Illuminated            = SelectedMiniController.GetGPIO(11);
                DebugLed1.Illuminated             = SelectedMiniController.GetGPIO(14);
                DebugLed2.Illuminated             = SelectedMiniController.GetGPIO(15);
                EmissionLED.Illuminated           = SelectedMiniController.GetGPIO(23);
                SDRPowerEnable.Illuminated        = SelectedMiniController.GetGPIO(30);
                LaserPowerEnableRetry.Illuminated = SelectedMiniController.GetGPIO(37);
                LaserPowerEnable.Illuminated      = SelectedMiniController.GetGPIO(57);
                labelGpioErrorMessage.Visible     = false;
            }
            else
            {
                ReadyLED.Illuminated              = FaultLED.Illuminated           = RemoteLED.Illuminated = 
                CCBInhibit.Illuminated            = DebugLed1.Illuminated          = DebugLed2.Illuminated = 
                EmissionLED.Illuminated           = SDRPowerEnable.Illuminated     = LaserPowerEnableRetry.Illuminated = 
                LaserPowerEnable.Illuminated      = false;
                labelGpioErrorMessage.Visible     = true;
            }

            // Output switches and input indicators alike are enabled only while a mini controller
            // is selected.
            ReadyLED.Enabled        = FaultLED.Enabled        = RemoteLED.Enabled     = CCBInhibit.Enabled = 
            DebugLed1.Enabled       = DebugLed2.Enabled       = EmissionLED.Enabled   = SDRPowerEnable.Enabled = 
            LaserPowerEnableRetry.Enabled                     = LaserPowerEnable.Enabled                       =

            AutostartSwitch.Enabled = LD5vdcOK.Enabled        = InterlockOpen.Enabled = StandbySwitch.Enabled = 
            Rs232Connected.Enabled  = SDRConnected.Enabled    = Local5vdcOK.Enabled   = LOW10vdc.Enabled = 
            USBVbusInterrupt.Enabled                          = (SelectedMiniController != null);
        }

        /// <summary>
        /// Writes the given value to the pin. Clicks with no controller selected are ignored.
        /// </summary>
        private void GpioSwitch_Clicked(int gpio, bool value)
        {
            if (SelectedMiniController != null)
            {
                SelectedMiniController.SetGPIO(gpio, value);
            }
        }

        /// <summary>
        /// Each click handler passes its switch's current Illuminated value to the pin that
        /// PresetGPIOSwitches reads for that switch.
        /// </summary>
        private void ReadyLED_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(8, ReadyLED.Illuminated);
        }

        private void FaultLED_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(9, FaultLED.Illuminated);
        }

        private void RemoteLED_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(10, RemoteLED.Illuminated);
        }

        private void CCBInhibit_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(11, CCBInhibit.Illuminated);
        }

        private void DebugLed1_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(14, DebugLed1.Illuminated);
        }

        private void DebugLed2_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(15, DebugLed2.Illuminated);
        }

        private void EmissionLED_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(23, EmissionLED.Illuminated);
        }

        private void SDRPowerEnable_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(30, SDRPowerEnable.Illuminated);
        }

        private void LaserPowerEnableRetry_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(37, LaserPowerEnableRetry.Illuminated);
        }

        private void LaserPowerEnable_Clicked(object sender, EventArgs e)
        {
            GpioSwitch_Clicked(57, LaserPowerEnable.Illuminated);
        }

        /// <summary>
        /// Opens the compiled help file from the application folder through the shell.
        /// </summary>
        private void tabMain_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            Process.Start(Application.StartupPath + @"\Solrovio_OBIS_Connection_Help.chm");
        }

        /// <summary>
        /// F1 on the form and the Help menu item both go to the same help file as the tab control.
        /// </summary>
        private void BravaTor_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            tabMain_HelpRequested(sender, hlpevent);
        }

        private void helpToolStripMenuItem_Click(object sender, EventArgs e)
        {
            tabMain_HelpRequested(sender, null);
        }

        /// <summary>
        /// The about box is shown modally and disposed when it closes.
        /// </summary>
        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            using (var box = new AboutBox())
                box.ShowDialog();
        }

        /// <summary>
        /// Designer dispose pattern: managed components are released only on an explicit dispose,
        /// and the base Form always runs.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }
}
