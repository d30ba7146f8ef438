using System;

namespace ConnectionLibrary
{
    /// <summary>
    /// A DateType represents a date encoded according to Solrovio's standard of YYYYMMDD.
    /// </summary>
    public class DateType
    {
        /// <summary>
        /// Holds the date only. It is set by the constructor and replaced by Parse.
        /// </summary>
        private DateTime Current;

        /// <summary>
        /// Get the current day.
        /// </summary>
        public int Day { get { return Current.Day; } }
        /// <summary>
        /// Get the current month.
        /// </summary>
        public int Month { get { return Current.Month; } }
        /// <summary>
        /// Get the current year.
        /// </summary>
        public int Year { get { return Current.Year; } }

        /// <summary>
        /// Construct a new date type from its component parts.
        /// </summary>
        /// <param name="year"></param>
        /// <param name="month"></param>
        /// <param name="day"></param>
        public DateType(int year, int month, int day)
        {
            // DateTime throws ArgumentOutOfRangeException for a day that does not exist, such as
            // month 2 with day 30.
            Current = new DateTime(year, month, day);
        }

        /// <summary>
        /// Parse a DateType from a string in Solrovio format (YYYYMMDD).
        /// </summary>
        /// <param name="solrovioEncodedDate"></param>
        public void Parse(string solrovioEncodedDate)
        {
            // Characters 0-3 are the year, 4-5 the month and 6-7 the day; anything after the
            // eighth character is ignored. A string shorter than 8 characters makes Substring
            // throw, and non-digits make int.Parse throw FormatException.
            int year = int.Parse(solrovioEncodedDate.Substring(0, 4));
            int month = int.Parse(solrovioEncodedDate.Substring(4, 2));
            int day = int.Parse(solrovioEncodedDate.Substring(6, 2));

            // Assigned only after all three fields parse, so a failed Parse leaves the previous
            // date unchanged.
            Current = new DateTime(year, month, day);
        }

        /// <summary>
        /// Get a human-readable representation of the date (YYYY/MM/DD).
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // D4 and D2 zero-pad, so month 3 and day 5 print as 03 and 05.
            return String.Format("{0:D4}/{1:D2}/{2:D2}", Year, Month, Day);
        }

        /// <summary>
        /// Get a string representation of the date in Solrovio format (YYYYMMDD).
        /// </summary>
        public string ToSolrovioFormat()
        {
            return String.Format("{0:D4}{1:D2}{2:D2}", Year, Month, Day);
        }
    }
}
