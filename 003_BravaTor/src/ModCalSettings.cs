using System;
using System.Linq;
using ConnectionLibrary;
using System.Windows.Forms;

namespace BravaTor
{
	/// <summary>
	/// Holds a backup of one laser's modulation calibration values, plus accessors that read or
	/// write the value belonging to the current operating mode. Almost all access errors are
	/// reported and swallowed rather than thrown.
	/// </summary>
	public class ModCalSettings
	{
		#region properties --------------
		/// <summary>
		/// The Laser whose settings are being saved and restored by this ModCalSettings object
		/// </summary>
		public LX_Laser Laser { get; protected set; }

		/// <summary>
		/// The PowerCalibrationTable of the Laser whose settings are being saved & restored by
		/// this ModCalSesstings object.
		/// </summary>
		public PowerCalbrationTable PowCalTab { get; protected set; }

		/// <summary>
		/// Maximum diode current threshold.  This is a limit on the amount of current a modulated
		/// laser is allowed to pull whilst modulating.  The Dac value in this member is derived
		/// from the DiodeCurrentThreshold_AsReal value of the laser object using the looksup into
		/// the PowerCalibration
		/// </summary>
		public float DiodeCurrentLimitMaximum_DacCount { get; protected set; }

		/// <summary>
		/// The following Mod Cal properties are the 'scratchpad' or working values in this Mod Cal
		/// object.
		/// </summary>
		protected int CalAmodBlankingLevelDAC { get; set; }
		protected int CalPowerMonitorDAC { get; set; }
		protected int PhotodiodeFeedbackGain { get; set; }
		protected int PhotodiodeFeedbackOffset { get; set; }
		protected int CalAmodCfgMixc { get; set; }
		protected int CalAmodCfoDigso { get; set; }
		protected int CalAmodCfoMixc { get; set; }
		protected int CalAmodCfoMixso { get; set; }
		protected int CalAmodCfoAnalo { get; set; }

		#endregion ----- properties ---

		#region object management ------
		/// <summary>
		/// The backup is taken before anything else touches the laser, so Restore and Modified
		/// compare against the state at construction. laser must not be null: the save error would
		/// only be shown in a message box, and loading the calibration table would then throw out
		/// of the constructor.
		/// </summary>
		public ModCalSettings(LX_Laser laser)
		{
			/// Grab references to lasers.
			Laser = laser;

			/// Save our settings.
			SaveDeviceSettings();
			/// Grab references to the power cal tables.
			PowCalTab = Laser.LoadPowerCalibrationTable();

			// Computed once from the red diode threshold and the table loaded at construction;
			// later changes to either are not reflected here.
			DiodeCurrentLimitMaximum_DacCount =  PowCalTab.LookupDAC(Laser.DiodeCurrentThresholdRed_AsReal);
		}
		#endregion ----- object management ---

