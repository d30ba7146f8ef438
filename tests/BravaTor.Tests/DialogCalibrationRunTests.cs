/*
 * Runs the calibration dialogs against a FakeLaserComm, which answers queries from its Values
 * dictionary and records every line it is sent. Modal dialogs are scripted with Ui.Clicks or
 * Ui.When, whose timers act inside the dialog's own modal loop. After the dialog returns, each
 * test asserts on the DialogResult and on the SCPI lines in Sent. Values are seeded before a
 * dialog opens because the dialog reads them while it runs. answer.Rethrow comes after ShowDialog
 * so that a failed or timed-out step fails the test. The Cal PD tests call the main form's private
 * handlers by reflection and pump messages with Application.DoEvents until the UI settles.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using BravaTor;
using ConnectionLibrary;
using Xunit;

namespace BravaTor.Tests
{
    /// <summary>
    /// The dialogs that run a calibration step on the laser: commit, automatic power calibration,
    /// field recalibration, and the power settings check before the automatic calibration.
    /// </summary>
    public class DialogCalibrationRunTests
    {
        [Fact]
        public void CommitRunsTheCallersSaveThenCommitsTheSection()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            // Commit needs the laser in calibration mode; the next test leaves the default OFF to
            // show the refusal.
            comm.Values["SYST:CAL:MODE"] = "ON";
            bool saved = false;
            var answer = Ui.Clicks("CalCommitForm", "buttonCommit");

            DialogResult result;
            // The save callback sets saved only if no CAL:COMMIT line has been sent yet, so the
            // test passes only when the save runs before the commit. The section "4" then appears
            // as "CAL:COMMIT 4".
            using (var form = new CalCommitForm(laser, () => { saved = comm.Sent.All(c => !c.StartsWith("CAL:COMMIT")); }) { CalCommitSection = "4" })
                result = form.ShowDialog();

            answer.Rethrow();
            Assert.Equal(DialogResult.OK, result);
            Assert.True(saved);
            Assert.Contains("CAL:COMMIT 4", comm.Sent);
        }

        [Fact]
        public void CommitOutsideCalibrationModeFailsAndKeepsTheDialogOpen()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            // Three steps in order: click Commit, then wait until Cancel is enabled and the status
            // reads "Commit failed" (returning false retries on the next tick), then click Cancel.
            var answer = Ui.When("CalCommitForm",
                f => { Ui.Click(f, "buttonCommit"); return true; },
                f => Ui.Find<Button>(f, "buttonCancel").Enabled && Ui.Find<Label>(f, "labelStatus").Text.StartsWith("Commit failed"),
                f => { Ui.Click(f, "buttonCancel"); return true; });

            DialogResult result;
            using (var form = new CalCommitForm(laser, null))
                result = form.ShowDialog();

            answer.Rethrow();
            Assert.Equal(DialogResult.Cancel, result);
            // With no CAL:COMMIT in Sent, the refusal happened before any commit command went out.
            Assert.DoesNotContain(comm.Sent, c => c.StartsWith("CAL:COMMIT"));
        }

        [Fact]
        public void AutomaticPowerCalibrationRunsAtTheActualPowerInWatts()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            var answer = Ui.When("CalLaserForm",
                f => { Ui.Click(f, "buttonStart"); return true; },
                f => Ui.Find<Label>(f, "labelStatus").Text.StartsWith("Calibration completed"),
                f => { Ui.Click(f, "buttonClose"); return true; });

            // The actual power is given in mW. The assertion at the end expects 165 / 1000 =
            // 0.165, that is, watts in the command.
            using (var form = new CalLaserForm(laser, 165F))
                form.ShowDialog();

            answer.Rethrow();
            Assert.Contains(comm.Sent, c => c.StartsWith("CAL:POW:AUT 0.165"));
        }

        [Fact]
        public void FieldRecalibrationStartsAtOnceAndClosesWithOk()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            // Seeded so that this query gets a value and OK instead of ERR-100.
            comm.Values["CAL:AMOD:IND:LOW"] = "0";
            // The single step succeeds as soon as the form is visible and clicks nothing, so the
            // OK result must come from the dialog starting and closing by itself.
            var answer = Ui.When("AmodPowerFieldRecalForm", f => true);

            DialogResult result;
            using (var form = new AmodPowerFieldRecalForm(laser, true))
                result = form.ShowDialog();

            answer.Rethrow();
            Assert.Equal(DialogResult.OK, result);
            Assert.Contains(comm.Sent, c => c.StartsWith(string.Format(LX_Laser.AnalogModulationFieldRecalibration_SCPI, "")));
        }

        [Fact]
        public void AutoPowerCalCommitComesBackForALaserThatFollowsADeviceWithout()
        {
            // A Mini_Controller is selected first, and with it the commit button stays disabled.
            var main = Ui.NewMainForm(new Mini_Controller(new FakeLaserComm(), null));
            var commit = Ui.Field<Button>(main, "CommitCalButton");
            Ui.Call(main, "tabPageAutoPowerCal_Initialize");
            Assert.False(commit.Enabled);

            FakeLaserComm comm;
            // Switching to an LX shows that the earlier disabled state does not stick once the
            // page is initialized again.
            Ui.Select(main, Ui.NewLx(out comm));
            // Seeded after selection but before the second initialize, which is what reads it.
            comm.Values["CAL:CURR"] = "0.5";
            Ui.Call(main, "tabPageAutoPowerCal_Initialize");

            Assert.True(commit.Enabled);
        }

        /// <summary>
        /// The Cal PD Table page shown for a laser in calibration mode whose status, once read,
        /// says it emits.
        /// </summary>
        static global::BravaTor.BravaTor CalPdPage(out FakeLaserComm comm)
        {
            var laser = Ui.NewLx(out comm);
            // Calibration mode, status, Pfo and current are all answered during
            // CalPdPage_Initialize, so they are set before the main form is built.
            comm.Values["SYST:CAL:MODE"] = "ON";
            comm.Values["SYST:STAT"] = "00000006";
            comm.Values["CAL:POW:PFO"] = "30000";
            comm.Values["CAL:CURR"] = "0.5";
            var main = Ui.NewMainForm(laser);
            GC.KeepAlive(main.Handle);   // the auto fill worker Invokes on the form
            Ui.Call(main, "CalPdPage_Initialize");
            return main;
        }

        [Fact]
        public void CalPdPageShowsTheEmissionItSwitchesOn()
        {
            FakeLaserComm comm;
            var main = CalPdPage(out comm);

            // Initializing the page sends the emission-on command, and the on/off button then
            // offers Stop.
            Assert.Contains("SOUR:AM:STATE ON", comm.Sent);
            Assert.Equal("Stop", Ui.Field<Button>(main, "CalPdPage_OnOffButton").Text);
        }

        // No readings come, so they never settle. Row 1 starts from row 0, which has a Pfo value
        // but no reading, as after a file load.
        [Theory]
        [InlineData(0)]
        [InlineData(1)]
        public void StopEndsAnAutoFillWhoseReadingsNeverSettle(int row)
        {
            FakeLaserComm comm;
            var main = CalPdPage(out comm);
            // CalPdPage_CurIndex is private. Setting it chooses the row the auto fill works on.
            typeof(global::BravaTor.BravaTor).GetField("CalPdPage_CurIndex", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(main, row);
            var button = Ui.Field<Button>(main, "CalPdPage_AutoFillSettingButton");

            // The first click starts the auto fill. Pumping for 300 ms with a done test that is
            // never true lets the worker run. The second click asks it to stop. The last pump
            // waits up to 5 s for the button text to revert.
            Ui.Call(main, "CalPdPage_AutoFillSettingButton_Click", button, EventArgs.Empty);
            Pump(DateTime.Now.AddMilliseconds(300), () => false);
            Ui.Call(main, "CalPdPage_AutoFillSettingButton_Click", button, EventArgs.Empty);
            Pump(DateTime.Now.AddSeconds(5), () => button.Text == "Auto Fill Setting");

            Assert.Equal("Auto Fill stopped by user request", Ui.Field<TextBox>(main, "CalPdPage_StatusTextbox").Text);
        }

        /// <summary>
        /// Runs the message loop so the worker's Invoke calls on the form can complete. It returns
        /// at the deadline even if done never becomes true, so a stuck worker fails the assertion
        /// instead of hanging.
        /// </summary>
        static void Pump(DateTime until, Func<bool> done)
        {
            while (!done() && DateTime.Now < until)
                Application.DoEvents();
        }

        /// <summary>
        /// A value a hair above the maximum still counts as consistent. 95 is below the nominal and
        /// 120 above the maximum, and both fail.
        /// </summary>
        [Theory]
        [InlineData(100F, 110F, 110.00001F, true)]   // the default, 10% above nominal, as text
        [InlineData(100F, 110F, 95F, false)]
        [InlineData(100F, 110F, 120F, false)]
        public void PowerSettingsAreConsistentBetweenNominalAndMaximum(float nominal, float max, float actual, bool consistent)
        {
            Assert.Equal(consistent, RevisePowerSettings.Consistent(nominal, max, actual));
        }

        [Fact]
        public void RevisedActualPowerIsReturnedAndANewNominalWritten()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            comm.Values["SYST:CAL:MODE"] = "ON";
            // The laser reports nominal 0.100 W and limit 0.110 W, while the dialog is opened with
            // 120 mW as the actual power.
            comm.Values["SOUR:POW:NOM"] = "0.100";
            comm.Values["SOUR:POW:LIM:HIGH"] = "0.110";
            var answer = Ui.When("RevisePowerSettings", f =>
            {
                Ui.Find<TextBox>(f, "textBoxNominalPower").Text = "90";
                Ui.Find<TextBox>(f, "textBoxActualPower").Text = "95";
                Ui.Click(f, "buttonOK");
                return true;
            });

            using (var form = new RevisePowerSettings(laser, 120F))
            {
                form.ShowDialog();
                // Rethrow comes inside the using so that ActualPower_mW is read only after the
                // scripted step is known to have succeeded.
                answer.Rethrow();
                Assert.Equal(95F, form.ActualPower_mW);
            }
            // A nominal of 90 mW typed into the dialog is written as 0.09 W.
            Assert.Contains(comm.Sent, c => c.StartsWith("SOUR:POW:NOM 0.09"));
        }
    }
}
