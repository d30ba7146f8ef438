/*
 * The caller sets the read-only diode temperature and the present set point, shows the dialog, and
 * then reads Result. The OK click handler parses the entry and stores it before the button's
 * DialogResult closes the dialog with OK. Cancel leaves Result untouched.
 */
using System;
using System.Windows.Forms;
using ConnectionLibrary;

namespace BravaTor
{
	/// <summary>
	/// Lets the user type a new diode temperature set point, shown beside the present diode
	/// temperature and set point. A number alone is read in the selected temperature scale; a
	/// trailing C, F, K or R picks the scale. Result is the entry in the selected scale, or null
	/// when the entry is not a temperature.
	/// </summary>
	public class EnterDiodeSetpoint : Form
	{
		public string DiodeTemp { set { textBoxDiodeTemp.Text = value; } }
		/// <summary>
		/// Prefills the new set point as well, so pressing OK without an edit returns the present
		/// set point.
		/// </summary>
		public string SetPoint { set { textBoxSetPoint.Text = textBoxNewSetPoint.Text = value; } }
		public Temperature Result { get; private set; }

		public EnterDiodeSetpoint()
		{
			InitializeComponent();
			// The scale is read once, here; the label does not change if the scale changes later.
			labelNewSetPoint.Text = "New Set Point (" + Temperature.CurrentScaleAbbreviation + "):";
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			Temperature entered;
			// The dialog still closes with OK when parsing fails, so a caller must check Result
			// for null.
			Result = Temperature.TryParse(textBoxNewSetPoint.Text, out entered) ? entered.ToScale() : null;
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.labelDiodeTemp = new System.Windows.Forms.Label();
			this.textBoxDiodeTemp = new System.Windows.Forms.TextBox();
			this.labelSetPoint = new System.Windows.Forms.Label();
			this.textBoxSetPoint = new System.Windows.Forms.TextBox();
			this.labelNewSetPoint = new System.Windows.Forms.Label();
			this.textBoxNewSetPoint = new System.Windows.Forms.TextBox();
			this.buttonOK = new System.Windows.Forms.Button();
			this.buttonCancel = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// labelDiodeTemp
			// 
			this.labelDiodeTemp.Location = new System.Drawing.Point(12, 15);
			this.labelDiodeTemp.Name = "labelDiodeTemp";
			this.labelDiodeTemp.Size = new System.Drawing.Size(130, 20);
			this.labelDiodeTemp.TabIndex = 0;
			this.labelDiodeTemp.Text = "Diode Temperature:";
			// 
			// textBoxDiodeTemp
			// 
			this.textBoxDiodeTemp.Location = new System.Drawing.Point(148, 12);
			this.textBoxDiodeTemp.Name = "textBoxDiodeTemp";
			this.textBoxDiodeTemp.ReadOnly = true;
			this.textBoxDiodeTemp.Size = new System.Drawing.Size(130, 20);
			this.textBoxDiodeTemp.TabIndex = 1;
			this.textBoxDiodeTemp.TabStop = false;
			// 
			// labelSetPoint
			// 
			this.labelSetPoint.Location = new System.Drawing.Point(12, 41);
			this.labelSetPoint.Name = "labelSetPoint";
			this.labelSetPoint.Size = new System.Drawing.Size(130, 20);
			this.labelSetPoint.TabIndex = 2;
			this.labelSetPoint.Text = "Present Set Point:";
			// 
			// textBoxSetPoint
			// 
			this.textBoxSetPoint.Location = new System.Drawing.Point(148, 38);
			this.textBoxSetPoint.Name = "textBoxSetPoint";
			this.textBoxSetPoint.ReadOnly = true;
			this.textBoxSetPoint.Size = new System.Drawing.Size(130, 20);
			this.textBoxSetPoint.TabIndex = 3;
			this.textBoxSetPoint.TabStop = false;
			// 
			// labelNewSetPoint
			// 
			this.labelNewSetPoint.Location = new System.Drawing.Point(12, 67);
			this.labelNewSetPoint.Name = "labelNewSetPoint";
			this.labelNewSetPoint.Size = new System.Drawing.Size(130, 20);
			this.labelNewSetPoint.TabIndex = 4;
			// 
			// textBoxNewSetPoint
			// 
			this.textBoxNewSetPoint.Location = new System.Drawing.Point(148, 64);
			this.textBoxNewSetPoint.Name = "textBoxNewSetPoint";
			this.textBoxNewSetPoint.Size = new System.Drawing.Size(130, 20);
			this.textBoxNewSetPoint.TabIndex = 5;
			// 
			// buttonOK
			// 
			this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.buttonOK.Location = new System.Drawing.Point(122, 98);
			this.buttonOK.Name = "buttonOK";
			this.buttonOK.Size = new System.Drawing.Size(75, 23);
			this.buttonOK.TabIndex = 6;
			this.buttonOK.Text = "OK";
			this.buttonOK.UseVisualStyleBackColor = true;
			this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(203, 98);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(75, 23);
			this.buttonCancel.TabIndex = 7;
			this.buttonCancel.Text = "Cancel";
			this.buttonCancel.UseVisualStyleBackColor = true;
			// 
			// EnterDiodeSetpoint
			// 
			this.AcceptButton = this.buttonOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(290, 133);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.buttonOK);
			this.Controls.Add(this.textBoxNewSetPoint);
			this.Controls.Add(this.labelNewSetPoint);
			this.Controls.Add(this.textBoxSetPoint);
			this.Controls.Add(this.labelSetPoint);
			this.Controls.Add(this.textBoxDiodeTemp);
			this.Controls.Add(this.labelDiodeTemp);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "EnterDiodeSetpoint";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Enter Diode Set Point";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label labelDiodeTemp;
		private System.Windows.Forms.TextBox textBoxDiodeTemp;
		private System.Windows.Forms.Label labelSetPoint;
		private System.Windows.Forms.TextBox textBoxSetPoint;
		private System.Windows.Forms.Label labelNewSetPoint;
		private System.Windows.Forms.TextBox textBoxNewSetPoint;
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
	}
}
