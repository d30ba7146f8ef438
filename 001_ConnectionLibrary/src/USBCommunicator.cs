/*
 * Builds a serial communicator for a named USB port by passing the name to the base class and
 * adding a logger tied to that port.
 */
using System.Windows.Forms;
using System.Diagnostics.CodeAnalysis;

using CD_Libraries;
using Files;

namespace ConnectionLibrary
{
    public class USBCommunicator : SerialCommunicator
    {
        //==============================================================================
        // Constructor
        //==============================================================================
        [SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "STANDARD PATTERN see Designer.cs"), SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
        public USBCommunicator(string portName)
            : base(portName)
        {
            // Log is assigned after the base constructor has run and is built from PortName.
            this.Log = new Logger(PortName);
        }
    }
}
