using System;
using System.Linq;
using BravaTor.Attributes;

namespace ConnectionLibrary
{
    /// <summary>
    /// Device Member declared with a Attribute tag.
    /// </summary>
    /// <remarks>
    /// Designed to be inherited and is not directly associated with a type of device.
    /// </remarks>
    [AttributeUsage(System.AttributeTargets.All, AllowMultiple = true)]
    public abstract class DeviceAttribute : System.Attribute
    {
        /// <summary>
        /// Device Member declared with a Attribute tag.
        /// </summary>
        /// <param name="name">The default name for the member</param>
        public DeviceAttribute(string name)
        {
            Name = name;
        }





        #region Device Description


        /// <summary>
        /// Gets or sets the name of the class member.
        /// </summary>
        /// <remarks>
        /// Default is the class member name provided by Reflection.
        /// </remarks>
        public string Name { get; set; }

        /// <summary>
        ///  Gets the title shown for the device member.
        /// </summary>
        /// <remarks> Defaults to the <see cref="Name"/> of the member.</remarks>
        public virtual string Title
        {
            get
            {
                return Name;
            }
        }


        /// <summary>
        /// These hold the parsed versions that IsActive compares. Outside code sets them only
        /// through the string properties.
        /// </summary>
        public OC_Version _VersionAdded { get; protected set; }
        public OC_Version _VersionRemoved { get; protected set; }

        /// <summary>
        ///  Gets or sets the first version of the software in which this device member was available.
        /// </summary>
        /// <remarks> if not set, assumed to be available for all versions of the software.</remarks>
        public string VersionAdded
        {
            get
            {
                // Null means no VersionAdded was ever assigned, so it is reported as null rather
                // than read from a missing object.
                if (_VersionAdded == null)
                    return null;
                return _VersionAdded.Revision;
            }
            set
            {
                _VersionAdded = new OC_Version(value);
            }
        }

        /// <summary>
        ///   Gets or sets the first version of the software in which this device member was no longer available.
        /// </summary>
        /// <remarks> if not set, assumed to not be removed for all versions of the software.</remarks>
        public string VersionRemoved
        {
            get
            {
                if (_VersionRemoved == null)
                    return null;
                return _VersionRemoved.Revision;
            }
            set
            {
                _VersionRemoved = new OC_Version(value);
            }
        }

        /// <summary>
        ///  Determines if the member is active for a given version of software.
        /// </summary>
        /// <param name="version"></param>
        /// <returns></returns>
        public bool IsActive(OC_Version version)
        {
            // The active range is half-open: a version equal to VersionAdded is active, and one
            // equal to VersionRemoved is not. A missing bound leaves that side open.
            if (_VersionAdded != null && version < _VersionAdded)
            {
                return false;
            }
            // Using >= here means VersionRemoved names the first version without the member, not
            // the last one with it.
            if (_VersionRemoved != null && version >= _VersionRemoved)
            {
                return false;
            }
            return true;

        }





        #endregion


        #region GUI Implementation

        /// <summary>
        /// Lists that show this attribute display its Title, so a derived Title override changes
        /// that text too.
        /// </summary>
        public override string ToString()
        {
            return this.Title;
        }






        #endregion



    }


}
