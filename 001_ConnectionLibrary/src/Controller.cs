/*
 * Manages an abstract controller that owns the lasers plugged into its ports. Open loads the cache
 * and starts polling. On each watchdog tick the controller reads its sub-device bitmask; when that
 * differs from PreviousEnumeration, it walks the port range to open or close OBIS_Laser objects,
 * keeps ConnectedDevicesByUnit in step and reports each change to the DeviceDetector. Subclasses
 * supply the bitmask and port range, and may override the shared-modulation and auto-start
 * defaults. Reset and SubDeviceBeingReset pause sub-device polling around a reset and resume it
 * afterward.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConnectionLibrary
{
    [DeviceType("Controller", SourceFilename = "Controller.cs")]
    public abstract class Controller : Device, ISubDeviceEnumeration
    {
        #region Constructors

        /// <summary>
        /// Passes unit 0 to the base device; each sub-device created later gets its own port number
        /// as its unit.
        /// </summary>
        public Controller(Communicator communications, DeviceDetector deviceDetector)
            : base(communications, 0)
        {
            this.DeviceDetector = deviceDetector;
        }

        public override void Open()
        {
            base.Open();

            // Runs after base.Open, so polling starts only once the base device is open.
            LoadCacheAndLaunchPollingThread();
        }

        #endregion

        #region Polling

        protected override void OnWatchdogTimerTick()
        {
            base.OnWatchdogTimerTick();

            // upkeep subdevices

            try
            {
                // An exception from this query or from the update below lands in the catches.
                // PreviousEnumeration starts at -1, so the first read with any clear bit counts as
                // a change and builds the full set of sub-devices.
                int newEnumeration = SubdevicesEnumeration_AsInt;

                if (newEnumeration != PreviousEnumeration)
                {
                    // This is stored before the update runs. If UpdateConnectedDevices throws part
                    // way, the next tick sees no change and waits for a different mask.
                    PreviousEnumeration = newEnumeration;

                    UpdateConnectedDevices();
                }
            }
            catch (InvalidOperationException)
            {
                // A failure during upkeep drops this controller's connection unless it is the
                // primary controller, which stays connected.
                if (!IsPrimaryController)
                {
                    DisconnectThisDevice();
                }
            }
            catch (Exception)
            {
                if (!IsPrimaryController)
                {
                    DisconnectThisDevice();
                }
            }
        }

        /// <summary>
        /// Compares each port's bit with the dictionary. A held unit whose bit is clear is removed,
        /// a missing unit whose bit is set is added, and everything else is left alone. Port
        /// SubdevicePortMin maps to bit 0. Example for ports 1..6: with units 1 and 2 held and a
        /// mask of 5 (binary 101), unit 2 is removed and unit 3 is added. The mask is queried again
        /// here rather than taken from the caller.
        /// </summary>
        protected void UpdateConnectedDevices()
        {
            int enumeration = SubdevicesEnumeration_AsInt;

            int unitMask = 0x0001;

            for (int unit = SubdevicePortMin; unit <= SubdevicePortMax; ++unit)
            {
                bool isConnected = (enumeration & unitMask) != 0;

                if (ConnectedDevicesByUnit.ContainsKey(unit) == true)
                {
                    if (isConnected == false)
                    {
                        RemoveConnectedDevice(unit);
                    }
                }
                else if (isConnected == true)
                {
                    AddConnectedDevice(unit);
                }

                unitMask <<= 1;
            }
        }

        protected void AddConnectedDevice(int unit)
        {
            // Opens a plain Device at the unit only to ask what kind of device answers there; the
            // probe is closed afterwards. Only an OBIS_Laser result is opened, reported and
            // stored. Any other result leaves the unit out of the dictionary, so it is tried again
            // only when the mask next changes.
            Device temp = new Device(Communications, unit);
            temp.Open();

            OBIS_Laser subDevice = temp.GetSpecficDeviceObject(this) as OBIS_Laser;

            if (subDevice != null)
            {
                subDevice.Open();
                DeviceDetector.OnDeviceConnected(subDevice);
                ConnectedDevicesByUnit[unit] = subDevice;
            }

            temp.Close();
        }

        protected void RemoveConnectedDevice(int unit)
        {
            // Indexing throws KeyNotFoundException for a unit that isn't held, so callers pass
            // only stored units. The detector hears of the removal before the laser is closed.
            Device subDevice = ConnectedDevicesByUnit[unit];

            DeviceDetector.OnDeviceDisconnected(subDevice);

            subDevice.Close();
            ConnectedDevicesByUnit.Remove(unit);
        }

        protected virtual void DisconnectAllConnectedDevices()
        {
            // Keys are copied first because RemoveConnectedDevice deletes from the dictionary,
            // which would break a live enumeration of it.
            foreach (int u in ConnectedDevicesByUnit.Keys.ToList())
            {
                short unit = (short)u;
                RemoveConnectedDevice(unit);
            }
        }

        /// <summary>
        /// Last bitmask seen by the watchdog tick, with an initial value of -1.
        /// </summary>
        protected int PreviousEnumeration = -1;

        /// <summary>
        /// Maps Unit to Device object
        /// </summary>
        protected Dictionary<int, OBIS_Laser> ConnectedDevicesByUnit = new Dictionary<int, OBIS_Laser>();

        #endregion

        #region ISubDeviceEnumeration

        public abstract int SubdevicesEnumeration_AsInt { get; }

        public abstract int SubdevicePortMin { get; }

        public abstract int SubdevicePortMax { get; }

        public DeviceDetector DeviceDetector { get; protected set; }

        public bool IsPrimaryController { get; set; }

        public bool IsEnumerated
        {
            get
            {
                // The flag comes from one bit of the cached system status, not from a fresh query.
                return (bool)((SystemStatus_Cached.Num & 0x08000000) != 0);
            }
        }

        public List<Device> ConnectedDevices
        {
            get
            {
                // Builds a new list on each call, so callers can iterate it while the dictionary
                // changes.
                return ConnectedDevicesByUnit.Values.OfType<Device>().ToList();
            }
        }

        [DeviceProperty("Controller Subdevice Count", PropertyUnits.Number, Advanced = true)]
        public virtual int SubdevicesCount_AsInt
        {
            get
            {
                // Counts set bits within the port range only. For ports 1..6, a mask of 75 (binary
                // 1001011) gives 3, since bit 6 lies past the range.
                int enumeration = SubdevicesEnumeration_AsInt;

                int unitMask = 0x0001;
                int count = 0;

                for (int unit = SubdevicePortMin; unit <= SubdevicePortMax; ++unit)
                {
                    if ((enumeration & unitMask) != 0)
                    {
                        ++count;
                    }

                    unitMask <<= 1;
                }

                return count;
            }
        }

        public int SubdeviceUnitMask(int unitSuffix)
        {
            // Converts a 1-based unit to its bit: unit 1 gives 0x01 and unit 3 gives 0x04. This
            // matches the bit order of UpdateConnectedDevices when the range starts at 1.
            return 0x01 << (unitSuffix - 1);
        }

        #endregion

        #region Common Controller Properties

        [DeviceProperty("System Interlock", PropertyUnits.Boolean, SCPI = "SYST{0}:LOCK?")]
        public string SystemInterlock
        {
            get
            {
                return SendAndReceive("SYST{0}:LOCK?", UnitSuffix);
            }
        }

        [DeviceProperty("System Interlock", PropertyUnits.Boolean)]
        public bool SystemInterlock_AsBool
        {
            get
            {
                try
                {
                    // A RenvoLix thrown while converting the reply reads as false.
                    return AsBool(SystemInterlock);
                }
                catch (RenvoLix)
                {
                    return false;
                }
            }
        }

        [DeviceProperty("Communications Timeout Enable", PropertyUnits.Boolean, SCPI = "SYST{0}:COMM:TIMEO")]
        public string CommunicationsTimeoutEnable
        {
            get
            {
                string result = SendAndReceive("SYST{0}:COMM:TIMEO?", UnitSuffix);

                // A reply of "ERR-100" is reported as "OFF", so the boolean wrapper reads false
                // instead of converting an error code.
                if (result == "ERR-100")
                {
                    result = "OFF";
                }

                return result;
            }
            set
            {
                SendAndReceiveOK("SYST{0}:COMM:TIMEO {1}", UnitSuffix, value);
            }
        }

        [DeviceProperty("Communications Timeout Enable", PropertyUnits.Boolean)]
        public bool CommunicationsTimeoutEnable_AsBool
        {
            get
            {
                try
                {
                    return AsBool(CommunicationsTimeoutEnable);
                }
                catch (RenvoLix)
                {
                    return false;
                }
            }
            set
            {
                CommunicationsTimeoutEnable = AsOnOff(value);
            }
        }

        public const string CommunicationsTimeoutEnable_SCPI = "SYST{0}:COMM:TIMEO";

        #endregion

        #region ISharedModulation

        /// <summary>
        /// Base defaults for controllers without shared modulation: every getter here reports false
        /// and every setter discards its value.
        /// </summary>
        public virtual bool ModulationShared_IsImplemented { get { return false; } }

        public virtual bool AnalogModulationShared_AsBool
        {
            get { return false; }
            set { }
        }

        public virtual bool DigitalModulationShared_AsBool
        {
            get { return false; }
            set { }
        }

        public virtual bool AnalogModulationHighImpedance_AsBool
        {
            get { return false; }
            set { }
        }

        #endregion

        #region IControlControllerAutoStart

        /// <summary>
        /// Same default pattern for auto start: reads false, and writes are ignored.
        /// </summary>
        public virtual bool ControllerAutoStart_AsBool
        {
            get { return false; }
            set { }
        }

        #endregion

        #region Commands

        [DeviceMethod("Reset Device", Slow = true)]
        public override void Reset()
        {
            // Polling stays suspended while each sub-device drops its connection and the base
            // reset runs. The same reason string is passed to the matching resume.
            this.SuspendPollingThread("Controller Reset");

            // disconnect pollers of all connected devices
            foreach (Device connected in ConnectedDevices)
            {
                connected.DisconnectThisDevice();
            }

            base.Reset();

            this.ResumePollingThread("Controller Reset");
        }

        public void SubDeviceBeingReset(OBIS_Laser laser)
        {
            // Brackets a single laser's reset. Polling of all connected devices pauses, and the
            // laser is reset with any exception ignored. The controller then waits for the laser's
            // bit to clear and to set again before resuming the others.
            int unitMask = this.SubdeviceUnitMask(laser.UnitIndex);

            // first suspend polling for controller & all connected lasers
            foreach (Device device in this.ConnectedDevices)
            {
                device.SuspendPollingThread("CoDevice Reset");
            }

            // reset the laser
            try
            {
                laser.RawReset();
            }
            catch (Exception)
            {
                // a reset may not answer cleanly; the outcome is checked below
            }

            // One stopwatch spans both waits, so together they last about 2500 ms at most. The
            // first loop checks every 50 ms and the second every 200 ms. Example: if the bit
            // clears after 300 ms, the second loop has roughly 2200 ms left.
            System.Diagnostics.Stopwatch stopwatch = System.Diagnostics.Stopwatch.StartNew();

            try
            {
                // Wait for the sub-device to present as missing
                while ((SubdevicesEnumeration_AsInt & unitMask) != 0)
                {
                    if (stopwatch.ElapsedMilliseconds > 2500)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(50);
                }

                // Now wait for the sub-device to come back online
                while ((SubdevicesEnumeration_AsInt & unitMask) == 0)
                {
                    if (stopwatch.ElapsedMilliseconds > 2500)
                    {
                        break;
                    }

                    System.Threading.Thread.Sleep(200);
                }
            }
            finally
            {
                // reset polling, even when a bitmask query throws
                foreach (Device connected in ConnectedDevices)
                {
                    // The laser under reset is skipped, so its polling is not resumed here.
                    if (connected != laser)
                    {
                        connected.ResumePollingThread("CoDevice Reset");
                    }
                }
            }
        }

        #endregion
    }
}
