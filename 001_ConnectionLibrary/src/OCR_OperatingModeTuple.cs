/*
 * Describes an operating mode as a record of mode, display name, modulation source, source
 * argument and two enable flags, set only by constructors. The internal subclass uses the Internal
 * source and leaves both flags true. The external subclass uses the External source, with both
 * flags false unless passed in. ToString returns the name, so lists of tuples display by name.
 */
using System.Diagnostics;

namespace ConnectionLibrary
{
    public abstract class OperatingModeTuple
    {
        public OperatingMode Mode { get; protected set; }

        public string Name { get; protected set; }

        public ModulationSource Source { get; protected set; }

        public string SourceArg { get; protected set; }

        public bool PowerEnabled { get; protected set; }
        public bool CurrentEnabled { get; protected set; }

        public OperatingModeTuple(OperatingMode mode, ModulationSource src, string arg, string name)
        {
            Mode = mode;
            Name = name;
            Source = src;
            SourceArg = arg;

            // Defaults for every tuple; only the external subclass replaces them.
            PowerEnabled = true;
            CurrentEnabled = true;
        }

        public override string ToString()
        {
            return Name;
        }

        // a compile check
        [Conditional("JUST_TEMPLATE_NOT_LIVE_CODE")]
        public void OpModeSwitchTemplate()
        {
            // Calls to this method are removed by the compiler unless JUST_TEMPLATE_NOT_LIVE_CODE
            // is defined, but the body still compiles, so the switch keeps a reference list of the
            // OperatingMode cases.
            switch (Mode)
            {
                case OperatingMode.CWC:
                    break;
                case OperatingMode.CWP:
                    break;
                case OperatingMode.HSS:
                    break;
                case OperatingMode.Pulse:
                    break;
                case OperatingMode.Analog:
                    break;
                case OperatingMode.Digital:
                    break;
                case OperatingMode.DIGSO:
                    break;
                case OperatingMode.Unknown:
                    break;
                case OperatingMode.MIXED:
                    break;
                case OperatingMode.MIXSO:
                    break;
            }
        }
    }

    public class OperatingModeTupleInt : OperatingModeTuple
    {
        public OperatingModeTupleInt(OperatingMode mode, string arg, string name) 
            : base(mode, ModulationSource.Internal, arg, name)
        {
        }
    }

    public class OperatingModeTupleExt : OperatingModeTuple
    {
        /// <summary>
        /// Both flags become false through the full constructor.
        /// </summary>
        public OperatingModeTupleExt(OperatingMode mode, string arg, string name)
            : this(mode, arg, name, false, false)
        {
        }

        /// <summary>
        /// The current flag becomes false; power follows the argument.
        /// </summary>
        public OperatingModeTupleExt(OperatingMode mode, string arg, string name, bool powerEnabled)
            : this(mode, arg, name, powerEnabled, false)
        {
        }

        public OperatingModeTupleExt(OperatingMode mode, string arg, string name, bool powerEnabled, bool currentEnabled)
            : base(mode, ModulationSource.External, arg, name)
        {
            PowerEnabled = powerEnabled;
            CurrentEnabled = currentEnabled;
        }
    }
}
