namespace BravaTor
{
	partial class DeviceErrorsForm
	{
		private System.ComponentModel.IContainer components = null;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceErrorsForm));
			this.textBoxDeviceErrors = new System.Windows.Forms.TextBox();
			this.ErrorDialogcontextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.suspendTImersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.autoScrollToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.SaveAsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyAllToClipboardMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.buttonClearErrors = new System.Windows.Forms.Button();
			this.buttonCloseErrors = new System.Windows.Forms.Button();
			this.ErrorDialogcontextMenuStrip.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxDeviceErrors
			// 
			this.textBoxDeviceErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDeviceErrors.ContextMenuStrip = this.ErrorDialogcontextMenuStrip;
			this.textBoxDeviceErrors.ContextMenu = null;
			this.textBoxDeviceErrors.Location = new System.Drawing.Point(15, 12);
			this.textBoxDeviceErrors.Multiline = true;
			this.textBoxDeviceErrors.Name = "textBoxDeviceErrors";
			this.textBoxDeviceErrors.ReadOnly = true;
			this.textBoxDeviceErrors.ScrollBars = System.Windows.Forms.ScrollBars.Both;
			this.textBoxDeviceErrors.Size = new System.Drawing.Size(398, 204);
			this.textBoxDeviceErrors.TabIndex = 2;
			// 
			// ErrorDialogcontextMenuStrip
			// 
			this.ErrorDialogcontextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
			this.suspendTImersToolStripMenuItem,
			this.autoScrollToolStripMenuItem,
			this.SaveAsMenuItem,
			this.CopyAllToClipboardMenuItem});
			this.ErrorDialogcontextMenuStrip.Name = "ErrorDialogcontextMenuStrip";
			this.ErrorDialogcontextMenuStrip.Size = new System.Drawing.Size(192, 114);
			// 
			// suspendTImersToolStripMenuItem
			// 
			this.suspendTImersToolStripMenuItem.CheckOnClick = true;
			this.suspendTImersToolStripMenuItem.Name = "suspendTImersToolStripMenuItem";
			this.suspendTImersToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.suspendTImersToolStripMenuItem.Text = "Suspend Timers";
			this.suspendTImersToolStripMenuItem.Click += new System.EventHandler(this.suspendTimersToolStripMenuItem_Click);
			// 
			// autoScrollToolStripMenuItem
			// 
			this.autoScrollToolStripMenuItem.Checked = true;
			this.autoScrollToolStripMenuItem.CheckOnClick = true;
			this.autoScrollToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
			this.autoScrollToolStripMenuItem.Name = "autoScrollToolStripMenuItem";
			this.autoScrollToolStripMenuItem.Size = new System.Drawing.Size(191, 22);
			this.autoScrollToolStripMenuItem.Text = "Auto Scroll";
			this.autoScrollToolStripMenuItem.Click += new System.EventHandler(this.autoScrollToolStripMenuItem_Click);
			// 
			// SaveAsMenuItem
			// 
			this.SaveAsMenuItem.Name = "SaveAsMenuItem";
			this.SaveAsMenuItem.Size = new System.Drawing.Size(191, 22);
			this.SaveAsMenuItem.Text = "Save As ...";
			this.SaveAsMenuItem.Click += new System.EventHandler(this.SaveAsMenuItem_Click);
			// 
			// CopyAllToClipboardMenuItem
			// 
			this.CopyAllToClipboardMenuItem.Name = "CopyAllToClipboardMenuItem";
			this.CopyAllToClipboardMenuItem.Size = new System.Drawing.Size(191, 22);
			this.CopyAllToClipboardMenuItem.Text = "Copy All To Clipboard";
			this.CopyAllToClipboardMenuItem.Click += new System.EventHandler(this.CopyAllToClipboardMenuItem_Click);
			// 
			// buttonClearErrors
			// 
			this.buttonClearErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClearErrors.Location = new System.Drawing.Point(257, 222);
			this.buttonClearErrors.Name = "buttonClearErrors";
			this.buttonClearErrors.Size = new System.Drawing.Size(75, 23);
			this.buttonClearErrors.TabIndex = 3;
			this.buttonClearErrors.Text = "Clear Errors";
			this.buttonClearErrors.UseVisualStyleBackColor = true;
			this.buttonClearErrors.Click += new System.EventHandler(this.buttonClearErrors_Click);
			// 
			// buttonCloseErrors
			// 
			this.buttonCloseErrors.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonCloseErrors.Location = new System.Drawing.Point(338, 222);
			this.buttonCloseErrors.Name = "buttonCloseErrors";
			this.buttonCloseErrors.Size = new System.Drawing.Size(75, 23);
			this.buttonCloseErrors.TabIndex = 4;
			this.buttonCloseErrors.Text = "Close";
			this.buttonCloseErrors.UseVisualStyleBackColor = true;
			this.buttonCloseErrors.Click += new System.EventHandler(this.buttonCloseErrors_Click);
			// 
			// DeviceErrorsForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(423, 252);
			this.Controls.Add(this.buttonCloseErrors);
			this.Controls.Add(this.buttonClearErrors);
			this.Controls.Add(this.textBoxDeviceErrors);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.Name = "DeviceErrorsForm";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
			this.Text = "Device Error History";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DeviceErrorsForm_FormClosing);
			this.Load += new System.EventHandler(this.DeviceErrorsForm_Load);
			this.ErrorDialogcontextMenuStrip.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.TextBox textBoxDeviceErrors;
		private System.Windows.Forms.Button buttonClearErrors;
		private System.Windows.Forms.Button buttonCloseErrors;
		private System.Windows.Forms.ContextMenuStrip ErrorDialogcontextMenuStrip;
		private System.Windows.Forms.ToolStripMenuItem suspendTImersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem autoScrollToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem SaveAsMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopyAllToClipboardMenuItem;
	}
}
