/*
 * Runs one field recalibration of an LX_Laser on a worker thread while the UI thread keeps the
 * dialog alive. Start sets Recalibrating, disables both buttons and starts a one-second timer
 * against a stopwatch. The worker calls the laser and then posts its result to RecalibrationDone
 * on the UI thread, which clears the flag and either closes the dialog or reports the error.
 * FormClosing refuses to close while the flag is set.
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
	/// Runs the laser's analog modulation field recalibration of its power table. The laser works
	/// through its table on its own for a few minutes, so the run goes off the UI thread while a bar
	/// follows the laser's own estimate of the time. The dialog closes with OK when the laser
	/// reports success; on failure it stays open with the error, and closing it gives Cancel.
	/// </summary>
	public class AmodPowerFieldRecalForm : Form
	{
		protected Form MainForm;
		private readonly LX_Laser Laser;
		private readonly bool StartNow;
		private readonly Stopwatch Elapsed = new Stopwatch();
		private int EstimatedSeconds;
		private bool Recalibrating;

		/// <param name="startNow">Start the recalibration as soon as the dialog shows, without
		/// waiting for Start.</param>
		public AmodPowerFieldRecalForm(LX_Laser laser, bool startNow)
		{
			InitializeComponent();
			MainForm = BravaTor.TheMainForm;
			Laser = laser;
			StartNow = startNow;
		}

		private void AmodPowerFieldRecalForm_Load(object sender, EventArgs e)
		{
			FormHelper.LoadOffset(this, MainForm, Properties.Settings.Default.AnalogModCalFormOffset);
			// 0 is the fallback passed to SafeAccess.Int, so the prompt and progress bar still
			// have a number when the estimate cannot be read.
			EstimatedSeconds = SafeAccess.Int("EstimatedFieldCalTime", () => Laser.EstimatedFieldCalTime, 0);
			labelPrompt.Text = String.Format("Field recalibration measures the laser's power table again, which takes about {0} seconds.  " +
				"Keep the laser connected and do not change its settings until it ends.", EstimatedSeconds);
		}

		private void AmodPowerFieldRecalForm_Shown(object sender, EventArgs e)
		{
			if (StartNow)
				buttonStart_Click(sender, e);
		}

		private void AmodPowerFieldRecalForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The laser cannot be stopped once started, so the dialog stays until it answers.
			if (Recalibrating)
			{
				e.Cancel = true;
				return;
			}
			if (MainForm != null)
				Properties.Settings.Default.AnalogModCalFormOffset = FormHelper.SaveOffset(this, MainForm);
		}

		private void buttonStart_Click(object sender, EventArgs e)
		{
			Recalibrating = true;
			buttonStart.Enabled = buttonCancel.Enabled = false;
			UseWaitCursor = true;
			// Kept at 1 or more so a zero estimate still gives a valid bar, which then fills after
			// the first second.
			progressBarRecal.Maximum = Math.Max(1, EstimatedSeconds);
			progressBarRecal.Value = 0;
			Elapsed.Restart();
			timerProgress.Start();
			labelStatus.Text = "Recalibrating...";

			// A background thread does not keep the process running if the application exits
			// during a run.
			var worker = new Thread(RecalibrationThread) { IsBackground = true, Name = "Field Recalibration" };
			worker.Start();
		}

		// runs on other than the UI thread
		private void RecalibrationThread()
		{
			string error = null;
			try
			{
				if (!Laser.AnalogModulationFieldRecalibration())
					error = "the laser did not accept or did not complete the recalibration";
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}
			// BeginInvoke hands the result to the UI thread. Closing is refused until then, so the
			// form is still there to take it.
			BeginInvoke((Action<string>)RecalibrationDone, error);
		}

		private void RecalibrationDone(string error)
		{
			timerProgress.Stop();
			// Cleared before DialogResult is set, because setting it closes the dialog and
			// FormClosing would cancel that while Recalibrating is still true.
			Recalibrating = false;
			UseWaitCursor = false;
			if (error == null)
			{
				progressBarRecal.Value = progressBarRecal.Maximum;
				DialogResult = DialogResult.OK;
				return;
			}
			labelStatus.Text = "Field recalibration failed: " + error;
			// The button still carries DialogResult.Cancel, so Close ends the dialog with Cancel.
			buttonCancel.Text = "Close";
			buttonCancel.Enabled = true;
		}

		private void timerProgress_Tick(object sender, EventArgs e)
		{
			int seconds = (int)Elapsed.Elapsed.TotalSeconds;
			// Clamped so that a run longer than the estimate keeps the bar full. For example, at
			// 120 seconds of an estimated 90 the bar stays at 90 while the label reads 120.
			progressBarRecal.Value = Math.Min(seconds, progressBarRecal.Maximum);
			labelStatus.Text = String.Format("Recalibrating... {0} of about {1} seconds", seconds, EstimatedSeconds);
		}

		/// <summary>
		/// Disposing components also disposes timerProgress, which was created inside that
		/// container.
		/// </summary>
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
			this.progressBarRecal = new System.Windows.Forms.ProgressBar();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonStart = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.timerProgress = new System.Windows.Forms.Timer(this.components);
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(12, 12);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(336, 44);
			this.labelPrompt.TabIndex = 0;
			// 
			// progressBarRecal
			// 
			this.progressBarRecal.Location = new System.Drawing.Point(12, 62);
			this.progressBarRecal.Name = "progressBarRecal";
			this.progressBarRecal.Size = new System.Drawing.Size(336, 20);
			this.progressBarRecal.TabIndex = 1;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(12, 88);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(336, 32);
			this.labelStatus.TabIndex = 2;
			// 
			// buttonStart
			// 
			this.buttonStart.Location = new System.Drawing.Point(192, 126);
			this.buttonStart.Name = "buttonStart";
			this.buttonStart.Size = new System.Drawing.Size(75, 23);
			this.buttonStart.TabIndex = 3;
			this.buttonStart.Text = "Start";
			this.buttonStart.UseVisualStyleBackColor = true;
			this.buttonStart.Click += new System.EventHandler(this.buttonStart_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(273, 126);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 4;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// timerProgress
			// 
			this.timerProgress.Interval = 1000;
			this.timerProgress.Tick += new System.EventHandler(this.timerProgress_Tick);
			// 
			// AmodPowerFieldRecalForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 161);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonStart);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.progressBarRecal);
			this.Controls.Add(this.labelPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AmodPowerFieldRecalForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Field Power Recalibration";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AmodPowerFieldRecalForm_FormClosing);
			this.Load += new System.EventHandler(this.AmodPowerFieldRecalForm_Load);
			this.Shown += new System.EventHandler(this.AmodPowerFieldRecalForm_Shown);
			this.ResumeLayout(false);

		}

		#endregion

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.ProgressBar progressBarRecal;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button buttonStart;
		private System.Windows.Forms.Button buttonCancel;
		private System.Windows.Forms.Timer timerProgress;
	}
}
