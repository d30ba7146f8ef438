/*
 * Specialises the multi-port controller as the MASTER type. It logs the port on construction and
 * caches the system type; its watchdog tick defers wholly to the base.
 */
namespace ConnectionLibrary
{
    [DeviceType("MASTER", SourceFilename = "Master_Controller.cs")]
    internal class Master_Controller : Multi_Controller
    {
        public Master_Controller(Communicator communications, DeviceDetector deviceDetector)
            : base(communications, deviceDetector)
        {
            Log.Note("ObvaNia_MasterController( " + communications.PortName + " )");

            SystemTypeCached = "MASTER";
        }

        protected override void OnWatchdogTimerTick()
        {
            base.OnWatchdogTimerTick();
        }
    }
}
