/*
 * Extends TextInfo's stationing and text value with data for one supply connection: a line with
 * length, an angle, and material, DN and inflow text. It sorts like TextInfo, by stationing alone;
 * the added fields take no part in ordering.
 */
using Bradavex.IM.LongProf.CadLib;

namespace Bradavex.IM.LongProf.Core
{
    public class SupplyInfo : TextInfo
    {
        private double angle;
        private LineWithLength line;
        public LineWithLength Line { get { return line; } set { line = value; } }
        public double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        private string material;
        public string Material
        {
            get { return material; }
            set { material = value; }
        }

        private string dn;
        public string DN
        {
            get { return dn; }
            set { dn = value; }
        }

        private string inflow;
        public string Inflow
        {
            get { return inflow; }
            set { inflow = value; }
        }

    }
}
