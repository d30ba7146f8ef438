using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using ConnectionUtilityLibrary;

namespace ConnectionLibrary
{
    /// <summary>
    /// Tracks every known serial port by name (matched ignoring case) with a device type and an exclusion
    /// reason. Refresh rebuilds the whole map under Lock, and AllItems copies it under Lock, but the
    /// Set methods touch it without taking the lock.
    /// </summary>
    public static class ExclusionList
    {
        #region Data Members
        
        /// <summary>
        /// Searched for as a substring of each USB device's HardwareID, so it must be set before
        /// Refresh runs. If it is null, IndexOf throws.
        /// </summary>
        public static string DesiredVendorID;
        /// <summary>
        /// A matching device counts as wanted when its HardwareID contains any of these as a
        /// substring.
        /// </summary>
        public static string[] DesiredProductIDs;
        
        /// <summary>
        /// Names are stored exactly as given and are upper-cased only when Refresh applies them.
        /// </summary>
        public static List<string> UserExcludedPortNames; // these are "permanent" exclusions
        
        // these are "temporary" exclusions.
        // I only force temporary exclusions using this mechanism, dynamic exclusions
        // are recognized after querying the system.
        public static List<string> TemporaryExcludedPortNames;

        /// <summary>
        /// Keys match ignoring case, so an upper-cased name finds the port as the OS names it (a
        /// Linux path is case-sensitive).
        /// </summary>
        static Dictionary<string, ExclusionListItem> Exclusions = new Dictionary<string, ExclusionListItem>(StringComparer.OrdinalIgnoreCase);

        static readonly object Lock = new object();

        #endregion // data members

        #region setup and maintenance

        static ExclusionList()
        {
            // Temporary exclusions must exist before the first Refresh, because Refresh enumerates
            // them without a null check.
            ClearTemporaryExclusions();
            UserExcludedPortNames = new List<string>();
        }

        public static void LoadFixedCommPortNames()
        {
            foreach (var pn in SerialPort.GetPortNames())
            {
                // Adds the port with the item's default type and reason. An existing entry is
                // replaced, which loses any reason set earlier.
                Exclusions[pn] = new ExclusionListItem(pn);
            }
        }

        public static void Refresh()
        {
            lock (Lock)
            {
                // Swaps in a new map so that ports which have disappeared since the last scan drop
                // out.
                Exclusions = new Dictionary<string, ExclusionListItem>(StringComparer.OrdinalIgnoreCase);

                // Must run first, because the exclusion and USB passes below update entries by
                // name and would otherwise be overwritten.
                LoadFixedCommPortNames();  // the system info (probably) doesn't change

                foreach (var pn in UserExcludedPortNames)
                    SetExclusionReason(pn, ExclusionReason.UserExclusion);

                // Runs after the user pass, so a port on both lists ends up marked Temporary.
                foreach (var pn in TemporaryExcludedPortNames)
                    SetExclusionReason(pn, ExclusionReason.Temporary);

                var allUsbDevices = USB_Queries.GetUSBCommDevices();
                foreach (var dev in allUsbDevices)
                {
                    // Upper-cased to match the keys written by SetDeviceType, so the Exclusions
                    // lookup just below finds the entry it created.
                    var pn = dev.COMPort.ToUpper();
                    SetDeviceType(pn, ExclusionListItem.CommType.USB);

                    // Both exclusion lists are applied before this switch, so user and temporary
                    // reasons here are never overwritten by the vendor check.
                    switch (Exclusions[pn].Reason)
                    {
                        // don't mess with user set exclusions
                        case ExclusionReason.UserExclusion:
                            continue;
                        // or with temporary exclusions, ie for setting aside known Controllers for use as Clients
                        case ExclusionReason.Temporary:
                            continue;
                        default:
                            // it's all right if it's not Solrovio
                            if (dev.HardwareID.IndexOf(DesiredVendorID) >= 0 
                                // it's not all right if it IS Solrovio but not a type we support 
                                && !(DesiredProductIDs.Any(dpid => dev.HardwareID.IndexOf(dpid) >= 0)))
                            {
                                // The vendor matches but no supported product ID does, so the port
                                // is hidden from the device lists.
                                SetExclusionReason(pn, ExclusionReason.NotWanted);
                                continue;
                            }
                            // we left it alone, it's wanted and not excluded
                            SetExclusionReason(pn, ExclusionReason.NotExcluded);
                            continue;
                    }
                }
            }
        }

