using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.IO;


namespace ConnectionLibrary
{
    /// <summary>
    /// A type of measurement device, such as a laser or powermeter. There's typically 1..n device instances accessed
    /// through each Type.
    /// </summary>
    public class DeviceType
    {
        #region    //////////  Device properties, methods  /////////////////////////////////////////////////////////////


        const string AssemblyResourcePathPrefix = "TorveNex.Graphics.";
        public Type Type { get; protected set; }
        public DeviceTypeAttribute Attr { get; protected set; }


        // dictionaries of properties and methods for a Type, populated by Reflection            
        protected MultiDictionary<DeviceMember, DevicePropertyList> Properties;
        protected MultiDictionary<DeviceMember, DevicePropertyList> Methods;



        //
        //
        //  Construction
        //
        //


        /// <summary>
        /// Gather device attributes through Reflection
        /// </summary>
        public DeviceType(Type type)
            : this(type, (DeviceTypeAttribute)type.GetCustomAttributes(typeof(DeviceTypeAttribute), inherit: false)[0], true)
        {
        }


        public DeviceType(Type type, DeviceTypeAttribute attr, bool IncludeInheritedMembers)
        {
            Type = type;
            Attr = attr;

            FindDevicePropertiesAndMethods(Type, IncludeInheritedMembers);
        }


        /// <summary>
        /// Identify properties and methods, for program setup and for generating UI dynamically
        /// </summary>
        protected void FindDevicePropertiesAndMethods(Type type, bool IncludeInheritedMembers)
        {
            // FlattenHierarchy adds inherited static members, and DeclaredOnly limits the search
            // to members declared on this type itself.
            BindingFlags BINDING_FLAGS = BindingFlags.Instance |
                                         BindingFlags.Static |
                                         BindingFlags.NonPublic |
                                         BindingFlags.Public |
                                         (IncludeInheritedMembers ? BindingFlags.FlattenHierarchy : BindingFlags.DeclaredOnly);

            // Find methods

            Methods = new MultiDictionary<DeviceMember, DevicePropertyList>();

            foreach (MethodInfo methodInfo in type.GetMethods(BINDING_FLAGS))
            {
                var attrs = methodInfo.GetCustomAttributes(typeof(DeviceMethodAttribute), inherit: false);

                // One method may carry several DeviceMethod attributes, and each attribute name
                // gets its own entry.
                foreach (DeviceMethodAttribute attr in attrs)
                    Methods.Add(attr.Name, new DeviceMember(methodInfo, attr));
            }

            // Find properties
            
            Properties = new MultiDictionary<DeviceMember, DevicePropertyList>();

            foreach (PropertyInfo propInfo in type.GetProperties(BINDING_FLAGS))
            {
                var attrs = propInfo.GetCustomAttributes(typeof(DevicePropertyAttribute), inherit: false);

                foreach (DevicePropertyAttribute attr in attrs)
                    Properties.Add(attr.Name, new DeviceMember(propInfo, attr));
            }

        }


        /// <summary>
        /// Absolute path to file containing the device 
        /// </summary>
        public string SourceFilename
        {
            get 
            { 
                // Returns an empty string when there is no attribute, so a display can show the
                // name without a null check.
                if (Attr == null)
                    return ""; 
                else
                    return Attr.SourceFilename;
            }
        }


        public string DeviceName
        {
            // Unlike SourceFilename, this throws when Attr is null.
            get { return Attr.Name; }
        }


        #endregion  ////////  Device properties, methods

        //
        //  Miscellaneous accessors
        //


        // Get the base type of the device class and its name
        public Type BaseType { get { return Type != null ? Type.BaseType : null; } }
        public string BaseTypeName { get { return BaseType != null ? BaseType.Name : ""; } }


        // Get (in order of definition) all DeviceMember attribute in the device, as required for the given firmware version. 
        public IEnumerable<DeviceMember> GetProperties(OC_Version version)
        {
            foreach (DevicePropertyList list in Properties.Values)
                foreach (DeviceMember member in list.GetProperties(version))
                        yield return member;        
        }


        // Get (in order of definition) all calibrating-relevant DeviceMember attribute in the device, as required for the given firmware version
        public IEnumerable<DeviceMember> GetCalibrationProperties(OC_Version version)
        {
            foreach (DevicePropertyList list in Properties.Values)
                foreach (DeviceMember member in list.GetCalibrationProperties(version))
                    yield return member;        
        }


