using System.Windows.Forms;
using System;

namespace ConnectionLibrary
{
    /// <summary>
    /// This class provides a method of accessing laser properties
    /// that may throw exceptions, in a safe manner.
    /// The design of the laser API makes it difficult to avoid exceptions in a lot of cases.
    ///
    /// Our analysis for the use cases so far suggest that it is generally more productive
    /// to ignore the exception and go on and try again next time.
    ///
    /// If you use this, it will make your slow error handling codepath fast :)
    /// </summary>
    public class SafeAccess
    {
        /// <summary>
        /// Any exception is reported and then the substitute is returned, so callers cannot tell a
        /// failure from a real false, 0 or substitute.
        /// </summary>
        public static bool Bool(string name, Func<bool> accessor)
        {
            try { return accessor(); }
            catch (Exception e) { ReportError(name, e); }
            return false;
        }

        public static float Real(string name, Func<float> accessor) { return Real(name, accessor, 0); }
        public static float Real(string name, Func<float> accessor, float substitute)
        {
            try { return accessor(); }
            catch (Exception e) { ReportError(name, e); }
            return substitute;
        }

        public static int Int(string name, Func<int> accessor) { return Int(name, accessor, 0); }
        public static int Int(string name, Func<int> accessor, int substitute)
        {
            try { return accessor(); }
            catch (Exception e) { ReportError(name, e); }
            return substitute;
        }

        public static string String(string name, Func<string> accessor) { return String(name, accessor, null); }
        public static string String(string name, Func<string> accessor, string substitute)
        {
            try { return accessor(); }
            catch (Exception e) { ReportError(name, e); return substitute ?? "[Error]"; }
        }

        public static string String(string name, Func<int, string> accessor, int index) { return String(name, accessor, index, null); }
        public static string String(string name, Func<int, string> accessor, int index, string substitute)
        {
            try { return accessor(index); }
            catch (Exception e) { ReportError(name, e); return substitute ?? "[Error]"; }
        }

        public static float TempValue(string name, Func<Temperature> accessor) { return TempValue(name, accessor, null); }
        public static float TempValue(string name, Func<Temperature> accessor, Temperature substitute)
        {
            // When a substitute is given it is returned as it stands. With none, a failure gives
            // Temperature.BogusTemperature, and the value is then converted to the default scale.
            return Temp(name, accessor, substitute).ToDefaultScale.Value;
        }

        public static Temperature Temp(string name, Func<Temperature> accessor) { return Temp(name, accessor, null); }
        public static Temperature Temp(string name, Func<Temperature> accessor, Temperature substitute)
        {
            try { return accessor(); }
            catch (Exception e)
            {
                ReportError(name, e);
                return (substitute == null)
                        ? Temperature.BogusTemperature
                        : substitute;
            }
        }

        public static void Action(string name, Action accessor)
        {
            try { accessor(); }
            catch (Exception e) { ReportError(name, e); }
        }

        public static void ReportError(string name, Exception e)
        {
            // If no reporter is set, each failure opens a modal box that blocks the calling thread
            // until it is closed.
            if (Globals.ErrorReporter != null)
            {
                Globals.ErrorReporter(name + ": ignoring " + e.Message);
            }
            else
            {
                MessageBox.Show(name + ": ignoring " + e.Message,
                    "SafeAccess Ignoring Exception",
                    MessageBoxButtons.OK);
            }
        }
    }

}
