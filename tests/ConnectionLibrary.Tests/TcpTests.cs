using System.Net;
using System.Net.Sockets;
using System.Threading;
using ConnectionLibrary;
using ConnectionLibrary.Communications;
using Xunit;

namespace ConnectionLibrary.Tests
{
    public class TcpTests
    {
        const string IDN = "COHERENT, INC - LX - 123 - 2.0.13";

        /// <summary>
        /// A line device on loopback: *IDN? answers the identity and OK, anything else ERR-100.
        /// </summary>
        class LineServer : TCPIP_Server
        {
            public LineServer(int port) : base("test", port) { ServerAddress = IPAddress.Loopback; }
            public override void Process(TcpClient client, NetworkStream stream)
            {
                for (string line; (line = RecvLine()) != null; )
                {
                    if (line == "*IDN?") { SendLine(IDN); SendLine("OK"); }
                    else SendLine("ERR-100");
                }
            }
        }

        class Client : TCPIP_Client
        {
            public Client(int port) : base("127.0.0.1", port) { }
            public bool Up { get { return Stream != null; } }
        }

        static LineServer StartServer(out int port)
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new LineServer(port);
            server.StartServer();
            return server;
        }

        [Fact]
        public void ClientAndServerExchangeLines()
        {
            int port;
            var server = StartServer(out port);
            var client = new Client(port);
            for (int i = 0; i < 100 && !client.Up; ++i) { Thread.Sleep(20); client.Connect(); }
            try
            {
                client.SendLine("*IDN?");
                Assert.Equal(IDN, client.RecvLine());
                Assert.Equal("OK", client.RecvLine());
                client.SendLine("BOGUS");
                Assert.Equal("ERR-100", client.RecvLine());
            }
            finally
            {
                client.Disconnect();
                server.ShutdownServer();
            }
        }

        [Fact]
        public void TcpCommunicatorCarriesDeviceCommands()
        {
            int port;
            var server = StartServer(out port);
            TcpClient tcp = null;
            for (int i = 0; i < 100 && tcp == null; ++i)
                try { tcp = new TcpClient("127.0.0.1", port); } catch (SocketException) { Thread.Sleep(20); }
            try
            {
                var comm = new TCP_Communicator(tcp.GetStream());
                var dev = new Device(comm);
                dev.Open();
                Assert.Equal(IDN, dev.SendAndReceive(Device.IDENTITY_QUERY));
                Assert.Equal(IDN, dev.SendAndReceive(Device.IDENTITY_QUERY));
                Assert.Equal("ERR-100", dev.SendAndReceive("BOGUS"));
                Assert.Equal(1, comm.ErrorCount);     // only BOGUS needed the retry
            }
            finally
            {
                tcp.Close();
                server.ShutdownServer();
            }
        }
    }
}
