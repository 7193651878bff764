/*
 * Each test checks that a core job stops on a faulty drawing with a LongProfAppException, and
 * compares the start or whole of its message. Each test builds its own TestDrawing, edits texts in
 * one level, and then calls the jobs in the order they depend on: branches, refractions,
 * elevations, DN, and only then the job under test. Where the error is also marked in the drawing,
 * the test counts the circles saved into it or reads the last key-in from the drawing's .log
 * journal. One test changes the static Levels.UT, and one starts a CAD process through RunningCad,
 * so both undo their change in finally.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Bradavex.IM.LongProf.CadLib;
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;
using Xunit;

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Chyby výkresu, na kterých se úlohy zastaví: hlášení uživateli a označení ve výkresu.
    /// </summary>
    public class CoreErrorTests
    {
        [Fact]
        public void UnlabelledRouteIsSelected()
        {
            TestDrawing d = new TestDrawing();
            // CreateText takes no level, so the active level is chosen first by this key-in, and
            // the texts created below land in TrasaOzn.
            d.Tools.SendCommand("LV=" + Levels.TrasaOzn);
            // All route labels are removed and a lone "A" is put back, so at least one route is
            // left without a label.
            d.Manager.CadManager.DeleteTextsInLevels(Levels.TrasaOzn);
            d.Manager.CadManager.CreateText("A", new Point(80, 30));

            var ex = Assert.Throws<LongProfAppException>(() => d.Manager.GetBranches());

            Assert.StartsWith("Nenalezeno označení trasy.", ex.Message);
            // The unlabelled route is selected by a key-in, so the journal's last line must be
            // SELECT followed by a numeric element ID.
            Assert.Matches("^SELECT [0-9]+$", File.ReadAllLines(d.File + ".log").Last());
        }

        [Fact]
        public void DuplicateRouteLabelStopsLoading()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("LV=" + Levels.TrasaOzn);
            // The existing labels are kept and a second one is added at 80,30, so loading the
            // branches meets two labels and reports a duplicate text.
            d.Manager.CadManager.CreateText("A2", new Point(80, 30));

            var ex = Assert.Throws<LongProfAppException>(() => d.Manager.GetBranches());

            Assert.StartsWith("Duplicitní text: ", ex.Message);
        }

        [Fact]
        public void LabelOffItsBendIsCircled()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("LV=" + Levels.LomOzn);
            // The point 20,0 lies on a route but at no bend, so the label cannot be matched to a
            // refraction.
            d.Manager.CadManager.CreateText("Š9", new Point(20, 0));
            d.Branches();

            var ex = Assert.Throws<LongProfAppException>(() => d.Manager.GetRefractions());

            Assert.StartsWith("Nelze přiřadit Lom_ozn" + Environment.NewLine + "(Označeno ve vrstvě Chyby.)", ex.Message);
            // Exactly one circle, around the one misplaced label.
            Assert.Equal(1, d.SavedCircles());
        }

        [Fact]
        public void UnlabelledBendsAreCircledTogether()
        {
            TestDrawing d = new TestDrawing();
            d.Tools.SendCommand("LV=" + Levels.LomOzn);
            d.Manager.CadManager.DeleteTextsInLevels(Levels.LomOzn);
            // These are six of the seven bend points used across the tests; 50,30 is left out, so
            // the message counts 1 unlabelled bend and one circle marks it.
            foreach (Point end in new[] { new Point(0, 0), new Point(40, 0), new Point(80, 30), new Point(40, -30), new Point(70, 0), new Point(40, 45) })
            {
                d.Manager.CadManager.CreateText("Š", end);
            }
            d.Branches();

            var ex = Assert.Throws<LongProfAppException>(() => d.Manager.GetRefractions());

            Assert.StartsWith("Neoznačené lomy. Počet: 1", ex.Message);
            Assert.Equal(1, d.SavedCircles());
        }

        [Fact]
        public void RouteWithOneBottomElevationHasNoSlopes()
        {
            // Odtoková trasa D (označená na počátku) do lomu Š2 bez dna na svém konci
            TestDrawing d = new TestDrawing();
            string dxf = File.ReadAllText(d.File);
            // This is a DXF LWPOLYLINE in layer Trasa (group 8), open (70 = 0), with two vertices,
            // 20,-20 and 40,0. It is inserted before the last ENDSEC so that it stays inside the
            // entities section.
            File.WriteAllText(d.File, dxf.Insert(dxf.LastIndexOf("  0\nENDSEC"),
                "  0\nLWPOLYLINE\n  5\n1F0\n  8\nTrasa\n 90\n2\n 70\n0\n 10\n20\n 20\n-20\n 10\n40\n 20\n0\n"));
            // The edited file must be reopened, or the jobs below would still read the drawing as
            // it was before the extra route was added.
            Assert.True(d.Manager.OpenDesignFile(d.File));
            d.Tools.SendCommand("LV=" + Levels.TrasaOzn);
            d.Manager.CadManager.CreateText("D", new Point(20, -20));
            d.Tools.SendCommand("LV=" + Levels.RT);
            // Only a terrain elevation is given at the start of route D; nothing gives a bottom
            // elevation at its end, which the slope needs.
            d.Manager.CadManager.CreateText("251,00", new Point(20, -20));
            d.Branches();
            d.Manager.GetRefractions();
            d.Manager.GetElevations();
            d.Manager.GetDn();

            var ex = Assert.Throws<LongProfAppException>(() => d.Tools.WriteSlopeToSituation(Precision.TwoDecimalPlaces));

            Assert.Equal("Nelze spočítat sklon úseku trasy D (chybí kóta dna).", ex.Message);
        }

        [Fact]
        public void MissingLevelIsNamed()
        {
            TestDrawing d = new TestDrawing();
            d.Branches();
            d.Manager.GetRefractions();
            string ut = Levels.UT;
            // Levels.UT is static and shared by every test, so the name is switched to one the
            // drawing lacks and restored in finally.
            Levels.UT = "Upraveny_teren";
            try
            {
                var ex = Assert.Throws<LongProfAppException>(() => d.Manager.GetModiffTerrains());
                // The expected message ends in two spaces and is compared exactly.
                Assert.Equal("Vrstva Upraveny_teren nebyla nalezena.  ", ex.Message);
            }
            finally
            {
                Levels.UT = ut;
            }
        }

        [Fact]
        public void CadStateFollowsRunningCadAndItsDrawing()
        {
            TestDrawing d = new TestDrawing();
            // No CAD process has been started yet, so the state is NotRunning.
            Assert.Equal(CadState.NotRunning, d.Manager.GetCadState(d.File));

            RunningCad cad = new RunningCad();
            d.Manager.OpenDesignFile(d.File);
            try
            {
                Assert.Equal(CadState.Ready, d.Manager.GetCadState(d.File));
                // The same running CAD process with another file name reports
                // AnotherDesignFileLoaded.
                Assert.Equal(CadState.AnotherDesignFileLoaded, d.Manager.GetCadState(d.File + ".jiny.dgn"));
            }
            finally
            {
                // This kills every process named ustation, not only the one started here.
                cad.Dispose();
            }
        }

        /// <summary>
        /// Reading ProcessName throws InvalidOperationException for a process that has already
        /// exited, so such a process is skipped instead of failing the listing.
        /// </summary>
        internal static Process[] runningCad()
        {
            return Process.GetProcesses().Where(p =>
            {
                try
                {
                    return p.ProcessName == "ustation";
                }
                catch (InvalidOperationException)
                {
                    return false;
                }
            }).ToArray();
        }
    }
}
