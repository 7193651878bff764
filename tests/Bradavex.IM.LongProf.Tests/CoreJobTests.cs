/*
 * Tests run the core reading jobs over the test drawing and check the outputs they write. These
 * are per-route long profile XML files (.sxml for sewer, .vxml for water), the CSV route table and
 * the XLS branch table. The helper readAll selects every operation, loads the branches and calls
 * each Get job in a fixed order. It returns the same drawing, so a test can first replace texts
 * and then read. Output files land in Project.DestinationFolder and are checked by XPath or line
 * content.
 */
using System.IO;
using System.Linq;
using System.Xml;
using Bradavex.IM.LongProf.CadLib;
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Úlohy jádra nad výkresem v zástupci CAD programu, v pořadí, v jakém je volá hlavní okno.
    /// </summary>
    public class CoreJobTests
    {
        /// <summary>
        /// This is the bitwise union of the operations; readAll stores it in SelectedOperations
        /// before reading.
        /// </summary>
        private const Operations all = Operations.Refractions | Operations.Terrains | Operations.ModifTerrains
            | Operations.Covers | Operations.Elevations | Operations.Dn | Operations.Supplies | Operations.Crossing
            | Operations.ProtectionPipe | Operations.Agriculture | Operations.Cadasters | Operations.Connections;

        private static TestDrawing readAll()
        {
            return readAll(new TestDrawing());
        }

        /// <summary>
        /// The drawing is taken as an argument so that callers can change texts before everything
        /// is read, as LabelsWithDecimalDotAreRead does.
        /// </summary>
        private static TestDrawing readAll(TestDrawing d)
        {
            d.Project.SelectedOperations = all;
            // Branches are loaded first; the other jobs follow in a fixed order.
            d.Branches();
            d.Manager.GetRefractions();
            d.Manager.GetTerrains();
            d.Manager.GetModiffTerrains();
            d.Manager.GetCovers();
            d.Manager.GetElevations();
            d.Manager.GetDn();
            d.Manager.GetSupplies();
            d.Manager.GetCrossing();
            d.Manager.GetProtectionPipes();
            d.Manager.GetCrossingReciprocital();
            d.Manager.GetAgriculture();
            d.Manager.GetCadasters(true, d.Project.Cadaster);
            return d;
        }

        [Fact]
        public void RoutesFormTreeOfTrunkAndSideBranch()
        {
            Branch[] branches = new TestDrawing().Branches();

            Assert.Equal(new[] { "A", "B", "C" }, branches.Select(b => b.Name));
            // Route B hangs on A, and A's refraction at index 1 (its second bend) is where B joins
            // it.
            Assert.Same(branches[0], branches[1].Trunk);
            Assert.Equal(1, branches[1].TrunkRefractionIndex);
        }

        [Fact]
        public void LongProfsAreWrittenPerRoute()
        {
            TestDrawing d = readAll();
            // Writes one .sxml per route, named after the route, into the destination folder.
            d.Manager.Write(Output.LongProfs);

            XmlDocument a = new XmlDocument();
            a.Load(Path.Combine(d.Project.DestinationFolder, "A.sxml"));
            Assert.Equal("A", a.SelectSingleNode("sewer/design_settings/title/labelt").InnerText);
            // The stationings 0, 40 and 90 match segments of 40 and 50, as on a route running from
            // 0,0 to 40,0 to 80,30.
            Assert.Equal(new[] { ".00", "40.00", "90.00" },
                a.SelectNodes("sewer/topology/manhole/stationing").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("248.40", a.SelectSingleNode("sewer/topology/manhole[stationing='40.00']/pipe_bott_level").InnerText);
            // Crossings listed on A are the gas pipeline, route C, and the start of B at km 0,000.
            Assert.Equal(new[] { "Plynovod", "C", "B - KM 0,000" },
                a.SelectNodes("sewer/topology/object_crossing/name").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal("65.00", a.SelectSingleNode("sewer/topology/object_crossing/stationing").InnerText);
            Assert.Equal("248.20", a.SelectSingleNode("sewer/topology/object_crossing[name='C']/bottom_level").InnerText);
            Assert.Equal("62.50", a.SelectSingleNode("sewer/topology/protection_pipes/stationing_end").InnerText);
            Assert.Equal("Orná půda", a.SelectSingleNode("sewer/topology/agriculture_type/name").InnerText);
            Assert.NotNull(a.SelectSingleNode("sewer/topology/sew_innpiece[name='P1']"));
            Assert.True(File.Exists(Path.Combine(d.Project.DestinationFolder, "B.sxml")));
            // kóta dna pro vzájemné křížení v koncovém lomu trasy
            Assert.Equal(249.0, d.Manager.Branches[0].GetPipeElevAtStationing(90), 2);
        }

        [Fact]
        public void LabelsWithDecimalDotAreRead()
        {
            // České prostředí, popisy výkresu s desetinnou tečkou: posun staničení trasy, rozměry
            // atypické šachty, přítok přípojky, průtok a relativní dno křížení.
            TestDrawing d = new TestDrawing();
            // Each argument is "label@x,y", and "~" separates fields inside a label. Here A~1.5
            // shifts A's stationing by 1.5.
            replaceTexts(d, Levels.TrasaOzn, "A~1.5@80,30", "B@40,-30", "C@40,45");
            // Š3~0.5~0.3~1.2 gives the odd manhole sizes that are checked below as upper_margin,
            // lower_margin and lower_level.
            replaceTexts(d, Levels.LomOzn, "Š1@0,0", "Š2@40,0", "Š3~0.5~0.3~1.2@80,30", "Š4@40,-30", "Š5@70,0", "Š6@50,30", "Š7@40,45");
            replaceTexts(d, Levels.PripojkyOzn, "P1~PVC~150~0.5@20,10");
            replaceTexts(d, Levels.Prutok, "1.5@40,-30");
            replaceTexts(d, Levels.Krizeni, "PL~100~-1.5@60,15");
            readAll(d);
            d.Manager.Write(Output.LongProfs);
            d.Manager.Write(Output.CsvFile, Path.Combine(d.Folder, "stavba.lpp"));

            XmlDocument a = new XmlDocument();
            a.Load(Path.Combine(d.Project.DestinationFolder, "A.sxml"));
            // Each stationing is 0, 40 or 90 plus the 1.5 shift.
            Assert.Equal(new[] { "1.50", "41.50", "91.50" },
                a.SelectNodes("sewer/topology/manhole/stationing").Cast<XmlNode>().Select(n => n.InnerText));
            Assert.Equal(new[] { ".50", ".30", "1.2" },
                new[] { "upper_margin", "lower_margin", "lower_level" }.Select(e => a.SelectSingleNode("sewer/topology/manhole[name='Š3']/" + e).InnerText));
            Assert.Equal(".50", a.SelectSingleNode("sewer/topology/sew_innpiece[name='P1']/flow").InnerText);
            Assert.Equal("1.50", a.SelectSingleNode("sewer/topology/manhole/connection[name='B']/flow").InnerText);
            // Tabulka trasy s posunem: označení na prvním řádku, vzájemné křížení na posunutém staničení
            string[] csv = File.ReadAllLines(Path.Combine(d.Project.DestinationFolder, "stavba.csv"));
            // In the CSV, numbers are written with a decimal comma even though the labels used a
            // dot.
            Assert.Equal("A;PVC KG SN8-DN 300 - 40,0;10,00 - 40,00;1,5;251,00;251,00;248,00;248,00;3,15;3,19;Šachta Š1;TN", csv[1]);
            // The mutual crossing lies at 66,5, which is 65 + 1,5 shift.
            Assert.Contains(";;;66,5;251,75;251,75;248,70;248,70;3,20;;Kř. Plynovod-DN 100-dno 250,25 / Kř. C-DN 300-dno 248,2;", csv);
        }

        /// <summary>
        /// Selects the level, clears its texts and creates each "text@x,y". Each entry needs
        /// exactly one '@'. The coordinates are parsed with the current culture, and callers pass
        /// whole numbers.
        /// </summary>
        private static void replaceTexts(TestDrawing d, string level, params string[] textsAt)
        {
            d.Tools.SendCommand("LV=" + level);
            d.Manager.CadManager.DeleteTextsInLevels(level);
            foreach (string t in textsAt)
            {
                string[] at = t.Split('@')[1].Split(',');
                d.Manager.CadManager.CreateText(t.Split('@')[0], new Point(double.Parse(at[0]), double.Parse(at[1])));
            }
        }

        [Fact]
        public void SideRouteIsWrittenFromAlternateTemplate()
        {
            TestDrawing d = readAll();
            // Dodaná alternativní šablona, odlišená od hlavní měřítkem.
            XmlDocument alt = new XmlDocument();
            alt.Load(Path.Combine(TestDrawing.Templates, "sablona_alt.sxml"));
            // The copy differs from the main template only in scale, so the scale shows which
            // template each file came from.
            alt.SelectSingleNode("sewer/design_settings/scale").InnerText = "500";
            d.Project.AlternateTemplate = Path.Combine(d.Folder, "sablona_alt.sxml");
            alt.Save(d.Project.AlternateTemplate);
            d.Project.UseAlternateTemplate = true;
            d.Manager.Write(Output.LongProfs);

            XmlDocument a = new XmlDocument();
            a.Load(Path.Combine(d.Project.DestinationFolder, "A.sxml"));
            XmlDocument b = new XmlDocument();
            b.Load(Path.Combine(d.Project.DestinationFolder, "B.sxml"));
            // A, the trunk, keeps the main template's 1000, and the side route B gets the
            // alternate 500.
            Assert.Equal("1000", a.SelectSingleNode("sewer/design_settings/scale").InnerText);
            Assert.Equal("500", b.SelectSingleNode("sewer/design_settings/scale").InnerText);
            Assert.Equal("B", b.SelectSingleNode("sewer/design_settings/title/labelt").InnerText);
        }

        [Fact]
        public void WaterProfilesAreWrittenPerRoute()
        {
            TestDrawing d = new TestDrawing();
            d.Project.ProjectType = ProjectType.Water;
            d.Project.TemplateFile = Path.Combine(TestDrawing.Templates, "sablona.vxml");
            d.Project.DictionaryOfMaterial = Path.Combine(TestDrawing.Templates, "material_vodovod.xml");
            d.Project.SelectedOperations = Operations.Refractions | Operations.Terrains | Operations.Elevations | Operations.Dn;
            Point[] bends = { new Point(0, 0), new Point(40, 0), new Point(80, 30), new Point(40, -30), new Point(70, 0), new Point(50, 30), new Point(40, 45) };
            foreach (string level in new[] { Levels.LomOzn, Levels.Dn })
            {
                d.Tools.SendCommand("LV=" + level);
                d.Manager.CadManager.DeleteTextsInLevels(level);
                for (int i = 0; i < bends.Length; i++)
                {
                    d.Manager.CadManager.CreateText(level == Levels.Dn ? "PE_110" : "L" + (i + 1), bends[i]);
                }
            }
            d.Branches();
            d.Manager.GetRefractions();
            d.Manager.GetTerrains();
            d.Manager.GetElevations();
            d.Manager.GetDn();
            d.Manager.Write(Output.LongProfs);

            XmlDocument a = new XmlDocument();
            a.Load(Path.Combine(d.Project.DestinationFolder, "A.vxml"));
            Assert.Equal("A", a.SelectSingleNode("water/design_settings/title/labelt").InnerText);
            // The material name is looked up in the water material dictionary set above, not taken
            // from the text PE_110.
            Assert.Equal("PE 100 SDR 11", a.SelectSingleNode("water/topology/material/name").InnerText);
            // For route C only the .vxml file is written in a water project.
            Assert.Equal(new[] { "C.vxml" }, Directory.GetFiles(d.Project.DestinationFolder, "C.*").Select(Path.GetFileName));
        }

        [Fact]
        public void BranchTableIsWrittenAsXls()
        {
            TestDrawing d = readAll();
            string projectFile = Path.Combine(d.Folder, "stavba.lpp");
            // Written twice into the same file, the second time with fewer rows, to check that no
            // bytes of the first table remain.
            d.Manager.Write(Output.BranchTable, projectFile);
            // Znovu po smazání textů křížení: trasy bez křížení, kratší tabulka přepíše celý soubor.
            d.Manager.CadManager.DeleteTextsInLevels(Levels.Krizeni);
            d.Manager.GetCrossing();
            d.Manager.Write(Output.BranchTable, projectFile);

            byte[] xls = File.ReadAllBytes(Path.Combine(d.Project.DestinationFolder, "stavba.xls"));
            Assert.Equal(new byte[] { 0x09, 0x04 }, xls.Take(2));
            // záznamy BIFF (typ, délka, data) až po EOF, který soubor končí
            int at = 0;
            // Each record is a 2-byte type and a 2-byte length followed by data, so the loop jumps
            // 4 + length until it reaches the record of type 0x0A.
            while (System.BitConverter.ToUInt16(xls, at) != 0x0A)
            {
                at += 4 + System.BitConverter.ToUInt16(xls, at + 2);
            }
            // The 0x0A record carries no data, so the file must end 4 bytes after its start; any
            // leftover bytes of the longer table would fail this.
            Assert.Equal(xls.Length, at + 4);
        }

        [Fact]
        public void CsvHoldsRowsOfEveryRoute()
        {
            TestDrawing d = readAll();
            string projectFile = Path.Combine(d.Folder, "stavba.lpp");
            d.Manager.Write(Output.CsvFile, projectFile);

            string[] lines = File.ReadAllLines(Path.Combine(d.Project.DestinationFolder, "stavba.csv"));
            Assert.StartsWith("OZN.;MATERIÁL;SKLON", lines[0]);
            Assert.StartsWith("A;PVC KG SN8-DN 300 - 40,0;", lines[1]);
            // B's row carries the text for its connection to A with a kilometre position.
            Assert.Contains(lines, l => l.StartsWith("B;") && l.Contains("Nap. A - km "));
            // Bend, surface type and cadastral area notes of one place are joined in a single cell
            // with " / ".
            Assert.Contains(lines, l => l.Contains("Šachta Š4 / Povrch Louka / Kú. Zlín"));
        }
    }
}
