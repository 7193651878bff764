using System.Collections.Generic;
using System.IO;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Kontrola souborů formuláře projektu. První přidané pole je šablona; alternativní šablona
    /// leží vedle ní a má jméno doplněné o _alt (sablona.sxml - sablona_alt.sxml).
    /// </summary>
    public class FileBoxManager
    {
        private List<FileBox> fileBoxes = new List<FileBox>();

        public void Add(FileBox fileBox)
        {
            fileBoxes.Add(fileBox);
        }

        /// <summary>
        /// Vrátí null, když všechny soubory existují, jinak hlášení o prvním chybějícím.
        /// </summary>
        public string Validate()
        {
            foreach (FileBox fb in fileBoxes)
            {
                if (string.IsNullOrEmpty(fb.FileName))
                    return fb.Title + ": soubor není zadán.   ";
                if (!File.Exists(fb.FileName))
                    return fb.Title + ": soubor " + fb.FileName + " nebyl nalezen.   ";
            }
            return null;
        }

        /// <summary>
        /// Cesta alternativní šablony, nebo null, když nebyla nalezena.
        /// </summary>
        public string ValidateAlt()
        {
            string template = fileBoxes[0].FileName;
            string alt = Path.Combine(Path.GetDirectoryName(template),
                Path.GetFileNameWithoutExtension(template) + "_alt" + Path.GetExtension(template));
            return ValidateAlt(alt) ? alt : null;
        }

        public static bool ValidateAlt(string alternateTemplate)
        {
            return !string.IsNullOrEmpty(alternateTemplate) && File.Exists(alternateTemplate);
        }
    }
}
