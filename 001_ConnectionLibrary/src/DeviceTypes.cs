/*
 * Builds a registry of DeviceType descriptions by scanning an assembly for types marked with
 * DeviceTypeAttribute, and offers lookup by device name or by CLR type. The static constructor
 * creates the single AllKnown instance on first use of the class. That instance is filled once in
 * its constructor and its private maps are not changed afterwards.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace ConnectionLibrary
{
    public class DeviceTypes
    {
        public static DeviceTypes AllKnown;
        Dictionary<string, DeviceType> DevTypesByName;
        Dictionary<Type, DeviceType> DevTypesByType;

        protected DeviceTypes()
        {                
            DevTypesByName = new Dictionary<string, DeviceType>();
            DevTypesByType = new Dictionary<Type, DeviceType>();

            var devTypes = FindDeviceTypes(false);
            foreach (var t in devTypes)
            {
                // A later type with the same DeviceName or Type overwrites the earlier entry
                // instead of throwing.
                DevTypesByName[t.DeviceName] = t;
                DevTypesByType[t.Type] = t;
            }
        }

        static DeviceTypes()
        {
            AllKnown = new DeviceTypes();
        }

        #region type set ... things

        public static List<DeviceType> FindDeviceTypes(Assembly ass, bool IncludeInheritedMembers)
        {
            var dtl = new List<DeviceType>();

            foreach (var t in ass.GetTypes())
            {
                // Attributes inherited from base classes are not considered, and only the first
                // DeviceTypeAttribute on a type is used.
                var typeAttrs = t.GetCustomAttributes(typeof(DeviceTypeAttribute), false);

                if (typeAttrs.Length > 0) // type has attributes...
                {
                    var dt = new DeviceType(t, (DeviceTypeAttribute)typeAttrs[0], IncludeInheritedMembers);
                    dtl.Add(dt);
                }
            }

            return dtl;
        }

        public static List<DeviceType> FindDeviceTypes(string filename, bool IncludeInheritedMembers)
        {
            return FindDeviceTypes(Assembly.LoadFile(filename), IncludeInheritedMembers);
        }

        public static List<DeviceType> FindDeviceTypes(bool IncludeInheritedMembers)
        {
            var ass = Assembly.GetCallingAssembly();
            return FindDeviceTypes(ass, IncludeInheritedMembers);
        }
        #endregion // init

        /// <summary>
        /// Both indexers throw KeyNotFoundException for a name or type that was not registered.
        /// </summary>
        public DeviceType this[string name] { get { return DevTypesByName[name]; } }
        public DeviceType this[Type name] { get { return DevTypesByType[name]; } }
    }
}
