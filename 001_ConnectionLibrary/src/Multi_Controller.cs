/*
 * Implements a controller with sub-device ports 1 through 6. The base polling reads SYST:INF:ENUM?
 * through SubdevicesEnumeration_AsInt and uses the result as the port bitmask. The class adds
 * per-port analog modulation offset calibration, shared analog and digital modulation switches, a
 * version-gated auto-start switch, and remote-mode connect and disconnect commands. Boolean
 * settings come in pairs: a raw SCPI text property and an _AsBool wrapper that maps a RenvoLix to
 * false.
 */
using System;

namespace ConnectionLibrary
{
    [DeviceType("MULTI", SourceFilename = "Multi_Controller.cs")]
    public class Multi_Controller : Controller,
        ISubDeviceEnumeration, ISharedModulation, IControlControllerAutoStart, IRemoteControlCommands
    {
        public Multi_Controller(Communicator communications, DeviceDetector deviceDetector)
            : base(communications, deviceDetector)
        {
            Log.Note("ObvaNia_MultiController( " + communications.PortName + " )");

            SystemTypeCached = "MULTI";
        }

        public override bool Implements(Feature feature)
        {
            // Answers only the auto-start feature, through ImplementedInVersion with the
            // auto-start version; every other feature reports false.
            switch (feature)
            {
                case Feature.ControllerAutoStartSwitch:
                    return ImplementedInVersion(CONTROLLER_AUTO_START_VERSION);

                default:
                    break;
            }

            return false;
        }

        #region ISubDeviceEnumeration

        /// <summary>
        /// Fixed port range used by the base polling and counting loops. SubdevicePortMaxEx
        /// separately reports the port count the device itself gives.
        /// </summary>
        public override int SubdevicePortMin { get { return 1; } }
        public override int SubdevicePortMax { get { return 6; } }

        [DeviceProperty("Controller Subdevice Enumeration", PropertyUnits.Number, Bits = 32, SCPI = SubdevicesEnumeration_SCPI, Advanced = true)]
        public string SubdevicesEnumeration
        {
            get
            {
                return SendAndReceive(SubdevicesEnumeration_SCPI);
            }
        }

        [DeviceProperty("Controller Subdevice Enumeration", PropertyUnits.Number, Bits = 32, Advanced = true)]
        public override int SubdevicesEnumeration_AsInt
        {
            get
            {
                int enumeration;
                string string_enumeration = SubdevicesEnumeration;
                // Parses the reply as decimal. An empty or unparsable reply yields 0, which the
                // base polling reads as every port empty. A reply of "5" marks ports 1 and 3.
                WinCE_Glue.TryParse(string_enumeration, out enumeration);
                return enumeration;
            }
        }

        [DeviceProperty("Controller Subdevice Max Ports", PropertyUnits.Number, SCPI = SubdevicePortMaxEx_SCPI, Advanced = true)]
        public string SubdevicePortMaxEx
        {
            get
            {
                return SendAndReceive(SubdevicePortMaxEx_SCPI);
            }
        }

        [DeviceProperty("Controller Subdevice Max Ports", PropertyUnits.Number, Advanced = true)]
        public int SubdevicePortMaxEx_AsInt
        {
            get
            {
                int max;
                // Same rule: 0 when the reply is missing or not a whole number.
                WinCE_Glue.TryParse(SubdevicePortMaxEx, out max);
                return max;
            }
        }

        /// <summary>
        /// These queries have no {0} placeholder and are sent without a unit suffix.
        /// </summary>
        public const string SubdevicesEnumeration_SCPI = "SYST:INF:ENUM?";
        public const string SubdevicePortMaxEx_SCPI = "SYST:INF:PORT?";

        #endregion

        #region Controller Specific Commands

        /// <summary>
        /// Set the analog modulation offset of laser tied to 'port', with new 'offset' value
        /// </summary>
        [DeviceMethod("Modulation Offset, Analog", PropertyUnits.Number, Bits = 10, SCPI = "CAL:CONT:AMOD:OFFSET {0} {1}", Advanced = true, Calibration = true)]
        public string SetAnalogModulationOffset(int port, string offset)
        {
            // The port fills {0} and the offset fills {1}; the command goes through the
            // calibration send path.
            return SendAndReceiveCal("CAL:CONT:AMOD:OFFSET {0} {1}", port, offset);
        }

        /// <summary>
        /// Get the analog modulation offset of laser tied to 'port'
        /// </summary>
        [DeviceMethod("Modulation Offset, Analog", PropertyUnits.Number, Bits = 10, SCPI = "CAL:CONT:AMOD:OFFSET? {0}", Advanced = true, Calibration = true)]
        public string GetAnalogModulationOffset(int port)
        {
            return SendAndReceive("CAL:CONT:AMOD:OFFSET? {0}", port);
        }

        public string[][] GetAllAnalogModulationOffsets()
        {
            // Builds one row per port, six here; port i lands at index i minus SubdevicePortMin.
            // Each row holds a label, "number" and the device reply, so port 3 gives
            // "AnalogModulationOffset[3]" at index 2. Each row costs one device query.
            string[][] offsets = new string[SubdevicePortMax - SubdevicePortMin + 1][];
            for (int i=SubdevicePortMin; i<=SubdevicePortMax; ++i)
            {
                offsets[i - SubdevicePortMin] = new string[] { string.Format("AnalogModulationOffset[{0}]",i), "number", GetAnalogModulationOffset(i) };
            }
            return offsets;
        }

        /// <summary>
        /// Fixed-port wrappers over the get and set methods, one property per port.
        /// </summary>
        [DeviceProperty("Modulation Offset, Analog[1]", PropertyUnits.Number, Bits = 10, SCPI = "[Custom]", Advanced = true, Calibration = true)]
        public string AnalogModulationOffset1
        {
            get { return GetAnalogModulationOffset(1); }
            set { SetAnalogModulationOffset(1, value); }
        }
        [DeviceProperty("Modulation Offset, Analog[2]", PropertyUnits.Number, Bits = 10, SCPI = "[Custom]", Advanced = true, Calibration = true)]
        public string AnalogModulationOffset2
        {
            get { return GetAnalogModulationOffset(2); }
            set { SetAnalogModulationOffset(2, value); }
        }
        [DeviceProperty("Modulation Offset, Analog[3]", PropertyUnits.Number, Bits = 10, SCPI = "[Custom]", Advanced = true, Calibration = true)]
        public string AnalogModulationOffset3
        {
            get { return GetAnalogModulationOffset(3); }
            set { SetAnalogModulationOffset(3, value); }
        }
        [DeviceProperty("Modulation Offset, Analog[4]", PropertyUnits.Number, Bits = 10, SCPI = "[Custom]", Advanced = true, Calibration = true)]
        public string AnalogModulationOffset4
        {
            get { return GetAnalogModulationOffset(4); }
            set { SetAnalogModulationOffset(4, value); }
        }
        [DeviceProperty("Modulation Offset, Analog[5]", PropertyUnits.Number, Bits = 10, SCPI = "[Custom]", Advanced = true, Calibration = true)]
        public string AnalogModulationOffset5
        {
            get { return GetAnalogModulationOffset(5); }
            set { SetAnalogModulationOffset(5, value); }
        }

        [DeviceProperty("Modulation Shared, Analog", PropertyUnits.Boolean, SCPI = "[Custom]", Advanced = true)]
        public string AnalogModulationShared
        {
            get { return SendAndReceive("SYST:CONF:AMOD?", this.UnitSuffix); }
            // The format uses only {1}, so UnitSuffix is passed but the command carries only the
            // value.
            set { SendAndReceiveOK("SYST:CONF:AMOD {1}", this.UnitSuffix, value); }
        }
        [DeviceProperty("Modulation Shared, Analog", PropertyUnits.Boolean, Advanced = true)]
        public override bool AnalogModulationShared_AsBool
        {
            get
            {
                try { return AsBool(AnalogModulationShared); }
                catch (RenvoLix) { return false; }
            }
            set { AnalogModulationShared = AsOnOff(value); }
        }

        [DeviceProperty("Modulation Shared, Digital", PropertyUnits.Boolean, SCPI = "SYST:CONF:DMOD?", Advanced = true)]
        public string DigitalModulationShared
        {
            get { return SendAndReceive("SYST:CONF:DMOD?", this.UnitSuffix); }
            set { SendAndReceiveOK("SYST:CONF:DMOD {1}", this.UnitSuffix, value); }
        }
        [DeviceProperty("Modulation Shared, Digital", PropertyUnits.Boolean, Advanced = true)]
        public override bool DigitalModulationShared_AsBool
        {
            get
            {
                try { return AsBool(DigitalModulationShared); }
                catch (RenvoLix) { return false; }
            }
            set { DigitalModulationShared = AsOnOff(value); }
        }

        #endregion

        #region IControlControllerAutoStart

        [DeviceProperty("Controller Auto Start", PropertyUnits.Boolean, SCPI = "SYST{0}:AUT?", VersionAdded = CONTROLLER_AUTO_START_VERSION_STRING, Calibration = true)]
        public string ControllerAutoStart
        {
            get
            {
                if (Implements(Feature.ControllerAutoStartSwitch))  // non-throwing check for support on the device
                {
                    return SendAndReceive("SYST{0}:AUT?", UnitSuffix);
                }

                // Without support, the getter answers "OFF" without querying, so the _AsBool
                // wrapper reads false.
                return "OFF";
            }
            set
            {
                // The setter checks support through ThrowIfNotImplemented before sending, unlike
                // the getter.
                ThrowIfNotImplemented(Feature.ControllerAutoStartSwitch);
                SendAndReceiveOK("SYST{0}:AUT {1}", UnitSuffix, value);
            }
        }

        public override bool ControllerAutoStart_AsBool
        {
            get
            {
                try { return AsBool(ControllerAutoStart); }
                catch (RenvoLix) { return false; }
            }
            set { ControllerAutoStart = AsOnOff(value); }
        }

        /// <summary>
        /// Built from the const below. A const is fixed at compile time, so the order of these two
        /// fields doesn't matter.
        /// </summary>
        public static readonly OC_Version CONTROLLER_AUTO_START_VERSION = new OC_Version(CONTROLLER_AUTO_START_VERSION_STRING);
        public const string CONTROLLER_AUTO_START_VERSION_STRING = "0.0.3";

        #endregion

        #region IRemoteControlCommands

        [DeviceMethod("Request Remote Mode", Slow = true, SCPI = ConnectRemoteMode_SCPI)]
        public bool RequestRemoteControl(string hostname)
        {
            // hold-off time of 2 hours
            int timeout = 2 * 60 * (60 * 1000);
            // The wait is 7,200,000 ms. Only the exact reply "OK" counts as success; a timeout
            // returns false, and any other exception passes to the caller.
            try
            {
                string response = SendAndReceive(timeout, ConnectRemoteMode_SCPI, UnitSuffix, hostname);
                return response == "OK";
            }
            catch (TimeoutException)
            {
                return false; 
            }
        }

        [DeviceMethod("Disconnect Remote Mode", Slow = true, SCPI = DisconnectRemoteMode_SCPI)]
        public void DisconnectRemoteMode()
        {
            // The reply is ignored and a timeout doesn't reach the caller; other exceptions do.
            try
            {
                SendAndReceive(DisconnectRemoteMode_SCPI, UnitSuffix);
            }
            catch (TimeoutException)
            {
            }
        }

        /// <summary>
        /// UnitSuffix fills {0} and the hostname fills {1}.
        /// </summary>
        public const string ConnectRemoteMode_SCPI = "REMOTE{0}:CONNECT {1}";
        public const string DisconnectRemoteMode_SCPI = "REMOTE{0}:DISCONNECT";

        #endregion
    }
}
