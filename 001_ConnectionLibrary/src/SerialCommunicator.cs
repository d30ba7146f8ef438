/*
 * Sets up a Communicator's serial port for 115200 baud, 8 data bits, no parity, one stop bit and
 * no handshake, with a deferred logger named after the port; Open and Close toggle DTR and RTS
 * around the base class's open count.
 */
using System.IO.Ports;

namespace ConnectionLibrary
{
    public class SerialCommunicator : Communicator
    {
        public SerialCommunicator(string portName) : base(portName)
        {
            Log = new LoggerDeferred(PortName);

            Port.Parity = Parity.None;
            Port.DataBits = 8;
            Port.StopBits = StopBits.One;
            Port.Handshake = Handshake.None;
            Port.BaudRate = 115200;
        }

        public override void Open()
        {
            base.Open();

            // Checked after base.Open has run, so only the open that leaves NestedOpens at 1
            // raises DTR and RTS.
            if (NestedOpens == 1)
            {
                Port.DtrEnable = true;
                Port.RtsEnable = true;
            }
        }


        public override void Close()
        {
            // Checked before base.Close, so the lines drop only while NestedOpens is 1; a failure
            // there is swallowed so base.Close still runs.
            if (NestedOpens == 1)
            {
                try
                {
                    Port.DtrEnable = false;
                    Port.RtsEnable = false;
                }
                catch
                {
                }
            }
            base.Close();
        }

        private void Port_PinChanged(object sender, SerialPinChangedEventArgs e)
        {
            if (!Port.IsOpen)
            {
                return;
            }

            switch (e.EventType)
            {
                case SerialPinChange.CtsChanged:
                case SerialPinChange.DsrChanged:
                    if (Port.IsOpen)
                    {
                        bool CTS = Port.CtsHolding;
                        bool DSR = Port.DsrHolding;
                    }
                    break;
            }
        }
    }
}
