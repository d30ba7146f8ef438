/*
 * Builds a small fixed dialog in code that names the program and its version, both read from the
 * executing assembly through AssemblyAttributes.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Helper;

namespace BravaTor
{
    /// <summary>
    /// Shows the program's product name and version.
    /// </summary>
    public class AboutBox : Form
    {
        public static string AssemblyProduct
        {
            // GetExecutingAssembly is the assembly that holds AboutBox, so the text names this
            // program whichever assembly asks.
            get { return AssemblyAttributes.Product(Assembly.GetExecutingAssembly()); }
        }

        public static string AssemblyVersion
        {
            get { return AssemblyAttributes.Version(Assembly.GetExecutingAssembly()); }
        }

        public AboutBox()
        {
            Label labelProduct = new Label();
            Label labelVersion = new Label();
            Button buttonOK = new Button();
            labelProduct.Location = new Point(12, 12);
            labelProduct.Size = new Size(260, 20);
            labelProduct.Text = AssemblyProduct;
            labelVersion.Location = new Point(12, 36);
            labelVersion.Size = new Size(260, 20);
            labelVersion.Text = "Version " + AssemblyVersion;
            buttonOK.DialogResult = DialogResult.OK;
            buttonOK.Location = new Point(197, 66);
            buttonOK.Text = "OK";
            // One button is both AcceptButton and CancelButton, so Enter, Escape and a click all
            // close the dialog with OK.
            AcceptButton = CancelButton = buttonOK;
            ClientSize = new Size(284, 101);
            Controls.Add(labelProduct);
            Controls.Add(labelVersion);
            Controls.Add(buttonOK);
            // A fixed border without minimize or maximize keeps the hand-placed layout at its set
            // size.
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "About " + AssemblyProduct;
        }
    }
}
