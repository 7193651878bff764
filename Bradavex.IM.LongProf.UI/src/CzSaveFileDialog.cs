using System.IO;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Ukládací dialog s dotazem na přepsání existujícího souboru v češtině.
    /// </summary>
    public class CzSaveFileDialog
    {
        private SaveFileDialog dialog;

        public CzSaveFileDialog(SaveFileDialog dialog)
        {
            this.dialog = dialog;
        }

        /// <summary>
        /// Zobrazí dialog; u existujícího souboru se zeptá na přepsání a při odmítnutí dialog
        /// zobrazí znovu.
        /// </summary>
        public DialogResult ShowDialog()
        {
            dialog.OverwritePrompt = false;
            DialogResult retVal;
            while ((retVal = dialog.ShowDialog()) == DialogResult.OK && File.Exists(dialog.FileName))
            {
                DialogResult dr = MessageBox.Show("Soubor " + dialog.FileName + " již existuje.\nChcete jej nahradit?   ",
                    CommonData.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning);
                if (dr == DialogResult.Yes)
                    break;
                if (dr == DialogResult.Cancel)
                    return DialogResult.Cancel;
            }
            return retVal;
        }
    }
}
