using System.Xml.Serialization;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Material texts. Subbase is later parsed with en-US culture, so it needs '.' as the decimal
    /// separator.
    /// </summary>
    public class MaterialInfo
    {
        private string name;
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        private string dn;
        public string Dn
        {
            get { return dn; }
            set { dn = value; }
        }

        /// <summary>
        /// Stored as text; this class does not check or convert it.
        /// </summary>
        private string d;
        public string D
        {
            get { return d; }
            set { d = value; }
        }

        private string subbase;
        public string Subbase
        {
            get { return subbase; }
            set { subbase = value; }
        }
    }
}
