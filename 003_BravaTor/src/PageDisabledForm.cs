using System;
using System.Drawing;
using System.Windows.Forms;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor
{
	/// <summary>
	/// The cover laid over a calibration page while the selected device cannot be calibrated
	/// there: it is the wrong kind of device, its firmware lacks the page's commands, or it is not
	/// in calibration mode. Calibration mode is the device's own state, read from it; nothing here
	/// changes it. Each AuthorizeCalMode call checks the device and either puts the cover over the
	/// page shown (Active) or takes it away (Inactive); Close takes it away when the page is left.
	/// A closed cover is disposed, so the main form makes a new one for the next page.
	/// </summary>
	public class PageDisabledForm : Form
	{
		private const string NOT_IN_CAL_MODE = "The selected device is not in calibration mode.";

		private readonly TabControl Pages;
		private bool Covering;

		/// <param name="pages">The tab control whose selected page is covered.</param>
		public PageDisabledForm(TabControl pages)
		{
			InitializeComponent();
			Pages = pages;
		}

		/// <summary>
		/// The cover is over the page, so the page must not talk to the device.
		/// </summary>
		public bool Active { get { return Covering && !IsDisposed; } }

		public bool Inactive { get { return !Active; } }

		#region Authorization

		/// <summary>
		/// Any device in calibration mode; deviceDescription names the kind the page needs, e.g.
		/// "an OBIS Device".
		/// </summary>
		public void AuthorizeCalMode(Device device, string deviceDescription)
		{
			Authorize(device, "Calibration Disabled",
				device == null ? "This page needs " + deviceDescription + " in calibration mode." : null);
		}

		/// <summary>
		/// The power calibration pages: an OBIS LX or LS laser in calibration mode.
		/// </summary>
		public void AuthorizeCalMode_LX_or_LS(Laser laser)
		{
			Authorize(laser, "Power Calibration Disabled",
				(laser is LX_Laser || laser is LS_Laser) ? null : "Power calibration needs an OBIS LX or LS laser in calibration mode.");
		}

		/// <summary>
		/// The modulation input page: a Mini-Controller in calibration mode.
		/// </summary>
		public void AuthorizeCalMode_MiniModInput(Mini_Controller mini, string title)
		{
			Authorize(mini, title,
				mini == null ? "Modulation input calibration needs an OBIS Mini-Controller in calibration mode." : null);
		}

		/// <summary>
		/// The modulation calibration page: an LX laser whose firmware has the OBIS+ modulation
		/// calibration commands.
		/// </summary>
		public void AuthorizeCalMode_LXModulation2(LX_Laser laser, string title)
		{
			Authorize(laser, title,
				(laser != null && laser.Implements(Feature.OBIS_Plus)) ? null : "Modulation calibration needs an OBIS LX laser with firmware " + LX_Laser.OBIS_PLUS_VERSION_STRING + " or newer.");
		}

		/// <summary>
		/// The photodiode calibration table page: an LX laser whose firmware has the third version
		/// of the modulation calibration commands.
		/// </summary>
		public void AuthorizeCalMode_LXModulation3(LX_Laser laser, string title)
		{
			Authorize(laser, title,
				(laser != null && laser.Implements(Feature.AnalogCalibration_V3)) ? null : "Photodiode calibration needs an OBIS LX laser with firmware " + LX_Laser.MOD_CAL_V3_VERSION_STRING + " or newer.");
		}

		/// <summary>
		/// Covers the page with the reason given, or, when there is none, with the calibration mode
		/// reason if the device is not in calibration mode; otherwise takes the cover away.
		/// </summary>
		private void Authorize(Device device, string title, string reason)
		{
			if (reason == null && !device.CalibrationMode)
				reason = NOT_IN_CAL_MODE;

			if (reason == null)
				Close();
			else
				Cover(title, reason);
		}

		private void Cover(string title, string reason)
		{
			labelTitle.Text = title;
			labelReason.Text = reason;

			TabPage page = Pages.SelectedTab;
			if (page == null)
				return;
			if (Parent != page)
				page.Controls.Add(this);
			BringToFront();
			Show();
			Covering = true;
		}

		#endregion

		/// <summary>
		/// Asks what to do with a page's pending calibration changes as it is left: Save runs save,
		/// Abandon runs abandon (when given), Cancel stays on the page. Returns true for Cancel, so
		/// that callers can put the answer straight into the page change's Cancel. Without
		/// cancelable there is no Cancel, and closing the prompt counts as Abandon.
		/// </summary>
		public bool PromptUserToSaveCalibrationChanges(Action save, Action abandon, bool cancelable)
		{
			DialogResult answer;
			using (var prompt = new SaveChangesPrompt(cancelable))
				answer = prompt.ShowDialog(Pages.FindForm());

			if (answer == DialogResult.Yes)
			{
				if (save != null)
					save();
				return false;
			}
			if (answer == DialogResult.Cancel && cancelable)
				return true;

			if (abandon != null)
				abandon();
			return false;
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			Covering = false;
			base.OnFormClosed(e);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelTitle = new System.Windows.Forms.Label();
			this.labelReason = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// labelTitle
			// 
			this.labelTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.Padding = new System.Windows.Forms.Padding(0, 60, 0, 0);
			this.labelTitle.Size = new System.Drawing.Size(400, 100);
			this.labelTitle.TabIndex = 0;
			this.labelTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// labelReason
			// 
			this.labelReason.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelReason.Name = "labelReason";
			this.labelReason.Padding = new System.Windows.Forms.Padding(20, 10, 20, 0);
			this.labelReason.TabIndex = 1;
			this.labelReason.TextAlign = System.Drawing.ContentAlignment.TopCenter;
			// 
			// PageDisabledForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLight;
			this.ClientSize = new System.Drawing.Size(400, 300);
			this.Controls.Add(this.labelReason);
			this.Controls.Add(this.labelTitle);
			this.Dock = System.Windows.Forms.DockStyle.Fill;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Name = "PageDisabledForm";
			this.ShowInTaskbar = false;
			this.TopLevel = false;
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelReason;

		/// <summary>
		/// The Save / Abandon / Cancel question; Save answers Yes, Abandon No.
		/// </summary>
		private class SaveChangesPrompt : Form
		{
			protected Form MainForm;

			public SaveChangesPrompt(bool cancelable)
			{
				InitializeComponent();
				MainForm = BravaTor.TheMainForm;
				buttonCancel.Visible = cancelable;
			}

			private void SaveChangesPrompt_Load(object sender, EventArgs e)
			{
				FormHelper.LoadOffset(this, MainForm, Properties.Settings.Default.FormSaveChangesOffset);
			}

			private void SaveChangesPrompt_FormClosing(object sender, FormClosingEventArgs e)
			{
				if (MainForm != null)
					Properties.Settings.Default.FormSaveChangesOffset = FormHelper.SaveOffset(this, MainForm);
			}

			private void InitializeComponent()
			{
				this.labelPrompt = new System.Windows.Forms.Label();
				this.buttonSave = new System.Windows.Forms.Button();
				this.buttonAbandon = new System.Windows.Forms.Button();
				this.buttonCancel = new System.Windows.Forms.Button();
				this.SuspendLayout();
				// 
				// labelPrompt
				// 
				this.labelPrompt.Location = new System.Drawing.Point(12, 12);
				this.labelPrompt.Name = "labelPrompt";
				this.labelPrompt.Size = new System.Drawing.Size(318, 44);
				this.labelPrompt.TabIndex = 0;
				this.labelPrompt.Text = "There are calibration changes that have not been saved to the device.  Save them, abandon them, or cancel to stay on this page?";
				// 
				// buttonSave
				// 
				this.buttonSave.DialogResult = System.Windows.Forms.DialogResult.Yes;
				this.buttonSave.Location = new System.Drawing.Point(93, 62);
				this.buttonSave.Name = "buttonSave";
				this.buttonSave.Size = new System.Drawing.Size(75, 23);
				this.buttonSave.TabIndex = 1;
				this.buttonSave.Text = "Save";
				this.buttonSave.UseVisualStyleBackColor = true;
				// 
				// buttonAbandon
				// 
				this.buttonAbandon.DialogResult = System.Windows.Forms.DialogResult.No;
				this.buttonAbandon.Location = new System.Drawing.Point(174, 62);
				this.buttonAbandon.Name = "buttonAbandon";
				this.buttonAbandon.Size = new System.Drawing.Size(75, 23);
				this.buttonAbandon.TabIndex = 2;
				this.buttonAbandon.Text = "Abandon";
				this.buttonAbandon.UseVisualStyleBackColor = true;
				// 
				// buttonCancel
				// 
				this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
				this.buttonCancel.Location = new System.Drawing.Point(255, 62);
				this.buttonCancel.Name = "buttonCancel";
				this.buttonCancel.Size = new System.Drawing.Size(75, 23);
				this.buttonCancel.TabIndex = 3;
				this.buttonCancel.Text = "Cancel";
				this.buttonCancel.UseVisualStyleBackColor = true;
				// 
				// SaveChangesPrompt
				// 
				this.AcceptButton = this.buttonSave;
				this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
				this.ClientSize = new System.Drawing.Size(342, 97);
				this.Controls.Add(this.buttonCancel);
				this.Controls.Add(this.buttonAbandon);
				this.Controls.Add(this.buttonSave);
				this.Controls.Add(this.labelPrompt);
				this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
				this.MaximizeBox = false;
				this.MinimizeBox = false;
				this.Name = "SaveChangesPrompt";
				this.ShowInTaskbar = false;
				this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
				this.Text = "Save Calibration Changes?";
				this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SaveChangesPrompt_FormClosing);
				this.Load += new System.EventHandler(this.SaveChangesPrompt_Load);
				this.ResumeLayout(false);

			}

			private System.Windows.Forms.Label labelPrompt;
			private System.Windows.Forms.Button buttonSave;
			private System.Windows.Forms.Button buttonAbandon;
			private System.Windows.Forms.Button buttonCancel;
		}
	}
}
