/*
 * Writes one branch of a longitudinal profile as a water-main XML document (root "water",
 * extension ".vxml") by overriding the hooks of LongProfWriter. WriteRefraction turns each
 * refraction into a terrain element, an object_server element, or both; which it gets is chosen by
 * the name prefix. WriteModifTerrain later edits those terrain elements by matching their
 * stationing text, and CreateMaterial inserts a subbase into the terrain element found the same
 * way. Both therefore depend on WriteRefraction having already built the terrain elements with the
 * same FormatNumberBySet formatting. CSV export is not offered for this writer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Counterpart of the sewer writer; it shares the base document handling but uses a different
    /// element layout.
    /// </summary>
    public class LongProfWaterWriter : LongProfWriter
    {

        /// <summary>
        /// Sets the root element name and file extension used by the base writer.
        /// </summary>
        public LongProfWaterWriter(Branch branch, Project project, Dictionary<String, String> crossDic
                                            , Dictionary<String, String> materialDic, Dictionary<String, String> agriDic)
            : base(branch, project, crossDic, materialDic, agriDic)
        {
            docElementName = "water";
            fileExtension = ".vxml";
        }

        protected override void WriteRefraction()
        {
            XmlNode topology = doc.SelectSingleNode("water/topology");

            foreach (Refraction refrac in branch.Refractions)
            {
                if (refrac.Name == Properties.Settings.Default.skipRefractionName)
                {
                    continue;
                }
                // Unsigned names, invisible names and names starting with "L" produce only a
                // terrain element; the loop then moves on.
                if (refrac.Name == Properties.Settings.Default.unsignedRefractionName 
                    || refrac.Name.StartsWith(Properties.Settings.Default.invisibleRefractonName)
                    || refrac.Name.StartsWith("L"))
                {
                    XmlNode node = createRefraction(refrac);
                    topology.AppendChild(node);
                    continue;
                }
                // Every other name first gets a terrain element, but only if terrain or bottom
                // elevation is known. It then always gets an object_server element.
                if (refrac.Terrain != null || refrac.ElevBottom != null)
                {
                    XmlNode node = createRefraction(refrac);
                    topology.AppendChild(node);
                }

                XmlElement obj = doc.CreateElement("object_server");

                XmlElement stationing = doc.CreateElement("stationing");
                stationing.InnerText = FormatNumberBySet(project.Precision, refrac.Stationing);
                obj.AppendChild(stationing);

                // A "*" in the name is removed and makes the written name start with the object
                // type description.
                bool hydreg = false;
                String hydrName = refrac.Name;
                if (hydrName.Contains("*"))
                {
                    hydreg = true;
                    hydrName = hydrName.Replace("*", "");
                }

                String[] objectType = new String[2];
                // Longer prefixes are tested before their shorter forms, for example "HPK" before
                // "HP" and "VS" before "V"; reordering would change the type of every longer name.
                // For example "HPK3*" gives type "8" and the name "HYDRANT PODZEMNÍ - KALNÍK
                // HPK3". A name matching no prefix aborts the write.
                if (hydrName.StartsWith("HPK"))
                {
                    objectType[0] = "HYDRANT PODZEMNÍ - KALNÍK";
                    objectType[1] = "8";
                }
                else if (hydrName.StartsWith("HNV"))
                {
                    objectType[0] = "HYDRANT NADZEMNÍ - VZDUŠNÍK";
                    objectType[1] = "9";
                }
                else if (hydrName.StartsWith("HPV"))
                {
                    objectType[0] = "HYDRANT PODZEMNÍ - VZDUŠNÍK";
                    objectType[1] = "17";
                }
                else if (hydrName.StartsWith("HNK"))
                {
                    objectType[0] = "HYDRANT NADZEMNÍ - KALNÍK";
                    objectType[1] = "18";
                }
                else if (hydrName.StartsWith("HN"))
                {
                    objectType[0] = "HYDRANT NADZEMNÍ";
                    objectType[1] = "7";
                }
                else if (hydrName.StartsWith("HP"))
                {
                    objectType[0] = "HYDRANT PODZEMNÍ";
                    objectType[1] = "6";
                }
                else if (hydrName.StartsWith("AŠ"))
                {
                    objectType[0] = "ARMATURNÍ ŠACHTA";
                    objectType[1] = "11";
                }
                else if (hydrName.StartsWith("VŠ"))
                {
                    objectType[0] = "VODOMĚRNÁ ŠACHTA";
                    objectType[1] = "11";
                }
                else if (hydrName.StartsWith("ŠK"))
                {
                    objectType[0] = "ŠACHTA KALNÍKOVÁ";
                    objectType[1] = "12";
                }
                else if (hydrName.StartsWith("ŠV"))
                {
                    objectType[0] = "ŠACHTA VZDUŠNÍKOVÁ";
                    objectType[1] = "13";
                }
                else if (hydrName.StartsWith("KB"))
                {
                    objectType[0] = "KOTEVNÍ BLOK";
                    objectType[1] = "14";
                }
                else if (hydrName.StartsWith("PS"))
                {
                    objectType[0] = "PROPLACHOVACÍ SOUPRAVA";
                    objectType[1] = "15";
                }
                else if (hydrName.StartsWith("ŠZ"))
                {
                    objectType[0] = "ŠOUPÁTKO";
                    objectType[1] = "16";
                }
                else if (hydrName.StartsWith("VS"))
                {
                    objectType[0] = "VÝTOKOVÝ STOJAN";
                    objectType[1] = "10";
                }
                else if (hydrName.StartsWith("K"))
                {
                    objectType[0] = "KALNÍK";
                    objectType[1] = "15";
                }
                else if (hydrName.StartsWith("V"))
                {
                    objectType[0] = "VZDUŠNÍK";
                    objectType[1] = "19";
                }
                else
                {
                    throw new LongProfAppException("Popisu neodpovídá žádný objekt: " + refrac.Name);
                }

                XmlElement type = doc.CreateElement("type");
                type.InnerText = objectType[1];

                XmlElement name = doc.CreateElement("name");
                if (hydreg)
                {
                    name.InnerText = objectType[0] + " " + hydrName;
                }
                else
                {
                    name.InnerText = hydrName;
                }

                obj.AppendChild(type);
                obj.AppendChild(name);
                topology.AppendChild(obj);
            }
        }

        /// <summary>
        /// Bottom elevation is written under pipe_top_level. Every name except the unsigned one
        /// gets a name element with a bend sign and an angle element.
        /// </summary>
        private XmlNode createRefraction(Refraction r)
        {
            XmlElement refraction = doc.CreateElement("terrain");

            XmlElement stationing = doc.CreateElement("stationing");
            stationing.InnerText = FormatNumberBySet(project.Precision, r.Stationing);
            refraction.AppendChild(stationing);

            CreateTerrain(r.Terrain, refraction);

            if(r.ElevBottom != null)
            {
                XmlElement elevationTop = doc.CreateElement("pipe_top_level");
                elevationTop.InnerText = FormatNumber(r.ElevBottom);
                refraction.AppendChild(elevationTop);
            }

            if (r.Name != Properties.Settings.Default.unsignedRefractionName)
            {
                String s = null;
                // A sign is added only outside 179.5–180.5 and when the angle is not −1. For
                // example 170 gives ">" and 190 gives "<"; a null s adds nothing to the name.
                if(r.Angle != -1)
                {
                    if(r.Angle < 179.5)
                    {
                        s = ">";
                    }
                    else if(r.Angle > 180.5)
                    {
                        s = "<";
                    }
                }

                XmlElement name = doc.CreateElement("name");
                name.InnerText = s + r.Name.Replace("*", "");
                refraction.AppendChild(name);

                XmlElement angle = doc.CreateElement("angle");
                angle.InnerText = FormatNumber1(r.Angle);
                refraction.AppendChild(angle);
            }
            
            return refraction;
        }

        /// <summary>
        /// First copies each refraction's ModifTerrain into the terrain element whose stationing
        /// text matches, replacing any existing elev_modif_terr. It then adds branch.ModifTerrains.
        /// </summary>
        protected override void WriteModifTerrain()
        {
            XmlNode topology = doc.SelectSingleNode(docElementName + "/topology");

            XmlNodeList list = topology.SelectNodes("terrain");
            foreach(XmlNode node in list)
            {
                foreach(Refraction refraction in branch.Refractions)
                {
                    if(refraction.ModifTerrain != null)
                    {
                        // Matching compares formatted strings, so it works only when
                        // createRefraction formatted the stationing with the same precision. The
                        // first refraction that matches a node wins.
                        if(node.SelectSingleNode("stationing").InnerText == FormatNumberBySet(project.Precision, refraction.Stationing))
                        {
                            XmlNode mt = node.SelectSingleNode("elev_modif_terr");
                            if(mt == null)
                            {
                                node.AppendChild(CreateXmlElement("elev_modif_terr", FormatNumber(refraction.ModifTerrain)));
                            }
                            else
                            {
                                mt.InnerText = FormatNumber(refraction.ModifTerrain);
                            }
                            break;
                        }
                    }
                }
            }

            if (branch.ModifTerrains == null)
            {
                return;
            }

            foreach (TextInfo textInfo in branch.ModifTerrains)
            {
                CreateModifTerrain(topology, textInfo);
            }
        }

        /// <summary>
        /// Unlike the sewer writer, this writes every supply, including one named after the branch
        /// itself.
        /// </summary>
        protected override void WriteSupplies()
        {
            if (branch.Supplies != null)
            {
                XmlNode topology = doc.SelectSingleNode("water/topology");

                foreach (SupplyInfo supply in branch.Supplies)
                {
                    XmlNode node = createSupply(supply);
                    topology.AppendChild(node);
                }
            }
        }

        private XmlNode createSupply(SupplyInfo supply)
        {
            XmlElement node = doc.CreateElement("object_server");

            node.AppendChild(CreateXmlElement("stationing", FormatNumberBySet(project.Precision, supply.Stationing)));
                        
            // An angle up to and including 180 gives type "1", and anything above gives "2".
            String type = supply.Angle <= 180 ? "1" : "2";
            node.AppendChild(CreateXmlElement("type", type));
            
            node.AppendChild(CreateXmlElement("name", supply.Value));

            return node;
        }

        /// <summary>
        /// Besides returning the material element, this inserts a subbase into the terrain element
        /// at the same stationing. It requires WriteRefraction to have created that element.
        /// </summary>
        protected override XmlNode CreateMaterial(Refraction r)
        {
            MaterialInfo m = r.MaterialInfo;
            XmlElement material = doc.CreateElement("material");

            XmlElement stationing = doc.CreateElement("stationing");
            stationing.InnerText = FormatNumberBySet(project.Precision, r.Stationing);
            material.AppendChild(stationing);
            XmlElement diameter = doc.CreateElement("dn");
            diameter.InnerText = FormatNumber(m.Dn);
            material.AppendChild(diameter);
            XmlElement name = doc.CreateElement("name");
            name.InnerText = m.Name;
            material.AppendChild(name);

            String tmp = "//terrain[stationing='" + FormatNumber(FormatNumberBySet(project.Precision, r.Stationing)) + "']";

            XmlNode edited = doc.SelectSingleNode(tmp);
            
            XmlElement node = doc.CreateElement("subbase");
            node.InnerText = m.Subbase;
            
            XmlNode beforeNode = edited.SelectSingleNode("name");
            // The subbase goes before the name child. When there is no name child, the reference
            // node is null and InsertBefore appends it at the end.
            edited.InsertBefore(node, beforeNode);

            return material;
        }

        /// <summary>
        /// Same dictionary lookup as the sewer writer, but it reads only Popis and the matching
        /// profile's D and Lože. It throws when no profile text equals the dn exactly.
        /// </summary>
        protected override MaterialInfo CreateMaterialInfo(String dnText)
        {
            String[] tmp = SplitDn(dnText);

            String crossSection = tmp[0];
            String dn = tmp[1];

            XmlNode parent = FindMaterial(crossSection);

            MaterialInfo materialInfo = new MaterialInfo();
            XmlNode node;
            node = parent.SelectSingleNode("Popis");
            materialInfo.Name = node.InnerText;
            XmlNode nodeProfil = parent.SelectSingleNode("Profily");
            
            materialInfo.Dn = dn;
            bool founded = false;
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
                    node = nodeItem.SelectSingleNode("Lože");
                    if(node == null)
                    {
                        break;
                    }
                    materialInfo.Subbase = node.InnerText;
                    break;
                }
            }
            if(!founded)
            {
                throw new LongProfAppException("Ve slovníku materiálu nelze přiřadit profil (" + dnText + ")");
            }
            return materialInfo;
        }

        #region csv soubor

        protected override void WriteCsvRefraction()
        {
            throw new LongProfAppException("Pro podélné profily vodovodu není funkce zápisu do CSV souboru implementována");
        }

        #endregion
    }
}
