/*
 * Exercises the main window's jobs on an opened drawing. These are loading routes into the branch
 * tree, filtering and printing it, and writing profiles on backgroundWorker1, with a backup when
 * they are written again. They also cover deleting chosen profiles, and checking DXF files and
 * importing them on backgroundWorker2. Background jobs are awaited with MainWindow.Pump until the
 * worker is idle and the completion message has been seen. Private MainForm methods are invoked by
 * reflection where a test skips a user step.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Bradavex.IM.LongProf.CadLib;
using Bradavex.IM.LongProf.Core;
using Bradavex.IM.LongProf.UI;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Úlohy hlavního okna nad výkresem v běžícím CAD: strom tras, zápis profilů na pozadí,
    /// seznam profilů a kontrola a import DXF souborů.
    /// </summary>
    [Collection("CAD")]
    public class UiMainJobsTests
    {
        private static string[] nodes(TreeNodeCollection nodes)
        {
            // Flattens the tree depth first, giving each node's text with "+" when checked or "-"
            // when not, followed by its children. For example, a checked A with one unchecked
            // child B gives "A+", "B-".
            return nodes.Cast<TreeNode>().SelectMany(n => new[] { n.Text + (n.Checked ? "+" : "-") }.Concat(UiMainJobsTests.nodes(n.Nodes))).ToArray();
        }

        [Fact]
        public void RoutesLoadIntoTreeAndProfilesAreWrittenInBackground()
        {
            using (MainWindow w = new MainWindow())
            {
                TestDrawing d = w.OpenDrawing();
                Program.ProjectFile = Path.Combine(d.Folder, "stavba.lpp");
                w.Click("butGet");
                TreeView tree = w.Get<TreeView>("branchView");
                // All routes start checked, and B is the first child of A.
                Assert.Equal(new[] { "A+", "B+", "C+" }, nodes(tree.Nodes));
                Assert.Equal("B", tree.Nodes[0].Nodes[0].Text);

                using (new Dialogs(f =>
                {
                    // Filtering on B unchecks only that node, leaving A and C checked.
                    Dialogs.Find<TextBox>(f, "textBox1").Text = "B";
                    Dialogs.Click("butOK")(f);
                }))
                {
                    w.Click("butSelectFilter");
                }
                Assert.Equal(new[] { "A+", "B-", "C+" }, nodes(tree.Nodes));
                using (new Dialogs(Dialogs.Ok))
                {
                    w.Click("butPrintTree");
                }
                // The tree is printed one route per line to a file named after the project file,
                // so stavba.lpp gives stavba.txt.
                Assert.Equal(new[] { "A", "B", "C" }, File.ReadAllLines(Path.Combine(d.Folder, "stavba.txt")));

                w.Click("butSelectAllOperationd");
                BackgroundWorker worker = w.Get<BackgroundWorker>("backgroundWorker1");
                using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
                {
                    w.Click("butAction");
                    // The condition requires both an idle worker and exactly one captured message;
                    // asserting any earlier could run before the job has finished.
                    MainWindow.Pump(() => !worker.IsBusy && dialogs.Seen.Count == 1);
                    Assert.StartsWith("Zápis podélných profilů byl dokončen. " + Environment.NewLine + "UPOZORNĚNÍ:", dialogs.Seen[0]);
                }
                // B was unchecked, so only A and C were written and listed.
                Assert.Equal(new object[] { "A", "C" }, w.Get<ListBox>("listBox1").Items.Cast<object>());

                // opakovaný zápis: předchozí profily jdou do zálohy
                w.Click("butGet");
                using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
                {
                    w.Click("butAction");
                    MainWindow.Pump(() => !worker.IsBusy && dialogs.Seen.Count == 1);
                }
                // On the second write, the earlier A and C profiles end up in a single subfolder
                // of zaloha, whatever that subfolder is named.
                Assert.Equal(new[] { "A.sxml", "C.sxml" }, Directory.GetFiles(Directory.GetDirectories(Path.Combine(d.Project.DestinationFolder, "zaloha")).Single()).Select(Path.GetFileName).OrderBy(n => n));
            }
        }

        [Fact]
        public void SelectedProfilesAreDeleted()
        {
            using (MainWindow w = new MainWindow())
            {
                TestDrawing d = w.OpenDrawing();
                d.Branches();
                d.Manager.GetRefractions();
                d.Manager.Write(Output.LongProfs);
                // With Changes set to DestinationFolder, invoking the private SetIfIsReady(true)
                // fills listBox1 with the profiles just written, which the selection below relies
                // on.
                Program.Project.Changes = Bradavex.IM.LongProf.Common.ProjectChanges.DestinationFolder;
                typeof(MainForm).GetMethod("SetIfIsReady", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(w.Form, new object[] { true });

                ListBox list = w.Get<ListBox>("listBox1");
                // Selects the second and third items; after confirming, only A and its file
                // remain.
                list.SetSelected(1, true);
                list.SetSelected(2, true);
                using (Dialogs dialogs = new Dialogs(f => f.DialogResult = DialogResult.Yes))
                {
                    w.Click("butDeleteAll");
                    Assert.Equal("Smazat vybrané podélné profily?   ", dialogs.Seen[0]);
                }
                Assert.Equal(new object[] { "A" }, list.Items.Cast<object>());
                Assert.Equal(new[] { "A.sxml" }, Directory.GetFiles(d.Project.DestinationFolder).Select(Path.GetFileName));
            }
        }

        [Fact]
        public void DxfFilesAreCheckedAndImportedIntoDrawing()
        {
            using (MainWindow w = new MainWindow())
            {
                TestDrawing d = w.OpenDrawing();
                // trasa C-01 se zobrazuje jako C-1, její soubory nesou jméno C-01
                d.Tools.SendCommand("LV=" + Levels.TrasaOzn);
                d.Manager.CadManager.DeleteTextsInLevels(Levels.TrasaOzn);
                d.Manager.CadManager.CreateText("A", new Point(80, 30));
                d.Manager.CadManager.CreateText("B", new Point(40, -30));
                d.Manager.CadManager.CreateText("C-01", new Point(40, 45));
                foreach (string name in new[] { "A", "B", "C-01" })
                {
                    File.WriteAllText(Path.Combine(d.Project.DestinationFolder, name + ".dxf"),
                        File.ReadAllText(Path.Combine(TestDrawing.Root, "tests", "Bradavex.IM.LongProf.Tests", "Data", "A.dxf")).Replace("\nA\n", "\n" + name + "\n"));
                }
                // Keeps the valid C-01 content so it can be restored for the second check, while
                // the broken text makes the first check report faulty files.
                string c = File.ReadAllText(Path.Combine(d.Project.DestinationFolder, "C-01.dxf"));
                File.WriteAllText(Path.Combine(d.Project.DestinationFolder, "C-01.dxf"), "chybný soubor");
                w.Click("butGet");

                using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
                {
                    w.Click("miCheckDxf");
                    Assert.Equal("Kontola DXF souborů byla dokončena.   " + Environment.NewLine + "Některé soubory jsou chybně převedeny.", dialogs.Seen[0]);
                }

                File.WriteAllText(Path.Combine(d.Project.DestinationFolder, "C-01.dxf"), c);
                using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
                {
                    w.Click("miCheckDxf");
                    Assert.Equal("Kontola DXF souborů byla dokončena.   \nSoubory jsou převedeny správně.  ", dialogs.Seen[0]);
                }

                File.Delete(Path.Combine(d.Project.DestinationFolder, "C-01.dxf"));
                // With C-01.dxf deleted and the second top-level node unchecked, the check passes
                // again.
                w.Get<TreeView>("branchView").Nodes[1].Checked = false;
                using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
                {
                    w.Click("miCheckDxf");
                    Assert.Equal("Kontola DXF souborů byla dokončena.   \nSoubory jsou převedeny správně.  ", dialogs.Seen[0]);
                }

                // import do prázdného výkresu zvoleného v souborovém dialogu, jako po jeho potvrzení
                string target = Path.Combine(d.Folder, "profily.dgn");
                File.WriteAllText(target, "  0\nEOF\n");
                BackgroundWorker worker = w.Get<BackgroundWorker>("backgroundWorker2");
                using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
                {
                    Assert.True(CadStateChecker.Open(w.Form, target));
                    // The private CheckBranches runs over the tree's nodes before
                    // backgroundWorker2 is started directly.
                    typeof(MainForm).GetMethod("CheckBranches", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(w.Form, new object[] { w.Get<TreeView>("branchView").Nodes });
                    worker.RunWorkerAsync();
                    MainWindow.Pump(() => !worker.IsBusy && dialogs.Seen.Count == 1);
                    Assert.Equal("Import souborů DXF byl dokončen. ", dialogs.Seen[0]);
                }
                ICadManager cad = new CadManager().Manager;
                Assert.True(cad.OpenDesignFile(target));
                // Only A and B are imported, at x 10 and -190 on the Profil level, and one frame
                // line is expected.
                Assert.Equal(new[] { "A@10.00,-3450.00", "B@-190.00,-3450.00" }, TestDrawing.Texts(cad, "Profil"));
                Assert.Single(cad.GetLinesByLevelName("x_formát_rám"));
            }
        }
    }
}
