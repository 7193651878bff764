/*
 * Runs checks, labelling jobs and exports over a CAD drawing of sewer branches, all through the
 * ICadManager taken from the project manager in the constructor. Check methods fetch lines and
 * texts by level name and compare points with ==. They place an error tag at each miss and return
 * the number of misses. Labelling methods walk cepman.Branches, mostly only branches with WorkUp
 * set, and create texts at line or refraction points. Exports write supply data either to an XML
 * file, optionally merged into per-branch .sxml files, or to a spreadsheet, with level names and
 * separators read from settings.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;

using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.CadLib;
using System.ComponentModel;

namespace Bradavex.IM.LongProf.Core
{
    public class Tools
    {
        #region Constructor

        private CEProjectManager cepman;
        private Project project;
        /// <summary>
        /// Taken once from cepm.CadManager; every CAD call in the class goes through it.
        /// </summary>
        private ICadManager cadman;

        /// <summary>
        /// Re-raised from the cad manager's CadReset with this object as sender, so listeners need
        /// not hold the cad manager themselves.
        /// </summary>
        public event EventHandler CadReset;
        private Properties.Settings settings = Properties.Settings.Default;

        /// <summary>
        /// The en-US culture fixes "." as the decimal separator for the stationing and length
        /// strings that use it, whatever the machine culture is.
        /// </summary>
        private static CultureInfo ci = new CultureInfo("EN-us");

        /// <summary>
        /// cepm.CadManager must be non-null, because the constructor subscribes to its CadReset
        /// straight away.
        /// </summary>
        public Tools(Project project, CEProjectManager cepm)
        {
            this.project = project;
            this.cepman = cepm;
            this.cadman = cepm.CadManager;
            cadman.CadReset += new EventHandler(cadman_CadReset);
        }

        void cadman_CadReset(object sender, EventArgs e)
        {
            // The null check skips raising the event when nobody has subscribed.
            if (CadReset != null) CadReset(this, EventArgs.Empty);
        }

        #endregion

        #region CheckTextPlacement

        /// <summary>
        /// Says where a text must sit relative to lines. CheckTextPlacement handles all four
        /// values, while CheckIfLineHasText acts only on OnlyAtStart and OnlyAtEnd.
        /// </summary>
        public enum TextPosition
        {
            Anywhere,
            AnyRefraction,
            OnlyAtStart,
            OnlyAtEnd
        }

        /// <summary>
        /// Uses settings.lvTrasa as the line level and Anywhere as the position.
        /// </summary>
        public int CheckTextPlacement(string textLevelName)
        {
            return CheckTextPlacement(textLevelName, settings.lvTrasa, TextPosition.Anywhere);
        }

        public int CheckTextPlacement(string textLevelName, string trasaLevelName)
        {
            return CheckTextPlacement(textLevelName, trasaLevelName, TextPosition.Anywhere);
        }

        /// <summary>
        /// Returns how many texts on textLevelName break the placement rule against the lines on
        /// trasaLevelName. Each break also gets an error tag on settings.lvErrorTags. An unknown
        /// position returns 0 and places no tags.
        /// </summary>
        public int CheckTextPlacement(string textLevelName, string trasaLevelName, TextPosition position)
        {
            switch (position)
            {
                case TextPosition.Anywhere:
                    return checkTextPlacementOnLines(textLevelName, trasaLevelName);
                case TextPosition.AnyRefraction:
                    return checkTextPlacementAtRefractions(textLevelName, trasaLevelName);
                case TextPosition.OnlyAtStart:
                    return checkTextPlacementAtStart(textLevelName, trasaLevelName);
                case TextPosition.OnlyAtEnd:
                    return checkTextPlacementAtEnd(textLevelName, trasaLevelName);
                default:
                    return 0;
            }
        }
        
        /// <summary>
        /// A text passes when its origin equals any vertex of any line, endpoints included. With 3
        /// texts of which 1 matches, 2 tags are placed and 2 is returned.
        /// </summary>
        private int checkTextPlacementAtRefractions(string textLevelName, string trasaLevelName)
        {
            Line[] trs = cadman.GetLinesByLevelName(trasaLevelName);
            Text[] txts = cadman.GetTextsByLevelName(textLevelName);
            bool[] check = new bool[txts.Length];

            // Create list of all vertices in 'trs' lines
            List<Point> pts = new List<Point>();
            // The vertices of all lines go into one flat list, so each text is compared with every
            // vertex. Repeated points from shared endpoints do not change the result.
            foreach (Line l in trs) {
                foreach (Point p in l.Vertices) {
                    pts.Add(p);
                }
            }

            // check all texts
            for (int i = 0; i < txts.Length; i++)
            {
                foreach (Point p in pts)
                {
                    if (p == txts[i].Origin)
                    {
                        check[i] = true;
                        break;
                    }
                }
            }

            // places NG tags at points without text
            int result = 0;
            // Tags go at the text's own origin, marking the misplaced text.
            for (int j = 0; j < txts.Length; j++)
            {
                if (!check[j])
                {
                    result++;
                    cadman.CreateErrorTags(txts[j].Origin, settings.lvErrorTags);
                }
            }
            return result;
        }

        /// <summary>
        /// A text passes when cadman.PointIsInLine accepts its origin for any line on the trasa
        /// level; any tolerance of that test belongs to the cad manager.
        /// </summary>
        private int checkTextPlacementOnLines(string textLevelName, string trasaLevelName)
        {
            Line[] trs = cadman.GetLinesByLevelName(trasaLevelName);
            Text[] txts = cadman.GetTextsByLevelName(textLevelName);
            bool[] check = new bool[txts.Length];

            // check all texts
            for (int i = 0; i < txts.Length; i++)
            {
                foreach (Line l in trs)
                {
                    if (cadman.PointIsInLine(l, txts[i].Origin))
                    {
                        check[i] = true;
                        break;
                    }
                }
            }

            // places NG tags at points without text
            int result = 0;
            for (int j = 0; j < txts.Length; j++)
            {
                if (!check[j])
                {
                    result++;
                    cadman.CreateErrorTags(txts[j].Origin, settings.lvErrorTags);
                }
            }
            return result;
        }

        /// <summary>
        /// A text passes only when its origin equals some line's StartPoint, so the direction of
        /// each line decides the result.
        /// </summary>
        private int checkTextPlacementAtStart(string textLevelName, string trasaLevelName)
        {
            Line[] trs = cadman.GetLinesByLevelName(trasaLevelName);
            Text[] txts = cadman.GetTextsByLevelName(textLevelName);
            bool[] check = new bool[txts.Length];

            // check all texts
            for (int i = 0; i < txts.Length; i++)
            {
                foreach (Line l in trs)
                {
                    if (txts[i].Origin == l.StartPoint)
                    {
                        check[i] = true;
                        break;
                    }
                }
            }

            // places NG tags at points without text
            int result = 0;
            for(int j = 0; j < txts.Length; j++)
            {
                if (!check[j])
                {
                    result++;
                    cadman.CreateErrorTags(txts[j].Origin, settings.lvErrorTags);
                }
            }
            return result;
        }

        /// <summary>
        /// Same as checkTextPlacementAtStart, but compares against EndPoint.
        /// </summary>
        private int checkTextPlacementAtEnd(string textLevelName, string trasaLevelName)
        {
            Line[] trs = cadman.GetLinesByLevelName(trasaLevelName);
            Text[] txts = cadman.GetTextsByLevelName(textLevelName);
            bool[] check = new bool[txts.Length];

            // check all texts
            for (int i = 0; i < txts.Length; i++)
            {
                foreach (Line l in trs)
                {
                    if (txts[i].Origin == l.EndPoint)
                    {
                        check[i] = true;
                        break;
                    }
                }
            }

            // places NG tags at points without text
            int result = 0;
            for (int j = 0; j < txts.Length; j++)
            {
                if (!check[j])
                {
                    result++;
                    cadman.CreateErrorTags(txts[j].Origin, settings.lvErrorTags);
                }
            }
            return result;
        }

        #endregion

        #region CheckIfLineHasText

        /// <summary>
        /// Checks from the lines' side: counts the lines on lineLevelName whose start or end point
        /// has no text with a matching origin, and tags each one. Anywhere and AnyRefraction return
        /// 0 and place no tags.
        /// </summary>
        public int CheckIfLineHasText(string textLevelName, string lineLevelName, TextPosition position)
        {
            switch (position)
            {
                case TextPosition.Anywhere:
                    // nekontroluje se
                    return 0;
                case TextPosition.AnyRefraction:
                    // nekontroluje se
                    return 0;
                case TextPosition.OnlyAtStart:
                    return checkIfLineHasTextAtStart(textLevelName, lineLevelName);
                case TextPosition.OnlyAtEnd:
                    return checkIfLineHasTextAtEnd(textLevelName, lineLevelName);
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Tags go at the line's StartPoint, where the missing text belongs. One text can satisfy
        /// several lines that share a start point.
        /// </summary>
        private int checkIfLineHasTextAtStart(string textLevelName, string lineLevelName)
        {
            Line[] lns = cadman.GetLinesByLevelName(lineLevelName);
            bool[] check = new bool[lns.Length];
            Text[] txts = cadman.GetTextsByLevelName(textLevelName);

            for (int i = 0; i < lns.Length; i++)
            {
                foreach (Text txt in txts)
                {
                    if (lns[i].StartPoint == txt.Origin)
                    {
                        check[i] = true;
                        break;
                    }
                }
            }

            // places NG tags at points without text
            int result = 0;
            for(int j = 0; j < lns.Length; j++)
            {
                if (!check[j])
                {
                    result++;
                    cadman.CreateErrorTags(lns[j].StartPoint, settings.lvErrorTags);
                }
            }
            return result;
        }

        /// <summary>
        /// Same as the start variant, using EndPoint for both the match and the tag.
        /// </summary>
        private int checkIfLineHasTextAtEnd(string textLevelName, string lineLevelName)
        {
            Line[] lns = cadman.GetLinesByLevelName(lineLevelName);
            bool[] check = new bool[lns.Length];
            Text[] txts = cadman.GetTextsByLevelName(textLevelName);

            for (int i = 0; i < lns.Length; i++)
            {
                foreach (Text txt in txts)
                {
                    if (lns[i].EndPoint == txt.Origin)
                    {
                        check[i] = true;
                        break;
                    }
                }
            }

            // places NG tags at points without text
            int result = 0;
            for (int j = 0; j < lns.Length; j++)
            {
                if (!check[j])
                {
                    result++;
                    cadman.CreateErrorTags(lns[j].EndPoint, settings.lvErrorTags);
                }
            }
            return result;
        }

        #endregion

        #region CadMan wrappers


        /// <summary>
        /// The wrappers below pass straight through to the cad manager, so callers need only this
        /// class.
        /// </summary>
        public void PlaceText(string txt)
        {
            cadman.PlaceText(txt);
        }

        public void CadDefaultCommnad()
        {
            cadman.CadDefaultCommand();
        }

        public void RefreshViews()
        {
            cadman.RefreshView();
        }

        public void SendCommand(string name)
        {
            cadman.SendCommand(name);
        }
              
        public void CreateLevel(string name, int color, int weight)
        {
            cadman.CreateLevel(name, color, weight);
        }

        public bool LevelExists(string levelName)
        {
            return cadman.LevelExists(levelName);
        }

        /// <summary>
        /// The random number lies between 0 and 999999 and is zero-padded to seven digits, so 4217
        /// gives lplv0004217.csv in the project's destination folder. File.Copy is called without
        /// overwrite and throws if that name already exists. The copy is deleted right after the
        /// import command is sent.
        /// </summary>
        public void ImportLevels(string sourceLevelsFile)
        {
            // for sure I need unique filename
            // I Know, it is bad idea
            // but:
            //    - When the user runs over the same macro twice on the same project,
            //      he overwrites the previous file - no problem.
            //    - When the user runs the macro 2 times after each other,
            //      the bentley cannot copy the same files
            //      because of ACS it will be not finnish at the 2 run
            //      - the 3 run works.
            Random rd = new Random();
            string lvsFile = Path.Combine(project.DestinationFolder, string.Format("lplv{0:0000000}.csv", rd.Next(1000000)));

            // doing the job first
            File.Copy(sourceLevelsFile, lvsFile);
            SendCommand("LEVEL LIBRARY IMPORT " + lvsFile);

            // clean up for not duplicate file
            File.Delete(lvsFile);
        }

        #endregion
        #region CadCode

        /// <summary>
        /// For each line, takes the value of the first text whose origin equals one endpoint and
        /// creates a copy at the other endpoint; passing false for copyFromStartToEnd reverses the
        /// direction. Lines with no text at the source endpoint are skipped. An existing text at
        /// the destination is not looked for.
        /// </summary>
        public void CopyTextOnLine(string lineLevelName, string textLevelName, bool copyFromStartToEnd)
        {
            Line[] lns = cadman.GetLinesByLevelName(lineLevelName);
            Text[] txts = cadman.GetTextsByLevelName(textLevelName);

            foreach (Line ln in lns)
            {
                Point first, second;
                if (copyFromStartToEnd)
                {
                    first = ln.StartPoint;
                    second = ln.EndPoint;
                }
                else
                {
                    first = ln.EndPoint;
                    second = ln.StartPoint;
                }
                string newText = findTextOnLine(txts, first);
                if (newText != null)
                    cadman.CreateText(newText, second);
            }
        }

        /// <summary>
        /// Labels line points on lineLevelName that have no text on textLevelName yet. The level
        /// command is sent before any text is created. Points that already carry a text come from
        /// the origins of the existing texts and are skipped.
        /// </summary>
        public void DescribeRefractions(string lineLevelName, string textLevelName, string prefix, bool numbered)
        {
            cadman.SendCommand("LV=" + Levels.LomOzn);

            // get used points
            Text[] previous = cadman.GetTextsByLevelName(textLevelName);
            List<Point> usedPoints = new List<Point>();
            foreach (Text p in previous) usedPoints.Add(p.Origin);

            // get all lines
            Line[] lns = cadman.GetLinesByLevelName(lineLevelName);
            int refnum = 0;

            // Numbered mode labels the endpoints of all lines first, then the interior vertices,
            // counting up from 1. For example, with prefix "L", line A has three vertices and line
            // B starts where A ends. A's start gets L1, A's end L2, B's start is skipped, B's end
            // gets L3, and A's middle vertex L4.
            if (numbered)
            {
                // numbered nabezniky
                foreach (Line ln in lns) {
                    if (!usedPoints.Contains(ln.StartPoint))
                    {
                        cadman.CreateText(string.Format("{0}{1}", prefix, ++refnum), ln.StartPoint);
                        // Recording each labelled endpoint stops a shared endpoint of a later line
                        // from getting a second number.
                        usedPoints.Add(ln.StartPoint);
                    }
                    if (!usedPoints.Contains(ln.EndPoint))
                    {
                        cadman.CreateText(string.Format("{0}{1}", prefix, ++refnum), ln.EndPoint);
                        usedPoints.Add(ln.EndPoint);
                    }
                }

                foreach(Line ln in lns)
                {
                    // Indices 1 to Length-2 cover interior vertices only, so a two-vertex line has
                    // none. Labelled interior vertices are not added to usedPoints.
                    for(int i = 1;i<ln.Vertices.Length-1;i++)
                    {
                        if (!usedPoints.Contains(ln.Vertices[i]))
                        {
                            cadman.CreateText(string.Format("{0}{1}", prefix, ++refnum), ln.Vertices[i]);
                        }
                    }
                }
            }
            else
            {
                // nepocitane nabezniky
                foreach (Line ln in lns)
                {
                    // Unnumbered mode labels only interior vertices, each with the bare prefix,
                    // and leaves endpoints unlabelled.
                    for (int i = 1; i < ln.Vertices.Length - 1; i++)
                    {
                        if (!usedPoints.Contains(ln.Vertices[i]))
                        {
                            cadman.CreateText(prefix, ln.Vertices[i]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the Value of the first text, in array order, whose origin equals pt, or null
        /// when no text matches.
        /// </summary>
        private string findTextOnLine(Text[] txts, Point pt)
        {
            foreach (Text t in txts) if (t.Origin == pt) return t.Value;
            return null;
        }

        /// <summary>
        /// These read settings on every access, so they follow the current settings values.
        /// </summary>
        public string RefractionUnsignedName
        {
            get { return settings.unsignedRefractionName; }
        }

        public string RefractionSkipName
        {
            get { return settings.skipRefractionName; }
        }

        public string RefractionInvisibleName
        {
            get { return settings.invisibleRefractonName; }
        }

        #region Supplies

        /// <summary>
        /// Replaces every text on Levels.PripojkyOzn with one label per line on Levels.Pripojky,
        /// placed at the line's end point. Each label is "PX", material and dn joined by
        /// settings.separatorStr, so every label gets the same material and dn.
        /// </summary>
        public void SuppliesMark(string material, string dn)
        {
            // clear
            cadman.DeleteTextsInLevels(Levels.PripojkyOzn);

            // write
            Line[] suppliesLines = cadman.GetLinesByLevelName(Levels.Pripojky);

            foreach (Line l in suppliesLines)
            {
                cadman.CreateText("PX" + settings.separatorStr + material + settings.separatorStr + dn, l.EndPoint);
            }
        }

        /// <summary>
        /// Numbers the supplies of work-up branches in one sequence across branches, in
        /// cepman.Branches order, starting at i; the caller's variable is not changed. With prefix
        /// "P", i = 1 and a DN of "150.00", the first label is P1~&lt;material&gt;~150. Replace
        /// strips every ".00" in the DN, not only a trailing one.
        /// </summary>
        public void SuppliesMark(string prefix, int i)
        {
            // clear
            cadman.DeleteTextsInLevels(Levels.PripojkyOzn);

            // write
            foreach (Branch b in cepman.Branches)
            {
                if (b.WorkUp && b.Supplies != null)
                {
                    foreach(SupplyInfo si in b.Supplies)
                    {
                        cadman.CreateText(string.Format("{0}{1}~{2}~{3}", prefix, i++, si.Material, si.DN.Replace(".00", string.Empty)), si.Line.EndPoint);
                    }
                }
            }
        }

        /// <summary>
        /// Writes each supply's stationing in kilometres at its line's StartPoint, so 1234.5
        /// becomes "1.2345" in the fixed culture. When FindRefractionByStationing finds a
        /// refraction at that stationing, the four-argument CreateText overload also receives the
        /// refraction point and true.
        /// </summary>
        public void SupliesStationing()
        {
            // write
            foreach (Branch b in cepman.Branches)
            {
                if (b.WorkUp && b.Supplies != null)
                {
                    foreach (SupplyInfo si in b.Supplies)
                    {
                        Refraction refr = cepman.FindRefractionByStationing(b, si.Stationing);
                        if (refr == null)
                        {
                            // Přípojky nejsou kótovány proti ostření.
                            cadman.CreateText((si.Stationing * 0.001).ToString("0.0000", ci), si.Line.StartPoint);
                        }
                        else
                        {
                            // Přípojky jsou kótovány proti ostření.
                            cadman.CreateText((si.Stationing * 0.001).ToString("0.0000", ci), si.Line.StartPoint, refr.Point, true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Labels each supply with its value, material, DN and line length to one decimal, placed
        /// between the line's start point and its second vertex. Vertices[1] needs every supply
        /// line to have at least two vertices.
        /// </summary>
        public void SuppliesDescription()
        {
            // write
            foreach (Branch b in cepman.Branches)
            {
                if (b.WorkUp && b.Supplies != null)
                {
                    foreach (SupplyInfo si in b.Supplies)
                    {
                        cadman.CreateText(string.Format("{0}-{1} {2}-{3:0.0} m", si.Value, si.Material, si.DN.Replace(".00",String.Empty), si.Line.Length), si.Line.StartPoint, si.Line.Vertices[1]);
                    }
                }
            }
        }
        
        #endregion

        #region Trunks

        /// <summary>
        /// For each work-up branch with a trunk, writes one text at the branch's first refraction.
        /// The text joins the trunk name, " km " with TrunkRefraction's stationing in kilometres to
        /// four decimals, the DN part of DnAtIndex, and ElevBottom, using settings.separatorStr.
        /// </summary>
        public void TrunksDescriptions()
        {
            foreach (Branch b in cepman.Branches)
            {
                if (b.WorkUp && b.Trunk != null)
                {
                    // nazev
                    string name = b.Trunk.Name;
                    string km = (b.TrunkRefraction.Stationing * 0.001).ToString("0.0000", ci);
                    // Splitting on separatorMat and taking index 1 gives the part after the first
                    // separator; a value without a separator throws here.
                    string dn = b.Trunk.DnAtIndex(b.TrunkRefractionIndex).Split(settings.separatorMat)[1];
                    string dno = b.TrunkRefraction.ElevBottom;
                    cadman.CreateText(name + " km " + km + settings.separatorStr + dn + settings.separatorStr + dno, b.FirstRefraction.Point);
                }
            }
        }

        #endregion

        #region XML

        /// <summary>
        /// Builds a sewer/topology document with one sew_innpiece per supply of each work-up branch
        /// and saves it to filename. When exportToLongProf is true, it then merges those pieces
        /// into the per-branch .sxml files in the same folder.
        /// </summary>
        public void SuppliesExportToXml(string filename, bool exportToLongProf)
        {
            // create file
            XmlDocument xmlDoc = new XmlDocument();
            // create declaration
            xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0", "windows-1250", null));
            // create root
            XmlElement root = xmlDoc.CreateElement("sewer");
            // create topology
            XmlElement top = xmlDoc.CreateElement("topology");
            // prepare data
            foreach (Branch b in cepman.Branches)
            {
                if (b.WorkUp && b.Supplies != null)
                {
                    foreach (SupplyInfo si in b.Supplies)
                    {
                        // create pipeline
                        XmlElement pipe = xmlDoc.CreateElement("sew_innpiece");
                        XmlAttribute uid = xmlDoc.CreateAttribute("sew");
                        uid.InnerText = b.Name;
                        pipe.Attributes.Append(uid);
                        // create elements
                        // stationing element
                        XmlElement staEl = xmlDoc.CreateElement("stationing");
                        // Stationing and length use the fixed culture and one decimal, so 1234.56
                        // becomes "1234.6".
                        staEl.InnerText = si.Stationing.ToString("0.0", ci);
                        pipe.AppendChild(staEl);
                        // orientation element
                        string angle = (si.Angle <= 180) ? "62" : "60";
                        XmlElement angEl = xmlDoc.CreateElement("orientation");
                        angEl.InnerText = angle;
                        pipe.AppendChild(angEl);
                        // DN element
                        XmlElement dnEl = xmlDoc.CreateElement("dn");
                        dnEl.InnerText = si.DN;
                        pipe.AppendChild(dnEl);
                        // inflow element
                        XmlElement infEl = xmlDoc.CreateElement("flow");
                        // A null or empty inflow is written as "0.00", so the flow element is
                        // never empty.
                        infEl.InnerText = (String.IsNullOrEmpty(si.Inflow)) ? "0.00" : si.Inflow;
                        pipe.AppendChild(infEl);
                        // name element
                        XmlElement namEl = xmlDoc.CreateElement("name");
                        namEl.InnerText = si.Value;
                        pipe.AppendChild(namEl);
                        // lenght element
                        XmlElement lenEl = xmlDoc.CreateElement("length");
                        lenEl.InnerText = si.Line.Length.ToString("0.0", ci);
                        pipe.AppendChild(lenEl);
                        // add pipeline to topology
                        top.AppendChild(pipe);
                    }
                }
            }
            root.AppendChild(top);
            xmlDoc.AppendChild(root);
            xmlDoc.Save(filename);

            // load it into LongProf as well
            if (exportToLongProf)
            {
                // get uids
                List<string> trunknames = new List<string>();
                // Distinct branch names are collected from the saved document, so each target file
                // is opened and saved once even when its branch has many supplies.
                foreach (XmlNode n in xmlDoc.SelectNodes("/sewer/topology/sew_innpiece"))
                {
                    XmlAttribute att = n.Attributes["sew"];
                    if (!trunknames.Contains(att.Value))
                        trunknames.Add(att.Value);
                }

                // modify only this part
                foreach (String u in trunknames)
                {
                    // open existing          
                    XmlDocument targetDoc = new XmlDocument();
                    // With no resolver, Load does not fetch external DTDs or entities that the
                    // target file refers to.
                    targetDoc.XmlResolver = null;
                    // The target is "<branch name>.sxml" in the export file's folder, and Load
                    // throws if that file does not exist.
                    string lpsxml = Path.Combine(Path.GetDirectoryName(filename), u + ".sxml");
                    targetDoc.Load(lpsxml);

                    // get target node
                    XmlNode targetNode = targetDoc.SelectSingleNode("/sewer/topology");

                    // add supplies
                    foreach (XmlNode n in xmlDoc.SelectNodes("/sewer/topology/sew_innpiece"))
                    {
                        // Each imported copy loses its sew attribute and its length element before
                        // insertion, so the target receives only stationing, orientation, dn, flow
                        // and name. InsertAfter the current LastChild appends at the end. When
                        // topology is empty, LastChild is null and InsertAfter puts the node
                        // first.
                        if (n.Attributes["sew"].Value != u) continue;
                        XmlNode newNode = targetDoc.ImportNode(n, true);
                        newNode.Attributes.Remove(newNode.Attributes["sew"]);
                        newNode.RemoveChild(newNode.SelectSingleNode("length"));
                        targetNode.InsertAfter(newNode, targetNode.LastChild);
                    }

                    // save
                    targetDoc.Save(lpsxml);
                }
            }
        }

        #endregion

        #region XLS

        /// <summary>
        /// Writes a header at row 0, then one row per supply of each work-up branch from row 1 on.
        /// A LongProfile is loaded per branch so GetElev can read the elevations at each supply's
        /// stationing. The DNO column receives elevCenter, formatted with the current culture
        /// rather than ci. KM is the stationing in kilometres rounded to four places, and DL is the
        /// line length rounded to one.
        /// </summary>
        public void SuppliesExportToXls(string fileName)
        {
            var stream = new FileStream(fileName, FileMode.Create);
            var writer = new ExcelWriter(stream);
            writer.BeginWrite();

            // column names
            int rowNum = 0;
            writer.WriteCell(rowNum, 0, "STOKA");
            writer.WriteCell(rowNum, 1, "KM");
            writer.WriteCell(rowNum, 2, "DNO");
            writer.WriteCell(rowNum, 3, "OZN");
            writer.WriteCell(rowNum, 4, "DN");
            writer.WriteCell(rowNum, 5, "DL");

            foreach(Branch b in cepman.Branches)
            {
                if (b.WorkUp && b.Supplies != null)
                {
                    LongProfile  lngprf = new LongProfile();
                    lngprf.LoadElevLongProf(b);
                    foreach(SupplyInfo si in b.Supplies)
                    {
                        double elevCenter, elevBottom;
                        lngprf.GetElev(si.Stationing, out elevCenter, out elevBottom);

                        // write data
                        rowNum++;
                        writer.WriteCell(rowNum, 0, b.Name);
                        writer.WriteCell(rowNum, 1, Math.Round(si.Stationing * 0.001, 4));
                        writer.WriteCell(rowNum, 2, elevCenter.ToString("0.00"));
                        writer.WriteCell(rowNum, 3, si.Value);
                        writer.WriteCell(rowNum, 4, si.DN.Replace(".00", String.Empty));
                        writer.WriteCell(rowNum, 5, Math.Round(si.Line.Length, 1));
                    }
                }
            }

            // EndWrite runs while the stream is still open, so the writer can finish its output
            // before Close.
            writer.EndWrite();
            stream.Close();
        }
        #endregion

        #region Branches

        /// <summary>
        /// Writes one label per branch between its first and second refraction points, or only for
        /// work-up branches when onlyWorkUp is true. An empty Refractions array throws when the
        /// last refraction is read.
        /// </summary>
        public void BranchDescription(bool onlyWorkUp)
        {
            foreach (Branch b in cepman.Branches)
            {
                if (!onlyWorkUp || b.WorkUp)
                {
                    Refraction last = b.Refractions[b.Refractions.Length - 1];
                    string[] material_dn;
                    try
                    {
                        material_dn = last.Dn.Split(Properties.Settings.Default.separatorMat);
                    }
                    catch
                    {
                        // Any exception from reading last.Dn, such as a null Dn, is turned into a
                        // LongProfAppException that names the branch.
                        throw new LongProfAppException("Nelze zjistit materiál a profil větve " + b.DisplayName, "Operaci nelze provést.");
                    }
                    // Work-up branches take their length from the last refraction's stationing;
                    // other branches ask the cad manager for the length of element b.ID.
                    double length = (b.WorkUp) ? last.Stationing : cadman.GetLenght(b.ID);
                    // The DN of the last refraction must contain the material separator; Split
                    // itself never throws, so a value without one fails here with an index error
                    // rather than in the catch above.
                    string text = string.Format("{0}-{1} {2}-{3:0.0} m", b.DisplayName, material_dn[0], material_dn[1].Replace(".00", String.Empty), length);

                    cadman.CreateText(text, b.FirstRefraction.Point, b.SecondRefraction.Point);
                }
            }
        }

        #endregion
        #region Export

        public string[] GetLevels()
        {
            return cadman.GetLevelList();
        }

        #endregion

        #region Cad attachmets

        // manipulace s podkladem
        public int AttachmentsCount()
        {
            return cadman.AttachmentsCount();
        }

        public void AddAttachment(String file)
        {
            cadman.AddAttachment(file);
        }

        /// <summary>
        /// Unpacks the two corner points returned by the cad manager into separate coordinates.
        /// </summary>
        public void GetAttachmentBounds(int index, out double AX, out double AY, out double BX, out double BY)
        {
            Point A, B;
            cadman.GetAttachmentBounds(index, out A, out B);

            AX = A.X;
            AY = A.Y;
            BX = B.X;
            BY = B.Y;
        }

        /// <summary>
        /// Moves cad attachment.
        /// </summary>
        /// <param name="index">Index of attachment starting from 0</param>
        /// <param name="xOffset">Offset according X axis</param>
        /// <param name="yOffset">Offset according Y axis</param>
        public void MoveAttachment(int index, double xOffset, double yOffset)
        {
            cadman.MoveAttachment(index, xOffset, yOffset);
        }

        /// <summary>
        /// The two corners are sent as data points after the command, A first and then B.
        /// </summary>
        public void PlaceRectangle(double Ax, double Ay, double Bx, double By)
        {
            Point A = new Point(Ax, Ay);
            Point B = new Point(Bx, By);
            cadman.SendCommand("PLACE BLOCK ICON");
            cadman.SendDataPoint(A);
            cadman.SendDataPoint(B);
        }

        /// <summary>
        /// Sends a fixed sequence: a fence block from A to B, FENCE DELETE, the overlap lock, a
        /// data point at A, and a new fence block command. The data points go out between commands,
        /// so moving a call changes which command receives them.
        /// </summary>
        public void FenceDeleteOverlap(double Ax, double Ay, double Bx, double By)
        {
            Point A = new Point(Ax, Ay);
            Point B = new Point(Bx, By);
            cadman.SendCommand("PLACE FENCE BLOCK");
            cadman.SendDataPoint(A);
            cadman.SendDataPoint(B);
            cadman.SendCommand("FENCE DELETE");
            cadman.SendCommand("LOCK FENCE OVERLAP");
            cadman.SendDataPoint(A);
            cadman.SendCommand("PLACE FENCE BLOCK");
        }

        #endregion

        #region Elevations and slopes

        /// <summary>
        /// Passes the Dno and RT levels and the error tag level to the cad manager and returns its
        /// count unchanged.
        /// </summary>
        public int ConvertRelativeElevToAbsolute()
        {
            return cadman.ConvertRelativeElevToAbsolute(Levels.Dno, Levels.RT, Properties.Settings.Default.lvErrorTags);
        }

        /// <summary>
        /// For each work-up branch, GetSectionDescribtion runs with the given precision before the
        /// loop reads NextSectionSlope and NextSectionLenght. A branch with n refractions yields
        /// n-1 sections, and each section gets two texts placed between refraction i and i+1.
        /// </summary>
        public void WriteSlopeToSituation(Precision precision)
        {
            foreach (Branch b in cepman.Branches)
            {
                if (b.WorkUp)
                {
                    b.GetSectionDescribtion(precision);
                    for (int i = 0; i < b.Refractions.Length - 1; i++)
                    {
                        // slope and length of the section
                        string slope = string.Format("{0:0.00} - {1:0.0}", b.Refractions[i].NextSectionSlope * 1000, b.Refractions[i].NextSectionLenght);
                        // The slope is shown per mille in the current culture, so a slope of
                        // 0.0125 with a length of 42.37 gives "12.50 - 42.4".
                        cadman.CreateText(slope, b.Refractions[i].Point, b.Refractions[i + 1].Point);

                        // profile of the section
                        string[] material_dn = b.DnAtStationing(b.Refractions[i].Stationing + 0.5).Split(Properties.Settings.Default.separatorMat);
                        // Looking up the DN 0.5 past the section's start stationing reads a value
                        // inside section i rather than exactly at its start refraction. Index 1 is
                        // the part after the material separator.
                        cadman.CreateText(material_dn[1], b.Refractions[i].Point, b.Refractions[i + 1].Point);
                    }
                }
            }
        }

        #endregion

        #endregion
    }
}
