/*
 * Interprets 32-bit status and fault words from a laser or its controller. UintExtensions provides
 * mask tests, one true when any listed code overlaps the word and one true when none does, plus
 * edge tests that compare two successive words. Flags wraps these and turns a word into readable
 * text by checking named codes in a fixed order of precedence. PrimaryStatus combines the
 * controller's status word with the device's own status and fault words to choose a single
 * PrimaryIndicator. It returns the shared static instances, except for faults, where it builds a
 * new indicator carrying the fault text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ConnectionLibrary
{
    public static class UintExtensions
    {
        /// <summary>
        /// Returns true as soon as any bit of any listed code is set in status. A code may cover
        /// several bits, and one matching bit is enough. An empty codes list returns false.
        /// </summary>
        public static bool FlagsSet(this uint status, params SystemStatusCodes[] codes)
        {
            for (int ii = 0; ii < codes.Length; ++ii)
                if ((status & (uint)codes[ii]) != 0)
                    return true;

            return false;
        }

        public static bool FlagsSet(this uint faults, params SystemFaultCodes[] codes)
        {
            for (int ii = 0; ii < codes.Length; ++ii)
                if ((faults & (uint)codes[ii]) != 0)
                    return true;

            return false;
        }

        /// <summary>
        /// This is the opposite test: it returns true only when no bit of any listed code is set,
        /// so an empty codes list returns true.
        /// </summary>
        public static bool FlagsClear(this uint status, params SystemStatusCodes[] codes)
        {
            for (int ii = 0; ii < codes.Length; ++ii)
                if ((status & (uint)codes[ii]) != 0)
                    return false;

            return true;
        }

        public static bool FlagsClear(this uint faults, params SystemFaultCodes[] codes)
        {
            for (int ii = 0; ii < codes.Length; ++ii)
                if ((faults & (uint)codes[ii]) != 0)
                    return false;

            return true;
        }

		/// <summary>
		/// This and FallingEdge are plain static helpers, not extension methods. A code rises when
		/// none of its bits were set in previousFlags and at least one is set in newFlags. For
		/// example, code 0x4 with previous 0x0 and new 0x4 gives true, while previous 0x4 gives
		/// false. The first rising code ends the scan.
		/// </summary>
		public static bool RisingEdge(uint previousFlags, uint newFlags, params SystemStatusCodes[] codes)
		{
			for (int ii = 0; ii < codes.Length; ++ii)
			{
				if ((((uint)codes[ii]) & previousFlags) == 0)
					if ((((uint)codes[ii]) & newFlags) != 0)
						return true;
			}
			return false;
		}
		/// <summary>
		/// Mirrors RisingEdge: a code falls when at least one of its bits was set in previousFlags
		/// and none of its bits is set in newFlags.
		/// </summary>
		public static bool FallingEdge(uint previousFlags, uint newFlags, params SystemStatusCodes[] codes)
		{
			for (int ii = 0; ii < codes.Length; ++ii)
			{
				if ((((uint)codes[ii]) & previousFlags) != 0)
					if ((((uint)codes[ii]) & newFlags) == 0)
						return true;
			}
			return false;
		}
    }

    public static class Flags
    {
		/// <summary>
		/// Gives the same result as the FlagsSet extension, offered as an ordinary static call.
		/// </summary>
		public static bool TrueIffFlagsSet(uint status, params SystemStatusCodes[] codes)
		{
			return status.FlagsSet(codes);
		}
		public static bool TrueIffFlagsSet(uint faults, params SystemFaultCodes[] codes)
		{
			return faults.FlagsSet(codes);
		}

		public static string FaultCodeName(uint fault)
		{
			// Zero means no fault. The null result lets FaultCodeNames skip the bit and lets
			// PrimaryStatus fall back to a status name.
			if (fault == 0)
				return null;

			// The named checks run only when any of the low 20 bits is set. Within them the first
			// matching code wins, so this order decides precedence when several faults share one
			// word.
			if (((fault&0x000FFFFFu) != 0))
			{
				if (fault.FlagsSet(SystemFaultCodes.BasePlateTemp))
					return "Base Plate Temperature out of range";
				if (fault.FlagsSet(SystemFaultCodes.DiodeTemp))
					return "Diode Temperature out of range";
				if (fault.FlagsSet(SystemFaultCodes.InternalTemp))
					return "Internal (CPU) Temperature out of range";
				if (fault.FlagsSet(SystemFaultCodes.Interlock))
					return "Interlock denies power to laser";
				if (fault.FlagsSet(SystemFaultCodes.I2C_Error))
					return "I2C bus error";
				if (fault.FlagsSet(SystemFaultCodes.OverCurrent))
					return "Laser Over-Current";
				if (fault.FlagsSet(SystemFaultCodes.LaserChecksum))
					return "Laser Checksum";
				if (fault.FlagsSet(SystemFaultCodes.LaserChecksumRecovery))
					return "Laser Checksum Recovery";
				if (fault.FlagsSet(SystemFaultCodes.BufferOverflow))
					return "Buffer Overflow";
				if (fault.FlagsSet(SystemFaultCodes.WarmupLimit))
					return "Diode temp did not stabilize within +/- 1 C in the first five minutes after power up";
				if (fault.FlagsSet(SystemFaultCodes.TecDriver))
					return "TEC Module IC failure";
				if (fault.FlagsSet(SystemFaultCodes.RS485))
					return "RS485 communication failure";
                if (fault.FlagsSet(SystemFaultCodes.DIODE_TEMP_LIMIT))
                    return "Diode Temperature did not stabilize within +/-3C after 5 min. warmup";
                if (fault.FlagsSet(SystemFaultCodes.LASER_READY))
                    return "Laser out of calibration or emission failure";
                if (fault.FlagsSet(SystemFaultCodes.FATAL_ERROR))
                    return "Unrecoverable Error";
                if (fault.FlagsSet(SystemFaultCodes.Startup_Error))
                    return "Fatal Error During Startup";
                if (fault.FlagsSet(SystemFaultCodes.Watchdog_Reset_Error))
                    return "Fatal Error detected by Watchdog";
                if (fault.FlagsSet(SystemFaultCodes.DiodeEndLife))
                    return "Diode End of life detected";
			}

			// Bit 30 is tested on its own, only for the controller checksum code.
			if (((fault&0x40000000u) != 0))
			{
				if (fault.FlagsSet(SystemFaultCodes.ControllerChecksum))
					return "Controller Checksum";
			}

			// Any nonzero word that no branch named ends here as eight hex digits. For example, a
			// word with only 0x00100000 set gives "[Unknown Fault Code 00100000]".
			return String.Format("[Unknown Fault Code {0:X8}]", fault);
		}

		public static string[] FaultCodeNames(uint faults)
		{
			List<string> r = new List<string>();
			// Walks single bits from 0x1 up to 0x40000000 so each set bit is named separately. An
			// unset bit masks to 0, and FaultCodeName returns null for it.
			for (uint i = 1<<0; i!=0x80000000; i<<=1)
			{
				string t = FaultCodeName(i&faults);
				if (t != null) r.Add(t);
			}
			// An empty result still yields one entry, so callers never receive an empty array. For
			// faults == 0 that entry is "[Unknown Fault Code 00000000]".
			return (r.Count > 0) ? r.ToArray() : (new string[] { String.Format("[Unknown Fault Code {0:X8}]", faults) });
		}

		public static string StatusCodeName(uint status)
		{
			// Zero returns null, which PrimaryStatus relies on in its ?? fallback.
			if (status == 0)
				return null;

			// Only the first matching bit is named, laser codes before controller codes. A word
			// with several bits set therefore reports only its highest-precedence one.
			if (status.FlagsSet(SystemStatusCodes.LaserFault))
				return "Laser Fault";
			if (status.FlagsSet(SystemStatusCodes.LaserEmission))
				return "Laser emitting";
			if (status.FlagsSet(SystemStatusCodes.LaserReady))
				return "Laser ready";
			if (status.FlagsSet(SystemStatusCodes.Standby))
				return "Laser Standby";
			if (status.FlagsSet(SystemStatusCodes.CDRH_Delay))
				return "CDRH Delay";
			if (status.FlagsSet(SystemStatusCodes.LaserHWFault))
				return "Laser HW Fault";
			if (status.FlagsSet(SystemStatusCodes.LaserError))
				return "Laser Error";
			if (status.FlagsSet(SystemStatusCodes.LaserCalibrated))
				return "Laser Calibrated";
			if (status.FlagsSet(SystemStatusCodes.LaserWarmUp))
				return "Laser Warmup";
			if (status.FlagsSet(SystemStatusCodes.LaserModulating))
				return "Laser is Modulating";
			if (status.FlagsSet(SystemStatusCodes.LaserCalibrating))
				return "Laser is Calibrating";
			if (status.FlagsSet(SystemStatusCodes.LaserDiodePower))
				return "Laser Diode 12V Power is applied";

			if (status.FlagsSet(SystemStatusCodes.KeySwitchOpen))
				return "Controller: Key switch open";
			if (status.FlagsSet(SystemStatusCodes.InterlockOpen))
				return "Controller: interlock open";
			if (status.FlagsSet(SystemStatusCodes.LasersEnumerated))
				return "Controller: Lasers are enumeratered";
			if (status.FlagsSet(SystemStatusCodes.RemoteActive))
				return "Controller: Remote is active";
			if (status.FlagsSet(SystemStatusCodes.ControllerError))
				return "Controller: Error";
			if (status.FlagsSet(SystemStatusCodes.ControllerFault))
				return "Controller: Fault";
			if (status.FlagsSet(SystemStatusCodes.ControllerIndicator))
				return "status word is from controller";

			return String.Format("[Unknown status Code {0:X8}]", status);
		}

		/// <summary>
		/// Shared indicators, with arguments in constructor order: status text, button label,
		/// index, enabled, faulted. PrimaryStatus hands out these same instances, so changing a
		/// field on one affects every later result that returns it.
		/// </summary>
		public static readonly PrimaryIndicator PI_KeySwitch	= new PrimaryIndicator("Key Switch Open",		"Start",	5,	false,	true);
		public static readonly PrimaryIndicator PI_Interlock	= new PrimaryIndicator("Interlock Open",		"Start",	5,	false,	true);
		public static readonly PrimaryIndicator PI_CDRH			= new PrimaryIndicator("CDRH Delay",			"Stop",		3,	true,	false);
		public static readonly PrimaryIndicator PI_Emitting		= new PrimaryIndicator("Emitting",				"Stop",		1,	true,	false);
		public static readonly PrimaryIndicator PI_Calibrating	= new PrimaryIndicator("Calibrating",			"Stop",		5,	false,	false);
		public static readonly PrimaryIndicator PI_Standby		= new PrimaryIndicator("Standby",				"Start",	2,	true,	false);
		public static readonly PrimaryIndicator PI_Warming		= new PrimaryIndicator("Warming up",			"Start",	3,	false,	false);
		public static readonly PrimaryIndicator PI_Ready		= new PrimaryIndicator("Ready",					"Start",	2,	true,	false);
		public static readonly PrimaryIndicator PI_LaserErr		= new PrimaryIndicator("Laser Msg Pending",		"Stop",		4,	true,	true);
		public static readonly PrimaryIndicator PI_ControllerErr= new PrimaryIndicator("Controller Msg Pending","Stop",		4,	true,	true);
		public static readonly PrimaryIndicator PI_NO_STATUS	= new PrimaryIndicator("NOT Ready",				"Start",	5,	false,	true);

		/// <summary>
		/// Order of precedence: controller key switch, controller interlock, device faults, CDRH
		/// delay, emission, calibrating, warm-up, standby, laser error, controller error, and
		/// otherwise not ready.
		/// </summary>
		public static PrimaryIndicator PrimaryStatus(Device device)
		{
			IDeviceHasController controlled;

			// First check if anything is wrong on the controller
			if ((controlled = (device as IDeviceHasController)) != null 
				&& controlled.Controller != null)
			{
				// Controller problems outrank anything the laser reports. A null device fails the
				// as-cast, so this block is skipped.
				uint flags = controlled.Controller.SystemStatus_AsUint;
				if (flags.FlagsSet(SystemStatusCodes.KeySwitchOpen))
					return PI_KeySwitch;
				if (flags.FlagsSet(SystemStatusCodes.InterlockOpen))
					return PI_Interlock;
			}

			// Returns null only for a null device. A device without a controller goes straight to
			// its own words.
			if (device == null)
				return null;

			uint status = device.SystemStatus_AsUint;
			// Any fault-class bit in status, or any nonzero fault word, yields a fresh "Reset"
			// indicator. Its text is the fault name, or, when faults is 0, the name of the
			// highest-precedence set bit within LaserFaultFlags.
			uint faults = device.SystemFaults_AsUint;

			// Error is bad, on a device, it is paramount
			if (status.FlagsSet(SystemStatusCodes.LaserFaultFlags) || faults != 0)
				return new PrimaryIndicator(FaultCodeName(faults) ?? StatusCodeName(status & (uint)SystemStatusCodes.LaserFaultFlags), "Reset", 4, true, true);
			// now CDRH
			if (status.FlagsSet(SystemStatusCodes.CDRH_Delay))
				return PI_CDRH;
			// now emitting - positive
			if (status.FlagsSet(SystemStatusCodes.LaserEmission))
				return PI_Emitting;
			// now back to neg
			if (status.FlagsSet(SystemStatusCodes.LaserCalibrating))
				return PI_Calibrating;
			// now not emitting
			if (status.FlagsSet(SystemStatusCodes.LaserWarmUp))
				return PI_Warming;
			// A set Standby bit is reported as PI_Ready, whose label is Start.
			if (status.FlagsSet(SystemStatusCodes.Standby))
				return PI_Ready;

			// '(C: Error)' on device is not exactly an "error"
			if (status.FlagsSet(SystemStatusCodes.LaserError))
				return PI_LaserErr;

			// Reached only when none of the laser states above matched.
			if (status.FlagsSet(SystemStatusCodes.ControllerError))
				return PI_ControllerErr;

			// if we got here, whatever we've got isn't Ready
			return PI_NO_STATUS;
		}

   }
}
