/*
 * Collects device members into a list and, as each one is added through AddMember, updates flags
 * and SCPI strings that describe the whole list. The version-filtered queries then use those flags
 * to choose which property type to return. Members added through the inherited Add skip this step
 * and leave the flags and strings unchanged.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CD;

namespace ConnectionLibrary
{
    public class DevicePropertyList : List<DeviceMember>, IDevicePropertyList
    {
        public void AddMember(DeviceMember item)
        {
            Add(item);

            // A min/max/actual attribute marks the list as three-way, and a later Min or Max
            // member with SCPI overwrites the earlier low or high string.
            var x = item.Attr as DeviceMinMaxActualAttribute;
            if (x != null)
            {
                IsThreeWay = true;

                if (item.HasScpi)
                    switch (x.MinMaxActual)
                    {
                        case MinMaxActual.Min:
                            Scpi_Lo = item.Attr.SCPI;
                            break;
                        case MinMaxActual.Max:
                            Scpi_Hi = item.Attr.SCPI;
                            break;
                    }
            }

            if (item.IsTemperatureProperty)
                HasTemperature = true;

            if (item.IsRealProperty)
                HasReal = true;

            // Any member with SCPI, three-way or not, replaces Scpi, so the last such member added
            // wins.
            if (item.HasScpi)
                Scpi = item.Attr.SCPI;
        }
        public bool HasTemperature
        {
            get;
            protected set;
        }
        public bool HasReal
        {
            get;
            protected set;
        }
        public bool IsThreeWay
        {
            get;
            protected set;
        }
        public string Scpi
        {
            get;
            protected set;
        }
        public string Scpi_Lo
        {
            get;
            protected set;
        }
        public string Scpi_Hi
        {
            get;
            protected set;
        }

        public string GetScpi()
        {
            // Three-way lists keep separate low and high strings, so they return an empty string
            // instead of a single Scpi attribute text.
            if (!IsThreeWay)
                return string.Format("Scpi=\"{0}\"", Scpi);
            else
                return "";
        }

        public IEnumerable<DeviceMember> GetActiveProperties(OC_Version version)
        {
            return this.Where(member => member.IsActive(version));
        }
        public IEnumerable<DeviceMember> GetProperties(Type type, OC_Version version)
        {
            return this.GetActiveProperties(version).Where(member => member.PropertyType == type);
        }
        public IEnumerable<DeviceMember> GetProperties(OC_Version version)
        {
            // Temperature takes precedence over real, so a list with both yields only Temperature
            // members and a list with neither yields String members.
            Type type = this.HasTemperature ? typeof(Temperature) : this.HasReal ? typeof(float) : typeof(String);
            return this.GetProperties(type, version).Where(member => member.IsNormalProperty && member.PropertyType == type);
        }
        public IEnumerable<DeviceMember> GetCalibrationProperties(OC_Version version)
        {
            // Unlike GetProperties, this ignores HasReal, so a real-valued list looks for String
            // calibration members.
            Type type = this.HasTemperature ? typeof(Temperature) : typeof(String);
            return this.GetProperties(type, version).Where(member => member.IsCalibrationProperty && member.PropertyType == type);
        }
        public IEnumerable<DeviceMember> GetCachedProperties(OC_Version version)
        {
            return this.GetActiveProperties(version).Where(member => member.IsCachedProperty);
        }
    }
}
