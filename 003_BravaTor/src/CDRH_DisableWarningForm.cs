/*
 * Shows a fixed-size warning dialog whose OK and Cancel buttons close it through their
 * DialogResult values, with Enter and Escape mapped to them.
 */
using System;
using System.Windows.Forms;

namespace BravaTor
{
	/// <summary>
	/// Warns before the CDRH emission delay is switched off. OK goes ahead, Cancel keeps the delay;
	/// the caller stores checkBoxNeverAgain so that the warning is not shown again.
	/// </summary>
	public class CDRH_DisableWarningForm : Form
	{
		public CDRH_DisableWarningForm()
		{
			InitializeComponent();
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelWarning = new System.Windows.Forms.Label();
			this.checkBoxNeverAgain = new System.Windows.Forms.CheckBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelWarning
			// 
			this.labelWarning.Location = new System.Drawing.Point(12, 12);
			this.labelWarning.Name = "labelWarning";
			this.labelWarning.Size = new System.Drawing.Size(336, 70);
			this.labelWarning.TabIndex = 0;
			this.labelWarning.Text = "WARNING: The CDRH delay makes the laser wait at least 5 seconds before emission begins, as the CDRH laser safety rules require.  " +
				"Without it, emission starts as soon as the laser is switched on.  Press OK to disable the delay, or Cancel to keep it.";
			// 
			// checkBoxNeverAgain
			// 
			this.checkBoxNeverAgain.Location = new System.Drawing.Point(12, 88);
			this.checkBoxNeverAgain.Name = "checkBoxNeverAgain";
			this.checkBoxNeverAgain.Size = new System.Drawing.Size(336, 20);
			this.checkBoxNeverAgain.TabIndex = 1;
			this.checkBoxNeverAgain.Text = "Do not show this warning again";
			this.checkBoxNeverAgain.UseVisualStyleBackColor = true;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(192, 116);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 2;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(273, 116);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 3;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// CDRH_DisableWarningForm
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(360, 151);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.checkBoxNeverAgain);
			this.Controls.Add(this.labelWarning);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "CDRH_DisableWarningForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Disable CDRH Delay";
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label labelWarning;
		/// <summary>
		/// Public so the caller can read its Checked state after the dialog closes.
		/// </summary>
		public System.Windows.Forms.CheckBox checkBoxNeverAgain;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
