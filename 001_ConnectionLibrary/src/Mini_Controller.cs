using State = ConnectionLibrary.OperatingStates;
using ConnectionUtility;

namespace ConnectionLibrary
{
	//======================================================================
	/// <summary>
	/// A mini controller attaches to a Cube-only PC using a USB cable.
	/// </summary>
	[DeviceType("MINI", SourceFilename = "Mini_Controller.cs",
		IconBasename = "Mini_DevType.bmp")]
	public class Mini_Controller : Controller,
		ICommunicationsTimeoutEnable, IAccessAnalogModulationImpedance
	{
		//------------------------------------------------------------------
		/// <summary>
		///   Return the attached laser, or null if none.
		/// </summary>
		public OBIS_Laser ConnectedDevice { get; protected set; }

		//------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="communications">
		///   <para>communications object to access the device</para>
		/// </param>
		public Mini_Controller(Communicator communications,
		                       DeviceDetector deviceDetector) : base(communications, deviceDetector)
		{
			Log.Note("ObvaNia_MiniController( " + communications.PortName + " )");
			// Stays null until a laser is found on the single subdevice port.
			ConnectedDevice = null;
			SystemTypeCached = "MINI";
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Report which optional features this controller supports.
		/// </summary>
		public override bool Implements(Feature feature)
		{
			switch (feature)
			{
					
				case Feature.AnalogModulationImpedance:
					return true;
				
				case Feature.AnalogModulationGainMini:
					// Gain support depends on the firmware version, while impedance support is
					// reported for every unit.
					return ImplementedInVersion(ANALOG_MODULATION_GAIN_MINI_VERSION);
					
				default:
					return false;
			}
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Return min and max subdevice port count, depending on model.
		/// </summary>
		public override int SubdevicePortMin { get { return 1; } }
		/// <summary>
		/// With exactly one port, enumeration yields either one device or none.
		/// </summary>
		public override int SubdevicePortMax { get { return 1; } }

		//------------------------------------------------------------------
		/// <summary>
		/// The Controller must enumerate the attached device and collect
		/// its particulars in the name of that Device.
		/// </summary>
		[DeviceProperty("Controller Subdevice Enumeration", PropertyUnits.Number,
			Bits = 32, Advanced = true)]
		public override int SubdevicesEnumeration_AsInt
		{
			// Reports 1 once the single port has been enumerated, otherwise 0.
			get { return (IsEnumerated) ? 1 : 0; }
		}

		//------------------------------------------------------------------
		/// <summary>
		/// The default for analog modulation impedeance is low, 50 Ohms.
		/// </summary>
		public static readonly string[] AnalogModulationImpedanceNames
			= { "50 Ohms", "2K Ohms" };
		public const string AnalogModulationImpedanceSettingLow = "1";
		public const string AnalogModulationImpedanceSettingHigh = "2";

		//------------------------------------------------------------------
		public string AnalogModulationImpedanceRaw
		{	get { return SendAndReceive(@"SYST{0}:INF:AMOD:TYPE?", UnitSuffix); }
			set { SendAndReceive(@"SYST{0}:INF:AMOD:TYPE {1}", UnitSuffix, value); }
		}

		//------------------------------------------------------------------
		/// <summary>
		/// The actual impedance is either 50 or 2K (and is disconnected
		/// when not in Analog modulation mode).
		/// </summary>
		[DeviceProperty("Analog Modulation Impedance", PropertyUnits.Ohms,
			SCPI="SYST{0}:INF:AMOD:TYPE?", Calibration=false)]
		public string AnalogModulationImpedance
		{
			get
			{
				// Only the high setting maps to "2K"; every other reply, even an error or empty
				// string, is reported as "50", matching the stated default.
				switch (AnalogModulationImpedanceRaw)
				{
					case AnalogModulationImpedanceSettingHigh:
					return "2K";
					default:
					return "50";
				}
			}
			set
			{
				// Only the exact text "50" selects low impedance; any other value, such as "50
				// Ohms" or "2k", selects the high setting.
				switch (value)
				{
				case "50":
					AnalogModulationImpedanceRaw = AnalogModulationImpedanceSettingLow;
					break;
				default:
					AnalogModulationImpedanceRaw = AnalogModulationImpedanceSettingHigh;
					break;
				}
			}
		}
		
		//------------------------------------------------------------------
		public override bool AnalogModulationHighImpedance_AsBool
		{
			// Any reply other than "2", including "1" or an unreadable one, reads as low
			// impedance, so false does not prove the device answered "1".
			get { return AnalogModulationImpedanceRaw==AnalogModulationImpedanceSettingHigh; }
			set {
				if (value)
					AnalogModulationImpedanceRaw = AnalogModulationImpedanceSettingHigh;
				else AnalogModulationImpedanceRaw = AnalogModulationImpedanceSettingLow;
			}
		}

		//------------------------------------------------------------------
		public const string ANALOG_MODULATION_GAIN_MINI_VERSION_STRING = "1.0.13";
		public static readonly OC_Version ANALOG_MODULATION_GAIN_MINI_VERSION = new OC_Version("1.0.13");

		//------------------------------------------------------------------
		/// <summary>
		/// Compass 215M has a method for adjusting AnalogModulationHighImpedance
		/// output curve by modifying the offset.
		/// </summary>
		[DeviceProperty("Analog Modulation Output Offset", PropertyUnits.Number,
			Bits=12, SCPI = "CAL{0}:CONT:OFFS?", Calibration=true, Advanced=true)]
		public string AnalogModulationOutputOffset
		{
		    get { return SendAndReceive(@"CAL{0}:CONT:OFFS?", UnitSuffix); }
			// Offset and gain setters go through SendAndReceiveCal, so they are calibration writes
			// that stay staged until CalibrationCommit stores them to FLASH.
			set { SendAndReceiveCal(@"CAL{0}:CONT:OFFS {1}", UnitSuffix, value); }
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Compass 215M has a method for adjusting AnalogModulationHighImpedance
		/// output curve by modifying the offset.
		/// </summary>
		[DeviceProperty("Analog Modulation Output Offset", PropertyUnits.Number, Bits=12,
			Calibration=true, Advanced=true)]
		public int AnalogModulationOutputOffset_AsInt
		{
			// The TryParse result is ignored, so an unparsable reply shows up as the default int
			// value rather than an error.
			get { int result; WinCE_Glue.TryParse(AnalogModulationOutputOffset, out result); return result; }
			set { AnalogModulationOutputOffset = value.ToString(); }
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Compass 215M has a method for adjusting AnalogModulationHighImpedance
		/// output curve by modifying the gain.
		/// </summary>
		[DeviceProperty("Analog Modulation Output Gain", PropertyUnits.Number,
			Bits=8, SCPI = "CAL{0}:CONT:GAIN?", Calibration=true, Advanced=true)]
		public string AnalogModulationOutputGain
		{
		    // Firmware older than ANALOG_MODULATION_GAIN_MINI_VERSION is never queried; the getter
		    // reports "0" instead, so the display still works while the setter throws.
		    get { return Implements(Feature.AnalogModulationGainMini) ?
		            SendAndReceive(@"CAL{0}:CONT:GAIN?", UnitSuffix) : "0"; }
			// The feature check comes before the send so no gain command reaches firmware that
			// lacks it.
			set { ThrowIfNotImplemented(Feature.AnalogModulationGainMini);
				SendAndReceiveCal(@"CAL{0}:CONT:GAIN {1}", UnitSuffix, value); }
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Compass 215M has a method for adjusting AnalogModulationHighImpedance
		/// output curve by modifying the gain.
		/// </summary>
		[DeviceProperty("Analog Modulation Output Gain", PropertyUnits.Number, Bits=8,
			Calibration=true, Advanced=true)]
		public int AnalogModulationOutputGain_AsInt
		{
			// As with the offset, a failed parse yields the default int value, which also matches
			// the "0" returned when the feature is absent.
			get { int result; WinCE_Glue.TryParse(AnalogModulationOutputGain, out result); return result; }
			set { AnalogModulationOutputGain = value.ToString(); }
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Write all staged calibration parameters to FLASH memory.
		/// </summary>
		[DeviceMethod("Calibration Commit", SCPI = "CAL{0}:COMMIT",
			Calibration=true, Advanced=true)]
		public void CalibrationCommit()
		{
			// Without this call, staged offset and gain values are not written to FLASH.
			SendAndReceiveCal("CAL{0}:COMMIT", UnitSuffix);
		}


		//------------------------------------------------------------------
		/// <summary>
		/// Set a general purpose pin to a value.
		/// </summary>
		[DeviceMethod("Set GPIO Pin", Calibration=true,
			SCPI="ENG:GPIO {0} {1}")]
		public void SetGPIO(int pin, bool IsOn)
		{
			SendAndReceiveCal("ENG:GPIO {0} {1}", pin, AsOnOff(IsOn));
		}

		//------------------------------------------------------------------
		/// <summary>
		/// Get the value of a general purpose pin in on/off format.
		/// </summary>
		[DeviceMethod("Get GPIO Pin", Calibration=true,
			SCPI="ENG:GPIO? {0}")]
		public bool GetGPIO(int pin)
		{
			// Reading a pin needs calibration mode just as writing does; SetGPIO gets that check
			// from SendAndReceiveCal.
			ThrowIfNotCalMode();
			return AsBool(SendAndReceive("ENG:GPIO? {0}", pin));
		}
		
	} // Mini_Controller

} // namespace ConnectionLibrary
