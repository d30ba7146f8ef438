using System;
using System.Collections.Generic;

namespace ConnectionLibrary
{
    /// <summary>
    /// Static main dispatch list for all devices in the program
    /// </summary>
	public class DeviceList : System.Collections.IEnumerable
	{
		/// <summary>
		/// unique key for controller firmware commanded on the controller's secondary usb serial port
		/// </summary>
		public const string CONTROLLER_FIRMWARE = "COM2";

		/// <summary>
		/// Main Dispatch List
		/// </summary>
		protected List<Device> TheList = new List<Device>();
		public int Count { get { return TheList.Count; } }
		public System.Collections.IEnumerator GetEnumerator() { return TheList.GetEnumerator(); }

		/// <summary>
		/// Manager for attached USB connections
		/// </summary>
		protected USB_Detector UsbCommPortDetector;

		/// <summary>
		/// Manager for attached TCP connections
		/// </summary>
		protected TCP_Detector TcpCommPortDetector;

		/// <summary>
		/// Manager for attached serial port connections
		/// </summary>
		public Serial_Detector SerialCommPortDetector;

		public DeviceConnectionEvent DeviceConnected;
		public DeviceConnectionEvent DeviceDisconnected;

		/// <summary>
		/// Global device registry
		/// </summary>
		public static DeviceList TheDeviceList;

		/// <summary>
		/// Each new instance replaces the static TheDeviceList, so the last one built becomes the
		/// registry and the lock object.
		/// </summary>
		public DeviceList()
		{
			TheDeviceList = this;

			// All three detectors report into the same AddDevice and RemoveDevice, so the list has
			// no idea which transport a device came from.
			UsbCommPortDetector = new USB_Detector();
			UsbCommPortDetector.DeviceConnected += new DeviceConnectionEvent(AddDevice);
			UsbCommPortDetector.DeviceDisconnected += new DeviceConnectionEvent(RemoveDevice);

			TcpCommPortDetector = new TCP_Detector();
			TcpCommPortDetector.DeviceConnected += new DeviceConnectionEvent(AddDevice);
			TcpCommPortDetector.DeviceDisconnected += new DeviceConnectionEvent(RemoveDevice);

            SerialCommPortDetector = new Serial_Detector();
            SerialCommPortDetector.DeviceConnected += new DeviceConnectionEvent(AddDevice);
            SerialCommPortDetector.DeviceDisconnected += new DeviceConnectionEvent(RemoveDevice);
		}

		public bool Contains(Device dev)
		{
			return TheList.Contains(dev);
		}

		public void ScanForDevices()
		{
			// The exclusion list is refreshed before any detector scans, so every scan uses the
			// same current exclusions.
			ExclusionList.Refresh();
			UsbCommPortDetector.ScanForDevices();
            SerialCommPortDetector.ScanForDevices();
            TcpCommPortDetector.ScanForDevices();
		}

		public void Close()
		{
			// The lock is on the static TheDeviceList, not on this. Add and Remove use the same
			// object, so all three agree only while this instance is the registered one.
			lock (TheDeviceList)
			{
				foreach (Device dev in TheList)
				{
					dev.Log.Note("User Exit");
					dev.Close();
				}
			}
		}

		public void AddDevice(Device dev)
		{
			if (dev != null)
			{
				// Only the list change is locked. Logging and the DeviceConnected event run
				// outside the lock, so handlers may call back into the list.
				lock (TheDeviceList)
					TheList.Add(dev);

				// The add does not check for duplicates. A device reported twice is listed twice.
				dev.ParentDeviceList = this;

                dev.Log.Note("Device Connect Detected: " + dev.ToString());

				if (DeviceConnected != null)
					DeviceConnected(dev);
			}
		}

		public void RemoveDevice(Device dev)
		{
			if (dev != null)
			{
				// The device is closed before it leaves the list, so DeviceDisconnected handlers
				// always see it closed.
				if (dev.IsOpen)
				{
                    dev.Log.Note("DeviceList.Remove: "+dev.ToString());
					dev.Close();
                }

				lock (TheDeviceList)
					TheList.Remove(dev);

				if (DeviceDisconnected != null)
					DeviceDisconnected(dev);
			}
		}
	}
}
