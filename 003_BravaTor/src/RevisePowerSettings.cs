/*
 * Dialog that lets the user correct the actual power, and optionally the laser's nominal power,
 * when they do not fit together. The constructor reads the nominal and maximum power through
 * SafeAccess, shows the limits, and fills both boxes. OK parses both boxes, writes a changed
 * nominal power to the laser, stores the actual power and closes with OK. Cancel leaves
 * ActualPower_mW at the constructor's value.
 */
using System;
using System.Windows.Forms;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor
{
	/// <summary>
	/// Shown instead of the automatic power calibration when the actual power entered does not fit
	/// the laser's power settings. The user revises the actual power, and may revise the laser's
	/// nominal power, which OK writes to the laser. ActualPower_mW is the revised actual power after
	/// OK, and the power passed in otherwise.
	/// </summary>
	public class RevisePowerSettings : Form
	{
		/// <summary>
		/// Relative slack for values that went through text, so that a power shown as the maximum
		/// still counts as the maximum.
		/// </summary>
		public const float TOLERANCE = 0.001F;

		protected Form MainForm;
		private readonly IPowerCalibration Laser;
		private readonly float NominalPower_mW;

		/// <summary>
		/// Changes only in buttonOK_Click, so after Cancel or any other close it still holds the
		/// power passed in.
		/// </summary>
		public float ActualPower_mW { get; private set; }

		/// <summary>
		/// The calibration power must lie between the laser's nominal and maximum power: below
		/// nominal the laser could not deliver its rated power, above maximum it would be driven
		/// past its limit.
		/// </summary>
		public static bool Consistent(float nominal_mW, float max_mW, float actual_mW)
		{
			// Example: with a nominal of 100 mW and a maximum of 110 mW, the accepted range is
			// 99.9 to 110.11 mW; the slack scales with each bound.
			return actual_mW >= nominal_mW * (1 - TOLERANCE) && actual_mW <= max_mW * (1 + TOLERANCE);
		}

		public RevisePowerSettings(IPowerCalibration laser, float actualPower_mW)
		{
			InitializeComponent();
			MainForm = BravaTor.TheMainForm;
			Laser = laser;
			ActualPower_mW = actualPower_mW;

			NominalPower_mW = SafeAccess.Real("NominalPower", () => laser.NominalPower_AsReal_mW);
			Laser asLaser = laser as Laser;
			// Only a Laser supplies a maximum here; for any other IPowerCalibration the maximum
			// shown equals the nominal.
			float max_mW = asLaser != null ? SafeAccess.Real("MaximumPower", () => asLaser.MaximumPower_AsReal_mW) : NominalPower_mW;

			labelLimits.Text = String.Format("The actual power, {0} mW, must lie between the nominal power, {1} mW, and the maximum power, {2} mW.",
				actualPower_mW, NominalPower_mW, max_mW);
			// buttonOK_Click compares the parsed box against NominalPower_mW, so this text is the
			// baseline for deciding whether the user changed the nominal power.
			textBoxNominalPower.Text = NominalPower_mW.ToString();
			textBoxActualPower.Text = actualPower_mW.ToString();
		}

		private void RevisePowerSettings_Load(object sender, EventArgs e)
		{
			FormHelper.LoadOffset(this, MainForm, Properties.Settings.Default.RevisePowerSettingsFormOffset);
		}

		private void RevisePowerSettings_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (MainForm != null)
				Properties.Settings.Default.RevisePowerSettingsFormOffset = FormHelper.SaveOffset(this, MainForm);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			float nominal_mW, actual_mW;
			// If either box fails to parse, nothing is written and DialogResult stays unset, so
			// the dialog stays open for correction.
			if (!float.TryParse(textBoxNominalPower.Text, out nominal_mW) || !float.TryParse(textBoxActualPower.Text, out actual_mW))
			{
				MessageBox.Show("Enter the powers as numbers of milliwatts.", "Data Entry Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
				return;
			}

			// The nominal power is written only when the user changed it.
			if (nominal_mW != NominalPower_mW)
				SafeAccess.Action("NominalPower.Set", () => Laser.NominalPower_AsReal_mW = nominal_mW);

			ActualPower_mW = actual_mW;
			// buttonOK has no DialogResult of its own, so the dialog closes only here, after both
			// values were accepted.
			DialogResult = DialogResult.OK;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelLimits = new System.Windows.Forms.Label();
			this.labelNominalPower = new System.Windows.Forms.Label();
			this.textBoxNominalPower = new System.Windows.Forms.TextBox();
			this.labelActualPower = new System.Windows.Forms.Label();
			this.textBoxActualPower = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelLimits
			// 
			this.labelLimits.Location = new System.Drawing.Point(12, 12);
			this.labelLimits.Name = "labelLimits";
			this.labelLimits.Size = new System.Drawing.Size(336, 44);
			this.labelLimits.TabIndex = 0;
			// 
			// labelNominalPower
			// 
			this.labelNominalPower.Location = new System.Drawing.Point(12, 66);
			this.labelNominalPower.Name = "labelNominalPower";
			this.labelNominalPower.Size = new System.Drawing.Size(180, 20);
			this.labelNominalPower.TabIndex = 1;
			this.labelNominalPower.Text = "Laser Nominal Power (mW):";
			// 
			// textBoxNominalPower
			// 
			this.textBoxNominalPower.Location = new System.Drawing.Point(198, 63);
			this.textBoxNominalPower.Name = "textBoxNominalPower";
			this.textBoxNominalPower.Size = new System.Drawing.Size(150, 20);
			this.textBoxNominalPower.TabIndex = 2;
			// 
			// labelActualPower
			// 
			this.labelActualPower.Location = new System.Drawing.Point(12, 95);
			this.labelActualPower.Name = "labelActualPower";
			this.labelActualPower.Size = new System.Drawing.Size(180, 20);
			this.labelActualPower.TabIndex = 3;
			this.labelActualPower.Text = "Actual Power (mW):";
			// 
			// textBoxActualPower
			// 
			this.textBoxActualPower.Location = new System.Drawing.Point(198, 92);
			this.textBoxActualPower.Name = "textBoxActualPower";
			this.textBoxActualPower.Size = new System.Drawing.Size(150, 20);
			this.textBoxActualPower.TabIndex = 4;
			// 
			// buttonOK
			// 
			this.buttonOK.Location = new System.Drawing.Point(192, 126);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 5;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(273, 126);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 6;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// RevisePowerSettings
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 161);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxActualPower);
			this.Controls.Add(this.labelActualPower);
			this.Controls.Add(this.textBoxNominalPower);
			this.Controls.Add(this.labelNominalPower);
			this.Controls.Add(this.labelLimits);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RevisePowerSettings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Revise Power Settings";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RevisePowerSettings_FormClosing);
			this.Load += new System.EventHandler(this.RevisePowerSettings_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelLimits;
		private System.Windows.Forms.Label labelNominalPower;
		private System.Windows.Forms.TextBox textBoxNominalPower;
		private System.Windows.Forms.Label labelActualPower;
		private System.Windows.Forms.TextBox textBoxActualPower;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
