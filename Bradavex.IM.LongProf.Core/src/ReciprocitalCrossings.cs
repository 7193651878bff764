/*
 * Holds two crossing entries, RC1 and RC2, as independent mutable references; either may be null.
 */
namespace Bradavex.IM.LongProf.Core
{
    class ReciprocitalCrossings
    {
        private ReciprocitalCrossing rc1;
        public ReciprocitalCrossing RC1 { get { return rc1; } set { rc1 = value; } }

        private ReciprocitalCrossing rc2;
        public ReciprocitalCrossing RC2 { get { return rc2; } set { rc2 = value; } }
    }
}
