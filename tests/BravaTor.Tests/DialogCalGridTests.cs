/*
 * Tests for the calibration properties grid of the main form, run against a fake laser link: each
 * test loads the grid through the form's own non-public methods, then checks either the loaded
 * rows, the validation of a typed value or the commands that a save leaves in the fake's log.
 */
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BravaTor;
using ConnectionLibrary;
using Xunit;

namespace BravaTor.Tests
{
    /// <summary>
    /// The Calibration Properties page: the grid loader, its validation and the save dialog.
    /// </summary>
    public class DialogCalGridTests
    {
        /// <summary>
        /// Fills the grid the way the form would, with the fake reporting a diode set point of
        /// 25.00, and then clears IsModified so each test starts from an unchanged grid.
        /// </summary>
        static DataGridView LoadedGrid(out global::BravaTor.BravaTor main, out FakeLaserComm comm)
        {
            var laser = Ui.NewLx(out comm);
            comm.Values["SOUR:TEMP:DSET"] = "25.00";
            main = Ui.NewMainForm(laser);
            var grid = Ui.Field<DataGridView>(main, "CalDataGridView");
            Ui.Call(main, "InitDataGridViewCellStyles", grid);
            Ui.Call(main, "LoadCalGridSettings", grid, laser);
            Ui.Call(main, "set_IsModified", false);
            return grid;
        }

        static int Row(DataGridView grid, string name)
        {
            // Single throws when no row, or more than one, carries that name in column 0, so a
            // renamed or duplicated row fails the test here.
            return Enumerable.Range(0, grid.RowCount).Single(i => (string)grid[0, i].Value == name);
        }

        [Fact]
        public void LoaderFillsRowsFromTheDevicesCalibrationProperties()
        {
            global::BravaTor.BravaTor main; FakeLaserComm comm;
            var grid = LoadedGrid(out main, out comm);

            int dset = Row(grid, "Diode Set Point Temperature");
            Assert.StartsWith("25.00", (string)grid[2, dset].Value);
            Assert.Equal("DiodeSetPointTemperature_AsTemp", ((DeviceMember)grid[0, dset].Tag).PropertyInfo.Name);
            Assert.False(grid.Rows[dset].ReadOnly);

            // The fake does not know the low current threshold: its row shows the error, read-only.
            int low = Row(grid, "Diode Current Threshold Low");
            Assert.StartsWith("ERR", (string)grid[2, low].Value);
            Assert.True(grid.Rows[low].ReadOnly);
            Assert.Same(main.ErrorStyle, grid[2, low].Style);
            // Loading alone must mark no value cell with the modified style.
            Assert.Equal(0, Ui.Field<DataGridView>(main, "CalDataGridView").Rows.Cast<DataGridViewRow>().Count(r => r.Cells[2].Style == main.ModifiedStyle));
        }

        [Theory]
        [InlineData("Diode Set Point Temperature", "30.5", false)]
        [InlineData("Diode Set Point Temperature", "warm", true)]
        public void ValueCellIsValidatedByItsPropertyType(string name, string typed, bool refused)
        {
            global::BravaTor.BravaTor main; FakeLaserComm comm;
            var grid = LoadedGrid(out main, out comm);
            // The event arguments are built by reflection from the first constructor, non-public
            // ones included, with column 2 (the value column), the row and the typed text.
            var e = (DataGridViewCellValidatingEventArgs)typeof(DataGridViewCellValidatingEventArgs)
                .GetConstructors(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)[0]
                .Invoke(new object[] { 2, Row(grid, name), typed });

            Ui.Call(main, "CalDataGridView_CellValidating", grid, e);

            Assert.Equal(refused, e.Cancel);
        }

        [Fact]
        public void SaveWritesTheChangedRowsToTheDeviceAndCommits()
        {
            global::BravaTor.BravaTor main; FakeLaserComm comm;
            var grid = LoadedGrid(out main, out comm);
            // The fake reports calibration mode ON only in this test; the grid was loaded before
            // this was set.
            comm.Values["SYST:CAL:MODE"] = "ON";
            grid[2, Row(grid, "Diode Set Point Temperature")].Value = "30.5";   // CellValueChanged marks it
            // Clearing the log leaves only the commands sent by the save itself to check.
            comm.Sent.Clear();
            var answer = Ui.Clicks("SavePersistentSettingsForm", "buttonSave");

            Ui.Call(main, "SaveCalSettingsToDevice");

            answer.Rethrow();
            Assert.Contains(comm.Sent, c => c.StartsWith("SOUR:TEMP:DSET 30.5"));
            Assert.Contains(comm.Sent, c => c.StartsWith("CAL:COMMIT"));
            Assert.False(main.IsModified);
        }
    }
}
