/*
 * Collects the scale rule for the measure operation: either one scale for every profile, or a
 * table of length limits with a scale for each plus a fixed scale for longer profiles. Validation
 * handlers keep edited values positive integers. The OK handler turns the choice into the Entry
 * list read through Entries, ending in both modes with a length -1 entry that SetMeasure treats as
 * the catch-all.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Bradavex.IM.LongProf.WpEditor
{
    public partial class MeasureForm : Form
    {
        #region Constructor

        public MeasureForm()
        {
            InitializeComponent();
            // Default length/scale rows, which the user can edit, add to or delete.
            dgv.Rows.Add(new object[] { 10, 100 });
            dgv.Rows.Add(new object[] { 20, 200 });
            dgv.Rows.Add(new object[] { 50, 500 });
            // The single fixed row holds a read-only label and the scale for profiles longer than
            // every limit.
            dgvMore.Rows.Add(new object[] { "    delší", 1000 });
            // Clears the initial cell selection so the fixed row does not show as selected (Mono
            // selects no cell before the grid is shown, so there may be none).
            dgvMore.ClearSelection();
        }

        #endregion

        #region Private methods

        /// <summary>
        /// Shared by both radio buttons: the combo box is enabled only in single mode, and both
        /// grids show only in table mode.
        /// </summary>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            cbOne.Enabled = rbOne.Checked;
            dgv.Visible = dgvMore.Visible = rbMore.Checked;
        }
        private void butOK_Click(object sender, EventArgs e)
        {
            // Rebuilt on each click, so entries never accumulate across clicks.
            list = new List<Entry>();
            if (rbOne.Checked)
            {
                Entry entry = new Entry();
                entry.Lenght = -1;
                entry.Value = int.Parse(cbOne.Text);
                list.Add(entry);
            }
            else
            {
                foreach (DataGridViewRow row in dgv.Rows)
                {
                    // The new-row placeholder is the last row, so nothing after it needs reading.
                    if (row.IsNewRow) break;
                    // A row with an empty cell is incomplete and is left out.
                    if (row.Cells[0].Value == null || row.Cells[1].Value == null) continue;
                    Entry entry = new Entry();
                    entry.Lenght = double.Parse(row.Cells[0].Value.ToString());
                    entry.Value = int.Parse(row.Cells[1].Value.ToString());
                    list.Add(entry);
                }
                // Sorting must come before the catch-all is appended; if it were sorted, its -1
                // length would come first and match every profile.
                list.Sort();
                Entry longer = new Entry();
                longer.Lenght = -1;
                longer.Value = int.Parse(dgvMore.Rows[0].Cells[1].Value.ToString());
                list.Add(longer);
            }
            // Setting DialogResult closes the modal dialog and makes ShowDialog return OK.
            DialogResult = DialogResult.OK;
        }

        private void dgv_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            dgv.Rows[e.RowIndex].ErrorText = "";
            // The empty new row is skipped, so the user can leave it without entering values.
            if (dgv.Rows[e.RowIndex].IsNewRow) return;
            int j;
            if (!int.TryParse(e.FormattedValue.ToString(), out j) || j <= 0)
            {
                e.Cancel = true;
                dgv.Rows[e.RowIndex].ErrorText = "Hodnota musí být celé číslo větší než nula";
            }
        }
        private void dgvMore_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            dgvMore.Rows[e.RowIndex].ErrorText = "";
            // Column 0 holds only the read-only label.
            if (e.ColumnIndex == 0) return;
            int j;
            if (!int.TryParse(e.FormattedValue.ToString(), out j) || j <= 0)
            {
                e.Cancel = true;
                dgvMore.Rows[e.RowIndex].ErrorText = "Hodnota musí být celé číslo větší než nula";
            }
        }
        private void cbOne_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            int i;
            if (!int.TryParse(cbOne.Text, out i) || i <= 0)
            {
                e.Cancel = true;
                MessageBox.Show("Hodnota musí být celé číslo větší než nula");
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// list is null until OK is clicked; each read returns a new array.
        /// </summary>
        internal Entry[] Entries { get { return list.ToArray(); } }

        #endregion

        #region Structures

        internal struct Entry : IComparable
        {
            private double lenght;
            private int value;
            #region Properties

            public double Lenght { get { return lenght; } set { lenght = value; } }
            public int Value { get { return value; } set { this.value = value; } }

            #endregion
            #region IComparable Members

            /// <summary>
            /// Orders by length only; any object that is not an Entry is rejected.
            /// </summary>
            int IComparable.CompareTo(object obj)
            {
                if (obj is Entry)
                {
                    Entry entry = (Entry)obj;
                    return lenght.CompareTo(entry.lenght);
                }
                throw new ArgumentException("Object is not Entries.");
            }
            #endregion
        }
        #endregion

        #region Variables

        List<Entry> list;

        #endregion
    }
}
