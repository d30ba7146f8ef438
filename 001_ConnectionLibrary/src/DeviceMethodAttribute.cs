using System;
using System.Linq;
using BravaTor.Attributes;

namespace ConnectionLibrary
{
    /// <summary>
    /// method designed to be called from within a task.
    /// </summary>
    [System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = true, Inherited = true)]
    public class DeviceMethodAttribute : DeviceMemberAttribute
    {


        /// <summary>
        /// Declares a new instance of a method.
        /// </summary>
        /// <param name="name"></param>
        public DeviceMethodAttribute(string name)
            : base(name)
        {
        }




        /// <summary>
        /// Declares a new instance of a method.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="units"></param>
        public DeviceMethodAttribute(string name, PropertyUnits units)
            : base(name, units)
        {
        }
    }
}
