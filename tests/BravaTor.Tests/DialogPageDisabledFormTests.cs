/*
 * Checks PageDisabledForm, which covers a tab page whose requirements the selected laser does not
 * meet and asks about unsaved calibration changes. Each test builds a bare TabControl host and
 * reads the laser's state from a FakeLaserComm. The tests check when the cover is attached to the
 * page, and that Close detaches it. Outside calibration mode, calibration writes throw before
 * anything is sent. The save prompt's buttons each choose one of the two actions or a stay.
 */
using System.Linq;
using System.Windows.Forms;
using BravaTor;
using ConnectionLibrary;
using Xunit;

namespace BravaTor.Tests
{
    public class DialogPageDisabledFormTests
    {
        // In calibration mode the cover follows the page's needs.
        [Theory]
        [InlineData("2.0.13", false)]
        [InlineData("2.0.2", true)]   // too old for the third modulation calibration
        public void InCalibrationModeTheCoverFollowsTheFirmware(string firmware, bool covered)
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            comm.Values["SYST:CAL:MODE"] = "ON";
            comm.Values["SYST:INF:FVER"] = firmware;
            using (var main = new Form())
            {
                var tabs = new TabControl();
                var page = new TabPage("Cal PD Table");
                tabs.TabPages.Add(page);
                main.Controls.Add(tabs);
                main.Show();

                var cover = new PageDisabledForm(tabs);
                // The test needs firmware 2.0.13 to count as newer than 2.0.2. As text, "2.0.13"
                // sorts before "2.0.2".
                cover.AuthorizeCalMode_LXModulation3(laser, "Photodiode Calibration Disabled");

                Assert.Equal(covered, cover.Active);
                Assert.Equal(covered, page.Controls.Contains(cover));
                // Closing the cover marks it inactive and removes it from the page in both cases.
                cover.Close();
                Assert.True(cover.Inactive);
                Assert.False(page.Controls.Contains(cover));
            }
        }

        // Outside calibration mode, where devices start, the page is covered and no write goes out.
        [Fact]
        public void OutsideCalibrationModeThePageIsCoveredAndCalibrationWritesAreRefused()
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            using (var main = new Form())
            {
                var tabs = new TabControl();
                tabs.TabPages.Add(new TabPage("Calibration Properies"));
                main.Controls.Add(tabs);
                main.Show();
                var cover = new PageDisabledForm(tabs);
                cover.AuthorizeCalMode(laser, "Calibration Properties Disabled");
                // The default SYST:CAL:MODE of OFF gives this reason.
                Assert.Equal("The selected device is not in calibration mode.", Ui.Find<Label>(cover, "labelReason").Text);
            }
            // The refused write throws, and the check below shows nothing reached the device.
            Assert.Throws<CoherentAuthorizationException>(() => laser.SendAndReceiveCal("SOUR{0}:POW:NOM {1}", laser.UnitSuffix, "0.1"));
            Assert.DoesNotContain(comm.Sent, c => c.StartsWith("SOUR:POW:NOM"));
        }

        // Save runs the save action, Abandon the abandon action; only Cancel keeps the page.
        [Theory]
        [InlineData("buttonSave", true, false, "save")]
        [InlineData("buttonAbandon", true, false, "abandon")]
        [InlineData("buttonCancel", true, true, "")]
        public void PromptAnswersTheLeavingPage(string button, bool cancelable, bool staysOnPage, string ran)
        {
            // The prompt needs only a bare TabControl.
            var cover = new PageDisabledForm(new TabControl());
            string done = "";
            var answer = Ui.Clicks("SaveChangesPrompt", button);

            // A true return means stay on the page. Save and Abandon each run their own action and
            // return false.
            bool cancel = cover.PromptUserToSaveCalibrationChanges(() => done = "save", () => done = "abandon", cancelable);

            answer.Rethrow();
            Assert.Equal(staysOnPage, cancel);
            Assert.Equal(ran, done);
        }

        [Fact]
        public void WithoutCancelClosingThePromptAbandons()
        {
            var cover = new PageDisabledForm(new TabControl());
            bool abandoned = false;
            // With cancel not offered the Cancel button is hidden. Closing the prompt by other
            // means still returns false and runs the abandon action.
            var answer = Ui.When("SaveChangesPrompt", f => { Assert.False(Ui.Find<Button>(f, "buttonCancel").Visible); f.Close(); return true; });

            Assert.False(cover.PromptUserToSaveCalibrationChanges(() => { }, () => abandoned = true, false));
            answer.Rethrow();
            Assert.True(abandoned);
        }
    }
}
