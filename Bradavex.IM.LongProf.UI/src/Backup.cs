using System;
using System.IO;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Záloha podélných profilů před jejich přepsáním. Běží v pracovním vlákně, bez oken.
    /// </summary>
    public static class Backup
    {
        /// <summary>
        /// Zkopíruje existující profily cílové složky do podsložky zaloha\rrrrMMdd-HHmmss.
        /// </summary>
        public static void CreateBackup()
        {
            string folder = Program.Project.DestinationFolder;
            string[] files = Directory.GetFiles(folder, "*." + Program.Project.LongProfFileExtension);
            if (files.Length == 0)
                return;

            string backupFolder = Path.Combine(folder, "zaloha", DateTime.Now.ToString("yyyyMMdd-HHmmss"));
            Directory.CreateDirectory(backupFolder);
            foreach (string file in files)
            {
                File.Copy(file, Path.Combine(backupFolder, Path.GetFileName(file)), true);
            }
        }
    }
}
