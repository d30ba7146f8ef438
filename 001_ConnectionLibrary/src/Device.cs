using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;

namespace ConnectionLibrary
{
    /// <summary>
    /// Base of every laser and controller: one unit on a Communicator. A controller and its heads
    /// share one Communicator; UnitSuffix ("" for the device itself, "1".."6" for a head) fills the
    /// {0} of every command.
    /// </summary>
    public class Device
    {
        #region Commands Device itself sends (see the wire protocol)
        public const string IDENTITY_QUERY = "*IDN?";
        public const string SYSTEM_TYPE_QUERY = "SYST{0}:INF:TYP?";
        public const string SERIAL_NUMBER_QUERY = "SYST{0}:INF:SNUM?";
        public const string MODEL_NAME_QUERY = "SYST{0}:INF:MOD?";
        public const string PART_NUMBER_QUERY = "SYST{0}:INF:PNUM?";
        public const string FIRMWARE_VERSION_QUERY = "SYST{0}:INF:FVER?";
        public const string NICKNAME_QUERY = "SYST{0}:INF:NICK?";
        public const string NICKNAME_SET = "SYST{0}:INF:NICK {1}";
        public const string USER_SETTING_QUERY = "SYST{0}:INF:USER{1}?";
        public const string USER_SETTING_SET = "SYST{0}:INF:USER{1} {2}";
        public const string STATUS_QUERY = "SYST{0}:STAT?";
        public const string FAULTS_QUERY = "SYST{0}:FAUL?";
        public const string NEXT_ERROR_QUERY = "SYST{0}:ERR:NEXT?";
        public const string CALIBRATION_MODE_QUERY = "SYST{0}:CAL:MODE?";
        public const string HANDSHAKE_SET = "SYST{0}:COMM:HAND {1}";
        public const string PROMPT_SET = "SYST{0}:COMM:PROM {1}";
        public const string RESET_COMMAND = "SYST{0}:RES";
        #endregion

        /// <summary>
        /// Polling period in milliseconds for devices opened from now on. A field: the app passes
        /// it by ref.
        /// </summary>
        public static int DefaultRefreshInterval = 1000;

        /// <summary>
        /// Most errors GetAllPendingErrors reads in one call.
        /// </summary>
        public const int MAX_PENDING_ERRORS = 64;

        const string AssemblyResourcePathPrefix = "TorveNex.Graphics.";

        #region Construction and identity

        public Device(Communicator comm) : this(comm, 0) { }

        public Device(Communicator comm, int unitIndex)
        {
            Communications = comm;
            UnitIndex = unitIndex;
        }

        public Communicator Communications { get; protected set; }
        public int UnitIndex { get; protected set; }
        public string UnitSuffix { get { return UnitIndex == 0 ? "" : UnitIndex.ToString(CultureInfo.InvariantCulture); } }
        public string PortName { get { return Communications.PortName; } }
        public string PortNameWithUnitSuffix { get { return UnitIndex == 0 ? PortName : PortName + ":" + UnitSuffix; } }
        public LoggerAbstract Log { get { return Communications.Log; } }
        public DeviceList ParentDeviceList { get; set; }

        public bool SaveLogsToDisk
        {
            get { return Log.SaveLogsToDisk; }
            set { Log.SaveLogsToDisk = value; }
        }

        /// <summary>
        /// Cache of the SYST:INF:TYP? reply; the specific classes set it in their constructors.
        /// </summary>
        protected string SystemTypeCached;
        protected string SerialNumberCached, ModelNameCached, PartNumberCached, FirmwareVersionCached, NicknameCached;

        /// <summary>
        /// Asks the device until it gives an answer (not ERR), then answers from the cache.
        /// </summary>
        protected string Cached(ref string cache, string query)
        {
            if (cache != null)
                return cache;
            string reply = SendAndReceive(query, UnitSuffix).Trim();
            if (!reply.StartsWith("ERR"))
                cache = reply;
            return reply;
        }

        public string SystemType { get { return Cached(ref SystemTypeCached, SYSTEM_TYPE_QUERY); } }
        public string SystemTypePublicName { get { return DeviceNames.LegacyNameToPublicName(SystemType); } }
        public string SerialNumber { get { return Cached(ref SerialNumberCached, SERIAL_NUMBER_QUERY); } }
        public string ModelName { get { return Cached(ref ModelNameCached, MODEL_NAME_QUERY); } }
        public string PartNumber { get { return Cached(ref PartNumberCached, PART_NUMBER_QUERY); } }
        public string FirmwareVersion { get { return Cached(ref FirmwareVersionCached, FIRMWARE_VERSION_QUERY); } }
        public OC_Version FirmwareVersion_AsVersion { get { return new OC_Version(FirmwareVersion); } }

