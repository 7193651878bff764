/*
 * Exposes the stored separatorMat setting as a read-only char for export code.
 */
namespace Bradavex.IM.LongProf.Core
{
    public static class ExportProp
    {
        public static char SeparatorMat{
            get
            {
                return Properties.Settings.Default.separatorMat;
            }
        }
    }
}
