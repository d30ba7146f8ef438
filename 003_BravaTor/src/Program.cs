/*
 * Starts the Windows Forms program, but only after a single-instance check on the executing
 * assembly returns true. Command-line switches are parsed first into public static fields that
 * other code can read. The logo choice depends on one of those flags, so parsing must come before
 * the embedded logo is loaded. The logo then feeds a splash screen, shown before the main form
 * runs.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Globalization;
using BravaTorLibrary;
using ObisSplashScreenLibrary;
using System.Drawing;

namespace BravaTor
{
    /// <summary>
    /// The main program.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Prefix options carry a value after the colon; the other options must equal the whole
        /// argument, compared case-sensitively.
        /// </summary>
        const string SpecifyCultureOptionPrefix = "/culture:";
        const string SpecifyDemoOptionPrefix = "/demo:";
        const string EnableNoiseOption = "/noise";
        const string ListDeviceMembersOption = "/devicemembers";
        const string EnableCalModeOption = "/enablecalmode";
        const string SelectStingrayStyle = "/stingraystyle";

        /// <summary>
        /// Each flag keeps its default unless ParseArguments sees the matching switch; nothing
        /// resets them afterwards.
        /// </summary>
        public static bool EnableNoise = false;
        public static string DemoDevices = "";
        public static bool ListDeviceMembers = false;
        public static bool EnableCalMode = false;
        public static bool SelectStingrayMode = false;
        /// <summary>
        /// Set by LoadLogoImage to a bitmap independent of the resource stream, so it stays usable
        /// after that stream is disposed.
        /// </summary>
        public static Bitmap LogoImage;
        private static SplashScreen SplashScreenForm;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // An exception left unhandled on the UI thread is shown, then the program exits.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);

            // When the check returns false, Main returns at once, and no arguments are parsed and
            // no window is shown.
            if (EnsureSingleInstance.SingleInstance(Assembly.GetExecutingAssembly()))
            {
                // Must run before LoadLogoImage, which reads SelectStingrayMode to pick the
                // resource.
                ParseArguments(args);

                LoadLogoImage();

                // Show the splash screen using the logo image, from Settings, and the current assembly.
                SplashScreenForm = new SplashScreen(
                    LogoImage, 
                    Properties.Settings.Default.MainWindowLocationSize, 
                    Assembly.GetExecutingAssembly());
                SplashScreenForm.ShowSplashScreen();

                // Blocks until the main form closes; the splash screen was started just before it.
                Application.Run(new BravaTor());
            }
        }

        private static void ParseArguments(string[] args)
        {
            foreach (string argument in args)
            {
                if (argument == EnableNoiseOption)
                {
                    EnableNoise = true;
                }
                else if (argument == ListDeviceMembersOption)
                {
                    ListDeviceMembers = true;
                }
                else if (argument == EnableCalModeOption)
                {
                    EnableCalMode = true;
                }
                else if (argument == SelectStingrayStyle)
                {
                    SelectStingrayMode = true;
                }
                else if (argument.StartsWith(SpecifyDemoOptionPrefix))
                {
                    // Repeated demo options are joined with semicolons, e.g. "/demo:A" then
                    // "/demo:B" gives "A;B"; an empty value on the first one leaves nothing to
                    // separate from.
                    if (DemoDevices.Length > 0)
                    {
                        DemoDevices += ";";
                    }

                    DemoDevices += argument.Substring(SpecifyDemoOptionPrefix.Length);
                }
                else if (argument.StartsWith(SpecifyCultureOptionPrefix))
                {
                    string cultureString = argument.Substring(SpecifyCultureOptionPrefix.Length);
                    // Only the current thread's formatting culture changes, and a later culture
                    // option overrides an earlier one; an unknown culture name makes the
                    // CultureInfo constructor throw.
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(cultureString);
                }
                else
                {
                    // The bad argument is reported and parsing moves on, so the program still
                    // starts with the remaining switches.
                    MessageBox.Show(
                        "Unrecognized command-line argument: " + argument,
                        "Command Line Error",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Error);
                }
            }
        }

 
        /// <summary>
        /// Loads the logo image
        /// </summary>
        private static void LoadLogoImage()
        {
            // Load the necessary resource based on Stingray mode
            string resourceName = SelectStingrayMode ? 
                "BravaTor.Graphics.Logo_StingRay.jpg" : 
                "BravaTor.Graphics.Logo Obicon.jpg";

            // A bitmap needs its stream for its whole life, so the logo is a copy that does not.
            using (Stream stream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName))
            using (Bitmap image = new Bitmap(stream))
            {
                LogoImage = new Bitmap(image);
            }
        }

        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // The full exception text, stack trace included, is shown before the message loop is
            // ended.
            MessageBox.Show(e.Exception.ToString(), "App Exception");
            Application.Exit();
        }
    }
}
