using System;
using System.Globalization;
using System.Windows.Forms;

using ConnectionLibrary;

namespace BravaTor
{
	/// <summary>
	/// Columns of the device property grids: name, units and value.
	/// </summary>
	public enum DeviceGridFields
	{
		PropertyName = 0,
		Units = 1,
		Value = 2
	}

	public partial class BravaTor
	{
		#region Calibration page cover

		private PageDisabledForm _PageDisabledForm;

		/// <summary>
		/// The cover of the calibration page shown. A closed cover is disposed, so a new one is made
		/// for the next page.
		/// </summary>
		private PageDisabledForm PageDisabledForm
		{
			get
			{
				if (_PageDisabledForm == null || _PageDisabledForm.IsDisposed)
					_PageDisabledForm = new PageDisabledForm(tabMain);
				return _PageDisabledForm;
			}
		}

		#endregion

		#region Calibration properties grid

		/// <summary>
		/// Fills the grid with the device's calibration properties for its firmware version, the
		/// advanced ones only while Show Advanced Settings is checked. Each row's first cell carries
		/// its DeviceMember. A value that cannot be read is shown as an error, and its row cannot be
		/// edited.
		/// </summary>
		protected void LoadCalGridSettings(DataGridView grid, Device device)
		{
			DeviceType type = DeviceTypes.AllKnown[device.GetType()];

			foreach (DeviceMember member in type.GetCalibrationProperties(device.FirmwareVersion_AsVersion))
			{
				if (member.IsAdvancedCalibration && !showAdvancedSettingsCalToolStripMenuItem.Checked)
					continue;

				string value;
				try
				{
					value = member.GetValue(device);
				}
				catch (Exception)
				{
					value = null;
				}

				int row = grid.Rows.Add(member.Title, member.Attr.UnitsDescription, value);
				grid[(int)DeviceGridFields.PropertyName, row].Tag = member;

				// Filling the grid raises CellValueChanged, so every value cell is restyled here.
				if (value == null || value.StartsWith("ERR"))
				{
					MarkRowReadOnly(grid, row);
					grid.Rows[row].ReadOnly = true;
					grid[(int)DeviceGridFields.Value, row].Style = ErrorStyle;
					grid[(int)DeviceGridFields.Value, row].ErrorText = value;
				}
				else
				{
					grid[(int)DeviceGridFields.Value, row].Style = grid.DefaultCellStyle;
				}
			}
		}

		/// <summary>
		/// Only the value column is checked: a temperature property needs a temperature, and a
		/// number property a whole number (hexadecimal where the property says so). Anything else is
		/// taken as typed.
		/// </summary>
		private void CalDataGridView_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			if (e.ColumnIndex != (int)DeviceGridFields.Value || e.RowIndex < 0)
				return;

			DeviceMember member = CalDataGridView[(int)DeviceGridFields.PropertyName, e.RowIndex].Tag as DeviceMember;
			if (member == null)
				return;

			string text = e.FormattedValue.ToString().Trim();
			bool valid = true;
			Temperature t;
			int i;

			if (member.IsTemperatureProperty)
				valid = Temperature.TryParse(text, out t);
			else if (member.Units == PropertyUnits.Number)
				valid = member.Attr.Hex
					? int.TryParse(text, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out i)
					: int.TryParse(text, out i);

			CalDataGridView[e.ColumnIndex, e.RowIndex].ErrorText = valid ? "" : "Not a valid " + member.Attr.UnitsDescription + " value";
			e.Cancel = !valid;
		}

		#endregion

		#region Fault panel

		private FaultsForm TheFaultsForm;

		/// <summary>
		/// The status lamps' "Show Fault Panel": shows the selected device's faults in the fault
		/// panel, which is kept and hidden, not closed, between showings.
		/// </summary>
		private void showFaultPanelToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (TheFaultsForm == null)
				TheFaultsForm = new FaultsForm(this);

			TheFaultsForm.UpdateFaults(SelectedDevice != null ? SelectedDevice.SystemFaults_AsUint : 0);
		}

		#endregion
	}
}
