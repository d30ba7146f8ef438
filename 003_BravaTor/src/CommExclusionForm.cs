/*
 * On load, and after each change, RefreshPortList re-reads the exclusion list and rebuilds the
 * list view sorted by port name. Selecting a row copies its port name into the text box, and both
 * buttons act on that box. Exclude adds a trimmed, non-empty name only when no user exclusion
 * already matches it, ignoring case. Include finds the matching user exclusion and removes it
 * under the name the list stores.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ConnectionLibrary;
using ConnectionUtilityLibrary;

namespace BravaTor
{
	/// <summary>
	/// Shows every serial port the exclusion list knows, with its connection type and the reason it
	/// is or is not searched for devices, and lets the user add and remove user exclusions. A user
	/// exclusion keeps device discovery off that port; the main form stores the user list in the
	/// settings when it closes. The list is refreshed after every change.
	/// </summary>
	public class CommExclusionForm : Form
	{
		protected Form MainForm;

		public CommExclusionForm()
		{
			InitializeComponent();
			MainForm = BravaTor.TheMainForm;
		}

		private void CommExclusionForm_Load(object sender, EventArgs e)
		{
			FormHelper.LoadOffset(this, MainForm, Properties.Settings.Default.CommExclusionFormOffset);
			RefreshPortList();
		}

		private void CommExclusionForm_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (MainForm != null)
				Properties.Settings.Default.CommExclusionFormOffset = FormHelper.SaveOffset(this, MainForm);
		}

		private void RefreshPortList()
		{
			ExclusionList.Refresh();

			// BeginUpdate and EndUpdate hold off redrawing while the rows are cleared and
			// refilled.
			listViewPorts.BeginUpdate();
			listViewPorts.Items.Clear();
			// The sort compares characters, so "COM10" comes before "COM2".
			foreach (var item in ExclusionList.AllItems.OrderBy(i => i.PortName))
			{
				listViewPorts.Items.Add(new ListViewItem(new string[] {
					item.PortName, item.DevType.ToString(), item.Reason.ToString() }));
			}
			listViewPorts.EndUpdate();
		}

		private void listViewPorts_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A deselection also raises this event, with nothing selected; the text box then keeps
			// the last name.
			if (listViewPorts.SelectedItems.Count > 0)
				textBoxPortName.Text = listViewPorts.SelectedItems[0].Text;
		}

		private void buttonExclude_Click(object sender, EventArgs e)
		{
			string port = textBoxPortName.Text.Trim();
			// For example, "com3" is ignored when "COM3" is already a user exclusion. An empty or
			// all-space entry does nothing.
			if (port == "" || UserExcluded(port) != null)
				return;
			ExclusionList.SetUserExclusion(port);
			RefreshPortList();
		}

		private void buttonInclude_Click(object sender, EventArgs e)
		{
			// The list shows names as the exclusion list keeps them, which may differ in case from
			// the name the user excluded.
			string excluded = UserExcluded(textBoxPortName.Text.Trim());
			// A port listed for a reason other than a user exclusion matches nothing here, so
			// Include leaves it as it is.
			if (excluded == null)
				return;
			ExclusionList.RemoveUserExclusion(excluded);
			RefreshPortList();
		}

		private static string UserExcluded(string port)
		{
			// Returns the stored spelling of the first case-insensitive match, or null when there
			// is none.
			return ExclusionList.GetUserExcludedPortNames().FirstOrDefault(n => String.Equals(n, port, StringComparison.OrdinalIgnoreCase));
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			this.listViewPorts = new System.Windows.Forms.ListView();
			this.columnPort = new System.Windows.Forms.ColumnHeader();
			this.columnType = new System.Windows.Forms.ColumnHeader();
			this.columnReason = new System.Windows.Forms.ColumnHeader();
			this.labelPortName = new System.Windows.Forms.Label();
			this.textBoxPortName = new System.Windows.Forms.TextBox();
			this.buttonExclude = new System.Windows.Forms.Button();
			this.buttonInclude = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// listViewPorts
			// 
			this.listViewPorts.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
			| System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewPorts.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
			this.columnPort,
			this.columnType,
			this.columnReason});
			this.listViewPorts.FullRowSelect = true;
			this.listViewPorts.HideSelection = false;
			this.listViewPorts.Location = new System.Drawing.Point(12, 12);
			this.listViewPorts.MultiSelect = false;
			this.listViewPorts.Name = "listViewPorts";
			this.listViewPorts.Size = new System.Drawing.Size(376, 180);
			this.listViewPorts.TabIndex = 0;
			this.listViewPorts.UseCompatibleStateImageBehavior = false;
			this.listViewPorts.View = System.Windows.Forms.View.Details;
			this.listViewPorts.SelectedIndexChanged += new System.EventHandler(this.listViewPorts_SelectedIndexChanged);
			// 
			// columnPort
			// 
			this.columnPort.Text = "Port";
			this.columnPort.Width = 150;
			// 
			// columnType
			// 
			this.columnType.Text = "Type";
			this.columnType.Width = 70;
			// 
			// columnReason
			// 
			this.columnReason.Text = "Reason";
			this.columnReason.Width = 130;
			// 
			// labelPortName
			// 
			this.labelPortName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.labelPortName.Location = new System.Drawing.Point(12, 203);
			this.labelPortName.Name = "labelPortName";
			this.labelPortName.Size = new System.Drawing.Size(40, 20);
			this.labelPortName.TabIndex = 1;
			this.labelPortName.Text = "Port:";
			// 
			// textBoxPortName
			// 
			this.textBoxPortName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
			| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxPortName.Location = new System.Drawing.Point(58, 200);
			this.textBoxPortName.Name = "textBoxPortName";
			this.textBoxPortName.Size = new System.Drawing.Size(168, 20);
			this.textBoxPortName.TabIndex = 2;
			// 
			// buttonExclude
			// 
			this.buttonExclude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonExclude.Location = new System.Drawing.Point(232, 198);
			this.buttonExclude.Name = "buttonExclude";
			this.buttonExclude.Size = new System.Drawing.Size(75, 23);
			this.buttonExclude.TabIndex = 3;
			this.buttonExclude.Text = "Exclude";
			this.buttonExclude.UseVisualStyleBackColor = true;
			this.buttonExclude.Click += new System.EventHandler(this.buttonExclude_Click);
			// 
			// buttonInclude
			// 
			this.buttonInclude.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonInclude.Location = new System.Drawing.Point(313, 198);
			this.buttonInclude.Name = "buttonInclude";
			this.buttonInclude.Size = new System.Drawing.Size(75, 23);
			this.buttonInclude.TabIndex = 4;
			this.buttonInclude.Text = "Include";
			this.buttonInclude.UseVisualStyleBackColor = true;
			this.buttonInclude.Click += new System.EventHandler(this.buttonInclude_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonClose.Location = new System.Drawing.Point(313, 231);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			// 
			// CommExclusionForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(400, 266);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonInclude);
			this.Controls.Add(this.buttonExclude);
			this.Controls.Add(this.textBoxPortName);
			this.Controls.Add(this.labelPortName);
			this.Controls.Add(this.listViewPorts);
			this.MinimizeBox = false;
			this.Name = "CommExclusionForm";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Comm Port Exclusion List";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CommExclusionForm_FormClosing);
			this.Load += new System.EventHandler(this.CommExclusionForm_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.ListView listViewPorts;
		private System.Windows.Forms.ColumnHeader columnPort;
		private System.Windows.Forms.ColumnHeader columnType;
		private System.Windows.Forms.ColumnHeader columnReason;
		private System.Windows.Forms.Label labelPortName;
		private System.Windows.Forms.TextBox textBoxPortName;
		private System.Windows.Forms.Button buttonExclude;
		private System.Windows.Forms.Button buttonInclude;
		private System.Windows.Forms.Button buttonClose;
	}
}
