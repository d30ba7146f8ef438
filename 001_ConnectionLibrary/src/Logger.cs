using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;


namespace ConnectionLibrary
{
    public class LoggerAbstract : IDisposable
    {
        const int FLUSH_RATE = 20;
        const float MB_PER_HOUR = 10.2f;   
        const int K = 1024;
        /// <summary>
        /// The cache shrinks once it passes 1228800 characters (1200 K). After the first shrink the
        /// middle is cut back to the 800 K mark, and the head up to the 400 K mark is kept.
        /// </summary>
        const int CACHE_HI_WATER = 1228800;
        const int CACHE_LO_WATER = 819200;
        const int CACHE_PREFIX_SIZE = 409600;  // keep this on CachePrefixOffset restarts
        const string EOL = "\r\n";

        public static bool EnableTraceOutput = false;  // Logger text output to debugger

        public string Filename { get; protected set; }
        public string Portname { get; protected set; }
        public Action<string> TextAddedCallback = null;
        static public bool FirstTime = true;           // used in error reporting
        protected string StartTimestamp;
        protected StringBuilder Log { get; set; }      // circular cache for log text
        protected StreamWriter Writer { get; set; }
        readonly object WriterLock = new object();     // Write, Flush and CloseFile take turns
        protected int LineCounter = 0;

        //
        // Attention must be paid to synchronize access to the logger's functions by multiple threads
        //
        private bool _SaveLogsToDisk;

        public bool SaveLogsToDisk
        {
            get { return _SaveLogsToDisk; }
            set {
                // The file is opened only on a change, after _SaveLogsToDisk takes the new value,
                // because OpenFile creates the file only if SaveLogsToDisk is set.
                if (_SaveLogsToDisk != value) {
                    _SaveLogsToDisk = value;
                    if (value == true)
                        OpenFile();
                    else
                        CloseFile();
                }
            }
        }

        private int CachePrefixOffset = -1;  // set to CACHE_PREFIX_SIZE once it overflows


        public LoggerAbstract(string port)
        {
            _SaveLogsToDisk = Globals.OptionSaveLogsToDisk;
            Portname = port;
            Log = new StringBuilder();
        }


        public void Dispose()
        {
            Close();
        }


        // Close the log file and release the cache
        public virtual void Close()
        {
            CloseFile();

            if (Log != null)
                Log = null;
        }


        // Open or Reopen the Logger for more activity 
        public virtual void Open()
        {
            OpenFile();
        }


        // If we're using an alternate log pathname, qualifiy the given filename with it
        public static string QualifyLogFilename(string Filename)
        {
            if (! string.IsNullOrEmpty(Globals.AlternateLogPathname))
                return Path.Combine(Globals.AlternateLogPathname, Filename);  // else use current directory
            else
                return Filename;
        }


        // Create one or more log files, depending on options
        protected virtual void OpenFile()
        {
            CloseFile();

            // Slashes and colons are replaced so that the timestamp can form part of a file name.
            StartTimestamp = DateTime.Now.ToString().Replace("/", "-").Replace(":", ".");
            Filename = Path.GetFileName(Portname) + " " + StartTimestamp + ".txt";   // "/dev/ttyUSB0" -> "ttyUSB0"
            Filename = QualifyLogFilename(Filename);

            if (SaveLogsToDisk)
            {
                try {
                    Writer = File.CreateText(Filename);
                    Writer.WriteLine("\n\n# {0}\n", Filename);
                    Writer.Flush();
                    return;

                } catch (UnauthorizedAccessException) {
                } catch (DirectoryNotFoundException) {
                }

                // FirstTime is static, so the error is reported only once per process, whichever
                // logger fails.
                if (FirstTime && Globals.ErrorReporter != null)
                {
                    FirstTime = false;
                    Globals.ErrorReporter("Unable to create log file: " + Filename);
                    Globals.ErrorReporter("Logging disabled");
                }

                Writer = null;
                // Switches disk logging off through the property, so later appends write to memory
                // only.
                SaveLogsToDisk = false;
            } // end if (SaveLogsToDisk)
        }


        protected virtual void CloseFile()
        {
            lock (WriterLock)
            {
                if (Writer != null)
                {
                    StreamWriter writer = Writer;
                    // Writer is cleared before closing, and under the lock that Write takes, so
                    // Write sees null rather than a closed stream.
                    Writer = null;
                    writer.Close();  // does not reopen file
                }
            }
        }


        // Get the entire log for displaying in window
        public virtual string GetText()
        {
            return Log.ToString();
        }


        public virtual void Clear()
        {
            lock (Log)
                Log.Length = 0;
        }


        // Append a string to LogCache
        protected void Append(string s)
        {
            StringBuilder log = Log;    // read once: Close may clear Log meanwhile
            if (log == null)  // protect against logging after closing
                return;

            // Append s to Log in-memory cache, using a CRLF EOL for uniformity
            s += EOL;

            // Shrinking, appending and writing to the file all happen under one lock. The callback
            // runs after the lock is released.
            lock (log)
            {
                if (log.Length > CACHE_HI_WATER)
                   ShrinkCache();

                log.Append(s);
                Write(s);
            }
            
            // Notify callback
            if (TextAddedCallback != null)
                TextAddedCallback(s);
        }



