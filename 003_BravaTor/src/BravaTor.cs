#define WARN_USERS_NEWER_VERSION

using System;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Text.RegularExpressions;

using TalreMex;
using ConnectionLibrary;
using ConnectionUtilityLibrary;
using Microsoft.Win32;
using ObisSplashScreenLibrary;

namespace BravaTor
{
    #region BravaTor
    /// <summary>
    /// This is the main class of the BravaTor software.  BravaTor instances are Forms.  There's supposed to be just one.
    /// </summary>
    public partial class BravaTor : Form
    {
        #region Interval for polling the Obis laser status when running tabPageStatus


        /// <summary>
        /// This memnber contributes to control count down timer intervals
        /// </summary>
        public int DefaultMainTimerInterval = 500;

        /// <summary>
        /// The list of connected devices.
        /// </summary>
        private DeviceList TheDeviceList = new DeviceList();

        /// <summary>
        /// The main form has 7 thread-sensitive pages: operations, temperature, supply, calibration, diagnostics, utility and terminal.  SelectionOrPageChangedEventArgs
        /// supports the upstream sender.PageSelecting event.
        /// <para>
        /// Raised upstream on the currently visible page just before deselecting it and just before selecting another page.  Provide other thread-sesitive
        /// pages with the opportunity to throttle back or even quit their interaction with the Obis laser, full flush buffered input if any and provide
        /// a mean to de-interleave transactions involving mutiple commands to and from the Obis laser.  Pages failing to accept the event may abort the
        /// selection or the deselection by settig e.Cancel = true.
        /// </para>
        /// </summary>
        public SelectionOrPageChangedEventArgs SelectionOrPageChangedEventArgs_PageSelecting = new SelectionOrPageChangedEventArgs(SelectionOrPageChangedEventType.PageSelecting);

        /// <summary>
        /// Raised upstream on the currently visible page to indicate the page has just been selected.  In other words, the Oiis laser control page has become
        /// visible to the user.
        /// </summary>
        public readonly SelectionOrPageChangedEventArgs SelectionOrPageChangedEventArgs_PageSelected = new SelectionOrPageChangedEventArgs(SelectionOrPageChangedEventType.PageSelected);

        /// <summary>
        /// Raised upstream on the currently visible page to indicate the currently visible page is about to become hidden because another page is being
        /// selected.  Pages failing to accept the event may abort the deselection by setting e.Cancel = true.
        /// </summary>
        public SelectionOrPageChangedEventArgs SelectionOrPageChangedEventArgs_PageDeselecting = new SelectionOrPageChangedEventArgs(SelectionOrPageChangedEventType.PageDeselecting);

        /// <summary>
        /// Raised upstream on the currently visible page to indicate the page has just been de-selected.  This is not raised if the user cancels the de-selection.
        /// @see SelectionOrPageChangedEventArgs_PageDeselecting.
        /// </summary>
        public readonly SelectionOrPageChangedEventArgs SelectionOrPageChangedEventArgs_PageDeselected = new SelectionOrPageChangedEventArgs(SelectionOrPageChangedEventType.PageDeselected);

        /// <summary>
        /// Raised by pages upstream to the main form.  Allows the main form to remember a default page to set visible on the next visit to the main form.
        /// </summary>
        public readonly SelectionOrPageChangedEventArgs SelectionOrPageChangedEventArgs_SeletedDeviceChanged = new SelectionOrPageChangedEventArgs(SelectionOrPageChangedEventType.SeletedDeviceChanged);

        /// <summary>
        /// CoherentTerminalPanel is also used outside of BravaTor, in the Cal Tools software package, which doesn't have the tabe control
        /// environment this version of CoherentTerminalPanel depends upon, preventing infinite recursion.  This flag is normally true.  CoherentTerminalPanel's
        /// constructor sets this member to false when it constructs its own tab pages.  The difference is significant.  It doesn't make since to conver
        /// the terminal panel pages to Hsb controls (coherent user conbtrols).
        /// </summary>
        private bool AllowRecursion = true;

        /// <summary>
        /// Makes reese to SetOperatingParameters
        /// </summary>
        protected object[] OpsParamsArgs = new object[] { new OperatingParameters() };

        /// <summary>
        /// Reese to SetCalFactors
        /// </summary>
        protected CalStatusUpdateParameters[] CalStatusUpdateParamsArgs = new CalStatusUpdateParameters[] { new CalStatusUpdateParameters() };

        /// <summary>
        /// Makes reese to SetManCalFactors
        /// </summary>
        protected ManCalStatusUpdateParameters[] ManCalStatusUpdateParamsArgs = new ManCalStatusUpdateParameters[] { new ManCalStatusUpdateParameters() };

        /// <summary>
        /// Sequence stability tracking for the Cal PD page.
        /// </summary>
        private SequenceStability CalPdPage_Sequence = new SequenceStability(5);

