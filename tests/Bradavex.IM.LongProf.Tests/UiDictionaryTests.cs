/*
 * Drives the main window's dictionary editors, the dictionary writer, the own check, the supplies
 * export and the crossing-check menu against an opened drawing. Each test opens MainWindow and
 * gives Dialogs lambdas that act on the forms a click opens. It then inspects the captured texts
 * in Seen and the files or drawing texts written afterwards.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Bradavex.IM.LongProf.CadLib;
using Bradavex.IM.LongProf.Core;
using Bradavex.IM.LongProf.UI;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Slovníky (úprava a uložení, vložení textu položky do výkresu), vlastní kontrola, export
    /// přípojek a modul kontroly křížení z hlavního okna.
    /// </summary>
    [Collection("CAD")]
    public class UiDictionaryTests
    {
        /// <summary>
        /// Finds a named button on a named tool strip of a dialog; for example, item(f,
        /// "toolStrip", "butSave") returns the save button so the test can click it.
        /// </summary>
        private static ToolStripItem item(Form f, string strip, string name)
        {
            return Dialogs.Find<ToolStrip>(f, strip).Items[name];
        }

        [Fact]
        public void EditedDictionaryIsSavedThroughItsSchema()
        {
            TestDrawing d = new TestDrawing();
            // The templates are copied next to the drawing and TemplateFolder is pointed there, so
            // the editors below change the copies rather than the Templates folder.
            foreach (string file in Directory.GetFiles(TestDrawing.Templates))
            {
                File.Copy(file, Path.Combine(d.Folder, Path.GetFileName(file)));
            }
            // druh křížení zatím bez sady profilů
            string krizeni = Path.Combine(d.Folder, "krizeni.xml");
            // Appends a crossing kind KA that has no Profily element; the final assertions expect
            // it to end with profiles of DN 0 and 150.
            File.WriteAllText(krizeni, File.ReadAllText(krizeni).Replace("</Crossings>", "<Druh><Zkratka>KA</Zkratka><Název>Kanalizace</Název></Druh></Crossings>"));
            Properties.FilesBesideProgram();
            Properties.TemplateFolder(d.Folder);
            using (MainWindow w = new MainWindow())
            {
                using (new Dialogs(f =>
                {
                    // Row 1 of the agriculture grid is the kind with code L, as the later
                    // assertion on povrch.xml shows.
                    Dialogs.Find<DataGridView>(f, "dataGridView1").Rows[1].Cells[1].Value = "Trvalý travní porost";
                    item(f, "toolStrip", "butSave").PerformClick();
                    f.Close();
                }))
                {
                    w.Click("miDicAgriEditor");
                }
                // smazání prvního druhu, pak nová sada profilů pro druh KA
                using (new Dialogs(f =>
                {
                    DataGridView grid = Dialogs.Find<DataGridView>(f, "dataGridView1");
                    // Deleting row 0 removes the first crossing kind, which leaves VO at row 0 and
                    // KA at row 1, so the new profile is added to KA. The later lambdas answer Yes
                    // and enter DN 150 in the profile form.
                    grid.CurrentCell = grid.Rows[0].Cells[0];
                    item(f, "toolStrip", "butDelete").PerformClick();
                    grid.CurrentCell = grid.Rows[1].Cells[0];
                    item(f, "ProfileToolStrip", "butAddProfile").PerformClick();
                    f.Close();
                }, f => f.DialogResult = DialogResult.Yes, f =>
                {
                    Dialogs.Find<TextBox>(f, "tbDn").Text = "150";
                    Dialogs.Click("butOK")(f);
                }, f => f.DialogResult = DialogResult.Yes))
                {
                    w.Click("miDicCrossEditor");
                }
                using (Dialogs dialogs = new Dialogs(f => f.Close()))
                {
                    w.Click("miDicMatEditor");
                    // Seen[0] is the title of the material editor, which shows that the material
                    // dictionary is taken from the copied folder.
                    Assert.Equal("Slovník materiálů - " + Path.Combine(d.Folder, "material_kanalizace.xml"), dialogs.Seen[0]);
                }
            }

            XmlDocument agri = new XmlDocument();
            agri.Load(Path.Combine(d.Folder, "povrch.xml"));
            Assert.Equal("Trvalý travní porost", agri.SelectSingleNode("Agricultures/Druh[Zkratka='L']/Název").InnerText);
            XmlDocument cross = new XmlDocument();
            cross.Load(Path.Combine(d.Folder, "krizeni.xml"));
            // Only VO and KA remain. VO keeps its single DN 100 profile, and KA has gained the 150
            // entry.
            Assert.Equal(new[] { "VO", "KA" }, cross.SelectNodes("Crossings/Druh/Zkratka").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { "100" }, cross.SelectNodes("Crossings/Druh[Zkratka='VO']/Profily/Profil/DN").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { "0", "150" }, cross.SelectNodes("Crossings/Druh[Zkratka='KA']/Profily/Profil/DN").Cast<XmlNode>().Select(n => n.InnerText));
        }

        [Fact]
        public void WriterPlacesChosenEntryWhereUserClicks()
        {
            Properties.FilesBesideProgram();
            using (MainWindow w = new MainWindow())
            {
                TestDrawing d = w.OpenDrawing();
                // Each pass opens one dictionary, selects its last row and, where the form lists
                // profiles, the first profile. It then presses Place and sends a point at (5,
                // 10·i), so the three texts land at (5,0), (5,10) and (5,20) as asserted below.
                string[] buttons = { "butDicAgri", "butDicCross", "butDicMaterials" };
                for (int i = 0; i < buttons.Length; i++)
                {
                    w.Click(buttons[i]);
                    // Single requires that exactly one DictionaryForm is open; closing the form at
                    // the end of each pass keeps the next pass from finding two.
                    DictionaryForm f = Application.OpenForms.OfType<DictionaryForm>().Single();
                    DataGridView grid = Dialogs.Find<DataGridView>(f, "dataGridView1");
                    grid.CurrentCell = grid.Rows[grid.RowCount - 1].Cells[0];
                    DataGridView profiles = Dialogs.Find<DataGridView>(f, "dataGridView2");
                    if (profiles.RowCount != 0)
                    {
                        profiles.CurrentCell = profiles.Rows[0].Cells[0];
                    }
                    item(f, "toolStrip", "butPlace").PerformClick();
                    Program.CEProjectManager.CadManager.SendDataPoint(new Point(5, 10 * i));
                    f.Close();
                }
                Assert.Contains("K@5.00,0.00", d.SavedTexts(Levels.Povrch));
                // The crossing text keeps the decimal comma inside its own value, while the
                // position uses the dot produced by Texts.
                Assert.Contains("VO~100~-1,5@5.00,10.00", d.SavedTexts(Levels.Krizeni));
                Assert.Contains("KAM_300@5.00,20.00", d.SavedTexts(Levels.Dn));
            }
        }

        [Fact]
        public void OwnCheckCountsMisplacedTexts()
        {
            using (MainWindow w = new MainWindow())
            using (Dialogs dialogs = new Dialogs(f =>
            {
                // The check looks for texts on the RT level relative to lines on the Trasa level,
                // using the second position option.
                Dialogs.Find<ComboBox>(f, "cbTextLevel").SelectedItem = "RT";
                Dialogs.Find<ComboBox>(f, "cbLineLevel").SelectedItem = "Trasa";
                Dialogs.Find<ComboBox>(f, "cbPosition").SelectedIndex = 1;
                Dialogs.Click("butOK")(f);
                f.DialogResult = DialogResult.Cancel;
            }, Dialogs.Ok))
            {
                TestDrawing d = w.OpenDrawing();
                w.Click("miOwnRevision");
                // Seen[1] is the result message with one finding, and SavedCircles confirms that
                // one circle was stored in the drawing.
                Assert.Equal("Počet nalezených nepřesností: 1   ", dialogs.Seen[1]);
                Assert.Equal(1, d.SavedCircles());
            }
        }

        [Fact]
        public void SuppliesAreExportedFromMainWindow()
        {
            using (MainWindow w = new MainWindow())
            {
                TestDrawing d = w.OpenDrawing();
                w.Click("butGet");
                // butGet loads the routes first; with the XLS option chosen, the export is
                // expected to create pripojky.xls in the destination folder.
                w.Get<CheckBox>("chbSupplies").Checked = true;
                string xls = Path.Combine(d.Project.DestinationFolder, "pripojky.xls");
                using (Dialogs dialogs = new Dialogs(f =>
                {
                    Dialogs.Find<RadioButton>(f, "rbXls").Checked = true;
                    Dialogs.Click("butOK")(f);
                }, Dialogs.Ok))
                {
                    w.Click("butSuppliesExport");
                    Assert.Equal("Zápis údajů o přípojkách byl dokončen.  ", dialogs.Seen[1]);
                }
                Assert.True(File.Exists(xls));
            }
        }

        [Fact]
        public void CrossingCheckIsOnlyForSewerProjects()
        {
            using (MainWindow w = new MainWindow())
            using (Dialogs dialogs = new Dialogs(Dialogs.Ok))
            {
                // Switching the opened project to Water makes the crossing check show a message
                // instead of running.
                w.OpenDrawing().Project.ProjectType = Bradavex.IM.LongProf.Common.ProjectType.Water;
                w.Click("miCheckCrossing");
                Assert.StartsWith("Kontrola křížení je zatím dostupná jen pro podélné profily kanalizace", dialogs.Seen[0]);
            }
        }
    }
}
