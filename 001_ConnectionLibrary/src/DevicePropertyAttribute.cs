using System;
using BravaTor.Attributes;

namespace ConnectionLibrary
{
    /// <summary>
    /// Associates a class member with meta-data for describing the device.
    /// </summary>
    /// <remarks>
    /// DevicePropertyAttribute can be used to decorate a device property that described the 
    /// capabilities of the underlying hardware and how that information should be presented to the user.
    /// 
    /// 
    /// <para>Units attribute specifies how the framework should present the measurements to user and acts as filter of the type of actions the device member can be associated with.  </para>
    /// <para>AutoChange attribute specifies the device members that need to be remeasured on a change of the user property.</para>
    /// <para>Scalar attribute specifies one or more ranges that a property can take on;  possibly if a device has two different operating modes.</para>
    /// </remarks>

    [System.AttributeUsage(System.AttributeTargets.Property | System.AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
    public class DevicePropertyAttribute : DeviceMemberAttribute
    {


        /// <summary>
        /// Declares a new instance of a device member with the specific report name and units.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="units"></param>
        public DevicePropertyAttribute(string name, PropertyUnits units)
            : base(name, units)
        {

        }


    }
}
