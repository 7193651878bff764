/*
 * Tests the helper tools that read the drawing and write texts, circles and key-ins into it. Each
 * test starts from a fresh TestDrawing and picks the target level with an "LV=" key-in, because
 * the creating calls take no level. Results are read back through SavedTexts, which gives
 * "text@x,y" with two decimals, through SavedCircles, through the .log key-in journal, or from
 * exported files. Tools that use route data need the branches and refractions loaded first, and
 * they are read again after the drawing changes.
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
    /// Pomocné úlohy, které čtou výkres a píší do něj texty, kružnice a příkazy.
    /// </summary>
    public class DrawingToolsTests
    {
        [Fact]
        public void MisplacedTextsAreCountedAndCircled()
        {
            TestDrawing d = new TestDrawing();
            // Every bend label sits on a bend, so nothing is counted.
            Assert.Equal(0, d.Tools.CheckTextPlacement(Levels.LomOzn, Levels.Trasa, Tools.TextPosition.AnyRefraction));

            // RT 20,0 leží na trase, ale ne v lomu
            Assert.Equal(1, d.Tools.CheckTextPlacement(Levels.RT, Levels.Trasa, Tools.TextPosition.AnyRefraction));
            // With Anywhere, the terrain text at 20,0 on the route is accepted.
            Assert.Equal(0, d.Tools.CheckTextPlacement(Levels.RT, Levels.Trasa, Tools.TextPosition.Anywhere));
            // Only the one misplaced text from the AnyRefraction check was circled.
            Assert.Equal(1, d.SavedCircles());
        }

        [Fact]
        public void LevelsAreImportedFromLevelsFile()
        {
            TestDrawing d = new TestDrawing();
            Assert.False(d.Tools.LevelExists("Chyby"));

            d.Tools.ImportLevels(Path.Combine(TestDrawing.Templates, "vrstvy.csv"));

            // A new CadManager reopens the file, so the level must have been saved into the
            // drawing and not only held in memory.
            Assert.True(new CadManager().Manager.OpenDesignFile(d.File));
            Assert.True(d.Tools.LevelExists("Chyby"));
            // Importing levels writes nothing into the destination folder.
            Assert.Empty(Directory.GetFiles(d.Project.DestinationFolder));
        }

        [Fact]
        public void KeyInsGoToDrawingJournal()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("VBA RUN [LineConverter]ComplexStringToSmartLine");
            d.Tools.FenceDeleteOverlap(0, 0, 10, 10);

            string[] log = File.ReadAllLines(d.File + ".log");
            // Key-ins are journalled in the order sent, one per line.
            Assert.Equal("VBA RUN [LineConverter]ComplexStringToSmartLine", log[0]);
            Assert.Contains("FENCE DELETE", log);
        }

        [Fact]
        public void RouteLabelIsCopiedToOtherEnd()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("LV=" + Levels.TrasaOzn);
            d.Tools.CopyTextOnLine(Levels.Trasa, Levels.TrasaOzn, false);

            // Route labels are copied to the other end of each route, giving A at 0,0 and B at
            // 40,0.
            Assert.Contains("A@0.00,0.00", d.SavedTexts(Levels.TrasaOzn));
            Assert.Contains("B@40.00,0.00", d.SavedTexts(Levels.TrasaOzn));
        }

        [Fact]
        public void UnlabelledBendsAreNumbered()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("LV=" + Levels.LomOzn);
            d.Manager.CadManager.DeleteTextsInLevels(Levels.LomOzn);

            d.Tools.DescribeRefractions(Levels.Trasa, Levels.LomOzn, d.Tools.RefractionInvisibleName, true);

            // After the bend labels are deleted, each of the seven bends gets one numbered name
            // with the XXX prefix.
            Assert.Equal(new[] { "XXX1@0.00,0.00", "XXX2@80.00,30.00", "XXX3@40.00,0.00", "XXX4@40.00,-30.00", "XXX5@70.00,0.00", "XXX6@40.00,45.00", "XXX7@50.00,30.00" },
                d.SavedTexts(Levels.LomOzn));
        }

        [Fact]
        public void RelativeBottomDepthBecomesElevation()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("LV=" + Levels.Dno);
            d.Manager.CadManager.CreateText("-1,00", new Point(20, 0));
            d.Manager.CadManager.CreateText("-1,00", new Point(30, 0));

            // Of the two relative depths, only one is converted.
            Assert.Equal(1, d.Tools.ConvertRelativeElevToAbsolute());

            // 250,20 is 1,00 below a terrain elevation of 251,20 at 20,0.
            Assert.Contains("250,20@20.00,0.00", d.SavedTexts(Levels.Dno));
            // One circle is saved, matching the one depth that was not converted.
            Assert.Equal(1, d.SavedCircles());
        }

        [Fact]
        public void SuppliesAreMarkedStationedDescribedAndExported()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("LV=" + Levels.PripojkyOzn);
            d.Tools.SuppliesMark("PVC", "150");
            // Before any route is read, the new supply label gets the placeholder name PX.
            Assert.Equal(new[] { "PX~PVC~150@20.00,10.00" }, d.SavedTexts(Levels.PripojkyOzn));

            d.Branches();
            d.Manager.GetRefractions();
            d.Manager.GetElevations();
            d.Manager.GetSupplies();
            d.Tools.SuppliesMark("P", 7);
            // After reading, the supply is renamed P7 and keeps its material and DN.
            Assert.Equal(new[] { "P7~PVC~150@20.00,10.00" }, d.SavedTexts(Levels.PripojkyOzn));

            d.Manager.GetRefractions();
            d.Manager.GetSupplies();
            d.Tools.SendCommand("LV=" + Levels.Pripojky);
            d.Tools.SupliesStationing();
            d.Tools.SuppliesDescription();
            string[] texts = d.SavedTexts(Levels.Pripojky);
            Assert.Contains("0.0200@20.00,0.00", texts);
            // The 10,0 m is the distance from the supply label at 20,10 down to the route at 20,0.
            Assert.Contains("P7-PVC 150-10,0 m@20.00,0.00", texts);

            d.Project.SelectedOperations = Operations.Refractions | Operations.Elevations;
            d.Manager.Write(Output.LongProfs);
            string xml = Path.Combine(d.Project.DestinationFolder, "pripojky.xml");
            d.Tools.SuppliesExportToXml(xml, true);
            XmlDocument a = new XmlDocument();
            a.Load(Path.Combine(d.Project.DestinationFolder, "A.sxml"));
            // The long profile picks up the renamed supply P7 as an inlet piece.
            Assert.Equal("P7", a.SelectSingleNode("sewer/topology/sew_innpiece/name").InnerText);

            string xls = Path.Combine(d.Project.DestinationFolder, "pripojky.xls");
            d.Tools.SuppliesExportToXls(xls);
            Assert.True(new FileInfo(xls).Length > 0);
        }

        [Fact]
        public void RoutesJunctionsAndSectionsAreDescribed()
        {
            TestDrawing d = new TestDrawing();
            d.Branches();
            d.Manager.GetRefractions();
            d.Manager.GetElevations();
            d.Manager.GetDn();
            d.Tools.SendCommand("LV=" + Levels.Krizeni);

            d.Tools.BranchDescription(true);
            d.Tools.TrunksDescriptions();
            d.Tools.WriteSlopeToSituation(Precision.TwoDecimalPlaces);

            string[] texts = d.SavedTexts(Levels.Krizeni);
            Assert.Contains(texts, t => t.StartsWith("A-PVC 300-90,0 m@"));
            // The junction at 40,0 carries the bottom 248,40, the same value the long profile
            // writes at stationing 40.
            Assert.Contains("A km 0.0400~300~248,40@40.00,0.00", texts);
            Assert.Contains(texts, t => t.StartsWith("10,00 - 40,0@"));

            // Dno zadané hloubkou pod terénem (RT 251,50): 248,50
            d.Tools.SendCommand("LV=" + Levels.Dno);
            d.Manager.CadManager.CreateText("-3,00", new Point(40, 0));
            d.Manager.GetRefractions();
            d.Manager.GetElevations();
            d.Tools.SendCommand("LV=" + Levels.Krizeni);
            d.Tools.WriteSlopeToSituation(Precision.TwoDecimalPlaces);
            // With the bottom at 40,0 now 248,50, the slope text of the 40,0 m section changes
            // from 10,00 to 12,50; refractions and elevations are read again first.
            Assert.Contains(d.SavedTexts(Levels.Krizeni), t => t.StartsWith("12,50 - 40,0@"));
        }

        [Fact]
        public void ProfileDrawingIsAttachedMovedAndMerged()
        {
            TestDrawing d = new TestDrawing();
            string dxf = Path.Combine(d.Project.DestinationFolder, "A.dxf");
            File.Copy(Path.Combine(TestDrawing.Root, "tests", "Bradavex.IM.LongProf.Tests", "Data", "A.dxf"), dxf);
            Assert.Equal(0, d.Tools.AttachmentsCount());

            d.Tools.AddAttachment(dxf);
            double x1, y1, x2, y2;
            d.Tools.GetAttachmentBounds(1, out x1, out y1, out x2, out y2);
            // The bounds are x1, y1, x2, y2 of the attached drawing.
            Assert.Equal(new double[] { 0, 100, 200, 0 }, new[] { x1, y1, x2, y2 });
            d.Tools.MoveAttachment(1, 0, -3500);
            d.Tools.SendCommand("REFERENCE MERGE A.dxf");

            Assert.Equal(0, d.Tools.AttachmentsCount());
            // After the merge the attachment is gone, and text A is now in level Profil at y =
            // -3450, which is 50 − 3500 after the move.
            Assert.Contains("A@10.00,-3450.00", d.SavedTexts("Profil"));
        }
    }
}
