/*
 * Tests the TCP layer. A loopback LineServer built on TCPIP_Server answers line commands, and a
 * TCPIP_Client subclass connects on a port found free by a probe listener. The tests check line
 * exchange, that each connection sees only its own lines, and that connecting after shutdown
 * throws. They also check that a silent peer times out a device read, that a closed peer ends a
 * bitmap read, and that a TCP_Communicator carries the usual handshake with its retry on ERR.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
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
        /// With OneCommand it answers one line per connection, then hangs up.
        /// </summary>
        class LineServer : TCPIP_Server
        {
            /// <summary>
            /// Set before StartServer. It makes Process return after one reply, which ends that
            /// connection.
            /// </summary>
            public bool OneCommand;
            public LineServer(int port) : base("test", port) { ServerAddress = IPAddress.Loopback; }
            public override void Process(TcpClient client, NetworkStream stream)
            {
                // RecvLine returns null when the peer closes, which ends the loop.
                for (string line; (line = RecvLine()) != null; )
                {
                    if (line == "*IDN?") { SendLine(IDN); SendLine("OK"); }
                    else SendLine("ERR-100");
                    if (OneCommand) return;
                }
            }
        }

        class Client : TCPIP_Client
        {
            public Client(int port) : base("127.0.0.1", port) { }
            /// <summary>
            /// Stream stays null until Connect succeeds, so it serves as the connected flag.
            /// </summary>
            public bool Up { get { return Stream != null; } }
        }

        static LineServer StartServer(out int port, bool oneCommand = false)
        {
            // Binding port 0 lets the OS pick a free port, which is read back and released so the
            // server can bind it.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var server = new LineServer(port) { OneCommand = oneCommand };
            server.StartServer();
            return server;
        }

        static Client Connect(int port)
        {
            var client = new Client(port);
            // The server listens asynchronously, so Connect is retried up to 100 times, 20 ms
            // apart, on IOException. The client is returned even if it never came up.
            for (int i = 0; i < 100 && !client.Up; ++i)
                try { client.Connect(); } catch (IOException) { Thread.Sleep(20); }
            return client;
        }

        [Fact]
        public void ClientAndServerExchangeLines()
        {
            int port;
            var server = StartServer(out port);
            var client = Connect(port);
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
        public void EachClientGetsOnlyItsOwnLinesAndAFailedConnectShows()
        {
            int port;
            var server = StartServer(out port, true);
            try
            {
                var first = Connect(port);
                first.SendLine("*IDN?\nBOGUS");             // one write; the server answers one line
                // Only the first line is answered before the server hangs up, so BOGUS gets no
                // reply.
                Assert.Equal(IDN, first.RecvLine());
                first.Disconnect();

                var second = Connect(port);
                second.SendLine("*IDN?");
                Assert.Equal(IDN, second.RecvLine());       // not the first client's BOGUS
                second.Disconnect();
            }
            finally
            {
                server.ShutdownServer();
            }
            // After shutdown nothing listens on the port, so a fresh Connect fails with
            // IOException.
            Assert.Throws<IOException>(() => new Client(port).Connect());
        }

        [Fact]
        public void PeerThatGoesQuietOrHangsUpEndsTheRead()
        {
            // A raw listener serves as a peer that never answers, unlike LineServer.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var tcp = new TcpClient("127.0.0.1", ((IPEndPoint)listener.LocalEndpoint).Port);
            var peer = listener.AcceptTcpClient();
            try
            {
                var stream = tcp.GetStream();
                // The 300 ms read timeout makes the query fail quickly. The device raises it as a
                // TimeoutException whose message names ReadLine.
                stream.ReadTimeout = 300;
                var dev = new Device(new TCP_Communicator(stream));
                var timeout = Assert.Throws<TimeoutException>(() => dev.SendAndReceive(Device.IDENTITY_QUERY));
                Assert.Contains("ReadLine: Timeout", timeout.Message);

                peer.GetStream().Write(new byte[] { 2, 0, 0, 0, 1, 0, 0, 0 }, 0, 8);   // a 2x1 bitmap's size, no pixels
                // Closing the peer after a partial bitmap makes the next read reach end of stream.
                peer.Close();
                var read = Task.Run(() => new MarshalBitmap().Read(stream));
                var ended = Assert.Throws<AggregateException>(() => read.Wait(5000));   // not spinning on
                // Task.Wait wraps the read's exception, so the inner exception is checked.
                Assert.IsType<EndOfStreamException>(ended.InnerException);
            }
            finally
            {
                tcp.Close();
                listener.Stop();
            }
        }

        [Fact]
        public void TcpCommunicatorCarriesDeviceCommands()
        {
            int port;
            var server = StartServer(out port);
            TcpClient tcp = null;
            // The same retry as Connect, but on the SocketException from TcpClient's constructor.
            for (int i = 0; i < 100 && tcp == null; ++i)
                try { tcp = new TcpClient("127.0.0.1", port); } catch (SocketException) { Thread.Sleep(20); }
            try
            {
                var comm = new TCP_Communicator(tcp.GetStream());
                var dev = new Device(comm);
                dev.Open();
                Assert.Equal(IDN, dev.SendAndReceive(Device.IDENTITY_QUERY));
                Assert.Equal(IDN, dev.SendAndReceive(Device.IDENTITY_QUERY));
                // BOGUS is answered ERR-100, sent again once and answered ERR-100 again, which is
                // returned rather than thrown.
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
