using System;
using System.Threading;
using System.Windows.Forms;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor
{
	/// <summary>
	/// Asks before committing calibration changes to the laser's permanent memory, then runs the
	/// commit: first the caller's own save step (for example writing a power table), then the
	/// laser's calibration commit of CalCommitSection (all sections when none is set). The commit
	/// runs off the UI thread, since the laser may be silent for several seconds; the dialog closes
	/// with OK when it succeeds and stays open showing the error when it fails.
	/// </summary>
	public class CalCommitForm : Form
	{
		protected Form MainForm;
		private readonly IPowerCalibration Laser;
		private readonly Action OnCommit;
		private bool Committing;

		/// <summary>
		/// The calibration section to commit, e.g. "3" for modulation or "4" for the photodiode
		/// table. Unset means all sections.
		/// </summary>
		public string CalCommitSection { get; set; }

		public CalCommitForm(IPowerCalibration laser, Action onCommit)
		{
			InitializeComponent();
			Laser = laser;
			OnCommit = onCommit;
			MainForm = BravaTor.TheMainForm;
		}

		private void CalCommitForm_Load(object sender, EventArgs e)
		{
			FormHelper.LoadOffset(this, MainForm, Properties.Settings.Default.CalCommitFormOffset);
		}

		private void CalCommitForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			// The laser must not be left half committed, so the dialog stays until the commit ends.
			if (Committing)
			{
				e.Cancel = true;
				return;
			}
			if (MainForm != null)
				Properties.Settings.Default.CalCommitFormOffset = FormHelper.SaveOffset(this, MainForm);
		}

		private void buttonCommit_Click(object sender, EventArgs e)
		{
			Committing = true;
			buttonCommit.Enabled = buttonCancel.Enabled = false;
			UseWaitCursor = true;
			labelStatus.Text = "Committing calibration to the laser -- please wait";

			var worker = new Thread(CommitThread) { IsBackground = true, Name = "Calibration Commit" };
			worker.Start();
		}

		// runs on other than the UI thread
		private void CommitThread()
		{
			string error = null;
			try
			{
				if (OnCommit != null)
					OnCommit();

				ICalibrationCommit commit = Laser as ICalibrationCommit;
				if (commit == null)
					throw new InvalidOperationException("The selected laser cannot commit calibration changes");
				commit.CalibrationCommit(CalCommitSection ?? commit.CalCommitSectionAll);
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}
			BeginInvoke((Action<string>)CommitDone, error);
		}

		private void CommitDone(string error)
		{
			Committing = false;
			UseWaitCursor = false;
			if (error == null)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			labelStatus.Text = "Commit failed: " + error;
			buttonCancel.Text = "Close";
			buttonCancel.Enabled = true;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelPrompt = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonCommit = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(12, 12);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(336, 44);
			this.labelPrompt.TabIndex = 0;
			this.labelPrompt.Text = "Commit the calibration changes to the laser's permanent memory?  Do not switch the laser off or disconnect it while the commit runs.";
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(12, 60);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(336, 32);
			this.labelStatus.TabIndex = 1;
			// 
			// buttonCommit
			// 
			this.buttonCommit.Location = new System.Drawing.Point(192, 98);
			this.buttonCommit.Name = "buttonCommit";
			this.buttonCommit.Size = new System.Drawing.Size(75, 23);
			this.buttonCommit.TabIndex = 2;
			this.buttonCommit.Text = "Commit";
			this.buttonCommit.UseVisualStyleBackColor = true;
			this.buttonCommit.Click += new System.EventHandler(this.buttonCommit_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(273, 98);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// CalCommitForm
			// 
			this.AcceptButton = this.buttonCommit;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 133);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonCommit);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CalCommitForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Commit Calibration Changes";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CalCommitForm_FormClosing);
			this.Load += new System.EventHandler(this.CalCommitForm_Load);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button buttonCommit;
		private System.Windows.Forms.Button buttonCancel;
	}
}