		/// <summary>
		/// A helper function to facilitate uniform error reporting.
		/// </summary>
		/// <param name="method">The method that generated the error</param>
		/// <param name="e">The resulting exception.</param>
		public void ReportError(string method, Exception e)
		{
			// The message box is used only when no laser is attached to report through.
			if(Laser != null)
				Laser.ReportError("ModCalSettings." + method + ": ignoring: " + e.Message);
			else
				MessageBox.Show(method + ": " + e.Message,
					"ModCalSettings Ignoring Exception",
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
		}

		#region save / restore state ----
		/// <summary>
		/// Save copies off the values of all of the laser's settings.
		/// </summary>
		public void SaveDeviceSettings()
		{
			try
			{
				/// We expect that the non-idle, non-standby operating modes are available only in
				/// 'simulator' mode, so we need to make this check to avoid generating protocol
				/// errors when going to those operating modes in regular mode.
				if(Laser.Implements(Feature.AmOperationMode))
				{
					// Blanking level and power monitor are saved only when the feature is
					// implemented. Restore and Modified use the same check, so otherwise these
					// fields stay at zero and are never written back or compared.
					CalAmodBlankingLevelDAC = Laser.CalAmodBlankingLevelDAC_AsInt;
					CalPowerMonitorDAC = Laser.CalPowerMonitorDAC_AsInt;
				}

				// If a read throws, that field and all later ones keep their previous values,
				// which are zero on the first save.
				PhotodiodeFeedbackGain = Laser.PhotodiodeFeedbackGain_AsInt;
				PhotodiodeFeedbackOffset = Laser.PhotodiodeFeedbackOffset_AsInt;
				CalAmodCfgMixc = Laser.CalAmodCfgMixc_AsInt;
				CalAmodCfoDigso = Laser.CalAmodCfoDigso_AsInt;
				CalAmodCfoMixc = Laser.CalAmodCfoMixc_AsInt;
				CalAmodCfoMixso = Laser.CalAmodCfoMixso_AsInt;
				CalAmodCfoAnalo = Laser.CalAmodCfoAnalo_AsInt;
			}
			catch(Exception e)
			{
				ReportError("SaveDeviceSettings", e);
			}
		}
		/// <summary>
		/// Restore writes back the settings we've recorded for the laser.
		/// </summary>
		public void RestoreDeviceSettings()
		{
			OperatingModeTuple opMode = null;
			try
			{
				// The steps below switch the laser through four modulation modes, so the caller's
				// mode is captured first and put back at the end, also when a step fails.
				opMode = Laser.OperatingMode_AsTuple;		//< Get the current operating mode

				/// We expect that the non-idle, non-standby operating modes are available only in
				/// 'simulator' mode, so we need to make this check to avoid generating protocol
				/// errors when going to those operating modes in regular mode.
				if(Laser.Implements(Feature.AmOperationMode))
				{
					Laser.CalAmodBlankingLevelDAC_AsInt = CalAmodBlankingLevelDAC;
					Laser.CalPowerMonitorDAC_AsInt = CalPowerMonitorDAC;
				}

				Laser.PhotodiodeFeedbackGain_AsInt = PhotodiodeFeedbackGain;
				Laser.PhotodiodeFeedbackOffset_AsInt = PhotodiodeFeedbackOffset;

				///----------------
				///	We've got to be careful with this so as not to generate a protocol error back in
				///	the real mode.
				Laser.OperatingMode_AsEnum = OperatingMode.DigitalModulation;
				// Each CFO or CFG value is written only while the laser is in the mode it belongs
				// to, so every mode switch is paired with its own values. The Mixc offset and gain
				// share one MixedModulation step.
				Laser.CalAmodCfoDigso_AsInt = CalAmodCfoDigso;
				Laser.OperatingMode_AsEnum = OperatingMode.MixedModulation;
				Laser.CalAmodCfoMixc_AsInt = CalAmodCfoMixc;
				Laser.CalAmodCfgMixc_AsInt = CalAmodCfgMixc;
				Laser.OperatingMode_AsEnum = OperatingMode.MixedSmallSignalModulation;
				Laser.CalAmodCfoMixso_AsInt = CalAmodCfoMixso;
				Laser.OperatingMode_AsEnum = OperatingMode.AnalogModulation;
				Laser.CalAmodCfoAnalo_AsInt = CalAmodCfoAnalo;
				//--------

				Laser.OperatingMode_AsTuple = opMode;	//<	Set the operating mode as it was before.
			}
			catch(Exception e)
			{
				ReportError("RestoreDeviceSettings", e);
				if (opMode != null)
					Laser.OperatingMode_AsTuple = opMode;
			}
		}
		#endregion ----- save/restore state ---

		#region Selected Laser CFO CFG etc. --------
		/// <summary>
		/// Select the laser's operating mode and adjust the NVRAM to conform to plausible settings for
		/// the new operating mode.
		/// </summary>
		public OperatingModeTuple SelectedLaser_OperatingMode_AsTuple
		{
			get
			{
				// No try here, so read errors reach the caller.
				return Laser.OperatingMode_AsTuple;
			}
			set
			{
				// The mode change sits outside the try, so a failure here reaches the caller
				// instead of being reported and ignored.
				Laser.OperatingMode_AsTuple = value;	//< Set the operating mode.
				try
				{
					/// We expect that the non-idle, non-standby operating modes are available only in
					/// 'simulator' mode, so we need to make this check to avoid generating protocol
					/// errors when going to those operating modes in regular mode.
					if(Laser.Implements(Feature.AmOperationMode))
					{
						/// When we change operating modes the laser adjusts the underlying settings
						/// to insure that they're plausible.  We want to sync our saved settings to
						/// those new actual settings.  Note that if something goes wrong we're still
						/// protected by the backup that Restore has.
						Laser.CalAmodBlankingLevelDAC = Laser.CalAmodBlankingLevelDAC;
						// Each read-then-write sends the value the laser now reports back through
						// its setter. The backup fields of this object are not touched, so
						// RestoreDeviceSettings still returns to the values saved at construction.
						Laser.CalPowerMonitorDAC = Laser.CalPowerMonitorDAC;
					}

					switch(Laser.OperatingMode_AsEnum)
					{
						// Only the values that belong to the new mode are rewritten. The
						// photodiode feedback values count as analog-only here, matching
						// PFGEnabled.
						case OperatingMode.DigitalModulation:
							Laser.CalAmodCfoDigso = Laser.CalAmodCfoDigso;
							break;
						case OperatingMode.MixedModulation:
							Laser.CalAmodCfoMixc = Laser.CalAmodCfoMixc;
							Laser.CalAmodCfgMixc = Laser.CalAmodCfgMixc;
							break;
						case OperatingMode.MixedSmallSignalModulation:
							Laser.CalAmodCfoMixso = Laser.CalAmodCfoMixso;
							break;
						case OperatingMode.AnalogModulation:
							Laser.PhotodiodeFeedbackGain = Laser.PhotodiodeFeedbackGain;
							Laser.PhotodiodeFeedbackOffset = Laser.PhotodiodeFeedbackOffset;
							Laser.CalAmodCfoAnalo = Laser.CalAmodCfoAnalo;
							break;
					}
				}
				catch(Exception e)
				{
					ReportError("ModCalSettings.set_SelectedLaser_OperatingMode_AsTuple", e);
				}
			}
		}

		/// <summary>
		/// True if at least one of the settings has been modified.
		/// </summary>
		public bool Modified
		{
			get
			{
				try
				{
					// Any difference between the backup and the live laser counts as a change,
					// whatever the current mode.
					return PhotodiodeFeedbackGain != Laser.PhotodiodeFeedbackGain_AsInt
						|| PhotodiodeFeedbackOffset != Laser.PhotodiodeFeedbackOffset_AsInt
						|| CalAmodCfgMixc != Laser.CalAmodCfgMixc_AsInt
						|| CalAmodCfoDigso != Laser.CalAmodCfoDigso_AsInt
						|| CalAmodCfoMixc != Laser.CalAmodCfoMixc_AsInt
						|| CalAmodCfoMixso != Laser.CalAmodCfoMixso_AsInt
						|| CalAmodCfoAnalo != Laser.CalAmodCfoAnalo_AsInt
					/// We expect that the non-idle, non-standby operating modes are available only in
					/// 'simulator' mode, so we need to make this check to avoid generating protocol
					/// errors when going to those operating modes in regular mode.
						|| (Laser.Implements(Feature.AmOperationMode)
							&& (CalAmodBlankingLevelDAC != Laser.CalAmodBlankingLevelDAC_AsInt
								|| CalPowerMonitorDAC != Laser.CalPowerMonitorDAC_AsInt));
				}
				catch(Exception e)
				{
					ReportError("Modified", e);
				}
				// Reached only after a read error, so a failed read reports the settings as
				// unmodified.
				return false;
			}
		}

		/// <summary>
		/// Return the suffix used to annotate the currently displayed CFO settings.
		/// </summary>
		public string SelectedCfoSuffix()
		{
			switch(Laser.OperatingMode_AsEnum)
			{
				case OperatingMode.DigitalModulation:
					return "[DIGSO]";
				case OperatingMode.MixedModulation:
					return "[MIXC]";
				case OperatingMode.MixedSmallSignalModulation:
					return "[MIXSO]";
				case OperatingMode.AnalogModulation:
					return "[ANALO]";
				default:
					// Modes without a CFO get an empty suffix.
					return "";
			}
		}

		/// <summary>
		/// Return the suffix used to annotate the currently display CFG settings.
		/// </summary>
		public string SelectedCfgSuffix()
		{
			switch(Laser.OperatingMode_AsEnum)
			{
				case OperatingMode.MixedModulation:
					return "[MIXC]";
				default:
					return "";
			}
		}

		/// <summary>
		/// True of the current operating mode allows CFG settings.
		/// </summary>
		public bool CFGEnabled()
		{
			switch(Laser.OperatingMode_AsEnum)
			{
				case OperatingMode.MixedModulation:
					return true;
			}

			return false;
		}

		/// <summary>
		/// True of the current operating mode allows CFO settings.
		/// </summary>
		public bool CFOEnabled()
		{
			switch(Laser.OperatingMode_AsEnum)
			{
				case OperatingMode.AnalogModulation:
				case OperatingMode.DigitalModulation:
				case OperatingMode.MixedModulation:
				case OperatingMode.MixedSmallSignalModulation:
					return true;
			}
			return false;
		}

		/// <summary>
		/// True of the current operating mode allows PFG settings.
		/// </summary>
		public bool PFGEnabled()
		{
			switch(Laser.OperatingMode_AsEnum)
			{
				case OperatingMode.AnalogModulation:
					return true;
			}
			return false;
		}

		/// <summary>
		/// True of the current operating mode allows PFO settings.
		/// </summary>
		public bool PFOEnabled()
		{
			// PFO shares PFG's enabling rule, so both are writable only in AnalogModulation.
			return PFGEnabled();
		}

		/// <summary>
		/// True of the current operating mode enables CalAmodBlankingLevelDAC.
		/// </summary>
		public bool BlankingLevelEnabled()
		{
			// Without the feature the blanking level is never enabled, whatever the mode.
			if(Laser.Implements(Feature.AmOperationMode))
			{
				switch(Laser.OperatingMode_AsEnum)
				{
					case OperatingMode.AnalogModulation:
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True if the current operating mode enables the CalPowerMonitorDAC
		/// </summary>
		public bool PowerMonitorEnabled()
		{
			// The power monitor DAC is enabled only in Standby, and only when the feature is
			// implemented.
			if(Laser.Implements(Feature.AmOperationMode))
			{
				switch(Laser.OperatingMode_AsEnum)
				{
					case OperatingMode.Standby:
						return true;
				}
			}
			return false;
		}

		/// <summary>
		/// True if the current operating mode enables the CalPowerDAC
		/// </summary>
		public bool PowerDacEnabled()
		{
			// Unlike the blanking and power monitor checks, this one does not depend on the
			// feature.
			switch(Laser.OperatingMode_AsEnum)
			{
				case OperatingMode.ConstantCurrent:
				case OperatingMode.Standby:
				case OperatingMode.Idle:
				case OperatingMode.DigitalModulation:
					return true;
				case OperatingMode.ConstantPower:
				case OperatingMode.AnalogModulation:
				default:
					return false;
			}
		}

		/// <summary>
		/// Returns the CFG value based on the current operating (or op) mode.
		/// </summary>
		public int SelectedLasersCFG
		{
			get
			{
				try
				{
					switch(Laser.OperatingMode_AsEnum)
					{
						case OperatingMode.MixedModulation:
							return Laser.CalAmodCfgMixc_AsInt;
					}
				}
				catch(Exception e)
				{
					ReportError("SelectedLasersCFG.Get", e);
				}
				// Zero is returned both for modes without a CFG and after a read error.
				return 0;
			}
			set
			{
				try
				{
					switch(Laser.OperatingMode_AsEnum)
					{
						case OperatingMode.MixedModulation:
							Laser.CalAmodCfgMixc_AsInt = value;
							break;
					}
				}
				catch(Exception e)
				{
					ReportError("SelectedLasersCFG.Set", e);
				}
			}
		}

		/// <summary>
		/// Returns the CFO value based on the current operating (or op) mode.
		/// </summary>
		public int SelectedLasersCFO
		{
			get
			{
				try
				{
					switch(Laser.OperatingMode_AsEnum)
					{
						case OperatingMode.DigitalModulation:
							return Laser.CalAmodCfoDigso_AsInt;
						case OperatingMode.MixedModulation:
							return Laser.CalAmodCfoMixc_AsInt;
						case OperatingMode.MixedSmallSignalModulation:
							return Laser.CalAmodCfoMixso_AsInt;
						case OperatingMode.AnalogModulation:
							return Laser.CalAmodCfoAnalo_AsInt;

					}
				}
				catch(Exception e)
				{
					ReportError("SelectedLasersCFO.Get", e);
				}
				// Zero is returned both for modes without a CFO and after a read error.
				return 0;
			}
			set
			{
				try
				{
					switch(Laser.OperatingMode_AsEnum)
					{
						case OperatingMode.DigitalModulation:
							Laser.CalAmodCfoDigso_AsInt = value;
							break;
						case OperatingMode.MixedModulation:
							Laser.CalAmodCfoMixc_AsInt = value;
							break;
						case OperatingMode.MixedSmallSignalModulation:
							Laser.CalAmodCfoMixso_AsInt = value;
							break;
						case OperatingMode.AnalogModulation:
							Laser.CalAmodCfoAnalo_AsInt = value;
							break;
					}
				}
				catch(Exception e)
				{
					ReportError("SelectedLasersCFO.Set", e);
				}
			}
		}

		/// <summary>
		/// Returns the PFG value if we're in one of the analog modulation modes.
		/// </summary>
		public int SelectedLaserPFG
		{
			get
			{
				try
				{
					if(PFGEnabled())
						return Laser.PhotodiodeFeedbackGain_AsInt;
				}
				catch(Exception e)
				{
					ReportError("SelectedLaserPFG.Get", e);
				}
				return 0;
			}
			set
			{
				try
				{
					if(PFGEnabled())
						Laser.PhotodiodeFeedbackGain_AsInt = value;
				}
				catch(Exception e)
				{
					ReportError("SelectedLaserPFG.Set", e);
				}
			}
		}

		/// <summary>
		/// Returns the PFO value if we're in one of the analog modulation modes.
		/// </summary>
		public int SelectedLaserPFO
		{
			get
			{
				try
				{
					if(PFOEnabled())
						return Laser.PhotodiodeFeedbackOffset_AsInt;
				}
				catch(Exception e)
				{
					ReportError("SelectedLaserPFO.Get", e);
				}
				return 0;
			}
			set
			{
				try
				{
					if(PFOEnabled())
						Laser.PhotodiodeFeedbackOffset_AsInt = value;
				}
				catch(Exception e)
				{
					ReportError("SelectedLaserPFO.Set", e);
				}
			}
		}

		/// <summary>
		/// The blanking level is valid for all of the operating modes that generate light.
		/// </summary>
		public int SelectedLasersBlankingLevel
		{
			get
			{
				// Read in every mode with no feature check and no error handling.
				return Laser.CalAmodBlankingLevelDAC_AsInt;
			}
			set
			{
				// Writes are made only in the three listed modes; in any other mode the value is
				// dropped without notice.
				switch(Laser.OperatingMode_AsEnum)
				{
					case OperatingMode.AnalogModulation:
					case OperatingMode.MixedModulation:
					case OperatingMode.MixedSmallSignalModulation:
						Laser.CalAmodBlankingLevelDAC_AsInt = value;
						break;
				}
			}
		}

		/// <summary>
		/// Returns the power monitor DAC value
		/// </summary>
		public int SelectedLasersPowerMonitorDAC
		{
			get
			{
				return SafeAccess.Int("CalPowerMonitorDAC", () => { return Laser.CalPowerMonitorDAC_AsInt; });
			}
			set
			{
				SafeAccess.Action("CalPowerMonitorDAC", () => { Laser.CalPowerMonitorDAC_AsInt = value; });
			}
		}

		/// <summary>
		/// Corrected version of the CFG function above
		/// </summary>
		public string SelectedLasersCFG_Corrected
		{
			get
			{
				switch(Laser.OperatingMode_AsEnum)
				{
					case OperatingMode.MixedModulation:
						return SafeAccess.String("CalAmodCfgMixc_Corrected", () => { return Laser.CalAmodCfgMixc_Corrected; });
					default:
						// Shown for every mode that has no CFG.
						return "[ N/A ]";
				}
			}
		}

		/// <summary>
		/// Corrected version of the CFO function above
		/// </summary>
		public string SelectedLasersCFO_Corrected
		{
			get
			{
				try
				{
					switch(Laser.OperatingMode_AsEnum)
					{
						case OperatingMode.DigitalModulation:
							return Laser.CalAmodCfoDigso_Corrected;
						case OperatingMode.MixedModulation:
							return Laser.CalAmodCfoMixc_Corrected;
						case OperatingMode.MixedSmallSignalModulation:
							return Laser.CalAmodCfoMixso_Corrected;
						case OperatingMode.AnalogModulation:
							return Laser.CalAmodCfoAnalo_Corrected;
					}
				}
				catch(Exception e)
				{
					ReportError("SelectedLasersCFO_Corrected", e);
				}
				// Shown for modes without a CFO and after a read error.
				return "[ N/A ]";
			}
		}
		#endregion ------ Selected Laser CFO CFG etc. ---
	}
}
