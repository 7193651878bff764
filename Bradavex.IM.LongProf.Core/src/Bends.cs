/*
 * Converts a pipe refraction angle into a fitting made of 7.5 degree bend pieces. Every piece it
 * uses is also counted in the shared LongProfWriter.RecapBends tally, so each call changes that
 * statistic.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Returns bends consisted from 7.5 degree bends.
    /// </summary>
    class Bends
    {
        /// <summary>
        /// Maps a number of 7.5 degree steps (1 to 12) to the pieces that add up to it.
        /// </summary>
        private Dictionary<double, string> sortiment = new Dictionary<double, string>();

        internal Bends()
        {
            sortiment = new Dictionary<double, string>();

            sortiment.Add(1, "7,5");
            sortiment.Add(2, "15");
            sortiment.Add(3, "15+7,5");
            sortiment.Add(4, "30");
            sortiment.Add(5, "30+7,5");
            sortiment.Add(6, "45");
            sortiment.Add(7, "45+7,5");

            sortiment.Add(8, "30+30");
            sortiment.Add(9, "30+30+7,5");
            sortiment.Add(10, "30+30+15");

            sortiment.Add(11, "45+30+7,5");
            sortiment.Add(12, "45+45");
        }

        internal string GedBends(double angle)
        {

            // The deviation is measured from a straight line of 180 degrees on either side, so 160
            // and 200 both give 20.
            angle = angle <= 180 ? 180 - angle : angle - 180;

            if (angle <= 3.75) return string.Empty;

            double rest = angle / 7.5;
            // Rounds to the nearest step, and a remainder of exactly 3.75 rounds down. For
            // example, 20 gives 20/7.5 = 2.67 with remainder 5, so Ceiling gives 3, which maps to
            // "15+7,5".
            angle = angle % 7.5 <= 3.75 ? Math.Floor(rest) : Math.Ceiling(rest);

            string result;
            // A deviation above 93.75 degrees rounds to more than 12 steps, has no entry, and
            // throws.
            if (!sortiment.TryGetValue(angle, out result))
                throw new LongProfAppException("Nelze přiřadit koleno");

            // Statistic for bends
            foreach (string b in result.Split('+'))
            {
                if (LongProfWriter.RecapBends.ContainsKey(b))
                    LongProfWriter.RecapBends[b] += 1;
                else
                    LongProfWriter.RecapBends.Add(b, 1);
            }


            return "KOLENO " + result;
        }
    }
}
