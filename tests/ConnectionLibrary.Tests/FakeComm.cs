using System;
using System.Collections.Generic;
using ConnectionLibrary;
using Xunit;

// Several tests change library statics (ExclusionList, Device.DefaultRefreshInterval, Temperature.CurrentScale).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ConnectionLibrary.Tests
{
    /// <summary>
    /// Test-side fake device behind a Communicator: Script holds one-shot replies per command (in
    /// order), Values answers a query with "value","OK"; any other query gets ERR-100, a set OK.
    /// </summary>
    public class FakeComm : Communicator
    {
        public readonly List<string> Sent = new List<string>();
        public readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        readonly Dictionary<string, Queue<string[]>> Script = new Dictionary<string, Queue<string[]>>();
        readonly Queue<string> Lines = new Queue<string>();

        // Port is never opened; it only holds the ReadTimeout that the timeout overload sets.
        public FakeComm(string port = "FAKE") { PortName = port; Port = new System.IO.Ports.SerialPort(); Log = new LoggerDeferred(port); }

        public FakeComm Reply(string command, params string[] lines)
        {
            if (!Script.ContainsKey(command)) Script[command] = new Queue<string[]>();
            Script[command].Enqueue(lines);
            return this;
        }

        public int Opens { get { return NestedOpens; } }

        /// <summary>
        /// Gives the device a polling thread, not started but not suspended, to watch Suspend and
        /// Resume on.
        /// </summary>
        public static PollingThread Polling(Device dev)
        {
            var poll = new PollingThread("test", 1000);
            poll.Resume();
            typeof(Device).GetField("PollingThread", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).SetValue(dev, poll);
            return poll;
        }

        public override void Open() { ++NestedOpens; }
        public override void Close() { if (NestedOpens > 0) --NestedOpens; }

        protected override void WriteLine(string data)
        {
            lock (Sent)
            {
                Sent.Add(data);
                string value;
                if (Script.ContainsKey(data) && Script[data].Count > 0)
                    foreach (var line in Script[data].Dequeue()) Lines.Enqueue(line);
                else if (Values.TryGetValue(data, out value)) { Lines.Enqueue(value); Lines.Enqueue("OK"); }
                else Lines.Enqueue(data.EndsWith("?") ? "ERR-100" : "OK");
            }
        }

        protected override string ReadLine()
        {
            lock (Sent)
            {
                if (Lines.Count == 0) throw new TimeoutException("no reply");
                return Lines.Dequeue();
            }
        }
    }

    /// <summary>
    /// A detector whose ports are FakeComms (or fail to open), screened by a fixed reason.
    /// </summary>
    public class FakeDetector : DeviceDetector
    {
        public Func<string, Communicator> MakeComm;
        public ExclusionReason Screen = ExclusionReason.NotExcluded;
        public readonly List<Device> Connected = new List<Device>();

        public FakeDetector() { DeviceConnected += d => { lock (Connected) Connected.Add(d); }; }
        public override Communicator OpenDeviceComm(string portName) { return MakeComm(portName); }
        public override ExclusionReason CheckDevice(Communicator comm) { return Screen; }
    }
}