        // Send a message from "Note", "Warn", "Error" or "Send" or "Recv" to LogCache
        protected void LogMessage(string type, string data, bool enableTraceOutput)
        {
            if (data == null) data = "[null]";

            // Reformat data for output
            string s = string.Format("{0} {1}: {2}: {3}: {4}", Timestamp(), Portname, type, Thread.CurrentThread.Name, data);

            Append(s);

            if (EnableTraceOutput && enableTraceOutput)
            {
                System.Diagnostics.Debug.WriteLine(s, "Logger");
            }
        }


        // Write to StreamWriter
        protected void Write(string s)
        {
            lock (WriterLock)
            {
                if (Writer != null) 
                {
                    Writer.Write(s);

                    // Flushes writes - making disk and console logs "tail-able" during operation
                    if ((LineCounter++ % FLUSH_RATE) == 0)
                        Writer.Flush();
                }
            }
        }


        protected void Flush()
        {
            lock (WriterLock)
                if (Writer != null) 
                    Writer.Flush();
        }


        // ACCESSORS

        public virtual void Send(string data)
        {
            LogMessage("Send", data, false);  // File only because on every poll
        }


        public virtual void Recv(string data)
        {
            LogMessage("Recv", data, false);  // File only because low value and provokes too many updates
        }


        public virtual void Note(string data)
        {
            LogMessage("Note", data, true);
            Flush();
        }


        public virtual void Warn(string data)
        {
            LogMessage("Warn", data, true);
            Flush();
        }


        public virtual void Error(string data)
        {
            LogMessage("Error", data, true);
            Flush();
        }


        protected void ShrinkCache()
        {
            if (CachePrefixOffset <= 0)
            {
                // First shrink: the log is cut to the first line break after the 400 K mark, and a
                // note is added to show the gap.
                Log.Length = FindNewlineAfter(CACHE_PREFIX_SIZE);

                // Indicate that log has been truncated
                //
                Append("\r\n[ ... MIDDLE PORTION OF LOG HAS BEEN ELIDED. " +
                               ((SaveLogsToDisk) ? "COMPLETE LOG IS ON DISK AS " + Path.Combine(Environment.CurrentDirectory, Filename)
                                                 : "") + " ... ]\r\n");

                // From now on, everything before this offset is a fixed head that later shrinks
                // keep.
                CachePrefixOffset = Log.Length;  // points to beginning of second part of cache
            }
            else 
            {
                int suffix_offset = FindNewlineAfter(CACHE_LO_WATER);
                // Later shrinks delete the text between the fixed head and the line break after
                // the 800 K mark, so the newest text survives.
                Log.Remove(CachePrefixOffset, suffix_offset - CachePrefixOffset);  // remove from after prefix to beginning of suffix 
            }
        }


        protected int FindNewlineAfter(int offset)
        {
            const int SWAG_MAX_LINE_LEN = 132;
            
            // This reads 132 characters. If no EOL appears in that span, the cut falls 2
            // characters past the offset and may split a line.
            string sub = Log.ToString(offset, SWAG_MAX_LINE_LEN);
            int l = Math.Max(0, sub.IndexOf(EOL));  // assume line length <= SWAG_MAX_LINE_LEN
            return offset + l + EOL.Length;
        }


        static public string Timestamp()
        {
            DateTime dt = DateTime.Now;
            return String.Format("{0:d2}:{1:d2}:{2:d2}.{3:d3}", dt.Hour, dt.Minute, dt.Second, dt.Millisecond);
        }


    } // end class LoggerAbstract



    public class Logger : LoggerAbstract
    {
        public Logger(string port) : base(port)
        {
            // Creates the file right away if disk logging is enabled in Globals.
            OpenFile();  // depends on SaveLogsToDisk
        }

    } // end class Logger



    public class LoggerDeferred : LoggerAbstract
    {
        public LoggerDeferred(string port) : base(port)
        {
        }


        protected override void OpenFile()
        {
            base.OpenFile();

            // A deferred logger copies everything already held in memory into the file when it is
            // opened.
            if (Writer != null)
                Writer.Write(GetText());
        }

    } // end class LoggerDeferred



    /// <summary>
    /// Stands in for a real logger and drops all output; Send and Recv go to the debugger only when
    /// tracing is enabled.
    /// </summary>
    public class LoggerDummy : LoggerAbstract
    {
        public LoggerDummy() : base("Dummy") { }
        public override void Close() { }
        public override void Open() { }
        protected override void OpenFile() { }
        protected override void CloseFile() { }
        public override string GetText() { return null; }
        public override void Clear() { }
        public override void Send(string data) { if (EnableTraceOutput) { System.Diagnostics.Debug.WriteLine(data, "send"); } }
        public override void Recv(string data) { if (EnableTraceOutput) { System.Diagnostics.Debug.WriteLine(data, "recv"); } }
        public override void Note(string data) { }
        public override void Warn(string data) { }
        public override void Error(string data) { }
    }


} // end namespace
