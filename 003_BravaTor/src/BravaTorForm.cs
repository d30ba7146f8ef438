/*
 * Maintains the owner-drawn device list and drives the operations page for the selected laser.
 * UpdateDeviceList rebuilds the list from TheDeviceList, and newObisDeviceListBoxItem carries the
 * earlier selection across the rebuild through OldSelectedItem and NewSelectedItem. Mouse events
 * are hit-tested to an item. The item's toggle and rename callbacks come back through BeginInvoke
 * wrappers, so list changes happen after the item's own handler returns. UpdateOperatingControls
 * configures sliders, graphs and the mode combo, and stores the selected laser in the shared
 * OperatingParameters in OpsParamsArgs. FetchOperatingParameters polls that laser into the same
 * object, then Invokes UpdateOperatingParameters to show the values.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.IO.Ports;

using ConnectionLibrary;
using TalreMex;

using SplashScreenLibrary;

namespace BravaTor
{
	public partial class BravaTor
	{
		#region Device Tab

		/// <summary>
		/// A null device is ignored. Otherwise a modal reset dialog is shown, and the using block
		/// disposes it once the dialog closes.
		/// </summary>
		protected void ResetDevice(Device device)
		{
			if (device == null)
				return;
			using (DeviceResetForm ResetForm = new DeviceResetForm(device))
				ResetForm.ShowDialog();
		}

		private void reScanDeviceListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Clearing temporary exclusions first lets ports excluded by an earlier eject be found
			// again by the rediscovery.
			ConnectionLibrary.ExclusionList.ClearTemporaryExclusions();
			RediscoverDevices();
		}

		#endregion

		#region Menus

		private void toolStripMenuItemShowErrorHistory_Click(object sender, EventArgs e)
		{
			TheErrorsForm.Show();
		}

		private void ejectDeviceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (SelectedDevice != null)
			{
				// Cancel does nothing. OK ejects the device and adds its port to the temporary
				// exclusions, so later rediscovery skips that port until a re-scan clears the
				// exclusions.
				DialogResult dr = MessageBox.Show("Press OK to safely disconnect " + SelectedDevice.Nickname + " on " + SelectedDevice.PortNameWithUnitSuffix, "Safely Disconnect USB Device",
				                                  MessageBoxButtons.OKCancel,
											      MessageBoxIcon.Information);
				if (dr == DialogResult.OK)
				{
					SelectedDevice.EjectThisDevice();
					// make this device temporarily unavailable
					ConnectionLibrary.ExclusionList.SetTemporaryExclusion(SelectedDevice.PortName);
				}
			}	
		}

		private void expandAllEntriesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Items are copied to an array first because ListBoxItem_ToggleItemExpanded inserts
			// and removes controller rows in DeviceNames.Items, which would disturb an enumeration
			// of the live collection.
			DeviceListBoxItem[] tempArray = new DeviceListBoxItem[this.DeviceNames.Items.Count];
			this.DeviceNames.Items.CopyTo(tempArray, 0);
			foreach(DeviceListBoxItem deviceItem in tempArray)
			{
				// Only collapsed items that report both IsLaser and HasController are toggled, so
				// items that are already expanded are left alone.
				if (deviceItem.IsLaser && deviceItem.HasController && !deviceItem.Expanded)
					ListBoxItem_ToggleItemExpanded(deviceItem);
			}
		}

		private void collapseAllDevicesToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DeviceListBoxItem[] tempArray = new DeviceListBoxItem[this.DeviceNames.Items.Count];
			this.DeviceNames.Items.CopyTo(tempArray, 0);
			foreach(DeviceListBoxItem deviceItem in tempArray)
			{
				// This mirrors expand-all: only expanded laser items with a controller are
				// toggled, which removes their controller rows.
				if (deviceItem.IsLaser && deviceItem.HasController && deviceItem.Expanded)
					ListBoxItem_ToggleItemExpanded(deviceItem);
			}
		}
		#endregion
		
		#region DeviceNames
		// LaserListBox management and user interaction
		// all this get called by .Net system, so it happens asynchronously with whatever device/GUI operations we are doing

		private void UpdateDeviceList()
		{
			// The old selection is remembered before Clear. newObisDeviceListBoxItem sets
			// NewSelectedItem when it builds an item for the same Device object, so the selection
			// survives the rebuild.
			this.OldSelectedItem = DeviceNames.SelectedItem as DeviceListBoxItem;
			this.NewSelectedItem = null;

			DeviceNames.Items.Clear();
			// The device list is locked while it is enumerated, so code that locks the same object
			// can't change it mid-loop.
			lock( this.TheDeviceList )
			{
				foreach(Device device in this.TheDeviceList)
				{
					// controllers are not stored in the main list
					Controller thisSlaveDevice = device as Controller;
					// A Controller with at least one subdevice is skipped and only appears as a
					// row under its laser. A Controller with zero subdevices is listed as a normal
					// entry.
					if (null != thisSlaveDevice && 0 < thisSlaveDevice.SubdevicesCount_AsInt)
						continue;

					// If building or inserting an item throws, that device is disconnected instead
					// of being listed, and the loop goes on with the next device.
					try
					{
						DeviceListBoxItem newItem = newObisDeviceListBoxItem(DeviceNames, device);

						AddNewDeviceNameItem(newItem);
						// The controller item is created here but not inserted. It enters the list
						// only when the laser row is expanded. The ControllerLaserItem back link
						// lets a collapse from the controller row reset the laser's Expanded flag.
						if (newItem.HasController)
						{
							newItem.LaserControllerItem = newObisDeviceListBoxItem(DeviceNames, newItem.LaserController);
							newItem.LaserControllerItem.ControllerLaserItem = newItem;
						}
					}
					catch (Exception)
					{
						device.DisconnectThisDevice();
					}
				}
			}
			// The earlier device is reselected if it is still present. Otherwise the first item is
			// selected when the list is not empty.
			if (this.NewSelectedItem != null)
			{
				DeviceNames.SelectedItem = NewSelectedItem;
			}
			if (DeviceNames.SelectedItem == null && DeviceNames.Items.Count >= 1)
			{
				DeviceNames.SelectedIndex = 0;
			}
			// When both items are null (nothing was selected and no match was found), the
			// selection handler is not called.
			if( this.NewSelectedItem != this.OldSelectedItem )
			{
				// The laser we were controlling is no longer in the list,
				// or there are more laser choices and we have to pick one.
				DeviceNames_SelectedIndexChanged(null,null);
			}
			// Controls are refreshed last, so they reflect whatever laser the selection logic left
			// selected.
			UpdateOperatingControls();
		}

		/// <summary>
		/// Inserts by ordinal SortKey before the first item whose key is greater, so items with
		/// equal keys keep their arrival order. Example: with keys "A","C" and a new key "B", "A"
		/// compares lower and "C" higher, so "B" goes in at index 1.
		/// </summary>
		private void AddNewDeviceNameItem(DeviceListBoxItem newItem)
		{
			for(int idx=0;idx<DeviceNames.Items.Count;idx++)
			{
				DeviceListBoxItem item = (DeviceListBoxItem)(DeviceNames.Items[idx]);
				int compare = string.CompareOrdinal(item.SortKey,newItem.SortKey);
				if (compare > 0)
				{
					DeviceNames.Items.Insert(idx, newItem);
					return;
				}
			}
			// No greater key was found, or the list is empty, so the item is appended.
			DeviceNames.Items.Insert(DeviceNames.Items.Count, newItem);
		}

		/// <summary>
		/// The DeviceNames parameter shadows the form's field. Each item receives BeginInvoke-based
		/// handlers, so callbacks from the item run later on the form's thread.
		/// </summary>
		private DeviceListBoxItem newObisDeviceListBoxItem(System.Windows.Forms.ListBox DeviceNames, ConnectionLibrary.Device dev)
		{
			DeviceListBoxItem result = new DeviceListBoxItem(DeviceNames, dev);
			result.RunningStateImage = GetRunningStateImage(dev.SystemStatus_AsUint);
			result.DevStatusLightImage = GetDeviceStatusImage(dev.SystemStatus_AsUint);

			result.ListBoxItem_ToggleDeviceEnabledHandler = new ListBoxItemToggleDelegate(Invoke_ListBoxItem_ToggleDeviceEnabled);
			result.ListBoxItem_ToggleItemExpandedHandler = new ListBoxItemToggleDelegate(Invoke_ListBoxItem_ToggleItemExpanded );
			result.ListBoxItem_ChangeNameHandler = new ListBoxItemChangeNameDelegate(Invoke_ListBoxItem_ChangeNameDelegate);

			// Matching is by Device reference. This is what lets UpdateDeviceList restore the
			// selection after building new item objects.
			if (this.OldSelectedItem != null && this.OldSelectedItem.Device == dev)
			{
				// the previously selected device stays selected
				this.NewSelectedItem = result;
			}
			return result;
		}

		private void DeviceNames_DrawItem(object sender, DrawItemEventArgs e)
		{
			// The index is checked against the item count before use. A negative index is passed
			// in when the list is empty.
			if (e.Index >= DeviceNames.Items.Count
			||  e.Index < 0)
				return;

			DeviceListBoxItem item = this.DeviceNames.Items[e.Index]  as DeviceListBoxItem;
			if (item != null)
			{
				item.DrawItem(sender, e);
			}
		}

		/// <summary>
		/// The search starts at the last hit index and wraps with modulo, so repeated moves over
		/// the same row find it first. Example: with 5 items and a previous index of 3, it checks
		/// 3,4,0,1,2. With an empty list the loop never runs, so there is no modulo by zero.
		/// </summary>
		private DeviceListBoxItem HitTestItem(System.Windows.Forms.MouseEventArgs e)
		{
			int NumItems = DeviceNames.Items.Count;
			for (int i = 0; i < NumItems; ++i)
			{
				int elem = (PreviousHitTestItemIndex + i) % NumItems;
				DeviceListBoxItem item = (DeviceListBoxItem)DeviceNames.Items[elem];
				if (item.HitTest(e))
				{
					PreviousHitTestItemIndex = elem;
					PreviousHitTestItemArgs = e;
					return item;
				}
			}
			return null;
		}

		/// <summary>
		/// When the list has shrunk below the stored index, the index is reset to 0 and null is
		/// returned instead of an item.
		/// </summary>
		private DeviceListBoxItem PreviousHitTestItem
		{
			get 
			{
				if (PreviousHitTestItemIndex < DeviceNames.Items.Count)
				{
					return (DeviceListBoxItem)DeviceNames.Items[PreviousHitTestItemIndex];
				}
				PreviousHitTestItemIndex = 0;
				return null;
			}
		}

		private void DeviceNames_MouseEnter(object sender, EventArgs e)
		{
			// The cursor is saved on entry and restored on leave, so a cursor set while the
			// pointer is over the list does not persist outside it.
			this.PreviousCursor = Cursor.Current;
		}

		private void DeviceNames_MouseLeave(object sender, EventArgs e)
		{
			Cursor.Current = this.PreviousCursor;
		}

		private void DeviceNames_MouseClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DeviceListBoxItem item = HitTestItem(e);
			if (item != null)
			{
				item.MouseClick(sender, e);
			}
		}

		private void DeviceNames_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DeviceListBoxItem item = HitTestItem(e);
			if (item != null)
			{
				item.MouseDoubleClick(sender, e);
			}
		}

		private void DeviceNames_MouseMove(object sender, MouseEventArgs e)
		{
			DeviceListBoxItem item = HitTestItem(e);
			if (item != null)
			{
				item.MouseMove(sender, e);
			}
		}

		private void Invoke_ListBoxItem_ToggleDeviceEnabled(DeviceListBoxItem item)
		{
			// BeginInvoke queues the call on the form's thread and returns at once. The toggle
			// runs after the item's mouse handler finishes, and only then is the list changed.
			this.BeginInvoke( new ListBoxItemToggleDelegate(this.ListBoxItem_ToggleDeviceEnabled), new object[]{ item } );
		}
		private void Invoke_ListBoxItem_ToggleItemExpanded(DeviceListBoxItem item)
		{
			this.BeginInvoke( new ListBoxItemToggleDelegate(this.ListBoxItem_ToggleItemExpanded), new object[]{ item } );
		}
		private void Invoke_ListBoxItem_ChangeNameDelegate(DeviceListBoxItem item, string name)
		{
			this.BeginInvoke( new ListBoxItemChangeNameDelegate(this.ListBoxItem_ChangeNameDelegate), new object[]{ item, name } );
		}


		private void ListBoxItem_ToggleDeviceEnabled(DeviceListBoxItem item)
		{
            OBIS_Laser laser;
			// Only OBIS_Laser devices react. The emission toggle goes through
			// SelectedLaser_ToggleEmissions. The item only decides whether it runs and gets
			// redrawn afterwards.
			laser = item.Device as OBIS_Laser;
			if (laser != null)
			{
				SelectedLaser_ToggleEmissions();
				item.InvalidateItem();
			}
		}

		private void ListBoxItem_ToggleItemExpanded(DeviceListBoxItem item)
		{
			if (item != null)
			{
				// A controller row collapses itself: it is removed, and its laser's Expanded flag
				// is cleared so the laser can be expanded again.
				if (item.IsController)
				{
					DeviceNames.Items.Remove(item);
					if (item.ControllerLaserItem != null)
						item.ControllerLaserItem.Expanded = false;
				}
				else
				{
					// A laser row flips Expanded. On expand its controller row is inserted
					// directly below it. On collapse that row is removed.
					item.Expanded = ! item.Expanded;
					if (item.Expanded)
					{
						int position = DeviceNames.Items.IndexOf(item)+1;
						if (item.LaserControllerItem != null)
							DeviceNames.Items.Insert(position,item.LaserControllerItem);
					}
					else
					{
						DeviceNames.Items.Remove(item.LaserControllerItem);
					}
				}
			}
		}

		private void ListBoxItem_ChangeNameDelegate(DeviceListBoxItem item, string name)
		{
			if (item != null && item.Device != null)
			{
				// The rename is written to the device through SafeAccess.Action, labelled with the
				// property name.
				SafeAccess.Action("Nickname.Set", () => item.Device.Nickname = name);
			}
		}

		#endregion

		#region Operations

		private void OperationsPage_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
		{
			// Only a page selection refreshes the controls. Other selection-change reasons are
			// ignored.
			switch (e.Reason)
			{
			case SelectionOrPageChangedEventType.PageSelected:
				this.UpdateOperatingControls();
				break;
			default:
				break;
			}
		}

		/// <summary>
		/// Everything is caught so the status-update caller never sees an exception. This includes
		/// failures from the Invoke at the end of FetchOperatingParameters.
		/// </summary>
		[NeverThrows]
		protected void OperationsPage_StatusUpdated()
		{
			try
			{
				FetchOperatingParameters();
			}
			catch
			{
				// The function should NEVER throw an error
			}
		}
		[NeverThrows]
		private void buttonLaserStartStop_Click(object sender, EventArgs e)
		{
			SelectedLaser_ToggleEmissions();
		}

		#region Updating

		[NeverThrows]
		private void UpdateOperatingControls()
		{
			// OpsParamsArgs[0] is the OperatingParameters shared with FetchOperatingParameters.
			// Setting SelectedLaser here is what points the poll at the current selection.
			OperatingParameters ops = (OperatingParameters)OpsParamsArgs[0];
			ops.SelectedLaser = this.SelectedLaser;

			SelectedLaser_IndicateEmissionStatus(this.buttonLaserStartStop);

			// With no laser, the controls are disabled, zeroed and hidden, the pending-power
			// highlight is cleared, and the method returns early.
			if (this.SelectedLaser == null)
			{
				// first-time initialization - clear graphs
				PowerLevel.Enabled = groupBoxOpsTemps.Enabled = buttonLaserStartStop.Enabled = OpModeCombo.Enabled = groupBoxOpsOutLevels.Enabled = OpModeCombo.Enabled = false;

				this.PowerSlider.Value = this.CurrentSlider.Value = this.PowerSlider.SliderValue = this.DiodeSetTempSlider.Value = this.OpsTemperatureGraph1.Value = 0;
				this.DiodeSetTempSlider.Visible = this.OpsTemperatureGraph1.Visible = this.OpsTemperatureGraph2.Visible = false;
				this.groupBoxOpsTemps.Width = this.OpsTemperatureGraph1.Left + this.OpsTemperatureGraph1.Right;

				this.OpModeCombo.SelectedIndex = -1;
				this.SetPowerLevelText("");
				this.ClearPendingPowerSetting();
				return;
			}

			// OpModeCombo_Initialize rebuilds the mode list only when its cached Tag setting is
			// missing or obsolete.
			PowerSlider.Enabled = PowerLevel.Enabled = groupBoxOpsTemps.Enabled = buttonLaserStartStop.Enabled = groupBoxOpsOutLevels.Enabled = OperatingModegroupBox.Enabled = PowerLevel.Enabled = CurrentSlider.Enabled = true;
			this.OpModeCombo_Initialize();

			OperatingModeTuple desiredOpmode = this.SelectedLaser.OperatingMode_AsTuple;
			if (desiredOpmode != null)
			{
				// AllowRecursion is switched off around the programmatic selection.
				// OpModeCombo_SetOperatingMode also sets SettingOperatingMode, so the mode is not
				// written back to the laser.
				this.AllowRecursion = false;
				this.OpModeCombo_SetOperatingMode(desiredOpmode);
				this.AllowRecursion = true;
			}

			// This overrides the Enabled value set by OpModeCombo_Initialize: the combo needs the
			// laser to be ready as well as writable.
			this.OpModeCombo.Enabled = this.SelectedLaser.SystemStatus_LaserReady
			                        && this.SelectedLaser is IOperatingModeReadWrite;

			this.CurrentSlider.MinValue = this.CurrentSlider.ThresholdCold = this.PowerSlider.MinValue = this.PowerSlider.ThresholdCold = 0.0f;
			// Warm and Hot share the red threshold, so the current slider has one alarm level
			// above zero.
			this.CurrentSlider.ThresholdWarm =  this.CurrentSlider.ThresholdHot = SafeAccess.Real("DiodeCurrentThresholdRed", ()=> this.SelectedLaser.DiodeCurrentThresholdRed_AsReal_mA);
			this.CurrentSlider.TickLargeFrequency = this.SelectedLaser.DiodeCurrentGraphTickLargeFrequency;
			this.CurrentSlider.MaxValue = (float) this.SelectedLaser.DiodeCurrentGraphMaximum;

			// Defaults of 100 and 110 are passed to SafeAccess.Real with these two reads.
			float nominalPower 	= SafeAccess.Real("NominalPower",()=>this.SelectedLaser.NominalPower_AsReal_mW, 100);
			float maximumPower 	= SafeAccess.Real("MaximumPower",()=>this.SelectedLaser.MaximumPower_AsReal_mW, 110);
			float powerLevel	= SafeAccess.Real("PowerLevel",()=>this.SelectedLaser.PowerLevel_AsReal_mW );

			// The slider reaches 10% above maximum power. Example: a maximum of 110 gives MaxValue
			// 121, Hot at 110 and Warm at the nominal 100.
			this.PowerSlider.MaxValue = maximumPower + maximumPower/10;
			this.PowerSlider.ThresholdHot = maximumPower;
			this.PowerSlider.ThresholdWarm = nominalPower;

			this.PowerSlider.SliderValue = powerLevel;
			this.SetPowerLevelText(powerLevel.ToString());
			// SetPowerLevelText fires TextChanged, which turns the box yellow.
			// ClearPendingPowerSetting must come after it to restore the normal colour.
			this.ClearPendingPowerSetting();

			this.DiodeSetTempSlider.Visible = this.OpsTemperatureGraph1.Visible = this.OpsTemperatureGraph2.Visible = false;

			// pos is the layout cursor. Each InitTemperatureGraph places a graph at pos and
			// advances X by its width. Example: two graphs 100 wide leave X at 208, so the group
			// becomes 216 wide.
			Point pos = new Point((8),(14));
			IAccessDiodeTemperatureAndLimits diodeTempAccess = this.SelectedLaser as IAccessDiodeTemperatureAndLimits;
			if (diodeTempAccess != null)
			{
				IAccessDiodeTemperatureSetPoint setPointAccess = this.SelectedLaser as IAccessDiodeTemperatureSetPoint;

				bool calibrationMode = SafeAccess.Bool("CalibrationMode",()=>this.SelectedLaser.CalibrationMode);

				// The set-point slider and its menu entry are shown only in calibration mode on
				// lasers with a writable set point.
				this.EnterSetPointValue_ToolStripMenuItem.Visible = this.DiodeSetTempSlider.SliderVisible = calibrationMode && setPointAccess != null;

				string diodeCaption = "Diode Temp";
				if(setPointAccess != null)
				{
					// If the set point can't be read, the caption stays "Diode Temp".
					try
					{
						this.DiodeSetTempSlider.SliderValue = setPointAccess.DiodeSetPointTemperature_AsTemp.Value;
						diodeCaption = "Diode Temp / Set Point";
					}
					catch
					{
						this.DiodeSetTempSlider.Visible = false; // don't fail just because this doesn't work
					}
				}
				// Calibration mode shows two decimals, and one decimal otherwise.
				this.DiodeSetTempSlider.ArrowFormat = this.DiodeSetTempSlider.SliderFormat = calibrationMode ? "{0:F2}" : "{0:F1}";
				InitTemperatureGraph(this.DiodeSetTempSlider,
					diodeCaption, 
					ref pos,
					SafeAccess.TempValue("DiodeTemperatureLimitLow" , ()=>diodeTempAccess.DiodeTemperatureLimitLow_AsTemp, Laser.DefaultNominalMinimumTemperature),
					SafeAccess.TempValue("DiodeTemperatureLimitHigh", ()=>diodeTempAccess.DiodeTemperatureLimitHigh_AsTemp, Laser.DefaultNominalMaximumTemperature));

			}

			IAccessBaseplateTemperatureAndLimits accessBpTemp = this.SelectedLaser as IAccessBaseplateTemperatureAndLimits;
			if (accessBpTemp != null)
			{
				InitTemperatureGraph(this.OpsTemperatureGraph1,
					"Base Plate Temp",
					ref pos,
					SafeAccess.TempValue("BaseplateTemperatureLimitLow" , ()=>accessBpTemp.BaseplateTemperatureLimitLow_AsTemp, Laser.DefaultNominalMinimumTemperature),
					SafeAccess.TempValue("BaseplateTemperatureLimitHigh", ()=>accessBpTemp.BaseplateTemperatureLimitHigh_AsTemp, Laser.DefaultNominalMaximumTemperature));
			}

			IAccessInternalTemperature accessInternalTemp = this.SelectedLaser as IAccessInternalTemperature;
			if (accessInternalTemp != null)
			{
				// Internal temperature has no limit accessors, so the default nominal limits are
				// used.
				InitTemperatureGraph( this.OpsTemperatureGraph2,
					"Internal (CPU) Temp",
					ref pos,
					Laser.DefaultNominalMinimumTemperature.ToDefaultScale.Value,
					Laser.DefaultNominalMaximumTemperature.ToDefaultScale.Value);
			}
			this.groupBoxOpsTemps.Width = pos.X + 8;
		}

		/// <summary>
		/// The scale runs from 0 to 110% of max, with Warm and Hot both at max and Cold at min.
		/// Example: a max of 50 gives MaxValue 55. min sets only the cold threshold, not the scale
		/// start.
		/// </summary>
		public static void InitTemperatureGraph(LinearGraph graph, string caption, ref Point pos, float min, float max)
		{
			graph.Text = caption + string.Format(" ( {0} )",Temperature.CurrentScaleAbbreviation);
			graph.Visible = true;
			graph.Location = pos;
			pos = new Point(pos.X + graph.Width, pos.Y);

			graph.MinValue = 0;
			graph.MaxValue = max * 1.1f;
			graph.ThresholdHot = max;
			graph.ThresholdWarm = max;
			graph.ThresholdCold = min;
		}

		[NeverThrows]
		private void FetchOperatingParameters()
		{
			OperatingParameters ops = (OperatingParameters)OpsParamsArgs[0];
			// The laser comes from ops rather than SelectedLaser, so polling follows the laser
			// stored by the last UpdateOperatingControls.
			Laser laser = ops.SelectedLaser;
			if (laser == null)
			{
				return;
			}
			
			try
			{
				ops.LaserEnabled = laser.LaserEnabled_AsBool;
				ops.OutputPowerLevel   = laser.OutputPowerLevel_AsReal_mW_OpModeQualified;
				ops.OutputCurrentLevel = laser.OutputCurrentLevel_AsReal_mW_OpModeQualified;
				// The temperatures are reset to null first, so any interface the laser lacks
				// leaves a null that UpdateOperatingParameters skips.
				ops.DiodeTemperature = ops.Temperature2 = ops.Temperature1 = null;
				IAccessDiodeTemperatureAndLimits diodeTemp = laser as IAccessDiodeTemperatureAndLimits;
				if (diodeTemp != null)
				{
					ops.DiodeTemperature  = diodeTemp.DiodeTemperature_AsTemp;
				}
				IAccessBaseplateTemperatureAndLimits accessBpTemp = laser as IAccessBaseplateTemperatureAndLimits;
				if (accessBpTemp != null)
				{
					ops.Temperature1  = accessBpTemp.BaseplateTemperature_AsTemp;
				}
				IAccessInternalTemperature accessInternalTemp = laser as IAccessInternalTemperature;
				if (accessInternalTemp != null)
				{
					ops.Temperature2 = accessInternalTemp.InternalTemperature_AsTemp;
				}
			}
			catch (System.IO.IOException)
			{
				laser.DisconnectThisDevice();
				return;
			}
			catch (System.InvalidOperationException)
			{
				laser.DisconnectThisDevice();
				return;
			}
			catch(Exception ex)
			{
				InvokeReportError("Ops Refresh ignoring: " + ex.Message);
				laser.DisconnectThisDevice();
				return;
			}

			// Invoke runs the update on the form's thread and waits for it. OpsParamsArgs supplies
			// ops as the single argument.
			this.Invoke(new UpdateOperatingParametersDelegate(this.UpdateOperatingParameters), OpsParamsArgs);
		}

		private void UpdateOperatingParameters(OperatingParameters ops)
		{
			if(ops.DiodeTemperature != null)
				this.DiodeSetTempSlider.Value = ops.DiodeTemperature.ToDefaultScale.Value;
			if (ops.Temperature1 != null)
				this.OpsTemperatureGraph1.Value = ops.Temperature1.ToDefaultScale.Value;
			if (ops.Temperature2 != null)
				this.OpsTemperatureGraph2.Value = ops.Temperature2.ToDefaultScale.Value;

			// While the laser is disabled, both sliders show zero whatever was read.
			if (ops.LaserEnabled)
			{
				this.PowerSlider.Value = ops.OutputPowerLevel;

				float diodeCurrentValue = ops.OutputCurrentLevel;
				this.CurrentSlider.Value = diodeCurrentValue;

				this.IndicateCdrhDelay();
			}
			else
			{
				this.PowerSlider.Value = 0.0f;
				this.CurrentSlider.Value = 0.0f;
			}
			this.SelectedLaser_IndicateEmissionStatus(this.buttonLaserStartStop);
		}


		#endregion

		#region Diode Temp

		private void DiodeSetTempSlider_ValueChanged(float value)
		{
			// The set point is written only in calibration mode. The slider value is turned into a
			// temperature with Temperature.NewTemperature.
			IAccessDiodeTemperatureSetPoint setPointLaser = this.SelectedLaser as IAccessDiodeTemperatureSetPoint;
			if (setPointLaser != null && this.SelectedLaser.CalibrationMode)
			{
				SafeAccess.Action("DiodeSetPointTemperature.Set",()=>setPointLaser.DiodeSetPointTemperature_AsTemp = Temperature.NewTemperature(value));
			}
		}

		private void enterSetPointValueToolStripMenuItem_Click(object sender, EventArgs e)
		{
			IAccessDiodeTemperatureSetPoint setPointLaser = this.SelectedLaser as IAccessDiodeTemperatureSetPoint;
			// This is not gated on calibration mode. UpdateOperatingControls only shows the menu
			// item in that mode. The laser is written and the slider moved only on OK with a
			// parsed result.
			if (setPointLaser != null)
			{
				using EnterDiodeSetpoint dlg = new EnterDiodeSetpoint();
				dlg.DiodeTemp = SafeAccess.Temp("DiodeTemperature",()=>setPointLaser.DiodeTemperature_AsTemp).ToStringEx();
				dlg.SetPoint = SafeAccess.Temp("DiodeSetPointTemperature",()=>setPointLaser.DiodeSetPointTemperature_AsTemp).ToStringEx();
				dlg.ShowDialog();
				if (dlg.DialogResult == DialogResult.OK && dlg.Result != null)
				{
					SafeAccess.Action("DiodeSetPointTemperature.Set",()=>setPointLaser.DiodeSetPointTemperature_AsTemp = dlg.Result);
					DiodeSetTempSlider.SliderValue = dlg.Result.Value;
				}
			}
		}
		#endregion

		#region Operating Modes

		private void OpModeCombo_Initialize()
		{
			if (this.SelectedLaser != null)
			{
				// The Tag holds an OpModeComboInitSetting as a cache marker. The list is rebuilt
				// only when the marker is absent or Obsolete for the current laser.
				OpModeComboInitSetting opModeSetting = this.OpModeCombo.Tag as OpModeComboInitSetting;

				bool noAllOperatingModes = this.SelectedLaser.CalibrationMode;
				OperatingModeTuple desiredOpmode = this.SelectedLaser.OperatingMode_AsTuple;


				// If the list of operating modes is not built yet, do it now.
				// It may also not be valid if the user toggles cal modes while
				// we are showing devices.
				if (opModeSetting == null || opModeSetting.Obsolete(SelectedLaser))
				{
					this.OpModeCombo.Items.Clear();
					foreach (OperatingModeTuple opMode in this.SelectedLaser.OperatingModesSupported)
					{
						this.OpModeCombo.Items.Add(opMode);
					}
					// The current mode is added even when it is not in the supported list, so the
					// combo can show it. A laser that reports no mode adds nothing.
					if (desiredOpmode != null && !OpModeCombo.Items.Contains(desiredOpmode))
					{
						OpModeCombo.Items.Add(desiredOpmode);
					}
					this.OpModeCombo.SelectedItem = desiredOpmode;
					this.OpModeCombo.Tag = new OpModeComboInitSetting(this.SelectedLaser);
					this.OpModeCombo.Enabled = this.SelectedLaser is IOperatingModeReadWrite;
				}
			}
		}

		public void OpModeCombo_SetOperatingMode(OperatingModeTuple mode)
		{
			// The flag is set around the assignment because the SelectedIndexChanged handler runs
			// during it, sees the flag and skips writing the mode back to the laser.
			SettingOperatingMode = true;
			OpModeCombo.SelectedItem = mode;
			SettingOperatingMode = false;
		}

		private void OpModeCombo_SelectedIndexChanged(object sender, EventArgs e)
		{
			if (this.SelectedLaser != null)
			{
				// Only a user's choice is written to the laser. After that the mode is read back
				// to decide which power and current controls are enabled.
				if (!SettingOperatingMode)
				{
					SelectedLaser.OperatingMode_AsTuple = (OperatingModeTuple)this.OpModeCombo.SelectedItem;
				}
				this.PowerSlider.Enabled = this.PowerLevel.Enabled =
				this.buttonSetPower.Enabled = this.buttonClearPower.Enabled = SelectedLaser.OperatingMode_AsTuple.PowerEnabled;

				this.CurrentSlider.Enabled = SelectedLaser.OperatingMode_AsTuple.CurrentEnabled;
				this.UpdateStatusBar();
			}
		}

		#endregion
		
		#region Power Settings

		private void PowerSlider_ValueChanged(float value)
		{
			// Values above the laser's maximum power are clamped. RecursiveSliderUpdate stops the
			// write-back from re-entering this clamp. Example: maximum 100, drag to 105: the
			// slider is set back to 100 and the text shows 100.
			if (this.SelectedLaser != null && ! RecursiveSliderUpdate)
			{
				if (value > this.SelectedLaser.MaximumPower_AsReal_mW)
				{
					value = this.SelectedLaser.MaximumPower_AsReal_mW;

					RecursiveSliderUpdate = true;
					this.PowerSlider.SliderValue = value;
					RecursiveSliderUpdate = false;
				}
				this.SetPowerLevelText(value);
			}
		}

		private void CurrentSlider_ValueChanged(float value)
		{
			// The current slider also writes its value into the power text box.
			SetPowerLevelText(value);
		}

		private void SetPowerLevelText(float value)
		{
			SetPowerLevelText(value.ToString());
		}

		private void SetPowerLevelText(string text)
		{
			this.PowerLevel.Text = text;
		}

		private void PowerLevel_TextChanged(object sender, EventArgs e)
		{
			IndicatePendingPowerSetting();
		}

		private void PowerLevel_KeyPress(object sender, KeyPressEventArgs e)
		{
			switch (e.KeyChar)
			{
			// Enter applies the typed level and Escape (27) reverts it. Handled stops the default
			// key processing.
			case '\r':
				this.buttonSetPower_Click(sender,null);
				e.Handled = true;
				break;
			case (char)27:
				buttonClearPower_Click(sender,null);
				e.Handled = true;
				break;
			}
		}

		private void SetPowerLevel(string level)
		{
			if (this.SelectedLaser != null)
			{
				try
				{
					// A value the laser rejects with RenvoLix is ignored. The caller then
					// reads back the laser's actual level.
					this.SelectedLaser.PowerLevel_mW = level;
				}
				catch (RenvoLix)
				{
				}
			}
		}
		private void buttonSetPower_Click(object sender, EventArgs e)
		{
			if (SelectedLaser != null)
			{
				SetPowerLevel(PowerLevel.Text);
				// The level is read back after the set, so the slider shows the laser's actual
				// level even if the typed value was rejected.
				this.PowerSlider.SliderValue = this.SelectedLaser.PowerLevel_AsReal_mW;
				ClearPendingPowerSetting();
			}
		}

		private void buttonClearPower_Click(object sender, EventArgs e)
		{
			if (SelectedLaser != null)
			{
				// Reverts the text and the slider to the laser's current level and clears the
				// pending highlight.
				this.PowerSlider.SliderValue = this.SelectedLaser.PowerLevel_AsReal_mW;
				PowerLevel.Text = this.PowerSlider.SliderValue.ToString();
				ClearPendingPowerSetting();
			}
		}

		private void IndicatePendingPowerSetting()
		{
			// Yellow marks typed text that hasn't been applied. Programmatic text changes also
			// trigger it, so callers clear it afterwards.
			this.PowerLevel.BackColor = Color.Yellow;
		}

		private void ClearPendingPowerSetting()
		{
			this.PowerLevel.BackColor = SystemColors.Window;
		}
		#endregion

		#endregion
	}
}
