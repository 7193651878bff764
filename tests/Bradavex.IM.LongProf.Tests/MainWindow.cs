using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Bradavex.IM.LongProf.Core;
using Bradavex.IM.LongProf.UI;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Hlavní okno za kontrolou licence: test vytvoří, co vytváří Program (projekt, správce
    /// projektu, hlavní okno), a ovládá ho jako uživatel (tlačítka, položky menu).
    /// </summary>
    internal sealed class MainWindow : IDisposable
    {
        private const BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance;

        public readonly MainForm Form;

        public MainWindow()
        {
            // okna předchozích testů už na změnu souboru projektu nereagují
            typeof(Program).GetField("FileChanged", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Program.TopMost = false;
            Program.Project = new Project();
            Program.CEProjectManager = new CEProjectManager(Program.Project);
            Form = new MainForm();
            Form.Show();
            Application.DoEvents();
        }

        public T Get<T>(string name)
        {
            return (T)typeof(MainForm).GetField(name, flags).GetValue(Form);
        }

        /// <summary>
        /// Klepnutí na tlačítko nebo položku menu; nepřístupné se nedá klepnout.
        /// </summary>
        public void Click(string name)
        {
            object item = typeof(MainForm).GetField(name, flags).GetValue(Form);
            ToolStripItem tsi = item as ToolStripItem;
            if (tsi != null)
            {
                Assert.True(tsi.Enabled, name + " není přístupné");
                tsi.PerformClick();
            }
            else
            {
                ((Button)item).PerformClick();
            }
        }

        /// <summary>
        /// Zpracovává zprávy oken, dokud podmínka neplatí (nejdéle 30 s).
        /// </summary>
        public static void Pump(Func<bool> done)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (!done())
            {
                Assert.True(sw.ElapsedMilliseconds < 30000, "Vypršel čas čekání.");
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>
        /// Projekt nad zkušebním výkresem, nastavený jako po potvrzení formuláře projektu.
        /// </summary>
        public TestDrawing OpenDrawing()
        {
            TestDrawing d = new TestDrawing();
            Program.Project = d.Project;
            Program.Project.Changes = Bradavex.IM.LongProf.Common.ProjectChanges.File;
            typeof(MainForm).GetMethod("SetIfIsReady", flags).Invoke(Form, new object[] { true });
            return d;
        }

        public void Dispose()
        {
            Program.Project.IsDirty = false;
            Form.Close();
            Form.Dispose();
        }
    }

    /// <summary>
    /// Běžící CAD program (zástupce stubs/ustation) pro testy, které ho hledají mezi procesy.
    /// </summary>
    public sealed class RunningCad : IDisposable
    {
        public RunningCad()
        {
            string drawing = Path.Combine(Path.GetTempPath(), "lp-cad.dgn");
            File.Copy(Path.Combine(TestDrawing.Root, "tests", "Bradavex.IM.LongProf.Tests", "Data", "situace.dgn"), drawing, true);
            // Spuštěno na pozadí přes shell: Mono by vlastní dítě jmenovalo podle spuštěného bashe.
            // Procesy se vypisují až po chvíli, aby Mono nezapamatovalo jméno procesu před exec.
            string command = string.Format("'{0}' '{1}' &", Path.Combine(TestDrawing.Root, "stubs", "ustation"), drawing);
            Process.Start(new ProcessStartInfo("bash", "-c \"" + command + "\"") { UseShellExecute = false }).WaitForExit();
            Thread.Sleep(1000);
        }

        public void Dispose()
        {
            foreach (Process cad in CoreErrorTests.runningCad())
            {
                cad.Kill();
            }
        }
    }

    [CollectionDefinition("CAD")]
    public class CadCollection : ICollectionFixture<RunningCad>
    {
    }
}
