/*
 * Holds the short device type codes used across the library, maps legacy laser codes to their
 * public codes, and gives hover text for the public ones. Both methods upper-case their input, so
 * "lx" and "LX" are treated alike.
 */
using System;

namespace ConnectionLibrary
{
    public static class DeviceNames
    {
        public const string LX_Laser = "LX";
        public const string LS_Laser = "LS";
        public const string SR_Laser = "SR"; // Stingray
        public const string Mini_Controller = "MINI";
        public const string Multi_Controller = "MULTI";
        public const string Master_Controller = "MASTER";
        public const string Heisenberg_Sensor = "BERG";

        public const string Controller   = "Controller";
        public const string Laser        = "Laser";
        public const string OBIS_Laser   = "OBIS_Laser";
        public const string Device       = "Device";
        public const string MG_Laser     = "MG";
        public const string PL_Laser     = "PL";
        public const string CR_Laser     = "CR";
        public const string DDL_Laser    = "DDL";
        public const string OPSL_Laser   = "OPSL";
        public const string STINGRAY_Laser   = "STINGRAY";

        /// <summary>
        /// The argument must be the public name, not the legacy name, use
        /// LegacyNameToPublicName for that (will return the public name as is)
        /// </summary>
        public static string DeviceListBoxItem_HoverText(string type)
        {
            // Only the six public codes get specific text. A legacy code such as DDL falls through
            // to the unknown text, which is why it must be mapped first.
            switch (type.ToUpper())
            {
                case LX_Laser:
                    return "Device Type is OBIS LX Laser";
                
                case LS_Laser:
                    return "Device Type is OBIS LS Laser";

                case SR_Laser:
                    return "Device Type is LDM StingRay Laser";

                case Mini_Controller:
                    return "Device Type is OBIS Mini-Controller";

                case Multi_Controller:
                    return "Device Type is LDM Multi-Controller";

                case Master_Controller:
                    return "Device Type is LDM Master-Controller";

                default:
                    return "Device is unknown system type";
            }
        }

        /// <summary>
        /// Holds public and legacy laser codes side by side, so either form of a laser name is in
        /// the list.
        /// </summary>
        public static string[] RS232_DeviceTypes = { Mini_Controller, Multi_Controller, Master_Controller, SR_Laser, DDL_Laser, STINGRAY_Laser, LX_Laser, LS_Laser, OPSL_Laser };

        /// <summary>
        /// For example "ddl" becomes "LX", "Opsl" becomes "LS" and "stingray" becomes "SR". Any
        /// other name, public or unknown, comes back upper-cased, e.g. "Mini" as "MINI".
        /// </summary>
        public static string LegacyNameToPublicName(string name)
        {
            switch (name.ToUpper())
            {
                case DeviceNames.DDL_Laser:
                     return DeviceNames.LX_Laser;
                case DeviceNames.OPSL_Laser:
                     return DeviceNames.LS_Laser;
                case DeviceNames.STINGRAY_Laser:
                     return DeviceNames.SR_Laser;
            }

            return name.ToUpper();

        }
    } // DeviceNames

} // namespace ConnectionLibrary
