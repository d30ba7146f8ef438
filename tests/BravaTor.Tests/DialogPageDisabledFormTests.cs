using System.Linq;
using System.Windows.Forms;
using BravaTor;
using ConnectionLibrary;
using Xunit;

namespace BravaTor.Tests
{
    public class DialogPageDisabledFormTests
    {
        // The cover follows the device's own calibration mode and the page's needs.
        [Theory]
        [InlineData("ON", "2.0.13", false)]
        [InlineData("OFF", "2.0.13", true)]
        [InlineData("ON", "2.0.2", true)]   // too old for the third modulation calibration
        public void CoverFollowsCalibrationModeAndFirmware(string calMode, string firmware, bool covered)
        {
            FakeLaserComm comm;
            var laser = Ui.NewLx(out comm);
            comm.Values["SYST:CAL:MODE"] = calMode;
            comm.Values["SYST:INF:FVER"] = firmware;
            using (var main = new Form())
            {
                var tabs = new TabControl();
                var page = new TabPage("Cal PD Table");
                tabs.TabPages.Add(page);
                main.Controls.Add(tabs);
                main.Show();

                var cover = new PageDisabledForm(tabs);
                cover.AuthorizeCalMode_LXModulation3(laser, "Photodiode Calibration Disabled");

                Assert.Equal(covered, cover.Active);
                Assert.Equal(covered, page.Controls.Contains(cover));
                cover.Close();
                Assert.True(cover.Inactive);
                Assert.False(page.Controls.Contains(cover));
            }
        }

        [Fact]
        public void NoDeviceCoversThePage()
        {
            using (var main = new Form())
            {
                var tabs = new TabControl();
                tabs.TabPages.Add(new TabPage("Calibration Properies"));
                main.Controls.Add(tabs);
                main.Show();
                var cover = new PageDisabledForm(tabs);
                cover.AuthorizeCalMode(null, "an OBIS Device");
                Assert.True(cover.Active);
            }
        }

        // Save runs the save action, Abandon the abandon action; only Cancel keeps the page.
        [Theory]
        [InlineData("buttonSave", true, false, "save")]
        [InlineData("buttonAbandon", true, false, "abandon")]
        [InlineData("buttonCancel", true, true, "")]
        public void PromptAnswersTheLeavingPage(string button, bool cancelable, bool staysOnPage, string ran)
        {
            var cover = new PageDisabledForm(new TabControl());
            string done = "";
            var answer = Ui.Clicks("SaveChangesPrompt", button);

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
            var answer = Ui.When("SaveChangesPrompt", f => { Assert.False(Ui.Find<Button>(f, "buttonCancel").Visible); f.Close(); return true; });

            Assert.False(cover.PromptUserToSaveCalibrationChanges(() => { }, () => abandoned = true, false));
            answer.Rethrow();
            Assert.True(abandoned);
        }
    }
}
