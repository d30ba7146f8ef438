/*
 * Handles the main form's reaction to device selection, tab page changes, refresh thread control,
 * temperature scale menus, error reporting and the periodic status lights and status bar. A device
 * selection change replays the tab deselect/select events on the current page, so that page
 * handlers redraw for the new device. The Selected handler registers that page's tick handler with
 * TheRefreshThread, and the Deselected handler unregisters the handlers again.
 * RefreshStatusLightsAndBar runs on the UI thread through Invoke. It counts ticks to start device
 * rediscovery and a delayed device list update, then repaints the list items and indicator lights.
 * Loops over TheDeviceList hold a lock on it, and each suspend of the refresh threads needs a
 * matching resume.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Diagnostics;

using System.Resources;

using TalreMex;

using ConnectionLibrary;
using SplashScreenLibrary;

namespace BravaTor
{
    public partial class BravaTor : Form
    {
        #region Refresh Device List Box

        /// <summary>
        /// Runs when the device combobox selection changes. It refreshes the device menu items,
        /// makes every page handler redraw for the new selection, and then returns focus to the tab
        /// control.
        /// </summary>
        [NeverThrows]
        protected void DeviceNames_SelectedIndexChanged(object sender, EventArgs e)
        {
            DeviceNames_SelectedItem = DeviceNames.SelectedItem;

            // The eject, rename and reset items are all enabled only when SelectedDevice is
            // non-null.
            this.ejectDeviceToolStripMenuItem.Enabled
                = this.renameSelectedDeviceToolStripMenuItem.Enabled
                = this.toolStripMenuItemReset.Enabled
                    = (SelectedDevice == null) ? false : true;

            //### { new code to get All Tab pages to redraw when laser selection changes!
            TabPage savedSelectedTab = tabMain.SelectedTab;
            // The four handlers are called directly in the order the TabControl uses (Deselecting,
            // Deselected, Selecting, Selected), all on the same page. The page acts as if it were
            // left and entered again: Deselected unregisters the refresh handlers and Selected
            // registers the page's handler again. Cancel is passed as false and the returned value
            // is ignored.
            int savedSelectedIndex = tabMain.SelectedIndex;
            tabMain_Deselecting(sender, new TabControlCancelEventArgs(savedSelectedTab, savedSelectedIndex, false, TabControlAction.Deselecting));
            tabMain_Deselected(sender, new TabControlEventArgs(savedSelectedTab, savedSelectedIndex, TabControlAction.Deselected));
            tabMain_Selecting(sender, new TabControlCancelEventArgs(savedSelectedTab, savedSelectedIndex, false, TabControlAction.Selecting));
            tabMain_Selected(sender, new TabControlEventArgs(savedSelectedTab, savedSelectedIndex, TabControlAction.Selected));

            UpdateStatusBar();

            // { Two pieces of functionality that broke because the TabMain Page lost focus after clicking on
            //   this device names comboxbox:
            // [a] Ctrl-C,Ctrl-V was appending characters to the textbox
            // [b] The SPECTRUM_RECORDING_TIME confirmation was blocking any interaction except clicking on this combobox
            tabMain.Focus();
        }


        #region Virtual methods for halding page select, deselect, etc...

        #region OnSelectionOrPageChangedEventArgs

        // Here are the handler functions that are attached to the TabMain page changing events.
        // You complicate them at your own risk.
        [NeverThrows]
        private void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // The SelectionOrPageChangedEventArgs objects are shared fields reused on every call.
            // The incoming Cancel is copied in so a page handler can see it and set it, and it is
            // copied back afterwards to veto or allow the tab change.
            SelectionOrPageChangedEventArgs_PageSelecting.Cancel = e.Cancel;
            try {
                // Any exception from a page handler is reported through ReportError rather than
                // let out into the WinForms event dispatch.
                OnSelectionOrPageChanged(sender, SelectionOrPageChangedEventArgs_PageSelecting);
            } catch(Exception ex ) {
                ReportError("Exception during tab Page Selecting: " + ex.Message);
            }
            // Whatever Cancel value the page handlers left is passed back to the TabControl.
            e.Cancel = SelectionOrPageChangedEventArgs_PageSelecting.Cancel;
            UpdateStatusBar();
        }

        [NeverThrows]
        private void tabMain_Selected(object sender, TabControlEventArgs e)
        {
            // A page only gets periodic refresh if PageTimerTickHandler has an entry for it. Pages
            // without one get no tick handler until another page is selected.
            if( PageTimerTickHandler.ContainsKey(e.TabPage) ) {
                TheRefreshThread.RegisterHandler( PageTimerTickHandler[e.TabPage] );
            }
            try {
                OnSelectionOrPageChanged(sender, SelectionOrPageChangedEventArgs_PageSelected);
            } catch(Exception ex) {
                ReportError("Exception during tab Page Selected: " + ex.Message);
            }
            UpdateStatusBar();
        }

        [NeverThrows]
        private void tabMain_Deselecting(object sender, TabControlCancelEventArgs e)
        {
            // Same Cancel round trip as in tabMain_Selecting, but through the Deselecting args
            // object.
            SelectionOrPageChangedEventArgs_PageDeselecting.Cancel = e.Cancel;
            try
            {
                OnSelectionOrPageChanged(sender, SelectionOrPageChangedEventArgs_PageDeselecting);
            }
            catch (Exception ex)
            {
                ReportError("Exception during tab Page Deselecting: " + ex.Message);
            }
            e.Cancel = SelectionOrPageChangedEventArgs_PageDeselecting.Cancel;
            UpdateStatusBar();
        }

        [NeverThrows]
        private void tabMain_Deselected(object sender, TabControlEventArgs e)
        {
            try
            {
                OnSelectionOrPageChanged(sender, SelectionOrPageChangedEventArgs_PageDeselected);
            }
            catch (Exception ex)
            {
                ReportError("Exception during tab Page Deselected: " + ex.Message);
            }
            // Runs after the page's Deselected handling, so the leaving page's tick handler stops
            // before the next page's Selected handler registers its own.
            TheRefreshThread.UnRegisterHandlers();
            UpdateStatusBar();
        }

        #endregion OnSelectionOrPageChangedEventArgs

        #endregion

        #endregion

        #region Refresh Threads

        /// <summary>
        /// Passing a null communicator makes the three-argument overload suspend every device's
        /// polling thread.
        /// </summary>
        public void SuspendRefreshThreads(string reason)
        {
            SuspendRefreshThreads(reason, null);
        }

        /// <summary>
        /// Resumes all devices, matching SuspendRefreshThreads(reason).
        /// </summary>
        public void ResumeRefreshThreads(string reason)
        {
            ResumeRefreshThreads(reason, null);
        }

        /// <summary>
        /// CAREFUL!!!  When suspending threads in this manner make sure that you also call the matching ResumeRefreshThreads
        /// or else the UI will never be updated again!
        /// </summary>
        /// <param name="reason"></param>
        public void SuspendRefreshThreads( string reason, Communicator comm )
        {
            // Sets the label before anything is suspended. RefreshThreadsSuspended reads this
            // text, so the flag shows as set from here on.
            RefreshThreadStatus.Text = "Refresh Threads Suspended";
            TheRefreshThread.Suspend();
            lock( TheDeviceList )
            {
                foreach( Device dev in TheDeviceList )
                {
                    // With a null comm every device matches. Otherwise only devices whose
                    // Communications is that same communicator have their polling suspended.
                    if( comm == null || comm == dev.Communications )
                    {
                        dev.SuspendPollingThread(reason);
                    }
                }
            }
        }
        /// <summary>
        /// Works in reverse order from the suspend: device polling threads resume first, then
        /// TheRefreshThread, and the label is cleared last. Use the same comm as the matching
        /// suspend so the same set of devices is resumed.
        /// </summary>
        public void ResumeRefreshThreads(string reason, Communicator comm)
        {
            lock( TheDeviceList )
            {
                foreach( Device dev in TheDeviceList )
                {
                    if( comm == null || comm == dev.Communications )
                    {
                        dev.ResumePollingThread(reason);
                    }
                }
            }

            TheRefreshThread.Resume();
            RefreshThreadStatus.Text = "";
        }

        /// <summary>
        /// The suspended state is read from the status label: any non-empty text counts as
        /// suspended. It is a flag, not a count, so one resume clears it no matter how many
        /// suspends came before.
        /// </summary>
        public bool RefreshThreadsSuspended { get { return !string.IsNullOrEmpty(RefreshThreadStatus.Text); } }

        #endregion

        #region Temperature Scales

        #region Menu Generation and response handling

        [NeverThrows]
        private void SetSelectedTemperatureScale(string scale)
        {
            SetSelectedTemperatureScale(scale, false);
        }

        /// <summary>
        /// Only the first letter of scale counts, in either case: "fahrenheit" gives F, "k" gives
        /// K, and anything else, including an empty string, gives C.
        /// </summary>
        [NeverThrows]
        private void SetSelectedTemperatureScale(string scale, bool force )
        {
            Temperature.Scale newScale;
            if (scale.ToUpper().StartsWith("F"))
            {
                newScale = Temperature.Scale.F;
            }
            else if (scale.ToUpper().StartsWith("K"))
            {
                newScale = Temperature.Scale.K;
            }
            else
            {
                newScale = Temperature.Scale.C;
            }
            // The redraw is raised only when the scale actually changes, or when force is true. It
            // goes through OnSelectionOrPageChanged with the device-changed args and a null
            // sender.
            if (newScale != Temperature.CurrentScale || force)
            {
                Temperature.CurrentScale = newScale;

                // trigger a redraw of the controls that need update
                OnSelectionOrPageChanged(null, SelectionOrPageChangedEventArgs_SeletedDeviceChanged);
            }
        }

        [NeverThrows]
        private void ToggleSelectedTemperatureScale()
        {
            // Switches only between F and C: from F it goes to C, and from C or K it goes to F.
            Temperature.Scale newScale = Temperature.CurrentScale;
            if (newScale == Temperature.Scale.F)
            {
                SetSelectedTemperatureScale("C");
            }
            else
            {
                SetSelectedTemperatureScale("F");
            }
        }

        /// <summary>
        /// A double-click on the all-temperatures graph flips the scale the same way as the menu
        /// toggle.
        /// </summary>
        [NeverThrows]
        private void LinearGraphAllTemps_DoubleClick(object sender, EventArgs e)
        {
            ToggleSelectedTemperatureScale();
        }

        [NeverThrows]
        private void CelciusToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetSelectedTemperatureScale("C");
        }

        [NeverThrows]
        private void FahrenheitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SetSelectedTemperatureScale("F");
        }

        [NeverThrows]
        private void InitTempScaleMenuItems()
        {
            // Builds the temperature-scale menus in code. The Celsius and Fahrenheit items are
            // shared by both context menus. A ToolStripItem can sit in only one strip's Items at a
            // time, so TempScaleContextMenuStrip_Opening adds them back to whichever menu is
            // opening.
            EnterSetPointValue_ToolStripMenuItem = new ToolStripMenuItem();
            this.EnterSetPointValue_ToolStripMenuItem.Name = "enterSetPointValueToolStripMenuItem";
            this.EnterSetPointValue_ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.EnterSetPointValue_ToolStripMenuItem.Text = "Enter Set Point Value...";
            this.EnterSetPointValue_ToolStripMenuItem.Visible = true;
            this.EnterSetPointValue_ToolStripMenuItem.Click += new System.EventHandler(this.enterSetPointValueToolStripMenuItem_Click);

            Celsius_ToolStripMenuItem = new ToolStripMenuItem();
            // Both scale items start checked. The Opening handler works out the real check marks
            // before either menu is shown.
            this.Celsius_ToolStripMenuItem.Checked = true;
            this.Celsius_ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Celsius_ToolStripMenuItem.Name = "celsiusToolStripMenuItem";
            this.Celsius_ToolStripMenuItem.Size = new System.Drawing.Size(192, 22);
            this.Celsius_ToolStripMenuItem.Text = "Celsius";
            this.Celsius_ToolStripMenuItem.Visible = true;
            this.Celsius_ToolStripMenuItem.Click += new System.EventHandler(this.CelciusToolStripMenuItem_Click);

            Fahrenheit_ToolStripMenuItem = new ToolStripMenuItem();
            this.Fahrenheit_ToolStripMenuItem.Checked = true;
            this.Fahrenheit_ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Fahrenheit_ToolStripMenuItem.Name = "fahrenheitToolStripMenuItem";
            this.Fahrenheit_ToolStripMenuItem.Size = new System.Drawing.Size(130, 22);
            this.Fahrenheit_ToolStripMenuItem.Text = "Fahrenheit";
            this.Fahrenheit_ToolStripMenuItem.Visible = true;
            this.Fahrenheit_ToolStripMenuItem.Click += new System.EventHandler(this.FahrenheitToolStripMenuItem_Click);

            // Created with the form's components container, so the menu is disposed along with the
            // form.
            TempScale_ContextMenuStrip = new ContextMenuStrip(components);
            TempScale_ContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.Celsius_ToolStripMenuItem,
                this.Fahrenheit_ToolStripMenuItem});
            this.TempScale_ContextMenuStrip.Name = "TempScale_ContextMenuStrip";
            this.TempScale_ContextMenuStrip.Size = new System.Drawing.Size(131, 48);
            this.TempScale_ContextMenuStrip.Opening += new CancelEventHandler(TempScaleContextMenuStrip_Opening);

            // This second menu also lists the shared scale items, which takes them from
            // TempScale_ContextMenuStrip until the next Opening moves them back.
            DiodeSetPoint_ContextMenuStrip = new ContextMenuStrip(components);
            DiodeSetPoint_ContextMenuStrip.Items.AddRange(new ToolStripItem[] {
                this.EnterSetPointValue_ToolStripMenuItem,
                this.Celsius_ToolStripMenuItem,
                this.Fahrenheit_ToolStripMenuItem });
            this.DiodeSetPoint_ContextMenuStrip.Name = "DiodeSetPoint_ContextMenuStrip";
            this.DiodeSetPoint_ContextMenuStrip.Size = new System.Drawing.Size(193, 70);
            this.DiodeSetPoint_ContextMenuStrip.Opening += new CancelEventHandler(TempScaleContextMenuStrip_Opening);

            // The set-point slider gets the menu that includes "Enter Set Point Value". The three
            // temperature graphs share the menu that has only the scale choices.
            DiodeSetTempSlider.ContextMenuStrip = DiodeSetPoint_ContextMenuStrip;
            OpsTemperatureGraph1.ContextMenuStrip = OpsTemperatureGraph2.ContextMenuStrip = CalDiodeTemp_Graph.ContextMenuStrip = TempScale_ContextMenuStrip;
        }

        [NeverThrows]
        private void TempScaleContextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            // Serves both context menus. Any sender that is not a ContextMenuStrip is ignored.
            ContextMenuStrip menu = sender as ContextMenuStrip;
            if (menu == null) return;
            Celsius_ToolStripMenuItem.Checked = (Temperature.CurrentScale == Temperature.Scale.C);
            Fahrenheit_ToolStripMenuItem.Checked = (Temperature.CurrentScale == Temperature.Scale.F);
            // Clears and rebuilds the items on every opening so that the shared scale items are
            // owned by the menu that is opening.
            menu.Items.Clear();
            if (sender == DiodeSetPoint_ContextMenuStrip)
            {
                menu.Items.Add(this.EnterSetPointValue_ToolStripMenuItem);
                // Set-point entry is enabled only when the selected laser is an LX_Laser in
                // calibration mode.
                this.EnterSetPointValue_ToolStripMenuItem.Enabled = ((SelectedLaser is LX_Laser) && SelectedLaser.CalibrationMode);
            }
            menu.Items.Add(this.Celsius_ToolStripMenuItem);
            menu.Items.Add(this.Fahrenheit_ToolStripMenuItem);
            e.Cancel = false;
        }

        [NeverThrows]
        private void CalPropTempScaleToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Only the check marks are synced. When the scale is K, neither item is checked.
            this.celciusCalPropToolStripMenuItem.Checked = (Temperature.CurrentScale == Temperature.Scale.C);
            this.fahrenheitCalPropToolStripMenuItem.Checked = (Temperature.CurrentScale == Temperature.Scale.F);
        }

        [NeverThrows]
        private void PropertiesTempScaleToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Same check-mark sync for the properties scale submenu.
            this.celciusPropScaleToolStripMenuItem.Checked = (Temperature.CurrentScale == Temperature.Scale.C);
            this.fahrenheitPropScaleToolStripMenuItem.Checked = (Temperature.CurrentScale == Temperature.Scale.F);
        }


        #endregion

        #endregion

        #region Error Reporting and ErrorMessages Form

        /// <summary>
        /// Queues ReportError on the UI thread with BeginInvoke and returns without waiting. When
        /// called from the UI thread itself, the message appears only after the current handler
        /// finishes.
        /// </summary>
        [NeverThrows]
        public void InvokeReportError(string msg)
        {
            BeginInvoke( (Action<string>) ReportError, msg);
        }

        [NeverThrows]
        public void ReportError(string msg)
        {
            // Passes null as the second argument to the errors form.
            TheErrorsForm.ReportError(msg, null);
        }

        [NeverThrows]
        protected void ShowDeviceErrors(Device device)
        {
            // Shows every pending error of the given device in the errors form.
            TheErrorsForm.DisplayErrors(device, device.GetAllPendingErrors());
        }

        #endregion

        #region Refresh Indicator Lights or Status Bar

        [NeverThrows]
        private void InvokeRefreshStatusLightsAndBar()
        {
            // NOTE: do NOT want to Require(IsCorrectThread) for anything invoked below through a BeginInvoke!

            try
            {
                // Invoke blocks this thread until the UI thread has finished the refresh. When the
                // form is closing or its handle is gone, the exceptions below are swallowed.
                Invoke((Action)RefreshStatusLightsAndBar);
            }
            catch (ObjectDisposedException) { /* expected when app begins closing while this thread is running */ }
            catch (InvalidOperationException) { /* expected when form closing */ }
            catch (System.Reflection.TargetInvocationException) { /* the same two, as Mono reports them when a call queued before closing runs after it */ }
        }

        /// <summary>
        /// Each call counts as one DefaultMainTimerInterval of elapsed time toward device
        /// rediscovery. For example, with an interval of 250 and a threshold of 1000, every fourth
        /// call resets the counter and may start a rediscovery.
        /// </summary>
        [NeverThrows]
        private void RefreshStatusLightsAndBar()
        {
            try
            {
                TicksSinceRediscoverDevices += DefaultMainTimerInterval;
                if (TicksSinceRediscoverDevices >= MAIN_REDISCOVER_DEVICES_INTERVAL)
                {
                    TicksSinceRediscoverDevices = 0;
                    // A new rediscovery thread starts only if no earlier one is still alive, so
                    // slow scans never overlap. It is a background thread, so it does not keep the
                    // process alive.
                    if (RediscoverDevicesThread == null || !RediscoverDevicesThread.IsAlive)
                    {
                        RediscoverDevicesThread = new Thread(() => { RediscoverDevices(); });
                        RediscoverDevicesThread.IsBackground = true;
                        RediscoverDevicesThread.Start();
                    }
                }
                // A positive TicksUntilUpdateDeviceList counts down once per refresh and runs
                // UpdateDeviceList on the call where it reaches zero. For example, 3 runs the
                // update on the third call. Zero or below means no update is pending.
                if (TicksUntilUpdateDeviceList > 0)
                {
                    --TicksUntilUpdateDeviceList;
                    if (TicksUntilUpdateDeviceList == 0)
                    {
                        UpdateDeviceList();
                    }
                }

                // Repainting comes after the timing work, so a list update made above is already
                // reflected in the items and lights.
                UpdateListBoxItems();
                UpdateLaserStatusLights(SelectedLaser);
                UpdateControllerStatusLights(SelectedMiniController);

                IndicateCdrhDelay();
                IndicateNoDevices();
            }
            catch (ElteTia)
            {
                // The "Key Disabled" errors won't clear on their own, and will prevent the app from closing.
                // so we handle them here by disconnecting the selected device
                if (SelectedDevice != null)
                {
                    SelectedDevice.DisconnectThisDevice();
                }
            }
            catch (Exception ex)
            {
                // Other failures are reported with their stack trace through BeginInvoke, and
                // refresh simply continues on the next tick.
                InvokeReportError("UI Refresh ignoring: " + ex.Message + "\r\n>>>>>>>>>>>>>>\r\n" + ex.StackTrace + "\r\n<<<<<<<<<<<<<<\r\n");
            }
        }

        [NeverThrows]
        private void UpdateListBoxItems()
        {
            // Works on a copy of the items and sets the two images on each item. Both images come
            // from the same status word. The selected index read at the start is assigned back at
            // the end.
            int selectedIndex = DeviceNames.SelectedIndex;
            DeviceListBoxItem[] items = new DeviceListBoxItem[DeviceNames.Items.Count];
            DeviceNames.Items.CopyTo(items, 0);

            Device dev;
            foreach (DeviceListBoxItem item in items)
            {
                dev = item.Device;
                item.DevStatusLightImage = GetDeviceStatusImage(dev.SystemStatus_AsUint);
                item.RunningStateImage = GetRunningStateImage(dev.SystemStatus_AsUint);
            }

            DeviceNames.SelectedIndex = selectedIndex;
        }

        [NeverThrows]
        private void UpdateControllerStatusLights(Mini_Controller sender)
        {
            // With no controller selected nothing is changed here; EnableStatusLights has already
            // disabled and zeroed these lights.
            if (sender != null)
            {
                // NOTE: use uint values so that not confused by int overflow to sign bit!!!
                uint systemStatus = sender.SystemStatus_AsUint;
                // Each indicator is driven by one SystemStatusCodes flag in the status word and is
                // given one text for the set state and one for the clear state.
                IlluminateIndicator(systemStatus, SystemStatusCodes.SDR_VALID, indicatorControllerStatusEnumerated,
                        "Selected Controller indicates a laser is connected on its SDR cable",
                        "Selected Controller indicates no laser can be found connected to its SDR cable");
                IlluminateIndicator(systemStatus, SystemStatusCodes.REMOTE_ACTIVE, indicatorControllerStatusRemoteActive,
                        "Selected Controller indicates active connection to host computer (this PC)",
                        "Selected Controller indicates no active host connection (how can we know this?)");
                IlluminateIndicator(systemStatus, SystemStatusCodes.KEYSWITCH_OPEN, indicatorControllerStatusKeySwitchOpen,
                        "Selected Controller indicates key switch is set to STANDBY",
                        "Selected Controller indicates key switch is set to ON");
                IlluminateIndicator(systemStatus, SystemStatusCodes.FAULT, indicatorControllerStatusError,
                        "Selected Controller is reporting an error -- message (should show up in pop-up window directly)",
                        "Selected Controller indicates NO errors");
                IlluminateIndicator(systemStatus, SystemStatusCodes.CONTROLLER_ERROR, indicatorControllerStatusFault,
                        "Selected Controller is reporting a fault -- message (should show up in pop-up window directly)",
                        "Selected Controller indicates NO fault conditions");
            }
        }

        [NeverThrows]
        private void UpdateLaserStatusLights(Laser sender)
        {
            if (sender != null)
            {
                // NOTE: use uint values so that not confused by int overflow to sign bit!!!
                uint systemStatus = sender.SystemStatus_AsUint;

                // The diode power light is enabled only for lasers that implement DIODE_POWER. For
                // the others the status is passed as 0, so the LD12V_OK bit reads as clear. This
                // light is not part of EnableStatusLights.
                indicatorLightLaserDiodePower.Enabled = sender.Implements(Feature.DIODE_POWER);
                IlluminateIndicator((indicatorLightLaserDiodePower.Enabled ? systemStatus : 0), SystemStatusCodes.LD12V_OK, indicatorLightLaserDiodePower,
                        "Selected Laser indicates it is supplied with +12V power",
                        "Selected Laser indicates it is NOT supplied with +12V power");
                IlluminateIndicator(systemStatus, SystemStatusCodes.READY, indicatorLightLaserStatusReady,
                        "Selected Laser indicates it is ready for emission",
                        "Selected Laser indicates it is NOT ready for emission");
                IlluminateIndicator(systemStatus, SystemStatusCodes.CDRH_DELAY, indicatorLightLaserStatusCDRH_Delay,
                        "Selected Laser is waiting for at least 5 seconds for CDRH delay to expire before emissions begin",
                        "Selected Laser is NOT performing CDRH delay");
                IlluminateIndicator(systemStatus, SystemStatusCodes.STAND_BY, indicatorLightLaserStatusStandby,
                        "Selected Laser indicates Standby status",
                        "Selected Laser indicates it is NOT in Standby mode");
                IlluminateIndicator(systemStatus, SystemStatusCodes.WARM_UP, indicatorLightLaserStatusWarmup,
                        "Selected Laser is warming up to operating temperature",
                        "Selected Laser has warmed to operating temperature");
                // The calibration light is handled by its own helper instead of a single-bit
                // IlluminateIndicator call.
                IndicateLaserCalibration(systemStatus, indicatorLightLaserStatusCalGood);
                IlluminateIndicator(systemStatus, SystemStatusCodes.EMISSION, indicatorLightLaserStatusEmission,
                        "Selected Laser is emitting",
                        "Selected Laser is NOT emitting");
                IlluminateIndicator(systemStatus, SystemStatusCodes.ERROR, indicatorLightLaserStatusError,
                        "Selected Laser is reporting an error -- message (should show up in pop-up window directly)",
                        "Selected Laser indicates NO errors");
                IlluminateIndicator(systemStatus, SystemStatusCodes.WARNINGS, indicatorLightLaserStatusFault,
                        "Selected Laser is reporting a fault -- message (should show up in pop-up window directly)",
                        "Selected Laser indicates NO fault conditions");
            }
        }

        [NeverThrows]
        private void IndicateCdrhDelay()
        {
            // Gives a red label with a count when lasers are operating, for example "1 Laser
            // Operating" or "3 Lasers Operating", and a green "All Lasers Off" at zero.
            int operatingCount = OperatingLaserCount;
            if (operatingCount > 0)
            {
                if (operatingCount == 1)
                { EmissionStatus.Text = "1 Laser Operating"; }
                else
                { EmissionStatus.Text = string.Format("{0} Lasers Operating", operatingCount); }

                EmissionStatus.BackColor = Color.Red;
                EmissionStatus.ForeColor = Color.White;
            }
            else
            {
                EmissionStatus.Text = "All Lasers Off";
                EmissionStatus.BackColor = Color.Green;
                EmissionStatus.ForeColor = Color.White;
            }

            // Each CDRH delay in progress is counted, for example "2 CDRH Delays" on yellow. At
            // zero only the text is cleared; the colors keep their previous values.
            int warmupCount = CDRH_DelayCount;
            if (warmupCount > 0)
            {
                if (warmupCount == 1)
                { CDRH_DelayStatus.Text = "1 CDRH Delay"; }
                else
                { CDRH_DelayStatus.Text = string.Format("{0} CDRH Delays", warmupCount); }

                CDRH_DelayStatus.BackColor = Color.Yellow;
                CDRH_DelayStatus.ForeColor = Color.Black;
            }
            else
            {
                CDRH_DelayStatus.Text = "";
            }
        }

        [NeverThrows]
        private void IndicateNoDevices()
        {
            // When the device list is empty, a text box is placed over the device combobox. It is
            // inset 2 pixels on each side: a combobox at (10,20), 200 by 100, gives a box at
            // (12,22), 196 by 96. The position is set only when the box becomes visible.
            int count = TheDeviceList.Count;
            if (count > 0)
            {
                if ( textBoxNoDeviceFound.Visible )
                {
                    textBoxNoDeviceFound.Visible = false;
                }
            }
            else
            {
                if( ! textBoxNoDeviceFound.Visible )
                {
                    textBoxNoDeviceFound.Visible = true;
                    textBoxNoDeviceFound.Top = DeviceNames.Top + 2;
                    textBoxNoDeviceFound.Left = DeviceNames.Left + 2;
                    textBoxNoDeviceFound.Width = DeviceNames.Width - 4;
                    textBoxNoDeviceFound.Height = DeviceNames.Height - 4;
                }
            }
        }

        [NeverThrows]
        public void UpdateStatusBar()
        {
            // The lights are enabled or cleared first so the rest of the bar matches the current
            // selection.
            EnableStatusLights();

            // "Cal Mode" is shown if either the selected controller or the selected laser is in
            // calibration mode.
            if ((SelectedMiniController != null && SelectedMiniController.CalibrationMode)
                || (SelectedLaser != null && SelectedLaser.CalibrationMode))
            {
                CalibrationStatus.Text = "Cal Mode";
            }
            else
            {
                CalibrationStatus.Text = "";
            }

            if (SelectedMiniController != null)
            { CurrentDeviceStatus.Text = SelectedMiniController.ToString(); }
            else
            { CurrentDeviceStatus.Text = "No Controller Selected"; }

            if (SelectedLaser != null)
            {
                ConnectedDeviceStatus.Text = SelectedLaser.ToString();

                IndicateCdrhDelay();

                // The special photodiode mode needs three things: the interface, the feature flag,
                // and a true value read through SafeAccess. When all hold, it replaces the normal
                // operating-mode display.
                ISpecialDigitalPhotodiodeCalMode specialLaser = SelectedLaser as ISpecialDigitalPhotodiodeCalMode;
                if (specialLaser != null && SelectedLaser.Implements(Feature.SPECIAL_DIGITAL_PHOTODIODE_CAL_MODE)
                    && SafeAccess.Bool("SpecialDigitalPhotodiodeCalMode", () => { return specialLaser.SpecialDigitalPhotodiodeCalMode_AsBool; }))
                {
                    OpsModeStatus.Text = "SpecialPdCalMode";
                    OpsModeStatus.ForeColor = Color.White;
                    OpsModeStatus.BackColor = Color.BlueViolet;
                }
                else
                {
                    // Calibration is shown on pale green, constant power on magenta, and every
                    // other mode on khaki. The text is the mode tuple's Name.
                    switch (SelectedLaser.OperatingMode_AsEnum)
                    {
                        case OperatingMode.Calibration:
                            OpsModeStatus.ForeColor = Color.Black;
                            OpsModeStatus.BackColor = Color.PaleGreen;
                            break;

                        case OperatingMode.Constant_Power:
                            OpsModeStatus.ForeColor = Color.White;
                            OpsModeStatus.BackColor = Color.Magenta;
                            break;

                        default:
                            OpsModeStatus.ForeColor = Color.Black;
                            OpsModeStatus.BackColor = Color.Khaki;
                            break;
                    }

                    OpsModeStatus.Text = SelectedLaser.OperatingMode_AsTuple.Name;
                }
            }
            else
            {
                ConnectedDeviceStatus.Text = "No Laser Selected";
                OpsModeStatus.Text = "";

                IndicateCdrhDelay();
            }

            // "Changes Pending" follows IsModified on every refresh.
            if (IsModified)
            {
                ModificationStatus.Text = "Changes Pending";
            }
            else
            {
                ModificationStatus.Text = "";
            }
        }

        [NeverThrows]
        private void EnableStatusLights()
        {
            // The controller group and its five lights are enabled only while a controller is
            // selected.
            groupBoxControllerStatus.Enabled = indicatorControllerStatusEnumerated.Enabled
                = indicatorControllerStatusRemoteActive.Enabled
                = indicatorControllerStatusError.Enabled
                = indicatorControllerStatusFault.Enabled
                = indicatorControllerStatusKeySwitchOpen.Enabled
                = (SelectedMiniController == null ? false : true);

            // The laser group and its eight status lights are enabled only while a laser is
            // selected. The diode power light is handled in UpdateLaserStatusLights.
            groupBoxLaserStatus.Enabled = indicatorLightLaserStatusReady.Enabled = indicatorLightLaserStatusCDRH_Delay.Enabled
                = indicatorLightLaserStatusStandby.Enabled = indicatorLightLaserStatusWarmup.Enabled
                = indicatorLightLaserStatusCalGood.Enabled = indicatorLightLaserStatusEmission.Enabled
                = indicatorLightLaserStatusError.Enabled = indicatorLightLaserStatusFault.Enabled
                    = (SelectedLaser == null ? false : true);

            // Zeroing the values keeps the lights of a device that is no longer selected from
            // staying lit.
            if( SelectedMiniController == null )
            {
                indicatorControllerStatusEnumerated.Value
                    = indicatorControllerStatusRemoteActive.Value
                    = indicatorControllerStatusError.Value
                    = indicatorControllerStatusFault.Value
                    = indicatorControllerStatusKeySwitchOpen.Value
                    = 0;
            }

            if (SelectedLaser == null)
            {
                indicatorLightLaserStatusReady.Value
                    = indicatorLightLaserStatusCDRH_Delay.Value
                    = indicatorLightLaserStatusStandby.Value
                    = indicatorLightLaserStatusWarmup.Value
                    = indicatorLightLaserStatusEmission.Value
                    = indicatorLightLaserStatusCalGood.Value
                    = indicatorLightLaserStatusError.Value
                    = indicatorLightLaserStatusFault.Value
                    = 0;
            }
        }

        /// <summary>
        /// Calls to this method are left out of builds that do not define INDICATE_SYSTEM_NOISE. It
        /// shows noise on red at 30 and above, on yellow from 10 to 29, and on pale green below 10;
        /// for example, 15 shows yellow.
        /// </summary>
        [NeverThrows]
        [Conditional("INDICATE_SYSTEM_NOISE")]
        private void IndicateSystemNoise()
        {
            if (Program.EnableNoise)
            {
                {
                    LX_Laser laser = SelectedLaser as LX_Laser;
                    // Noise is read only from an LX_Laser whose emission is enabled. Otherwise the
                    // label is cleared, but only while Program.EnableNoise is set.
                    if (laser != null && laser.LaserEnabled_AsBool)
                    {
                        int noise = SafeAccess.Int("SystemNoise", () => { return laser.SystemNoise_AsInt; });
                        SystemNoiseStatus.Text = string.Format("Noise: {0}", noise);
                        if (noise >= 30)
                        { SystemNoiseStatus.BackColor = Color.Red; }
                        else if (noise >= 10)
                        { SystemNoiseStatus.BackColor = Color.Yellow; }
                        else
                        { SystemNoiseStatus.BackColor = Color.PaleGreen; }
                        return;
                    }
                }

                SystemNoiseStatus.Text = "";
            }
        }

        /// <summary>
        /// Holds the device list lock while it turns on emission for every laser that reports
        /// ready; lasers that are not ready are skipped. Each write goes through SafeAccess.Action,
        /// which is given a label for the write.
        /// </summary>
        private void buttonAllStart_Click(object sender, EventArgs e)
        {
            lock (TheDeviceList)
            {
                foreach (Device dev in TheDeviceList)
                {
                    {
                        Laser laser = dev as Laser;
                        if (laser != null)
                        {
                            if (laser.SystemStatus_LaserReady)
                            { SafeAccess.Action("LaserEnabled=ON", () => { laser.LaserEnabled_AsBool = true; }); }
                            // The operating controls are refreshed only for the selected laser,
                            // since they show that laser alone.
                            if (laser == SelectedLaser)
                            { UpdateOperatingControls(); }
                        }
                    }
                }
            }
            UpdateStatusBar();
        }
        /// <summary>
        /// Turns emission off for every laser in the list, with no readiness check, under the same
        /// lock.
        /// </summary>
        private void buttonAllStop_Click(object sender, EventArgs e)
        {
            lock (TheDeviceList)
            {
                foreach (Device dev in TheDeviceList)
                {
                    {
                        Laser laser = dev as Laser;
                        if (laser != null)
                        {
                            SafeAccess.Action("LaserEnabled=OFF", () => { laser.LaserEnabled_AsBool = false; });
                            if (laser == SelectedLaser)
                            { UpdateOperatingControls(); }
                        }
                    }
                }
            }
            UpdateStatusBar();
        }

        #region Context Menu to Rename Device or eject Device

        private void contextMenuStripDeviceNames_Opening(object sender, CancelEventArgs e)
        {
            // Sets the item states again on each opening, because the selection can change while
            // the menu is closed.
            renameSelectedDeviceToolStripMenuItem.Enabled
                = toolStripMenuItemReset.Enabled
                    = (SelectedDevice == null) ? false : true;

            // Eject is offered only for a selected device that communicates through a
            // USBCommunicator.
            ejectDeviceToolStripMenuItem.Enabled
                = SelectedDevice != null && SelectedDevice.Communications is USBCommunicator;

            if (SelectedDevice != null)
            {
                // The labels include the device's string form. With no selection, the items keep
                // their previous text but are disabled.
                renameSelectedDeviceToolStripMenuItem.Text = "Rename " + SelectedDevice;
                toolStripMenuItemReset.Text = "Reset " + SelectedDevice;
                ejectDeviceToolStripMenuItem.Text = "Safely Disconnect " + SelectedDevice;
            }
        }
        private void renameSelectedDeviceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Renaming is left to the list item's EditNickname. Nothing happens when no item is
            // selected.
            DeviceListBoxItem selected = SelectedDeviceItem;
            if (selected != null)
                selected.EditNickname();
        }
        private void toolStripMenuItemReset_Click(object sender, EventArgs e)
        {
            // Passes SelectedDevice to ResetDevice without a null check here; the menu item is
            // disabled when there is no selection.
            ResetDevice(SelectedDevice);
        }

        #endregion

        #endregion
    }
}