        /// <summary>
        /// Reused argument for the Cal PD page status update.
        /// </summary>
        protected CalPdStatusUpdateParameters[] CalPdStatusUpdateParamsArgs = new CalPdStatusUpdateParameters[] { new CalPdStatusUpdateParameters() };

        /// <summary>
        /// ArrowKeyRecallCommand used commadns from this history buffer.
        /// </summary>
        protected List<string> CommandHistory = new List<string>(); 
        #endregion

        #region GPIO

        /// <summary>
        /// Reused argument for the GPIO status update.
        /// </summary>
        private object[] gpios_arg = new object[] { new ReadOnlyGPIO() };

        #endregion GPIO

        /// <summary>
        /// The main form's constructor
        /// </summary>
        public BravaTor()
        {
            SplashScreen.SetStatus("Initialize Components");
            InitializeComponent();

            // Configure the static exclusion list object
            // assumes all devices have this SAME vendor ID
            ExclusionList.DesiredVendorID = BravaTor.COHERENT_VENDOR_ID;
            // the desired products are restricted to Obis and Stingray
            ExclusionList.DesiredProductIDs = new string[] { BravaTor.COHERENT_OBIS_PRODUCT_ID, BravaTor.COHERENT_STINGRAY_PRODUCT_ID };

            // TheMainForm is set only after InitializeComponent has built the controls.
            TheMainForm = this;
            // In Stingray mode the title uses a fixed name; otherwise it uses the assembly's
            // product name.
            Text = (Program.SelectStingrayMode ? "BravaTor" : AboutBox.AssemblyProduct) + " Version " + AboutBox.AssemblyVersion;

            // Mono records the thread that owns the form only once the form's handle exists, and
            // until then runs Invoke on the calling thread. The handle is made here, before Load
            // starts the refresh thread, so that thread's Invoke calls run on this thread.
            CreateHandle();
        }

        /// <summary>
        /// This method is called when the main form is loaded.  It restores the previous utilities, sets the selected temperature scale and more.
        /// </summary>
        private void BravaTor_Load(object sender, EventArgs e)
        {
            SplashScreen.SetStatus("Start Load");
            InitTempScaleMenuItems();

            // user controls have non-sensical data until associated with laser data
            OpsModeStatus.Text = "";
            EmissionStatus.Text = "";
            CDRH_DelayStatus.Text = "";
            CalibrationStatus.Text = "";
            ModificationStatus.Text = "";
            RefreshThreadStatus.Text = "";
            SystemNoiseStatus.Text = "";
            RefreshThreadStatus.Text = "";
            SystemNoiseStatus.Text = "";
            // this is NOT redundant:
            OpModeCombo.Tag = null;

            // Upgrade copies the user settings of a previously installed version, so it must run
            // before any setting below is read. The cleared flag is written to disk only by the
            // Save call at close.
            if (Properties.Settings.Default.FirstTimeAfterInstall)
            {
                Properties.Settings.Default.Upgrade();
                Properties.Settings.Default.FirstTimeAfterInstall = false;
            }

            // restore the form's location and size
            ConnectionUtilityLibrary.FormHelper.LoadLocationAndSize(this, Properties.Settings.Default.MainWindowLocationSize);

            // restore much of the program state
            SetSelectedTemperatureScale(Properties.Settings.Default.SelectedTemperatureScale, true);
            ConnectionLibrary.Globals.OptionSaveLogsToDisk = Properties.Settings.Default.OptionSaveLogsToDisk;
            ConnectionLibrary.Globals.AlternateLogPathname = Properties.Settings.Default.AlternateLogPathname;
            ConnectionLibrary.LoggerAbstract.EnableTraceOutput = Properties.Settings.Default.CommLoggerEnableTraceOutput;
            ConnectionLibrary.Globals.EnableRS232HardwareSignaling = Properties.Settings.Default.EnableRS232HardwareSignaling;
            showAdvancedSettingsInfoToolStripMenuItem.Checked = Properties.Settings.Default.AdvancedPropertiesSelected;
            showAdvancedSettingsCalToolStripMenuItem.Checked = Properties.Settings.Default.AdvancedCalPropertiesSelected;
            CalPdPage_MaxSigmaTextBox.Text = Properties.Settings.Default.PdCalTabMaxSigma;

            ExclusionList.SetUserExcludedPortNames(Properties.Settings.Default.ExcludedPortNames);

            // A zero or negative setting keeps the built-in default refresh interval.
            int p = Properties.Settings.Default.RefreshIntervalDevices;
            if (p > 0)
            {
                Device.DefaultRefreshInterval = p;
            }

            // The same rule applies to the UI interval: a zero or negative value keeps the default
            // of 500 ms.
            p = Properties.Settings.Default.RefreshIntervalUI;
            if (p > 0)
            {
                DefaultMainTimerInterval = p;
            }

            // A thread's Name can be assigned only once, so naming the UI thread again elsewhere
            // would throw.
            Thread.CurrentThread.Name = "MainUI";

            pictureBoxLogo.Image = Program.LogoImage;
            Bitmap _ = (Bitmap) pictureBoxLogo.Image;

            SetupImageLists();

            SplashScreen.SetStatus("RemoveUnwantedTabPages");
            RemoveUnwantedTabPages();

            if (Properties.Settings.Default.EnableCheckNewerVersion)
            {
                AdviseIfNewerVersionExists();
            }

            TheErrorsForm = new DeviceErrorsForm(this);
            // Errors reported through the globals from then on go to InvokeReportError.
            Globals.ErrorReporter = (msg) => InvokeReportError(msg);
            if (Program.ListDeviceMembers)
            {
                DeviceType.UnitTest();
            }

            // SystemEvents.PowerModeChanged is a static event, so it keeps a reference to this
            // form until the handler is removed in FormClosing. Removal works with a new delegate
            // because delegates with the same target and method compare equal.
            Microsoft.Win32.SystemEvents.PowerModeChanged += new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            SplashScreen.SetStatus("Start Refresh Thread");
            // The refresh thread starts only after the image arrays and the error reporter are in
            // place, because its ticks can use both.
            TheRefreshThread = new PollingThread("Refresh", DefaultMainTimerInterval, InvokeRefreshStatusLightsAndBar);
            TheRefreshThread.Start();

            // The handler dictionaries must exist before the next call, which routes the simulated
            // selection through them.
            RegisterSelectedTabsSelectedIndexChangedEvent();
            OneTimeRegistrationOfDefaultInitialTabPage();

            TheDeviceList.DeviceConnected += new DeviceConnectionEvent(Invoke_DeviceList_DeviceConnected);
            TheDeviceList.DeviceDisconnected += new DeviceConnectionEvent(Invoke_DeviceList_DeviceDisconnected);

            SplashScreen.SetStatus("Close Splash Screen");
            SplashScreen.Current.CloseSplashScreen();
            Activate();
            // Posted with BeginInvoke so discovery runs on the UI thread only after Load has
            // returned.
            BeginInvoke(new Action(InitialDeviceDiscovery));
        }

