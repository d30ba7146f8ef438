using System;
using System.Reflection;

namespace Helper
{
    /// <summary>
    /// Reads the product name and version an assembly carries, for the title, the splash screen
    /// and the about box.
    /// </summary>
    public static class AssemblyAttributes
    {
        public static string Product(Assembly assembly)
        {
            object[] attributes = assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
            // Without the attribute the assembly's own name stands in.
            if (attributes.Length == 0 || String.IsNullOrEmpty(((AssemblyProductAttribute)attributes[0]).Product))
            {
                return assembly.GetName().Name;
            }
            return ((AssemblyProductAttribute)attributes[0]).Product;
        }

        public static string Version(Assembly assembly)
        {
            return assembly.GetName().Version.ToString();
        }
    }
}
