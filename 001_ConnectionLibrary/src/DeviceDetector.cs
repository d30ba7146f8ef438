/*
 * Tracks serial devices by port name and tells subscribers when they connect or disconnect. A
 * subclass supplies OpenDeviceComm, and may override CheckDevice, to decide how a port is opened
 * and whether it qualifies. OpenNewDevice probes a port with a generic Device, records the outcome
 * in ExclusionList, then asks the generic device for a more specific object, which opens its own
 * connection after the generic one closes. ConnectDevice and DisconnectDevice keep ActiveDevices
 * in step with the DeviceConnected and DeviceDisconnected notifications.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;

namespace ConnectionLibrary
{
    public abstract class DeviceDetector
    {
        /// <summary>
        /// These are plain delegate fields rather than events, so any caller can replace or invoke
        /// them, and OnDeviceConnected and OnDeviceDisconnected check for null before calling.
        /// </summary>
        public DeviceConnectionEvent DeviceConnected;
        public DeviceConnectionEvent DeviceDisconnected;

        /// <summary>
        /// Keyed by port name, so a port holds at most one device, because Dictionary.Add throws
        /// ArgumentException on a repeated key.
        /// </summary>
        protected Dictionary<string, Device> ActiveDevices = new Dictionary<string, Device>();

        public DeviceDetector()
        {
        }

        public void ConnectDevice(Device dev)
        {
            if (dev == null)
                return;             // A null device is expected (and ignored) for any non-matching COM port
            ActiveDevices.Add(dev.Communications.PortName, dev);
            OnDeviceConnected(dev);
        }

        public void DisconnectDevice(string portName)
        {
            // The indexer throws KeyNotFoundException if no device is registered under portName.
            DisconnectDevice(ActiveDevices[portName]);
        }

        public void DisconnectDevice(Device dev)
        {
            // Subscribers are notified before the device is removed and closed, so handlers still
            // find it open.
            OnDeviceDisconnected(dev);
            ActiveDevices.Remove(dev.Communications.PortName);
            if (dev.IsOpen)
            {
                dev.Close();
            }
        }

        public void OnDeviceConnected(Device dev)
        {
            if (DeviceConnected != null)
                DeviceConnected(dev);
        }

        public void OnDeviceDisconnected(Device dev)
        {
            if (DeviceDisconnected != null)
                DeviceDisconnected(dev);
        }

        public Device OpenNewDevice(string portName)
        {
            Device genDev = OpenGenericDevice(portName);
            if (genDev == null)
                return null;
            // The generic device is closed whatever happens, so the specific object must open its
            // own connection, and a null result leaves nothing open.
            Device specDev = genDev.GetSpecficDeviceObject(this);
            if (specDev != null)
                specDev.Open();
            genDev.Close();
            return specDev;
        }

        protected Device OpenGenericDevice(string portName)
        {
            Communicator comm = null;
            try
            {
                comm = OpenDeviceComm(portName);
            }
            catch (Exception)
            {
                ExclusionList.SetExclusionReason(portName, ExclusionReason.CannotAccess);
                if (comm != null && comm.IsOpen)
                    comm.Close();
                return null;
            }

            var newDev = new Device(comm);
            try
            {
                newDev.Open();
            }
            catch (Exception)
            {
                newDev.Close();
                newDev = null;
            }

            if (newDev != null && newDev.IsOpen)
            {
                // Every port that opens gets its CheckDevice verdict stored, including
                // NotExcluded, which replaces any earlier reason for that port.
                ExclusionReason exReason = CheckDevice(comm);
                ExclusionList.SetExclusionReason(portName, exReason);
                if (exReason == ExclusionReason.NotExcluded)
                    return newDev;
                else
                    newDev.Close();          // Disqualified (excluded) -- So close device again
            }
            return null;
        }

        public abstract Communicator OpenDeviceComm(string portName);  // Implemented by "downstream" class which knows HOW to connect

        public virtual ExclusionReason CheckDevice(Communicator comm)
        {
            return ExclusionReason.NotExcluded;
        }

        public bool CommDevReady(string portName)
        {
            // Polls up to 40 times, 50 ms apart, so it gives up after about 2 seconds plus the
            // time spent enumerating ports.
            const int warmupLoopCount = 40, warmupLoopDelayMs = 50;

            // Wait for specified port to appear.  Happens quickly for local USB (virtual) ports, but may take a while
            // for Bluetooth ports because of initialization time for Bluetooth device and drivers:
            for (var warmupLoopIndex = 0; warmupLoopIndex < warmupLoopCount; warmupLoopIndex++)
            {
                var portsDiscovered = SerialPort.GetPortNames().ToList();
                if (portsDiscovered.Contains(portName))
                    return true;
                Thread.Sleep(warmupLoopDelayMs);
            }
            return false;
        }

        public void RemoveInactiveDevices()
        {
            List<Device> deadDevs = new List<Device>();

            // Dead devices are collected first, because removing from ActiveDevices while
            // enumerating its Values would throw.
            foreach (Device d in ActiveDevices.Values)
            {
                if (!DeviceList.TheDeviceList.Contains(d))
                {
                    deadDevs.Add(d);
                }
            }
            if (deadDevs.Count > 0)
            {
                foreach (Device d in deadDevs)
                {
                    ActiveDevices.Remove(d.PortName);
                    if (d.IsOpen)
                        d.Close();
                }
            }
        }
    }
}
