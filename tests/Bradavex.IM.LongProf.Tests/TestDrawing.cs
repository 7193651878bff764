/*
 * Builds a test fixture around a fresh copy of a sample drawing. Each instance copies the drawing
 * into its own temporary folder and fills a sewer Project with the templates and dictionaries from
 * the UI project. It then opens the copy through CEProjectManager and creates Tools over the
 * project and the manager. SavedTexts and SavedCircles reopen the file with a separate CAD manager
 * to read back what was stored. Test parallelization is turned off for the assembly, because the
 * tests set process-wide culture and settings.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using Bradavex.IM.LongProf.CadLib;
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Kopie zkušebního výkresu otevřená v zástupci CAD programu a projekt nad ní, jak je
    /// program spojuje (Project, CEProjectManager, Tools).
    /// </summary>
    public class TestDrawing
    {
        /// <summary>
        /// Computed once, when the class is first used, and the data and template paths below are
        /// built from it.
        /// </summary>
        public static readonly string Root = findRoot();
        public static readonly string Templates = Path.Combine(Root, "Bradavex.IM.LongProf.UI", "Templates");

        public readonly string Folder;
        public readonly string File;
        public readonly Project Project = new Project();
        public readonly CEProjectManager Manager;
        public readonly Tools Tools;

        public TestDrawing(string drawing = "situace.dgn")
        {
            // Program počítá s českým prostředím (desetinná čárka), i v pracovních vláknech.
            CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = new CultureInfo("cs-CZ");
            // A GUID in "N" format (32 hex digits) gives each instance its own folder, so files
            // from one test do not mix with another's; the profily subfolder becomes the
            // DestinationFolder.
            Folder = Path.Combine(Path.GetTempPath(), "lp-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "profily"));
            File = Path.Combine(Folder, drawing);
            System.IO.File.Copy(Path.Combine(Root, "tests", "Bradavex.IM.LongProf.Tests", "Data", drawing), File);

            Project.Situation = File;
            Project.DestinationFolder = Path.Combine(Folder, "profily");
            Project.ProjectType = ProjectType.Sewer;
            Project.TemplateFile = Path.Combine(Templates, "sablona.sxml");
            Project.DictionaryOfCrossing = Path.Combine(Templates, "krizeni.xml");
            Project.DictionaryOfMaterial = Path.Combine(Templates, "material_kanalizace.xml");
            Project.DictionaryOfAgriculture = Path.Combine(Templates, "povrch.xml");
            Project.Precision = Precision.TwoDecimalPlaces;
            Project.Cadaster = "Zlín";
            // The copied drawing is opened before Tools is created over the project and the
            // manager; if opening fails, the assertion stops the constructor.
            Manager = new CEProjectManager(Project);
            Assert.True(Manager.OpenDesignFile(File));
            Tools = new Tools(Project, Manager);
        }

        /// <summary>
        /// Načte trasy a všechny označí ke zpracování, jako zaškrtnutý strom.
        /// </summary>
        public Branch[] Branches()
        {
            Branch[] retVal = Manager.GetBranches();
            foreach (Branch b in retVal)
            {
                b.WorkUp = true;
            }
            return retVal;
        }

        /// <summary>
        /// Texty vrstvy, jak je uložil výkres: soubor se znovu otevře novým správcem CAD.
        /// </summary>
        public string[] SavedTexts(string level)
        {
            ICadManager cad = new CadManager().Manager;
            Assert.True(cad.OpenDesignFile(File));
            return Texts(cad, level);
        }

        /// <summary>
        /// Texty vrstvy jako "text@x,y" (souřadnice s desetinnou tečkou).
        /// </summary>
        public static string[] Texts(ICadManager cad, string level)
        {
            return cad.GetTextsByLevelName(level).Select(t => string.Format(CultureInfo.InvariantCulture, "{0}@{1:0.00},{2:0.00}", t.Value, t.Origin.X, t.Origin.Y)).ToArray();
        }

        public int SavedCircles()
        {
            ICadManager cad = new CadManager().Manager;
            Assert.True(cad.OpenDesignFile(File));
            // Counts the circles on the "Chyby" level of the reopened file; the own-check test
            // compares this count with the number of reported findings.
            return cad.GetCicleByLevelName("Chyby").Length;
        }

        private static string findRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up one directory per pass until the solution file is found. BaseDirectory ends
            // with a separator, so it is trimmed first, because otherwise GetDirectoryName would
            // return the same folder. If no parent holds the file, GetDirectoryName eventually
            // returns null and Path.Combine throws.
            while (!System.IO.File.Exists(Path.Combine(dir, "BradavexIMLongProf.sln")))
            {
                dir = Path.GetDirectoryName(dir.TrimEnd(Path.DirectorySeparatorChar));
            }
            return dir;
        }
    }
}
