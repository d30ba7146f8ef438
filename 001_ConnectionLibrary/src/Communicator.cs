namespace ConnectionLibrary {
  using System;
  using System.Diagnostics;
  using System.IO.Ports;
  using System.Threading;
  using ConnectionUtilityLibrary;

  //=====================================================================================

  public abstract class Communicator {
    public const int DEFAULT_TIMEOUT = -2;
    public const int INITIAL_WRITE_TIMEOUT = 600;
    public const int INITIAL_READ_TIMEOUT = 300;
    public const int WRITE_TIMEOUT = 600;
    public const int READ_TIMEOUT = 3200;

    protected Stopwatch Watch;

    private readonly object Lock = new object();
    protected int NestedOpens;

    public string PortName { get; protected set; }
    public string PreviousError { get; set; }
    public string PreviousCommand { get; protected set; }
    /// <summary>
    /// This reflects the open count, not the SerialPort's own IsOpen.
    /// </summary>
    public bool IsOpen { get { return NestedOpens > 0; } }
    public event Action<Communicator> Closed;
    public SerialPort Port;

    public LoggerAbstract Log { get; protected set; }

    /*
      Serial buffers are short - on the order of 75-100 bytes on the Mac - used as a relay from
      the USB device to an input buffer in main memory. The system responds to the low latency timer
      interrupt, typically dumping contents of these buffers when it gets a buffer reset interrupt.
      At 115Kb/s, that means characters come in at 8.7 usec/byte, so even 100 bytes takes less than
      1 msec. After that the USB driver has to wakeup, read the buffer from svchost and give it to
      the application. It should take less than 10 msec instead normally, but apparently not all
      the time. OSX has a more complicated chain of events, but it is just fast.
    */

    //**********************************************************************

    protected string First, Second;
    protected int ReaderState = 0;

    //**********************************************************************

    public Communicator() {
      ErrorCount = ErrorsRecovered = 0;
    }

    //---------------------------------------------------------------------

    public Communicator(string portName) : this() {
      PortName = portName;
      Port = new System.IO.Ports.SerialPort(PortName);
      Port.BaudRate = 115200;
      Port.Handshake = System.IO.Ports.Handshake.None;
      Port.DataBits = 8;
      Port.Parity = System.IO.Ports.Parity.None;
      Port.StopBits = System.IO.Ports.StopBits.One;
      Port.ReadTimeout = READ_TIMEOUT;
      Port.WriteTimeout = WRITE_TIMEOUT;      // Assume that we'll double the buffer size so at 115200 b/s, it takes 40 msec.
    }

    //---------------------------------------------------------------------

    public virtual void Open() {
      // Only the first of nested Opens touches the port, and it counts only once the port has
      // opened. Log must already be set, because it is used here without a null check.
      if (NestedOpens == 0) {
        Port.Open();
        // This is paired with ReRegisterForFinalize in Close, which runs before Dispose. Only the
        // outermost Open and Close reach them, so each suppress has one matching re-register.
        GC.SuppressFinalize(Port.BaseStream);
      }
      ++NestedOpens;
      Log.Note($"Serial.Open: {NestedOpens} comm={GetHashCode():x8} port={Port.GetHashCode():x8}");
    }

    //---------------------------------------------------------------------

    public virtual void Close() {
      if (NestedOpens <= 0)
        return;
      if (Log != null)
        Log.Note($"Serial.Close: {NestedOpens} comm={GetHashCode():x8} port={Port.GetHashCode():x8}");
      // Only the last matching Close disposes the port, closes the log and raises Closed. A Close
      // with no Opens left returns at once, so the count never goes below zero.
      if (--NestedOpens == 0) {
        try {
          GC.ReRegisterForFinalize(Port.BaseStream);
        } catch (Exception) {
          // Don't printf here: we are probably processing a form_closing event, so the Form will often be gone
        }
        try {
          Port.Dispose();
        } catch (Exception) {
          // Don't printf here: we are probably processing a form_closing event, so the Form will often be gone
        }
        if (Log != null)
          Log.Close();
        if (Closed != null)
          Closed(this);
      }
    }

    //---------------------------------------------------------------------
    /*
    http://stackoverflow.com/questions/20859386/is-it-safe-to-reinitialize-serial-port-in-c-sharp
    "when you call .Close the default finalizer for serial port is suppressed.
    Because releasing handles within serial port is of limited scope and because
    the finalization queue is guaranteed to process eventually."
    I.e., you may call ReRegisterForFinalize to restore the default finalizer.
    */
  
    //=====================================================================================
    //                           C O M M A N D / R E P L Y

    public int ErrorCount { get; protected set; }       // Errors reported by the laser 
    public int ErrorsRecovered { get; protected set; }  // When the laser reports and error, we retry once. This counts the success of that.

    public string SendAndReceive(string format, params object[] args) {
      // The lock is reentrant for the same thread, so the timeout overload can hold it and call in
      // here. It keeps each write paired with its own reply when several threads share the port.
      lock (Lock) {
        PreviousCommand = string.Format(format, args);

        // We're done with all the pre-stuff, start the clock and do the actual write/read
        Watch = Stopwatch.StartNew();
        WriteLine(PreviousCommand);
        string res = ReadReply();

        // An error can occur for many reasons, mostly gross communications protocol problems, or buffer overflow. 
        // In that case, we just resend the operation and take the second anwser because problems are often transient.
        if (res.StartsWith("ERR")) {
          ++ErrorCount;
          WriteLine(PreviousCommand);
          res = ReadReply();
          if (!res.StartsWith("ERR")) 
            ++ErrorsRecovered;
        }

        // Finish up the elapsed time calculation 
        Watch.Stop();
        double elapsed = Watch.Elapsed.TotalMilliseconds;
        return res;
      }
    }

    public string SendAndReceive(int timeout, string format, params object[] args) {
      // -2 means keep the port's current ReadTimeout. It stays clear of
      // SerialPort.InfiniteTimeout, which is -1.
      if (timeout == DEFAULT_TIMEOUT) // If called with a -2 (ie, DEFAULT), call the normal case
        return SendAndReceive(format, args);
      lock (Lock) {
        // The caller's timeout applies to both the first attempt and the retry. It is put back in
        // the finally block even when a TimeoutException escapes.
        int old = Port.ReadTimeout;
        string res = "";
        try {
          Port.ReadTimeout = timeout;
          res = SendAndReceive(format, args);
        } finally {
          Port.ReadTimeout = old;
        }
        return res;
      }
    }

    //---------------------------------------------------------------------
    // Even though WriteLine() can throw an exception, it is usually (ie always) 
    // just a case of the port going away.

    public void SendNoWait(string format, params object[] args) {
      // A closed port makes this a silent no-op, and the check is done before taking the lock.
      // Write errors are reported, never thrown.
      if (!Port.IsOpen)
        return;
      lock (Lock) {
        try {
          PreviousCommand = string.Format(format, args);
          WriteLine(PreviousCommand);
        } catch (System.IO.IOException) {
          ReportError($"{PortName}: SendNoWait IOException cmd=\"{PreviousCommand}\"");
        } catch (System.InvalidOperationException) {
          ReportError($"{PortName}: SendNoWait InvalidOperationException cmd=\"{PreviousCommand}\"");
        } catch (Exception x) {
          ReportError($"{PortName}: SendNoWait Exception: {x.ToString()} cmd=\"{PreviousCommand}\"");
        }
      }
    }

    //=====================================================================================
    //                                I / O   A L G O R I T H M

    //---------------------------------------------------------------------
    // We go to great lengths here to request hard error recovery at the level of
    // of individual characters. Somehow, errors sometimes flutter the data stream.
    // Sometimes enough errors are strewn in to hose the interaction within the
    // timeout period.
    //Usage:
    //    send(data)
    //    rcv = receive(id) until rcv= ok, cancel, err (means timeout)
    //      (if rcv= cancel or id mismatch, could send("alp?") to resync the exchange.)


    protected string ReadReply() {
      
      // ReaderState is only recorded so timeout and handshake messages can show how far the read
      // got. A reply is either one OK/ERR line, or a data line followed by an OK/ERR line.
      ReaderState = 1;
      for (; ; ) {
        // When the first line is already OK or ERR, Second equals First, so the checks below still
        // work. A bare "OK" reply is therefore returned as "OK...".
        First = Second = ReadLine();
        ReaderState = 2;
        // If the first one isn't the OK/ERROR then we need to read another. In all
        // cases of interest, the thing follows
        if (!First.StartsWith("OK") && !First.StartsWith("ERR")) {
          ReaderState = 3;
          Second = ReadLine();
          ReaderState = 4;
        }
        // We send ERR codes when we receive a buffer overflow or otherwise have a
        // serial port error. The backstop in SendAndReceive() will try again.
        if (Second.StartsWith("OK")) {
          PreviousError = "";
          return First;
        } else if (Second.StartsWith("ERR")) {
          PreviousError = Second;
          // This can happen, but we still need to try to read a second line
          if (Second == "ERR900") {
            ReaderState = 5;
            continue;
          }
          return Second;
        } else {
          string msg = $"{PortName}: ReadReply: Handshake error: First=\"{First}\" Second=\"{Second}\" state={ReaderState} cmd=\"{PreviousCommand}\"";
          throw new CoherentHandshakeException("{0}", msg);
        }
      }
    }

    //---------------------------------------------------------------------

    protected virtual void WriteLine(string data) {
      // Clearing the state and the two lines means a timeout message only describes this exchange.
      // If the port is closed, nothing is logged or written.
      ReaderState = 0;
      First = Second = "";
      if (Port.IsOpen) {
        Log.Send(data);
        // Commands end in CR LF. SerialPort.ReadLine splits on "\n" by default, so a trailing "\r"
        // stays on each line until TrimEnd removes it.
        Port.Write(data + "\r\n");
      }
    }

    //---------------------------------------------------------------------
    // ReadLine() does everything for us. You can start receiving echo-ed characters at
    // any time, and it just waits for the next ending _LF. It is unknown whether a partial
    // line in the buffer counts towards the Receive Threshold, but it doesn't matter because
    // that is currently set to 1 character.
    // There are two exceptions of interest:
    //     TimeoutException if the entire response isn't received within the timeout period
    //     OutOfBounds in the remote chance that we incorporate null's into our communications.

    protected virtual string ReadLine() {
      // After an ArgumentOutOfRangeException this placeholder is returned. It matches neither OK
      // nor ERR, so ReadReply reads on or throws a handshake error.
      string res = "[Uninitialized]";
      try {
        res = Port.ReadLine();
        if (res != null)
          res = res.TrimEnd();  // Chop off any trailing whitespace

      } catch (System.ArgumentOutOfRangeException x) {
        ReportError($"{PortName}: ArgumentOutOfRangeException on Port.ReadLine(): {x.Message}");
      } catch (System.TimeoutException) {
        var msg = $"SendAndReceive: Timeout {Watch.Elapsed.TotalMilliseconds:F2}ms cmd=\"{PreviousCommand}\" state={ReaderState} First=\"{First}\" Second=\"{Second}\"";
        Log.Warn(msg);
        // A fresh exception is thrown so callers get the command, the elapsed time and the reader
        // state in its message.
        throw new System.TimeoutException(msg);
      }
      Log.Recv(res);
      return res;
    }

    //=====================================================================================

    protected void ReportError(string message) {
      // If we're not connected, don't bother. Otherwise we can get
      // a huge bombardment of errors from the unattended serial port threads.
      if (!Port.IsOpen)
        return;
      Log.Error(message);
      // The global reporter is optional; the message is always logged first.
      if (Globals.ErrorReporter != null)
        Globals.ErrorReporter(message);
    }

    protected void ReportError(string format, params object[] args) {
      ReportError(string.Format(format, args));
    }

    //=====================================================================================
    //                                D I A G N O S T I C S

    int Recursion = 0;
    string PreviousStackTrace;
    string PreviousThreadName;

    [Conditional("DEBUG")]
    private void CheckForRecursionUponEntry() {
      if (Recursion++ > 0) {
        PreviousStackTrace = Environment.StackTrace;
        PreviousThreadName = Thread.CurrentThread.Name;
        Log.Note($"SendAndReceive Recursion Enter: {Recursion} <<<<<<<<<<<<< {Thread.CurrentThread.Name} {Port.GetHashCode():x8}");
        Log.Note($"Previous Stack Trace ({PreviousThreadName}) :::::::::::\n{PreviousStackTrace}\n");
        Log.Note($"Current Stack Trace ({Thread.CurrentThread.Name}) :::::::::::\n{Environment.StackTrace}\n");
      }
    }

    [Conditional("DEBUG")]
    private void CheckForRecursionOnExit() {
      if (--Recursion > 1)
        Log.Note($"{PortName}: SendAndReceive Recursion Exit: {Recursion} {Thread.CurrentThread.Name} {Port.GetHashCode():x8}");
    }
  }
}
