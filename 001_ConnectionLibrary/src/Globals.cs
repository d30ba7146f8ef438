using System;

namespace ConnectionLibrary
{
    /// <summary>
    /// Options the program sets once for the whole library.
    /// </summary>
    public static class Globals
    {
        /// <summary>
        /// Where library errors go besides the logs; null means logs only.
        /// </summary>
        public static Action<string> ErrorReporter;
        public static bool OptionSaveLogsToDisk;
        /// <summary>
        /// Folder for log files; empty means the current directory.
        /// </summary>
        public static string AlternateLogPathname;
        /// <summary>
        /// When set, serial detection toggles DTR/RTS and wants CTS/DSR to follow.
        /// </summary>
        public static bool EnableRS232HardwareSignaling = false;
    }
}
