/*
 * Keeps a read-only, timestamped log of device errors in a window that shows itself whenever an
 * error arrives. Callers pass one message with an optional Device, or a block of messages
 * separated by carriage returns that is reported line by line. Every entry goes through AddError,
 * which moves a leading port prefix in front of the text. Closing only hides the window, so the
 * log stays until Clear Errors is pressed.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.IO;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor
{
	public partial class DeviceErrorsForm : Form
	{
		protected BravaTor MainForm;
		/// <summary>
		/// Group 1 is the port without the colon, e.g. "COM3:Overtemp" gives "COM3" and "Overtemp".
		/// </summary>
		protected readonly Regex DevicePrefix = new Regex(@"^(com\d+):(.*)$",RegexOptions.IgnoreCase);
		public DeviceErrorsForm(BravaTor mainForm)
		{
			InitializeComponent();
			MainForm = mainForm;
		}

		private void DeviceErrorsForm_Load(object sender, EventArgs e)
		{
			FormHelper.LoadOffset(this,MainForm,Properties.Settings.Default.DeviceErrorsFormOffset);
		}

		protected void ClearErrors()
		{
			textBoxDeviceErrors.Text="";
		}

		private void DeviceErrorsForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			Properties.Settings.Default.DeviceErrorsFormOffset = FormHelper.SaveOffset(this,MainForm);
			// Cancelling keeps the form alive so the next AddError can show it again with its
			// history intact.
			e.Cancel=true;
			buttonCloseErrors_Click(null,null);
		}

		protected void AddError(string message, string device="") {
			Show ();
			var match = DevicePrefix.Match(message);
			if (match.Success) {
				message = match.Groups[2].Value;
				// A device passed in wins over the port in the message, but the prefix is stripped
				// either way: "COM3:Overtemp" with device "COM5" logs "COM5: Overtemp".
				if (device=="")
					device=match.Groups[1].Value;
			}
			textBoxDeviceErrors.AppendText (LoggerAbstract.Timestamp ()+" "+(device!=""?device+": ":"")+message+ "\r\n");
			ScrollToEnd ();
		}

		public void ReportError(string message, Device device=null)
		{
			if (device != null) {
				AddError(message, device.Communications.PortName);
			} else {
				AddError(message);
			}
		}
		public void DisplayErrors(Device device, string AllErrors)
		{
			// Any '\n' after a '\r' starts the next piece and is removed by Trim; empty pieces,
			// such as the one after a trailing "\r", still become entries with no message text.
			var errs = AllErrors.Split ('\r');
			foreach (var err in errs)
			{
				ReportError (err.Trim(),device);
			}
		}

		public void ScrollToEnd()
		{
			// When unchecked, the view stays wherever the user scrolled.
			if (autoScrollToolStripMenuItem.Checked)
			{
				textBoxDeviceErrors.SelectionStart = textBoxDeviceErrors.TextLength;
				textBoxDeviceErrors.ScrollToCaret();
			}
		}

		#region Event Handlers

		private void buttonClearErrors_Click(object sender, EventArgs e)
		{
			ClearErrors();
		}

		private void buttonCloseErrors_Click(object sender, EventArgs e)
		{
			Hide();
		}

		private void suspendTimersToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// CheckOnClick has already flipped Checked before Click is raised, so this reads the
			// new state.
			if (suspendTImersToolStripMenuItem.Checked)
				MainForm.SuspendRefreshThreads("Device Errors Form Menu");
			else
				MainForm.ResumeRefreshThreads("Device Errors Form Menu");
		}

		private void autoScrollToolStripMenuItem_Click(object sender, EventArgs e)
		{

		}

		private void SaveAsMenuItem_Click(object sender, EventArgs e)
		{
			var saveFileDialog1 = new SaveFileDialog();

			saveFileDialog1.Filter = "txt files (*.txt)|*.txt|All files (*.*)|*.*";
			saveFileDialog1.FilterIndex = 1;
			saveFileDialog1.RestoreDirectory = true;
			saveFileDialog1.InitialDirectory=Properties.Settings.Default.FileSaveFolder;
			// Replacing '/' and ':' in the date keeps the default name usable as a file name.
			var datestr = DateTime.Now.ToString().Replace("/", "-").Replace(":", ".");
			saveFileDialog1.FileName = "ErrorLog_"+datestr+".txt";
			if (saveFileDialog1.ShowDialog() == DialogResult.OK)
			{
				string path = Path.GetFullPath(saveFileDialog1.FileName);
				// The chosen folder becomes the initial directory the next time the dialog opens.
				Properties.Settings.Default.FileSaveFolder=Path.GetDirectoryName(path);
				var sw = File.CreateText(path);
				using (sw)
					sw.Write(textBoxDeviceErrors.Text);
			}
		}

		private void CopyAllToClipboardMenuItem_Click(object sender, EventArgs e)
		{
			// SetText refuses an empty string, so an empty history leaves the clipboard as it is.
			if (textBoxDeviceErrors.Text != "")
				Clipboard.SetText(textBoxDeviceErrors.Text);
		}
		#endregion
	}
}