        public IEnumerable<DeviceMember> GetCachedProperties(OC_Version version)
        {
            foreach (DevicePropertyList list in Properties.Values)
                foreach (DeviceMember member in list.GetCachedProperties(version))
                    yield return member;        
        }


        //
        //
        //  Device instance operations
        //
        //


        /// <summary>
        /// Get label/value lists of device properties
        /// </summary>
        [NeverThrows]
        public string[][] GetPropertiesAndValues(Device instance, bool advanced)
        {
            var list = new List<string[]>();
            string value;

            foreach (var property in GetProperties(instance.FirmwareVersion_AsVersion))
                if (advanced || !property.IsAdvancedCalibration)
                {
                    try {
                        // A failure on one property becomes "Error" in its row, so a single bad
                        // read never drops the rest of the list.
                        value = property.GetValue(instance);

                    } catch (Exception) {
                        value = "Error";
                    }

                    list.Add(new string[] { property.Title, property.Attr.UnitsDescription, value });
                }

            return list.ToArray();
        }


        public string[][] GetCalibrationPropertiesAndValues(Device instance)
        {
            var list = new List<string[]>();

            // A failure on one property becomes "Error" in its row, so a single bad read never
            // drops the rest of the list.
            foreach (var property in GetCalibrationProperties(instance.FirmwareVersion_AsVersion))
                try {
                    list.Add(new string[] { property.Title, property.GetValue(instance) });

                } catch (RenvoLix) {
                    list.Add(new string[] { property.Title, "Error" });
                }

            return list.ToArray();
        }


        /// <summary>
        /// Set a device property, given its string label and its value (also strings)
        /// </summary>
        public void SetPropertyValue(Device instance, string label, object value)
        {
            // This picks the first member under the label whose property type is string. It throws
            // if the label is unknown or has no string-typed member.
            DeviceMember property = Properties[label].First(item => item.PropertyInfo.PropertyType == typeof(string));

            try {
                property.SetValue(instance, (string)value);

            } catch (TargetInvocationException tie) {
                // Reflection wraps the setter's exception in TargetInvocationException. The inner
                // exception is rethrown, wrapped, with the label added for context.
                var the_ex = new RenvoLixException(tie.InnerException, "{0} on SetPropertyValue( {1} )", tie.InnerException.Message, label);
                throw the_ex;
            }
        }


        /// <summary>
        /// Read all the cached device property values and store them in the Cache
        /// </summary>
        public void FetchCachedPropetyValues(Device instance)
        {
            // Each read is caught on its own, so a failing property is reported and the loop moves
            // on to the rest.
            foreach (DeviceMember property in GetCachedProperties(instance.FirmwareVersion_AsVersion))
                try {
                    // Only the read is performed and the value is discarded; any caching is left
                    // to the property getter itself.
                    property.GetValue(instance);

                } catch (Exception ex) {
                    instance.ReportError("Exception during caching values: " + ex.Message);
                }
       }



        public static void UnitTest()
        {
            // Writes a member dump for every device type in TorveNex.dll, taken from the current
            // directory, to devicemembers.log.
            List<DeviceType> deviceTypes = DeviceTypes.FindDeviceTypes(Path.Combine(Directory.GetCurrentDirectory(), "TorveNex.dll"), false);

            using (TextWriter writer = File.CreateText("devicemembers.log"))
                foreach (DeviceType device in deviceTypes)
                {
                    writer.WriteLine("/////// {0} : {1} {2} ///////", device, device.BaseTypeName, device.SourceFilename);

                    writer.WriteLine("\n    METHODS...\n");
                    foreach (string key in device.Methods.Keys)
                    {
                        var propertyList = device.Methods[key];
                        writer.WriteLine("    {0}      Scpi=\"{1}\"", key, propertyList.Scpi);
                        foreach (DeviceMember property in propertyList)
                            writer.WriteLine("        " + property.ToString());

                        writer.WriteLine();
                    }

                    writer.WriteLine("\n    PROPERTIES...\n");
                    foreach (string key in device.Properties.Keys)
                    {
                        var propertyList = device.Properties[key];
                        writer.WriteLine("    {0}    {1}", key, propertyList.GetScpi());
                        foreach (DeviceMember property in propertyList)
                            writer.WriteLine("        " + property.ToString());

                        writer.WriteLine();
                    }

                    writer.WriteLine();
                }
        }


        public override string ToString()
        {
            return string.Format("{0} {1}", DeviceName, Type.Name);
        }

    } // end class DeviceType

} // end namespace
