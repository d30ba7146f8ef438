using System.Linq;
using System.Threading;


namespace ConnectionLibrary
{
    /// <summary>
    /// A background thread that periodically calls one or more event handlers
    /// </summary>
    public class PollingThread
    {
        protected Thread TheThread;
        protected PollingThreadEventHandler VariableHandler;  // method registered at run time
        protected PollingThreadEventHandler FixedHandler;     // method given at construction


        /// <summary>
        /// Whether the thread is running
        /// </summary>
        public bool Running { get; protected set; }


        /// <summary>
        /// Whether the handlers are getting called
        /// </summary>
        public bool Suspended { get; protected set; }
        public int Interval { get; set; }


        public PollingThread(string name, int interval) 
            : this(name, interval, null)
        {
        }


        protected readonly object Lock = new object();       // for synchronized switching of handlers


        /// <summary>
        /// Style 2 constructor will Create, but not Start, a thread
        /// </summary>
        public PollingThread(string name, int interval, PollingThreadEventHandler fixedHandler)
        {
            Interval = interval;
            FixedHandler = fixedHandler;
            Suspended = true;
            Running = false;

            // The thread is created here but not started. A Thread object can be started only
            // once, so Start works once for each instance.
            TheThread = new Thread(() => RefreshThreadBody());  // inline thread delegate

            TheThread.Name = name;
            TheThread.IsBackground = true;  // won't block process from exiting
        }


        /// <summary>
        /// Body of the polling thread
        /// </summary>
        protected void RefreshThreadBody()
        {
            // Running is the only exit condition, so clearing it ends the loop after the current
            // sleep; both handlers are tried on every pass.
            while (Running)
            {
                RunHandler(VariableHandler);
                RunHandler(FixedHandler);
                Thread.Sleep(Interval);  
            }
        }


        /// <summary>
        /// Invoke a handler, blocking its modification until finished
        /// </summary>
        protected void RunHandler(PollingThreadEventHandler handler)
        {
            // Suspended is checked outside the lock, so a Suspend call can still let one handler
            // that is already inside the lock finish.
            if (Suspended) return;

            // The handler was read before the lock, so it is called only if it is still
            // registered; one unregistered or replaced meanwhile is skipped.
            lock (Lock)
            {
                if (handler != null && (handler == VariableHandler || handler == FixedHandler)) handler();
            }
        }


        /// <summary>
        /// Start the thread
        /// </summary>
        public void Start()
        {
            // Cleared before Running is set and the thread started, so the first pass already
            // calls the handlers.
            Suspended = false;  // allows handlers to be called
            Running = true;
            TheThread.Start();
        }


        /// <summary>
        /// Terminate the thread
        /// </summary>
        public void Terminate()
        {
            Suspended = true;
            Running = false;
            // Waits at most two intervals, e.g. 2000 ms for a 1000 ms interval. A handler running
            // longer than that leaves the thread still alive when this returns.
            bool success = TheThread.Join(Interval * 2);  // wait two intervals
        }   


        /// <summary>
        /// Disallow the handler to run.
        /// </summary>
        [NeverThrows]
        public void Suspend()
        {
            Suspended = true;
        }


        /// <summary>
        /// Allow the handler to run
        /// </summary>
        [NeverThrows]
        public void Resume()
        {
            Suspended = false;
        }



        //
        //
        // Handler management 
        //
        //


        /// <summary>
        /// Register the method that will do the refreshing
        /// </summary>
        [NeverThrows]
        public void RegisterHandler(PollingThreadEventHandler timerHandler)
        {
            // Replaces any earlier handler, so only one variable handler is ever held at a time.
            VariableHandler = timerHandler;
        }


        /// <summary>
        /// Unregister the refresh method
        /// </summary>
        [NeverThrows]
        public void UnRegisterHandlers()
        {
            VariableHandler = null;
        }


    } // end class PollingThread



} // end of namespace
