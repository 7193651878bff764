/*
 * Represents one row of a semicolon-separated export: branch name, a kind from ID, a stationing,
 * and text fields for terrain, modified terrain, bottom and top elevation, subbase, description
 * and note. Terrain, ElevBott and Subbase keep their text and also parse it to doubles that
 * ToString uses for a derived column. Rows sort by stationing, then by kind.
 */
using System;

namespace Bradavex.IM.LongProf.Core
{
    public class CsvInfos : IComparable<CsvInfos>
    {
        /// <summary>
        /// Declaration order matters: CompareTo breaks stationing ties by the numeric value, so
        /// reordering members changes the order of rows.
        /// </summary>
        internal enum ID { nedefinováno, šachta, terén, přípojka, chránička, křížení, materiál, povrch, katastr }
        internal string BranchName;
        internal ID Id;
        internal double Stationing;
        private string terrain;

        public string Slope
        {
            get;
            set;
        }

        public string Material
        {
            get;
            set;
        }

        internal string TypeOfRefraction { get { return Id.ToString(); } }

        /// <summary>
        /// Originální výška terénu v místě.
        /// </summary>
        internal string Terrain
        {
            get { return terrain; }
            // Parses with the current culture; an empty string keeps the earlier parsed value, and
            // text double.Parse rejects (null included) throws.
            set
            {
                terrain = value;
                if (value != string.Empty)
                {
                    terrainValue = double.Parse(value);
                }
            }
        }

        private double terrainValue;
        internal double TerrainValue { get { return terrainValue; } }

        internal string ModiffTerrain;

        private string elevBott;
        internal string ElevBott { get { return elevBott; } 
            set 
            { 
                elevBott = value;
                if (value != string.Empty)
                {
                    elevBottValue = double.Parse(value);
                }
            } 
        }

        private double elevBottValue;
        internal double ElevBottValue { get { return elevBottValue; } }

        internal string ElevTop;

        private string subbase;
        internal string Subbase { get { return subbase; } set { subbase = value; if (value != string.Empty) { subbaseValue = double.Parse(value); } } }

        private double subbaseValue;
        internal double SubbaseValue { get { return subbaseValue; } }

        internal string Description;
        internal string Note;
        internal double AverageDepth;
        static char sep = ';';

        /// <summary>
        /// For example, two rows at 12.5 come out as šachta before přípojka, because šachta has the
        /// lower enum value.
        /// </summary>
        public int CompareTo(CsvInfos other)
        {
            if (this.Stationing == other.Stationing)
            {
                return ((int)this.Id).CompareTo((int)other.Id);
            }
            else
            {
                return this.Stationing.CompareTo(other.Stationing);
            }
        }

        public override string ToString()
        {
            // Derived column is terrain minus bottom plus subbase, e.g. 250.40 - 248.10 + 0.15
            // gives "2.45"; empty terrain text gives an empty field, as does a zero AverageDepth.
            string zak = terrain == string.Empty ? string.Empty : (terrainValue - elevBottValue + subbaseValue).ToString("0.00");
            string hlub = AverageDepth != 0 ? AverageDepth.ToString("0.00") : string.Empty;
            return BranchName + sep
                + Material + sep
                + Slope + sep
                + Stationing.ToString("0.0") + sep
                + Terrain + sep
                + ModiffTerrain + sep
                + ElevBott + sep
                + ElevTop + sep
                + zak + sep
                + hlub + sep
                + Description + sep
                + Note;
        }

        /// <summary>
        /// Writes the backing fields directly, bypassing the setters, so the parsed TerrainValue
        /// and ElevBottValue keep their old numbers.
        /// </summary>
        internal void ResetElev()
        {
            terrain = ModiffTerrain = elevBott = ElevTop = string.Empty;
        }
    }
}
