/*
 * Turns a CAD drawing of pipe routes into longitudinal profiles. Route polylines become Branch
 * objects whose vertices are Refraction objects, and each side branch is linked to the trunk
 * refraction it starts on. Texts, lines and circles from named drawing levels are attached either
 * to the exact vertex they sit on or, by stationing, to the segment they lie on. All drawing
 * access goes through cadman, and the stage methods share the branches array, the
 * point-to-refraction dictionary and assignedTextType, which only feeds error messages.
 * GetBranches must run first, then GetRefractions; the other Get methods enrich the branches, and
 * Write emits XML profiles, an XLS table or a CSV file. Input errors stop the run with
 * LongProfAppException, usually after tagging the spot in the error level or selecting the
 * element.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Bradavex.IM.LongProf.CadLib;
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core.Properties;
using Point = Bradavex.IM.LongProf.CadLib.Point;
using Text = Bradavex.IM.LongProf.CadLib.Text;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Holds the network state between stage calls, so one instance serves one load of one drawing;
    /// the stage methods read what earlier stages stored in the fields below.
    /// </summary>
    public class CEProjectManager
    {
        /// <summary>
        /// Every query and mark on the drawing goes through this manager, and the CadManager
        /// property hands the same instance to callers.
        /// </summary>
        private ICadManager cadman = new CadManager().Manager;

        /// <summary>
        /// Supplies UseDefaultElevation, DefaultDepth, the XML dictionary paths, DestinationFolder,
        /// ProjectType and the Board that collects warnings.
        /// </summary>
        private Project project;
        /// <summary>
        /// Filled and sorted by getBranches; every later stage iterates this array, and most skip
        /// branches whose WorkUp is false.
        /// </summary>
        private Branch[] branches;

        /// <summary>
        /// Maps a vertex point to the one refraction that owns it, so a text whose origin equals a
        /// key lands on that refraction. getTree fills it once and nothing clears it, so a second
        /// GetBranches on the same instance would hit duplicate keys in addToDic.
        /// </summary>
        private Dictionary<Point, Refraction> dicOfRefractions = new Dictionary<Point, Refraction>();

        /// <summary>
        /// Terrain texts whose origin is not a registered vertex. assignRefractionProperties
        /// collects them and GetTerrains later places them by stationing, so GetRefractions must
        /// create this list first.
        /// </summary>
        private List<Text> terrainsOutOfRefraction;
        /// <summary>
        /// Modified-terrain texts that miss every vertex; GetModiffTerrains creates this list and
        /// then consumes it in the same call.
        /// </summary>
        private List<Text> modifTerrainsOutOfRefraction;
        /// <summary>
        /// Set by each stage before calling the helpers; its enum name is the only thing that tells
        /// the user which kind of text is missing or cannot be placed.
        /// </summary>
        private AssignedTextType assignedTextType;

        /// <summary>
        /// Rebuilt by each GetCrossingReciprocital call and holds one pair of branch positions per
        /// crossing circle.
        /// </summary>
        private List<ReciprocitalCrossings> reciprocitalCrossings;

        private Settings settings = Settings.Default;
        /// <summary>
        /// Appended to every error message that follows CreateErrorTags, naming the level that
        /// holds the new tags; it is built from the settings once, when the instance is created.
        /// </summary>
        private string errorTagMessage = Environment.NewLine + "(Označeno ve vrstvě " + Settings.Default.lvErrorTags + ".)";

        public CEProjectManager(Project project)
        {
            this.project = project;
        }

        /// <summary>
        /// Passes straight through to the CAD manager with the situation file name.
        /// </summary>
        public CadState GetCadState(string situationFileName)
        {
            return cadman.GetCadState(situationFileName);
        }

        public bool OpenDesignFile(string fileName)
        {
            return cadman.OpenDesignFile(fileName);
        }

        public string ActiveDesignFile()
        {
            return cadman.ActiveDesignFile();
        }

        /// <summary>
        /// The order matters: getTree needs the branches array, and
        /// computeAnglesAndAssignConnections needs the Trunk, TrunkRefraction and
        /// TrunkRefractionIndex values that getTree sets.
        /// </summary>
        public Branch[] GetBranches()
        {
            getBranches();
            getTree();
            
            computeAnglesAndAssignConnections();

            return branches;
        }

        /// <summary>
        /// Stationing comes first because every later stage that places texts by distance adds to a
        /// refraction's Stationing. Names are assigned and checked before anything else is read
        /// from a vertex, so an unnamed refraction stops the run before other data is attached.
        /// </summary>
        public bool GetRefractions()
        {
            getBranchStationing();

            // Name texts must sit exactly on a vertex and are checked at both ends of each branch;
            // side branches take the name of the trunk refraction they start on.
            assignedTextType = AssignedTextType.Lom_ozn;
            assignRefractionProperties(Settings.Default.lvLomOzn, Refraction.TextProperty.Name, true);
            checkRefractionNames();
            
            assignedTextType = AssignedTextType.RT;
            // Must exist before the next call, whose KeyNotFoundException branch adds terrain
            // texts that miss every vertex.
            terrainsOutOfRefraction = new List<Text>();
            assignRefractionProperties(Settings.Default.lvRT, Refraction.TextProperty.Terrain, true);

            // Flow texts are optional. With checkLastRefraction false no end checks run, but a
            // flow text that misses every vertex still throws.
            if (cadman.LevelExists(Levels.Prutok))
            {
                assignedTextType = AssignedTextType.Průtok;
                assignRefractionProperties(Settings.Default.lvPrutok, Refraction.TextProperty.Flow, false, false);
            }
            
            return true;
        }

        /// <summary>
        /// Reads bottom-elevation texts onto refractions and splits them into bottom, top and
        /// per-connection elevations. It relies on the Connections lists built by GetBranches and
        /// on Angle -1 marking each branch's last refraction.
        /// </summary>
        public bool GetElevations()
        {
            assignedTextType = AssignedTextType.Dno;
            //Elevation (Den) ze vstupního souboru se NEPOUZIJE POKUD JE PROJECT.USEDEFAULTELEVATION TRUE
            assignRefractionProperties(Settings.Default.lvDno, Refraction.TextProperty.Elevation, true, !project.UseDefaultElevation); 


            foreach (Branch branch in branches)
            {
                // The first refraction is skipped; for side branches the loop after this one fills
                // it from the trunk refraction.
                for (int refrIndex = 1; refrIndex < branch.Refractions.Length; refrIndex++)
                {
                    Refraction refr = branch.Refractions[refrIndex];

                    if (refr.ElevBottom != null)//Spodní kóty je Elevation v CE
                    {
                        // A single value with no separator serves as bottom, top and the elevation
                        // of every connected pipe at this vertex.
                        if (!refr.ElevBottom.Contains(Settings.Default.separatorStr))
                        {
                            refr.ElevTop = refr.ElevBottom;
                            foreach (Connection conn in refr.Connections)
                            {
                                conn.Elevation = refr.ElevBottom;
                            }
                        }
                        else
                        {
                            // Contains succeeded, so Split gives at least two parts. Exactly two
                            // parts are read as bottom then top.
                            string[] elevationStr = refr.ElevBottom.Split(Settings.Default.separator);
                            if (elevationStr.Length == 2)
                            {
                                refr.ElevBottom = elevationStr[0];
                                refr.ElevTop = elevationStr[1];
                                
                            }
                            else
                            {
                                // Any other even count cannot be read. An odd count of three or
                                // more is a bottom value followed by name/value pairs, e.g. the
                                // five parts [b, N1, e1, N2, e2] give bottom b and the map {N1:
                                // e1, N2: e2}; four parts throw.
                                if (elevationStr.Length % 2 != 1)
                                {
                                    cadman.CreateErrorTags(refr.Point, settings.lvErrorTags);
                                    throw new LongProfAppException("Trasa " + branch.Name + ", lom " + refr.Name +
                                                                   ": Zápis výškových kót nelze zpracovat." + errorTagMessage);
                                }
                                    

                                Dictionary<string, string> dicOfElev = new Dictionary<string, string>();

                                // Pairs start at index 1, after the bottom value. A name repeated
                                // in the text makes Add throw ArgumentException, which is not
                                // turned into an error tag.
                                for (int ecPos = 1; ecPos < elevationStr.Length; ecPos+=2)
                                {
                                    dicOfElev.Add(elevationStr[ecPos], elevationStr[ecPos + 1]);
                                }

                                refr.ElevBottom = elevationStr[0];

                                // computeAnglesAndAssignConnections sets Angle to -1 only on a
                                // branch's last refraction, so only there is this branch's own top
                                // elevation not needed from the map.
                                if (refr.Angle != -1)  //pokud není kota u posledniho lomu na trase - tj. trasa nepokracuje z tohoto lomu
                                {
                                    try
                                    {
                                        refr.ElevTop = dicOfElev[branch.Name];
                                    }
                                    catch (KeyNotFoundException)
                                    {
                                        cadman.CreateErrorTags(refr.Point, settings.lvErrorTags);
                                        throw new LongProfAppException("Trasa " + branch.Name + ", lom " + refr.Name
                                                                       + ": Nepodařilo se přiřadit kóty dna." + errorTagMessage);
                                    }
                                }
                                
                                try
                                {
                                    // Every pipe connected at this vertex needs its own entry,
                                    // looked up by Name; one missing entry tags the vertex and
                                    // stops the run.
                                    foreach (Connection conn in refr.Connections)
                                    {
                                        conn.Elevation = dicOfElev[conn.Name];
                                    }
                                }
                                catch (KeyNotFoundException)
                                {
                                    cadman.CreateErrorTags(refr.Point, settings.lvErrorTags);
                                    throw new LongProfAppException("Trasa " + branch.Name + ", lom " + refr.Name
                                                       + ": Nepodařilo se přiřadit kóty dna." + errorTagMessage);
                                }
                            }
                        }
                    }
                }
            }

            // Side branches start on a trunk vertex, so their first refraction copies its
            // elevations from the trunk. The bottom comes from the trunk's bottom, and the top
            // comes from the trunk's connection record for this branch, found by DisplayName.
            foreach (Branch branch in branches)
            {
                if (branch.WorkUp && branch.Trunk != null)
                {
                    Refraction uzLom = branch.FirstRefraction;
                    Refraction trLom = branch.TrunkRefraction;

                    uzLom.ElevBottom = trLom.ElevBottom;
                    uzLom.ElevTop = trLom.GetConnection(branch.DisplayName).Elevation;

                    foreach (Connection conn in uzLom.Connections)
                    {
                        // Seen from the side branch, the trunk's pipe has the trunk's own top
                        // elevation; every other pipe at the junction keeps the elevation the
                        // trunk stored for it.
                        if (conn.DisplayName == branch.Trunk.DisplayName)
                        {
                            conn.Elevation = trLom.ElevTop;
                        }
                        else
                        {
                            conn.Elevation = trLom.GetConnection(conn.DisplayName).Elevation;
                        }
                    }
                }
            }

            //Pokud se výškové kóty nenačítají, ale dopočítají podle zadané hloubky v kalibrační kartě
            if (project.UseDefaultElevation)
            {
                foreach (Branch branch in branches)
                {
                    // All refractions are checked here, including first ones. A refraction that
                    // already has a bottom elevation is left alone.
                    foreach (Refraction refr in branch.Refractions)
                    {
                        //Pokud není Spodní kóty (Elevation), ale je terén
                        if (refr.ElevBottom == null && refr.Terrain != null)
                        {
                            // Example: terrain "312.40" with DefaultDepth 1.5 gives 310.9, stored
                            // as "310.90". The en-US culture keeps a dot as the decimal sign
                            // whatever the machine culture is.
                            double elevBotton = TextParser.ParseDouble(refr.Terrain, "Terén");
                            elevBotton -= project.DefaultDepth;
                            refr.ElevBottom = elevBotton.ToString("0.00", new System.Globalization.CultureInfo("en-US"));

                            //Nastavení kóty v připojeném potrubí
                            foreach (Connection conn in refr.Connections)
                            {
                                // Only connections still without a value are filled, so elevations
                                // read from the text win over the derived one.
                                if (conn.Elevation == null)
                                {
                                    conn.Elevation = refr.ElevBottom;
                                }
                            }
                        }
                    }
                }
            }
            
            return true;
        }

        /// <summary>
        /// Places the terrain texts collected by GetRefractions along each branch by stationing, so
        /// GetRefractions must run first. One assigned array is shared by all branches, so a text
        /// lying on two branches goes only to the first branch in array order that reaches it.
        /// </summary>
        public bool GetTerrains()
        {
            Text[] terrainsTexts = terrainsOutOfRefraction.ToArray();
            bool[] terrainsAssigned = new bool[terrainsTexts.Length];

            assignedTextType = AssignedTextType.RT;
            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    branch.Terrains = assignTextInfos(branch, terrainsTexts, terrainsAssigned, false, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Vertex texts are set on refractions; the rest are placed by stationing. Side branches
        /// then copy the modified terrain at their first refraction from the trunk refraction,
        /// overwriting any value set there.
        /// </summary>
        public bool GetModiffTerrains()
        {
            assignedTextType = AssignedTextType.UT;
            modifTerrainsOutOfRefraction = new List<Text>();
            assignRefractionProperties(Settings.Default.lvUT, Refraction.TextProperty.ModifTerrain, false, false);
            Text[] modifTerrainsTexts = modifTerrainsOutOfRefraction.ToArray();
            bool[] modifTerrainsAssigned = new bool[modifTerrainsTexts.Length];

            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    branch.ModifTerrains = assignTextInfos(branch, modifTerrainsTexts, modifTerrainsAssigned, false, false);

                    if (branch.Trunk != null)
                    {
                        branch.FirstRefraction.ModifTerrain = branch.TrunkRefraction.ModifTerrain;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Covers are optional at vertices, and a side branch's first refraction always takes the
        /// trunk refraction's cover, even a null one.
        /// </summary>
        public bool GetCovers()
        {
            assignedTextType = AssignedTextType.Poklop;
            assignRefractionProperties(Settings.Default.lvPoklop, Refraction.TextProperty.Cover, false, false);

            foreach (Branch branch in branches)
            {
                if (branch.WorkUp && branch.Trunk != null)
                {
                    branch.FirstRefraction.Cover = branch.TrunkRefraction.Cover;
                }
            }
            return true;
        }

        /// <summary>
        /// Material texts at vertices set Dn. A text containing the separator is a list of
        /// branch-name/material pairs. The loop after that gives every connection the DN of the
        /// pipe it stands for.
        /// </summary>
        public bool GetDn()
        {
            assignedTextType = AssignedTextType.Materiál;
            assignRefractionProperties(Settings.Default.lvMatProf, Refraction.TextProperty.Dn, false);

            foreach (Branch branch in branches)
            {
                // The first refraction is skipped here; it can still receive a material through
                // another branch's connection entry below.
                for (int refrIndex = 1; refrIndex < branch.Refractions.Length; refrIndex++)
                {
                    Refraction refr = branch.Refractions[refrIndex];
                    
                    //Pokud MatProf obsahuje separator, přiřazuje se další materiál na větev
                    if (refr.Dn != null && refr.Dn.Contains(Settings.Default.separatorStr))
                    {
                        string[] materialStr = refr.Dn.Split(Settings.Default.separator);

                        // Example: parts [A, m1, B, m2] give {A: m1, B: m2}; three parts throw.
                        if ((materialStr.Length % 2) != 0) //pocet musi byt sudy
                        {
                            cadman.CreateErrorTags(refr.Point, settings.lvErrorTags);
                            throw new LongProfAppException("Trasa " + branch.Name + ", lom " + refr.Name 
                                + ": Zápis materiálu nelze zpracovat." + errorTagMessage);
                        }

                        Dictionary<string, string> dicOfMaterial = new Dictionary<string, string>();

                        for (int pos = 0; pos < materialStr.Length - 1; pos += 2)
                        {
                            // Names are checked against DisplayName through findBranchByName,
                            // while the map below is read with Name and conn.Name. A name matching
                            // no branch tags the vertex and stops the run.
                            if (findBranchByName(materialStr[pos]) == null)
                            {
                                cadman.CreateErrorTags(refr.Point, settings.lvErrorTags);
                                throw new LongProfAppException("Trasa " + branch.Name + ", lom " + refr.Name
                                                       + ": Nepodařilo se přiřadit materiál." + errorTagMessage);
                            }
                            dicOfMaterial.Add(materialStr[pos], materialStr[pos + 1]);
                        }


                        // Without an entry for this branch the refraction's own Dn is cleared to
                        // null.
                        if (dicOfMaterial.ContainsKey(branch.Name))
                        {
                            refr.Dn = dicOfMaterial[branch.Name];
                        }
                        else
                        {
                            refr.Dn = null;
                        }

                        foreach (Connection conn in refr.Connections)
                        {
                            if (dicOfMaterial.ContainsKey(conn.Name))
                            {
                                // A material named for a connected pipe goes to that branch's
                                // first refraction, which is where that pipe starts.
                                conn.RealBranch.FirstRefraction.Dn = dicOfMaterial[conn.Name];
                            }
                        }
                    }                    
                }
            }
            
            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    foreach (Refraction refr in branch.Refractions)
                    {
                        foreach (Connection conn in refr.Connections)
                        {
                            // The pipe back to the trunk uses the trunk's DN at the junction
                            // index; any other connected pipe uses its own branch's DN at index 0.
                            if (conn.RealBranch == branch.Trunk)
                            {
                                conn.Dn = branch.Trunk.DnAtIndex(branch.TrunkRefractionIndex);
                            }
                            else
                            {
                                conn.Dn = conn.RealBranch.DnAtIndex(0);
                            }
                        }
                    }
                } 
            }           

            return true;
        }

        /// <summary>
        /// Places supply lines by where they start on a branch and computes their connection angle.
        /// It then reads each supply's label from the text at the line's end point and parses
        /// value, material, DN and an optional inflow.
        /// </summary>
        public bool GetSupplies()
        {
            LineWithLength[] suppliLines = cadman.GetLinesWithLengthByLevelName(Settings.Default.lvPripojky);
            
            // Shared by all branches, so a line starting on a shared vertex goes only to the first
            // branch in array order that reaches it.
            bool[] suppliLinesAssigned = new bool[suppliLines.Length];

            Dictionary<Point, Text> dicPripojky;

            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    branch.Supplies = assignSupplies(branch, suppliLines, suppliLinesAssigned);

                    // assignSupplies returns null only when the supply level holds no lines, and
                    // the stage ends here.
                    if (branch.Supplies == null)
                    {
                        return true;
                    }

                    foreach (SupplyInfo supply in branch.Supplies)
                    {
                        // The angle is measured at the line's start, between its second vertex and
                        // the branch refraction before that stationing.
                        Refraction refr = FindRefractionByStationing(branch, supply.Stationing);

                        if (refr == null)
                        {
                            project.Board.Add("Nelze zjistit úhel napojení přípojky:");
                            project.Board.Add("Trasa " + branch.DisplayName + ", km " + supply.Stationing.ToString("0.000"));
                            // If no refraction matches, a note goes to the project board and a
                            // right angle is assumed, so the run goes on.
                            supply.Angle = 90;
                        }
                        else
                        {
                            supply.Angle = cadman.ComputeAngle(supply.Line.Vertices[1], supply.Line.StartPoint, refr.Point);
                        }


                    }
                }
            }

            // Labels are keyed by their exact origin. Two labels at one point throw, because each
            // line end must map to one label.
            Text[] dicPripojTexts = cadman.GetTextsByLevelName(Settings.Default.lvPripojkyOzn);
            dicPripojky = new Dictionary<Point, Text>();
            foreach (Text item in dicPripojTexts)
            {
                try
                {
                    dicPripojky.Add(item.Origin, item);
                }
                catch (ArgumentException)
                {
                    cadman.CreateErrorTags(item.Origin, settings.lvErrorTags);
                    throw new LongProfAppException("Nelze přiřadit označení přípojky " + item.Value + errorTagMessage);
                }
                
            }


            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    foreach (SupplyInfo supl in branch.Supplies)
                    {
                        string pripojkaOzn;
                        try
                        {
                            // The label must sit exactly on the supply line's end point; if none
                            // does, the line is selected in the drawing before the error.
                            pripojkaOzn = dicPripojky[supl.Line.EndPoint].Value;
                        }
                        catch (KeyNotFoundException)
                        {
                            cadman.SelectElementByID(supl.Line.Id);
                            throw new LongProfAppException("Nebyl nalezen popis přípojky na větvi " + branch.Name);
                        }

                        string[] pripojka = pripojkaOzn.Split(Settings.Default.separator);
                        // Three parts are value, material and an integer DN; a fourth part is the
                        // inflow. Any other count throws.
                        if (pripojka.Length < 3 || pripojka.Length > 4)
                            throw new LongProfAppException("Neúplný nebo neplatný popis přípojky: " + pripojkaOzn);
                        supl.Value = pripojka[0];
                        supl.Material = pripojka[1];
                        int tDn;
                        if (!int.TryParse(pripojka[2], out tDn))
                            throw new LongProfAppException("DN nelze převést na celé číslo: " + pripojkaOzn);
                        supl.DN = LongProfWriter.FormatNumber2(tDn);
                        if (pripojka.Length == 4)
                        {
                            double tPritok;
                            // Inflow may have a decimal comma or dot, whatever the culture.
                            if (!TextParser.TryParseDouble(pripojka[3], out tPritok))
                                throw new LongProfAppException("Přítok nelze převést na číslo: " + pripojkaOzn);
                            supl.Inflow = LongProfWriter.FormatNumber2(tPritok);
                            // Inflows add up on the branch and are not reset here, so running this
                            // stage twice on the same branches counts them twice.
                            branch.TotalSuppliesInflow += tPritok;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Crossing texts are placed by stationing with no branch-name filter and no end check; a
        /// text lying on two branches goes only to the first one in array order.
        /// </summary>
        public bool GetCrossing()
        {
            Text[] crossingTexts = cadman.GetTextsByLevelName(Settings.Default.lvKrizeni);
            bool[] crossingAssigned = new bool[crossingTexts.Length];

            assignedTextType = AssignedTextType.Křížení;

            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    branch.Crossings = assignTextInfos(branch, crossingTexts, crossingAssigned, false, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Protection-pipe texts are placed the same way as crossings, sharing one assigned array
        /// over all branches.
        /// </summary>
        public bool GetProtectionPipes()
        {
            Text[] protectionPipeTexts = cadman.GetTextsByLevelName(Settings.Default.lvChranicky);
            bool[] protectionPipeAssigned = new bool[protectionPipeTexts.Length];

            assignedTextType = AssignedTextType.Chránička;

            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    branch.ProtectionPipes = assignTextInfos(branch, protectionPipeTexts, protectionPipeAssigned, false, false);
                }
            }
            return true;
        }

        /// <summary>
        /// Surface texts of the form value, separator, branch name go only to the named branch. A
        /// surface at the very start of a side branch is moved to the trunk's junction stationing.
        /// Every worked branch must end with a surface text at its final stationing.
        /// </summary>
        public bool GetAgriculture()
        {
            Text[] agriculturesTexts = cadman.GetTextsByLevelName(Settings.Default.lvPovrch);
            bool[] agriculturesAssigned = new bool[agriculturesTexts.Length];

            assignedTextType = AssignedTextType.Povrch;

            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    branch.Agricultures = assignTextInfos(branch, agriculturesTexts, agriculturesAssigned, false, true);
                }
            }

            //Posun povrchu z trasy na první úsek navazující trasy
            foreach (Branch branch in branches)
            {
                // The start test compares against an absolute 0.01, not against the branch's
                // Offset.
                if (branch.WorkUp && branch.Agricultures != null && branch.Agricultures.Length > 0
                    && branch.Agricultures[0].Stationing < 0.01 && branch.Trunk != null) //pokud je klasifikace na stationing 0
                {
                    if (branch.Trunk.Agricultures == null)
                        branch.Trunk.Agricultures = new TextInfo[] {};

                    int posledniID = branch.Trunk.Agricultures.Length; //pozice nového klasifikace
                    // The trunk's array is grown by one; Array.Sort then puts the new entry in
                    // place using TextInfo's own ordering.
                    TextInfo[] trunkAgricultures = new TextInfo[posledniID + 1]; //+1 je pocet navíc

                    branch.Trunk.Agricultures.CopyTo(trunkAgricultures, 0); //Zkopírování původních klasifikací do pole o 1 položku delšího

                    TextInfo agr = new TextInfo();
                    agr.Stationing = branch.TrunkRefraction.Stationing;
                    agr.Value = branch.Agricultures[0].Value;

                    trunkAgricultures[posledniID] = agr; //přidání nové klasifikace
                    Array.Sort(trunkAgricultures);
                    branch.Trunk.Agricultures = trunkAgricultures; //přiřazení nového pole trase

                    //Vymanutí první klasifikace na navazující trase
                    TextInfo[] branchAgricultures = new TextInfo[branch.Agricultures.Length - 1];

                    // The side branch keeps every entry but the moved first one.
                    for (int i = 1; i < branch.Agricultures.Length; i++)
                    {
                        branchAgricultures[i - 1] = branch.Agricultures[i];
                    }

                    branch.Agricultures = branchAgricultures;
                    
                }
            }

            //Pro každou větev se ověří jestli je povrch ne konci trasy (stejne staničení jako potrasu)
            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    if (branch.Agricultures == null || branch.Agricultures.Length == 0)
                    {
                        throw new LongProfAppException("Trasa " + branch.Name + ": chybí povrch na konci trasy.");
                    }

                    // Both ends are rounded to two places before comparing. Example: a route
                    // ending at 123.456 rounds to 123.46, and a text at 123.4549 rounds to 123.45,
                    // so it fails.
                    double trasaKonec = Math.Round(branch.Refractions[branch.Refractions.Length - 1].Stationing, 2);
                    double povrchKonec = Math.Round(branch.Agricultures[branch.Agricultures.Length - 1].Stationing, 2);
                    
                    if (trasaKonec != povrchKonec)
                    {
                        throw new LongProfAppException("Trasa " + branch.Name + ": chybí povrch na konci trasy.");
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// With moreCadasters false every worked branch gets one cadaster entry, defaultCadaster,
        /// at its end. Otherwise texts from the cadaster level are placed by branch name, and the
        /// default is appended when the last text is not exactly at the route end.
        /// </summary>
        public bool GetCadasters(bool moreCadasters, string defaultCadaster)
        {
            //Pokud bude zadán jediný povrch pro celý projekt
            if (!moreCadasters)
            {
                foreach (Branch branch in branches)
                {
                    if (branch.WorkUp)
                    {
                        createCadaster(defaultCadaster, branch);    
                    }
                }
            }
            else
            {
                Text[] cadastersTexts = cadman.GetTextsByLevelName(Settings.Default.lvKatastr);
                bool[] cadastersAssigned = new bool[cadastersTexts.Length];


                assignedTextType = AssignedTextType.Katastr;
                foreach (Branch branch in branches)
                {
                    if (branch.WorkUp)
                    {
                        branch.Cadasters = assignTextInfos(branch, cadastersTexts, cadastersAssigned, false, true);

                        // A branch with no cadaster text at all falls back to the single default
                        // entry.
                        if (branch.Cadasters == null || branch.Cadasters.Length == 0)
                        {
                            createCadaster(defaultCadaster, branch);
                        }
                        else
                        {
                            double konecTrasy = branch.Refractions[branch.Refractions.Length - 1].Stationing;

                            // Unlike the surface check, this compares raw stationings without
                            // rounding, so a tiny difference still adds the default entry at the
                            // end.
                            if (branch.Cadasters[branch.Cadasters.Length - 1].Stationing != konecTrasy)
                            {
                                TextInfo[] cadasterBefore = new TextInfo[branch.Cadasters.Length + 1];
                                branch.Cadasters.CopyTo(cadasterBefore, 0);
                                branch.Cadasters = cadasterBefore;

                                branch.Cadasters[branch.Cadasters.Length - 1] = createCadaster(defaultCadaster, konecTrasy);
                            }
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Replaces the branch's cadaster array with a single entry at the last refraction's
        /// stationing.
        /// </summary>
        private static void createCadaster(string defaultCadaster, Branch b)
        {
            TextInfo cad = new TextInfo();
            cad.Stationing = b.Refractions[b.Refractions.Length - 1].Stationing;
            cad.Value = defaultCadaster;

            b.Cadasters = new TextInfo[1];
            b.Cadasters[0] = cad;
        }

        /// <summary>
        /// Builds one entry at the given stationing for appending to an existing array.
        /// </summary>
        private static TextInfo createCadaster(string defaultCadaster, double stationing)
        {
            TextInfo cad = new TextInfo();
            cad.Stationing = stationing;
            cad.Value = defaultCadaster;

            return cad;
        }

        /// <summary>
        /// Each circle on the crossing level marks where two routes cross. The first loop finds the
        /// first branch passing through the circle's point, and the second searches only later
        /// branches. Each side then gets a crossing text describing the other.
        /// </summary>
        public bool GetCrossingReciprocital()
        {
            Point[] pripKrizeni = cadman.GetCicleByLevelName(Levels.Krizeni);
            reciprocitalCrossings = new List<ReciprocitalCrossings>();

            foreach (Point pr in pripKrizeni)
            {
                ReciprocitalCrossings rcc = new ReciprocitalCrossings();
                int j = 0;
                double staTemp = 0;
                for (int i = 0; i < branches.Length; i++)
                {
                    // PointIsInLine reports the distance along the route line, and the branch
                    // Offset is added to turn it into the branch's stationing.
                    if (cadman.PointIsInLine(branches[i].ID, pr, out staTemp))
                    {
                        rcc.RC1 = new ReciprocitalCrossing();
                        Branch b = branches[i];
                        rcc.RC1.Branch = b;
                        rcc.RC1.Stationing = b.Offset + staTemp;
                        // Moves the second search past the branch just found, so one branch cannot
                        // fill both sides.
                        j = i = i + 1;
                        break;
                    }
                }
                for (int i = j; i < branches.Length; i++)
                {
                    if (cadman.PointIsInLine(branches[i].ID, pr, out staTemp))
                    {
                        rcc.RC2 = new ReciprocitalCrossing();
                        Branch b = branches[i];
                        rcc.RC2.Branch = b;
                        rcc.RC2.Stationing = b.Offset + staTemp;
                        break;
                    }
                }

                // A circle that lies on fewer than two branches is tagged and stops the run.
                if (rcc.RC1 == null || rcc.RC2 == null)
                {
                    var errorPointList = new List<Point>() {pr};
                    cadman.CreateErrorTags(errorPointList, settings.lvErrorTags);
                    throw new LongProfAppException("Nelze přiřadit vzájemné křížení");
                }
                reciprocitalCrossings.Add(rcc);
            }

            foreach (ReciprocitalCrossings reciprocitalCrossing in reciprocitalCrossings)
            {
                // Both directions are added, so each branch lists the other as a crossing at its
                // own stationing.
                addCrossing(reciprocitalCrossing.RC1, reciprocitalCrossing.RC2);
                addCrossing(reciprocitalCrossing.RC2, reciprocitalCrossing.RC1);
            }

            return true;
        }

        /// <summary>
        /// Appends to rc1's branch a crossing text made of rc2's branch name, the second part of
        /// rc2's DN text split on separatorMat, and rc2's pipe elevation at the crossing. The new
        /// entry goes at the end of the array and is not sorted.
        /// </summary>
        private void addCrossing(ReciprocitalCrossing rc1, ReciprocitalCrossing rc2)
        {
            //XT_TL_010(PP450_KT)
            
            string branchName = rc2.Branch.Name;
            // The split result needs at least two parts, because index 1 is read below.
            string[] dns = rc2.Branch.DnAtStationing(rc2.Stationing).Split(settings.separatorMat);
            double elev = rc2.Branch.GetPipeElevAtStationing(rc2.Stationing);

            TextInfo[] newCrossings;

            if (rc1.Branch.Crossings != null)
            {
                newCrossings = new TextInfo[rc1.Branch.Crossings.Length + 1];
                rc1.Branch.Crossings.CopyTo(newCrossings, 0);
            }
            else
            {
                newCrossings = new TextInfo[1];
            }

            TextInfo info = new TextInfo();
            info.Stationing = rc1.Stationing;
            // The "#.##" format drops trailing zeros and uses the current culture's decimal sign;
            // e.g. 250.456 becomes 250.46 and 250.5 becomes 250.5.
            info.Value = branchName + settings.separatorStr + dns[1] + settings.separatorStr  + elev.ToString("#.##");


            newCrossings[newCrossings.Length - 1] = info;
            rc1.Branch.Crossings = newCrossings;
        }

        /// <summary>
        /// Without a project file, GetFileNameWithoutExtension(null) gives null, so the CSV and XLS
        /// name becomes ".csv" or ".xls" in the destination folder.
        /// </summary>
        public void Write(Output output)
        {
            Write(output, null);
        }
        /// <summary>
        /// Loads the three code dictionaries from the project's XML files and builds one writer per
        /// worked branch for the project type. It then writes the chosen output: XML profiles, the
        /// XLS branch table, or one CSV file that every branch appends to.
        /// </summary>
        public void Write(Output output, string projectFile)
        {
            var dictionaryOfCrossing = getDictionary(project.DictionaryOfCrossing, "Crossings/Druh");
            var dictionaryOfMaterial = getDictionary(project.DictionaryOfMaterial, "Material/Druh");
            var dictionaryOfAgriculture = getDictionary(project.DictionaryOfAgriculture, "Agricultures/Druh");
            LongProfTable longProfTable = new LongProfTable();
            string fileNameCsv = Path.GetFileNameWithoutExtension(projectFile) + ".csv";
            fileNameCsv = Path.Combine(project.DestinationFolder, fileNameCsv);

            if (output == Output.CsvFile)
            {
                
                // The CSV is opened below in append mode, so an old file is deleted first to stop
                // new rows from landing after old ones.
                try
                {
                    if (File.Exists(fileNameCsv))
                        File.Delete(fileNameCsv);
                }
                catch (IOException e)
                {
                    throw new LongProfAppException(e.Message, "Smazání CSV souboru");
                }

                // The recap dictionaries are static on LongProfWriter and are reset only for CSV
                // output, so the writers can total over all branches of this run.
                LongProfWriter.RecapCrossings = new Dictionary<string, double>();
                LongProfWriter.RecapProtectPipe = new Dictionary<string, double>();
                LongProfWriter.RecapMaterials = new Dictionary<string, double>();
                LongProfWriter.RecapAgricultures = new Dictionary<string, double>();
                LongProfWriter.RecapBends = new Dictionary<string, int>();

                using (StreamWriter writer = new StreamWriter(fileNameCsv, true, System.Text.Encoding.UTF8))
                {
                    // The header is written once, before any branch appends its rows.
                    writer.WriteLine("OZN.;MATERIÁL;SKLON;STANIČENÍ;RT;UT;ODTOK;VTOK;HL.;PRŮM.HL;POPIS;POZN.");
                }
            }


            foreach (Branch branch in branches)
            {
                if (!branch.WorkUp)
                    continue;
                
                LongProfWriter lpw = null;

                // Only sewer and water projects get a writer.
                switch (project.ProjectType)
                {
                    case ProjectType.Sewer:
                        lpw = new LongProfSewerWriter(branch, project,
                                                      dictionaryOfCrossing,
                                                      dictionaryOfMaterial,
                                                      dictionaryOfAgriculture);
                        break;
                    case ProjectType.Water:
                        lpw = new LongProfWaterWriter(branch, project,
                                                      dictionaryOfCrossing,
                                                      dictionaryOfMaterial,
                                                      dictionaryOfAgriculture);
                        break;
                }

                switch (output)
                {
                    case Output.LongProfs:

                        lpw.WriteXml();
                        lpw.SaveXml();
                        break;
                    case Output.BranchTable:

                        // The same longProfTable is passed for every branch, and the whole table
                        // is written to the XLS file again after each one.
                        lpw.WriteTable(longProfTable);

                        // Create truncates, so no bytes of a longer earlier table stay at the end.
                        FileStream xlsStream = new FileStream(fileNameCsv.Replace(".csv", ".xls"), FileMode.Create);
                        ExcelWriter excelWriter = new ExcelWriter(xlsStream);


                        excelWriter.BeginWrite();
                        int rowNumber = 0;
                        int colNumber = 0;
                        foreach (string collumn in longProfTable.Columns)
                        {
                            excelWriter.WriteCell(rowNumber, colNumber++, collumn);
                        }

                        // Row numbers start at 1 because row 0 holds the column headers.
                        foreach (List<LongProfTableCell> row in longProfTable.Rows)
                        {
                            rowNumber++;
                            foreach (LongProfTableCell cell in row)
                            {
                                try
                                {
                                    excelWriter.WriteCell(rowNumber, cell.Column, cell.Text);
                                }
                                catch (NullReferenceException)
                                {
                                    xlsStream.Close();
                                    throw new LongProfAppException(string.Format("Došlo k chybě při zápisu do tabulky. Zapisovaná data: {0}", row[0].Text));
                                }
                            }
                        }
                        excelWriter.EndWrite();
                        xlsStream.Close();
                        break;
                    case Output.CsvFile:

                        // Each branch opens the file in append mode after the header written
                        // above.
                        using (StreamWriter writer = new StreamWriter(fileNameCsv, true, System.Text.Encoding.UTF8))
                        {
                            lpw.WriteCsv(writer);
                        }
                        break;
                }

            }
        }

        /// <summary>
        /// Builds one Branch per polyline on the route level, with one Refraction per vertex. Each
        /// branch is named from the label at its last vertex, or at its first vertex, which marks
        /// it as an outflow. A label containing the separator also gives the stationing offset.
        /// </summary>
        private void getBranches()
        {
            Line[] branchLines = cadman.GetLinesByLevelName(Settings.Default.lvTrasa);
            Dictionary<Point, string> trasyOzn = cadman.GetDictionaryByLevelName(Settings.Default.lvTrasaOzn);

            branches = new Branch[branchLines.Length];

            for (int branchIndex = 0; branchIndex < branchLines.Length; branchIndex++)
            {
                Branch branch = new Branch(branchLines[branchIndex].Id);

                Point[] vertices = branchLines[branchIndex].Vertices;
                Refraction[] refractions = new Refraction[vertices.Length];

                for (int pointIndex = 0; pointIndex < vertices.Length; pointIndex++)
                {
                    Refraction refr = new Refraction(vertices[pointIndex]);
                    refr.Branch = branch;

                    refractions[pointIndex] = refr;
                }
                branch.Refractions = refractions;
                    
                // The name label is looked for at the last vertex first; only if none sits there
                // is the start tried.
                Point lastPoint = branch.Refractions[branch.Refractions.Length - 1].Point;
                if (trasyOzn.ContainsKey(lastPoint))
                {
                    branch.Name = trasyOzn[lastPoint];
                }


                if (branch.Name == null)//pokus o dohledání názvu na počátku trasy
                {
                    Point startPoint = branch.Refractions[0].Point;
                    if (trasyOzn.ContainsKey(startPoint))
                    {
                        branch.Name = trasyOzn[startPoint];
                        branch.IsOutflow = true;  //pokud je označena na počátku trasy, jde o odtok ne přítok
                    }
                }

                if (branch.Name == null)
                {
                    // The unnamed route is selected in the drawing before the error.
                    cadman.SelectElementByID(branch.ID);
                    throw new LongProfAppException("Nenalezeno označení trasy. (Trasa je označena nástrojem Vybrat prvek.)   ");
                }
                else if (branch.Name.Contains(settings.separatorStr)) //Zpracování offsetu trasy
                {
                    // Example: a label "name", separator, "100.5" gives Name "name" and Offset
                    // 100.5; text after a second separator is ignored. Contains succeeded, so
                    // temp[1] exists.
                    string[] temp = branch.Name.Split(new string[]{settings.separatorStr}, StringSplitOptions.None);
                    branch.Name = temp[0];

                    double offset = 0;

                    if (!TextParser.TryParseDouble(temp[1], out offset))
                    {
                        cadman.SelectElementByID(branch.ID);
                        throw new LongProfAppException("Nelze přiřadit posun staničení. (Trasa je označena nástrojem Vybrat prvek.)   ");
                    }
                    branch.Offset = offset;
                }

                branches[branchIndex] = branch;    
            }
            // Sorting uses Branch's own comparison, so later array-order rules, such as which
            // branch wins a shared text, follow that order.
            Array.Sort(branches);
        }

        /// <summary>
        /// Registers each branch's vertices in dicOfRefractions, links each branch to the trunk
        /// that owns its first point, finds the trunk refraction and its index, and finally
        /// registers the start points of root branches.
        /// </summary>
        private void getTree()
        {   
            foreach (Branch branch in branches)
            {
                if (!branch.IsOutflow)
                {
                    // An inflow branch registers every vertex but its first, and an outflow branch
                    // every vertex but its last, so the end that meets another route is left to
                    // that route. A point registered twice throws in addToDic.
                    for (int i = 1; i < branch.Refractions.Length; i++)
                    {
                        addToDic(branch.Refractions[i].Point,branch.Refractions[i], branch.Name);        
                    }
                }
                else
                {
                    for (int i = 0; i < branch.Refractions.Length - 1; i++)
                    {
                        addToDic(branch.Refractions[i].Point, branch.Refractions[i], branch.Name);        
                    }
                }
                
            }

            foreach (Branch branch in branches)
            {
                if (dicOfRefractions.ContainsKey(branch.FirstRefraction.Point))
                {
                    // The owner of the point this branch starts on becomes its trunk, and the
                    // branch is added to that trunk's list of side branches.
                    Branch trunk = dicOfRefractions[branch.FirstRefraction.Point].Branch;
                    trunk.Branches.Add(branch);
                    branch.Trunk = trunk;
                }
            }
            
            foreach (Branch branch in branches)
            {
                foreach (Branch nextBranch in branch.Branches)
                {
                    for (int refrIndex = 1; refrIndex < branch.Refractions.Length; refrIndex++)
                    {
                        // Only trunk vertices from index 1 are compared; if the start point occurs
                        // more than once, the last match wins.
                        if (nextBranch.FirstRefraction.Point == branch.Refractions[refrIndex].Point)
                        {
                            nextBranch.TrunkRefraction = branch.Refractions[refrIndex];
                            nextBranch.TrunkRefractionIndex = refrIndex;
                        }
                    }
                }
                //boční větve se seřadí od shora dolů
                branch.Branches.Sort();
            }

            //Stromy se nahodí do dictionary
            foreach (Branch branch in branches)
            {
                // Root start points are added only after trunk linking, so a branch starting at a
                // root's first point has already been checked and is not linked to that root.
                if (branch.Trunk == null)
                {
                    addToDic(branch.Refractions[0].Point, branch.Refractions[0], branch.Name);        
                }
            }
            
        }

        /// <summary>
        /// Turns a duplicate key into an error naming the route, because two refractions cannot own
        /// the same point.
        /// </summary>
        private void addToDic(Point pt, Refraction r, string name)
        {
            try
            {
                dicOfRefractions.Add(pt, r);
            }
            catch (ArgumentException)
            {
                throw new LongProfAppException("Došlo k chybě při načítání tras. Trasa " + name + " nebo některá z jejích bočních tras je patrně chybně označena.   ");
            }
        }

        /// <summary>
        /// Sets the angle at each inner vertex and marks the last refraction with -1. It then adds
        /// a pair of Connection records at every junction, one on each side, and copies connections
        /// between side branches that meet at the same trunk vertex.
        /// </summary>
        private void computeAnglesAndAssignConnections()
        {
            //Spočítání úhlů pro každou větev (trasu)
            foreach (Branch branch in branches)
            {
                for (int refrIndex = 1; refrIndex < branch.Refractions.Length - 1; refrIndex++)
                {
                    // The angle is measured at the center vertex, between the next and the
                    // previous vertex.
                    Refraction refrFirst = branch.Refractions[refrIndex + 1];
                    Refraction refrCenter = branch.Refractions[refrIndex];
                    Refraction refrLast = branch.Refractions[refrIndex - 1];

                    refrCenter.Angle = cadman.ComputeAngle(refrFirst.Point, refrCenter.Point, refrLast.Point);
                }
                if (branch.IsOutflow)  //POKUD JE TRASA NA ODTOKEM, VÝCHOZÍ UHEL JE 180 STUPŇŮ
                {
                    branch.Refractions[0].Angle = 180;
                }
                // -1 marks the end of a branch; GetElevations reads this mark to tell where the
                // branch does not go on.
                branch.Refractions[branch.Refractions.Length - 1].Angle = -1;
            }

            //Spočítání úhlů napojení uzlových lomů a přiřazení napojených trasách
            foreach (Branch branch in branches)
            {
                if (branch.Trunk != null)
                {
                    // The junction angle is measured at the side branch's start, between its
                    // second vertex and the trunk vertex before the junction, so
                    // TrunkRefractionIndex must be at least 1, as getTree ensures.
                    branch.FirstRefraction.Angle = cadman.ComputeAngle(
                        branch.SecondRefraction.Point,
                        branch.FirstRefraction.Point,
                        branch.Trunk.Refractions[branch.TrunkRefractionIndex - 1].Point);

                    Connection connectionInFirst = new Connection();
                    
                    connectionInFirst.RealBranch = branch.Trunk;
                    connectionInFirst.Name = branch.Trunk.Name;
                    connectionInFirst.DisplayName = branch.Trunk.DisplayName;
                    connectionInFirst.Angle = branch.TrunkRefraction.Angle;

                    // The side branch's first refraction records the trunk with the trunk
                    // refraction's angle, and the trunk refraction records the side branch with
                    // the junction angle.
                    branch.FirstRefraction.Connections.Add(connectionInFirst);

                    Connection connectionInTrunk = new Connection();
                    connectionInTrunk.RealBranch = branch;
                    connectionInTrunk.Name = branch.Name;
                    connectionInTrunk.DisplayName = branch.DisplayName;
                    connectionInTrunk.Angle = branch.FirstRefraction.Angle;

                    branch.TrunkRefraction.Connections.Add(connectionInTrunk);
                }
            }

            foreach (Branch branch in branches)
            {
                if (branch.Trunk != null)
                {
                    for (int refrIndex = 1; refrIndex < branch.Refractions.Length; refrIndex++)
                    {
                        Refraction currentRefraction = branch.Refractions[refrIndex];
                        // Only vertices where two or more pipes join need their connections
                        // shared.
                        if (currentRefraction.Connections.Count > 1)
                        {
                            foreach (Connection firstConn in currentRefraction.Connections)
                            {
                                foreach (Connection secondConn in currentRefraction.Connections)
                                {
                                    // For each ordered pair of different connections, where the
                                    // second is not the branch's own trunk, the first connection
                                    // is copied to the start of the second connection's branch
                                    // unless a connection with that Name is already there. Side
                                    // branches meeting at one vertex thus learn about each other.
                                    if (!(branch.Trunk.DisplayName == secondConn.DisplayName)
                                        && firstConn.Name != secondConn.Name)
                                    {
                                        Branch connB = findBranchByName(secondConn.DisplayName);

                                        if (connB == null)
                                        {
                                            throw new LongProfAppException("Nenalezena Trasa "+ secondConn.DisplayName);
                                        }
                                        Refraction uzlBod = connB.FirstRefraction;
                                        
                                        bool exists = false;
                                        foreach (Connection element in uzlBod.Connections)
                                        {
                                            if (element.Name == firstConn.Name)
                                            {
                                                exists = true;
                                                break;
                                            }
                                        }

                                        if (!exists)
                                        {
                                            uzlBod.Connections.Add(firstConn);
                                        }
                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Compares DisplayName, not Name, and returns the first match in array order, or null.
        /// </summary>
        private Branch findBranchByName(string displayName)
        {
            Branch foundedB = null;
            foreach (Branch branch in branches)
            {
                if (branch.DisplayName == displayName)
                {
                    foundedB = branch;
                    break;
                }
            }

            return foundedB;
        }

        /// <summary>
        /// Returns the refraction that starts the segment holding the stationing. Example: stations
        /// 0, 10 and 25 give the refraction at 0 for 10 and the one at 10 for 12. At the branch's
        /// start stationing it returns the trunk refraction, or null for a root branch; past the
        /// last station it returns null.
        /// </summary>
        public Refraction FindRefractionByStationing(Branch b, double stationing)
        {
            if (b.Refractions[0].Stationing == stationing)
            {
                if (b.Trunk == null)
                    return null;
                var indexTrunk = b.TrunkRefractionIndex;
                if (indexTrunk != -1)
                    return b.Trunk.Refractions[indexTrunk];
                return null;
            }
            //hledání předcházející lomu
            for (int i = 1; i < b.Refractions.Length; i++)
            {
                if (b.Refractions[i].Stationing >= stationing)
                    return b.Refractions[i - 1];
            }
            //poslední lom
            if (b.Refractions[b.Refractions.Length - 1].Stationing == stationing)
                return b.Refractions[b.Refractions.Length - 2];
            return null;
        }

        private void getBranchStationing()
        {
            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    getBranchStationing(branch);
                }
            }
        }

        /// <summary>
        /// Stationing adds segment lengths from the branch Offset. Example: Offset 100 and segments
        /// 12.5 and 7.5 give 100, 112.5 and 120.
        /// </summary>
        private void getBranchStationing(Branch branch)
        {
            double currentStationing = branch.Offset;
            branch.Refractions[0].Stationing = currentStationing;

            for (int refrIndex = 1; refrIndex < branch.Refractions.Length; refrIndex++)
            {
                currentStationing += cadman.GetSegmentLenght(
                    branch.Refractions[refrIndex - 1].Point,
                    branch.Refractions[refrIndex].Point);

                branch.Refractions[refrIndex].Stationing = currentStationing;
            }
        }

        /// <summary>
        /// Uses the end checks, the form for texts every branch must carry at its last vertex.
        /// </summary>
        private void assignRefractionProperties(string levelName, Refraction.TextProperty tp, bool checkFirstRefraction)
        {
            assignRefractionProperties(levelName, tp, checkFirstRefraction, true);
        }
        /// <summary>
        /// Puts each text from the level onto the refraction at its exact origin. Terrain and
        /// modified-terrain texts off every vertex are collected for later placement; any other
        /// text off a vertex tags the spot and stops the run. The end checks that follow run only
        /// when checkLastRefraction is true, so checkFirstRefraction has no effect without it.
        /// </summary>
        private void assignRefractionProperties(string levelName, Refraction.TextProperty tp,
            bool checkFirstRefraction, bool checkLastRefraction)
        {

            Text[] texts = cadman.GetTextsByLevelName(levelName);

            foreach (Text t in texts)
            {
                try
                {
                    // The indexer on Refraction picks the property by tp; a later text at the same
                    // point overwrites an earlier one.
                    dicOfRefractions[t.Origin][tp] = t.Value;
                }
                catch (KeyNotFoundException )
                {
                    if (tp == Refraction.TextProperty.Terrain)
                    {
                        terrainsOutOfRefraction.Add(t);
                    }
                    else if (tp == Refraction.TextProperty.ModifTerrain)
                    {
                        modifTerrainsOutOfRefraction.Add(t);
                    }
                    else
                    {
                        cadman.CreateErrorTags(t.Origin, settings.lvErrorTags);
                        throw new LongProfAppException("Nelze přiřadit " + assignedTextType.ToString() + errorTagMessage);    
                    }
                }

            }

            if (!checkLastRefraction)
                return;

            //pro všechny trasy se kontrolují koncové a počáteční lomy
            foreach (Branch branch in branches)
            {
                if (branch.WorkUp)
                {
                    //pokud je koncový lom na trase bez přiřazené hodnoty
                    if (branch.Refractions[branch.Refractions.Length - 1][tp] == null)
                    {
                        //a trasa vedená od aktuálního lomu je na přítoku
                        if (branch.IsOutflow && branch.TrunkRefraction[tp] != null)
                        {
                            branch.FirstRefraction[tp] = branch.TrunkRefraction[tp];
                        }
                        else
                        {
                            throw new LongProfAppException("Trasa " + branch.Name + ": chybí " + assignedTextType.ToString() + " na konci trasy.");
                        }
                    }

                    // Side branches always take the value at their start from the trunk
                    // refraction, overwriting their own; the trunk must have one.
                    if (checkFirstRefraction && branch.TrunkRefraction != null)
                    {
                        string prop = branch.TrunkRefraction[tp];
                        if (prop != null)
                        {
                            branch.FirstRefraction[tp] = prop;
                        }
                        else
                            throw new LongProfAppException("Trasa " + branch.Name + ": chybí " + assignedTextType.ToString() + " na počátku trasy.");
                    }
                    //pokud se neřeší první uzlový lom ale jde o trasu neniavazující na žádnou větev
                    if (checkFirstRefraction && branch.TrunkRefraction == null && branch.FirstRefraction[tp] == null)
                    {
                        throw new LongProfAppException("Trasa " + branch.Name + ": chybí " + assignedTextType.ToString() + " na počátku trasy.");
                    }
                }
            }
        }

        /// <summary>
        /// Every refraction from index 1 of each worked branch must have a name, and a side branch
        /// may not start on a trunk refraction named with the unsigned or skip name. The name
        /// comparison ignores case because both sides are upper-cased.
        /// </summary>
        private void checkRefractionNames()
        {
            List<Point> descErrorList = new List<Point>();     //pro označení chybějících hodnot na výkrese

            foreach (Branch b in branches)
            {
                if (!b.WorkUp)
                    continue;
                for (int i = 1; i < b.Refractions.Length; i++)
                {
                    if (b.Refractions[i].Name == null)
                    {
                        descErrorList.Add(b.Refractions[i].Point);
                    }
                }
            }
            // All unnamed vertices are tagged at once before the error, so the user sees every
            // one.
            if (descErrorList.Count != 0)
            {
                cadman.CreateErrorTags(descErrorList, settings.lvErrorTags);
                throw new LongProfAppException("Neoznačené lomy. Počet: " + descErrorList.Count + errorTagMessage);
            }

            // The error list is still empty here, since the check above throws otherwise.
            var unsign = Settings.Default.unsignedRefractionName.ToUpper();
            var skip = Settings.Default.skipRefractionName.ToUpper();

            //černá hladna na uzlových lomech
            foreach (Branch b in branches)
            {
                if (!b.WorkUp)
                    continue;
                if (b.TrunkRefraction != null)
                    if (b.TrunkRefraction.Name.ToUpper() == unsign ||
                        b.TrunkRefraction.Name.ToUpper() == skip)
                    
                    {
                        // The tag goes on the side branch's start point, which is where it meets
                        // the trunk refraction.
                        descErrorList.Add(b.Refractions[0].Point);
                    }
            }
            if (descErrorList.Count != 0)
            {
				cadman.CreateErrorTags(descErrorList, settings.lvErrorTags);
                throw new LongProfAppException("Uzlové lomy nemohou být označené jako \"" + unsign + " nebo " + skip + "\". Počet: " + descErrorList.Count + errorTagMessage);
            }



        }

        /// <summary>
        /// Places texts that lie anywhere on the branch by stationing and marks them in the shared
        /// assigned array. Texts already taken by an earlier branch are skipped. Returns null when
        /// there are no texts, otherwise the entries sorted by TextInfo's ordering.
        /// </summary>
        private TextInfo[] assignTextInfos(Branch b, Text[] texts, bool[] assigned, bool checkLastRefraction, bool checkBranchName)
        {
            if (texts.Length == 0)
            {
                return null;
            }

            List<TextInfo> tempT = new List<TextInfo>();
            int refrIndex = -1;

            for (int i = 0; i < texts.Length; i++)
            {
                if (assigned[i])
                    continue;
                
                Point pt = texts[i].Origin;

                if (pointIsInBranch(b, pt, out refrIndex))
                {

                    string valTemp = texts[i].Value;


                    // With checkBranchName, a text holding the separator belongs only to the
                    // branch named after it and stays free for other branches; only the part
                    // before the separator is stored.
                    if (checkBranchName && valTemp.Contains(Settings.Default.separatorStr))
                    {
                        string[] txtCarka = valTemp.Split(Settings.Default.separator);
                        if (txtCarka[1] != b.Name) 
                            continue;
                        valTemp = txtCarka[0];
                    }

                    TextInfo ti = new TextInfo();
                    // Stationing is the segment start's stationing plus the straight distance to
                    // the text. Example: a segment starting at 40 and a text 3.2 away give 43.2.
                    ti.Stationing = b.Refractions[refrIndex].Stationing
                                    + cadman.GetSegmentLenght(
                                          texts[i].Origin,
                                          b.Refractions[refrIndex].Point);
                    ti.Value = valTemp;
                    tempT.Add(ti);
                    assigned[i] = true;
                }
            }

            TextInfo[] textInfo = tempT.ToArray();
            Array.Sort(textInfo);

            // Every call in this class passes false, so this end check does not run here. When on,
            // the last entry must match the branch end to two places.
            if (checkLastRefraction)
            {
                if (textInfo.Length != 0)
                {
                    double trasaKonec = Math.Round(b.Refractions[b.Refractions.Length - 1].Stationing, 2);
                    double textKonec = Math.Round(textInfo[textInfo.Length - 1].Stationing, 2);

                    
                    if (trasaKonec == textKonec)
                    {
                        return textInfo;
                    }
                }

                throw new LongProfAppException("Trasa "+ b.Name + ": chybí " + assignedTextType.ToString() + " na konci trasy.");
            }
            
            return textInfo;
        }

        /// <summary>
        /// Works like assignTextInfos for supply lines, using each line's start point. Returns null
        /// when the level holds no lines at all and an empty array when none lies on the branch.
        /// </summary>
        private SupplyInfo[] assignSupplies(Branch b, LineWithLength[] suppliLines, bool[] assigned)
        {
            if (suppliLines.Length == 0)
            {
                return null;
            }
            List<SupplyInfo> tempT = new List<SupplyInfo>();

            int refrIndex = -1;

            for (int i = 0; i < suppliLines.Length; i++)
            {
                if (assigned[i])
                    continue;

                Point pt = suppliLines[i].StartPoint;

                if (pointIsInBranch(b, pt, out refrIndex))
                {

                    SupplyInfo ti = new SupplyInfo();

                    ti.Stationing = b.Refractions[refrIndex].Stationing
                                    + cadman.GetSegmentLenght(
                                          suppliLines[i].StartPoint,
                                          b.Refractions[refrIndex].Point);

                    
                    ti.Line = suppliLines[i];
                    tempT.Add(ti);
                    assigned[i] = true;
                }
            }

            SupplyInfo[] textInfo = tempT.ToArray();
            Array.Sort(textInfo);

            return textInfo;
        }

        /// <summary>
        /// Returns the index of the first segment that has the point at either end or on its line.
        /// A point exactly at an inner vertex therefore matches the earlier segment, and its
        /// stationing comes out equal to that vertex's.
        /// </summary>
        private bool pointIsInBranch(Branch b, Point pt, out int index)
        {
            for (int refrIndex = 0; refrIndex < b.Refractions.Length - 1; refrIndex++)
            {
                if (b.Refractions[refrIndex].Point == pt || b.Refractions[refrIndex + 1].Point == pt)
                {
                    index = refrIndex;    
                    return true;
                }
                else if (cadman.PointIsInLine(
                    b.Refractions[refrIndex].Point,
                    b.Refractions[refrIndex + 1].Point,
                    pt))
                {
                    index = refrIndex;
                    return true;
                }
            }

            index = -1;
            return false;
        }

        /// <summary>
        /// Reads pairs from an XML file: each node matched by the path gives its first child's text
        /// as key and its second child's text as value. A repeated key makes Add throw
        /// ArgumentException.
        /// </summary>
        private Dictionary<string, string> getDictionary(string fileName, string nodeName)
        {
            System.Xml.XmlDocument xmlDoc = new System.Xml.XmlDocument();
            // With no resolver, Load does not fetch external DTDs or entities named in the file.
            xmlDoc.XmlResolver = null;

            xmlDoc.Load(fileName);

            Dictionary<string, string> res = new Dictionary<string, string>();

            foreach (System.Xml.XmlNode node in xmlDoc.SelectNodes(nodeName))
            {
                res.Add(node.ChildNodes[0].InnerText, node.ChildNodes[1].InnerText);
            }
            return res;
        }

        /// <summary>
        /// Exposes the CAD manager that this instance uses.
        /// </summary>
        public ICadManager CadManager
        {
            get { return cadman; }
        }

        /// <summary>
        /// Stays null until GetBranches has run.
        /// </summary>
        public Branch[] Branches
        {
            get { return branches; }
        }
    }
}
