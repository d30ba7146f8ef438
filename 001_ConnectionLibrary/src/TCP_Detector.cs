using System.Diagnostics;
using ConnectionUtility;
using State = ConnectionLibrary.OperatingStates;

namespace ConnectionLibrary
{
	//======================================================================
	/// <summary>
	///   Process <c>GeneralCommunicationDetect</c> event.
	///   This one is a stub, since we look for TCP/IP connections when we
	///   need them and may not have one when IRDA or USB do.
	/// </summary>
	public class TCP_Detector : DeviceDetector
	{
		public const string TCP_PORTNAME = "TCP";

		//------------------------------------------------------------------
		/// <summary>
		/// Constructor.
		/// </summary>
		public TCP_Detector()
		{
		}

		//------------------------------------------------------------------
		public override Communicator OpenDeviceComm(string portName)
		{
			// TCP connections are opened only when needed, so this detector never returns a
			// communicator for a port.
			return null;
		}

		//------------------------------------------------------------------
		public override ExclusionReason CheckDevice(Communicator comm)
		{
			// Any communicator passed in is accepted, since this stub has nothing to check.
			return ExclusionReason.NotExcluded;
		}

		//------------------------------------------------------------------
		public void ScanForDevices()
		{
		}
	} // TCP_Detector

}
