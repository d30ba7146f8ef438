using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalreMex
{
    /// <summary>
    /// A text box edited in place: Enter accepts the typed text and raises AcceptChanges, Escape
    /// puts back the last accepted (or set) text.
    /// </summary>
    public class LiveEditUserControl : UserControl
    {
        private TextBox textBox = new TextBox();
        private string acceptedText = "";

        public LiveEditUserControl()
        {
            textBox.Dock = DockStyle.Fill;
            textBox.KeyDown += TextBox_KeyDown;
            Controls.Add(textBox);
        }

        [Description("Edited text accepted by the user (Enter)"), Category("Behavior")]
        public event AcceptChangesHandler AcceptChanges;

        [Browsable(true), Category("Appearance"), Description("Text shown and edited")]
        public override string Text
        {
            get { return textBox.Text; }
            set { acceptedText = textBox.Text = value; }
        }

        /// <summary>
        /// The text box covers the whole control, so it takes over the tip given to the control.
        /// </summary>
        public void InitializeToolTip(ToolTip toolTip)
        {
            toolTip.SetToolTip(textBox, toolTip.GetToolTip(this));
        }

        private void TextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                e.SuppressKeyPress = true;
                acceptedText = textBox.Text;
                if (AcceptChanges != null)
                    AcceptChanges(this, acceptedText);
            }
            else if (e.KeyCode == Keys.Escape)
            {
                e.SuppressKeyPress = true;
                textBox.Text = acceptedText;
            }
        }
    }
}
