/*
 * Keeps a static table of device error codes, each with a short and a long message, that can be
 * looked up by number or by tag text. The static constructor fills both dictionaries through Add
 * on first use of the class, so every entry appears in both. Tags are formed as "ERR" followed by
 * the code, giving "ERR-220" for -220 and "ERR0" for 0.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;


namespace ConnectionLibrary
{
    public class ErrorCodesAndMessages
    {
        public class CodeAndMessages
        {
            public readonly int Code;
            public readonly string Tag;
            public readonly string Brief;
            public readonly string Description;

            /// <summary>
            /// Lets a caller choose the tag freely. Add uses the other constructor, so every tag it
            /// stores follows the ERR-number pattern.
            /// </summary>
            public CodeAndMessages(int code, string tag, string brief, string description)
            {
                Code = code; Tag = tag; Brief = brief; Description = description;
            }

            public CodeAndMessages(int code, string brief, string description)
            {
                Code = code; Tag = "ERR" + code; Brief = brief; Description = description;
            }
        }

        public static Dictionary<int, CodeAndMessages> LookupCode = new Dictionary<int, CodeAndMessages>();
        public static Dictionary<string, CodeAndMessages> LookupTag = new Dictionary<string, CodeAndMessages>();

        /// <summary>
        /// Adding a code that already exists replaces the entry in both dictionaries without error.
        /// </summary>
        public static void Add(int code, string brief, string desc)
        {
            var c = new CodeAndMessages(code, brief, desc);
            LookupCode[code] = c;
            LookupTag[c.Tag] = c;
        }

        static ErrorCodesAndMessages()
        {
            // The static field initializers run before this body, so both dictionaries exist when
            // Add is first called here.
            Add(-400, "Query Unavailable",     "Broadcast of query is prohibited" );
            Add(-350, "Queue overflow",         "Error queue is full" );
            Add(-321, "Out of memory",          "Internal memory is exhausted" );
            Add(-310, "System error",           "Unexpected/unrecoverable hardware or software fault" );
            Add(-257, "File to open not named", "The file open is not possible because the file has not been named" );
            Add(-256, "File does not exist",   "The specified file does not exist" );
            Add(-241, "Device Unavailable",     "Command was sent to a device that is not available" );
            Add(-221, "Settings conflict",      "Command not executed due to current device state" );
            Add(-220, "Invalid parameter",      "The command or query parameter is invalid" );
            Add(-203, "Command protected",      "Command is password protected" );
            Add(-200, "Execution error",        "Command is out of order" );
            Add(-109, "Parameter missing",      "No or fewer parameters were received" );
            Add(-100, "Unrecognized command/query", "The command or query is not recognized");
            Add(0, "No error", "No error");
            Add(500, "CCB fault", "A Solrovio Connection bus error was encountered ");
            Add(510, "I2C bus fault", "A device internal I2C bus error was encountered");
            Add(900, "CCB Timeout", "A device on the Solrovio Connection bus did not respond in time");
        }
    }
} // namespace ConnectionLibrary
