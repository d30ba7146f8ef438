/*
 * Passes a full argument list to Program's private ParseArguments by reflection and reads the
 * public static fields it sets. The culture option changes the thread's culture. Because these
 * statics outlive the test, the finally block restores the culture and resets every switch and the
 * demo list.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Threading;
using Xunit;

namespace BravaTor.Tests
{
    public class ProgramTests
    {
        static readonly Type Program = typeof(global::BravaTor.BravaTor).Assembly.GetType("BravaTor.Program");

        static object Field(string name) { return Program.GetField(name).GetValue(null); }

        [Fact]
        public void OptionsSetTheirSwitchesAndRepeatedDemoPortsAreJoined()
        {
            // Saved because the culture option changes the current thread's culture.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Program.GetMethod("ParseArguments", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { new[] {
                    "/enablecalmode", "/stingraystyle", "/devicemembers", "/noise", "/demo:/dev/ttyS7", "/demo:/dev/ttyS8", "/culture:de-DE" } });

                Assert.True((bool)Field("EnableCalMode"));
                Assert.True((bool)Field("SelectStingrayMode"));
                Assert.True((bool)Field("ListDeviceMembers"));
                Assert.True((bool)Field("EnableNoise"));
                // Two /demo options are joined with ';'.
                Assert.Equal("/dev/ttyS7;/dev/ttyS8", Field("DemoDevices"));
                Assert.Equal("de-DE", Thread.CurrentThread.CurrentCulture.Name);
            }
            finally
            {
                // The switches and the demo list are static, so they are reset for later tests.
                Thread.CurrentThread.CurrentCulture = culture;
                foreach (string name in new[] { "EnableCalMode", "SelectStingrayMode", "ListDeviceMembers", "EnableNoise" })
                    Program.GetField(name).SetValue(null, false);
                Program.GetField("DemoDevices").SetValue(null, "");
            }
        }
    }
}
