/*
 * Builds stationing-sorted tables from one branch's refractions and answers questions about the
 * profile at any stationing. The three Load methods parse text values into terrain points,
 * bottom/top elevation points and subbase points; each must run before the matching lookups, which
 * index the lists directly and fail with a null list. Terrain and elevation lookups interpolate
 * linearly between neighbouring points, while subbase takes the value of the next point ahead.
 * GetSlopes and GetMaterials turn the points into per-segment labels, rounding stationings to one
 * decimal so lengths agree with the shown values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    public class LongProfile
    {
        List<LongProfileSingleRefraction> terrainLongProf;
        List<LongProfileDoubleRefraction> elevLongProf;
        List<LongProfileSingleRefraction> subbaseTable;


        /// <summary>
        /// Merges terrain heights from refractions that have one with the branch's separate
        /// Terrains entries; duplicates at the same stationing are all kept.
        /// </summary>
        public void LoadTerrainLongProf(Branch branch)
        {
            terrainLongProf = new List<LongProfileSingleRefraction>();
            foreach (Refraction refraction in branch.Refractions)
            {
                if (refraction.Terrain != null)
                {
                    terrainLongProf.Add(new LongProfileSingleRefraction(refraction.Stationing, TextParser.ParseDouble(refraction.Terrain, "Terén")));
                }
            }

            if (branch.Terrains != null)
            {
                foreach (TextInfo item in branch.Terrains)
                {
                    terrainLongProf.Add(new LongProfileSingleRefraction(item.Stationing, TextParser.ParseDouble(item.Value, "Terén")));
                }
            }

            // Sorting is required because the lookups scan forward and assume ascending
            // stationing.
            terrainLongProf.Sort();
        }

        public void LoadElevLongProf(Branch branch)
        {
            elevLongProf = new List<LongProfileDoubleRefraction>();
            foreach (Refraction refraction in branch.Refractions)
            {
                if (refraction.ElevBottom != null || refraction.ElevTop != null)
                {
                    //Pokud je jeden ListElev prázdný, tak jsou na něm použity hodnoty druhého.

                    string elevA = refraction.ElevBottom != null ? refraction.ElevBottom : refraction.ElevTop;
                    string elevB = refraction.ElevTop != null ? refraction.ElevTop : refraction.ElevBottom;
                    // ElevBott comes from the bottom text and ElevTop from the top text; with only
                    // one given, both hold that value.
                    elevLongProf.Add(new LongProfileDoubleRefraction(refraction.Stationing, TextParser.ParseDouble(elevA, "Niveleta"), TextParser.ParseDouble(elevB, "Niveleta")));
                }
            }
            elevLongProf.Sort();
        }
        public void LoadSubbase(Branch branch)
        {
            subbaseTable = new List<LongProfileSingleRefraction>();
            foreach (Refraction refraction in branch.Refractions)
            {
                if (refraction.MaterialInfo != null)
                {
                    // Subbase is parsed with en-US culture, so it needs a decimal point, whereas
                    // terrain and elevation go through TextParser's overload without a culture.
                    subbaseTable.Add(new LongProfileSingleRefraction(refraction.Stationing, TextParser.ParseDouble(refraction.MaterialInfo.Subbase, new CultureInfo("en-Us"), "Podsyp")));
                }
            }
            subbaseTable.Sort();
        }
        public double GetTerrain(double stationing)
        {
            int i = 0;
            // Finds the first point whose stationing, rounded to two decimals, is not below the
            // requested one. The stationing must lie within the table: past the last point the
            // index runs off the list, and a value below the first point that is not an exact
            // match reaches index -1.
            for (; Math.Round(terrainLongProf[i].Stationing, 2) < Math.Round(stationing, 2); i++){}
            if (terrainLongProf[i].Stationing == stationing)
            {
                return terrainLongProf[i].Elev;
            }
            // Straight-line interpolation between the previous and the found point, e.g. points
            // (10, 200.0) and (30, 204.0) at stationing 15 give 4/20*5+200 = 201.0. A stationing
            // that rounds equal but is not exact still interpolates, landing very close to the
            // found point's value.
            double stationingA = terrainLongProf[i - 1].Stationing;
            double elevA = terrainLongProf[i - 1].Elev;
            double stationingB = terrainLongProf[i].Stationing;
            return (terrainLongProf[i].Elev - elevA) / (stationingB - stationingA) * (stationing - stationingA) + elevA;
        }

        public double GetModiffTerrain(double stationing)
        {
            // Uses the same terrain table as GetTerrain; no separate modified-terrain data is
            // loaded.
            return GetTerrain(stationing);
        }
        public void GetElev(double stationing, out double elevBotton, out double elevTop)
        {
            int i = 0;
            for (; Math.Round(elevLongProf[i].Stationing, 2) < Math.Round(stationing, 2); i++){}
            
            if (elevLongProf[i].Stationing == stationing)
            {
                elevBotton = elevLongProf[i].ElevBott;
                elevTop = elevLongProf[i].ElevTop;
                return;
            }
            // Between points the line runs from the previous point's top to the found point's
            // bottom, and both outputs get the same value; e.g. previous (0, top 100.20) and found
            // (50, bottom 99.20) at stationing 25 give 99.70.
            double stationingA = elevLongProf[i - 1].Stationing;
            double elevA = elevLongProf[i - 1].ElevTop;
            double stationingB = elevLongProf[i].Stationing;
            elevBotton = elevTop = (elevLongProf[i].ElevBott - elevA) / (stationingB - stationingA) * (stationing - stationingA) + elevA;
        }

        public double GetSubbase(double stationing)
        {
            // Returns the value of the first point at or after the stationing, so each subbase
            // applies back to the previous point; e.g. points 20 (0.10) and 60 (0.15) give 0.15 at
            // 35 and 0 at 70.
            foreach (LongProfileSingleRefraction item in subbaseTable)
            {
                if (Math.Round(stationing, 2) <= Math.Round(item.Stationing, 2))
                {
                    return item.Elev;
                }
            }
            return 0;
        }

        public bool IsElevRefraction(double stationing)
        {
            // Exact comparison with no rounding, unlike the lookups, so a stationing off by a tiny
            // amount is not seen as a refraction.
            foreach (LongProfileDoubleRefraction lpdr in elevLongProf)
            {
                if (lpdr.Stationing == stationing)
                {
                    return true;
                }
            }
            return false;
        }

        #region Sklony
        /// <summary>
        /// Stationing plus a display text, the shape returned by GetSlopes and GetMaterials.
        /// </summary>
        public class InfoAtStat
        {
            public double Stationing { get; set; }
            public string InfoText { get; set; }
        }

        public InfoAtStat[] GetSlopes()
        {
            // One entry per segment between consecutive elevation points; with no points loaded
            // the array size is -1 and creation throws.
            InfoAtStat[] slopes = new InfoAtStat[elevLongProf.Count - 1];
            for (int i = 0; i < elevLongProf.Count - 1; i++)
            {
                InfoAtStat iAS = new InfoAtStat();
                iAS.Stationing = elevLongProf[i].Stationing;

                double lenght = roundStat(elevLongProf[i + 1].Stationing) - roundStat(elevLongProf[i].Stationing);
                // Per mille slope from the segment's start top to its end bottom, e.g. top 100.20
                // at 0 and bottom 99.20 at 50 give "-20.00 - 50.00". Two points with the same
                // rounded stationing give zero length and an infinite or NaN slope.
                double difElev = ((elevLongProf[i + 1].ElevBott - elevLongProf[i].ElevTop) / (lenght)) * 1000;
                iAS.InfoText = string.Format("{0:0.00} - {1:0.00}", difElev, lenght);
                slopes[i] = iAS;
            }
            return slopes;
        }
        #endregion

        #region Materiál

        /// <summary>
        /// Each material entry is moved back to where its run starts: the previous material point,
        /// or the branch start for the first. Its text gets the run length, e.g. points at 0, 35.2
        /// and 80.0 give lengths 0.0, 35.2 and 44.8.
        /// </summary>
        public InfoAtStat[] GetMaterials(Branch branch)
        {
            List<InfoAtStat> lMat = new List<InfoAtStat>();
            foreach (Refraction item in branch.Refractions)
            {
                if (item.MaterialInfo != null)
                {
                    InfoAtStat iAS = new InfoAtStat();
                    iAS.Stationing = item.Stationing;
                    iAS.InfoText = item.MaterialInfo.Name + '-' + "DN " + item.MaterialInfo.Dn;
                    lMat.Add(iAS);
                }
            }

            int count = lMat.Count;

            double lenght = 0;
            // Needs at least one refraction on the branch; its stationing is where the first run
            // starts.
            double startStat = branch.Refractions[0].Stationing;

            double lenghtRound = 0;
            double startStatRound = roundStat(startStat);

            for (int i = 0; i < count; i++)
            {
                // The unrounded length shifts the stationing, the rounded one goes into the text,
                // so the label matches the one-decimal stationings shown elsewhere.
                lenght = lMat[i].Stationing - startStat;
                lenghtRound = roundStat(lMat[i].Stationing) - startStatRound;

                startStat = lMat[i].Stationing;
                startStatRound = roundStat(lMat[i].Stationing);
                
                lMat[i].InfoText += " - " + lenghtRound.ToString("0.0");
                
                lMat[i].Stationing -= lenght;
            }
            return lMat.ToArray();
        }
        #endregion

        /// <summary>
        /// One decimal, the precision used for slope and material lengths.
        /// </summary>
        private double roundStat(double stationing)
        {
            return Math.Round(stationing, 1);
        }
    }

    /// <summary>
    /// Terrain or subbase point; ordering uses stationing only, and List.Sort is unstable, so
    /// points sharing a stationing have no fixed order.
    /// </summary>
    struct LongProfileSingleRefraction : IComparable<LongProfileSingleRefraction>
    {
        public double Stationing;
        public double Elev;

        public LongProfileSingleRefraction(double stationing, double bottElev)
        {
            this.Stationing = stationing;
            this.Elev = bottElev;
        }

        public int CompareTo(LongProfileSingleRefraction other)
        {
            return this.Stationing.CompareTo(other.Stationing);
        }
    }

    /// <summary>
    /// Elevation point with separate bottom and top heights at one stationing; sorted by stationing
    /// only.
    /// </summary>
    struct LongProfileDoubleRefraction : IComparable<LongProfileDoubleRefraction>
    {
        public double Stationing;
        public double ElevBott;
        public double ElevTop;

        public LongProfileDoubleRefraction(double stationing, double bottElev, double topElev)
        {
            this.Stationing = stationing;
            this.ElevBott = bottElev;
            this.ElevTop = topElev;
        }

        public int CompareTo(LongProfileDoubleRefraction other)
        {
            return this.Stationing.CompareTo(other.Stationing);
        }
    }
}
