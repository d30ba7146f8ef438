/*
 * Keeps a 32-bit status word in two matching forms, hex text and unsigned number, so either can be
 * read after the other is set. Flag checks run on the number.
 */
using System;
using System.Linq;
using System.Globalization;

namespace ConnectionLibrary
{
    public class HexStringAndUint
    {
        public HexStringAndUint()
        {
            _Hex = "00000000";
            
            // _Num is already zero
        }
        
        public string Str 
        {
            get
            {
                return _Hex;
            }
            set
            {
                // Null, empty and "ERR"-prefixed replies leave both fields unchanged. Otherwise
                // the text is stored as given. If the text isn't valid hex, the number becomes 0
                // and an error is reported, while the text is kept.
                if (!string.IsNullOrEmpty(value))
                {
                    if (!value.StartsWith("ERR")) // "Hex" may hold text value from device
                    {
                        _Hex = value;

                        bool ok = WinCE_Glue.TryParse(value, NumberStyles.HexNumber, null, out _Number);

                        if (!ok)
                        {
                            if (Globals.ErrorReporter != null)
                            {
                                Globals.ErrorReporter(string.Format("Unable to decode hex UInt32: \"{0}\"", value));
                            }
                        }
                    }
                }
            }
        }

        public uint Num 
        {
            get
            {
                return _Number;
            }
            set
            {
                _Number = value;
                // Always produces eight upper-case digits: 255 becomes "000000FF".
                _Hex = string.Format("{0:X8}", value);
            }
        }

        public bool IfBitsSet(params SystemStatusCodes[] codes)
        {
            return _Number.FlagsSet(codes);
        }

        public bool IfBitsSet(params SystemFaultCodes[] codes)
        {
            return _Number.FlagsSet(codes);
        }

        private string _Hex;

        private uint _Number;
   }
}
