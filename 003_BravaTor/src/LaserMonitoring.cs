using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

using ConnectionLibrary;

namespace BravaTor
{
    /// <summary>
    /// How a feature line of a top monitor shows its feature; the parts combine.
    /// </summary>
    [Flags]
    public enum FeatureLineType
    {
        Led = 1,
        Combo = 2,
        Text = 4,
    }

    /// <summary>
    /// The top monitor of one device: its feature lines in the order they were added.
    /// </summary>
    public class MonitoringControl_LaserMonitoring_TopMonitor
    {
        public class FeatureLine
        {
            public Feature Feature;
            public FeatureLineType LineType;
            public string Caption;
        }

        public readonly List<FeatureLine> FeatureLines = new List<FeatureLine>();

        public void AddFeature(Feature feature, FeatureLineType lineType, string caption = null)
        {
            FeatureLines.Add(new FeatureLine { Feature = feature, LineType = lineType, Caption = caption ?? feature.ToString() });
        }
    }

    /// <summary>
    /// Writes the shared settings to the program's init file.
    /// </summary>
    public static class ModelRef
    {
        public static void writeInitApp()
        {
            File.WriteAllText(Path.Combine(Application.LocalUserAppDataPath, "LaserMonitoring.ini"), "LaserStatusParameterName=" + ConnectionLibrary.Settings.Current.LaserStatusParameterName + Environment.NewLine);
        }
    }

    public partial class BravaTor
    {
        /// <summary>
        /// The top monitors built by Laser_Monitoring_CreateDeviceParameters.
        /// </summary>
        private readonly List<MonitoringControl_LaserMonitoring_TopMonitor> TopMonitors = new List<MonitoringControl_LaserMonitoring_TopMonitor>();
    }
}

namespace ConnectionLibrary
{
    /// <summary>
    /// Settings shared by the monitoring code.
    /// </summary>
    internal class Settings
    {
        public static readonly Settings Current = new Settings();

        public string LaserStatusParameterName = "Laser Status";
    }
}
