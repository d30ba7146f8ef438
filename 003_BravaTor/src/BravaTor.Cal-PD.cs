/*
 * Runs the photodiode calibration page. It fills a 13-row grid from the laser's power and
 * photodiode calibration tables, steps through the rows by hand or on a worker thread, and writes
 * the chosen Pfo DAC settings back to the device or to a text file. Column 0 holds the row index,
 * column 1 the row's target photodiode count, column 2 the live reading and column 3 the Pfo DAC
 * setting. While live updates are on, CalPdPage_FetchStatus reads the device and hands the values
 * to CalPdPage_StatusUpdate on the UI thread, which writes them into the current row.
 * CalPdPage_StatusUpdate also signals CalPdPage_StableValueAvailable once the buffered readings
 * settle. The auto-fill workers move the DAC through CalPdPage_GetStableValue and block on that
 * event, so CalPdPage_Initialize must have created it before any fill starts.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using System.Diagnostics;

using ConnectionLibrary;

namespace BravaTor
{
	public partial class BravaTor:Form
	{
		/// <summary>
		/// The laser this page drives. It is null when the selected device is not an LX_Laser, and
		/// then the tables are not loaded and commit does nothing.
		/// </summary>
		private ConnectionLibrary.LX_Laser CalPdPage_SelectedDevice;

		/// <summary>
		/// Both tables are reloaded from the device on each initialize. The power table supplies
		/// each row's target count, and the photodiode table holds the settings that commit writes
		/// back.
		/// </summary>
		private ConnectionLibrary.PhotodiodeCalibrationTable CalPdPage_PdCalTable = null;
		private ConnectionLibrary.PowerCalbrationTable CalPdPage_PowerCalTable = null;

		/// <summary>
		/// Number of rows in use, counting the first row whose target count is 0; rows past it are
		/// neither auto-filled nor saved.
		/// </summary>
		int CalPdPage_ItemCount = 0;
		/// <summary>
		/// Row being filled; live readings and auto-fill results are written into this row.
		/// </summary>
		int CalPdPage_CurIndex = 0;
		/// <summary>
		/// Largest standard deviation of the buffered readings that still counts as stable.
		/// </summary>
		double CalPdPage_MaxSigma = 0.2;
		bool CalPdPage_Modified = false;
		/// <summary>
		/// Set while code refills the grid so the validation handler ignores those writes.
		/// </summary>
		bool CalPdPage_Suspend_CellValidating = false;
		/// <summary>
		/// Non-null while an auto-fill step runs; the status update then shows its state in the
		/// status box.
		/// </summary>
		LinearInterpolator CalPdPage_Interpolator = null;

		/// <summary>
		/// Loads a power calibration table from a text file into the manual-calibration grid, not
		/// into the device. The folder and file name are remembered for the next dialog, and Save
		/// and Abandon are enabled so the loaded values can be kept or dropped.
		/// </summary>
		private void buttonManCalLoadFile_Click(object sender, EventArgs e)
		{
			ConnectionLibrary.PowerCalbrationTable PowerCalTable = new ConnectionLibrary.PowerCalbrationTable();
			OpenFileDialog dlg = new OpenFileDialog();

			dlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.InitialDirectory = Properties.Settings.Default.FileLoadFolder;
			dlg.FileName = Properties.Settings.Default.CalTabFilename;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				string filename = Path.GetFullPath(dlg.FileName);

				Properties.Settings.Default.FileLoadFolder = Path.GetDirectoryName(filename);
				Properties.Settings.Default.CalTabFilename = filename;

				PowerCalTable.LoadFromFile(filename);
				PowerCalTable.SaveToGrid(dataGridViewLaserPowerCalTable);
				
                buttonManCalAbandonChanges.Enabled = buttonManCalSaveChanges.Enabled = true;
			}
		}

		private void buttonManCalResetDevice_Click(object sender, EventArgs e)
		{
            ResetDevice(SelectedLaser);
        }

		private void CalPdPage_SelectedIndexChanged(object sender, SelectionOrPageChangedEventArgs e)
		{
			switch (e.Reason)
			{
				case SelectionOrPageChangedEventType.PageSelected:
                    PageDisabledForm.AuthorizeCalMode_LXModulation3(SelectedDevice as LX_Laser, "Photodiode Calibration Disabled");
					CalPdPage_Initialize();
					break;

				case SelectionOrPageChangedEventType.PageDeselecting:
					if (CalPdPage_Modified)   // Get confirmation before leaving.
					{
                        // Commit or abandon runs as the user chooses, and the prompt's result can
                        // cancel the page change so the user stays here.
                        e.Cancel = PageDisabledForm.PromptUserToSaveCalibrationChanges(() => CalPdPage_CommitChangesButton_Click(),
                                                                      () => CalPdPage_AbandonChangesButton_Click(), true);
					}
					break;

				case SelectionOrPageChangedEventType.PageDeselected:
                    CalPdPage_DeInitialize();

                    DeviceNames.Enabled = true;
                    PageDisabledForm.Close();
                    break;
			}
        }
		

		private void CalPdPage_Initialize()
		{
			// A new event is created on every call. Abandon and Commit call this without
			// CalPdPage_DeInitialize, so the previous one is closed here too.
			CalPdPage_StableValueAvailable?.Close();
			CalPdPage_StableValueAvailable = new System.Threading.ManualResetEvent(false);
			CalPdPage_ValueUpdate_Active = false;
			CalPdPage_AutoFill_Active = false;
			CalPdPage_AutoFill_Terminate = false;
			CalPdPage_CurIndex = 0;
			CalPdPage_Modified = false;

			InitDataGridViewCellStyles(CalPdPage_Grid);

			CalPdPage_StartNewButton.Enabled = false;
            SelectedLaser_IndicateEmissionStatus(CalPdPage_OnOffButton);
            
			CalPdPage_IndicateAddClearButtonsEnablement();

			CalPdPage_MarkModified(false);
			
			// When the page is disabled or the device is not an LX_Laser, the method stops here:
			// the grid stays blank and Start New stays disabled.
			CalPdPage_SelectedDevice = SelectedDevice as LX_Laser;

			if (PageDisabledForm.Active || CalPdPage_SelectedDevice == null)
				return;

			CalPdPage_PdCalTable = CalPdPage_SelectedDevice.GetCalPfoDACTable();
			CalPdPage_PowerCalTable = CalPdPage_SelectedDevice.LoadPowerCalibrationTable();

			CalPdPage_LoadGridFromTables();
			
			// Puts the device into its photodiode calibration mode and turns emission on;
			// CalPdPage_DeInitialize turns the mode off again.
			CalPdPage_SelectedDevice.SpecialDigitalPhotodiodeCalMode_AsBool = true;
			SelectedLaser.LaserEnabled_AsBool = true;
			SelectedLaser_IndicateEmissionStatus(CalPdPage_OnOffButton);

			CalPdTab_PfoSlider.SliderValue = CalPdPage_SelectedDevice.CalAmodPowPfoDAC_AsInt;
			// The slider's hot threshold is the DAC value the power table gives for the red
			// threshold diode current. CalPdPage_PfoSlider_ValueChanged never sends the device
			// more than this.
			CalPdTab_PfoSlider.ThresholdHot = (float) CalPdPage_PowerCalTable.LookupDAC(SelectedLaser.DiodeCurrentThresholdRed_AsReal);
        
            CalPdPage_StartNewButton.Enabled = true;
		}

		private void CalPdPage_DeInitialize()
		{
			// Live updates stop before the event is closed, so CalPdPage_StatusUpdate, which runs
			// on the same UI thread, no longer signals it.
			CalPdPage_ValueUpdate_Active = false;
			CalPdPage_StableValueAvailable.Close();

			if (CalPdPage_SelectedDevice != null)
				CalPdPage_SelectedDevice.SpecialDigitalPhotodiodeCalMode_AsBool = false;
		}

		private void CalPdPage_MarkModified(bool modified = true) 
		{
			// One flag drives both the unsaved-changes prompt and the Commit and Abandon buttons,
			// so they always agree.
			CalPdPage_Modified = CalPdPage_AbandonChangesButton.Enabled = CalPdPage_CommitChangesButton.Enabled = modified;
		}

		private void CalPdPage_IndicateAddClearButtonsEnablement()
		{
            // Clear needs a row above 0 to step back to, and Add needs a row before the last
            // in-use row. Example: with ItemCount 5, Add is enabled at CurIndex 0 to 3 and
            // disabled at 4.
            CalPdPage_ClearNewButton.Enabled = CalPdPage_CurIndex > 0 && CalPdPage_SelectedDevice != null;
            CalPdPage_AddNewButton.Enabled = CalPdPage_CurIndex >= 0 && CalPdPage_CurIndex < CalPdPage_ItemCount - 1 && CalPdPage_SelectedDevice != null;
        }

		private void CalPdPage_EnableButtons(bool enabled, Button button, string label)
		{
			// Every page button is switched together; then the given button alone is re-enabled
			// and relabelled, so during an auto-fill it serves as the stop control.
			CalPdPage_ClearNewButton.Enabled = CalPdPage_AddNewButton.Enabled = CalPdPage_AutoFillTableButton.Enabled = CalPdPage_AutoFillSettingButton.Enabled = CalPdPage_AbandonChangesButton.Enabled = CalPdPage_CommitChangesButton.Enabled = CalPdPage_StartNewButton.Enabled = CalPdPage_LoadFileButton.Enabled = CalPdPage_SaveFileButton.Enabled = enabled;
			button.Enabled = true;
			button.Text = label;
		}

		private void CalPdPage_UpdateCurrentCell()
		{
			CalPdPage_Grid.CurrentCell = CalPdPage_Grid[3, CalPdPage_CurIndex];
		}

		private void CalPdPage_IndicateStatus(string status)
		{
			CalPdPage_StatusTextbox.Text = status;
		}

		private void CalPdPage_FetchStatus()	
		{
            // Runs only while the laser is enabled and live updates are on. A read failure is
            // reported and disconnects the device. Control.Invoke waits for CalPdPage_StatusUpdate
            // to finish, so the one parameter object in CalPdStatusUpdateParamsArgs can be reused
            // on the next poll. An ObjectDisposedException from Invoke, raised once the form is
            // disposed, is ignored.
            if (SelectedLaser != null && SelectedLaser.LaserEnabled_AsBool && CalPdPage_ValueUpdate_Active)
            {
                CalPdStatusUpdateParameters Par = CalPdStatusUpdateParamsArgs[0];

                try
                {
                    Par.CalibrationPhotoDiodeCurrentADCAsInt = CalPdPage_SelectedDevice.CalibrationPhotoDiodeCurrent_AsInt;
                    Par.CalAmodPowPfoDAC_AsInt = CalPdPage_SelectedDevice.CalAmodPowPfoDAC_AsInt;
                }
                catch (Exception error)
                {
                    InvokeReportError("Exception updating CalPdPage: " + error.Message);
                    Device d = CalPdPage_SelectedDevice;
                
                    if (d != null)
                        d.DisconnectThisDevice();

                    return;
                }

                try
                {
                    this.Invoke((Action<CalPdStatusUpdateParameters>)CalPdPage_StatusUpdate, CalPdStatusUpdateParamsArgs);
                }
                catch (ObjectDisposedException)
                {
                }
            }
        }

		// runs on the UI thread 
		private void CalPdPage_StatusUpdate(CalPdStatusUpdateParameters csup) 
		{
			// Each reading goes into the sample buffer. Once the buffer is full and its standard
			// deviation is below CalPdPage_MaxSigma, a worker waiting in CalPdPage_GetStableValue
			// is released.
			if (CalPdPage_ValueUpdate_Active)
			{
				CalPdPage_Grid[3, CalPdPage_CurIndex].Value = csup.CalAmodPowPfoDAC_AsInt;
				CalPdPage_Grid[2, CalPdPage_CurIndex].Value = csup.CalibrationPhotoDiodeCurrentADCAsInt;

				// This lock is shared with CalPdPage_GetStableValue on the worker thread, which
				// clears and reads the same buffer.
				lock (CalPdPage_Sequence)
				{
					CalPdPage_Sequence.Add(csup.CalibrationPhotoDiodeCurrentADCAsInt);

					if (CalPdPage_Sequence.Full && CalPdPage_Sequence.StdDev < CalPdPage_MaxSigma)
						CalPdPage_StableValueAvailable.Set();
				}

				if (CalPdPage_AutoFill_Active && CalPdPage_Interpolator != null)
					CalPdPage_StatusTextbox.Text = CalPdPage_Interpolator.ToString() + " \u03C3=" + CalPdPage_Sequence.StdDev.ToString("F2");
			}
		}

		// runs on other than the UI thread 
		private int CalPdPage_GetStableValue(int x)
		{
            // Sets the DAC to x, drops samples taken at the old setting and moves the slider
            // without writing back to the device. It then blocks until a stable reading arrives
            // and returns the latest sample. Because readings land in the current row, the last
            // call for a row leaves that row holding its final setting and reading.
            CalPdPage_SelectedDevice.CalAmodPowPfoDAC_AsInt = x;

			lock (CalPdPage_Sequence)
			{
				CalPdPage_Sequence.Clear();
			}

			Invoke((Action<float>)CalPdPage_PfoSlider_ChangeValue, x);
			// Reset comes after the samples are cleared, so a signal raised by readings taken
			// before the DAC change cannot end the wait. A stop request sets the event too, so
			// it ends the wait; one made before the Reset skips it.
			CalPdPage_StableValueAvailable.Reset();
			if (!CalPdPage_AutoFill_Terminate)
				CalPdPage_StableValueAvailable.WaitOne();

			// The AutoFillInitException unwinds to the worker's thread method, which reports its
			// message.
			if (CalPdPage_AutoFill_Terminate)
				throw new AutoFillInitException("Auto Fill stopped by user request");

			lock (CalPdPage_Sequence)
			{
				return CalPdPage_Sequence.Last;
			}
		}

		private void CalPdPage_PfoSlider_ChangeValue(float value)
		{
			// The flag makes the slider's change handler skip this programmatic move, so the DAC
			// is not written a second time.
			RecursiveSliderUpdate = true;
			CalPdTab_PfoSlider.SliderValue = value;
			RecursiveSliderUpdate = false;
		}

		private void CalPdPage_PfoSlider_ValueChanged(float value)
		{
			if ((CalPdPage_SelectedDevice != null) && !RecursiveSliderUpdate) 
            {
                // Values above the hot threshold are pulled back to it. Example: with threshold
                // 40000, a drag to 50000 sends 40000 and moves the slider back to 40000.
                if (value > CalPdTab_PfoSlider.ThresholdHot)
                {
                    value = CalPdTab_PfoSlider.ThresholdHot;
                    CalPdTab_PfoSlider.SliderValue = value;
                }

				CalPdPage_SelectedDevice.CalAmodPowPfoDAC_AsInt = (int) value;
			}
		}

		// CALIBRATION - Enable & Disable lasers
		private void CalPdPage_OnOffButton_Click(object sender, EventArgs e)
		{
			// Toggles emission and refreshes the button's indicator; with no device it does
			// nothing.
			if(CalPdPage_SelectedDevice != null)
			{
				if (CalPdPage_SelectedDevice.LaserEnabled_AsBool)
				{
					CalPdPage_SelectedDevice.LaserEnabled_AsBool = false;
				}
				else
				{
					CalPdPage_SelectedDevice.LaserEnabled_AsBool = true;
				}
				SelectedLaser_IndicateEmissionStatus(CalPdPage_OnOffButton);
			}
		}

	   private void CalPdPage_MaxSigmaTextBox_TextChanged(object sender, EventArgs e)
		{
			Double.TryParse(CalPdPage_MaxSigmaTextBox.Text, out CalPdPage_MaxSigma);
		}

		private void CalPdPage_Grid_CurrentCellChanged(object sender, EventArgs e)
		{
		}

		private void CalPdPage_Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (CalPdPage_Suspend_CellValidating)
				return;

			if (e.ColumnIndex != 3) // solicit Pfo value
				return; 

			if (e.FormattedValue.ToString() == "") // blank column for Pfo value is OK
				return;

			int i;

			// Only column 3 is checked. A blank or a whole number passes; any other text is
			// refused, and the cell stays in edit.
			if (!Int32.TryParse(e.FormattedValue.ToString(), out i))
				e.Cancel = true;
		}

		private void CalPdPage_Grid_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
		}

		private void CalPdPage_StartNewButton_Click(object sender, EventArgs e)
		{
			CalPdTab_PfoSlider.SliderValue = 65535;
			CalPdPage_Grid.ReadOnly = false;

			// -1 so that the Add call below advances to row 0 and selects it.
			CalPdPage_CurIndex = -1;

			CalPdPage_AddNewButton_Click();   

			CalPdPage_ValueUpdate_Active = true;
			CalPdPage_MarkModified(true);

			CalPdPage_IndicateAddClearButtonsEnablement();
			CalPdPage_AutoFillSettingButton.Enabled = CalPdPage_AutoFillTableButton.Enabled = true;
		}

		private void CalPdPage_AddNewButton_Click(object sender = null, EventArgs e = null)
		{
			// Advances one row but never past the last grid row.
			if (CalPdPage_CurIndex < CalPdPage_Grid.RowCount - 1)
			{
				CalPdPage_CurIndex++;
				CalPdPage_UpdateCurrentCell();
				CalPdPage_IndicateAddClearButtonsEnablement();
			}
		}

		private void CalPdPage_ClearNewButton_Click(object sender, EventArgs e)
		{
			// Blanks the current row's reading and setting, then steps back; row 0 is never
			// cleared this way.
			if (CalPdPage_CurIndex > 0)
			{
				CalPdPage_Grid[2, CalPdPage_CurIndex].Value = "";
				CalPdPage_Grid[3, CalPdPage_CurIndex].Value = "";

				CalPdPage_CurIndex--;

				CalPdPage_UpdateCurrentCell();
				CalPdPage_IndicateAddClearButtonsEnablement();
			}
		}

		private void CalPdPage_AbandonChangesButton_Click(object sender = null, EventArgs e = null)
		{
			// Reloads both tables from the device, discarding grid edits.
			CalPdPage_Initialize();
		}

		private void CalPdPage_CommitChangesButton_Click(object sender = null, EventArgs e = null)
		{
			if (CalPdPage_SelectedDevice == null)
				return;

			// Live updates stop first so no reading overwrites the grid while it is copied.
			CalPdPage_ValueUpdate_Active = false;

			CalPdPage_SaveGridToTable(CalPdPage_PdCalTable);
			CalPdPage_SelectedDevice.SaveCalPfoDACTable(CalPdPage_PdCalTable);

			CalCommitForm Com = new CalCommitForm(CalPdPage_SelectedDevice, null)
			{
				CalCommitSection = "4"
			};

            try
            {
                Com.ShowDialog();
            }
            finally
            {
                Com.Dispose();
            }

            // After the commit dialog closes, the page reloads from the device.
            CalPdPage_Initialize();
		}

		void CalPdPage_LoadGridFromTables()
		{
			// Validation is suspended while code writes the cells.
			CalPdPage_Suspend_CellValidating = true;
			
			CalPdPage_ClearGrid();

			if (CalPdPage_SelectedDevice != null)
			{
				CalPdPage_Grid.RowCount = 13;

				for (int i = 0; i < CalPdPage_Grid.RowCount; i++)
				{
					CalPdPage_Grid[0, i].Value = i;
					CalPdPage_Grid[1, i].Value = CalPdPage_PowerCalTable[i].PdCount;
					CalPdPage_Grid[2, i].Value = "";
					CalPdPage_Grid[3, i].Value = CalPdPage_PdCalTable[i];

					// The first row whose target count is 0 ends the table and sets
					// CalPdPage_ItemCount. Example: targets 900, 600, 300, 0 give ItemCount 4, and
					// rows 4 to 12 keep the blanks from CalPdPage_ClearGrid.
					if (CalPdPage_PowerCalTable[i].PdCount == 0)
					{
						CalPdPage_ItemCount = i + 1;
						break;
					}
				}
			}
			
			// Lock out direct editing of grid
			CalPdPage_Grid.ReadOnly = true;

			CalPdPage_Suspend_CellValidating = false;
		}

		void CalPdPage_ClearGrid()
		{
			CalPdPage_Grid.RowCount = 13;

			for (int i = 0; i < CalPdPage_Grid.RowCount; i++)
			{
				CalPdPage_Grid[0, i].Value = "";
				CalPdPage_Grid[1, i].Value = "";
				CalPdPage_Grid[2, i].Value = "";
				CalPdPage_Grid[3, i].Value = "";
			}
		}

		void CalPdPage_SaveGridToTable(ConnectionLibrary.PhotodiodeCalibrationTable PdCalTable)
		{
			// Only rows up to the zero-target row are copied, and a column-3 cell that does not
			// hold an int, such as a blank, becomes 0.
			for (int i = 0; i < CalPdPage_ItemCount; i++)
			{
				object value = CalPdPage_Grid[3, i].Value;
				PdCalTable[i] = value is int ? (int)value : 0;
			}

			PdCalTable.Clear(CalPdPage_ItemCount);
		}

		void CalPdPage_LoadFileButton_Click(object sender, EventArgs e)
		{
			// Loads Pfo settings from a text file into the table and grid. The page is marked
			// modified because nothing has been written to the device yet.
			OpenFileDialog dlg = new OpenFileDialog();
			
			dlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.InitialDirectory = Properties.Settings.Default.FileLoadFolder;

			dlg.FileName = Properties.Settings.Default.PdCalTabFilename;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				string filename = Path.GetFullPath(dlg.FileName);

				CalPdPage_PdCalTable.LoadFromFile(filename);
				CalPdPage_LoadGridFromTables();
				CalPdPage_MarkModified(true);
			}
		}

		void CalPdPage_SaveFileButton_Click(object sender, EventArgs e)
		{
			// Unsaved grid edits are copied into the table first, so the file gets what the grid
			// shows.
			if (CalPdPage_Modified)
				CalPdPage_SaveGridToTable(CalPdPage_PdCalTable);

			SaveFileDialog dlg = new SaveFileDialog();

			dlg.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			dlg.FilterIndex = 1;
			dlg.RestoreDirectory = true;
			dlg.InitialDirectory = Properties.Settings.Default.FileSaveFolder;

			dlg.FileName = Properties.Settings.Default.PdCalTabFilename;

			if (dlg.ShowDialog() == DialogResult.OK)
			{
				string filename = Path.GetFullPath(dlg.FileName);

				Properties.Settings.Default.FileSaveFolder = Path.GetDirectoryName(filename);
                Properties.Settings.Default.PdCalTabFilename = filename;

				CalPdPage_PdCalTable.SaveToFile(filename);
			}
		}

		private void CalPdPage_AutoFillSettingButton_Click(object sender, EventArgs e)
		{
			// While a fill runs, this button stops it. Setting the event wakes a worker blocked in
			// CalPdPage_GetStableValue, which then throws. The button stays disabled until
			// CalPdPage_AutoFillSetting_Done runs.
			if (CalPdPage_AutoFill_Active)
			{
				CalPdPage_AutoFill_Terminate = true;
				CalPdPage_StableValueAvailable.Set();
				CalPdPage_AutoFillSettingButton.Enabled = false;
				return;
			}

			// Otherwise it fills the current row on a thread-pool thread, with the other buttons
			// off.
			CalPdPage_AutoFill_Terminate = false;
			CalPdPage_AutoFill_Active = true;
			CalPdPage_EnableButtons(false, CalPdPage_AutoFillSettingButton, "Stop Auto Fill");
			ThreadPool.QueueUserWorkItem(CalPdPage_AutoFillSettingThread);
		}

		private void CalPdPage_AutoFillSetting_Done(string message)
		{
			CalPdPage_EnableButtons(true, CalPdPage_AutoFillSettingButton, "Auto Fill Setting");
			CalPdPage_AutoFill_Active = false;
			CalPdPage_Interpolator = null;
			CalPdPage_StatusTextbox.Text = message;
		}

		private void CalPdPage_AutoFillSettingThread(Object unusedAr = null)
		{
			// The message returns to the UI thread through Invoke; a stop or a failed start
			// replaces it with the exception text.
			string result = "Done Auto Fill Table Row";

			try
			{
				CalPdPage_AutoFillSetting();
			}
			catch (AutoFillInitException x)
			{
				result = x.Message;
			}

			Invoke((Action<string>)CalPdPage_AutoFillSetting_Done, result);
		}


		private void CalPdPage_AutoFillSetting()
		{
			// The current row's target count is the reading the search aims for.
			int target = CalPdPage_PowerCalTable[CalPdPage_CurIndex].PdCount;

			CalPdPage_Interpolator = new LinearInterpolator(CalPdPage_GetStableValue);

			int lastX;
			int lastY;

			// Row 0 starts at full scale: if even the maximum setting reads below the target, no
			// setting can reach it and the step ends with an error.
			if (CalPdPage_CurIndex == 0)
			{
				lastX = 65535;
				lastY = CalPdPage_GetStableValue(lastX);

				if (lastY < target)
					throw new AutoFillInitException("Error: max Pd Count < Pd Target");
			}
			else
			{
				// The previous row's Pfo setting is the start. A row without a reading, as after a
				// file load, is measured at that setting.
				lastX = (int)CalPdPage_Grid[3, CalPdPage_CurIndex - 1].Value;
				lastY = CalPdPage_Grid[2, CalPdPage_CurIndex - 1].Value as int? ?? CalPdPage_GetStableValue(lastX);
			}

			// The last in-use row, whose target is 0, is extrapolated when it has two rows before
			// it. The settings and readings of those two rows are given to the interpolator, and
			// the setting it solves for reading 0 is then measured. Example: with ItemCount 5 this
			// runs at CurIndex 4 using rows 2 and 3.
			if (CalPdPage_CurIndex >= 2 && CalPdPage_CurIndex == CalPdPage_ItemCount - 1)
			{
				CalPdPage_Interpolator.Add((int)CalPdPage_Grid[3, CalPdPage_CurIndex - 2].Value, CalPdPage_Grid[2, CalPdPage_CurIndex - 2].Value as int? ?? CalPdPage_GetStableValue((int)CalPdPage_Grid[3, CalPdPage_CurIndex - 2].Value));
				CalPdPage_Interpolator.Add(lastX, lastY);
				CalPdPage_GetStableValue(CalPdPage_Interpolator.SolveForX(0));
			}
			else
			{
				// Other rows start from the previous point. The interpolator was built on
				// CalPdPage_GetStableValue, so it can take readings itself while straddling and
				// bisecting toward the target. The setting it returns is measured once more so the
				// row ends up holding it.
				CalPdPage_Interpolator.Add(lastX, lastY);
				CalPdPage_Interpolator.Straddle(target);
				CalPdPage_GetStableValue(CalPdPage_Interpolator.Bisect());
			}

			CalPdPage_Interpolator = null;
		}

		private void CalPdPage_AutoFillTableButton_Click(object sender, EventArgs e)
		{
			// Same stop logic as the single-row button.
			if (CalPdPage_AutoFill_Active)
			{
				CalPdPage_AutoFill_Terminate = true;
				CalPdPage_StableValueAvailable.Set();
				CalPdPage_AutoFillTableButton.Enabled = false;
				return;
			}

			CalPdPage_AutoFill_Terminate = false;
			CalPdPage_AutoFill_Active = true;
			CalPdPage_EnableButtons(false, CalPdPage_AutoFillTableButton, "Stop Auto Fill");
			ThreadPool.QueueUserWorkItem(CalPdPage_AutoFillTableThread);
		}

		private void CalPdPage_AutoFillTableDone(string message)
		{
			CalPdPage_EnableButtons(true, CalPdPage_AutoFillTableButton, "Auto Fill Table");

			// When the row before the current one is the zero-target row, the current row lies
			// past the table's end: live updates stop and its cells are blanked.
			if (CalPdPage_CurIndex > 0 && CalPdPage_PowerCalTable[CalPdPage_CurIndex - 1].PdCount == 0)
			{
				CalPdPage_ValueUpdate_Active = false;
				CalPdPage_Grid[3, CalPdPage_CurIndex].Value = "";
				CalPdPage_Grid[2, CalPdPage_CurIndex].Value = "";
			}

			CalPdPage_Interpolator = null;
			CalPdPage_StatusTextbox.Text = message;
		}

		// runs on other than UI thread
		private void CalPdPage_AutoFillTableThread(Object unusedArg)
		{
			string result = "Done Auto Fill Table -- adjust Zero value";

			try
			{
				// Fills rows one after another from the current row. The loop ends at the
				// zero-target row without advancing past it, or when a step throws.
				while (CalPdPage_CurIndex < CalPdPage_ItemCount)
				{
					CalPdPage_AutoFillSetting();

					if (CalPdPage_PowerCalTable[CalPdPage_CurIndex].PdCount == 0)
						break; // while

					CalPdPage_CurIndex++;
					// CurIndex changes here on the worker thread, while the grid's current cell is
					// moved on the UI thread.
					Invoke((Action)CalPdPage_UpdateCurrentCell);
				}
			}
			catch (AutoFillInitException x)
			{
				result = x.Message;
			}
			Invoke((Action<string>)CalPdPage_AutoFillTableDone, result);
		}

		private void CalPdPage_StatusTextbox_DoubleClick(object sender, EventArgs e)
		{
			// Records the photodiode's step response. The Pfo setting falls from 65535 by a factor
			// of 0.8 per step while above 10000 (65535, 52428, 41942, down to 10993: nine steps).
			// Each step is held for 6 seconds, and every 50 ms a line of elapsed ms, setting and
			// reading goes to PdCalResponse.txt in the working directory. All of this runs on the
			// UI thread, which stays busy for roughly 54 seconds.
			using (var file = File.CreateText("PdCalResponse.txt"))
			{
				var sw = Stopwatch.StartNew();

				for (int i = 65535; i > 10000; i = (int)(i * 0.8))
				{
					CalPdPage_StatusTextbox.Text = "CalPdResponse " + i;

					var start = sw.ElapsedMilliseconds;

					CalPdPage_SelectedDevice.CalAmodPowPfoDAC_AsInt = i;
					CalPdTab_PfoSlider.SliderValue = i;

					do
					{
						long tic = sw.ElapsedMilliseconds;
						file.WriteLine("{0} {1} {2}", sw.ElapsedMilliseconds, i, CalPdPage_SelectedDevice.CalibrationPhotoDiodeCurrent_AsInt);
						while (sw.ElapsedMilliseconds - tic < 50)
							System.Threading.Thread.Yield();
					}
					while (sw.ElapsedMilliseconds - start <= 6000);
				}
				CalPdPage_StatusTextbox.Text = "Done";
			}
		}
	}
	}
