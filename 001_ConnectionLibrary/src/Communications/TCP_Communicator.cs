using System;
using System.Net.Sockets;
using System.Text;

namespace ConnectionLibrary.Communications
{
    /// <summary>
    /// Implements the "Communicator" API for TCP and Telnet comms
    /// </summary>
    public class TCP_Communicator : Communicator
    {
        /// <summary>
        /// The stream belongs to the caller. Open and Close never open or close it.
        /// </summary>
        protected NetworkStream Stream;
        /// <summary>
        /// Holds a single Read of up to 500 bytes. Bytes left over past a newline are carried in
        /// remainder.
        /// </summary>
        byte[] inputData = new byte[500];
        string remainder = "";

        public TCP_Communicator(NetworkStream stream)
        {
            Stream = stream;

            // There is no logger passed to this constructor, so just use a dummy one.
            this.Log = new LoggerDummy();
        }

        /// <summary>
        /// Open() will be called by the device.
        /// </summary>
        public override void Open()
        {
            if (NestedOpens != 0)
            {
                return;
            }
        }

        public override void Close()
        {
            if (NestedOpens != 0)
            {
                return;
            }
        }

        protected override void WriteLine(string data)
        {
            // Clears the reader state and the captured replies before every command, so timeout
            // messages only describe the current exchange.
            ReaderState = 0;
            First = Second = "";

            Log.Send(data);
            // The line goes out ending in "\r\n": SendLine adds the "\n".
            SendLine(data + "\r");
        }
        protected override string ReadLine()
        {
            string response = "[Uninitialized]";

            try
            {
                response = RecvLine();
            }
            catch (System.IO.IOException x) when (x.InnerException is SocketException s
                                                   && (s.SocketErrorCode == SocketError.TimedOut || s.SocketErrorCode == SocketError.WouldBlock))
            {
                // A stream read that times out throws an IOException over a SocketException:
                // TimedOut, or WouldBlock under Mono.
                string msg = string.Format("ReadLine: Timeout {0:F2}ms cmd=\"{1}\" state={2} First=\"{3}\" Second=\"{4}\"", (float)Watch.Elapsed.TotalMilliseconds, PreviousCommand, ReaderState, First, Second);
                // Rethrows with the command, the elapsed time and the reader state added to the
                // message.
                throw new TimeoutException(msg);
            }
            return response;
        }

        public void SendLine(string text)
        {
            byte[] buffer = Encoding.ASCII.GetBytes(text + "\n");
            Stream.Write(buffer, 0, buffer.Length);
        }

        public string Recv()
        {
            int n = Stream.Read(inputData, 0, inputData.Length);
            // Returns null when the peer has closed the connection, which Read signals by
            // returning 0.
            return n > 0 ? Encoding.ASCII.GetString(inputData, 0, n) : null;
        }

        /// <summary>
        /// Returns one line without its '\n' and trimmed, so a trailing '\r' is removed too.
        /// Returns null if the stream closes before a full line arrives, and any partial text stays
        /// in remainder.
        /// </summary>
        public string RecvLine()
        {
            int i;
            while ((i = remainder.IndexOf('\n')) < 0)
            {
                string fragment = Recv();

                if (fragment == null)
                {
                    return null;
                }

                remainder += fragment;
            }

            string result = remainder.Substring(0, i);
            // Text after the newline is kept for the next call. For example, with remainder
            // "OK\nAB", this returns "OK" and keeps "AB".
            remainder = remainder.Substring(i + 1);

            return result.Trim();
        }
    }
}