        public static void SetDeviceType(string portName, ExclusionListItem.CommType type)
        {
            portName = portName.ToUpper();
            if (Exclusions.ContainsKey(portName))
                Exclusions[portName].DevType = type;
            else
                Exclusions[portName] = new ExclusionListItem(portName, type);
        }

        public static void SetExclusionReason(string portName, ExclusionReason reason)
        {
            portName = portName.ToUpper();
            if (Exclusions.ContainsKey(portName))
                Exclusions[portName].Reason = reason;
            else
                Exclusions[portName] = new ExclusionListItem(portName, reason);
        }

        public static void SetTemporaryExclusion(string portName)
        {
            var port = portName.ToUpper();
            TemporaryExcludedPortNames.Add(port);
        }

        public static void ClearTemporaryExclusions()
        {
            TemporaryExcludedPortNames = new List<string>();
        }

        #endregion // setup and maintenance

        #region item properties

        /// <summary>
        /// A copy taken under the lock, so a concurrent Refresh never shows a half-built map.
        /// </summary>
        public static IEnumerable<ExclusionListItem> AllItems
        {
            get
            {
                lock (Lock)
                    return Exclusions.Values.ToList();
            }
        }

        /// <summary>
        /// Only ports seen as USB devices in the last Refresh and left NotExcluded. Returns a copy
        /// taken under the lock.
        /// </summary>
        public static List<string> SolrovioUSBDevicePortNames
        {
            get
            {
                List<string> devs;
                lock (Lock)
                {
                    devs = Exclusions.Values
                        .Where(item => item.DevType == ExclusionListItem.CommType.USB
                                    && item.Reason == ExclusionReason.NotExcluded)
                        .Select(item => item.PortName)
                        .ToList();
                }
                return devs;
            }   
        }

        public static List<string> SolrovioRS232DevicePortNames
        {
            get
            {
                List<string> devs;
                lock (Lock)
                {
                    devs = Exclusions.Values
                        .Where(item => item.DevType == ExclusionListItem.CommType.RS232
                                    && item.Reason == ExclusionReason.NotExcluded)
                        .Select(item => item.PortName)
                        .ToList();
                }
                return devs;
            }
        }

        #endregion // item properties

        #region User Excluded Port Names

        public static void SetUserExclusion(string portname)
        {
            // Takes effect only on the next Refresh. Duplicates and case variants are kept as
            // given.
            UserExcludedPortNames.Add(portname);
        }

        public static void RemoveUserExclusion(string portname)
        {
            UserExcludedPortNames.Remove(portname);
        }

        public static List<string> GetUserExcludedPortNames()
        {
            // Returns the live list, not a copy, so changes the caller makes go straight into the
            // exclusions.
            return UserExcludedPortNames;
        }

        public static string GetUserExcludedPortNamesAsString()
        {
            return string.Join(",", UserExcludedPortNames.ToArray());
        }

        public static void SetUserExcludedPortNames(List<string> names)
        {
            UserExcludedPortNames = names;
        }
        /// <summary>
        /// Takes a comma-separated list. Entries are trimmed, so "COM1, COM2" stores "COM2".
        /// Null or blank input clears the list.
        /// </summary>
        public static void SetUserExcludedPortNames(string names)
        {
            if (! WinCE_Glue.IsNullOrWhiteSpace(names))
            {
                var n = names.Split(',').Select(name => name.Trim());
                SetUserExcludedPortNames(n.ToList());
            }
            else
                SetUserExcludedPortNames(new List<string>());
        }

        #endregion //User Excluded Port Names
    }
}
