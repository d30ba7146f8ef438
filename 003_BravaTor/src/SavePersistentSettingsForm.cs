/*
 * Dialog that collects the grid rows whose Value cell holds the main form's ModifiedStyle and
 * writes each one through the DeviceMember tagged on its PropertyName cell. After the writes, a
 * device implementing ICalibrationCommit commits all sections if at least one write succeeded.
 * With no failures the dialog closes with OK. Otherwise, failed cells get ErrorStyle and their
 * message, the list shows a result per row, and Cancel becomes Close.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor
{
	/// <summary>
	/// Lists the calibration grid's changed rows (those drawn in the main form's ModifiedStyle) and,
	/// on Save, writes each one to the device through the DeviceMember held in the row's first cell,
	/// then commits the calibration so that the values survive a restart. A value the device refuses
	/// is marked on the grid in ErrorStyle with the device's message; the dialog then stays open
	/// listing the results.
	/// </summary>
	public class SavePersistentSettingsForm : Form
	{
		protected BravaTor MainForm;
		private readonly DataGridView Grid;
		private readonly Device Device;
		/// <summary>
		/// These are row indexes captured at construction, so rows must keep their order while the
		/// dialog is open.
		/// </summary>
		private readonly List<int> ChangedRows = new List<int>();

		public SavePersistentSettingsForm(BravaTor mainForm, DataGridView grid, Device device)
		{
			InitializeComponent();
			MainForm = mainForm;
			Grid = grid;
			Device = device;

			for (int i = 0; i < grid.RowCount; i++)
			{
				// Styles are compared by reference, so only cells holding that very ModifiedStyle
				// object count.
				if (grid[(int)DeviceGridFields.Value, i].Style == mainForm.ModifiedStyle)
				{
					ChangedRows.Add(i);
					listBoxChanges.Items.Add(RowText(i));
				}
			}
			// With nothing to write or no device, Save stays disabled, so buttonSave_Click runs
			// only with a device.
			buttonSave.Enabled = ChangedRows.Count > 0 && device != null;
			labelPrompt.Text = ChangedRows.Count > 0
				? "Press Save to write these changed settings to the device's permanent memory."
				: "No settings have been changed.";
		}

		private string RowText(int row)
		{
			return String.Format("{0} = {1}", Grid[(int)DeviceGridFields.PropertyName, row].Value, Grid[(int)DeviceGridFields.Value, row].Value);
		}

		private void SavePersistentSettingsForm_Load(object sender, EventArgs e)
		{
			FormHelper.LoadOffset(this, MainForm, Properties.Settings.Default.SavePersistentSettingsFormOffset);
		}

		private void SavePersistentSettingsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (MainForm != null)
				Properties.Settings.Default.SavePersistentSettingsFormOffset = FormHelper.SaveOffset(this, MainForm);
		}

		private void buttonSave_Click(object sender, EventArgs e)
		{
			// Disabled first so that a second click cannot write the rows again; it stays disabled
			// after this run.
			buttonSave.Enabled = false;
			UseWaitCursor = true;
			listBoxChanges.Items.Clear();

			int failures = 0;
			foreach (int row in ChangedRows)
			{
				DataGridViewCell cell = Grid[(int)DeviceGridFields.Value, row];
				DeviceMember member = Grid[(int)DeviceGridFields.PropertyName, row].Tag as DeviceMember;
				string error = null;
				try
				{
					// A row without a DeviceMember tag is reported as a failure instead of
					// throwing.
					if (member == null)
						error = "not a device setting";
					else
						member.SetValue(Device, Convert.ToString(cell.Value));
				}
				catch (System.Reflection.TargetInvocationException ex)
				{
					// The TargetInvocationException wraps the real error, so its inner message is
					// the one shown.
					error = ex.InnerException.Message;
				}
				catch (Exception ex)
				{
					error = ex.Message;
				}

				if (error != null)
				{
					failures++;
					// ErrorStyle replaces ModifiedStyle, so a failed row is not listed when this
					// dialog is opened again.
					cell.Style = MainForm.ErrorStyle;
					cell.ErrorText = error;
				}
				listBoxChanges.Items.Add(RowText(row) + (error == null ? "  -- saved" : "  -- FAILED: " + error));
			}

			// Values written but not committed would be lost when the device restarts.
			ICalibrationCommit commit = Device as ICalibrationCommit;
			// Commit is skipped only when every write failed. For example, three rows with one
			// failure give 1 < 3, so the commit runs.
			if (commit != null && failures < ChangedRows.Count)
			{
				try
				{
					commit.CalibrationCommit(commit.CalCommitSectionAll);
				}
				catch (Exception ex)
				{
					// A failed commit counts as a failure, so the dialog stays open even when
					// every row was written.
					failures++;
					listBoxChanges.Items.Add("Commit FAILED: " + ex.Message);
				}
			}
			UseWaitCursor = false;

			if (failures == 0)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			// The dialog stays open so that the user can read the results; the renamed button
			// still closes it with Cancel.
			labelPrompt.Text = "Some settings were not saved:";
			buttonCancel.Text = "Close";
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelPrompt = new System.Windows.Forms.Label();
			this.listBoxChanges = new System.Windows.Forms.ListBox();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(12, 12);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(396, 30);
			this.labelPrompt.TabIndex = 0;
			// 
			// listBoxChanges
			// 
			this.listBoxChanges.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listBoxChanges.HorizontalScrollbar = true;
			this.listBoxChanges.IntegralHeight = false;
			this.listBoxChanges.Location = new System.Drawing.Point(12, 45);
			this.listBoxChanges.Name = "listBoxChanges";
			this.listBoxChanges.Size = new System.Drawing.Size(396, 150);
			this.listBoxChanges.TabIndex = 1;
			// 
			// buttonSave
			// 
			this.buttonSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonSave.Location = new System.Drawing.Point(252, 203);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 2;
			this.buttonSave.Text = "Save";
			this.buttonSave.UseVisualStyleBackColor = true;
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(333, 203);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// SavePersistentSettingsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(420, 238);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.listBoxChanges);
			this.Controls.Add(this.labelPrompt);
			this.MinimizeBox = false;
			this.Name = "SavePersistentSettingsForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Save Calibration Settings";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SavePersistentSettingsForm_FormClosing);
			this.Load += new System.EventHandler(this.SavePersistentSettingsForm_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.ListBox listBoxChanges;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonCancel;
	}
}
