/*
 * Pairs a Branch with a stationing on it; plain mutable data with no checks.
 */
namespace Bradavex.IM.LongProf.Core
{
    class ReciprocitalCrossing
    {
        private Branch branch;
        public Branch Branch { get { return branch; } set { branch = value; } }

        private double stationning;
        public double Stationing { get { return stationning; } set { stationning = value; } }
    }
}
