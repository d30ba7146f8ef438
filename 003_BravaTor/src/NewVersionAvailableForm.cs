/*
 * Read-only message dialog: callers set its text through Caption and read or preset the checkbox
 * through NoReminder, and the Close button only closes the form.
 */
using System;
using System.Windows.Forms;

namespace BravaTor
{
    public partial class NewVersionAvailableForm : Form
    {
        [System.Runtime.InteropServices.DllImport("user32")]
        private static extern bool HideCaret(IntPtr hWnd);

        public string Caption
        {
            get { return textBoxCaption.Text; }
            set { textBoxCaption.Text = value; }
        }

        public bool NoReminder
        {
            get { return checkBoxDoNotRemind.Checked; }
            set { checkBoxDoNotRemind.Checked = value; }
        }

        public NewVersionAvailableForm()
        {
            InitializeComponent();
        }

        private void NewVersionAvailableForm_Load(object sender, EventArgs e)
        {
            CenterToParent();

            // hide the caret
            this.textBoxCaption.SelectionLength = 0;
            // With no selection and the cursor placed after the last character, no text shows
            // highlighted; HideCaret then takes the text box's window handle, which exists by the
            // time Load runs.
            this.textBoxCaption.SelectionStart = this.textBoxCaption.TextLength;
            HideCaret(this.textBoxCaption.Handle);
        }
        //
        //  Handlers
        //

        private void buttonClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