        /// <summary>
        /// This method is called when the user is closing this form.  We first save small amounts of state in the Settings object.  Then we remember the size
        /// and location of the main form.  Finally, when done, we shut the main form down.
        /// </summary>
        private void BravaTor_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The current page is deselected before anything is torn down. If it cancels, the form
            // stays open with the threads and devices untouched.
            FormClosingMaybeDeselectCurrentTab(this, e); // raises SelectionOrPageChangedEventArgs_PageDeselecting required by the Calibration page
            if (e.Cancel)
            {
                return;
            }

            // This unsubscribe must mirror the subscribe in Load; otherwise the static event keeps
            // the closed form alive.
            Microsoft.Win32.SystemEvents.PowerModeChanged -= new Microsoft.Win32.PowerModeChangedEventHandler(SystemEvents_PowerModeChanged);

            // The refresh thread is null if Load never reached the point where it is created.
            if (TheRefreshThread != null)
            {
                TheRefreshThread.Terminate();
            }

            // The device list is closed only after the refresh thread has been told to terminate.
            TheDeviceList.Close();

            // store the program state
            string locationSize = ConnectionUtilityLibrary.FormHelper.SaveLocationAndSize(this);
            // A null result leaves the previously stored location and size unchanged.
            if (locationSize != null)
            {
                Properties.Settings.Default.MainWindowLocationSize = locationSize;
            }
            Properties.Settings.Default.ExcludedPortNames = ExclusionList.GetUserExcludedPortNamesAsString();
            Properties.Settings.Default.SelectedTemperatureScale = Temperature.CurrentScale.ToString();
            Properties.Settings.Default.OptionSaveLogsToDisk = ConnectionLibrary.Globals.OptionSaveLogsToDisk;
            Properties.Settings.Default.AlternateLogPathname = ConnectionLibrary.Globals.AlternateLogPathname;
            Properties.Settings.Default.AdvancedPropertiesSelected = showAdvancedSettingsInfoToolStripMenuItem.Checked;
            Properties.Settings.Default.AdvancedCalPropertiesSelected = showAdvancedSettingsCalToolStripMenuItem.Checked;
            Properties.Settings.Default.PdCalTabMaxSigma = CalPdPage_MaxSigmaTextBox.Text;

            // This single Save writes every value set above, including the FirstTimeAfterInstall
            // flag.
            Properties.Settings.Default.Save();
        }
        #region use cases

        /// <summary>
        /// This method removes unwanted tab pages using the use case table.  Nothing is removed in calibration mode.  When the use case table cannot be found,
        /// the non user facing pages are removed instead.
        /// </summary>
        private void RemoveUnwantedTabPages()
        {
            if (Program.EnableCalMode)
            {
                // In calibration mode every page stays, whether or not the use case file exists.
                return; // never remove tab pages in cali mode
            }

            // Only a missing file triggers the fallback. Other I/O exceptions propagate to the
            // caller, and pages already removed stay removed.
            try
            {
                using (TextReader reader = File.OpenText(USE_CASES_FILENAME))
                {
                    RemoveUnwantedTabPages(reader);
                }
            }
            catch (FileNotFoundException)
            {
                // when the use case table cannot be loaded, remove the non user facing pages:
                RemoveNonUserFacingTabPages();
            }
        }

