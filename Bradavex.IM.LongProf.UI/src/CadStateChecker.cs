/*
 * Checks through Program.CEProjectManager whether the CAD program is running with the expected
 * drawing open and writable, and shows a warning for any other state. Check turns each non-Ready
 * CadState into one message shown in a single exclamation box. Open first rules out a missing or
 * duplicated CAD program, then asks the manager to open the drawing, and finishes with Check on
 * that file, so it returns true only when that last check finds Ready.
 */
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Kontrola, zda běží CAD program s požadovaným výkresem; každý jiný stav než Ready oznámí.
    /// </summary>
    public static class CadStateChecker
    {
        /// <summary>
        /// Kontrola bez jména souboru: postačí, že je v CAD otevřen nějaký výkres.
        /// </summary>
        public static bool Check(string file)
        {
            // Passes no owner window, so any warning box opens without a parent form.
            return Check(null, file);
        }

        public static bool Check(IWin32Window owner, string situationFile)
        {
            // The manager compares the open drawing with situationFile; Open also calls it with
            // null when it only needs to know whether the program runs.
            CadState state = Program.CEProjectManager.GetCadState(situationFile);
            string message = null;
            switch (state)
            {
                case CadState.Ready:
                    return true;
                case CadState.NotRunning:
                    message = "Program MicroStation není spuštěn.   ";
                    break;
                case CadState.MoreThenOneIsRunning:
                    message = "Je spuštěno více programů MicroStation. Ponechte spuštěný jen jeden.   ";
                    break;
                case CadState.NotLoadDesignFiles:
                    message = "V programu MicroStation není otevřen žádný výkres.   ";
                    break;
                case CadState.AnotherDesignFileLoaded:
                    message = "V programu MicroStation je otevřen jiný výkres než " + situationFile + ".   ";
                    break;
                case CadState.ModelReferenceIsReadOnly:
                    message = "Výkres otevřený v programu MicroStation je jen pro čtení.   ";
                    break;
            }
            // Every state except Ready reaches this line, so the caller gets false only after the
            // user has seen the reason.
            MessageBox.Show(owner, message, CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return false;
        }

        /// <summary>
        /// Otevře výkres v běžícím CAD programu a ověří, že je připraven.
        /// </summary>
        public static bool Open(IWin32Window owner, string dgnFile)
        {
            CadState state = Program.CEProjectManager.GetCadState(null);
            // Opening a file makes no sense without exactly one running CAD program, so Check
            // queries the state again and reports it.
            if (state == CadState.NotRunning || state == CadState.MoreThenOneIsRunning)
            {
                return Check(owner, null);
            }
            // A failed open gets its own message because no CadState describes it.
            if (!Program.CEProjectManager.OpenDesignFile(dgnFile))
            {
                MessageBox.Show(owner, "Výkres " + dgnFile + " nelze otevřít.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            // The final check confirms that the opened drawing is the loaded one and that it is
            // not read-only.
            return Check(owner, dgnFile);
        }
    }
}
