/*
 * Builds a device's top monitor with lines for laser enable, operating mode, interlocks, ADC and
 * Ired monitoring, and status, then adds it to TopMonitors. The laser-enable line's caption is the
 * laser status parameter name from the current settings. The string overload stores a new name
 * there and calls ModelRef.writeInitApp.
 */
using System.Threading;
using System.Windows.Forms;

// Externally defined components
using ConnectionLibrary;

namespace BravaTor
	{
	// Monitor page

	public partial class BravaTor:Form
		{
        private void Laser_Monitoring_CreateDeviceParameters(Device selectedDevice)
		{
            // Only one Top Monitor each device
            MonitoringControl_LaserMonitoring_TopMonitor tm = new MonitoringControl_LaserMonitoring_TopMonitor();
            tm.AddFeature(Feature.LaserEnabled, FeatureLineType.Led,
                          CaptionQuickEdit_LaserStatusParameterName());
            // The flags are OR-ed, so this line gets both an LED and a combo box.
            tm.AddFeature(Feature.OperatingMode, FeatureLineType.Led | FeatureLineType.Combo);
            tm.AddFeature(Feature.DigitalSlotInterlockStatus, FeatureLineType.Led);
            tm.AddFeature(Feature.InterlockStatusesOut, FeatureLineType.Led);
            tm.AddFeature(Feature.ADC_Monitoring, FeatureLineType.Led);
            tm.AddFeature(Feature.Ired_Monitoring, FeatureLineType.Led);
            tm.AddFeature(Feature.Status, FeatureLineType.Text);
            TopMonitors.Add(tm);
        }
        private void CaptionQuickEdit_LaserStatusParameterName(string newParamName)
        {
            ConnectionLibrary.Settings.Current.LaserStatusParameterName = newParamName;
            CaptionQuickEdit_LaserStatusParameterName();
            ModelRef.writeInitApp();
        }
        private string CaptionQuickEdit_LaserStatusParameterName()
        {
            return ConnectionLibrary.Settings.Current.LaserStatusParameterName;
        }
		}
	}
