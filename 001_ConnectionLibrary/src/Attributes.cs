using System;


namespace ConnectionLibrary
{


    //
    // Define classes of attributes used to describe a device type and its properties and methods
    //



    //
    // Constraint Attributes
    //


    /// <summary>
    /// Marks a method that does not pass exceptions on to its callers, so callers need not catch them.
    /// </summary> 
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class NeverThrowsAttribute : Attribute { }


    /// <summary>
    /// Used to alert programmer that he/she needs to wrap calls to the target method, or one of its 
    /// callees, with a try-catch block
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class CanThrowAttribute : Attribute { }



    //
    // Device Attributes
    //


    /// <summary>
    /// Identifies an assembly that contains device types
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true, Inherited = false)]
    public class DeviceAssemblyAttribute : DeviceAttribute
    {
        public DeviceAssemblyAttribute(string name) : base(name) { }
    }



    /// <summary>
    /// Identifies a class that implements a device type (OBIS, Matrix, PowerMax, Lasermate, etc).
    /// Must be applied to every device class (one with a Device.DeviceHandler() method.)
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
    public class DeviceTypeAttribute : DeviceAttribute
    {
        public string SourceFilename { get; set; }
        public string IconBasename { get; set; }

        public DeviceTypeAttribute(string name) : base(name) { }
    }



    /// <summary>
    /// Identifies class that implements a device attribute-property or attribute-method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public abstract class DeviceMemberAttribute : DeviceAttribute
    {
        // Used to select methods and properties for inclusion into GUI interface
        public bool Calibration { get; set; }   // Property is involved in calibration
        public bool Advanced { get; set; }      // Whether the property is arcane or advanced
        public bool Reserved { get; set; }      // Whether the property must NOT be altered by normal users
        public bool Cached { get; set; }        // Whether the property value should be queried periodically by Refresh
        public bool Slow { get; set; }          // Whether the property value should be queried only once during Refresh


        // Expected data type is specified by these atributes
        public PropertyUnits Units { get; set; }
        public bool Hex { get; set; }
        public int Bits { get; set; }

        // Integers may enforce the following constraints
        public int Min { get; set; }
        public int Max { get; set; }

        // Instrument and device functions (but never Local or Basic functions, since they don't
        // talk to the hardware) often have one or more associated SCPI (Standard Commands for Programmable Instruments) strings.
        // These strings allow the functions to be executed in a scripting or serial environment.
        public string SCPI { get; set; }


        public DeviceMemberAttribute(string name, PropertyUnits units) : base(name)
        {
            Units = units;
        }


        public DeviceMemberAttribute(string name) : this(name, PropertyUnits.NoUnits)
        {
        }


        public static int GetMemberMaxValue(Type t, string name)
        {
            const int MAX_UINT16 = ushort.MaxValue;

            if (t != null)
            {
                // Fetch the property's MaxValue attribute form the code
                System.Reflection.PropertyInfo pinfo = t.GetProperty(name);
                // Throws if no public property named name exists on t.
                var attrList = pinfo.GetCustomAttributes(inherit: false);

                foreach (var attr in attrList)
                {
                    var devattr = attr as DevicePropertyAttribute;

                    if (devattr != null && devattr.Bits != 0)
                        return (1 << devattr.Bits) - 1;
                }
            }

            // Used when the type is null or the property has no nonzero Bits, giving 65535.
            return MAX_UINT16;
        }



        override public string ToString()
        {
            // Methods omit the units. Flags and numbers appear only when they are set or nonzero,
            // so zero Min and Max values are not shown.
            return string.Join("", (this is DeviceMethodAttribute) ? "" : ", " + UnitsDescription,
                                       Opt(Calibration, "CAL"),
                                       Opt(Advanced, "ADVANCED"),
                                       Opt(Reserved, "RESERVED"),
                                       Opt(Cached, "CACHED"),
                                       Opt(Slow, "SLOW"),
                                       Opt(Min, "Min"),
                                       Opt(Max, "Max"),
                                       Opt(VersionAdded, "VersionAdded"),
                                       Opt(VersionRemoved, "VersionRemoved"));
        }



        public static string Opt(bool flag, string name)
        {
            return (flag) ? ", " + name : "";
        }



        public static string Opt(int num, string name)
        {
            // A value of zero is treated as unset and left out of the output.
            return (num != 0) ? ", " + name + "=" + num.ToString() : "";
        }



        public static string Opt(string s, string name)
        {
            return (string.IsNullOrEmpty(s)) ? "" : ", " + name + "=\"" + s + "\"";
        }



        // Create a common description of all the data type attributes
        public string UnitsDescription {
            get { 
                string units = Units.ToString();
                
                // A Bits value of zero means unspecified and is left out of the description.
                if (Bits != 0)
                    units += ", " + Bits.ToString() + " bits";

                // Hex is placed before the units, e.g. "Hex NoUnits, 16 bits".
                if (Hex == true)
                    units = "Hex " + units;

                return units;
            }
        }

    } // end DeviceMemberAttribute



    //
    // Specialized Property Attributes
    //


    /// <summary>
    /// Specifies attributes of a Minimum/Maximum/Actual property, such as Current = 50mA (Min = 10mA; Max = 100MA).
    /// This attribute can be applied to either Methods or Properties, and to either 
    ///    Local methods Device properties that deal with a local caches (i.e. no communications.)
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field, 
                    AllowMultiple = true, Inherited = true)]
    public class DeviceMinMaxActualAttribute : DevicePropertyAttribute
    {
        private static string[] MinMaxSufixes = { "Min", "Max", "Actual" };
        protected string title;


        // For "min" and "max" methods, specifies whether the method obtains the 
        // minimum or maximum of a range of settable values, to be used in the SCPI query
        public MinMaxActual MinMaxActual { get; set; }


        public override string Title
        {
            // MinMaxActual indexes the suffixes in order, so its values must stay at 0 for Min, 1
            // for Max and 2 for Actual. The title takes the form "Name.Min".
            get { return string.Format("{0}.{1}", Name, MinMaxSufixes[(int)MinMaxActual]); }
        }


        // Package class members as attributes. 
        // Always used to "Get" property, since OBIS only uses QUERY forms of MinMaxActual functions
        public DeviceMinMaxActualAttribute(string name, PropertyUnits units, MinMaxActual minMaxActual)
            : base(name, units)
        {
            // The suffix is fixed here, which gives each min, max or actual attribute on the same
            // name its own title.
            MinMaxActual = minMaxActual;
        }

        override public string ToString()
        {
            return string.Join("", base.ToString(), Opt(SCPI, "Scpi"));
        }
    }



} // end namespace
