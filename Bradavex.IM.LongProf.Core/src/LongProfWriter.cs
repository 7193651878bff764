/*
 * Builds an XML long-profile document and a CSV export for one pipeline branch. WriteXml starts a
 * new XmlDocument. writeCommon copies the template header and design settings and adds an empty
 * "topology" node. Each operation flag selected in the project then appends its elements under
 * that node. Subclasses supply the refraction, modified-terrain, supply and material output
 * through the abstract methods. SaveXml writes the document built by the last WriteXml call.
 * WriteCsv collects CsvInfos rows keyed by stationing and merges descriptions from every feature
 * type into them. It also adds lengths, counts and areas to static Recap totals that all writer
 * instances share. WriteTable adds one summary row per branch to a LongProfTable.
 */
namespace Bradavex.IM.LongProf.Core
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Xml;
    using Bradavex.IM.LongProf.CadLib;
    using Bradavex.IM.LongProf.Common;

    public abstract class LongProfWriter
    {

        #region Data Members

        protected Branch branch;

        protected Project project;

        /// <summary>
        /// Created on first use by writeObjectCrossing and reloaded with this branch's terrain on
        /// each call, so negative crossing bottom levels can be turned into absolute ones.
        /// </summary>
        protected LongProfile longProfile;

        protected string fileExtension;

        /// <summary>
        /// Material dictionary, loaded from project.DictionaryOfMaterial on the first FindMaterial
        /// call and reused afterwards.
        /// </summary>
        protected XmlDocument materials;

        protected XmlDocument template;

        /// <summary>
        /// Target document, replaced by each WriteXml call; SaveXml and all the create helpers need
        /// it to be set first.
        /// </summary>
        protected XmlDocument doc;

        /// <summary>
        /// Root element name set by the subclass; it forms the XPath "name/topology" used by every
        /// write method and must match the template's root.
        /// </summary>
        protected string docElementName;

        /// <summary>
        /// LongProfile used only by WriteCsv, loaded there with terrain, elevation and subbase data
        /// for this branch.
        /// </summary>
        protected LongProfile Lp;

        /// <summary>
        /// CSV rows, rebuilt from empty on each WriteCsv call and looked up by stationing through
        /// getInfos.
        /// </summary>
        protected List<CsvInfos> Infos;

        /// <summary>
        /// Static counter shared across all writers: crossings by resolved name, excluding those at
        /// the branch start. Only WriteCsv adds to it, and it must be created before WriteCsv runs.
        /// </summary>
        public static Dictionary<string, double> RecapCrossings;

        /// <summary>
        /// Static sum of protection pipe lengths keyed "CHr. name;DN", so equal pipes on different
        /// branches add together.
        /// </summary>
        public static Dictionary<string, double> RecapProtectPipe;

        /// <summary>
        /// Static sum of material segment lengths, keyed by material description with "-DN" turned
        /// into ";".
        /// </summary>
        public static Dictionary<string, double> RecapMaterials;

        /// <summary>
        /// Static sum of surface segment lengths keyed by the row's whole description.
        /// </summary>
        public static Dictionary<string, double> RecapAgricultures;

        public static Dictionary<string, int> RecapBends;

        /// <summary>
        /// Static trapezoid area sum, added to by each WriteCsv call; RecapLenghts holds the
        /// matching length, so the two give an overall average depth.
        /// </summary>
        public static double RecapAreas;

        public static double RecapLenghts;

        protected Dictionary<string, string> crossingDic = new Dictionary<string, string>();

        protected Dictionary<string, string> materialDic = new Dictionary<string, string>();

        protected Dictionary<string, string> agriDic = new Dictionary<string, string>();

        /// <summary>
        /// Fixed en-US culture so the number formatters below always write "." as the decimal
        /// separator, whatever the thread culture is.
        /// </summary>
        protected static CultureInfo ci = new CultureInfo("EN-us");

        /// <summary>
        /// Joins the parts of a CSV description, such as material, DN and depth.
        /// </summary>
        private char sepDash = '-';

        private char sepSemicolon = ';';

        #endregion Data Members

        #region Constructors

        /// <summary>
        /// Keeps references to the three lookup dictionaries that FindInDictionary uses to resolve
        /// codes. It loads the base template right away, so an unreadable template file fails at
        /// construction rather than at WriteXml.
        /// </summary>
        public LongProfWriter(Branch branch, Project project, Dictionary<string, string> crossingDic, Dictionary<string, string> materialDic, Dictionary<string, string> agriDic)
        {
            this.branch = branch;
            this.project = project;
            this.crossingDic = crossingDic;
            this.materialDic = materialDic;
            this.agriDic = agriDic;

            this.template = new XmlDocument();
            this.template.Load(project.TemplateFile);
        }

        #endregion Constructors

        #region Member Functions

        /// <summary>
        /// Copies the template header, adds the root and "topology" nodes, and then picks which
        /// template supplies design_settings.
        /// </summary>
        protected void writeCommon()
        {
            // Takes the template's first two top-level nodes as they stand, normally the XML
            // declaration and the node that follows it, and imports deep copies into doc.
            XmlNode declaration = this.template.FirstChild;
            this.doc.AppendChild(this.doc.ImportNode(declaration, true));
            this.doc.AppendChild(this.doc.ImportNode(declaration.NextSibling, true));

            XmlElement root = this.doc.CreateElement(this.docElementName);
            this.doc.AppendChild(root);

            // The topology node must exist before any write method runs, because each of them
            // finds it by XPath under the root.
            root.AppendChild(this.doc.CreateElement("topology"));

            if (!project.UseAlternateTemplate)
            {
                this.createTemplate(root, this.template);
                return;
            }

            // The alternate template is used only when it is enabled and the branch has a trunk
            // that is neither existing nor perspective; every other branch gets the base template.
            if ((this.branch.Trunk == null) || this.branch.Trunk.IsExistingOrPerspective)
            {
                this.createTemplate(root, this.template);
                return;
            }

            XmlDocument curTemplate = new XmlDocument();
            curTemplate.Load(project.AlternateTemplate);
            this.createTemplate(root, curTemplate);
        }

        /// <summary>
        /// Refractions are always written, right after the common part. The other sections follow
        /// in a fixed order, and only when their Operations flag is set.
        /// </summary>
        public void WriteXml()
        {
            Operations selectedOperations = this.project.SelectedOperations;
            // A new document on each call keeps repeated calls from adding nodes twice.
            this.doc = new XmlDocument();
            this.writeCommon();
            this.WriteRefraction();
            if ((selectedOperations & Operations.Terrains) == Operations.Terrains)
            {
                this.writeTerrain();
            }
            // Modified terrain comes after natural terrain, so CreateModifTerrain can find and
            // update terrain elements that already exist at the same stationing.
            if ((selectedOperations & Operations.ModifTerrains) == Operations.ModifTerrains)
            {
                this.WriteModifTerrain();
            }
            if ((selectedOperations & Operations.Supplies) == Operations.Supplies)
            {
                this.WriteSupplies();
            }
            if ((selectedOperations & Operations.Crossing) == Operations.Crossing)
            {
                this.writeObjectCrossing();
            }
            if ((selectedOperations & Operations.ProtectionPipe) == Operations.ProtectionPipe)
            {
                this.writeProtectionPipe();
            }
            if ((selectedOperations & Operations.Dn) == Operations.Dn)
            {
                this.writeMaterial();
            }
            if ((selectedOperations & Operations.Agriculture) == Operations.Agriculture)
            {
                this.writeAgriculture();
            }
            if ((selectedOperations & Operations.Cadasters) == Operations.Cadasters)
            {
                this.writeCadasters();
            }
            if ((selectedOperations & Operations.Connections) == Operations.Connections)
            {
                this.writeConnectionsAsCrossing();
            }
        }

        public void SaveXml()
        {
            // The output file is the branch name plus the subclass's extension, placed in the
            // project destination folder; it overwrites any file of that name.
            this.doc.Save(Path.Combine(project.DestinationFolder, this.branch.Name + this.fileExtension));
        }

        private void writeTerrain()
        {

            XmlNode topology = this.doc.SelectSingleNode(this.docElementName + "/topology");

            // With no terrain data, topology keeps only what the earlier steps wrote.
            if (branch.Terrains == null)
            {
                return;
            }

            foreach (var t in branch.Terrains)
            {
                var terrain = this.createTerrain(t);
                topology.AppendChild(terrain);
            }
        }

        private XmlNode createTerrain(TextInfo t)
        {
            // Stationing is formatted at project precision here, so the string overload receives
            // text that already uses "." as the separator.
            return createTerrain(FormatNumberBySet(project.Precision, t.Stationing), t.Value);
        }

        protected XmlNode CreateTerrain(Refraction r)
        {
            return createTerrain(FormatNumberBySet(project.Precision, r.Stationing), r.Terrain);
        }

        /// <summary>
        /// Builds a terrain element with a stationing and, when a value is given, both elevation
        /// children.
        /// </summary>
        private XmlNode createTerrain(string stationing, string value)
        {
            XmlElement terrain = this.doc.CreateElement("terrain");
            XmlElement stationingElement = this.doc.CreateElement("stationing");
            stationingElement.InnerText = FormatNumber(stationing);
            terrain.AppendChild(stationingElement);

            // A null value leaves the element with only its stationing.
            CreateTerrain(value, terrain);

            return terrain;
        }

        /// <summary>
        /// Writes natural terrain, with commas turned into points (e.g. "251,30" becomes "251.30"),
        /// and copies the same text into the modified elevation as a default.
        /// </summary>
        protected void CreateTerrain(string terrain, XmlElement element)
        {
            if (terrain != null)
            {
                XmlElement elev_nature_terr = this.doc.CreateElement("elev_nature_terr");
                elev_nature_terr.InnerText = FormatNumber(terrain);
                element.AppendChild(elev_nature_terr);

                XmlElement elev_modif_terr = this.doc.CreateElement("elev_modif_terr");
                // The modified elevation starts equal to the natural one, so CreateModifTerrain
                // only overwrites the points that really change.
                elev_modif_terr.InnerText = elev_nature_terr.InnerText;
                element.AppendChild(elev_modif_terr);
            }
        }

        /// <summary>
        /// Matches an existing terrain element by comparing formatted stationing text. Values that
        /// round to the same text match, e.g. 12.04 and 12.0 are both "12.0" at one decimal place.
        /// </summary>
        protected void CreateModifTerrain(XmlNode topology, TextInfo t)
        {
            var nodes = topology.SelectNodes("terrain");

            var exist = false;
            foreach (XmlNode node in nodes)
            {
                // Only the first matching element is updated; the break stops the search there.
                if (node.SelectSingleNode("stationing").InnerText == FormatNumberBySet(project.Precision, t.Stationing))
                {
                    node.SelectSingleNode("elev_modif_terr").InnerText = FormatNumber(t.Value);
                    exist = true;
                    break;
                }
            }

            // With no terrain at that stationing, a new element is added that has only the
            // stationing and the modified elevation.
            if (!exist)
            {
                var terrain = this.createModifTerrain(t);
                topology.AppendChild(terrain);
            }
        }

        private XmlNode createModifTerrain(TextInfo t)
        {
            XmlElement terrain = this.doc.CreateElement("terrain");
            XmlElement stationingElement = this.doc.CreateElement("stationing");
            stationingElement.InnerText = FormatNumberBySet(project.Precision, t.Stationing);
            terrain.AppendChild(stationingElement);

            XmlElement elev_modif_terr = this.doc.CreateElement("elev_modif_terr");
            elev_modif_terr.InnerText = FormatNumber(t.Value);
            terrain.AppendChild(elev_modif_terr);

            return terrain;
        }

        private void writeMaterial()
        {
            XmlNode topology = this.doc.SelectSingleNode(this.docElementName + "/topology");
            foreach (var r in branch.Refractions)
            {
                // Refractions without a DN are skipped; material info is created through the
                // subclass and kept on the refraction, so WriteCsv can reuse it later.
                if (r.Dn == null) continue;
                if (r.MaterialInfo == null)
                {
                    r.MaterialInfo = CreateMaterialInfo(r.Dn);
                }
                var material = this.CreateMaterial(r);
                topology.AppendChild(material);
            }
        }

        /// <summary>
        /// Writes one object_crossing element per crossing entry, after loading terrain so relative
        /// bottom levels can be resolved.
        /// </summary>
        private void writeObjectCrossing()
        {
            if (branch.Crossings == null)
            {
                return;
            }

            if (this.longProfile == null)
            {
                this.longProfile = new LongProfile();
            }
            this.longProfile.LoadTerrainLongProf(branch);

            XmlNode topology = this.doc.SelectSingleNode(this.docElementName + "/topology");

            foreach (var c in branch.Crossings)
            {
                var crossing = this.createCrossing(c);
                topology.AppendChild(crossing);
            }
        }

        /// <summary>
        /// Emits every refraction connection as an object_crossing element placed at the
        /// refraction's stationing.
        /// </summary>
        private void writeConnectionsAsCrossing()
        {
            XmlNode topology = this.doc.SelectSingleNode(this.docElementName + "/topology");

            foreach (var r in branch.Refractions)
            {
                if (r.Connections != null)
                {

                    foreach (var c in r.Connections)
                    {
                        string level = null;

                        // The bottom level is taken from the connection elevation, then the
                        // refraction bottom elevation, and finally from the literal "0.00".
                        if (c.Elevation != null)
                        {
                            level = c.Elevation;
                        }
                        else if (r.ElevBottom != null)
                        {
                            level = r.ElevBottom;
                        }
                        else
                        {
                            level = "0.00";
                        }

                        string name;
                        // A connection to the trunk shows the trunk refraction's stationing in
                        // kilometres to four decimals, e.g. 1234.5 m times 0.001 gives 1.2345. Any
                        // other connection gets the fixed text "KM 0,000".
                        if (branch.Trunk != null && c.DisplayName == branch.Trunk.DisplayName)
                        {
                            name = string.Format("{0} - KM {1:0.0000}", c.DisplayName, branch.TrunkRefraction.Stationing * 0.001);
                        }
                        else
                        {
                            name = c.DisplayName + " - KM 0,000";
                        }

                        // The profile is the second part of the connection DN as split by SplitDn;
                        // a null DN gives "0.00".
                        XmlNode crossing = this.createCrossing(r.Stationing, level, SplitDn(c.Dn)[1], name);
                        topology.AppendChild(crossing);
                    }
                }
            }
        }

        /// <summary>
        /// The value is split into at least three parts: [0] a crossing code resolved through
        /// crossingDic, [1] the profile, and [2] the bottom level.
        /// </summary>
        private XmlNode createCrossing(TextInfo crossing)
        {
            string[] words = crossing.Value.Split(Properties.Settings.Default.separator);

            XmlElement crossingElement = this.doc.CreateElement("object_crossing");
            crossingElement.AppendChild(this.CreateXmlElement("stationing", FormatNumberBySet(project.Precision, crossing.Stationing)));
            // Despite its name, this variable holds the bottom level. A negative level is a depth
            // below terrain, e.g. terrain 312.40 with -2.10 gives 310.30.
            var stationing = TextParser.ParseDouble(words[2], "Křížení");
            if (stationing < 0)
            {
                // Needs longProfile loaded, which writeObjectCrossing does before calling this
                // method.
                stationing = longProfile.GetTerrain(crossing.Stationing) + stationing;
            }

            crossingElement.AppendChild(this.CreateXmlElement("bottom_level", FormatNumber2(stationing)));
            crossingElement.AppendChild(this.CreateXmlElement("profile", words[1]));
            // An unknown code is logged to the project board and written as it is.
            crossingElement.AppendChild(this.CreateXmlElement("name", this.FindInDictionary(crossingDic, words[0], "Křížení")));

            return crossingElement;
        }

        /// <summary>
        /// Writes a crossing from values that are already known; only the level text is changed,
        /// with commas turned into points.
        /// </summary>
        private XmlNode createCrossing(double stationing, string level, string profile, string name)
        {
            XmlElement crossingElement = this.doc.CreateElement("object_crossing");
            crossingElement.AppendChild(this.CreateXmlElement("stationing", FormatNumberBySet(project.Precision, stationing)));
            crossingElement.AppendChild(this.CreateXmlElement("bottom_level", FormatNumber(level)));
            crossingElement.AppendChild(this.CreateXmlElement("profile", profile));
            crossingElement.AppendChild(this.CreateXmlElement("name", name));

            return crossingElement;
        }

        private void writeProtectionPipe()
        {
            if (branch.ProtectionPipes == null)
            {
                return;
            }
            XmlNode topology = this.doc.SelectSingleNode(this.docElementName + "/topology");

            foreach (var p in branch.ProtectionPipes)
            {
                XmlNode protectionPipe = this.createProtectionPipes(p);
                topology.AppendChild(protectionPipe);
            }
        }


        /// <summary>
        /// The value parts are [0] name, [1] DN, [2] length and [3] height difference; the length
        /// and difference are parsed as numbers.
        /// </summary>
        private XmlNode createProtectionPipes(TextInfo pipe)
        {

            string[] words = pipe.Value.Split(Properties.Settings.Default.separator);

            XmlElement pipeElement = this.doc.CreateElement("protection_pipes");
            pipeElement.AppendChild(this.CreateXmlElement("stationing_start", FormatNumberBySet(project.Precision, pipe.Stationing)));

            var length = TextParser.ParseDouble(words[2], "Chránička");
            // The end stationing is the start plus the length, e.g. 100 + 12.5 gives "112.50".
            pipeElement.AppendChild(this.CreateXmlElement("stationing_end", FormatNumber2(pipe.Stationing + length)));
            pipeElement.AppendChild(this.CreateXmlElement("dn", words[1]));
            var difference = TextParser.ParseDouble(words[3], "Chránička");
            pipeElement.AppendChild(this.CreateXmlElement("difference", FormatNumber2(difference)));
            pipeElement.AppendChild(this.CreateXmlElement("name", words[0]));

            return pipeElement;
        }

        private void writeAgriculture()
        {
            XmlNode topology = this.doc.SelectSingleNode(this.docElementName + "/topology");
            if (branch.Agricultures == null)
            {
                return;
            }
            foreach (var a in branch.Agricultures)
            {
                // Entries at stationing exactly 0 are skipped, so no surface element is written at
                // the branch origin.
                if (a.Stationing == 0) continue;
                XmlNode agri = this.createAgriculture(a);
                topology.AppendChild(agri);
            }

        }

        private XmlNode createAgriculture(TextInfo agri)
        {

            XmlElement agriculture = this.doc.CreateElement("agriculture_type");
            XmlElement stationing = this.doc.CreateElement("stationing");
            stationing.InnerText = FormatNumberBySet(project.Precision, agri.Stationing);
            agriculture.AppendChild(stationing);
            XmlElement name = this.doc.CreateElement("name");
            // The surface code is resolved through agriDic and falls back to the raw code when it
            // is missing.
            name.InnerText = this.FindInDictionary(agriDic, agri.Value, "Kultury");
            agriculture.AppendChild(name);

            return agriculture;
        }

        private void writeCadasters()
        {
            XmlNode topology = this.doc.SelectSingleNode(this.docElementName + "/topology");

            foreach (var c in branch.Cadasters)
            {
                XmlNode cad = this.createCadaster(c.Stationing, c.Value);
                topology.AppendChild(cad);
            }
        }

        /// <summary>
        /// The cadaster name is written as given, without a dictionary lookup.
        /// </summary>
        private XmlNode createCadaster(double stat, string cadasterName)
        {
            XmlElement cadaster = this.doc.CreateElement("cadaster_type");
            XmlElement stationing = this.doc.CreateElement("stationing");
            stationing.InnerText = FormatNumberBySet(project.Precision, stat);
            cadaster.AppendChild(stationing);
            XmlElement name = this.doc.CreateElement("name");
            name.InnerText = cadasterName;
            cadaster.AppendChild(name);
            return cadaster;
        }

        /// <summary>
        /// Cells are placed by column index: 0 and 1 hold the branch names, and 2 to 4 hold the
        /// trunk name, the stationing of the joining refraction and the trunk DN there, only when
        /// there is a trunk.
        /// </summary>
        internal void WriteTable(LongProfTable table)
        {
            var row = new List<LongProfTableCell>();
            row.Add(new LongProfTableCell(0, this.branch.Name));
            row.Add(new LongProfTableCell(1, this.branch.DisplayName));
            if (branch.Trunk != null)
            {
                row.Add(new LongProfTableCell(2, this.branch.Trunk.DisplayName));
                row.Add(new LongProfTableCell(3, this.branch.TrunkRefraction.Stationing));
                row.Add(new LongProfTableCell(4, this.branch.Trunk.DnAtIndex(this.branch.TrunkRefractionIndex)));
            }

            var operations = this.project.SelectedOperations;
            if ((operations & Operations.Dn) == Operations.Dn)
            {
                var list = new List<TextInfo>();
                foreach (var r in branch.Refractions)
                {
                    if (r.Dn != null)
                    {
                        var ti = new TextInfo();
                        ti.Stationing = r.Stationing;
                        ti.Value = r.Dn;
                        list.Add(ti);
                    }
                }
                // The DN list is sorted with TextInfo's own ordering before fillTable takes
                // stationing differences between neighbours.
                list.Sort();
                this.fillTable(list.ToArray(), table, row);
            }

            if ((operations & Operations.Crossing) == Operations.Crossing && branch.Crossings != null)
            {
                this.fillCrossingTable(branch.Crossings, table, row);
            }

            if ((operations & Operations.Agriculture) == Operations.Agriculture && branch.Agricultures != null)
            {
                // Surface entries are passed in their stored order, without sorting.
                this.fillTable(branch.Agricultures, table, row);
            }

            table.Rows.Add(row);
        }

        /// <summary>
        /// Sums a length per value. The first entry adds its own stationing, and each later entry
        /// adds the distance back to the previous entry under its own value. For example (0,A),
        /// (40,B), (100,A) gives A = 0 + 60 = 60 and B = 40. An empty array fails at index 0.
        /// </summary>
        private void fillTable(TextInfo[] textInfos, LongProfTable table, List<LongProfTableCell> row)
        {
            var dic = new Dictionary<string, double>();
            dic.Add(textInfos[0].Value, textInfos[0].Stationing);
            for (int i = 1; i < textInfos.Length; i++)
            {
                if (dic.ContainsKey(textInfos[i].Value))
                {
                    dic[textInfos[i].Value] += textInfos[i].Stationing - textInfos[i - 1].Stationing;
                }
                else
                {
                    dic.Add(textInfos[i].Value, textInfos[i].Stationing - textInfos[i - 1].Stationing);
                }
            }

            foreach (var kvp in dic)
            {
                // Each total goes into the column that the table maps to that value's name.
                row.Add(new LongProfTableCell(table.GetColumnIndex(kvp.Key), kvp.Value));
            }
        }

        /// <summary>
        /// Counts crossings per code, using the part before the separator, into "CROSS_"-prefixed
        /// columns.
        /// This method does not guard against a null array.
        /// </summary>
        private void fillCrossingTable(TextInfo[] textInfos, LongProfTable table, List<LongProfTableCell> row)
        {
            var dic = new Dictionary<string, int>();
            foreach (var textInfo in textInfos)
            {
                var splits = textInfo.Value.Split(Properties.Settings.Default.separator);
                var key = "CROSS_" + splits[0];
                if (dic.ContainsKey(key))
                {
                    dic[key] += 1;
                }
                else
                {
                    dic.Add(key, 1);
                }
            }

            foreach (var kvp in dic)
            {
                // Each count goes into the column that the table maps to its "CROSS_" key.
                row.Add(new LongProfTableCell(table.GetColumnIndex(kvp.Key), kvp.Value));
            }
        }

        /// <summary>
        /// Metoda vyuzivana pro Alternativni csv formaty
        /// </summary>
        public void WriteCsv(StreamWriter sw)
        {
            // Rows and the profile are rebuilt on each call, so one writer can export several
            // times; only the static Recap totals carry over.
            Infos = new List<CsvInfos>();

            this.Lp = new LongProfile();
            this.Lp.LoadTerrainLongProf(branch);
            this.Lp.LoadElevLongProf(branch);
            // Fills missing MaterialInfo on refractions that have a DN, as writeMaterial does,
            // before the subbase is loaded and materials are read from Lp.
            foreach (var r in branch.Refractions)
            {
                if (r.Dn == null) continue;
                if (r.MaterialInfo == null)
                {
                    r.MaterialInfo = CreateMaterialInfo(r.Dn);
                }
            }
            this.Lp.LoadSubbase(branch);

            // The subclass writes its refraction rows first, before the feature sections below.
            this.WriteCsvRefraction();

            //vypočtem terénní hodnoty pro každou terénní křivku
            if (branch.Terrains != null)
            {
                foreach (var r in branch.Terrains)
                {
                    // Terrain rows are added directly, one per terrain entry. FormatString parses
                    // the value, so a terrain text that is not numeric throws here.
                    var info = new CsvInfos
                        {
                            Stationing = r.Stationing,
                            Terrain = FormatString(r.Value, 2),
                            ModiffTerrain = this.Lp.GetModiffTerrain(r.Stationing).ToString("0.00")
                        };
                    double elevBott, elevTop;
                    this.Lp.GetElev(r.Stationing, out elevBott, out elevTop);
                    info.ElevBott = elevBott.ToString("0.00");
                    info.ElevTop = elevTop.ToString("0.00");
                    info.Subbase = this.Lp.GetSubbase(r.Stationing).ToString();
                    // Terrain rows take the terrain Id and the note "T"; later steps may add "N"
                    // or replace the note.
                    info.Id = CsvInfos.ID.terén;
                    info.Description = string.Empty;
                    info.Note = "T";

                    Infos.Add(info);

                }
            }

            //vypočtem odbočky
            if (branch.Supplies != null)
            {
                foreach (var r in branch.Supplies)
                {
                    // A supply joins an existing row within four decimals of its stationing, or
                    // creates a new one. resolveId keeps any Id the row already has.
                    var info = this.getOrCreateInfos(r.Stationing);
                    resolveId(info, CsvInfos.ID.přípojka);
                    // The ".00" is removed from the DN text, so "150.00" shows as "150".
                    info.Description = this.AppendDescription(info.Description, "Odb. " + r.Value + this.sepDash + r.Material + this.sepDash + "DN " + r.DN.Replace(".00", string.Empty));
                }
            }

            //vypočtem křížení
            if (branch.Crossings != null)
            {
                foreach (var r in branch.Crossings)
                {
                    var info = this.getOrCreateInfos(r.Stationing);
                    resolveId(info, CsvInfos.ID.křížení);

                    var splits = r.Value.Split(Properties.Settings.Default.separator);
                    string objectCrossingName;
                    objectCrossingName = FindInDictionary(crossingDic, splits[0], "Křížení");
                    if (objectCrossingName == null)
                    {
                        objectCrossingName = splits[0];
                    }

                    // A negative bottom value is relative to the terrain, so it becomes an
                    // absolute level, e.g. terrain 250.00 with -1.50 gives 248.50.
                    if (splits[2].StartsWith("-"))
                    {
                        var terrain = Lp.GetTerrain(r.Stationing) + TextParser.ParseDouble(splits[2], "Křížení");
                        splits[2] = terrain.ToString("0.00");
                    }

                    string descCross;
                    // A crossing at the first refraction's stationing is labelled as a connection
                    // ("Nap.") and all others as crossings ("Kř.").
                    if (r.Stationing == branch.Refractions[0].Stationing)
                    {
                        descCross = "Nap. ";
                    }
                    else
                    {
                        descCross = "Kř. ";
                    }

                    var descCrossing = descCross + objectCrossingName
                                        + this.sepDash + "DN " + splits[1]
                                        + this.sepDash + "dno " + splits[2];

                    info.Description = this.AppendDescription(info.Description, descCrossing);
                    if (r.Stationing != branch.Refractions[0].Stationing)
                    {
                        // Crossings at the branch start are labelled as connections ("Nap.") and
                        // are not counted in RecapCrossings. The Recap dictionaries must be created
                        // before WriteCsv runs, or this throws.
                        if (!RecapCrossings.ContainsKey(objectCrossingName))
                        {
                            RecapCrossings.Add(objectCrossingName, 1);
                        }
                        else
                        {
                            RecapCrossings[objectCrossingName]++;
                        }
                    }
                }
            }

            //vypočtem napojení na stávající kanalizaci
            foreach (var r in this.branch.Refractions)
            {
                if (r.Connections == null) continue;

                foreach (var c in r.Connections)
                {
                    string name;
                    if (branch.Trunk != null && c.DisplayName == branch.Trunk.DisplayName)
                    {
                        // Trunk connections show the trunk stationing in kilometres, as in
                        // writeConnectionsAsCrossing. The bottom text below uses the connection
                        // elevation directly, so a null elevation leaves "dno " empty.
                        name = string.Format("Nap. {0} - km {1:0.0000}", c.DisplayName, branch.TrunkRefraction.Stationing * 0.001);
                    }
                    else
                    {
                        name = string.Format("Nap. {0} - km 0,000", c.DisplayName);
                    }

                    var info = this.getOrCreateInfos(r.Stationing);
                    var descConn = name + this.sepDash + "DN " + SplitDn(c.Dn)[1] + this.sepDash + "dno " + c.Elevation;
                    info.Description = this.AppendDescription(info.Description, descConn);
                }
            }

            //vypočtem chránicky
            if (this.branch.ProtectionPipes != null)
            {
                foreach (var r in this.branch.ProtectionPipes)
                {
                    // Each pipe adds "name-DN n-length" with the length to one decimal place, e.g.
                    // 12.5 gives "12.5 m".
                    var info = this.getOrCreateInfos(r.Stationing);
                    resolveId(info, CsvInfos.ID.chránička);
                    var splits = r.Value.Split(Properties.Settings.Default.separator);

                    var name = splits[0];

                    var stat = TextParser.ParseDouble(splits[2], "Chránička");
                    info.Description = this.AppendDescription(info.Description, name + this.sepDash + "DN " + splits[1] + this.sepDash + stat.ToString("0.0 m"));
                    // The recap key "CHr. name;DN" adds up lengths, e.g. two 6 m pipes with the
                    // same name and DN give 12.
                    name = "CHr. " + name + this.sepSemicolon + splits[1];
                    if (!RecapProtectPipe.ContainsKey(name))
                    {
                        RecapProtectPipe.Add(name, stat);
                    }
                    else
                    {
                        RecapProtectPipe[name] += stat;
                    }
                }
            }

            #region Material

            //vypočtem materiály
            var materialInfos = this.Lp.GetMaterials(branch);
            // Materials and slopes only annotate rows that already exist, found by rounded
            // stationing; they never create rows.
            for (int i = 0; i < materialInfos.Length; i++)
            {
                this.getInfos(materialInfos[i].Stationing).Material = materialInfos[i].InfoText;
            }

            #endregion

            #region Agriculture

            //vypočtem zemědělské kultury
            if (branch.Agricultures != null)
            {
                foreach (var r in branch.Agricultures)
                {
                    var info = this.getOrCreateInfos(r.Stationing);
                    // A surface row keeps any Id it already has, so a shared stationing may leave
                    // it under another case in the loop below.
                    resolveId(info, CsvInfos.ID.povrch);
                    info.Description = this.AppendDescription(info.Description, "Povrch " + this.FindInDictionary(agriDic, r.Value, "Kultury"));
                }
            }

            #endregion

            #region Cadaster

            //vypočtem katastry
            if (branch.Cadasters != null)
            {
                foreach (var r in branch.Cadasters)
                {
                    var info = this.getOrCreateInfos(r.Stationing);
                    resolveId(info, CsvInfos.ID.katastr);
                    info.Description = this.AppendDescription(info.Description, "Kú. " + r.Value);
                }
            }

            #endregion

            #region Slope

            var slopeInfos = this.Lp.GetSlopes();
            for (int i = 0; i < slopeInfos.Length; i++)
            {
                this.getInfos(slopeInfos[i].Stationing).Slope = slopeInfos[i].InfoText;
            }

            #endregion

            // The loop below takes differences between successive rows of each kind, so it relies
            // on this sort putting the rows in increasing stationing.
            Infos.Sort();
            double length = 0, area = 0, terrA = 0, terrB = 0, stat1 = 0, stat2;
            double lastNoteStat = 0, lastTextStat = 0;
            foreach (var r in Infos)
            {
                // Rows at elevation refractions get "N" added to their note, so a terrain row
                // there reads "TN".
                if (Lp.IsElevRefraction(r.Stationing))
                {
                    r.Note += "N";
                }

                // The branch start (stationing 0, or the branch offset) restarts the material and
                // surface segment origins, so the first segment of each starts there.
                if (r.Stationing == branch.Refractions[0].Stationing)
                {
                    lastTextStat = lastNoteStat = r.Stationing;
                }

                switch (r.Id)
                {
                    case CsvInfos.ID.šachta:
                    case CsvInfos.ID.terén:
                        // Depth here is terrain minus bottom elevation plus subbase. Area is
                        // summed by trapezoids, e.g. depths 2.0 and 3.0 over 10 m add (2+3)/2*10 =
                        // 25 to area and 10 to length. If no terrain or shaft row is at the branch
                        // start, terrA stays 0 for the first segment.
                        if (r.Stationing == branch.Refractions[0].Stationing)
                        {
                            stat1 = r.Stationing;
                            terrA = r.TerrainValue - r.ElevBottValue + r.SubbaseValue;
                        }
                        else
                        {
                            terrB = r.TerrainValue - r.ElevBottValue + r.SubbaseValue;
                            stat2 = r.Stationing - stat1;
                            area += (terrA + terrB) / 2 * stat2;
                            length += stat2;
                            stat1 = r.Stationing;
                            terrA = terrB;
                        }
                        break;
                    // The segment length is this material row's stationing minus the previous
                    // material row's (e.g. 45.0 - 20.0 gives " - 25.0 m"). It is appended to the
                    // description after the recap key is built, so segments of one material and
                    // DN are summed whatever their lengths.
                    case CsvInfos.ID.materiál:
                        var textLength = r.Stationing - lastNoteStat;
                        // The recap key replaces "-DN" with ";" so the material and DN fall in
                        // separate CSV columns.
                        var key = r.Description.Replace(this.sepDash + "DN", new String(this.sepSemicolon, 1));
                        r.Description += " - ";
                        r.Description += textLength.ToString("0.0");
                        r.Description += " m";
                        lastNoteStat = r.Stationing;

                        if (!RecapMaterials.ContainsKey(key))
                        {
                            RecapMaterials.Add(key, textLength);
                        }
                        else
                        {
                            RecapMaterials[key] += textLength;
                        }

                        break;
                    // The surface segment length replaces the note, e.g. 80.0 - 30.0 gives "50.0".
                    // The recap key is the whole merged description, so a row that shares its
                    // stationing with other features gets a separate key.
                    case CsvInfos.ID.povrch:
                        var textLength1 = r.Stationing - lastTextStat;
                        r.Note = textLength1.ToString("0.0");
                        lastTextStat = r.Stationing;

                        key = r.Description;
                        if (!RecapAgricultures.ContainsKey(key))
                        {
                            RecapAgricultures.Add(key, textLength1);
                        }
                        else
                        {
                            RecapAgricultures[key] += textLength1;
                        }

                        break;
                }
            }

            // The last row gets the existing-sewer connection label unless it already has a "Nap."
            // entry; this needs at least one row.
            string desc = Infos[Infos.Count - 1].Description;
            if (string.IsNullOrEmpty(desc) || !desc.Contains("Nap. "))
            {
                Infos[Infos.Count - 1].Description = AppendDescription(desc, "Nap. stáv. kan.");
            }

            // Average depth is area over length, e.g. area 25 over 10 m gives 2.5. It is stored on
            // the first row only, and with zero length the double division gives NaN.
            Infos[0].AverageDepth = area / length;

            // This method only adds to the static totals, so they hold the sums of every branch
            // exported since they were last set.
            RecapAreas += area;
            RecapLenghts += length;

            foreach (var r in this.Infos)
            {
                // Each row's text comes from CsvInfos.ToString, one line per row.
                sw.WriteLine(r.ToString());
            }
        }

        /* new csv */

        protected string AppendDescription(string oldDesc, string newDesc)
        {
            if (string.IsNullOrEmpty(oldDesc)) return newDesc;

            return oldDesc + Properties.Settings.Default.newLineSymbol + newDesc;
        }

        /// <summary>
        /// Returns the row at this stationing, or adds a new one filled from Lp with terrain,
        /// modified terrain, both elevations and subbase at that point.
        /// </summary>
        private CsvInfos getOrCreateInfos(double stationing)
        {
            var info = this.getInfos(stationing);

            if (info == null)
            {
                info = new CsvInfos { Stationing = stationing };
                //spočtení terenu
                info.Terrain = this.Lp.GetTerrain(stationing).ToString("0.00");
                info.ModiffTerrain = this.Lp.GetModiffTerrain(stationing).ToString("0.00");
                //dodat info z elev
                double elevBott, elevTop;
                this.Lp.GetElev(stationing, out elevBott, out elevTop);
                info.ElevBott = elevBott.ToString("0.00");
                info.ElevTop = elevTop.ToString("0.00");
                //dodat info o odskoku
                info.Subbase = this.Lp.GetSubbase(stationing).ToString();
                this.Infos.Add(info);
            }

            return info;
        }

        private CsvInfos getInfos(double stationing)
        {
            // Compares stationings rounded to four decimals, e.g. 12.34561 and 12.34564 both match
            // 12.3456. It returns the first match, or null.
            return this.Infos.Find(i => Math.Round(i.Stationing, 4) == Math.Round(stationing, 4));
        }

        private static void resolveId(CsvInfos inf, CsvInfos.ID id)
        {
            // Only the first Id given to a row is kept, so the order of the sections in WriteCsv
            // decides a shared row's kind.
            if (inf.Id == CsvInfos.ID.nedefinováno)
            {
                inf.Id = id;
            }
        }

        /* end new csv */

        private void createTemplate(XmlElement docElement, XmlDocument curTemplate)
        {
            // Imports design_settings from the chosen template and sets its title to the branch
            // display name. The template must have design_settings under a root named
            // docElementName.
            XmlNode designSettings = this.doc.ImportNode(curTemplate.SelectSingleNode(this.docElementName + "/design_settings"), true);
            docElement.AppendChild(designSettings);
            designSettings.SelectSingleNode("title/labelt").InnerText = branch.DisplayName;
        }

        protected XmlElement CreateXmlElement(string name, string value)
        {
            XmlElement element = this.doc.CreateElement(name);
            element.InnerText = value;
            return element;
        }

        protected string[] SplitDn(string dn)
        {
            // A null DN gives a placeholder pair, so callers reading index 1 get "0.00". A DN
            // without the separator gives a single element.
            if (dn == null)
                return new[] { "X", "0.00" };

            return dn.Split(Properties.Settings.Default.separatorMat);
        }

        /// <summary>
        /// Looks up the trimmed name. On a miss it logs the name to the project board and returns
        /// the untrimmed name, so the result is null only if the dictionary maps to null.
        /// </summary>
        protected string FindInDictionary(Dictionary<string, string> dic, string name, string nameDic)
        {
            var key = name.Trim();
            string value = null;

            if (!dic.TryGetValue(key, out value))
            {
                project.Board.Add("Zkratka <" + name + "> nebyla ve slovníku nalezena.   ");
                value = name;
            }

            return value;
        }

        protected XmlNode FindMaterial(string value)
        {
            // The material dictionary is loaded once per writer and reused on later calls.
            if (this.materials == null)
            {
                this.materials = new XmlDocument();
                this.materials.Load(project.DictionaryOfMaterial);
            }
            XmlNodeList kinds = this.materials.SelectNodes("Material/Druh");

            XmlNode material = null;


            // Takes the first Material/Druh node whose first child's text equals the value
            // exactly.
            foreach (XmlNode t in kinds)
            {
                if (t.FirstChild.InnerText == value)
                {
                    material = t;
                    break;
                }
            }

            // Unlike FindInDictionary, a missing material stops processing with an exception
            // rather than falling back.
            if (material == null)
            {
                throw new LongProfAppException("Zkratka " + value + " nebyla ve slovníku nalezena");
            }

            return material;
        }

        /// <summary>
        /// Called by WriteXml right after writeCommon, whatever operation flags are selected.
        /// </summary>
        abstract protected void WriteRefraction();

        abstract protected void WriteModifTerrain();

        abstract protected void WriteSupplies();

        /// <summary>
        /// Called for each refraction with a DN but no MaterialInfo; the result is stored on the
        /// refraction.
        /// </summary>
        abstract protected MaterialInfo CreateMaterialInfo(string dnText);

        abstract protected XmlNode CreateMaterial(Refraction r);

        /// <summary>
        /// Called by WriteCsv once Lp is loaded, before any feature rows are added.
        /// </summary>
        abstract protected void WriteCsvRefraction();

        /// <summary>
        /// Only swaps commas for points, e.g. "12,5" becomes "12.5"; no parsing or rounding is
        /// done.
        /// </summary>
        public static string FormatNumber(string number)
        {
            return number.Replace(",", ".");
        }

        public static string FormatNumber1(double number)
        {
            // The "#" placeholder drops a leading zero, so 0.5 gives ".5" and 0 gives ".0".
            return number.ToString("#.0", ci);
        }

        /// <summary>
        /// Formats a stationing at the project precision with en-US separators. Any other Precision
        /// value returns null.
        /// </summary>
        public static string FormatNumberBySet(Precision prec, double number)
        {
            string num = null;
            switch (prec)
            {
                case Precision.OneDecimalPlace:
                    num = number.ToString("#.0", ci);
                    break;
                case Precision.TwoDecimalPlaces:
                    num = number.ToString("#.00", ci);
                    break;
            }

            return num;
        }

        public static string FormatNumber2(double number)
        {
            // Rounds to two decimals with "." as the separator, e.g. 248.5 gives "248.50"; values
            // below 1 lose their leading zero, as in ".75".
            return number.ToString("#.00", ci);
        }

        public static string FormatNumber6(double number)
        {
            return number.ToString("#.000000", ci);
        }

        /// <summary>
        /// Parses and formats using the current culture, not ci, e.g. "251.3" with two digits gives
        /// "251.30" under a culture with a "." separator. Text that cannot be parsed throws
        /// LongProfAppException.
        /// </summary>
        public static string FormatString(string value, int digits)
        {
            double result;
            if (!double.TryParse(value, out result))
            {
                throw new LongProfAppException("Text nelze převést na číslo.");
            }

            var dig = new String('0', digits);

            return result.ToString("0." + dig);
        }
        #endregion Member Functions

    }
}
