using System;

namespace Bradavex.IM.LongProf.Core
{
    /// <summary>
    /// Adds hydraulic texts to a material. All are stored as plain strings and nothing here checks
    /// them.
    /// </summary>
    public class MaterialSewerInfo : MaterialInfo
    {
        private string roughness;
        public string Roughness
        {
            get { return roughness; }
            set { roughness = value; }
        }

        private string manning;
        public string Manning
        {
            get { return manning; }
            set { manning = value; }
        }

        private string type;
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
    }
}