        /// <summary>
        /// This method removes TabPages given that the use case reader is open and positioned at the top of the use case data.
        /// </summary>
        /// <param name="reader">The open reader</param>
        private void RemoveUnwantedTabPages(TextReader reader)
        {
            // Each line has the form "Page Text: value", and lines starting with "#" after leading
            // blanks are comments. Only a value of "false", in any letter case, removes the page.
            // For example, "  GPIO Test : FALSE" removes "GPIO Test". Blank lines and lines with
            // more than one colon are ignored.
            while (true)
            {
                string line = reader.ReadLine();
                if (line == null)
                {
                    return;
                }
                line = line.TrimStart();
                if (line.StartsWith("#"))
                {
                    continue;
                }

                string[] parts = line.Split(':');
                if (parts.Length == 2)
                {
                    string text = parts[0].Trim();
                    string units = parts[1].Trim().ToLower();
                    if (units == "false")
                    {
                        RemoveTabPageByText(text);
                    }
                }
            }
        }

        /// <summary>
        /// This method removes unwanted TabPages in situations where the use case table aplies is missing.  It removes pages containing GPIO engineering status and pages
        /// calibration.
        /// </summary>
        private void RemoveNonUserFacingTabPages()
        {
            // Each name must equal a page's Text exactly, including case. A name with no match
            // removes nothing.
            RemoveTabPageByText("GPIO Test");
            RemoveTabPageByText("Mod Input Cal");
            RemoveTabPageByText("Mod Cal");
            RemoveTabPageByText("Cal PD Table");
            RemoveTabPageByText("Manual Power Cal");
            RemoveTabPageByText("Auto Power Cal");
            RemoveTabPageByText("Calibration Properies");
        }

        /// <summary>
        /// This method removes the first tab page whose text matches the given name.
        /// </summary>
        /// <param name="name"></param>
        private void RemoveTabPageByText(string name)
        {
            // Removing from TabPages while the foreach is still enumerating it would break the
            // enumeration, so the method returns right after the first removal. A second page with
            // the same Text stays.
            foreach (TabPage p in tabMain.TabPages)
            {
                if (p.Text == name)
                {
                    tabMain.TabPages.Remove(p);
                    return;
                }
            }
        }
        #endregion

        #region AdviseIfNewerVersionExists

        /// <summary>
        /// This method starts a background check for a newer version in the publish folder.
        /// </summary>
        [Conditional("WARN_USERS_NEWER_VERSION")]
        private void AdviseIfNewerVersionExists()
        {
            // The folder scan and the delay run on a thread pool thread so the UI thread is never
            // held up by them.
            ThreadPool.QueueUserWorkItem(new WaitCallback(CheckNewerVersionThread));
        }

        /// <summary>
        /// Sleep briefly, then look for the newest version in the publish folder on a thread pool thread and notify the user if it is newer than this one.
        /// </summary>
        /// <param name="unusedArg"></param>
        private void CheckNewerVersionThread(object unusedArg)
        {
            Thread.Sleep(MAIN_REDISCOVER_DEVICES_INTERVAL);
            if (Directory.Exists(PUBLISH_FOLDER))
            {
                OC_Version newestVersion = OC_Version.Minimum;
                Regex regex = new Regex(@"Version\s+([0-9.]+)");
                foreach (string folder in Directory.GetDirectories(PUBLISH_FOLDER))
                {
                    Match match = regex.Match(Path.GetFileName(folder));
                    if (match.Success)
                    {
                        OC_Version folderVersion = new OC_Version(match.Groups[1].Value);
                        if (newestVersion < folderVersion)
                        {
                            newestVersion = folderVersion;
                        }
                    }
                }
                // A newest version at or below the one the user asked not to be reminded about
                // stays silent. A version published later still triggers the notice.
                if (!String.IsNullOrEmpty(Properties.Settings.Default.NoReminderVersion))
                {
                    OC_Version ignoreMe = new OC_Version(Properties.Settings.Default.NoReminderVersion);
                    if (newestVersion <= ignoreMe)
                    {
                        return;
                    }
                }

                OC_Version currentVersion = new OC_Version(Assembly.GetExecutingAssembly().GetName().Version.ToString());
                // Both sides are compared through IgnoreRevision, not the full version values.
                if (currentVersion.IgnoreRevision < newestVersion.IgnoreRevision)
                {
                    // Invoke runs the dialog on the UI thread and blocks this pool thread until
                    // the dialog has been closed.
                    Invoke(new Action<OC_Version, OC_Version> (NotifyNewerVersionAvailable), currentVersion, newestVersion);
                }
            }
        }