        public string Nickname
        {
            get { return Cached(ref NicknameCached, NICKNAME_QUERY); }
            set { SendAndReceiveOK(NICKNAME_SET, UnitSuffix, value); NicknameCached = value; }
        }

        private Image _Icon;

        /// <summary>
        /// The picture of this device type: TorveNex.Graphics.[IconBasename] of the nearest
        /// DeviceType attribute that names one; a blank picture when there is none.
        /// </summary>
        public Image Icon
        {
            get
            {
                if (_Icon == null)
                {
                    var basename = GetType().GetCustomAttributes(typeof(DeviceTypeAttribute), true)
                        .Cast<DeviceTypeAttribute>().Select(a => a.IconBasename).FirstOrDefault(n => !string.IsNullOrEmpty(n));
                    var stream = basename == null ? null
                        : typeof(Device).Assembly.GetManifestResourceStream(AssemblyResourcePathPrefix + basename);
                    _Icon = stream != null ? new Bitmap(stream) : new Bitmap(16, 16);
                }
                return _Icon;
            }
        }

        public override string ToString()
        {
            // Only cached values, so this never talks to the device.
            return string.Format("{0} {1} on {2}", DeviceNames.LegacyNameToPublicName(SystemTypeCached ?? DeviceNames.Device),
                SerialNumberCached ?? "", PortNameWithUnitSuffix);
        }

        #endregion

        #region Type selection

        /// <summary>
        /// Asks the device on this port its type and builds that class on the same Communicator;
        /// null for a type the detectors do not handle.
        /// </summary>
        public Device GetSpecficDeviceObject(DeviceDetector detector)
        {
            switch (DeviceNames.LegacyNameToPublicName(SendAndReceive(SYSTEM_TYPE_QUERY, UnitSuffix).Trim()))
            {
                case DeviceNames.LX_Laser: return new LX_Laser(Communications);
                case DeviceNames.LS_Laser: return new LS_Laser(Communications);
                case DeviceNames.SR_Laser: return new SR_Laser(Communications);
                case DeviceNames.Mini_Controller: return new Mini_Controller(Communications, detector);
                case DeviceNames.Multi_Controller: return new Multi_Controller(Communications, detector);
                case DeviceNames.Master_Controller: return new Master_Controller(Communications, detector);
                default: return null;
            }
        }

        /// <summary>
        /// The same for a head on a controller port (UnitIndex); only OBIS heads can sit there.
        /// </summary>
        public Device GetSpecficDeviceObject(Controller controller)
        {
            switch (DeviceNames.LegacyNameToPublicName(SendAndReceive(SYSTEM_TYPE_QUERY, UnitSuffix).Trim()))
            {
                case DeviceNames.LX_Laser: return new LX_Laser(Communications, UnitIndex, controller);
                case DeviceNames.LS_Laser: return new LS_Laser(Communications, UnitIndex, controller);
                default: return null;
            }
        }

        #endregion

        #region Open, close, polling

        public bool IsOpen { get; protected set; }
        protected PollingThread PollingThread;

        public virtual void Open()
        {
            Communications.Open();
            IsOpen = true;
        }

        /// <summary>
        /// Stops polling and gives back this device's open of the shared Communicator.
        /// </summary>
        public virtual void Close()
        {
            if (PollingThread != null)
            {
                PollingThread.Terminate();
                PollingThread = null;
            }
            if (IsOpen)
            {
                IsOpen = false;
                Communications.Close();
            }
        }

        /// <summary>
        /// Reads identity, status and the cached properties, then starts the watchdog thread.
        /// </summary>
        protected void LoadCacheAndLaunchPollingThread()
        {
            try
            {
                var identity = new[] { SerialNumber, FirmwareVersion, ModelName, Nickname };
                ReadStatusAndFaults();
            }
            catch (Exception ex)
            {
                ReportError("Exception reading identity and status: {0}", ex.Message);
            }
            DeviceTypes.AllKnown[GetType()].FetchCachedPropetyValues(this);
            PollingThread = new PollingThread("Poll " + PortNameWithUnitSuffix, DefaultRefreshInterval, OnWatchdogTimerTick);
            PollingThread.Start();
        }

        /// <summary>
        /// Runs on the polling thread: refreshes the cached status and fault words. A failed read
        /// is logged and tried again on the next tick.
        /// </summary>
        protected virtual void OnWatchdogTimerTick()
        {
            try
            {
                ReadStatusAndFaults();
            }
            catch (Exception ex)
            {
                Log.Warn("Watchdog: " + ex.Message);
                if (Communications is SerialCommunicator && !SerialPort.GetPortNames().Contains(PortName) && !File.Exists(PortName))
                    EjectThisDevice();
            }
        }

