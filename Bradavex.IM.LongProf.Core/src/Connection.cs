/*
 * Plain data for one connection at a refraction: Name and DisplayName, Elevation and Dn kept as
 * text, an Angle, and a Branch reference in RealBranch. Refraction.GetConnection looks connections
 * up by DisplayName, not Name, and returns the first match, so later entries with the same
 * DisplayName cannot be reached that way.
 */
namespace Bradavex.IM.LongProf.Core
{
    public class Connection
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string displayName;
        public string DisplayName
        {
            get { return displayName; }
            set { displayName = value; }
        }


        private string elevation;
        public string Elevation
        {
            get { return elevation; }
            set { elevation = value; }
        }


        private string dn;
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }


        private double angle;
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }


        private Branch realBranch;
        public Branch RealBranch
        {
            get { return realBranch; }
            set { realBranch = value; }
        }

        
    }
}
