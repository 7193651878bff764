/*
 * Describes one refraction point of a branch: its CAD point and stationing, text values for name,
 * terrain, modified terrain, cover, bottom and top elevation, Dn and flow, an angle, optional
 * material data and the connections attached there. Values stay as text; LongProfile parses
 * Terrain, ElevBottom, ElevTop and MaterialInfo.Subbase when it builds its tables, and treats a
 * null text as no value at that point. The TextProperty indexer lets callers read or write most
 * text fields by key instead of by property.
 */
using System;
using System.Collections.Generic;
using Bradavex.IM.LongProf.CadLib;

namespace Bradavex.IM.LongProf.Core
{
    public class Refraction
    {
        private Branch branch;
        public Branch Branch { get { return branch; } set { branch = value; } }
        public enum TextProperty { Name, Terrain, ModifTerrain, Cover, Elevation, Dn, Flow }

        /// <summary>
        /// The list itself cannot be replaced, but callers add and remove connections through the
        /// returned reference.
        /// </summary>
        private List<Connection> connections = new List<Connection>();
        public List<Connection> Connections { get { return connections; } }

        #region Konstruktor a vlastnosti
        /// <summary>
        /// Only the point is set; stationing starts at 0 and all text fields and MaterialInfo at
        /// null.
        /// </summary>
        public Refraction(Point point)
        {
            this.point = point;
        }

        private Point point;
        public Point Point
        {
            get { return point; }
            set { point = value; }
        }

        private double stationing;
        public double Stationing
        {
            get { return stationing; }
            set { stationing = value; }
        }

        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string terrain;
        public string Terrain
        {
            get { return terrain; }
            set { terrain = value; }
        }

        private string modifTerrain;
        public string ModifTerrain
        {
            get { return modifTerrain; }
            set { modifTerrain = value; }
        }
        
        private string cover;
        public string Cover
        {
            get { return cover; }
            set { cover = value; }
        }

        private string elevTop;
        public string ElevTop
        {
            get { return elevTop; }
            set { elevTop = value; }
        }

        private string elevBottom;
        public string ElevBottom
        {
            get { return elevBottom; }
            set { elevBottom = value; }
        }

        private double angle;
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        private string dn;
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        private string flow;
        public string Flow
        {
            get { return flow; }
            set { flow = value; }
        }

        /// <summary>
        /// Null means no material starts here; LongProfile skips such refractions when building
        /// subbase and material runs.
        /// </summary>
        private MaterialInfo materiaInfo;
        public MaterialInfo MaterialInfo
        {
            get { return materiaInfo; }
            set { materiaInfo = value; }
        }

        /// <summary>
        /// Matches DisplayName with ordinal string equality and returns the first hit, or null when
        /// none matches.
        /// </summary>
        public Connection GetConnection(string connectionName)
        {
            foreach (Connection item in connections)
            {
                if (item.DisplayName == connectionName)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Elevation maps to the bottom elevation; ElevTop has no key and is reachable only through
        /// its property.
        /// </summary>
        public string this[TextProperty tp]
        {
            get
            {
                switch (tp)
                {
                    case TextProperty.Name:
                        return name;
                    case TextProperty.Terrain:
                        return terrain;
                    case TextProperty.ModifTerrain:
                        return modifTerrain;
                    case TextProperty.Cover:
                        return cover;
                    case TextProperty.Elevation:
                        return elevBottom;
                    case TextProperty.Dn:
                        return dn;
                    case TextProperty.Flow:
                        return flow;
                    default:
                        // Reached only by a TextProperty value cast from an integer outside the
                        // declared members.
                        throw new ArgumentException();
                }
            }
            set
            {
                switch (tp)
                {
                    case TextProperty.Name:
                        name = value;
                        break;
                    case TextProperty.Terrain:
                        terrain = value;
                        break;
                    case TextProperty.ModifTerrain:
                        modifTerrain = value;
                        break;
                    case TextProperty.Cover:
                        cover = value;
                        break;
                    case TextProperty.Elevation:
                        elevBottom = value;
                        break;
                    case TextProperty.Dn:
                        dn = value;
                        break;
                    case TextProperty.Flow:
                        flow = value;
                        break;
                    default:
                        throw new ArgumentException();
                }
            }
        }


        private double nextSectionSlope;
        /// <summary>
        /// Sklon mezi touto šachtou a šachtou následující po směru toku.
        /// </summary>
        public double NextSectionSlope
        {
            get { return nextSectionSlope; }
            set { nextSectionSlope = value; }
        }

        private double nextSectionLenght;
        /// <summary>
        /// Vzdálenost mezi touto šachtou a šachtou následující po směru toku.
        /// </summary> 
        public double NextSectionLenght
        {
            get { return nextSectionLenght; }
            set { nextSectionLenght = value; }
        }
        #endregion
    }
}
