/*
 * Abstract base for a laser addressed by SCPI text commands, where each command's {0} is filled
 * with UnitSuffix. Most settings come in pairs: a string property that sends the raw query or
 * command, and a typed wrapper that converts through the string one with AsBool, AsOnOff, AsInt or
 * AsRealFromLaser/AsRealToLaser. Writes go through SendAndReceiveOK or SendAndReceiveCal,
 * according to the property. An optional Controller adds its blocker bits to the laser's
 * readiness. Temperature reads and writes carry a scale name, which defaults to
 * Temperature.CurrentScale.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace ConnectionLibrary
{
	/// <summary>
	/// Base class for OBIS Laser
	/// </summary>
	[DeviceType("OBIS_Laser", SourceFilename = "OBIS_Laser.cs")]
	public abstract class OBIS_Laser : Laser,
		IControlIndicatorLight,
		IControlAutoStart,
		IAccessPowerCycleCount,
		IAccessSystemHours,
		IAccessBaseplateTemperatureAndLimits,
        IDeviceHasController,
        IOperatingModeReadWrite
	{
		/// <summary>
		/// Remains null when the laser is built without a controller, as with the single-argument
		/// constructor.
		/// </summary>
		public Controller Controller { get; protected set; }
	
		/// <summary>
		/// Both shorter constructors delegate to the full one; this one uses unit index 0 and no
		/// controller.
		/// </summary>
		public OBIS_Laser(Communicator comm) : this(comm, 0, null) { }
		public OBIS_Laser(Communicator comm, Controller controller) : this(comm, 0, controller) { }
		public OBIS_Laser(Communicator communications, int unitIndex, Controller controller)
			: base(communications, unitIndex)
		{
			this.Controller = controller;
		}

        /// <summary>
        /// Faults and Status flags destined for device()
        /// when we're attached to a controller, these bits usually
        /// come from the controller instead
        /// </summary>

        public override bool SystemStatus_LaserReady
        {
            // Ready only when the base class reports ready and, if a controller is attached, the
            // controller's status word has none of the LaserBlockers bits set. With no controller,
            // the base value alone decides.
            get
            {
                bool ready
                    = base.SystemStatus_LaserReady
                        && (Controller == null || !Controller.SystemStatus_AsUint.FlagsSet(SystemStatusCodes.LaserBlockers));
                return ready;
            }
        }

		[DeviceProperty("Auto Start", PropertyUnits.Boolean, SCPI = "SYST{0}:AUT?", Calibration = true)]
		public string AutoStart
		{
			// The query returns the device's raw reply text; the setter sends the given value
			// unchanged as {1}.
			get { return SendAndReceive("SYST{0}:AUT?", UnitSuffix); }
			set { SendAndReceiveOK("SYST{0}:AUT {1}", UnitSuffix, value); }
		}

		[DeviceProperty("Auto Start", PropertyUnits.Boolean, Calibration = true)]
		public bool AutoStart_AsBool
		{
			get
			{
				// A RenvoLix thrown while reading or converting the reply becomes false, so the
				// caller cannot tell "off" from a failed read.
				try { return AsBool(AutoStart); }
				catch (RenvoLix) { return false; }
			}

			// AsOnOff converts the bool to text, which is written back through the string setter.
			set { AutoStart = AsOnOff(value); }
		}

		[DeviceProperty("Laser Status Indicator", PropertyUnits.Boolean, SCPI = "SYST{0}:IND:LAS?")]
		public string LaserStatusIndicator
		{
			get
			{
				string r = SendAndReceive("SYST{0}:IND:LAS?", UnitSuffix);
				// A reply of "ERR-100" is reported as "OFF" instead of being passed on to callers.
				if (r == "ERR-100")
					r = "OFF";
				return r;
			}

			set { SendAndReceiveOK("SYST{0}:IND:LAS {1}", UnitSuffix, value); }
		}

		[DeviceProperty("Laser Status Indicator", PropertyUnits.Boolean)]
		public bool LaserStatusIndicator_AsBool
		{
			get
			{
				// Follows the same pattern as AutoStart_AsBool: a RenvoLix becomes false.
				try { return AsBool(LaserStatusIndicator); }
				catch (RenvoLix) { return false; }
			}

			set { LaserStatusIndicator = AsOnOff(value); }
		}

		[DeviceProperty("Minimum Power", PropertyUnits.Watts, SCPI = "SOUR{0}:POW:LIM:LOW?", Calibration = true)]
		public string MinimumPower
		{
			get { return SendAndReceive("SOUR{0}:POW:LIM:LOW?", UnitSuffix); }
			// Unlike the AutoStart and indicator writes, this limit is written with
			// SendAndReceiveCal.
			set { SendAndReceiveCal("SOUR{0}:POW:LIM:LOW {1}", UnitSuffix, value); }
		}

		[DeviceProperty("Minimum Power", PropertyUnits.Watts, Calibration = true)]
		public float MinimumPower_AsReal
		{
			get { return AsRealFromLaser(MinimumPower); }
			set { MinimumPower = AsRealToLaser(value); }
		}

		public override float MinimumPower_AsReal_mW
		{
			// Converts between watts and milliwatts. For example, 0.05 W reads as 50 mW, and
			// writing 50 mW stores 0.05 W.
			get { return MinimumPower_AsReal * 1000.0f; }
			set { MinimumPower_AsReal = value / 1000.0f; }
		}

		[DeviceProperty("Maximum Power", PropertyUnits.Watts, SCPI = "SOUR{0}:POW:LIM:HIGH?", Calibration = true)]
		public string MaximumPower
		{
			get { return SendAndReceive("SOUR{0}:POW:LIM:HIGH?", UnitSuffix); }
			set { SendAndReceiveCal("SOUR{0}:POW:LIM:HIGH {1}", UnitSuffix, value); }
		}

		[DeviceProperty("Maximum Power", PropertyUnits.Watts, Calibration = true)]
		public float MaximumPower_AsReal
		{
			get { return AsRealFromLaser(MaximumPower); }
			set { MaximumPower = AsRealToLaser(value); }
		}

		public override float MaximumPower_AsReal_mW
		{
			// Uses the same factor of 1000 as the minimum-power pair.
			get { return MaximumPower_AsReal * 1000.0f; }
			set { MaximumPower_AsReal = value / 1000.0f; }
		}

		[DeviceMethod("Clear Power Cycle Count", SCPI = "SYST{0}:CYCL:CLE", Calibration = true)]
		public void ClearPowerCycleCount()
		{
			SendAndReceiveOK("SYST{0}:CYCL:CLE", UnitSuffix);
		}

		[DeviceProperty("Power Cycle Count", PropertyUnits.Number, SCPI = "SYST{0}:CYCLEs?")]
		public string PowerCycleCount { get { return SendAndReceive("SYST{0}:CYCLEs?", UnitSuffix); } }

		[DeviceProperty("Power Cycle Count", PropertyUnits.Number)]
		public int PowerCycleCount_AsInt 
		{ 
			get 
			{
				// No try/catch here, so any conversion failure from AsInt reaches the caller,
				// unlike the bool wrappers.
				return AsInt(PowerCycleCount);
			} 
		}

		[DeviceMethod("Clear System Hours", SCPI = "SYST{0}:HOUR:CLE", Calibration = true)]
		public void ClearSystemHours()
		{
			SendAndReceiveOK("SYST{0}:HOUR:CLE", UnitSuffix);
		}

		[DeviceProperty("System Hours", PropertyUnits.Hours, SCPI = "SYST{0}:HOUR?")]
		public string SystemHours { get { return SendAndReceive("SYST{0}:HOUR?", UnitSuffix); } }

		[DeviceProperty("System Hours", PropertyUnits.Hours)]
		public float SystemHours_AsReal { get { return AsRealFromLaser(SystemHours); } }

		[DeviceProperty("Output Power Level", PropertyUnits.Watts, Advanced = true, SCPI = "SOUR{0}:POW:LEVEL?")]
		public string OutputPowerLevel { get { return SendAndReceive("SOUR{0}:POW:LEVEL?", UnitSuffix); } }

		[DeviceProperty("Output Power Level", PropertyUnits.Watts, Advanced = true)]
		public float OutputPowerLevel_AsReal { get { return AsRealFromLaser(OutputPowerLevel); } }

		public float OutputPowerLevel_AsReal_mW { get { return OutputPowerLevel_AsReal * 1000.0f; } }

		/// <summary>
		/// The scale's enum name is sent as {1}, so the device replies in that scale. The overload
		/// without arguments uses Temperature.CurrentScale.
		/// </summary>
		public string GetBaseplateTemperature(Temperature.Scale scale) { return SendAndReceive("SOUR{0}:TEMP:BAS? {1}", UnitSuffix, scale.ToString()); }
		public string GetBaseplateTemperature() { return GetBaseplateTemperature(Temperature.CurrentScale); }
		public Temperature GetBaseplateTemperature_AsTemp() { return AsTemperature(GetBaseplateTemperature()); }

		[DeviceMinMaxActual("Baseplate Temperature", PropertyUnits.Temperature, MinMaxActual.Actual, SCPI = "SOUR{0}:TEMP:BAS? {1}")]
		public string BaseplateTemperature { get { return GetBaseplateTemperature(); } }
		[DeviceMinMaxActual("Baseplate Temperature", PropertyUnits.Temperature, MinMaxActual.Actual)]
		public Temperature BaseplateTemperature_AsTemp { get { return GetBaseplateTemperature_AsTemp(); } }

		public string GetBaseplateTemperatureLimitHigh(Temperature.Scale scale) { return SendAndReceive("SOUR{0}:TEMP:PROT:BAS:HIGH? {1}", UnitSuffix, scale.ToString()); }
		/// <summary>
		/// The value is sent before the scale name, as {1} and {2}.
		/// </summary>
		public string SetBaseplateTemperatureLimitHigh(Temperature.Scale scale, string value) { return SendAndReceiveCal("SOUR{0}:TEMP:PROT:BAS:HIGH {1} {2}", UnitSuffix, value, scale.ToString()); }
		public string GetBaseplateTemperatureLimitHigh() { return GetBaseplateTemperatureLimitHigh(Temperature.CurrentScale); }
		public string SetBaseplateTemperatureLimitHigh(string value) { return SetBaseplateTemperatureLimitHigh(Temperature.CurrentScale, value); }

		[DeviceMinMaxActual("Baseplate Temperature", PropertyUnits.Temperature, MinMaxActual.Max, SCPI = "SOUR{0}:TEMP:PROT:BAS:HIGH? {1}", Advanced = true)]
		public string BaseplateTemperatureLimitHigh
		{
			get { return GetBaseplateTemperatureLimitHigh(); }
			set { SetBaseplateTemperatureLimitHigh(value); }
		}

		[DeviceMinMaxActual("Baseplate Temperature", PropertyUnits.Temperature, MinMaxActual.Max, Advanced = true)]
		public Temperature BaseplateTemperatureLimitHigh_AsTemp
		{
			get { return AsTemperature(GetBaseplateTemperatureLimitHigh()); }
			// Sends the Temperature's own scale together with its value, rather than CurrentScale,
			// so the number and its unit always match.
			set { SetBaseplateTemperatureLimitHigh(value.ThisScale, value.Value.ToString()); }
		}

		public string GetBaseplateTemperatureLimitLow(Temperature.Scale scale) { return SendAndReceive("SOUR{0}:TEMP:PROT:BAS:LOW? {1}", UnitSuffix, scale.ToString()); }
		public string SetBaseplateTemperatureLimitLow(Temperature.Scale scale, string value) { return SendAndReceiveCal("SOUR{0}:TEMP:PROT:BAS:LOW {1} {2}", UnitSuffix, value, scale.ToString()); }
		public string GetBaseplateTemperatureLimitLow() { return GetBaseplateTemperatureLimitLow(Temperature.CurrentScale); }
		public string SetBaseplateTemperatureLimitLow(string value) { return SetBaseplateTemperatureLimitLow(Temperature.CurrentScale, value); }

		[DeviceMinMaxActual("Baseplate Temperature", PropertyUnits.Temperature, MinMaxActual.Min, SCPI = "SOUR{0}:TEMP:PROT:BAS:LOW? {1}", Advanced = true)]
		public string BaseplateTemperatureLimitLow
		{
			get { return GetBaseplateTemperatureLimitLow(); }
			set { SetBaseplateTemperatureLimitLow(value); }
		}

		[DeviceMinMaxActual("Baseplate Temperature", PropertyUnits.Temperature, MinMaxActual.Min, Advanced = true)]
		public Temperature BaseplateTemperatureLimitLow_AsTemp
		{
			get { return AsTemperature(GetBaseplateTemperatureLimitLow()); }
			// Uses the same scale pairing as the high-limit setter.
			set { SetBaseplateTemperatureLimitLow(value.ThisScale, value.Value.ToString()); }
		}

        [DeviceMethod("Reset Device", Slow = true)]
        public override void Reset()
        {
            // The body only calls the base method, so this override exists only to carry the
            // DeviceMethod attribute marked Slow.
            base.Reset();
        }

        [DeviceProperty("TEC Enable", PropertyUnits.Boolean, SCPI = "SOUR{0}:TEMP:APR?", Advanced = true)]
        public string TEC_Enable
        {
            get { return SendAndReceive("SOUR{0}:TEMP:APR?", UnitSuffix); }
            set { SendAndReceiveOK("SOUR{0}:TEMP:APR {1}", UnitSuffix, value); }
        }

        [DeviceProperty("TEC Enable", PropertyUnits.Boolean, Advanced = true)]
        public bool TEC_Enable_AsBool
        {
            get
            {
                // A RenvoLix here also reads as false, so a failed query looks the same as a
                // disabled TEC.
                try { return AsBool(TEC_Enable); }
                catch (RenvoLix) { return false; }
            }
            set { TEC_Enable = AsOnOff(value); }
        }

	}
}
