namespace Bradavex.IM.LongProf.Tests
{
    /// <summary>
    /// Nastavení programu, jak je zadá uživatel nebo správce (soubor .config).
    /// </summary>
    internal static class Properties
    {
        public static string TemplateFolder()
        {
            return UI.Properties.Settings.Default.TemplateFolder;
        }

        public static void TemplateFolder(string folder)
        {
            UI.Properties.Settings.Default.TemplateFolder = folder;
        }

        /// <summary>
        /// Soubory, které program hledá vedle sebe (vrstvy, schémata slovníků), se v testu berou
        /// ze složky šablon.
        /// </summary>
        public static void FilesBesideProgram()
        {
            UI.Properties.Settings.Default["LevelsFile"] = System.IO.Path.Combine(TestDrawing.Templates, "vrstvy.csv");
            UI.Properties.Settings.Default["XmlSchemaAgri"] = System.IO.Path.Combine(TestDrawing.Templates, "povrch.xsd");
            UI.Properties.Settings.Default["XmlSchemaCross"] = System.IO.Path.Combine(TestDrawing.Templates, "krizeni.xsd");
            UI.Properties.Settings.Default["XmlSchemaMat"] = System.IO.Path.Combine(TestDrawing.Templates, "material.xsd");
        }
    }
}
