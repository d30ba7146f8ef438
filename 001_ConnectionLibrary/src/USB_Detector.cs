using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace ConnectionLibrary
{
    /// <summary>
    /// Finds Solrovio USB ports and rescans them whenever the USB device list changes.
    /// </summary>
    public class USB_Detector : DeviceDetector
    {
        private ConnectionUtilityLibrary.USB_DeviceDetector DevDetector = null;

        public USB_Detector()
        {
            DevDetector = new ConnectionUtilityLibrary.USB_DeviceDetector();
            DevDetector.DevicesChanged += new ConnectionUtilityLibrary.DeviceDetectorEventHandler(dd_DevicesChanged);
        }

        private void dd_DevicesChanged(object sender, ConnectionUtilityLibrary.USB_DeviceDetectorEventArgs e)
        {
            // Temporary exclusions are cleared first so ports excluded on an earlier pass get
            // tested again.
            ExclusionList.ClearTemporaryExclusions();
            ScanForDevices();
        }

        public void ScanForDevices()
        {
            Stopwatch MyTimer = Stopwatch.StartNew();

            // This list is used both to connect new ports and to decide which active ports have
            // gone away.
            List<string> DetectedUsbDeviceNames = ExclusionList.SolrovioUSBDevicePortNames;
            RemoveInactiveDevices();

            //remaining ports need to be tested, discovered, or updated
            foreach (string PortName in DetectedUsbDeviceNames)
            {
                // Ports that already have an active device are left untouched; only new ports are
                // opened.
                if (!ActiveDevices.Keys.Contains(PortName))   // a new device has been found
                {
                    // Only IOException and TimeoutException are swallowed, so one unready port
                    // does not stop the scan. Any other exception propagates out of
                    // ScanForDevices.
                    try
                    {
                        Device comm = OpenNewDevice(PortName);
                        ConnectDevice(comm);
                    }
                    catch (IOException)
                    {
                        //communication errors are expected if the system is not fully initialized at this point
                    }
                    catch (TimeoutException)   // not a Solrovio Device (no response, no description)
                    {
                        //communication errors are expected if the system is not fully initialized at this point
                        //or if a device in local mode won't respond since it's not expecting communication
                    }
                }
            }

            //look for ports removed from USB device list
            List<string> PortsToBeDisconnected = new List<string>();
            // Removals are collected first so that ActiveDevices is not changed while its keys are
            // being enumerated.
            foreach (string ConnectedPort in ActiveDevices.Keys)
                if (!DetectedUsbDeviceNames.Contains(ConnectedPort))
                    PortsToBeDisconnected.Add(ConnectedPort);

            //remove from USB device list
            if (PortsToBeDisconnected.Count > 0)
                foreach (string PortWhoseDeviceHasBeenRemoved in PortsToBeDisconnected)
                {
                    DisconnectDevice(PortWhoseDeviceHasBeenRemoved);
                }
        }

        public override Communicator OpenDeviceComm(string portName)
        {
            return new USBCommunicator(portName);
        }

        public override ExclusionReason CheckDevice(Communicator comm)
        {
            // Every USB device is accepted without further checks.
            return ExclusionReason.NotExcluded;
        }

    }
}