        /// <summary>
        /// This method tells the user a newer version is available and remembers the version if the user asks not to be reminded.
        /// </summary>
        /// <param name="current">the running version</param>
        /// <param name="newest">the newest published version</param>
        private void NotifyNewerVersionAvailable(OC_Version current, OC_Version newest)
        {
            NewVersionAvailableForm form = new NewVersionAvailableForm();
            form.Caption = String.Format("You are running OBIS Connection version {0}\r\nThere is a newer version {1} available.\r\nIt may be found in {2}.\r\n", current, newest, PUBLISH_FOLDER);
            form.ShowDialog(this);
            if (form.NoReminder)
            {
                // The setting is saved at once so the choice persists even if the form is not
                // closed normally.
                Properties.Settings.Default.NoReminderVersion = newest.ToString();
                Properties.Settings.Default.Save();
            }
        }
        #endregion AdviseIfNewerVersionExists

        #region handle suspend and resume - power management
        /// <summary>
        /// This method the PowerModeChanged event associated to the main form.
        /// </summary>
        private void SystemEvents_PowerModeChanged(object sender, PowerModeChangedEventArgs e)
        {
            switch (e.Mode)
            {
                case PowerModes.Suspend:
                    // This timestamp is the start point for the duration reported on resume.
                    SystemSleepStart = DateTime.Now;
                    SuspendRefreshThreads("System Sleep");
                    break;
                case PowerModes.Resume:
                    SystemSleepStop = DateTime.Now;
                    TimeSpan sleepDuration = SystemSleepStop - SystemSleepStart;
                    string sleepTime;
                    // A sleep of 90 minutes reads "1.50 hours", and 45 seconds reads "0.75
                    // minutes".
                    if (sleepDuration.TotalHours >= 1)
                    {
                        sleepTime = String.Format("{0:F2} hours", sleepDuration.TotalHours);
                    }
                    else
                    {
                        sleepTime = String.Format("{0:F2} minutes", sleepDuration.TotalMinutes);
                    }
                    ResumeRefreshThreads("System Wakeup " + sleepTime);
                    // Invoke waits until the message box is dismissed, so this handler does not
                    // return before the user clicks OK. The refresh threads are already resumed by
                    // then.
                    Invoke(new AnnounceSuspensionDelegate(AnnounceSuspension), new object[] {sleepTime});
                    break;
                case PowerModes.StatusChange:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// This method announces the suspension of Obis Connection to the user.
        /// </summary>
        /// <param name="message">the duration of the suspension</param>
        private void AnnounceSuspension(string message)
        {
            MessageBox.Show("Windows enter power-save mode and suspended Obis Connection for " + message, "OBIS Connection was suspended by Windows", MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion suspend and resume

        #region Synthetics
        /// <summary>
        /// This member corresponds to the SelectedItem in the DeviceListBox.
        /// </summary>
        [NeverThrows]
        public DeviceListBoxItem SelectedDeviceItem
        {
            get { return DeviceNames_SelectedItem as DeviceListBoxItem; }
        }

        /// <summary>
        /// This member corresponds to SelectedDevice item's Device.
        /// </summary>
        [NeverThrows]
        public Device SelectedDevice
        {
            get
            {
                DeviceListBoxItem item = SelectedDeviceItem;
                if (item != null)
                {
                    return item.Device;
                }
                return null;
            }

        }

        /// <summary>
        /// This member corresponds to the MiniController of the currently selected device item.
        /// </summary>
        [NeverThrows]
        public Mini_Controller SelectedMiniController
        {
            get
            {
                // A selected mini controller is returned as is. For a selected OBIS laser, its
                // controller is returned only if it is a Mini_Controller, and otherwise the result
                // is null.
                Mini_Controller mini = SelectedDevice as Mini_Controller;
                if (mini != null)
                {
                    return mini;
                }
                OBIS_Laser oblas = SelectedDevice as OBIS_Laser;
                if (oblas != null)
                {
                    return oblas.Controller as Mini_Controller;
                }
                return null;
            }
        }

        /// <summary>
        /// Maybe null,
        /// </summary>
        [NeverThrows]
        public Laser SelectedLaser
        {
            get
            {
                // A selected laser is returned as is. For a selected mini controller, the laser
                // attached to it is returned, which may be null.
                Laser laser = SelectedDevice as Laser;
                if (laser != null)
                {
                    return laser;
                }
                Mini_Controller mini = SelectedDevice as Mini_Controller;
                if (mini != null)
                {
                    return mini.ConnectedDevice;
                }

                return null;
            }
        }

        /// <summary>
        /// This method iterates all lasers.
        /// </summary>
        [NeverThrows]
        private IEnumerable<Laser> AllLasers
        {
            get
            {
                // The iterator is lazy and takes no lock itself, so callers lock TheDeviceList
                // around the enumeration.
                foreach (Device dev in TheDeviceList)
                {
                    if (dev is Laser)
                    {
                        yield return (Laser) dev;
                    }
                }
            }
        }

        /// <summary>
        /// This method iterates all controllers.
        /// </summary>
        [NeverThrows]
        private IEnumerable<Controller> AllControllers
        {
            get
            {
                foreach (Device dev in TheDeviceList)
                {
                    if (dev is Controller)
                    {
                        yield return (Controller) dev;
                    }
                }
            }
        }
        #endregion

        #region Operating status
        /// <summary>
        /// This member returns the number lasers having the LserReady status ByteCode.
        /// </summary>
        [NeverThrows]
        public int OperatingLaserCount
        {
            get
            {
                // The lock is held while Count runs, and that is where the lazy AllLasers
                // enumeration actually iterates the list.
                lock (TheDeviceList)
                {
                    return AllLasers.Count((laser) => laser.SystemStatus_AsUint.FlagsSet(SystemStatusCodes.LaserReady));
                }
            }
        }

        /// <summary>
        /// This member returns the number lasers having the CDRH_Delay status ByteCode set.
        /// </summary>
        [NeverThrows]
        public int CDRH_DelayCount
        {
            get
            {
                lock (TheDeviceList)
                {
                    return AllLasers.Count((laser) => laser.SystemStatus_AsUint.FlagsSet(SystemStatusCodes.CDRH_Delay));
                }
            }
        }

        /// <summary>
        /// This member returns true if the currently selected laser reports it is ready.
        /// </summary>
        [NeverThrows]
        public bool SelectedLaser_EmssionEnabled
        {
            get
            {
                return SelectedLaser != null && SelectedLaser.SystemStatus_LaserReady;
            }
        }

        /// <summary>
        /// This member returns true if the currently selected device has emissions active.
        /// </summary>
        [NeverThrows]
        public bool SelectedLaser_EmissionActive
        {
            get
            {
                return SelectedLaser != null && SelectedLaser.SystemStatus_Emission;
            }
        }

        /// <summary>
        /// This method toggles the emission of the selected laser, then refreshes the status bar and the operating controls.
        /// </summary>
        [NeverThrows]
        public void SelectedLaser_ToggleEmissions()
        {
            // When the laser is not ready, nothing is sent and only the UI is refreshed.
            if (SelectedLaser_EmssionEnabled)
            {
                try
                {
                    // The current state is read and its opposite is written. A failure in either
                    // step is reported instead of thrown, keeping the NeverThrows contract.
                    bool newValue = !SelectedLaser.LaserEnabled_AsBool;
                    SelectedLaser.LaserEnabled_AsBool = newValue;
                }
                catch (Exception ex)
                {
                    InvokeReportError("get or set LaserEnabled ignoring: " + ex.ToString());
                }
            }

            // keep the status bar and controls in sync with the new state:
            UpdateStatusBar();
            UpdateOperatingControls();
        }

        /// <summary>
        /// The emissions button shows "Start" or "Stop" depending on whether the selected laser is emitting.  The operating mode combo is disabled while emitting.
        /// </summary>
        [NeverThrows]
        public void SelectedLaser_IndicateEmissionStatus(Button button)
        {
            // An SR_Laser keeps the button enabled even when it does not report ready.
            button.Enabled = SelectedLaser_EmssionEnabled || SelectedDevice is SR_Laser;
            if (SelectedLaser_EmissionActive)
            {
                button.Text = "Stop";
                OpModeCombo.Enabled = false;
                toolTipMain.SetToolTip(button, "Stop emission sequence for current laser");
            }
            else
            {
                button.Text = "Start";
                // The mode combo is enabled only for lasers whose operating mode can be both read
                // and written.
                OpModeCombo.Enabled = (SelectedLaser is IOperatingModeReadWrite);
                toolTipMain.SetToolTip(button, "Start emission sequence for current laser");
            }
        }
        #endregion Emitting Laser Indicator

        #region SplashForm timer

        /// <summary>
        /// This method waits briefly, discovers the demo devices if any were requested and then scans for devices.
        /// </summary>
        public void InitialDeviceDiscovery()
        {
            Thread.Sleep(MAIN_REFRESH_INTERVAL_MIN);
            // DemoDevices must not be null, because its Length is read here.
            if (Program.DemoDevices.Length > 0)
            {
                DiscoverDemoDevices(Program.DemoDevices);
            }
            RediscoverDevices();
        }
        /// <summary>
        /// This method determins the ports available on the system and adds them to the device list.
        /// </summary>
        public void RediscoverDevices()
        {
            TheDeviceList.ScanForDevices();
        }

        #endregion SplashForm timer

        #region DeviceList Event Handlers
        /// <summary>
        /// This method paces back the new device discovery.  It reschedules the new device sweep to be soon
        /// </summary>
        /// <param name="device"></param>
        public void Invoke_DeviceList_DeviceConnected(Device device)
        {
            // BeginInvoke moves the handling to the UI thread without making the raising thread
            // wait.
            this.BeginInvoke(new Action<Device>(DeviceList_DeviceConnected), device);
        }

        /// <summary>
        /// This method paces back the new device discovery.  It reschedules the new device sweep to be soon
        /// </summary>
        /// <param name="device"></param>
        public void Invoke_DeviceList_DeviceDisconnected(Device device)
        {
            this.BeginInvoke(new Action<Device>(DeviceList_DeviceDisconnected), device);
        }

        private void DeviceList_DeviceConnected(Device device)
        {
            // Connect and disconnect are handled alike. The device argument is not used, and only
            // the countdown is set to 1.
            TicksUntilUpdateDeviceList = 1;
        }

        private void DeviceList_DeviceDisconnected(Device device)
        {
            TicksUntilUpdateDeviceList = 1;
        }
        #endregion 

        #region Support for the emssions test mode.

        /// <summary>
        /// This method discovers the demo device(s).
        /// </summary>
        /// <param name="demoDevices"></param>
        private void DiscoverDemoDevices(string demoDevices)
        {
            if (demoDevices.Length > 0)
            {
                // Entries are separated by ";". Empty entries, as in "a;;b", are passed on as
                // empty strings.
                foreach (string device in demoDevices.Split(';'))
                {
                    DiscoverDemoDevice(device);
                }
            }
        }

        /// <summary>
        /// This method discovers one demo device from the text string.
        /// </summary>
        /// <param name="device"></param>
        private void DiscoverDemoDevice(string device)
        {
            // The text names a serial port. The device there is probed and connected as a scan
            // would do it, so a port the scan does not list still gets its device. An empty entry
            // does nothing.
            if (device.Length > 0)
            {
                Serial_Detector detector = TheDeviceList.SerialCommPortDetector;
                detector.ConnectDevice(detector.OpenNewDevice(device));
            }
        }
        #endregion

        #region DeviceImageMap
        //
        // BravaTor bases first upon device images and then colors from that DeviceImageMap.
        //
        private void SetupImageLists()
        {
            DeviceListBoxItem.TinyImages = SetupImageList(TinyImageList);
            DeviceStatusImages = SetupImageList(DeviceStatusImageList);
            RunningStateImages = SetupImageList(RunningStateImageList);
        }

        /// <summary>
        /// This method converts an image list to an image array
        /// </summary>
        /// <param name="list"></param>
        /// <returns></returns>
        private Image[] SetupImageList(System.Windows.Forms.ImageList list)
        {
            Image[] images = new Image[list.Images.Count];

            for (int ii = 0; ii < list.Images.Count; ii++)
            {
                // The top-left pixel's colour becomes the transparent key, so every pixel of that
                // colour turns transparent. Each image must be a Bitmap, or the cast throws.
                Bitmap _ = (Bitmap) list.Images[ii];
                _.MakeTransparent(_.GetPixel(0, 0));
                images[ii] = _;
            }
            return images;
        }


        /// <summary>
        /// This method returns an image based upon a device status.
        /// 
        /// blue   by default
        ///  red   operator control or an interlock flag
        /// green  emission enabled flag
        /// white  SystemStatusCodes.LaserReady flag
        /// </summary>
        /// <param name="systemStatus"></param>
        /// <returns></returns>
        public Image GetDeviceStatusImage(uint systemStatus)
        {
            // blue:
            DevStatusLightIndicies statusImageIndex = DevStatusLightIndicies.BlueOn;

            // red:
            if (systemStatus.FlagsSet(SystemStatusCodes.OperatorCtrl | SystemStatusCodes.AnyInterlock))
            {
                // The checks run in rising priority and each later match overwrites the earlier
                // one, so green beats white, white beats red, and red beats blue. For example, an
                // interlock flag together with LaserReady shows white, and emission shows green.
                statusImageIndex = DevStatusLightIndicies.RedOn;
            }

            // white:
            if (systemStatus.FlagsSet(SystemStatusCodes.LaserReady))
            {
                statusImageIndex = DevStatusLightIndicies.WhiteOn;
            }

            // green:
            if (systemStatus.FlagsSet(SystemStatusCodes.EmissionEnabled))
            {
                statusImageIndex = DevStatusLightIndicies.GreenOn;
            }
            // The enum value is used directly as an index into the status image list, so the enum
            // order and the image list order must match.
            return DeviceStatusImages[(int)statusImageIndex];
        }

        /// <summary>
        /// This method returns an image for the bar at the bottom of the Status page which indicates critical running states.
        /// </summary>
        /// <param name="systemStatus"></param>
        /// <returns></returns>
        public Image GetRunningStateImage(uint systemStatus)
        {
            // Index 0 means not ready and 1 means ready. Index 2 replaces either of them when the
            // operating hours limit is violated and no security code has been authorized.
            int imageIndex = systemStatus.FlagsSet(SystemStatusCodes.LaserReady) ? 1 : 0;
            if (systemStatus.FlagsSet(SystemStatusCodes.OperatingHoursLimitViolated))
            {
                if (!systemStatus.FlagsSet(SystemStatusCodes.SecurityCodeAuthorized))
                {
                    imageIndex = 2;
                }
            }
            return RunningStateImages[imageIndex];
        }
        #endregion DeviceImageMap

        #region Page selection

        /// <summary>
        /// This method forwards a selection or page change to the handler registered for the currently selected tab page.
        /// </summary>
        [NeverThrows]
        protected void OnSelectionOrPageChanged(object sender, SelectionOrPageChangedEventArgs e)
        {
            // Pages without a registered handler ignore selection and page change events.
            if (SelectionOrPageChangedHandler != null && SelectionOrPageChangedHandler.ContainsKey(tabMain.SelectedTab))
            {
                SelectionOrPageChangedEvent handler = SelectionOrPageChangedHandler[tabMain.SelectedTab];
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
        }

        /// <summary>
        /// This method registers the selection handler of a tab page.
        /// </summary>
        private void RegisterSelectedTabsSelectedIndexChangedEvent(TabPage page, SelectionOrPageChangedEvent onPage)
        {
            // The indexer overwrites any earlier entry, so registering a page again replaces its
            // handler instead of throwing as Add would.
            SelectionOrPageChangedHandler[page] = onPage;
        }

        /// <summary>
        /// This method registers the selection handler and the refresh tick handler of a tab page.
        /// </summary>
        private void RegisterSelectedTabsSelectedIndexChangedEvent(TabPage page, SelectionOrPageChangedEvent onPage, PollingThreadEventHandler onTick)
        {
            RegisterSelectedTabsSelectedIndexChangedEvent(page, onPage);
            PageTimerTickHandler[page] = onTick;
        }

        /// <summary>
        /// This method registers the handlers of all tab pages.
        /// </summary>
        private void RegisterSelectedTabsSelectedIndexChangedEvent()
        {
            // New dictionaries discard all previous registrations.
            SelectionOrPageChangedHandler = new Dictionary<TabPage, SelectionOrPageChangedEvent>();
            PageTimerTickHandler = new Dictionary<TabPage, PollingThreadEventHandler>();
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPageOperations, OperationsPage_SelectedIndexChanged, OperationsPage_StatusUpdated);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPageControllerInfo, tabPageControllerInfo_SelectedIndexChanged);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPagePersistentSettings, tabPersistentSettings_SelectedIndexChanged);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPageCalVoltageAndPower, tabPageAutoPowerCal_SelectedIndexChanged, tabPageCalVoltage_FetchStatus);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPagePowerCalTable, tabPageManualPowerCal_SelectedIndexChanged, tabPageManualPowerCal_FetchStatus);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabGPIO_Test, gpioPage_SelectedIndexChanged, GpioPage_StatusUpdated);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabStatus, statusPage_SelectedIndexChanged, StatusPage_StatusUpdated);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPageModulationCal, ModCalPage_SelectedIndexChanged);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPageModCalPdTable, CalPdPage_SelectedIndexChanged, CalPdPage_FetchStatus);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPageModInputCal, ModInputCal_SelectedIndexChanged);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabTerminal, tabTerminal_SelectedIndexChanged);
            RegisterSelectedTabsSelectedIndexChangedEvent(tabPageUtility, PreferencesPage_SelectedIndexChanged);
        }

        /// <summary>
        /// This method selects the operations page as the initial page.
        /// </summary>
        private void OneTimeRegistrationOfDefaultInitialTabPage()
        {
            // The PageSelecting args object is shared and reused, so Cancel is cleared here in
            // case an earlier handler left it set.
            SelectionOrPageChangedEventArgs_PageSelecting.Cancel = false;
            OnSelectionOrPageChanged(null, SelectionOrPageChangedEventArgs_PageSelecting);
            // The TabControl raises Selecting and Selected only when the selection changes, not
            // for the page already shown at startup. These direct calls, with a null sender and
            // index 0, run the operations page's selection path once by hand.
            tabMain_Selecting(null, new TabControlCancelEventArgs(tabPageOperations, 0, false, TabControlAction.Selecting));
            tabMain_Selected(null, new TabControlEventArgs(tabPageOperations, 0, TabControlAction.Selected));
        }

        /// <summary>
        /// This method deselects the current tab page when the form is closing.  The current page may cancel the closing.
        /// </summary>
        private void FormClosingMaybeDeselectCurrentTab(object sender, FormClosingEventArgs e)
        {
            TabControlCancelEventArgs deselecting = new TabControlCancelEventArgs(tabMain.SelectedTab, tabMain.SelectedIndex, false, TabControlAction.Deselecting);
            tabMain_Deselecting(sender, deselecting);
            // The page's cancel decision becomes the form's cancel decision. PageDeselected is
            // raised only when the deselection goes ahead.
            e.Cancel = deselecting.Cancel;
            if (e.Cancel)
            {
                return;
            }
            TabControlEventArgs deselected = new TabControlEventArgs(tabMain.SelectedTab, tabMain.SelectedIndex, TabControlAction.Deselected);
            tabMain_Deselected(sender, deselected);
        }
        #endregion Page selection
    }
    #endregion
}
