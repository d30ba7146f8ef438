/*
 * Pressing Reset sets the Resetting flag, disables both buttons and runs Device.Reset on a
 * background thread. The outcome comes back through BeginInvoke to ResetDone on the UI thread, and
 * FormClosing cancels every close while the flag is set. On success DialogResult becomes OK, which
 * closes the dialog. On failure the message is shown and Cancel becomes an enabled Close, while
 * Reset stays disabled.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using ConnectionLibrary;

namespace BravaTor
{
	/// <summary>
	/// Asks before resetting a device, then resets it. The device restarts with its start-up
	/// settings and emission off; the dialog closes with OK once the device has taken the reset and
	/// stays open with the error when it has not.
	/// </summary>
	public class DeviceResetForm : Form
	{
		private readonly Device Device;
		private bool Resetting;

		public DeviceResetForm(Device device)
		{
			InitializeComponent();
			Device = device;
			// When the nickname is empty, the prompt names the device by its ToString; otherwise
			// it shows the nickname and the port name.
			string name = SafeAccess.String("Nickname", () => device.Nickname, "");
			labelPrompt.Text = String.Format("Press Reset to restart {0}.  The device returns to its start-up settings and stops any emission.",
				String.IsNullOrEmpty(name) ? device.ToString() : name + " on " + device.PortNameWithUnitSuffix);
		}

		private void DeviceResetForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (Resetting)
				e.Cancel = true;
		}

		private void buttonReset_Click(object sender, EventArgs e)
		{
			Resetting = true;
			buttonReset.Enabled = buttonCancel.Enabled = false;
			UseWaitCursor = true;
			labelStatus.Text = "Resetting...";

			var worker = new Thread(ResetThread) { IsBackground = true, Name = "Device Reset" };
			worker.Start();
		}

		// runs on other than the UI thread
		private void ResetThread()
		{
			// Stays null when the reset succeeds; ResetDone treats null as success.
			string error = null;
			try
			{
				Device.Reset();
			}
			catch (Exception ex)
			{
				error = ex.Message;
			}
			BeginInvoke((Action<string>)ResetDone, error);
		}

		private void ResetDone(string error)
		{
			// Cleared before DialogResult is set, because setting it closes the form, and
			// FormClosing would cancel that close while the flag is still true.
			Resetting = false;
			UseWaitCursor = false;
			if (error == null)
			{
				DialogResult = DialogResult.OK;
				return;
			}
			labelStatus.Text = "Reset failed: " + error;
			buttonCancel.Text = "Close";
			buttonCancel.Enabled = true;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelPrompt = new System.Windows.Forms.Label();
			this.labelStatus = new System.Windows.Forms.Label();
			this.buttonReset = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelPrompt
			// 
			this.labelPrompt.Location = new System.Drawing.Point(12, 12);
			this.labelPrompt.Name = "labelPrompt";
			this.labelPrompt.Size = new System.Drawing.Size(336, 44);
			this.labelPrompt.TabIndex = 0;
			// 
			// labelStatus
			// 
			this.labelStatus.Location = new System.Drawing.Point(12, 60);
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.Size = new System.Drawing.Size(336, 32);
			this.labelStatus.TabIndex = 1;
			// 
			// buttonReset
			// 
			this.buttonReset.Location = new System.Drawing.Point(192, 98);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 23);
			this.buttonReset.TabIndex = 2;
			this.buttonReset.Text = "Reset";
			this.buttonReset.UseVisualStyleBackColor = true;
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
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
			// DeviceResetForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 133);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.labelStatus);
			this.Controls.Add(this.labelPrompt);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DeviceResetForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Reset Device";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceResetForm_FormClosing);
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labelPrompt;
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonCancel;
	}
}
