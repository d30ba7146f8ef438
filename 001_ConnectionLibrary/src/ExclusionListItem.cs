/*
 * Holds a port name with its connection kind and exclusion reason for display; the static Verbose
 * flag, shared by all instances, decides whether ToString adds the kind and reason after the name.
 */
using System.Windows.Forms;

namespace ConnectionLibrary
{
    public class ExclusionListItem
    {
        public enum CommType
        {
            USB,
            RS232
        }
        public static bool Verbose = false;
        public string PortName;
        public CommType DevType;
        public ExclusionReason Reason;
        /// <summary>
        /// A name alone means RS232 and not excluded; giving a reason without a kind implies USB.
        /// </summary>
        public ExclusionListItem(string portName) : this(portName, CommType.RS232) { }
        public ExclusionListItem(string portName, CommType type) : this(portName, type, ExclusionReason.NotExcluded) { }
        public ExclusionListItem(string portName, ExclusionReason reason) : this(portName, CommType.USB, reason) { }
        public ExclusionListItem(string portName, CommType type, ExclusionReason reason) { this.PortName = portName; this.DevType = type; this.Reason = reason; }

        public override string ToString()
        {
            return this.PortName + ( Verbose ? "  [ " + this.DevType.ToString() + ", " + this.Reason.ToString() + " ]" : "");
        }
        
    }

}
