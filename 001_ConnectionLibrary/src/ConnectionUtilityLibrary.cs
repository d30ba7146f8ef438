using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace ConnectionUtilityLibrary
{
    /// <summary>
    /// A serial port that sits on USB. HardwareID reads like "USB\VID_xxxx&amp;PID_yyyy".
    /// </summary>
    public class USBCommDevice
    {
        public string COMPort;
        public string HardwareID;
    }

    public static class USB_Queries
    {
        /// <summary>
        /// The serial ports that sit on USB, from /sys/class/tty: a port whose device (or a parent of
        /// it) has idVendor and idProduct. Elsewhere the list is empty.
        /// </summary>
        public static IEnumerable<USBCommDevice> GetUSBCommDevices()
        {
            var list = new List<USBCommDevice>();
            const string TTY = "/sys/class/tty";
            if (!Directory.Exists(TTY))
                return list;
            foreach (var tty in Directory.GetDirectories(TTY))
            {
                var dir = Path.Combine(tty, "device");
                // ttyACM: device is the USB interface, whose parent has the ids; ttyUSB sits one
                // level lower.
                for (int up = 0; up < 3 && Directory.Exists(dir); ++up, dir = Path.Combine(dir, ".."))
                {
                    string vid = Path.Combine(dir, "idVendor"), pid = Path.Combine(dir, "idProduct");
                    if (File.Exists(vid) && File.Exists(pid))
                    {
                        list.Add(new USBCommDevice {
                            COMPort = "/dev/" + Path.GetFileName(tty),
                            HardwareID = string.Format(@"USB\VID_{0}&PID_{1}",
                                File.ReadAllText(vid).Trim().ToUpper(), File.ReadAllText(pid).Trim().ToUpper())
                        });
                        break;
                    }
                }
            }
            return list;
        }
    }

    public class USB_DeviceDetectorEventArgs : EventArgs { }

    public delegate void DeviceDetectorEventHandler(object sender, USB_DeviceDetectorEventArgs e);

    /// <summary>
    /// Raises DevicesChanged when the set of USB serial ports changes; the set is polled.
    /// </summary>
    public class USB_DeviceDetector
    {
        public const int POLL_INTERVAL = 2000;   // milliseconds
        public event DeviceDetectorEventHandler DevicesChanged;

        private string Ports;
        private readonly System.Threading.Timer PollTimer;
        private int Busy;

        public USB_DeviceDetector()
        {
            Ports = CurrentPorts();
            PollTimer = new System.Threading.Timer(Poll, null, POLL_INTERVAL, POLL_INTERVAL);
        }

        private static string CurrentPorts()
        {
            return string.Join(",", USB_Queries.GetUSBCommDevices().Select(d => d.COMPort).OrderBy(p => p).ToArray());
        }

        private void Poll(object state)
        {
            // A pass still busy (a handler rescanning) makes the next tick skip.
            if (Interlocked.Exchange(ref Busy, 1) == 1)
                return;
            try
            {
                var ports = CurrentPorts();
                if (ports != Ports)
                {
                    Ports = ports;
                    if (DevicesChanged != null)
                        DevicesChanged(this, new USB_DeviceDetectorEventArgs());
                }
            }
            catch (Exception)
            {
                // A failed pass is tried again on the next tick.
            }
            finally
            {
                Busy = 0;
            }
        }
    }

    /// <summary>
    /// Stores window places as text: "x,y,width,height", or "x,y" as an offset from a parent window.
    /// Empty or unreadable text leaves the window where it is.
    /// </summary>
    public static class FormHelper
    {
        private static int[] ParseInts(string text, int count)
        {
            var parts = (text ?? "").Split(',');
            if (parts.Length != count)
                return null;
            var values = new int[count];
            for (int i = 0; i < count; ++i)
                if (!int.TryParse(parts[i].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out values[i]))
                    return null;
            return values;
        }

        public static void LoadLocationAndSize(Form form, string locationSize)
        {
            var v = ParseInts(locationSize, 4);
            if (v == null)
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(v[0], v[1]);
            form.Size = new System.Drawing.Size(v[2], v[3]);
        }

        /// <summary>
        /// Null while the window is minimized or maximized, so the stored place stays as it was.
        /// </summary>
        public static string SaveLocationAndSize(Form form)
        {
            if (form.WindowState != FormWindowState.Normal)
                return null;
            return string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", form.Left, form.Top, form.Width, form.Height);
        }

        public static void LoadOffset(Form form, Form parent, string offset)
        {
            var v = ParseInts(offset, 2);
            if (v == null || parent == null)
                return;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new System.Drawing.Point(parent.Left + v[0], parent.Top + v[1]);
        }

        public static string SaveOffset(Form form, Form parent)
        {
            return string.Format(CultureInfo.InvariantCulture, "{0},{1}", form.Left - parent.Left, form.Top - parent.Top);
        }
    }
}
