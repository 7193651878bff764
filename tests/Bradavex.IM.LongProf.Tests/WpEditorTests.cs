/*
 * Drives the WpEditor Controller against .sxml profiles that the core manager computes from a
 * TestDrawing and writes to the project's destination folder. Each dialog the controller opens is
 * answered by a handler that fills its grid and presses OK. Scale tests read design_settings/scale
 * back from each written file. Slope tests check the last message shown and the controller's
 * Messages and Error, and one of them first edits file B on disk. A water project folder is shown
 * to get only a not-implemented message.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;
using Bradavex.IM.LongProf.WpEditor;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Měřítko a kontrola sklonů nad profily, které zapsalo jádro, přes Controller a jeho okna.
    /// </summary>
    public class WpEditorTests
    {
        private static string writeProfiles()
        {
            TestDrawing d = new TestDrawing();
            // The three operations are combined as bit flags, and the manager calls below run them
            // in the same order before the long profiles are written.
            d.Project.SelectedOperations = Operations.Refractions | Operations.Elevations | Operations.Dn;
            d.Branches();
            d.Manager.GetRefractions();
            d.Manager.GetElevations();
            d.Manager.GetDn();
            d.Manager.Write(Output.LongProfs);
            return d.Project.DestinationFolder;
        }

        /// <summary>
        /// Reads the scale text of profile name from folder; a file without that node throws on
        /// InnerText of a null node.
        /// </summary>
        private static string scale(string folder, string name)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(folder, name + ".sxml"));
            return doc.SelectSingleNode("sewer/design_settings/scale").InnerText;
        }

        /// <summary>
        /// Builds a handler for the scale dialog: it selects rbMore and replaces the grid rows only
        /// when rows are given, so byLength() keeps the dialog's default table before butOK is
        /// pressed.
        /// </summary>
        private static Action<Form> byLength(params object[][] rows)
        {
            return f =>
            {
                Dialogs.Find<RadioButton>(f, "rbMore").Checked = true;
                DataGridView dgv = Dialogs.Find<DataGridView>(f, "dgv");
                if (rows.Length != 0)
                {
                    dgv.Rows.Clear();
                    foreach (object[] row in rows)
                    {
                        dgv.Rows.Add(row);
                    }
                }
                Dialogs.Click("butOK")(f);
            };
        }

        /// <summary>
        /// Rows are appended to whatever the slope grid already holds, each as DN, minimum and
        /// maximum slope.
        /// </summary>
        private static Action<Form> slopes(params object[][] rows)
        {
            return f =>
            {
                DataGridView dgv = Dialogs.Find<DataGridView>(f, "dgv");
                foreach (object[] row in rows)
                {
                    dgv.Rows.Add(row);
                }
                Dialogs.Click("butOK")(f);
            };
        }

        [Fact]
        public void ScaleIsWrittenByProfileLength()
        {
            string folder = writeProfiles();
            using (Dialogs dialogs = new Dialogs(byLength(), Dialogs.Ok))
            {
                new Controller(ProjectType.Sewer, folder).SetMeasure();
                Assert.Equal("Měřítko podélných profilů bylo nastaveno.  ", dialogs.Seen.Last());
            }
            // With the default table, profile A is written with scale 1000 and B with 500.
            Assert.Equal("1000", scale(folder, "A"));
            Assert.Equal("500", scale(folder, "B"));
        }

        [Fact]
        public void LengthsAreSortedAndLongerProfilesTakeLastScale()
        {
            string folder = writeProfiles();
            // řádek jen s délkou (bez měřítka) se vynechá
            using (new Dialogs(byLength(new object[] { 100, 800 }, new object[] { 40, 300 }, new object[] { 60 }), Dialogs.Ok))
            {
                new Controller(ProjectType.Sewer, folder).SetMeasure();
            }
            // The rows are sorted by length to 40→300 and 100→800. B, which ends at stationing
            // 30.00, gets 300, while A and C get the 800 of the last row.
            Assert.Equal(new[] { "800", "300", "800" }, new[] { "A", "B", "C" }.Select(n => scale(folder, n)));
        }

        [Fact]
        public void SlopesOutsideLimitsAreListed()
        {
            string folder = writeProfiles();
            // koncová šachta trasy B jen s horní kótou potrubí
            XmlDocument b = new XmlDocument();
            b.Load(Path.Combine(folder, "B.sxml"));
            XmlNode end = b.SelectSingleNode("sewer/topology/manhole[stationing='30.00']");
            end.RemoveChild(end.SelectSingleNode("pipe_bott_level"));
            b.Save(Path.Combine(folder, "B.sxml"));
            Controller controller = new Controller(ProjectType.Sewer, folder);
            // For DN 250 the limits are 40 to 100, so route B's slope is listed as out of range
            // and the message contains B: 36.
            using (Dialogs dialogs = new Dialogs(slopes(new object[] { 300, 5, 100 }, new object[] { 250, 40, 100 }), Dialogs.Ok))
            {
                controller.CheckSlope();
                Assert.Contains("B: 36", dialogs.Seen.Last());
            }
            // Messages holds one entry per failing profile, with the profile name at index 1.
            Assert.Equal(new[] { "B" }, controller.Messages.Select(m => m[1]));

            // tentýž Controller s tímtéž oknem čekání: nastavení měřítka
            using (Dialogs dialogs = new Dialogs(byLength(), Dialogs.Ok))
            {
                controller.SetMeasure();
                Assert.Equal("Měřítko podélných profilů bylo nastaveno.  ", dialogs.Seen.Last());
            }
        }

        [Fact]
        public void DiameterWithoutLimitsIsNotChecked()
        {
            string folder = writeProfiles();
            Controller controller = new Controller(ProjectType.Sewer, folder);
            // DN 250 (trasa B, sklon 36,67 ‰) bez mezí; řádek bez maxima se vynechá
            using (Dialogs dialogs = new Dialogs(slopes(new object[] { 300, 5, 100 }, new object[] { 250, 40 }), Dialogs.Ok))
            {
                // DN 300 keeps its limits of 5 to 100, and the result is still the
                // all-within-limits message.
                controller.CheckSlope();
                Assert.Equal("Sklony všech úseků jsou v povolených mezích.  ", dialogs.Seen.Last());
            }
            // Error stays null, so a dropped row is not treated as a failure.
            Assert.Null(controller.Error);
        }

        [Fact]
        public void WaterProfilesGetNotImplementedMessage()
        {
            // A unique temporary folder holding only a copy of sablona.vxml, named V1.vxml, serves
            // as the water project, so the test does not depend on files from earlier runs.
            string folder = Path.Combine(Path.GetTempPath(), "lp-" + System.Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.Copy(Path.Combine(TestDrawing.Templates, "sablona.vxml"), Path.Combine(folder, "V1.vxml"));
            using (Dialogs dialogs = new Dialogs(slopes(new object[] { 100, 5, 100 }), Dialogs.Ok))
            {
                new Controller(ProjectType.Water, folder).CheckSlope();
                Assert.Equal("Tato funkce zatím není implementována.", dialogs.Seen.Last());
            }
        }
    }
}