        public void SuspendPollingThread(string reason) { SuspendPollingThread(reason, true); }
        public void ResumePollingThread(string reason) { ResumePollingThread(reason, true); }

        /// <summary>
        /// The flag says whether the change is noted in the log.
        /// </summary>
        public void SuspendPollingThread(string reason, bool log)
        {
            if (log)
                Log.Note("Suspend polling: " + reason);
            if (PollingThread != null)
                PollingThread.Suspend();
        }

        public void ResumePollingThread(string reason, bool log)
        {
            if (log)
                Log.Note("Resume polling: " + reason);
            if (PollingThread != null)
                PollingThread.Resume();
        }

        public void SetUpdateInterval(int ms)
        {
            if (PollingThread != null)
                PollingThread.Interval = ms;
        }

        /// <summary>
        /// Takes the device out of the program's list (which closes it); the next scan may find it
        /// again.
        /// </summary>
        public void DisconnectThisDevice()
        {
            if (ParentDeviceList != null)
                ParentDeviceList.RemoveDevice(this);
            else
                Close();
        }

        /// <summary>
        /// Disconnects every device on this port (a controller and its heads), this one last.
        /// </summary>
        public void EjectThisDevice()
        {
            if (ParentDeviceList != null)
                foreach (var dev in ParentDeviceList.Cast<Device>().ToList())
                    if (dev != this && dev.Communications == Communications)
                        dev.DisconnectThisDevice();
            DisconnectThisDevice();
        }

        #endregion

        #region Command and reply

        /// <summary>
        /// The reply line; ERR replies are returned, not thrown.
        /// </summary>
        public string SendAndReceive(string format, params object[] args)
        {
            return Communications.SendAndReceive(format, args);
        }

        public string SendAndReceive(int timeout, string format, params object[] args)
        {
            return Communications.SendAndReceive(timeout, format, args);
        }

        /// <summary>
        /// For commands answered by OK alone; any other reply throws.
        /// </summary>
        public string SendAndReceiveOK(string format, params object[] args)
        {
            string reply = SendAndReceive(format, args);
            if (reply != "OK")
                throw new CoherentCommandException("{0}: \"{1}\" answered \"{2}\"", PortNameWithUnitSuffix, Communications.PreviousCommand, reply);
            return reply;
        }

        /// <summary>
        /// A calibration write: only while the device reports calibration mode.
        /// </summary>
        public string SendAndReceiveCal(string format, params object[] args)
        {
            ThrowIfNotCalMode();
            return SendAndReceiveOK(format, args);
        }

        /// <summary>
        /// The device's own calibration-mode state, read from it each time.
        /// </summary>
        public bool CalibrationMode
        {
            get
            {
                try { return AsBool(SendAndReceive(CALIBRATION_MODE_QUERY, UnitSuffix)); }
                catch (RenvoLix) { return false; }
            }
        }

        public void ThrowIfNotCalMode()
        {
            if (!CalibrationMode)
                throw new CoherentAuthorizationException("{0}: the device is not in calibration mode", PortNameWithUnitSuffix);
        }

        public bool HandshakingEnabledAsBool
        {
            set { SendAndReceiveOK(HANDSHAKE_SET, UnitSuffix, AsOnOff(value)); }
        }

        public bool PromptModeEnabledAsBool
        {
            set { SendAndReceiveOK(PROMPT_SET, UnitSuffix, AsOnOff(value)); }
        }

        public string GetUserSetting(int index)
        {
            return SendAndReceive(USER_SETTING_QUERY, UnitSuffix, index);
        }

        public void SetUserSetting(int index, string value)
        {
            SendAndReceiveOK(USER_SETTING_SET, UnitSuffix, index, value);
        }

        /// <summary>
        /// Empties the device's error queue; one error per line.
        /// </summary>
        public string GetAllPendingErrors()
        {
            var errors = new System.Collections.Generic.List<string>();
            for (int i = 0; i < MAX_PENDING_ERRORS; ++i)
            {
                string reply = SendAndReceive(NEXT_ERROR_QUERY, UnitSuffix);
                if (reply.StartsWith("ERR") || reply.StartsWith("0,") || reply == "0")
                    break;
                errors.Add(reply);
            }
            return string.Join("\r\n", errors.ToArray());
        }

        public virtual void Reset()
        {
            SuspendPollingThread("Reset");
            try
            {
                RawReset();
            }
            finally
            {
                ResumePollingThread("Reset");
            }
        }

