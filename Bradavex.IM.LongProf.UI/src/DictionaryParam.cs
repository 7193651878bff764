/*
 * Holds each dictionary's title, XML schema and file filter, as read from the application
 * settings. The three subclasses fill these values from their own settings keys.
 * DictinaryParamProvider returns one lazily built instance of each subclass.
 */
using System;

using Bradavex.IM.LongProf.Core;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// The fields are protected so that each subclass constructor can assign them; the getters
    /// return them unchanged.
    /// </summary>
    public abstract class DictionaryParam
    {
        protected String filter;
        protected String title;
        protected String xmlSchema;
        protected String xmlFile;

        public string GetFilter() { return filter; }

        public string GetTitle() { return title; }

        public string GetXmlSchema() { return xmlSchema; }
    }

    public class AgricultureParam : DictionaryParam
    {
        public AgricultureParam()
        {
            title = Properties.Settings.Default.TitleAgriDic;
            xmlSchema = Properties.Settings.Default.XmlSchemaAgri;
            filter = Properties.Settings.Default.FilterDicAgri;
        }
    }

    public class CrossingParam : DictionaryParam
    {
        public CrossingParam()
        {
            title = Properties.Settings.Default.TitleCrossDic;
            xmlSchema = Properties.Settings.Default.XmlSchemaCross;
            filter = Properties.Settings.Default.FilterDicCrossing;
        }
    }

    public class MaterialParam : DictionaryParam
    {
        public MaterialParam()
        {
            title = Properties.Settings.Default.TitleMatDic;
            xmlSchema = Properties.Settings.Default.XmlSchemaMat;
            filter = Properties.Settings.Default.FilterDicMat;
        }
    }

    public class DictinaryParamProvider
    {
        /// <summary>
        /// One cached instance per dictionary, shared across the whole process.
        /// </summary>
        static DictionaryParam agriDicParam;
        static DictionaryParam crossDicParam;
         static DictionaryParam matDicParam;

        public static DictionaryParam AgriDicParam
        {
            get
            {
                // Built on first read and reused afterwards, so the settings are read once per
                // dictionary.
                if (agriDicParam == null) agriDicParam = new AgricultureParam();
                return agriDicParam;
            }
        }
        public static DictionaryParam CrossDicParam
        {
            get
            {
                if (crossDicParam == null) crossDicParam = new CrossingParam();
                return crossDicParam;
            }
        }
        public static DictionaryParam MatDicParam
        {
            get
            {
                if (matDicParam == null) matDicParam = new MaterialParam();
                return matDicParam;
            }
        }
    }
}
