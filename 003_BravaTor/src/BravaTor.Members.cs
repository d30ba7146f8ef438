using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using ConnectionLibrary;

namespace BravaTor
{
    /// <summary>
    /// State and constants of the main form that the other parts of the class share.
    /// </summary>
    public partial class BravaTor
    {
        #region Constants

        /// <summary>
        /// Limits, in milliseconds, for the device and UI refresh intervals on the Preferences page.
        /// The designer reads them through this, so they are instance members.
        /// </summary>
        private readonly int MAIN_REFRESH_INTERVAL_MIN = 100;
        private readonly int MAIN_REFRESH_INTERVAL_MAX = 10000;

        /// <summary>
        /// Milliseconds between background scans for newly attached devices.
        /// </summary>
        private const int MAIN_REDISCOVER_DEVICES_INTERVAL = 5000;

        /// <summary>
        /// The use case table beside the program: lines "Page Text: false" remove a page.
        /// </summary>
        private static readonly string USE_CASES_FILENAME = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UseCases.txt");

        /// <summary>
        /// Newer versions are published as sub-folders named "Version x.y.z" of this folder.
        /// </summary>
        private static readonly string PUBLISH_FOLDER = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Publish");

        /// <summary>
        /// USB hardware IDs of the supported devices, matched as substrings of a port's HardwareID.
        /// The real IDs are not in the repository; these placeholders only keep the format.
        /// </summary>
        public const string COHERENT_VENDOR_ID = "VID_0000";
        public const string COHERENT_OBIS_PRODUCT_ID = "PID_0001";
        public const string COHERENT_STINGRAY_PRODUCT_ID = "PID_0002";

        #endregion

        #region Form state

        /// <summary>
        /// The one main form, set by the constructor.
        /// </summary>
        public static BravaTor TheMainForm;

        private PollingThread TheRefreshThread;
        private DeviceErrorsForm TheErrorsForm;

        private object DeviceNames_SelectedItem;
        private DeviceListBoxItem NewSelectedItem;
        private DeviceListBoxItem OldSelectedItem;
        private Cursor PreviousCursor;
        private int PreviousHitTestItemIndex;
        private MouseEventArgs PreviousHitTestItemArgs;

        private Image[] DeviceStatusImages;
        private Image[] RunningStateImages;

        private Dictionary<TabPage, SelectionOrPageChangedEvent> SelectionOrPageChangedHandler;
        private Dictionary<TabPage, PollingThreadEventHandler> PageTimerTickHandler;

        /// <summary>
        /// Milliseconds since the last background scan, and refresh ticks until the device list is
        /// rebuilt (0 = nothing pending).
        /// </summary>
        private int TicksSinceRediscoverDevices;
        private int TicksUntilUpdateDeviceList;
        private Thread RediscoverDevicesThread;

        private DateTime SystemSleepStart;
        private DateTime SystemSleepStop;

        private bool _modified;
        private bool RecursiveSliderUpdate;
        private bool SettingOperatingMode;
        private Action PerformClearHistoryMenuActionFunction;

        #endregion

        #region Page state

        private IPowerCalibration PowCal_SelectedLaser;
        private int CurManCalIndex = -1;

        private bool ModInputCal_Modified;
        private int ModInputCal_OriginalOffset;
        private int ModInputCal_OriginalGain;

        private Device TerminalTabSelectedDevice;
        private int CommandHistoryIndex;

        /// <summary>
        /// Shared between the UI thread and the Cal PD page's auto fill worker.
        /// </summary>
        private ManualResetEvent CalPdPage_StableValueAvailable;
        private volatile bool CalPdPage_ValueUpdate_Active;
        private volatile bool CalPdPage_AutoFill_Active;
        private volatile bool CalPdPage_AutoFill_Terminate;

        #endregion
    }
}
