/*
 * Pressing Start marks the dialog busy, disables both buttons, restarts a stopwatch and a
 * one-second timer, then hands the blocking laser call to a background thread. That thread turns
 * any exception into a string starting with "ERR " and posts the answer back with BeginInvoke, so
 * CalibrationDone touches controls only on the UI thread. The Calibrating flag is set on Start and
 * cleared in CalibrationDone, and FormClosing checks it to refuse any close in between.
 */
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor
{
	/// <summary>
	/// Runs the laser's automatic power calibration at the actual power the user measured. The
	/// laser takes up to a few minutes and answers only when done, so the run goes off the UI
	/// thread while the dialog counts the seconds; Close is available again once the laser has
	/// answered, with its answer shown.
	/// </summary>
	public class CalLaserForm : Form
	{
		protected Form MainForm;
		private readonly IPowerCalibration Laser;
		private readonly float ActualPower_mW;
		/// <summary>
		/// Restarted on each Start, so a retry after a failure counts from zero. It is stopped in
		/// CalibrationDone, so the final status shows the time the laser took.
		/// </summary>
		private readonly Stopwatch Elapsed = new Stopwatch();
		private bool Calibrating;

		public CalLaserForm(IPowerCalibration laser, float actualPower_mW)
		{
			InitializeComponent();
			MainForm = BravaTor.TheMainForm;
			Laser = laser;
			ActualPower_mW = actualPower_mW;
			labelPrompt.Text = String.Format("Press Start to calibrate the laser's power at the actual power of {0} mW.  " +
				"The laser must stay on and undisturbed until the calibration ends, which can take a few minutes.", actualPower_mW);
		}

		private void CalLaserForm_Load(object sender, EventArgs e)
		{
			FormHelper.LoadOffset(this, MainForm, Properties.Settings.Default.CalLaserFormOffset);
		}

		private void CalLaserForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The laser is busy until it answers, so the dialog stays until then.
			if (Calibrating)
			{
				e.Cancel = true;
				return;
			}
			// Reached only when the close goes ahead, so the offset is saved once for each close
			// that actually happens.
			if (MainForm != null)
				Properties.Settings.Default.CalLaserFormOffset = FormHelper.SaveOffset(this, MainForm);
		}

		private void buttonStart_Click(object sender, EventArgs e)
		{
			Calibrating = true;
			// With both buttons off and FormClosing cancelling, neither Escape (the CancelButton)
			// nor the close box can end the dialog during a run.
			buttonStart.Enabled = buttonClose.Enabled = false;
			UseWaitCursor = true;
			Elapsed.Restart();
			timerElapsed.Start();
			labelStatus.Text = "Calibrating...";

			// A background thread does not keep the process alive on its own if the application
			// exits during a run.
			var worker = new Thread(CalibrationThread) { IsBackground = true, Name = "Automatic Power Calibration" };
			worker.Start();
		}

		// runs on other than the UI thread
		private void CalibrationThread()
		{
			string result;
			// For example, 250 mW is sent as 0.25.
			try
			{
				// The laser takes the power in Watts.
				result = Laser.StartAutomaticPowerCalibration(ActualPower_mW / 1000F);
			}
			catch (Exception ex)
			{
				// The "ERR " prefix makes CalibrationDone treat an exception the same way as a
				// failure answer from the laser.
				result = "ERR " + ex.Message;
			}
			BeginInvoke((Action<string>)CalibrationDone, result);
		}

		private void CalibrationDone(string result)
		{
			timerElapsed.Stop();
			Elapsed.Stop();
			Calibrating = false;
			UseWaitCursor = false;
			buttonClose.Enabled = true;

			// A null answer, or one starting with "ERR", counts as a failure. Only then is Start
			// enabled again for a retry; after a success only Close remains.
			if (result == null || result.StartsWith("ERR"))
			{
				// "F0" rounds to whole seconds, so 83.6 s shows as "84".
				labelStatus.Text = "Calibration failed after " + Elapsed.Elapsed.TotalSeconds.ToString("F0") + " seconds: " + result;
				buttonStart.Enabled = true;
			}
			else
			{
				labelStatus.Text = "Calibration completed in " + Elapsed.Elapsed.TotalSeconds.ToString("F0") + " seconds.";
			}
		}

		private void timerElapsed_Tick(object sender, EventArgs e)
		{
			// The timer interval is 1000 ms, so this runs about once a second until
			// CalibrationDone stops the timer.
			labelStatus.Text = "Calibrating... " + Elapsed.Elapsed.TotalSeconds.ToString("F0") + " seconds";
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.labelPrompt = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.timerElapsed = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(12, 12);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(336, 56);
			this.labelPrompt.TabIndex = 0;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(12, 72);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(336, 32);
			this.labelStatus.TabIndex = 1;
			// 
			// buttonStart
			// 
			this.buttonStart.Location = new System.Drawing.Point(192, 110);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 2;
			this.buttonStart.Text = "Start";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(273, 110);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// timerElapsed
			// 
			this.timerElapsed.Interval = 1000;
			this.timerElapsed.Tick += new System.EventHandler(this.timerElapsed_Tick);
			// 
			// CalLaserForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(360, 145);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalLaserForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Automatic Power Calibration";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalLaserForm_FormClosing);
			this.Load += new System.EventHandler(this.CalLaserForm_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Timer timerElapsed;
	}
}
