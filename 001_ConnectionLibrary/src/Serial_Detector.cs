using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;


namespace ConnectionLibrary
{
    /// <summary>
    /// Automated detection of devices on RS232 serial ports.
    /// </summary>
    public class Serial_Detector : DeviceDetector
    {
        public Serial_Detector() : base()
        {
        }


        public void ScanForDevices()
        {
            List<string> NewPortList = ExclusionList.SolrovioRS232DevicePortNames;

            RemoveInactiveDevices();

            foreach (string portName in NewPortList)
            {
                // Ports whose devices are already active are skipped, so a repeated scan never
                // probes the same device twice.
                if (!ActiveDevices.Keys.Contains(portName))
                    ConnectDevice(OpenNewDevice(portName));
            }
        }


        public override Communicator OpenDeviceComm(string portName)
        {
            return new SerialCommunicator(portName);
        }


        // Try to communicate with a device on an existing port  
        // Pre-condition:  1) comm is newly allocated
        //                 2) comm has not yet been opened
        //                 3) comm has no device detected yet
        public override ExclusionReason CheckDevice(Communicator aComm)
        {
            SerialCommunicator serialComm = aComm as SerialCommunicator;

            if (serialComm == null)
                return ExclusionReason.CannotAccess;

            SerialPort port = serialComm.Port;

            // Check Clear To Send pins signals - so we know if we have a device and can communicate
            if (Globals.EnableRS232HardwareSignaling)
            {
                // Drives DTR and RTS high, then low, then high again, checking that CTS and DSR
                // follow every change. A line that stays asserted all the time is taken to mean no
                // device is attached.
                port.DtrEnable = true;
                port.RtsEnable = true;
                // Waits 20 ms so the modem lines have time to settle before they are sampled.
                Thread.Sleep(20);

                if (!port.CtsHolding || !port.DsrHolding)
                    return ExclusionReason.NotConnected;

                port.DtrEnable = false;
                port.RtsEnable = false;
                Thread.Sleep(20);

                if (port.CtsHolding || port.DsrHolding)
                    return ExclusionReason.NotConnected;

                port.DtrEnable = true;
                port.RtsEnable = true;
                Thread.Sleep(20);

                if (!port.CtsHolding || !port.DsrHolding)
                    return ExclusionReason.NotConnected;
            }

            // To speed up device detection, we shorten the ReadTimeout while probing
            //
            serialComm.Port.ReadTimeout = 300;   // milliseconds
            serialComm.Port.WriteTimeout = 600;  // milliseconds
            
            try {
                bool coherent, nomatch;
                string response, deviceType;

                // Query the instrument's identity
                //
                port.DiscardInBuffer();
                // WriteLine already adds the port's NewLine, so the explicit "\r" makes the
                // terminator a carriage return followed by that NewLine.
                port.WriteLine("*IDN?" + "\r");  // SCPI standard *IDN? command

                response = port.ReadLine().ToUpper().Trim();
                // Each reply is followed by an extra line. It is read and discarded so the next
                // query begins clean.
                port.ReadLine();  // Swallow expected "OK" line

                // The match is made on the upper-cased reply, so the letter case of the identity
                // string does not matter.
                coherent = response.Contains("COHERENT, INC");

                if (!coherent)
                    return ExclusionReason.NotCoherent;


                // Idenfity the device type: PowerMax, Matrix, OBIS, etc
                //
                port.DiscardInBuffer();
                port.WriteLine("SYST:INF:TYP?" + "\r");

                deviceType = port.ReadLine().ToUpper().Trim();
                port.ReadLine();  // Swallow expected "OK" line
                port.DiscardInBuffer();

                // The type must match an entry exactly after upper-casing and trimming, so any
                // other spelling counts as not wanted.
                nomatch = !DeviceNames.RS232_DeviceTypes.Contains(deviceType);

                if (nomatch)
                    return ExclusionReason.NotWanted;
                else
                    return ExclusionReason.NotExcluded;  // no problem; we want it

            } catch (Exception) {
                
            } finally {
                // Restore ReadTimeout back to default value
                serialComm.Port.ReadTimeout = 3200;   // milliseconds
                serialComm.Port.WriteTimeout = 600;  // milliseconds
            }

            return ExclusionReason.NotResponsive;

        }  // end CheckDevice()

    } // end class Serial_Detector

} // end namespace
