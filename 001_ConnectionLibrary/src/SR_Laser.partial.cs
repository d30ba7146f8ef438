/*
 * Holds a laser's power calibration table: up to 13 rows of power, DAC count and photodiode count,
 * with power expected to fall from row 0 and to end at the first row at or below zero. It moves
 * rows to and from a device through IAccessPowerTable, a DataGridView, or a text file with one
 * space-separated row per line. LookupDAC turns a wanted power into a DAC count by linear
 * interpolation between bracketing rows. After each load, ClearRows zeros every row past RowCount.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace ConnectionLibrary
{
    public class PowerCalbrationTable
    {
        public const float   POWER_LEVEL_ZERO = 0f;
        public const int MAX_ROW_COUNT = 13;

        public int RowCount { get; protected set; }

        /// <summary>
        /// Always 13 rows, each created in the constructor, so indexing never finds null; RowCount
        /// tells how many of them hold data.
        /// </summary>
        protected TableRow[] Rows = new TableRow[MAX_ROW_COUNT];

        /// <summary>
        /// True when rows 0 and 1 both have a nonzero count; their power values are not checked.
        /// </summary>
        public bool Initialized { get { return Rows != null && Rows.Length > 1 && Rows[0].Count != 0 && Rows[1].Count != 0; } }

        public PowerCalbrationTable()
        {
            for (int i = 0; i < Rows.Length; i++)
            {
                Rows[i] = new TableRow();
            }
        }
        public TableRow this[int index]
        {
            get { return Rows[index]; }
            set { Rows[index] = value; }
        }

        #region Low and High Indexes
        public int LowIndex;
        public int HighIndex;
        #endregion

        #region LookupDAC
        /// <summary>
        /// Returns 0 for zero or negative power, and row 0's count at or above row 0's power.
        /// Otherwise it interpolates between the two rows that bracket the power.
        /// </summary>
        public int LookupDAC(float powerWatts)
        {
            // Row 0 is taken as the highest power, so any power at or above it clamps to row 0's
            // count.
            if (powerWatts >= Rows[0].Power)
            {
                return Rows[0].Count;
            }
            if (powerWatts > POWER_LEVEL_ZERO)
            {
                // Interpolation needs RowCount of at least 2; with fewer, no pair is tried and the
                // result is 0. A power below the lowest positive row also falls through to 0.
                for (int i = 0; i < RowCount - 1; i++)
                {
                    if (Rows[i].Power <= POWER_LEVEL_ZERO)
                    {
                        break;
                    }
                    if (Rows[i].Power > powerWatts && powerWatts >= Rows[i + 1].Power)
                    {
                        // The lower row's count plus the slope times the power above that row. For
                        // example, rows (2.0 W, 5000) and (1.0 W, 3000) give 3000 + 0.5 W * 2000 = 4000.
                        return (int)(Rows[i + 1].Count + (powerWatts - Rows[i + 1].Power) * (Rows[i].Count - Rows[i + 1].Count) / ((Rows[i].Power - Rows[i + 1].Power)));
                    }
                }
            }
            return 0;
        }
        #endregion

        #region public class TableRow { public float Power; public int Count; public int PdCount; public void Set(float power, int count, int pdCount)
        public class TableRow
        {
            public float Power;
            public int Count;
            public int PdCount;
            public void Set(float power, int count, int pdCount)
            {
                Power = power;
                Count = count;
                PdCount = pdCount;
            }
            public override string ToString()
            {
                // Power is written with the invariant culture so that LoadFromFile can read it
                // back with the same culture.
                return string.Format("{0} {1} {2}", Power.ToString(CultureInfo.InvariantCulture), Count, PdCount);
            }
        }
        #endregion public class TableRow { public float Power; public int Count; public int PdCount; public void Set(float power, int count, int pdCount)

        #region Set Rows
        /// <summary>
        /// Puts the power,count pairs in the array
        /// </summary>
        public void SetRow(int index, float power, int count)
        {
            // This form marks PdCount as -1.
            Rows[index].Set(power, count, -1);
        }
        public void SetRow(int index, float power, int count, int pdCount)
        {
            Rows[index].Set(power, count, pdCount);
        }
        #endregion // Set Rows

        #region Load/Save 
        [NeverThrows]
        public void Load(IAccessPowerTable device)
        {
            // Reads all 13 rows whatever they hold, so RowCount always ends at 13 and the
            // ClearRows call clears nothing. With SR_Laser, a row whose query fails comes back as
            // zeros.
            RowCount = 0;

            while (RowCount < MAX_ROW_COUNT)
            {
                // The out arguments point straight at the row's fields, so each reply overwrites
                // that row in place.
                device.GetPowerCalibrationTableEntry(RowCount, out Rows[RowCount].Power, out Rows[RowCount].Count, out Rows[RowCount].PdCount);
                RowCount++;
            }
            ClearRows(RowCount);
        }
        [NeverThrows]
        public void Save(IAccessPowerTable device)
        {
            // Row 0 is first written as all zeros, and then every row from 0 to 12 is written, so
            // row 0 ends up holding its table values.
            device.SetPowerCalibrationTableEntry(0, 0, 0, 0);
            for (int i = 0; i < MAX_ROW_COUNT; i++)
            {
                device.SetPowerCalibrationTableEntry(i, Rows[i].Power, Rows[i].Count, Rows[i].PdCount);
            }
        }
        public void ClearRows(int i)
        {
            // Zeros every row from i to the end; an i of 13 or more does nothing.
            for (; i < MAX_ROW_COUNT; i++)
            {
                this[i].Set(0,0,0);
            }
        }

        public void SaveToGrid(DataGridView grid)
        {
            // The grid needs at least four columns: index, power, count and photodiode count.
            grid.RowCount = MAX_ROW_COUNT;
            for (int i = 0; i < grid.RowCount; i++)
            {
                grid[0, i].Value = i;
                grid[1, i].Value = Rows[i].Power;
                grid[2, i].Value = Rows[i].Count;
                grid[3, i].Value = Rows[i].PdCount;
            }
        }
        public void LoadFromGrid(DataGridView grid)
        {
            RowCount = 0;
            while(RowCount < grid.RowCount)
            {
                float power;
                int count, pdCount;
                // Power is parsed with the invariant culture and the counts with the current
                // culture. Loading stops at the first row that fails to parse.
                if (!float.TryParse(Convert.ToString(grid[1,RowCount].Value), NumberStyles.Float, CultureInfo.InvariantCulture, out power))
                    break;
                if (!int.TryParse(Convert.ToString(grid[2,RowCount].Value), out count))
                    break;
                if (!int.TryParse(Convert.ToString(grid[3,RowCount].Value), out pdCount))
                    break;
                Rows[RowCount].Set(power, count, pdCount);
                // A non-positive row has already been stored, but RowCount is not increased, so
                // ClearRows then zeros it. For example, powers 1.5, 1.0 and 0 give a RowCount of
                // 2.
                if (Rows[RowCount].Power <= POWER_LEVEL_ZERO)
                    break;

                RowCount++;
            }
            ClearRows(RowCount);
        }

        public void SaveToFile(string filename)
        {
            using (TextWriter tw = File.CreateText(filename))
            {
                for (int i = 0; i < MAX_ROW_COUNT; i++)
                {
                    tw.WriteLine("{0}", Rows[i].ToString());
                }
            }
        }
        public void LoadFromFile(string filename)
        {
            using (TextReader tr = File.OpenText(filename))
            {
                int i = 0;
                for (; i < MAX_ROW_COUNT; i++)
                {
                    string line = tr.ReadLine();
                    if (line == null)
                        break;
                    // Split with no arguments breaks the line on whitespace, which matches the
                    // single spaces that TableRow.ToString writes.
                    string[] words = line.Split();
                    if (words.Length < 1 || words.Length > 3)
                        throw new FormatException("error parsing power cal table file: " + filename);
                    // Fields are parsed from last to first. A line with fewer than three fields
                    // leaves the missing Count or PdCount as they were before the load.
                    if (words.Length >= 3)
                        WinCE_Glue.TryParse(words[2], out Rows[i].PdCount);
                    if (words.Length >= 2)
                        WinCE_Glue.TryParse(words[1], out Rows[i].Count);
                    WinCE_Glue.TryParse(words[0], NumberStyles.Float, CultureInfo.InvariantCulture, out Rows[i].Power);
                }
                // RowCount is the number of lines read, up to 13, and power is not checked here;
                // ClearRows then zeros the later rows.
                RowCount = i;
                ClearRows(i);
            }
        }
        #endregion // Load/Save
    }
}
