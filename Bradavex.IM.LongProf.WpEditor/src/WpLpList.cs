using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.WpEditor
{
    /// <summary>
    /// Handler called for one profile file; args come from Run as they were given.
    /// </summary>
    public delegate void WpLpListHandler(string wpFile, params object[] args);

    /// <summary>
    /// Profile files of one folder and the operations over a single file.
    /// </summary>
    public abstract class WpLpList
    {
        private string folder;
        private string pattern;
        private string rootName;
        private ProjectType projectType;
        private CultureInfo ciEn = new CultureInfo("En-us");

        protected WpLpList(string folder, string pattern, string rootName, ProjectType projectType)
        {
            this.folder = folder;
            this.pattern = pattern;
            this.rootName = rootName;
            this.projectType = projectType;
        }

        public string[] WpFiles
        {
            get { return Directory.GetFiles(folder, pattern).OrderBy(f => f).ToArray(); }
        }

        public void Run(WpLpListHandler handler, params object[] args)
        {
            foreach (string wpFile in WpFiles)
            {
                handler(wpFile, args);
            }
        }

        /// <summary>
        /// Largest stationing of all topology items, i.e. the length of the profile.
        /// </summary>
        public double GetMaxStationing(string wpFile)
        {
            XmlDocument doc = load(wpFile);
            double retVal = 0;
            foreach (XmlNode n in doc.SelectNodes(rootName + "/topology/*/stationing"))
            {
                retVal = Math.Max(retVal, double.Parse(n.InnerText, ciEn));
            }
            return retVal;
        }

        /// <summary>
        /// Writes the scale into the design settings of the profile (element scale of the
        /// templates).
        /// </summary>
        public void WriteStationing(string wpFile, int value)
        {
            XmlDocument doc = load(wpFile);
            doc.SelectSingleNode(rootName + "/design_settings/scale").InnerText = value.ToString(ciEn);
            doc.Save(wpFile);
        }

        public double[] CheckSlope(string wpFile, SlopeDictionary dic)
        {
            XmlDocument doc = load(wpFile);
            LongProfile longProfile = new LongProfile();
            longProfile.LoadPipeElev(doc, projectType);
            longProfile.LoadMaterials(doc, projectType);
            return longProfile.CheckSlope(dic);
        }

        private XmlDocument load(string wpFile)
        {
            XmlDocument doc = new XmlDocument();
            doc.XmlResolver = null;
            doc.Load(wpFile);
            return doc;
        }
    }

    public class WpLpSewerList : WpLpList
    {
        public WpLpSewerList(string folder) : base(folder, "*.sxml", "sewer", ProjectType.Sewer)
        {
        }
    }

    public class WpLpWatterlist : WpLpList
    {
        public WpLpWatterlist(string folder) : base(folder, "*.vxml", "water", ProjectType.Water)
        {
        }
    }
}
