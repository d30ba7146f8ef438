/*
 * Wraps one device property or method found by reflection, together with its
 * DeviceMemberAttribute, and answers what kind of member it is and how to read and write it on a
 * Device. Each constructor fills only one of MethodInfo or PropertyInfo. The classifying
 * properties therefore test PropertyInfo first and fall back to MethodInfo where needed. The
 * category flags (normal, advanced, calibration, reserved, cached) come from casting Attr to
 * DevicePropertyAttribute, and they are false when that cast gives null. Values move in and out as
 * strings, and Temperature is the one type converted on write.
 */
using System;
using System.Reflection;

namespace ConnectionLibrary
{
    public class DeviceMember
    {
        public DeviceMemberAttribute Attr;
        public MethodInfo MethodInfo;
        public PropertyInfo PropertyInfo; // when we have a property

        public string Label { get { return Attr.Name; } }
        public string Title { get { return Attr.Title; } }
        /// <summary>
        /// Uses the property's declared type when a property is wrapped and the method's return
        /// type otherwise, so it works for members from either constructor.
        /// </summary>
        public Type PropertyType
        {
            get
            {
                if (PropertyInfo != null)
                    return PropertyInfo.PropertyType;
                else
                    return MethodInfo.ReturnType;
            }
        }
        public PropertyUnits Units
        {
            get { return ((DevicePropertyAttribute)Attr).Units; }
        }

        /// <summary>
        /// False when Attr is null; otherwise the attribute decides whether this member exists for
        /// the given version.
        /// </summary>
        public bool IsActive(OC_Version version) // ie, is this Property/method supported by this version of code?
        {
            var x = Attr;
            return x != null && x.IsActive(version);
        }
        
        public bool IsNormalProperty // the ones we always care to see
        {
            get
            {
                var props = Attr as DevicePropertyAttribute;

                return CanRead && props != null
                    && ! props.Reserved;
            }
        }

        public bool IsAdvancedCalibration
        {
            get
            {
                var props = Attr as DevicePropertyAttribute;

                return CanRead && props != null
                    && props.Advanced;
            }
        }
        /// <summary>
        /// Needs a property that can be both read and written, marked Calibration or Advanced but
        /// not Reserved. An Advanced property that is also Reserved is left out here but still
        /// counts for IsAdvancedCalibration.
        /// </summary>
        public bool IsCalibrationProperty
        {
            get 
            {
                var props = Attr as DevicePropertyAttribute;

                return CanRead && CanWrite && props != null && 
                    ((props.Calibration || props.Advanced) && (!props.Reserved));
            }
        }
        public bool IsReservedProperty // the ones we hide by default
        {
            get 
            {
                var props = Attr as DevicePropertyAttribute;

                return PropertyInfo != null && props != null && props.Reserved;
            }
        }
        public bool IsCachedProperty
        {
            get {
                var props = Attr as DevicePropertyAttribute;

                return PropertyInfo != null && props != null && props.Cached; 
            }
        }

        public bool IsTemperatureProperty
        {
            get { return PropertyType == typeof(Temperature); }
        }
        public bool IsRealProperty
        {
            get { return PropertyType == typeof(float); }
        }

        public bool HasScpi
        {
            get { return Attr != null && ! string.IsNullOrEmpty(Attr.SCPI); }
        }

        public bool CanRead { get { return PropertyInfo != null && PropertyInfo.CanRead; } }
        public bool CanWrite { get { return PropertyInfo != null && PropertyInfo.CanWrite; } }
        public bool ReadOnly { get { return CanRead && !CanWrite; } }
        public bool WriteOnly { get { return !CanRead && CanWrite; } }
        /// <summary>
        /// Empty index argument list passed to PropertyInfo.GetValue and SetValue, for properties
        /// that have no indexer parameters.
        /// </summary>
        public readonly object[] NullBounds = new object[] { };

        #region initialization

        public DeviceMember(MethodInfo info, DeviceMemberAttribute attr)
        {
            MethodInfo = info;
            Attr = attr;
        }

        public DeviceMember(PropertyInfo info, DeviceMemberAttribute attr)
        {
            PropertyInfo = info;
            Attr = attr;
        }
        #endregion // initialization

        #region Read/Write value helper methods
        /// <summary>
        /// Reflection wraps anything the getter throws in TargetInvocationException, and the inner
        /// message is returned in place of the value. A RenvoLix exception's message is returned
        /// the same way, so these errors reach the caller as text rather than as exceptions.
        /// </summary>
        public string GetValue(Device instance)
        {
            try
            {
                var obj = PropertyInfo.GetValue(instance, NullBounds);
                return obj.ToString();
            }
            catch (TargetInvocationException e) // can be an argument exception
            {
                return (e.InnerException.Message);
            }
            catch (RenvoLix e)
            {
                return e.Message;
            }
        }

        public string GetValueOK(Device instance)
        {
            return (string)PropertyInfo.GetValue(instance, NullBounds);
        }

        /// <summary>
        /// A Temperature property gets the string converted by the device's AsTemperature first.
        /// Any other property is handed the raw string, so it must accept a string value.
        /// </summary>
        public void SetValue(Device instance, string value)
        {
            if (PropertyInfo.PropertyType == typeof(Temperature))
            {
                var t = instance.AsTemperature(value);
                PropertyInfo.SetValue(instance, t, NullBounds);
            }
            else
            {
                PropertyInfo.SetValue(instance, value, NullBounds);
            }
        }
        #endregion // methods to read/write values

        /// <summary>
        /// Gives the name, the type name, the attribute text appended directly, then an access
        /// note, e.g. "Power: System.Single" followed by Attr's text and ", READONLY" for a
        /// get-only property. A wrapped method has no PropertyInfo, so it never gets a note.
        /// </summary>
        public override string ToString()
        {
            string pn;
            Type pt;

            string ro = "";

            if (MethodInfo != null)
            {
                pn = MethodInfo.Name;
                pt = MethodInfo.ReturnType;
            }
            else
            {
                pn = PropertyInfo.Name;
                pt = PropertyInfo.PropertyType;
            }

            if (ReadOnly)
                ro += ", READONLY";
            if (WriteOnly)
                ro += ", WRITEONLY";

            return string.Format("{0}: {1}{2}{3}", pn, pt.ToString(), Attr.ToString(), ro);
        }

    }
}
