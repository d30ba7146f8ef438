/*
 * Repeats program startup: the private LoadLogoImage fills the static LogoImage by reflection, the
 * splash screen is shown with it, and then the main form is shown. Showing runs Load, which
 * removes the pages that UseCases.txt turns off. The remaining tab texts must equal, as a set, the
 * names that file keeps, and the test also checks two pages by name.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObisSplashScreenLibrary;
using Xunit;

namespace BravaTor.Tests
{
    public class FormTests
    {
        [Fact]
        public void MainFormLoadsAndKeepsThePagesTheUseCasesFileKeeps()
        {
            // As Program.Main does: the logo from the program's resources, the splash screen, the form.
            Type program = typeof(global::BravaTor.BravaTor).Assembly.GetType("BravaTor.Program");
            program.GetMethod("LoadLogoImage", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, null);
            var logo = (System.Drawing.Bitmap)program.GetField("LogoImage").GetValue(null);
            new SplashScreen(logo, "100,100,650,450", typeof(global::BravaTor.BravaTor).Assembly).ShowSplashScreen();

            using (var form = new global::BravaTor.BravaTor())
            {
                form.Show();   // runs Load, which removes the pages the use-cases file turns off
                var pages = ((TabControl)form.Controls.Find("tabMain", true).Single()).TabPages.Cast<TabPage>().Select(p => p.Text);

                // A kept line is not a comment, splits on ':' into exactly two parts, and has a
                // second part other than "false" in any case; "Foo: False" is dropped. A line with
                // no colon or several colons yields no kept name, so its page must be absent.
                var kept = File.ReadAllLines(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UseCases.txt"))
                    .Where(line => !line.TrimStart().StartsWith("#"))
                    .Select(line => line.Split(':'))
                    .Where(parts => parts.Length == 2 && parts[1].Trim().ToLower() != "false")
                    .Select(parts => parts[0].Trim());
                // Both sides are sorted, so page order does not matter but duplicates do.
                Assert.Equal(kept.OrderBy(t => t), pages.OrderBy(t => t));
                Assert.Contains("Operation", pages);
                Assert.DoesNotContain("GPIO Test", pages);
                form.Close();
            }
        }
    }
}
