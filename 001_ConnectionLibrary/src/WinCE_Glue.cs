/*
 * Supplies TryParse overloads for int, uint and float, plus null-or-empty checks, built from Parse
 * and exception handling. Each overload returns true with the parsed value, or false with 0 when
 * the input is null, empty, badly formed or out of range.
 */
using System;

namespace ConnectionLibrary
{
    public static class WinCE_Glue
    {
        // we seemingly can't pass string references in .net 3.5 and earlier
        static public bool TryParse(string s, out int num)
        {
            if (!IsNullOrEmpty(s))
            {
                try
                {
                    // int.Parse uses the current culture and the default integer style. "12"
                    // parses, but "1.0" fails, and "3000000000" overflows and returns false.
                    num = int.Parse(s);
                    return true;
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            num = 0;
            return false;
        }

        // we seemingly can't pass string references in .net 3.5 and earlier
        static public bool TryParse(string s, out float num)
        {
            if (!IsNullOrEmpty(s))
            {
                try
                {
                    // The current culture decides the decimal separator, so "1.5" fails where a
                    // comma is expected.
                    num = float.Parse(s);
                    return true;
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            num = 0;
            return false;
        }

        // we seemingly can't pass string references in .net 3.5 and earlier
        static public bool TryParse(string s, System.Globalization.NumberStyles style, System.Globalization.CultureInfo info, out float num)
        {
            if (!IsNullOrEmpty(s))
            {
                try
                {
                    num = float.Parse(s, style, info);
                    return true;
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            num = 0;
            return false;
        }

        // we seemingly can't pass string references in .net 3.5 and earlier
        static public bool TryParse(string s, System.Globalization.NumberStyles style, System.Globalization.CultureInfo info, out uint num)
        {
            if (!IsNullOrEmpty(s))
            {
                try
                {
                    // With NumberStyles.HexNumber, as HexStringAndUint passes it, "FF" gives 255;
                    // a "0x" prefix or a sign fails.
                    num = uint.Parse(s,style,info);
                    return true;
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            num = 0;
            return false;
        }

        // we seemingly can't pass string references in .net 3.5 and earlier
        static public bool TryParse(string s, out uint num)
        {
            if (!IsNullOrEmpty(s))
            {
                try
                {
                    // A negative input such as "-5" throws OverflowException, which is caught and
                    // reported as false.
                    num = uint.Parse(s);
                    return true;
                }
                catch (FormatException) { }
                catch (OverflowException) { }
            }
            num = 0;
            return false;
        }

        public static bool IsNullOrEmpty(string s)
        {
            // legacy support
            return (s == null) || (s.Length == 0);
        }

        /// <summary>
        /// Whitespace-only strings such as "  " count as empty.
        /// </summary>
        public static bool IsNullOrWhiteSpace(string s)
        {
            // legacy support;
            return (s == null) || (s.Trim().Length == 0);
        }
    }
}
