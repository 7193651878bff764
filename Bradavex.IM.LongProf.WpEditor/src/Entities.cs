/*
 * Holds the data model used to read a sewer longitudinal profile from XML and check its pipe
 * slopes. LongProfile loads elevation points and diameter change points, and each type's CompareTo
 * sorts them by stationing. CheckSlope then compares the gradient between neighbouring points with
 * per-diameter limits held in a SlopeDictionary. Both loaders clear earlier data, and CheckSlope
 * needs both to have run first.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.WpEditor
{

    /// <summary>
    /// A diameter change point; ordering by stationing lets GetDnAtStationing scan the materials in
    /// ascending order.
    /// </summary>
    internal struct LongProfileMaterial : IComparable<LongProfileMaterial>
    {
        #region Costructor

        public LongProfileMaterial(double stationing, int dn)
        {
            Stationing = stationing;
            this.dn = dn;
        }
        #endregion

        #region IComparable<LongProfileMaterial> Members

        public int CompareTo(LongProfileMaterial other)
        {
            return Stationing.CompareTo(other.Stationing);
        }
        #endregion

        #region Data

        public double Stationing;
        public int dn;

        #endregion
    }

    public class SlopeDictionary
    {
        /// <summary>
        /// Entries keep insertion order and duplicates are allowed; GetSlope returns the first one
        /// added for a diameter.
        /// </summary>
        public void Add(int dn, double min, double max)
        {
            _entries.Add(new Entry(dn, min, max));
        }
        /// <summary>
        /// Returns a new {min, max} array, or null when the diameter has no limits.
        /// </summary>
        public double[] GetSlope(int dn)
        {

            foreach (Entry entry in _entries)
            {
                if (entry.Dn == dn)
                    return new double[] { entry.Min, entry.Max };
            }
            return null;
        }
        List<Entry> _entries = new List<Entry>();
        internal struct Entry
        {
            internal Entry(int dn, double min, double max)
            {
                Dn = dn;
                Min = min;
                Max = max;
            }
            internal int Dn;
            internal double Min;
            internal double Max;
        }
    }

    public class LongProfile
    {
        #region Public methods

        /// <summary>
        /// A manhole can give two points at one stationing. For example, stationing 40 with bottom
        /// 251.20 and top 251.80 adds (40, 251.20) and (40, 251.80), while a missing or zero top
        /// adds only the bottom.
        /// </summary>
        public void LoadPipeElev(XmlDocument doc, ProjectType projectType)
        {
            _longProf.Clear();
            if (projectType == ProjectType.Sewer)
            {
                foreach (XmlNode n in doc.SelectNodes("sewer/topology/manhole"))
                {
                    double stat = double.Parse(n.SelectSingleNode("stationing").InnerText, ciEn);
                    double topElev = 0;
                    double bottElev = 0;
                    XmlNode t = n.SelectSingleNode("pipe_top_level");
                    XmlNode b = n.SelectSingleNode("pipe_bott_level");
                    if (t != null) { topElev = double.Parse(t.InnerText, ciEn); }
                    if (b != null) { bottElev = double.Parse(b.InnerText, ciEn); }
                    // A manhole without a non-zero bottom level gives only its top level, if any.
                    if (bottElev != 0)
                    {
                        _longProf.Add(new LongProfileRefraction(stat, bottElev));
                    }
                    if (topElev != 0 && topElev != bottElev) { _longProf.Add(new LongProfileRefraction(stat, topElev)); }
                }
                // CheckSlope and GetSingleElev rely on this order when they step through
                // neighbouring points.
                _longProf.Sort();
            }
            else
                throw new LongProfAppException("Tato funkce zatím není implementována.", "Operaci nelze provést.");

        }

        public void LoadMaterials(XmlDocument doc, ProjectType projectType)
        {
            _materials.Clear();
            if (projectType == ProjectType.Sewer)
            {
                foreach (XmlNode n in doc.SelectNodes("sewer/topology/material"))
                {
                    double stat = double.Parse(n.SelectSingleNode("stationing").InnerText, ciEn);
                    // The diameter is parsed as a number and truncated, so "300.0" becomes 300 and
                    // "250.7" becomes 250.
                    int dn = (int)double.Parse(n.SelectSingleNode("dn").InnerText, ciEn);
                    _materials.Add(new LongProfileMaterial(stat, dn));
                }
                _materials.Sort();
            }
            else
                throw new LongProfAppException("Tato funkce zatím není implementována.", "Operaci nelze provést.");
        }

        /// <summary>
        /// Returns the per mille gradients that fall outside the limits for the diameter at the
        /// later point, or null when none do. LoadPipeElev builds every point with TopElev equal to
        /// BottElev, so this is the elevation change between neighbours. Example: (10, 250.00) to
        /// (110, 249.80) gives (249.80 - 250.00) / 100 * 1000 = -2.0, which is then tested against
        /// the limits for GetDnAtStationing(110).
        /// </summary>
        public double[] CheckSlope(SlopeDictionary dic)
        {
            List<double> errors = new List<double>();

            for (int i = 1; i < _longProf.Count; i++)
            {
                double slope = (_longProf[i].BottElev - _longProf[i - 1].TopElev) / (_longProf[i].Stationing - _longProf[i - 1].Stationing);
                slope *= 1000;
                double[] slopeMinMax = dic.GetSlope(GetDnAtStationing(_longProf[i].Stationing));
                // Two points at the same stationing give a zero run, so a non-zero rise yields an
                // infinite slope, which is skipped and never checked against the limits. A
                // section whose diameter has no limits (or none after the last material change)
                // is not checked either.
                if (slopeMinMax != null && !double.IsInfinity(slope))
                {
                    // Two equal points at one stationing give 0/0, a NaN that fails both
                    // comparisons, so that case is never reported either.
                    if (slope < slopeMinMax[0] || slope > slopeMinMax[1])
                    {
                        errors.Add(slope);
                    }
                }
            }
            if (errors.Count == 0) return null;
            return errors.ToArray();
        }

        #endregion

        #region PublicMethods

        /// <summary>
        /// Interpolates linearly between the bottom elevations of the points on either side, or
        /// returns the bottom elevation on an exact match. For example, (0, 100) and (50, 99) give
        /// 99.6 at 20. The stationing must lie between the first and last point, since the scan
        /// stops only at a point at or beyond it.
        /// </summary>
        public double GetSingleElev(double stationing)
        {
            double stationingA, elevA, stationingB;
            int i = 0;
            for (; _longProf[i].Stationing < stationing; i++) { }
            if (_longProf[i].Stationing == stationing)
            {
                return _longProf[i].BottElev;
            }
            stationingA = _longProf[i - 1].Stationing;
            elevA = _longProf[i - 1].BottElev;
            stationingB = _longProf[i].Stationing;

            return ((_longProf[i].BottElev - elevA) / (stationingB - stationingA)) * (stationing - stationingA) + elevA;

        }
        /// <summary>
        /// Returns the diameter of the first change point at or after the stationing. With changes
        /// at 50 (DN 300) and 120 (DN 400), 80 and 120 both give 400, and 130 gives -1.
        /// </summary>
        public int GetDnAtStationing(double stationing)
        {
            foreach (LongProfileMaterial mat in _materials)
            {
                if (mat.Stationing >= stationing) return mat.dn;
            }
            return -1;
        }

        #endregion

        #region Variables

        List<LongProfileRefraction> _longProf = new List<LongProfileRefraction>();
        List<LongProfileMaterial> _materials = new List<LongProfileMaterial>();
        /// <summary>
        /// Parsing with a fixed culture makes a period the decimal separator on any machine.
        /// </summary>
        CultureInfo ciEn = new CultureInfo("En-us");

        #endregion
    }

    /// <summary>
    /// An elevation point on the profile; the two-argument constructor uses one elevation for both
    /// bottom and top.
    /// </summary>
    internal struct LongProfileRefraction : IComparable<LongProfileRefraction>
    {
        #region Costructors

        public LongProfileRefraction(double stationing, double bottElev, double topElev)
        {
            Stationing = stationing;
            BottElev = bottElev;
            TopElev = topElev;
        }
        public LongProfileRefraction(double stationing, double bottElev) : this(stationing, bottElev, bottElev) { }

        #endregion

        #region IComparable<LongProfileRefraction> Members

        public int CompareTo(LongProfileRefraction other)
        {
            return Stationing.CompareTo(other.Stationing);
        }
        #endregion

        #region Data
        public double Stationing;
        public double BottElev;
        public double TopElev;
        #endregion
    }
}
