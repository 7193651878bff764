using System;
using System.Windows.Forms;

namespace Bradavex.IM.LongProf.WpEditor
{
    /// <summary>
    /// Allowed slopes (per mille) for each pipe diameter; OK fills the dictionary.
    /// </summary>
    public partial class SlopeForm : Form
    {
        #region Constructor

        public SlopeForm(SlopeDictionary dic)
        {
            InitializeComponent();
            _dic = dic;
        }

        #endregion

        #region Private methods

        private void butOK_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow row in dgv.Rows)
            {
                if (row.IsNewRow) break;
                // A row with an empty cell is incomplete and is left out.
                if (row.Cells[0].Value == null || row.Cells[1].Value == null || row.Cells[2].Value == null) continue;
                _dic.Add(int.Parse(row.Cells[0].Value.ToString()),
                         double.Parse(row.Cells[1].Value.ToString()),
                         double.Parse(row.Cells[2].Value.ToString()));
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// DN must be a positive whole number and the limits numbers, so the parse in butOK_Click
        /// succeeds for any committed row.
        /// </summary>
        private void dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            dgv.Rows[e.RowIndex].ErrorText = "";
            if (dgv.Rows[e.RowIndex].IsNewRow) return;
            int i;
            double d;
            if (e.ColumnIndex == 0 ? !int.TryParse(e.FormattedValue.ToString(), out i) || i <= 0
                                   : !double.TryParse(e.FormattedValue.ToString(), out d))
            {
                e.Cancel = true;
                dgv.Rows[e.RowIndex].ErrorText = "Hodnota musí být číslo (DN celé číslo větší než nula)";
            }
        }

        #endregion

        #region Variables

        private SlopeDictionary _dic;

        #endregion
    }
}
