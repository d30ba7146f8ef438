/*
 * Runs a line-based TCP server on a background thread, one client at a time. StartServer sets
 * Running and starts ServerThreadBody, which opens a listener on the host's first IPv4 address and
 * hands each accepted client to the abstract Process. SendLine and RecvLine work on the current
 * client's Stream and share the receive buffer and remainder with the accept loop. ShutdownServer
 * clears Running and closes the client and listener, which unblocks the wait and ends the thread.
 */
using System;
using System.Text;
using System.Threading;
using System.Net;
using System.Net.Sockets;

namespace ConnectionLibrary
{
    public abstract class TCPIP_Server
    {
        protected Thread Monitor;

        public bool Running { get; protected set; }

        public bool Connected { get; protected set; }

        public Func<object,string,bool> BeginConnection { get; set; }
        public Action<object> EndConnection { get; set; }

        public IPAddress ServerAddress;
        public IPAddress ClientAddress;

        protected TcpListener Listener;

        protected NetworkStream Stream;
        /// <summary>
        /// One receive buffer and one pending-text string, emptied for each new connection.
        /// </summary>
        byte[] inputData = new byte[500];
        string remainder = "";

        protected int Port;
        
        protected string ServerName;

        public TCPIP_Server(string name, int port)
        {
            ServerName = name;

            Port = port;

            // Resolved once, at construction; null when no IPv4 address was found.
            ServerAddress = GetHostAddress();
        }

        public void StartServer()
        {
            // Set before the thread starts, so a ShutdownServer right after this call holds.
            Running = true;
            Monitor = new Thread(ServerThreadBody);
            // A background thread doesn't keep the process alive.
            Monitor.IsBackground = true;
            Monitor.Start();
        }

        public void ShutdownServer()
        {
            Running = false;

            try
            {
                // Closing the client and stopping the listener make a blocked read or accept fail,
                // which is how the thread leaves its wait.
                if (Client != null){ Client.Close(); }
                if (Listener != null){ Listener.Stop(); }
            }
            catch (Exception)
            { }
        }

        public void ServerThreadBody()
        {
            try
            {
                while (Running)
                {

                    ListenProcessLoop();
                }
            }
            catch (SocketException)
            {
                // this is normally thrown when we force-close the client.
            }
            finally
            {
                // Stops the listener however the loop ends.
                if (Listener != null){ Listener.Stop(); }
            }
        }

        TcpClient Client;

        private void ListenProcessLoop()
        {
            Listener = new TcpListener(ServerAddress, Port);
            Listener.Start();
            
            while (Running)
            {
                // Blocks until a client connects. Only one client is served at a time; later ones
                // wait in the listener's queue until Process returns.
                Client = Listener.AcceptTcpClient();

                EndPoint remote = Client.Client.RemoteEndPoint;

                Stream = Client.GetStream();
                // Cleared so leftover text from the previous client never reaches this one.
                remainder = "";

                try
                {
                    Process(Client, Stream);
                }
                finally
                {
                    // Runs even if Process throws; the exception still passes up, and a
                    // SocketException ends the thread.
                    Client.Close();
                }
            }
        }

        public abstract void Process(TcpClient client, NetworkStream stream);

        public void SendLine(string text)
        {
            // Sends newline-terminated ASCII; characters outside ASCII are encoded as '?'.
            byte[] bytes = Encoding.ASCII.GetBytes(text + '\n');
            Stream.Write(bytes, 0, bytes.Length);
        }

        public string Recv()
        {
            // Reads at most 500 bytes per call; a zero-byte read means the peer closed.
            int read = Stream.Read(inputData, 0, inputData.Length);

            if (read > 0)
            {
                return Encoding.ASCII.GetString(inputData, 0, read);
            }

            return null; // means connection was closed
        }

        public string RecvLine()
        {
            int pos;

            // Reads until a newline is buffered. Example: with remainder empty and "AB\r\nCD"
            // arriving, the method returns "AB" (Trim drops the \r) and keeps "CD". If the peer
            // closes first, null is returned and any partial text stays in remainder.
            while ((pos = remainder.IndexOf('\n')) < 0)
            {
                string newDataString = Recv();

                if (newDataString == null)
                {
                    return null; // means connection was closed
                }
                else
                {
                    remainder += newDataString;
                }
            }
            
            string line = remainder.Substring(0, pos);
            
            remainder = remainder.Substring(pos + 1);

            return line.Trim();
        }

        public static IPAddress GetHostAddress()
        {
            try
            {
                string hostName = Dns.GetHostName();

                IPHostEntry ipinfo = Dns.GetHostEntry(hostName);

                IPAddress[] addresses = ipinfo.AddressList;

                // Returns the first IPv4 entry and skips IPv6 ones; a lookup failure or no IPv4
                // address gives null.
                foreach (IPAddress ip in ipinfo.AddressList)
                {
                    if (ip.AddressFamily == AddressFamily.InterNetwork)
                    {
                        return ip;
                    }
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        #region Diagnostic Utilities

        public static IPAddress ListHostAddresses()
        {
            try
            {
                string s = Dns.GetHostName();
                IPHostEntry i = Dns.GetHostEntry(s);
                foreach (string alias in i.Aliases)
                {
                }

                foreach (IPAddress ip in i.AddressList)
                {
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        public static string HexAddressBytes(byte[] bytes)
        {
            // Writes two lower-case hex digits per byte: {10, 255} gives "0aff".
            string result = "";

            foreach (byte b in bytes)
            {
                result += string.Format("{0:x2}", b);
            }

            return result;
        }

        #endregion
    }
}
