/*
 * Tests the project form, project file handling, application settings and the CAD state checks
 * through the main window and Program's static state. Project files are written with
 * Program.WriteFile and read back with Program.ReadFile. The cases include a file whose paths no
 * longer exist and a file holding a serialized object that is not a project.
 */
using System;
using System.Drawing;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;
using Bradavex.IM.LongProf.UI;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Vlastnosti projektu, soubor projektu (uložení, otevření, seznam naposledy otevřených,
    /// neplatné cesty, dotaz na uložení), nastavení aplikace a kontrola stavu CAD programu.
    /// </summary>
    public class UiProjectTests
    {
        /// <summary>
        /// Fills only the situation drawing and the destination folder from the fixture; the caller
        /// sets the other fields.
        /// </summary>
        private static void fillProject(Form f, TestDrawing d)
        {
            Dialogs.Find<TextBox>(f, "tbSituation").Text = d.File;
            Dialogs.Find<TextBox>(f, "tbDestinationFolder").Text = d.Project.DestinationFolder;
        }

        [Fact]
        public void ProjectFormChecksAndSetsProject()
        {
            TestDrawing d = new TestDrawing();
            using (MainWindow w = new MainWindow())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // OK is pressed three times: on the empty form, after the situation and folder are
                // filled, and after the file boxes are set. The messages expected in Seen[1] and
                // Seen[2] come from the first two presses.
                Dialogs.Click("butOK")(f);
                fillProject(f, d);
                Dialogs.Click("butOK")(f);
                Dialogs.Find<FileBox>(f, "fbTemplateSewer").FileName = d.Project.TemplateFile;
                Dialogs.Find<FileBox>(f, "fbDicMatSewer").FileName = d.Project.DictionaryOfMaterial;
                Dialogs.Find<FileBox>(f, "fbDicCros").FileName = d.Project.DictionaryOfCrossing;
                Dialogs.Find<FileBox>(f, "fbDicAgri").FileName = d.Project.DictionaryOfAgriculture;
                Dialogs.Find<RadioButton>(f, "rbCm").Checked = true;
                Dialogs.Find<CheckBox>(f, "chbAltTemplate").Checked = true;
                Dialogs.Click("butOK")(f);
            }, Dialogs.Ok, Dialogs.Ok))
            {
                // An empty TemplateFolder means sablona.sxml cannot be found, which is the message
                // asserted in Seen[2].
                Properties.TemplateFolder("");
                w.Click("propetiesToolStripButton");

                Assert.Equal("Soubor se situací není zadán.   ", dialogs.Seen[1]);
                Assert.Equal("Šablona pro podélné profily kanalizace: soubor sablona.sxml nebyl nalezen.   ", dialogs.Seen[2]);
                Assert.Equal(d.File, Program.Project.Situation);
                Assert.Equal(d.Project.DictionaryOfAgriculture, Program.Project.DictionaryOfAgriculture);
                Assert.Equal(Precision.TwoDecimalPlaces, Program.Project.Precision);
                // Checking chbAltTemplate is expected to set AlternateTemplate to sablona_alt.sxml
                // in the template folder.
                Assert.Equal(Path.Combine(TestDrawing.Templates, "sablona_alt.sxml"), Program.Project.AlternateTemplate);
                Assert.True(Program.Project.IsDirty);
                Assert.True(w.Get<SplitContainer>("splitContainer1").Enabled);
            }
        }

        [Fact]
        public void ProjectIsSavedAndReopenedFromRecentFiles()
        {
            TestDrawing d = new TestDrawing();
            string file = Path.Combine(d.Folder, "stavba.lpp");
            using (MainWindow w = new MainWindow())
            {
                Program.Project = d.Project;
                Program.ProjectFile = file;
                // After saving, IsDirty is false and the file name without its extension appears
                // as the first recent-files item.
                Program.WriteFile();
                Assert.False(Program.Project.IsDirty);

                w.Click("newToolStripButton");
                Assert.Null(Program.ProjectFile);
                Assert.Null(Program.Project.Situation);

                ToolStripMenuItem mru = w.Get<ToolStripMenuItem>("mru1MenuItem");
                Assert.Equal("stavba", mru.Text);
                CEProjectManager manager = Program.CEProjectManager;
                mru.PerformClick();

                Assert.Equal(file, Program.ProjectFile);
                Assert.Equal(d.File, Program.Project.Situation);
                // nová situace: okno sestaví nového správce projektu
                Assert.NotSame(manager, Program.CEProjectManager);
                // After reopening, neither the Situation flag nor the DestinationFolder flag
                // remains set in Changes.
                Assert.Equal(ProjectChanges.None, Program.Project.Changes & (ProjectChanges.Situation | ProjectChanges.DestinationFolder));
                Assert.Equal("AgM Podélné profily: stavba", w.Form.Text);

                // neuložená změna: dotaz při zavření okna
                Program.Project.Cadaster = "Jiné území";
                using (Dialogs dialogs = new Dialogs(f => f.DialogResult = DialogResult.No))
                {
                    w.Form.Close();
                    Assert.StartsWith("Soubor \"" + file + "\" byl změněn.", dialogs.Seen[0]);
                }
            }
        }

        [Fact]
        public void ProjectWithMissingFilesOpensProjectFormWithThemRed()
        {
            TestDrawing d = new TestDrawing();
            string file = Path.Combine(d.Folder, "stavba.lpp");
            Program.Project = d.Project;
            Program.ProjectFile = file;
            Program.WriteFile();
            // Deleting the drawing makes the saved Situation invalid. ReadFile then reports
            // invalid data and shows the project form with the situation field in red, and
            // cancelling leaves no project file or situation loaded.
            File.Delete(d.File);

            Color situation = Color.Empty;
            using (Dialogs dialogs = new Dialogs(Dialogs.Ok, f =>
            {
                situation = Dialogs.Find<TextBox>(f, "tbSituation").ForeColor;
                f.DialogResult = DialogResult.Cancel;
            }))
            {
                Program.ReadFile(file);
                Assert.Equal("Projekt obsahuje neplatné údaje, které je nutno opravit.  ", dialogs.Seen[0]);
            }
            Assert.Equal(Color.Red, situation);
            Assert.Null(Program.ProjectFile);
            Assert.Null(Program.Project.Situation);

            // soubor, který místo projektu obsahuje jiný objekt, se neotevře
            using (Stream stream = File.Create(file))
            {
                // A file holding a serialized Version instead of a Project is rejected with
                // LongProfAppException.
                new BinaryFormatter().Serialize(stream, new Version(1, 2));
            }
            var ex = Assert.Throws<LongProfAppException>(() => Program.ReadFile(file));
            Assert.Equal("Soubor nelze otevřít. Pravděpodobně byl vytvořen ve starší verzi programu.", ex.MainMessage);
        }

        [Fact]
        public void SettingsFormSetsTemplateFolderOfDefaults()
        {
            using (MainWindow w = new MainWindow())
            {
                using (new Dialogs(f =>
                {
                    // The settings dialog stores TemplateFolder, and the project form then offers
                    // povrch.xml from that folder as the agriculture dictionary.
                    Dialogs.Find<TextBox>(f, "tbTemplateFolder").Text = TestDrawing.Templates;
                    Dialogs.Click("butOK")(f);
                }))
                {
                    w.Click("miSetup");
                }
                Assert.Equal(TestDrawing.Templates, Properties.TemplateFolder());

                string agri = null;
                using (new Dialogs(f =>
                {
                    agri = Dialogs.Find<FileBox>(f, "fbDicAgri").FileName;
                    f.DialogResult = DialogResult.Cancel;
                }))
                {
                    w.Click("propetiesToolStripButton");
                }
                Assert.Equal(Path.Combine(TestDrawing.Templates, "povrch.xml"), agri);
            }
        }

        [Fact]
        public void CadStateIsCheckedBeforeWork()
        {
            TestDrawing d = new TestDrawing();
            Program.Project = d.Project;
            Program.CEProjectManager = d.Manager;
            using (Dialogs dialogs = new Dialogs(Dialogs.Ok, Dialogs.Ok))
            {
                // Outside RunningCad, Check fails with the first message. Inside it, Open loads
                // the drawing and Check passes for that file, but fails with the second message
                // for another file name.
                Assert.False(CadStateChecker.Check(null, d.File));
                using (new RunningCad())
                {
                    Assert.True(CadStateChecker.Open(null, d.File));
                    Assert.True(CadStateChecker.Check(null, d.File));
                    Assert.False(CadStateChecker.Check(null, Path.Combine(d.Folder, "jiny.dgn")));
                }
                Assert.Equal("Program MicroStation není spuštěn.   ", dialogs.Seen[0]);
                Assert.StartsWith("V programu MicroStation je otevřen jiný výkres", dialogs.Seen[1]);
            }
        }
    }
}
