using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using Helper;

namespace SplashScreenLibrary
{
    /// <summary>
    /// The window of the splash screen: the logo, the product and version, and a status line.
    /// </summary>
    public class SplashForm : Form
    {
        private PictureBox pictureBoxLogo;
        private Label labelTitle;
        private Label labelStatus;

        public SplashForm(Image logo, string title)
        {
            pictureBoxLogo = new PictureBox();
            labelTitle = new Label();
            labelStatus = new Label();
            SuspendLayout();
            pictureBoxLogo.Image = logo;
            pictureBoxLogo.Location = new Point(10, 10);
            pictureBoxLogo.Size = new Size(380, 150);
            pictureBoxLogo.SizeMode = PictureBoxSizeMode.Zoom;
            labelTitle.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            labelTitle.Location = new Point(10, 165);
            labelTitle.Size = new Size(380, 24);
            labelTitle.Text = title;
            labelTitle.TextAlign = ContentAlignment.MiddleCenter;
            labelStatus.Location = new Point(10, 195);
            labelStatus.Size = new Size(380, 20);
            labelStatus.TextAlign = ContentAlignment.MiddleCenter;
            BackColor = Color.White;
            ClientSize = new Size(400, 225);
            Controls.Add(pictureBoxLogo);
            Controls.Add(labelTitle);
            Controls.Add(labelStatus);
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = title;
            TopMost = true;
            ResumeLayout(false);
        }

        /// <summary>
        /// The status line; it is painted at once, because the UI thread is busy while the
        /// splash screen shows.
        /// </summary>
        public string Status
        {
            set
            {
                labelStatus.Text = value;
                labelStatus.Refresh();
            }
        }
    }
}

namespace ObisSplashScreenLibrary
{
    using SplashScreenLibrary;

    /// <summary>
    /// Shows the splash screen while the main form is built and loaded. The main form reports its
    /// progress through SetStatus and closes the splash screen at the end of its Load.
    /// </summary>
    public class SplashScreen
    {
        /// <summary>
        /// The splash screen made last.
        /// </summary>
        public static SplashScreen Current { get; private set; }

        private SplashForm Form;

        /// <param name="logo">the logo shown</param>
        /// <param name="mainWindowLocationSize">"x,y,width,height" of the main window; the splash screen is centred on it</param>
        /// <param name="assembly">the program, whose product name and version are shown</param>
        public SplashScreen(Bitmap logo, string mainWindowLocationSize, Assembly assembly)
        {
            Form = new SplashForm(logo, AssemblyAttributes.Product(assembly) + " Version " + AssemblyAttributes.Version(assembly));
            Rectangle main = Screen.PrimaryScreen.WorkingArea;
            string[] parts = (mainWindowLocationSize ?? "").Split(',');
            int x, y, w, h;
            if (parts.Length == 4 && int.TryParse(parts[0], out x) && int.TryParse(parts[1], out y)
                && int.TryParse(parts[2], out w) && int.TryParse(parts[3], out h))
            {
                main = new Rectangle(x, y, w, h);
            }
            Form.Location = new Point(main.X + (main.Width - Form.Width) / 2, main.Y + (main.Height - Form.Height) / 2);
            Current = this;
        }

        /// <summary>
        /// Shows the splash screen and lets it paint; no other window exists yet.
        /// </summary>
        public void ShowSplashScreen()
        {
            Form.Show();
            Application.DoEvents();
        }

        /// <summary>
        /// Shows a status line on the current splash screen, if one is open.
        /// </summary>
        public static void SetStatus(string status)
        {
            if (Current != null && !Current.Form.IsDisposed)
            {
                Current.Form.Status = status;
            }
        }

        public void CloseSplashScreen()
        {
            Form.Close();
        }
    }
}
