/*
 * Exercises program start-up. A licence server process is launched under mono. The nested
 * LicenseManager Server type is called through reflection to check that a refusal surfaces, and
 * UpdatesChecker is run both while the server runs and after it has been killed. The other tests
 * build a MainWindow and check its initial state, the licence label in the About box and the
 * top-most toggle, with dialogs answered inside Dialogs scopes.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bradavex.IM.LongProf.UI;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Start programu: licence a aktualizace proti zástupci licenčního serveru, hlavní okno za
    /// kontrolou licence, O aplikaci a okno vždy nahoře.
    /// </summary>
    public class UiStartTests
    {
        /// <summary>
        /// The server's output is redirected and the first line is read, so callers block until the
        /// process prints something; if it exits silently, ReadLine returns null and the test goes
        /// on anyway.
        /// </summary>
        private static Process startLicenceServer()
        {
            Process server = Process.Start(new ProcessStartInfo("mono",
                Path.Combine(TestDrawing.Root, "stubs", "LicenceServer", "bin", "Debug", "net48", "LicenceServer.exe"))
                { UseShellExecute = false, RedirectStandardOutput = true });
            server.StandardOutput.ReadLine();
            return server;
        }

        [Fact]
        public void LicenceServerRefusalAndUpdateCheck()
        {
            Process server = startLicenceServer();
            try
            {
                // The nested type is found by name at run time, so renaming it breaks this test
                // with a null reference rather than a compile error.
                MethodInfo get = typeof(Program).Assembly.GetType("Bradavex.IM.LongProf.UI.LicenseManager+Server")
                    .GetMethod("Get", BindingFlags.Public | BindingFlags.Static);
                // Invoke wraps whatever Get throws, so the 403 status is looked for in the inner
                // exception's message.
                var ex = Assert.Throws<TargetInvocationException>(() => get.Invoke(null, new object[] { "zarizeni" }));
                Assert.Contains("403", ex.InnerException.Message);

                using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
                {
                    UpdatesChecker.Check(true);
                    Assert.Equal(new[] { "Používáte nejnovější verzi programu.   " }, dialogs.Seen);
                }
            }
            finally
            {
                // WaitForExit after Kill makes sure the server is gone before the next block,
                // which expects the update check to fail.
                server.Kill();
                server.WaitForExit();
            }

            using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
            {
                // Only one failure message is expected across both calls, so Check(false) must
                // show no dialog when the server cannot be reached.
                UpdatesChecker.Check(false);
                UpdatesChecker.Check(true);
                Assert.Equal(new[] { "Informace o aktualizaci se nepodařilo získat.   " }, dialogs.Seen);
            }
        }

        [Fact]
        public void MainWindowOpensAsNewProject()
        {
            using (MainWindow w = new MainWindow())
            {
                Assert.Equal("AgM Podélné profily: nový projekt", w.Form.Text);
                // With no project open, the split working area starts disabled.
                Assert.False(w.Get<SplitContainer>("splitContainer1").Enabled);
                ToolStrip tsMain = w.Get<ToolStrip>("tsMain");
                Assert.All(tsMain.Items.OfType<ToolStripButton>(), b => Assert.NotNull(b.Image));
                Assert.Equal(new[] { "&Projekt", "&Situace", "&Operace", "Po&délné profily", "&Nastavení", "Nápo&věda" },
                    w.Get<MenuStrip>("miMain").Items.Cast<ToolStripItem>().Select(i => i.Text));
            }
        }

        [Fact]
        public void AboutBoxAndTopMost()
        {
            using (MainWindow w = new MainWindow())
            {
                string license = null;
                // The handler reads labLicense from the About form and then closes it, so the menu
                // click can return.
                using (new Dialogs(f => { license = Dialogs.Find<Label>(f, "labLicense").Text; f.Close(); }))
                {
                    w.Click("oProgramuToolStripMenuItem");
                }
                Assert.Equal("DEMOVERZE", license);

                // The first click sets both the form's and Program's TopMost; the second click
                // clears the static flag again.
                w.Click("miTopMost");
                Assert.True(w.Form.TopMost);
                Assert.True(Program.TopMost);
                w.Click("miTopMost");
                Assert.False(Program.TopMost);
            }
        }
    }
}
