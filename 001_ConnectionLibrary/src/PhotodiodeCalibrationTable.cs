/*
 * Stores up to 13 integer calibration rows in a fixed array, where the first zero marks the end of
 * the data. The rows can be saved to and loaded from a text file of "index value" lines.
 */
using System;
using System.IO;

namespace ConnectionLibrary
{
    public class PhotodiodeCalibrationTable
    {
        public int Count
        {
            get
            {
                // Count is the index of the first zero: rows 5, 9, 0 give 2, and with no zero the
                // count is 13. A -1 error row counts as data.
                for (int i = 0; i < MAX_ROW_COUNT; ++i)
                {
                    if(Rows[i] == 0)
                    {
                        return i;
                    }
                }

                return MAX_ROW_COUNT;
            }
        }

        public int this[int index]
        {
            get
            {
                return Rows[index];
            }
            set
            {
                Rows[index] = value;
            }
        }

        public void Clear()
        {
            Clear(0);
        }

        public void Clear(int i)
        {
            // Zeroes rows from i to the end; i at or past 13 does nothing.
            while (i < MAX_ROW_COUNT)
            {
                this[i] = 0;
                ++i;
            }
        }

        public const int MAX_ROW_COUNT = 13;

        protected int[] Rows = new int[MAX_ROW_COUNT];

        #region IO

        public void SaveToFile(string filename)
        {
            using (TextWriter writer = File.CreateText(filename))
            {
                for (int i = 0; i < MAX_ROW_COUNT; ++i)
                {
                    writer.WriteLine("{0} {1}", i, this[i]);
                }
            }
        }

        public void LoadFromFile(string filename)
        {
            using (TextReader reader = File.OpenText(filename))
            {
                int i = 0;

                for (; i < MAX_ROW_COUNT; ++i)
                {
                    string line = reader.ReadLine();

                    if (line == null)
                    {
                        break; // hit EOF
                    }

                    // Split with no arguments breaks on whitespace, so "3 120" gives two tokens
                    // and the last one, 120, becomes row i. The index written in the file is
                    // ignored; a row's position comes from line order. A doubled space yields an
                    // empty token and three tokens, which marks the row -1.
                    string[] tokens = line.Split();

                    switch (tokens.Length)
                    {
                        case 1:
                        case 2:
                            string last = tokens[tokens.Length - 1];
                            if (WinCE_Glue.TryParse(last, out Rows[i])) continue; // loop again
                            break;
                    }

                    this[i] = -1; // error
                }

                // Zeroes any rows the file didn't reach, so a 4-line file leaves rows 4 to 12 at
                // 0.
                Clear(i);
            }
        }

        #endregion
    }
}
