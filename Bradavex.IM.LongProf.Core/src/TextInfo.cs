/*
 * Pairs a stationing with a text value; LongProfile parses Branch.Terrains entries of this type as
 * terrain heights.
 */
using System;

namespace Bradavex.IM.LongProf.Core
{
    public class TextInfo : IComparable
    {
        private double stationing;
        public double Stationing
        {
            get { return stationing; }
            set { stationing = value; }
        }

        private string value;
        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }


        /// <summary>
        /// Orders by stationing alone; reachable only through IComparable, and any non-TextInfo
        /// argument, null included, throws ArgumentException.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            if (obj is TextInfo)
            {
                TextInfo ti = (TextInfo)obj;
                return this.stationing.CompareTo(ti.stationing);
            }
            throw new ArgumentException("Object is not TextInfo.");
        }
    }
}