        /// <summary>
        /// Sends the reset command only; the device restarts.
        /// </summary>
        public void RawReset()
        {
            SendAndReceive(RESET_COMMAND, UnitSuffix);
        }

        public void ReportError(string format, params object[] args)
        {
            string message = PortNameWithUnitSuffix + ": " + (args.Length == 0 ? format : string.Format(format, args));
            Log.Error(message);
            if (Globals.ErrorReporter != null)
                Globals.ErrorReporter(message);
        }

        public string[][] GetPropertiesAndValues(bool advanced)
        {
            return DeviceTypes.AllKnown[GetType()].GetPropertiesAndValues(this, advanced);
        }

        #endregion

        #region Features

        public virtual bool Implements(Feature feature)
        {
            return false;
        }

        public bool ImplementedInVersion(OC_Version version)
        {
            return FirmwareVersion_AsVersion >= version;
        }

        public void ThrowIfNotImplemented(Feature feature)
        {
            if (!Implements(feature))
                throw new CoherentCommandException("{0}: not implemented by firmware {1}: {2}", PortNameWithUnitSuffix, FirmwareVersion, feature);
        }

        public void ThrowIfAfterRemovedVersion(OC_Version version)
        {
            if (FirmwareVersion_AsVersion >= version)
                throw new CoherentCommandException("{0}: removed in firmware {1}; this device has {2}", PortNameWithUnitSuffix, version, FirmwareVersion);
        }

        #endregion

        #region Status and faults

        public HexStringAndUint SystemStatus_Cached { get; protected set; } = new HexStringAndUint();
        public HexStringAndUint SystemFaults_Cached { get; protected set; } = new HexStringAndUint();

        protected void ReadStatusAndFaults()
        {
            SystemStatus_Cached.Str = SendAndReceive(STATUS_QUERY, UnitSuffix);
            SystemFaults_Cached.Str = SendAndReceive(FAULTS_QUERY, UnitSuffix);
        }

        public string SystemStatus { get { return SystemStatus_Cached.Str; } }
        public uint SystemStatus_AsUint { get { return SystemStatus_Cached.Num; } }
        public string SystemFaults { get { return SystemFaults_Cached.Str; } }
        public uint SystemFaults_AsUint { get { return SystemFaults_Cached.Num; } }

        /// <summary>
        /// Reads status and faults now (the cache follows), for waits that run while polling is
        /// suspended.
        /// </summary>
        public string SystemStatus_Live
        {
            get { ReadStatusAndFaults(); return SystemStatus_Cached.Str; }
        }

        public uint SystemStatus_Live_AsUint
        {
            get { ReadStatusAndFaults(); return SystemStatus_Cached.Num; }
        }

        public bool SystemStatus_Emission { get { return SystemStatus_Cached.IfBitsSet(SystemStatusCodes.LaserEmission); } }
        public bool SystemStatus_CDRH_Delay { get { return SystemStatus_Cached.IfBitsSet(SystemStatusCodes.CDRH_Delay); } }
        public bool SystemStatus_LaserCalibrated { get { return SystemStatus_Cached.IfBitsSet(SystemStatusCodes.LaserCalibrated); } }

        #endregion

        #region Value converters (device text is ON/OFF and invariant-culture numbers)

        public bool AsBool(string text)
        {
            switch ((text ?? "").Trim().ToUpperInvariant())
            {
                case "ON": return true;
                case "OFF": return false;
                default: throw new CoherentFormatException("Not ON or OFF: \"{0}\"", text);
            }
        }

        public string AsOnOff(bool value)
        {
            return value ? "ON" : "OFF";
        }

        public int AsInt(string text)
        {
            int value;
            if (!int.TryParse((text ?? "").Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                throw new CoherentFormatException("Not an integer: \"{0}\"", text);
            return value;
        }

        public float AsRealFromLaser(string text)
        {
            float value;
            if (!float.TryParse((text ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                throw new CoherentFormatException("Not a number: \"{0}\"", text);
            return value;
        }

        public string AsRealToLaser(float value)
        {
            return value.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Text a user typed: invariant culture, else the user's culture.
        /// </summary>
        public float AsRealFromUser(string text)
        {
            float value;
            if (float.TryParse((text ?? "").Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                || float.TryParse((text ?? "").Trim(), NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return value;
            throw new CoherentFormatException("Not a number: \"{0}\"", text);
        }

        /// <summary>
        /// A temperature reply (number, optional scale letter) in the current scale.
        /// </summary>
        public Temperature AsTemperature(string text)
        {
            return Temperature.Parse(text).ToDefaultScale;
        }

        public string UnQuote(string text)
        {
            return (text ?? "").Trim().Trim('"');
        }

        #endregion
    }
}
