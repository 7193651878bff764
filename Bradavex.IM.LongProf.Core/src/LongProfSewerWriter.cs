/*
 * Writes one branch of a longitudinal profile as a sewer XML document (root "sewer", extension
 * ".sxml") and as CSV rows, by overriding the hooks of LongProfWriter. WriteRefraction walks
 * branch.Refractions in order and appends a terrain or manhole node for each one to
 * "sewer/topology". WriteModifTerrain and WriteSupplies append further nodes to the same topology
 * node. createManhole stores the MaterialInfo from CreateMaterialInfo on the refraction whenever
 * it has a Dn. CreateMaterial and WriteCsvRefraction read that stored value back, so they see it
 * only for refractions that have already been through createManhole.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Xml;
using System.Linq;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    public class LongProfSewerWriter : LongProfWriter
    {
        /// <summary>
        /// Name given to the extra connection element that carries a manhole's own inflow (r.Flow),
        /// set apart from real connections to other branches.
        /// </summary>
        String inflowMark = "(Q)";

        /// <summary>
        /// Sets the root element name and file extension that the base writer uses for the document
        /// it creates.
        /// </summary>
        public LongProfSewerWriter(Branch branch, Project project, Dictionary<String, String> crossDic
                                            , Dictionary<String, String> materialDic, Dictionary<String, String> agriDic)
            :base(branch, project, crossDic, materialDic, agriDic)
        {
            docElementName = "sewer";
            fileExtension = ".sxml";
        }

        /// <summary>
        /// Refractions named with the skip setting produce nothing. The unsigned name produces a
        /// plain terrain node through the base CreateTerrain, and every other name produces a
        /// manhole, in branch order.
        /// </summary>
        protected override void WriteRefraction()
        {
            // The path is written out here rather than built from docElementName, so it must stay
            // in step with the "sewer" root set in the constructor.
            XmlNode topology = doc.SelectSingleNode("sewer/topology");

            foreach (Refraction refrac in branch.Refractions)
            {
                if (refrac.Name == Properties.Settings.Default.skipRefractionName)
                {
                    continue;
                }

                if (refrac.Name == Properties.Settings.Default.unsignedRefractionName)
                {
                    XmlNode terrain = CreateTerrain(refrac);
                    topology.AppendChild(terrain);
                }
                else
                {
                    topology.AppendChild(createManhole(refrac));
                }
            }
        }

        /// <summary>
        /// Child elements are appended in a fixed order: stationing, name, terrain, pipe levels,
        /// subbase, cover, angle, margins, connections, then the own-inflow connection.
        /// </summary>
        private XmlNode createManhole(Refraction r)
        {
            XmlElement manhole = doc.CreateElement("manhole");

            XmlElement stationing = doc.CreateElement("stationing");
            stationing.InnerText = FormatNumberBySet(project.Precision, r.Stationing);
            manhole.AppendChild(stationing);
            XmlElement name = doc.CreateElement("name");

            // A name containing the separator marks an atypical manhole. Its parts are [0] name,
            // [1] upper margin, [2] lower margin and an optional [3] lower level; for example the
            // parts S5, 0.5 and 0.6 give name S5 with margins 0.5 and 0.6.
            bool atypManhole = r.Name.Contains(Properties.Settings.Default.separatorStr);
            String[] atypR = null;
            if (!atypManhole)
            {
                name.InnerText = r.Name;
            }
            else
            {
                atypR = r.Name.Split(Properties.Settings.Default.separator);
                name.InnerText = atypR[0];
            }
            manhole.AppendChild(name);

            // With the ModifTerrains flag both natural and modified terrain are written; without
            // it, only the base terrain element is written.
            if ((project.SelectedOperations & Operations.ModifTerrains) == Operations.ModifTerrains)
            {
                createTerrainAndModifTerrain(r, manhole);
            }
            else
            {
                CreateTerrain(r.Terrain, manhole);
            }

            // When only one of top or bottom is known, it is written for both levels. When both
            // are null, no pipe level element is written at all.
            if (r.ElevTop != null && r.ElevBottom != null)
            {
                XmlElement elevationTop = doc.CreateElement("pipe_top_level");
                elevationTop.InnerText = FormatNumber(r.ElevTop);
                manhole.AppendChild(elevationTop);

                XmlElement elevationBot = doc.CreateElement("pipe_bott_level");
                elevationBot.InnerText = FormatNumber(r.ElevBottom);
                manhole.AppendChild(elevationBot);
            }
            else if (r.ElevTop != null && r.ElevBottom == null)
            {
                XmlElement elevationTop = doc.CreateElement("pipe_top_level");
                elevationTop.InnerText = FormatNumber(r.ElevTop);
                manhole.AppendChild(elevationTop);

                XmlElement elevationBot = doc.CreateElement("pipe_bott_level");
                elevationBot.InnerText = FormatNumber(r.ElevTop);
                manhole.AppendChild(elevationBot);
            }
            else if (r.ElevTop == null && r.ElevBottom != null)
            {
                XmlElement elevationTop = doc.CreateElement("pipe_top_level");
                elevationTop.InnerText = FormatNumber(r.ElevBottom);
                manhole.AppendChild(elevationTop);

                XmlElement elevationBot = doc.CreateElement("pipe_bott_level");
                elevationBot.InnerText = FormatNumber(r.ElevBottom);
                manhole.AppendChild(elevationBot);
            }

            // Has a side effect: the MaterialInfo is kept on the refraction for CreateMaterial and
            // the CSV export. CreateMaterialInfo throws when the dictionary holds no matching
            // profile.
            if (r.Dn != null)
            {
                r.MaterialInfo = CreateMaterialInfo(r.Dn);
                
                XmlElement subbase = doc.CreateElement("subbase");
                subbase.InnerText = FormatNumber(r.MaterialInfo.Subbase);
                manhole.AppendChild(subbase);
            }

            // Cover elevation is written only when the Covers operation is selected and the
            // refraction has a cover value.
            if ((project.SelectedOperations & Operations.Covers) == Operations.Covers && r.Cover != null)
            {
                XmlElement cover = doc.CreateElement("cover_elevation");
                cover.InnerText = FormatNumber(r.Cover);
                manhole.AppendChild(cover);
            }
            
            XmlElement angle = doc.CreateElement("angle");
            angle.InnerText = FormatNumber1(r.Angle);
            manhole.AppendChild(angle);

            // The invisible prefix is tested before the atypical case, so an invisible name that
            // also contains the separator gets zero margins and no atyp element.
            if (r.Name.StartsWith(Properties.Settings.Default.invisibleRefractonName))
            {
                XmlElement upperMargin = doc.CreateElement("upper_margin");
                upperMargin.InnerText = "0.00";
                manhole.AppendChild(upperMargin);

                XmlElement lowerMargin = doc.CreateElement("lower_margin");
                lowerMargin.InnerText = "0.00";
                manhole.AppendChild(lowerMargin);
            }
            else if (atypManhole)
            {
                double endUp = 0, endDown = 0, endManholeLevel = 0;
                bool err = false;
                // At least three parts are required, and the first three are parsed. A fourth part
                // is optional but must parse if present, and any parts after the fourth are
                // ignored.
                if (atypR.Length < 3)
                {
                    err = true;
                }
                else
                {
                    // The dimensions may have a decimal comma or dot, whatever the culture.
                    if(!TextParser.TryParseDouble(atypR[1], out endUp) || !TextParser.TryParseDouble(atypR[2], out endDown))
                    {
                        err = true;
                    }
                    if(atypR.Length >= 4 && !TextParser.TryParseDouble(atypR[3], out endManholeLevel))
                    {
                        err = true;
                    }
                }
                if(err)
                {
                    // Any missing or unparsable dimension aborts the whole write with
                    // LongProfAppException naming the refraction.
                    throw new LongProfAppException("Nelze získat rozměry atypické šachty " + r.Name);
                }

                XmlElement upperMargin = doc.CreateElement("upper_margin");
                upperMargin.InnerText = FormatNumber2(endUp);
                manhole.AppendChild(upperMargin);

                XmlElement lowerMargin = doc.CreateElement("lower_margin");
                lowerMargin.InnerText = FormatNumber2(endDown);
                manhole.AppendChild(lowerMargin);

                XmlElement atyp = doc.CreateElement("atyp");
                atyp.InnerText = "1";
                manhole.AppendChild(atyp);

                if (atypR.Length >= 4)
                {
                    XmlElement lowerLevel = doc.CreateElement("lower_level");
                    lowerLevel.InnerText = FormatNumber1(endManholeLevel);
                    manhole.AppendChild(lowerLevel);
                }
            }

            // Each connection's bottom_level falls back to "0" when it has no elevation. Its dn is
            // the second part of SplitDn, the same split CreateMaterialInfo uses.
            foreach (Connection c in r.Connections)
            {
                XmlElement conn = doc.CreateElement("connection");

                XmlElement nameConn = doc.CreateElement("name");
                nameConn.InnerText = c.DisplayName;
                conn.AppendChild(nameConn);

                XmlElement levelBottom = doc.CreateElement("bottom_level");
                levelBottom.InnerText = c.Elevation != null ? FormatNumber(c.Elevation) : "0";
                conn.AppendChild(levelBottom);

                XmlElement nameDn = doc.CreateElement("dn");
                nameDn.InnerText = SplitDn(c.Dn)[1];
                conn.AppendChild(nameDn);

                XmlElement flow = doc.CreateElement("flow");
                // Looks the connection up again by name through the branch indexer. If none is
                // found, the flow element stays empty; otherwise it holds the connected branch's
                // TotalQInflow.
                Connection realConn = branch[r.Name].GetConnection(c.Name);
                if (realConn != null)
                {
                    flow.InnerText = FormatNumber2(realConn.RealBranch.TotalQInflow);
                }
                conn.AppendChild(flow);

                XmlNode nConnectionAngle = doc.CreateElement("angle");
                nConnectionAngle.InnerText = FormatNumber1(c.Angle);
                conn.AppendChild(nConnectionAngle);

                manhole.AppendChild(conn);
            }

            // The refraction's own inflow is written as a pseudo-connection with dn "0" and angle
            // "90". Its bottom level falls back from ElevBottom to Terrain to "0".
            if (r.Flow != null)
            {
                XmlElement conn = doc.CreateElement("connection");

                XmlElement nameConn = doc.CreateElement("name");
                nameConn.InnerText = inflowMark;
                conn.AppendChild(nameConn);

                XmlElement levelBottom = doc.CreateElement("bottom_level");
                if(r.ElevBottom != null)
                {
                    levelBottom.InnerText = FormatNumber(r.ElevBottom);
                }
                else if(r.Terrain != null)
                {
                    levelBottom.InnerText = FormatNumber(r.Terrain);
                }
                else
                {
                    levelBottom.InnerText = "0";
                }
                conn.AppendChild(levelBottom);

                XmlElement nameDn = doc.CreateElement("dn");
                nameDn.InnerText = "0";
                conn.AppendChild(nameDn);

                XmlElement flow = doc.CreateElement("flow");
                flow.InnerText = FormatNumber(r.Flow);
                conn.AppendChild(flow);

                XmlNode nConnectionAngle = doc.CreateElement("angle");
                nConnectionAngle.InnerText = "90";
                conn.AppendChild(nConnectionAngle);

                manhole.AppendChild(conn);
            }

            return manhole;
        }

        /// <summary>
        /// Splits dnText into cross section and dn, finds the material node for the cross section,
        /// and reads Popis, Drsnost, Manning, Průřez and the Profily entry for the dn. It throws
        /// when no profile entry matches.
        /// </summary>
        protected override MaterialInfo CreateMaterialInfo(String dnText)
        {
            String[] tmp = SplitDn(dnText);

            String crossSection = tmp[0];
            String dn = tmp[1];
            XmlNode parent = FindMaterial(crossSection);

            MaterialSewerInfo materialInfo = new MaterialSewerInfo();

            XmlNode node;
            node = parent.SelectSingleNode("Popis");
            materialInfo.Name = node.InnerText;

            node = parent.SelectSingleNode("Drsnost");
            // Drsnost is parsed with the writer's culture and scaled by 0.001 before formatting
            // with six decimals; for example 1.5 becomes 0.0015.
            double tr = TextParser.ParseDouble(node.InnerText, ci, "Drsnost");
            tr *= 0.001;
            materialInfo.Roughness = FormatNumber6(tr);

            node = parent.SelectSingleNode("Manning");
            if (node != null)
            {
                materialInfo.Manning = node.InnerText;
            }
            else
            {
                materialInfo.Manning = "0";
            }

            node = parent.SelectSingleNode("Průřez");
            materialInfo.Type = node.InnerText;

            XmlNode nodeProfil = parent.SelectSingleNode("Profily");
            materialInfo.Dn = dn;
            bool founded = false;
            // A profile matches only when the text of its first child equals the dn string
            // exactly; the first match ends the loop.
            foreach (XmlNode nodeItem in nodeProfil.ChildNodes)
            {
                String nazev = nodeItem.ChildNodes[0].InnerText;
                if (nazev == materialInfo.Dn)
                {
                    founded = true;
                    node = nodeItem.SelectSingleNode("D");
                    if (node != null)
                    {
                        materialInfo.D = node.InnerText;
                    }
                    // Without a Lože node the loop ends with Subbase left unset, while the profile
                    // still counts as found.
                    node = nodeItem.SelectSingleNode("Lože");
                    if (node == null)
                    {
                        break;
                    }
                    materialInfo.Subbase = node.InnerText;
                    break;
                }
            }
            if (!founded)
            {
                throw new LongProfAppException("Ve slovníku materiálu nelze přiřadit profil (" + dnText + ")");
            }
            return materialInfo;
        }

        /// <summary>
        /// When only natural terrain is known, its formatted text is copied into elev_modif_terr
        /// too; for example Terrain 250.3 with no ModifTerrain gives both elements the same text.
        /// When both are null, nothing is written.
        /// </summary>
        private void createTerrainAndModifTerrain(Refraction r, XmlElement element)
        {
            if (r.Terrain != null)
            {
                XmlElement t = doc.CreateElement("elev_nature_terr");
                t.InnerText = FormatNumber(r.Terrain);
                element.AppendChild(t);
                if (r.ModifTerrain == null)
                {
                    XmlElement m = doc.CreateElement("elev_modif_terr");
                    m.InnerText = t.InnerText;
                    element.AppendChild(m);
                }
            }
            if (r.ModifTerrain != null)
            {
                XmlElement m = doc.CreateElement("elev_modif_terr");
                m.InnerText = FormatNumber(r.ModifTerrain);
                element.AppendChild(m);
            }
        }

        /// <summary>
        /// A null ModifTerrains list means there is nothing to add; each entry is handed to the
        /// base CreateModifTerrain with the topology node.
        /// </summary>
        protected override void WriteModifTerrain()
        {
            if (branch.ModifTerrains == null)
            {
                return;
            }
            XmlNode topology = doc.SelectSingleNode(docElementName + "/topology");

            foreach (TextInfo textInfo in branch.ModifTerrains)
            {
                CreateModifTerrain(topology, textInfo);
            }
        }

        /// <summary>
        /// A supply whose Value equals the branch's own display name is skipped.
        /// </summary>
        protected override void WriteSupplies()
        {
            if(branch.Supplies != null)
            {
                XmlNode topology = doc.SelectSingleNode("sewer/topology");

                foreach(SupplyInfo supply in branch.Supplies)
                {
                    if(supply.Value == branch.DisplayName)
                    {
                        continue;
                    }
                    XmlNode node = createSupply(supply);
                    topology.AppendChild(node);
                }
            }
        }

        private XmlNode createSupply(SupplyInfo supply)
        {
            XmlElement node = doc.CreateElement("sew_innpiece");

            node.AppendChild(CreateXmlElement("stationing", FormatNumberBySet(project.Precision, supply.Stationing)));

            // An angle up to and including 180 gives "62", and anything above gives "60"; for
            // example 180 gives "62" and 180.1 gives "60".
            String ori = supply.Angle <= 180 ? "62" : "60"; 
            node.AppendChild(CreateXmlElement("orientation", ori));
            
            node.AppendChild(CreateXmlElement("dn", supply.DN));
            node.AppendChild(CreateXmlElement("flow", supply.Inflow));
            node.AppendChild(CreateXmlElement("name", supply.Value));

            return node;
        }

        /// <summary>
        /// The cast expects r.MaterialInfo to be the MaterialSewerInfo that createManhole stored,
        /// which happens only for refractions with a Dn.
        /// </summary>
        protected override XmlNode CreateMaterial(Refraction r)
        {
            MaterialSewerInfo m = (MaterialSewerInfo)r.MaterialInfo;
            XmlElement material = doc.CreateElement("material");

            XmlElement stationing = doc.CreateElement("stationing");
            stationing.InnerText = FormatNumberBySet(project.Precision, r.Stationing);
            material.AppendChild(stationing);
            XmlElement materialTyp = doc.CreateElement("material_typ");
            materialTyp.InnerText = m.Type;
            material.AppendChild(materialTyp);
            XmlElement diameter = doc.CreateElement("dn");
            diameter.InnerText = FormatNumber(m.Dn);
            material.AppendChild(diameter);
            XmlElement roughness = doc.CreateElement("roughness");
            roughness.InnerText = FormatNumber(m.Roughness);
            material.AppendChild(roughness);
            XmlElement manning = doc.CreateElement("manning");
            manning.InnerText = m.Manning;
            material.AppendChild(manning);
            XmlElement name = doc.CreateElement("name");
            name.InnerText = m.Name;
            material.AppendChild(name);

            return material;
        }

        #region Export to CSV file

        /// <summary>
        /// Fills Infos with one CsvInfos per refraction, in branch order, leaving out only those
        /// with the skip name.
        /// </summary>
        protected override void WriteCsvRefraction()
        {
            foreach (Refraction r in branch.Refractions)
            {
                if (r.Name != Properties.Settings.Default.skipRefractionName)
                {
                    CsvInfos info = new CsvInfos();

                    // The branch name goes only on the row of the branch start.
                    if (r == branch.Refractions[0])
                    {
                        info.BranchName = branch.DisplayName;
                    }

                    // Unsigned and invisible refractions become terrain rows. All others become
                    // manhole rows whose description uses the name part before the separator.
                    if (r.Name == Properties.Settings.Default.unsignedRefractionName
                        || r.Name.StartsWith(Properties.Settings.Default.invisibleRefractonName))
                    {
                        info.Id = CsvInfos.ID.terén;
                    }
                    else
                    {
                        info.Id = CsvInfos.ID.šachta;
                        String[] tmp = r.Name.Split(Properties.Settings.Default.separator);
                        info.Description = "Šachta " + tmp[0]; 
                    }
                    
                    // The angle is rounded to whole degrees. Below 95 it counts as 0 (no bend) and
                    // 176 to 184 counts as 180; any other value adds a bend note. For example 120
                    // gives "Lom trasy 30° >" (120 − 90) and 250 gives "Lom trasy 70° <" (250 −
                    // 180).
                    int ang = (int)Math.Round(r.Angle, 0);
                    if(ang < 95)
                    {
                        ang = 0;
                    }
                    if(ang > 175 && ang < 185)
                    {
                        ang = 180;
                    }

                    switch(ang)
                    {
                        case 0: break;
                        case 180: break;
                        default:
                            if(ang != -1)
                            {
                                String sign = ang < 180 ? ">" : "<";
                                int angleIfKnee = ang < 180 ? ang - 90 : ang - 180;
                                info.Description = AppendDescription(info.Description,
                                                        String.Format("Lom trasy {0:0}° {1}", angleIfKnee, sign));
                            }
                            break;
                    }

                    info.Stationing = r.Stationing;
                    // A stored terrain value is written with note "T". Otherwise the value comes
                    // from Lp.GetTerrain at the same stationing.
                    if(r.Terrain != null)
                    {
                        info.Terrain = FormatString(r.Terrain, 2);
                        info.Note = "T";
                    }
                    else
                    {
                        info.Terrain = Lp.GetTerrain(r.Stationing).ToString("0.00");
                    }
                    info.ModiffTerrain = r.ModifTerrain != null ? FormatString(r.ModifTerrain, 2) : Lp.GetModiffTerrain(r.Stationing).ToString("0.00");
                    
                    double elBott, elTop;

                    Lp.GetElev(r.Stationing, out elBott, out elTop);
                    
                    // A level of exactly 0 from Lp.GetElev is written as an empty cell.
                    info.ElevBott = elBott != 0 ? elBott.ToString("0.00") : String.Empty;
                    info.ElevTop = elTop != 0 ? elTop.ToString("0.00") : String.Empty;
                    // A stored material subbase has its dots turned into commas before
                    // FormatString. Without a stored material, the value comes from Lp.GetSubbase.
                    info.Subbase = r.MaterialInfo != null ? FormatString(r.MaterialInfo.Subbase.Replace(".", ","), 2) : Lp.GetSubbase(r.Stationing).ToString();

                    Infos.Add(info);
                }
            }
        }

        #endregion
    }
}
