/*
 * Material dictionary built on the crossings form: it keeps the kind-to-profile handling, hides
 * the depth panel, limits column 4 of dataGridView1 to 1, 2 or 3, and makes GetTxt return the
 * material and profile joined by ExportProp.SeparatorMat.
 */
using System;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Inherits profile loading, deletion and the profile toolbar from DictionaryFormCrossings;
    /// only the depth input and the output format differ.
    /// </summary>
    public class DictionaryFormMaterial : DictionaryFormCrossings
    {
        private System.ComponentModel.IContainer components;

        #region KONSTRUKTOR

        public DictionaryFormMaterial(DictionaryParam dicParam, DictionaryMode mode, string dictionaryFilename):
            base(dicParam, mode, dictionaryFilename)
        {
            // skrytí ovladačů profilů a nivelet
            panelNiv.Visible = false;

            // zobrazení celých textů bunek v druhém gridu
            dataGridView2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;

            dataGridView1.CellValidating += new DataGridViewCellValidatingEventHandler(dataGridView1_CellValidating);
        }

        #endregion KONSTRUKTOR

        #region DATAGRIDVEW

        /// <summary>
        /// The formatted text must be exactly "1", "2" or "3", so "01" or " 2" are rejected;
        /// setting e.Cancel keeps the user in the cell until the value is valid.
        /// </summary>
        private void dataGridView1_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            if (e.ColumnIndex == 4)     // na sloupci Druh tlamy může být 1, 2 nebo 3
            {
                string txt = e.FormattedValue.ToString();
                if (txt != "1" && txt != "2" && txt != "3")
                {
                    MessageBox.Show("Jsou přípustné pouze hodnoty 1 (kruh), 2 (vejce) a 3 (tlama)   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    e.Cancel = true;
                }
            }
        }

        #endregion DATAGRIDVEW

        #region PUBLIC METHODS

        /// <summary>
        /// Leaves out the depth part. Example: material "PVC" and profile "200" give "PVC" +
        /// SeparatorMat + "200"; returns null when no profile is selected.
        /// </summary>
        protected override string GetTxt()
        {
            string mat = dataGridView1.Rows[SelectedRow].Cells[0].Value.ToString();

            if (dataGridView2.SelectedCells.Count == 0)
            {
                ErrorMsg("Profil není zadán.   ");
                return null;
            }
            int i = dataGridView2.SelectedCells[0].RowIndex;
            string profile = dataGridView2.Rows[i].Cells[0].Value.ToString();

            return String.Format("{0}{1}{2}", mat, ExportProp.SeparatorMat, profile);
        }
        #endregion PUBLIC METHODS

        #region DISPOSE
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // Base disposal runs after this form's own components.
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "DictionaryFormMaterial";
        }
        #endregion

        #endregion DISPOSE
    }
}
