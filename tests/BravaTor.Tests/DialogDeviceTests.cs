/*
 * Checks device-level dialogs and pages by three routes. Modal dialogs are scripted through Ui
 * timers. Non-modal forms are shown and clicked directly. Private handlers of the main form and
 * the panels are called by reflection. State lives partly in statics (ExclusionList,
 * Temperature.CurrentScale), so tests that depend on it set it first. Results are read from the
 * fake laser's Values and Sent, from control properties, and from the dialogs' result properties.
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
    /// Dialogs of the device list and the Preferences and Operation pages.
    /// </summary>
    public class DialogDeviceTests
    {
        [Fact]
        public void ResetSelectedDeviceSendsTheResetCommand()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            var main = Ui.NewMainForm(laser);
            // The answer is armed before ResetDevice because that call blocks until the reset
            // dialog closes.
            var answer = Ui.Clicks("DeviceResetForm", "buttonReset");

            Ui.Call(main, "ResetDevice", laser);

            answer.Rethrow();
            // The reset command pattern is formatted with an empty argument before searching Sent.
            Assert.Contains(string.Format(Device.RESET_COMMAND, ""), comm.Sent);
        }

        [Fact]
        public void ExclusionFormAddsAndRemovesAUserExclusion()
        {
            // ExclusionList is static, so user exclusions left over from other tests are cleared
            // first.
            ExclusionList.SetUserExcludedPortNames("");
            using (var form = new CommExclusionForm())
            {
                // Shown non-modally so that its buttons are visible and PerformClick works on them
                // without a modal loop.
                form.Show();
                var list = Ui.Find<ListView>(form, "listViewPorts");
                Ui.Find<TextBox>(form, "textBoxPortName").Text = "/dev/ttyFAKE7";
                Ui.Click(form, "buttonExclude");

                Assert.Equal(new[] { "/dev/ttyFAKE7" }, ExclusionList.GetUserExcludedPortNames());
                // The entry is stored as typed but listed upper-cased, and the third column marks
                // it as a user exclusion.
                var row = list.Items.Cast<ListViewItem>().Single(i => i.Text == "/DEV/TTYFAKE7");
                Assert.Equal("UserExclusion", row.SubItems[2].Text);

                // The list shows the name upper-cased; Include still finds the user's entry.
                row.Selected = true;
                // Selecting the row copies its text into the port name box, which Include then
                // acts on.
                Assert.Equal("/DEV/TTYFAKE7", Ui.Find<TextBox>(form, "textBoxPortName").Text);
                Ui.Click(form, "buttonInclude");

                Assert.Empty(ExclusionList.GetUserExcludedPortNames());
                Assert.DoesNotContain(list.Items.Cast<ListViewItem>(), i => i.Text == "/DEV/TTYFAKE7");
            }
        }

        // Enter commits the new nickname to the device through the list item; Escape leaves it.
        [Theory]
        [InlineData(Keys.Enter, "Renamed")]
        [InlineData(Keys.Escape, "Fake")]
        public void RenameInPlaceCommitsOnEnterOnly(Keys key, string nickname)
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            var main = Ui.NewMainForm();
            using (var host = new Form())
            {
                var listBox = new ListBox();
                host.Controls.Add(listBox);
                host.Show();
                var item = new DeviceListBoxItem(listBox, laser);
                // The item's rename handler forwards to the main form's private delegate, which
                // writes the nickname to the device.
                item.ListBoxItem_ChangeNameHandler = (i, name) => Ui.Call(main, "ListBoxItem_ChangeNameDelegate", i, name);

                item.EditNickname();
                var editor = listBox.Controls.OfType<InlineTextEditor>().Single();
                Assert.Equal("Fake", editor.Text);
                editor.Text = "Renamed";
                // OnKeyDown is protected, so the key is delivered by reflection. Enter leads to a
                // SYST:INF:NICK write, while Escape leaves the fake's default "Fake".
                typeof(InlineTextEditor).GetMethod("OnKeyDown", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(editor, new object[] { new KeyEventArgs(key) });

                Assert.Equal(nickname, comm.Values["SYST:INF:NICK"]);
                // The editor hides itself whether the edit is committed or dropped.
                Assert.False(editor.Visible);
            }
        }

        [Theory]
        [InlineData("30", 30F)]
        [InlineData("86 F", 30F)]
        [InlineData("warm", null)]
        public void DiodeSetPointEntryIsReadInTheSelectedScale(string typed, float? celsius)
        {
            // The scale is static and shared, so it is fixed to Celsius first. "86 F" is read as
            // Fahrenheit: (86 − 32) × 5 / 9 = 30 °C. Unparseable text leaves Result null, yet the
            // dialog still returns OK.
            Temperature.CurrentScale = Temperature.Scale.C;
            var answer = Ui.When("EnterDiodeSetpoint", f =>
            {
                Ui.Find<TextBox>(f, "textBoxNewSetPoint").Text = typed;
                Ui.Click(f, "buttonOK");
                return true;
            });
            using (var dlg = new EnterDiodeSetpoint { DiodeTemp = "25.00000 C", SetPoint = "25.00000 C" })
            {
                Assert.Equal(DialogResult.OK, dlg.ShowDialog());
                answer.Rethrow();
                if (celsius == null)
                    Assert.Null(dlg.Result);
                else
                    Assert.Equal(celsius.Value, dlg.Result.ToCelsius().Value, 3);
            }
        }

        [Fact]
        public void PreferencesLeaveTheOptionsADeviceLacksDisabled()
        {
            // A Mini_Controller is selected, so the two options it does not support stay disabled.
            var main = Ui.NewMainForm(new Mini_Controller(new FakeLaserComm(), null));

            Ui.Call(main, "PreferencesPage_Initialize");

            Assert.False(Ui.Field<CheckBox>(main, "OptionCDRHEnabledCheckBox").Enabled);
            Assert.False(Ui.Field<CheckBox>(main, "LaserIndicatorEnabledCheckBox").Enabled);
        }

        /// <summary>
        /// Reports no operating mode (null) and ignores writes to it.
        /// </summary>
        class NoModeLaser : LX_Laser
        {
            public NoModeLaser() : base(new FakeLaserComm()) { }
            public override OperatingModeTuple OperatingMode_AsTuple { get { return null; } set { } }
        }

        [Fact]
        public void OperatingModeListTakesALaserThatReportsNoMode()
        {
            var main = Ui.NewMainForm(new NoModeLaser());

            Ui.Call(main, "OpModeCombo_Initialize");

            var combo = Ui.Field<ComboBox>(main, "OpModeCombo");
            // The list is still filled, with nothing selected.
            Assert.NotEmpty(combo.Items);
            Assert.Null(combo.SelectedItem);
        }

        [Fact]
        public void CopyAllToClipboardTakesAnEmptyErrorHistory()
        {
            // The error form gets a main form with no device, and the test passes if the copy
            // throws nothing.
            using (var errors = new DeviceErrorsForm(Ui.NewMainForm()))
                Ui.Call(errors, "CopyAllToClipboardMenuItem_Click", null, EventArgs.Empty);
        }

        // A user's close hides the fault panel for the next showing; an application exit closes it.
        [Theory]
        [InlineData(CloseReason.UserClosing, true)]
        [InlineData(CloseReason.ApplicationExitCall, false)]
        public void FaultPanelHidesOnlyOnAUsersClose(CloseReason reason, bool hidden)
        {
            using (var main = new Form())
            using (var panel = new FaultsForm(main))
            {
                panel.Show();
                var e = new FormClosingEventArgs(reason, false);

                // The closing handler is called directly with a prepared reason. Cancel is set and
                // the panel hidden only for a user close.
                Ui.Call(panel, "FaultsForm_FormClosing", panel, e);

                Assert.Equal(hidden, e.Cancel);
                Assert.Equal(hidden, !panel.Visible);
            }
        }

        [Fact]
        public void ShowFaultPanelShowsTheSelectedDevicesFaults()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            // Sets the cached fault word directly, with no query to the fake.
            laser.SystemFaults_Cached.Str = "00000010";     // I2C error
            var main = Ui.NewMainForm(laser);

            Ui.Field<ToolStripMenuItem>(main, "showFaultPanelToolStripMenuItem").PerformClick();

            var panel = Ui.Field<FaultsForm>(main, "TheFaultsForm");
            Assert.True(panel.Visible);
            Assert.True(Ui.Field<TalreMex.IndicatorLight>(panel, "laserI2CFaultLight").Illuminated);
            Assert.False(Ui.Field<TalreMex.IndicatorLight>(panel, "laserCurrentFaultLight").Illuminated);
            // The panel is disposed here explicitly.
            panel.Dispose();
        }
    }
}
