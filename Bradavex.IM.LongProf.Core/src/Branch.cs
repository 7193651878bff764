/*
 * Models one sewer branch as an ordered array of refractions, each with a stationing and optional
 * elevation, DN and flow strings, plus text annotations and a list of child branches that forms a
 * tree. A negative elevation string is read as a depth below terrain and converted using the
 * refraction's own terrain value or a terrain long profile. Elevations are either interpolated at
 * any stationing or turned into per-refraction slopes and lengths. Refractions must be assigned
 * before IsOutflow, because the IsOutflow setter reads the array. Inflow totals recurse through
 * the whole branch tree.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Branch of sewer network in a long prof
    /// </summary>
    public class Branch:IComparable
    {
        int id;
        string name;
        string displayName;
        Branch trunk;
        Refraction trunkRefraction;//with branch
        int trunkRefractionIndex;//Index of branch refraction in trunk
        Refraction[] refractions;

        Refraction firstRefraction;
        Refraction secondRefraction;//necessary for right information about branches

        bool isOutflow;
        bool isExistingOrPerspective;

        private TextInfo[] terrains;
        private TextInfo[] modifTerrains;
        private TextInfo[] crossings;
        private TextInfo[] protectionPipes;
        private SupplyInfo[] supplies;
        private double totalSuppliesInflow;

        private TextInfo[] agricultures;
        private TextInfo[] cadasters;

        private bool workUp;
        private double offset;

        private List<Branch> branches = new List<Branch>();

        public Branch(int id)
        {
            this.id = id;
        }

        /// <summary>
        /// Linear search that returns the first refraction with a matching name and throws
        /// IndexOutOfRangeException when none matches.
        /// </summary>
        public Refraction this[string refractionName]
        {
            get
            {
                foreach (Refraction r in refractions)
                    if (r.Name == refractionName)
                        return r;
                throw new IndexOutOfRangeException();
            }
        }

        public int ID
        {
            get { return id; }
        }

        public string Name
        {
            get { return name; }
            set 
            { 
                name = value;
                displayName = getDispayName(value);
            }
        }

        /// <summary>
        /// Also sets isExistingOrPerspective as a side effect, so IsExistingOrPerspective is only
        /// meaningful once Name has been set.
        /// </summary>
        private string getDispayName(string value)
        {
            string _val = value;
            // The leading star is removed from the display name and marks the branch.
            this.isExistingOrPerspective = _val.StartsWith("*");
            if (this.isExistingOrPerspective)
            {
                _val = _val.Substring(1);
            }

            // Strips leading zeros from a number that follows a non-digit, e.g. "A-003" becomes
            // "A-3" and "A-000" becomes "A-0"; zeros at the very start of the name are kept.
            Regex r = new Regex(@"\D0+(?=\d)");
            return r.Replace(_val, new MatchEvaluator(matchNulls));
        }

        /// <summary>
        /// The match includes the preceding non-digit, which contains no zero, so removing every
        /// zero keeps that character. The lookahead in the caller guarantees that one digit
        /// survives.
        /// </summary>
        private string matchNulls(Match m)
        {
            Regex r = new Regex(@"0+");
            return r.Replace(m.Value, string.Empty);

        }

        public string DisplayName
        {
            get { return displayName; }
        }

        /// <summary>
        /// Return DN od refraction under index or first refraction above index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string DnAtIndex(int index)
        {
            // The pre-increment means the search starts at the refraction after index. For
            // example, with DNs [null, "300", null, "400"] and index 2, it returns "400". Only the
            // last index reads its own DN, even when that DN is null.
            try
            {
                if (index == refractions.Length - 1)
                    return refractions[index].Dn;
                else
                {
                    while (refractions[++index].Dn == null) ;
                    return refractions[index].Dn;
                }
            }
            catch (IndexOutOfRangeException)
            {
                throw new LongProfAppException("Nenalezeno DN trasy " + name);
            }
        }

        /// <summary>
        /// Return DN od refraction under stationing or first refraction above stationing
        /// </summary>
        /// <param name="stationing"></param>
        /// <returns></returns>
        public string DnAtStationing(double stationing)
        {
            try
            {
                // Finds the first refraction at or past the stationing, then the first non-null DN
                // from there on. Running off the end becomes the application exception below.
                int index = 0;
                while (refractions[index].Stationing < stationing) ++index;

                while (refractions[index].Dn == null) ++index;

                return refractions[index].Dn;
            }
            catch (IndexOutOfRangeException)
            {
                throw new LongProfAppException("Nenalezeno DN trasy " + name);
            }
        }

        /// <summary>
        /// Return elevation of pipes refractions situated with under and above stationing
        /// </summary>
        /// <param name="stationing"></param>
        /// <returns></returns>
        public double GetPipeElevAtStationing(double stationing)
        {
            double aboveIndexStationing = 0;
            double aboveIndexElev = 0;

            double underIndexStationing = 0;
            double underIndexElev = 0;

            int index = 0;
            int secondIndex = 0;

            // At or beyond the last refraction the last section is taken, so its end elevation is
            // returned.
            while (index < refractions.Length - 1 && refractions[index].Stationing <= stationing) ++index;

            // Index now points to the last refraction at or before the stationing. Before the
            // first refraction it is -1: the backward search is then skipped and the start point
            // stays at stationing 0, elevation 0.
            --index;

            secondIndex = index + 1 <= refractions.Length ? index + 1 : index;

            // Walks back to the nearest refraction with an elevation, preferring ElevTop over
            // ElevBottom at the same refraction.
            for (int i = index; i >= 0; i--)
            {
                if (refractions[i].ElevTop != null)
                {
                    aboveIndexStationing = refractions[i].Stationing;
                    aboveIndexElev = TextParser.ParseDouble(refractions[i].ElevTop);
                    if (aboveIndexElev < 0)
                    {
                        aboveIndexElev = reletiveDepthToAbsolute(i, aboveIndexElev);
                    }
                    break;
                }
                else if (refractions[i].ElevBottom != null)
                {
                    aboveIndexStationing = refractions[i].Stationing;
                    aboveIndexElev = TextParser.ParseDouble(refractions[i].ElevBottom);
                    if (aboveIndexElev < 0)
                    {
                        aboveIndexElev = reletiveDepthToAbsolute(i, aboveIndexElev);
                    }
                    break;
                }
            }

            // Walks forward to the first refraction with an ElevBottom. ElevTop is ignored on this
            // side.
            for (int i = secondIndex; i < refractions.Length; i++)
            {
                if (refractions[i].ElevBottom != null)
                {
                    underIndexStationing = refractions[i].Stationing;
                    underIndexElev = TextParser.ParseDouble(refractions[i].ElevBottom);
                    if (underIndexElev < 0)
                    {
                        underIndexElev = reletiveDepthToAbsolute(i, underIndexElev);
                    }
                    break;
                }
            }

            // Linear interpolation: with the start at 10 m, 100.0 and the end at 30 m, 99.0,
            // stationing 20 gives 100 + 10 * (-1/20) = 99.5.
            return aboveIndexElev + (stationing - aboveIndexStationing) *
                ((underIndexElev - aboveIndexElev) / (underIndexStationing - aboveIndexStationing));
        }
        /// <summary>
        /// Calculate sectional slope for suprise report
        /// </summary>
        /// <param name="precision"></param>
        public void GetSectionDescribtion(Precision precision)
        {
            double startStat = 0;
            double startElev = 0;
            double endElev = 0;
            double endStat = 0;

            // Number of decimals used when rounding stationings: OneDecimalPlace gives 1,
            // TwoDecimalPlaces gives 2, anything else 0.
            int decimals = 0;

            switch (precision)
            {
                case Precision.OneDecimalPlace:
                    decimals = 1;
                    break;
                case Precision.TwoDecimalPlaces:
                    decimals = 2;
                    break;
                default:
                    break;
            }

            // Only refractions with at least one elevation bound a section; the others lie inside
            // one.
            List<Refraction> pipeRefractions = new List<Refraction>();

            foreach (Refraction r in this.refractions)
            {
                if (r.ElevBottom != null || r.ElevTop != null)
                    pipeRefractions.Add(r);
            }

            List<double[]> sections = new List<double[]>();

            for (int i = 0; i < pipeRefractions.Count - 1; i++)
            {
                startStat = pipeRefractions[i].Stationing;

                // The end stationing of the section is the first element of each section entry.
                endStat = pipeRefractions[i + 1].Stationing;

                // The start of a section prefers ElevTop and its end prefers ElevBottom, the same
                // preference used in the interpolation.
                startElev = pipeRefractions[i].ElevTop != null
                    ? TextParser.ParseDouble(pipeRefractions[i].ElevTop)
                    : TextParser.ParseDouble(pipeRefractions[i].ElevBottom);
                // A negative elevation is a depth below terrain, as in the interpolation.
                if (startElev < 0)
                    startElev = reletiveDepthToAbsolute(Array.IndexOf(refractions, pipeRefractions[i]), startElev);

                endElev = pipeRefractions[i + 1].ElevBottom != null
                    ? TextParser.ParseDouble(pipeRefractions[i + 1].ElevBottom)
                    : TextParser.ParseDouble(pipeRefractions[i + 1].ElevTop);
                if (endElev < 0)
                    endElev = reletiveDepthToAbsolute(Array.IndexOf(refractions, pipeRefractions[i + 1]), endElev);

                // The slope uses rounded stationings, which Math.Round rounds half to even by
                // default. With one decimal, a start of 10.04 at 100.00 and an end of 30.06 at
                // 99.80 give -0.2 / (30.1 - 10.0) ≈ -0.00995.
                sections.Add(new double[]{
                    endStat, (endElev - startElev) / (Math.Round(endStat, decimals) - (Math.Round(startStat,decimals)))});
            }

            // Each refraction gets the slope of the first section ending beyond it, and the
            // rounded length to the next refraction whatever its elevations. A refraction with no
            // such section (fewer than two pipe elevations, or none after it) stops the description.
            for (int i = 0; i < this.refractions.Length - 1; i++)
            {
                // Index becomes the first section whose end stationing lies beyond this
                // refraction.
                int index = 0;
                while (index < sections.Count && this.refractions[i].Stationing >= sections[index][0]) index++;

                if (index == sections.Count)
                    throw new LongProfAppException("Nelze spočítat sklon úseku trasy " + name + " (chybí kóta dna).");

                // The last refraction never gets a slope or length, because the loop stops before
                // it.
                this.refractions[i].NextSectionSlope = sections[index][1];
                this.refractions[i].NextSectionLenght =
                    Math.Round(this.refractions[i + 1].Stationing, decimals) - Math.Round(this.refractions[i].Stationing, decimals);
            }
        }

        /// <summary>
        /// Adds a negative depth to the terrain elevation, e.g. terrain 250.40 and depth -2.10 give
        /// 248.30. When the refraction has no terrain, a new LongProfile is built and loaded for
        /// this branch on every call.
        /// </summary>
        private double reletiveDepthToAbsolute(int i, double relativeElev)
        {
            double terrainElev = 0.00;

            if (refractions[i].Terrain != null)
            {
                terrainElev = TextParser.ParseDouble(refractions[i].Terrain);
            }
            else
            {
                LongProfile terrainProfile = new LongProfile();
                terrainProfile.LoadTerrainLongProf(this);
                terrainElev = terrainProfile.GetTerrain(refractions[i].Stationing);
            }

            return terrainElev + relativeElev;
        }

        public Branch Trunk
        {
            get { return trunk; }
            set { trunk = value; }
        }

        public Refraction TrunkRefraction
        {
            get { return trunkRefraction; }
            set { trunkRefraction = value; }
        }

        public int TrunkRefractionIndex
        {
            get { return trunkRefractionIndex; }
            set { trunkRefractionIndex = value; }
        }


        public List<Branch> Branches
        {
            get { return branches; }
            set { branches = value; }
        }

        public Refraction[] Refractions
        {
            get { return refractions; }
            set
            {
                // FirstRefraction and SecondRefraction are reset to stored order here, so a later
                // IsOutflow assignment is needed to reverse them. The array must hold at least two
                // refractions.
                refractions = value;

                firstRefraction = refractions[0];
                secondRefraction = refractions[1];
            }
        }

        public Refraction FirstRefraction
        {
            get { return firstRefraction; }
        }

        public Refraction SecondRefraction
        {
            get { return secondRefraction; }
        }

        public bool IsOutflow
        {
            get { return isOutflow; }
            set
            {
                isOutflow = value;

                // An outflow branch is read from its far end, so the first and second refractions
                // become the last and second to last.
                firstRefraction = IsOutflow ? Refractions[refractions.Length - 1] : refractions[0];
                secondRefraction = IsOutflow ? Refractions[refractions.Length - 2] : refractions[1];

            }
        }

        public TextInfo[] Terrains
        {
            get { return terrains; }
            set { terrains = value; }
        }

        public TextInfo[] ModifTerrains
        {
            get { return modifTerrains; }
            set { modifTerrains = value; }
        }

        public TextInfo[] Crossings
        {
            get { return crossings; }
            set { crossings = value; }
        }

        public TextInfo[] ProtectionPipes
        {
            get { return protectionPipes; }
            set { protectionPipes = value; }
        }

        public SupplyInfo[] Supplies
        {
            get { return supplies; }
            set { supplies = value; }
        }
        public double TotalSuppliesInflow
        {
            // The getter returns this branch's own stored value plus that of every descendant,
            // while the setter stores only the own value. For example, after setting 2 on a branch
            // whose two children hold 1 and 0.5, the getter returns 3.5.
            get { return getSubbranchesInflow(this); }
            set { totalSuppliesInflow = value; }
        }

        private double getSubbranchesInflow(Branch b)
        {
            double count = b.totalSuppliesInflow;
            foreach (Branch br in b.branches)
            {
                count += getSubbranchesInflow(br);
            }
            return count;
        }

        public double TotalQInflow
        {
            get { return getSubbranchesQInflow(this); }
        }

        private double getSubbranchesQInflow(Branch b)
        {
            double count = 0;
            // Sums every non-null Flow string on this branch, then adds each child branch
            // recursively. A single unparsable value aborts the whole total.
            foreach (Refraction r in b.refractions)
            {
                if (r.Flow != null)
                {
                    double currentFlow = 0;
                    // Comma or dot decimals, whatever the culture: "1,5" and "1.5" read as 1.5.
                    if (!TextParser.TryParseDouble(r.Flow, out currentFlow))
                        throw new LongProfAppException("Přítok nelze převést na číslo");

                    count += currentFlow;
                }
            }

            foreach (Branch br in b.branches)
            {
                count += getSubbranchesQInflow(br);
            }
            return count;
        }

        public TextInfo[] Agricultures
        {
            get { return agricultures; }
            set { agricultures = value; }
        }

        public TextInfo[] Cadasters
        {
            get { return cadasters; }
            set { cadasters = value; }
        }

        public bool WorkUp
        {
            get { return this.workUp; }
            set { this.workUp = value; }
        }

        public double Offset
        {
            get { return this.offset; }
            set { this.offset = value; }
        }

        public bool IsExistingOrPerspective
        {
            get { return this.isExistingOrPerspective; }
        }

        public int CompareTo(object obj)
        {
            if (obj is Branch)
            {
                Branch branch = (Branch)obj;
                // Compares the raw Name rather than DisplayName, so a leading star and leading
                // zeros affect the order.
                return this.name.CompareTo(branch.name);
            }
            throw new ArgumentException("Object is not Branch.");
        }

    }
}
