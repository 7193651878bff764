using System;
using System.Net.Http;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Kontrola aktualizace: číslo nejnovější verze se čte z adresy v nastavení UpdatesAddress.
    /// </summary>
    public static class UpdatesChecker
    {
        /// <summary>
        /// O novější verzi informuje vždy; se showResult hlásí i aktuální verzi a chybu kontroly,
        /// bez něj o nich mlčí.
        /// </summary>
        public static void Check(bool showResult)
        {
            Version newest;
            try
            {
                using (HttpClient client = new HttpClient())
                {
                    newest = new Version(client.GetStringAsync(Properties.Settings.Default.UpdatesAddress).Result.Trim());
                }
            }
            catch (Exception)
            {
                if (showResult)
                    MessageBox.Show("Informace o aktualizaci se nepodařilo získat.   ", CommonData.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            if (newest > new Version(CommonData.AppVersion))
                MessageBox.Show("Je k dispozici nová verze programu " + CommonData.AppName + ": " + newest + ".   ",
                    CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            else if (showResult)
                MessageBox.Show("Používáte nejnovější verzi programu.   ", CommonData.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
    }
}
