/*
 * Edits a dictionary in which each kind (a row of the "Druh" table in dataGridView1) owns a list
 * of profiles (rows of "Profil" in dataGridView2), linked through a "Profily" table keyed by
 * Druh_ID. Selecting a kind runs getProfiles, which finds or creates the kind's Profily row,
 * stores its id in profily_id and filters bsProfiles to it. The add-profile button then files new
 * profiles under that id. GetTxt joins the selected kind, profile and depth into a "~"-separated
 * string. Delete removes the kind's Profil and Profily rows before the base removes the Druh row,
 * and the deleting flag keeps getProfiles from running while base.Delete does its work.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Builds on DictionaryForm and uses its DS data set, both grids, panels and overridable hooks
    /// to give every kind its own list of profiles.
    /// </summary>
    public class DictionaryFormCrossings : DictionaryForm
    {
        #region FIELDS

        /// <summary>
        /// Binds dataGridView2 to the Profil table; its Filter narrows it to one Profily_ID and its
        /// Sort orders the rows by DN.
        /// </summary>
        private BindingSource bsProfiles = new BindingSource();
        /// <summary>
        /// Profily_ID of the kind loaded last by getProfiles; AddProfiletoolStripButton_Click reads
        /// it, so new profiles go to the kind that dataGridView2 currently shows.
        /// </summary>
        private int profily_id;
        /// <summary>
        /// True only while base.Delete runs inside Delete.
        /// </summary>
        private bool deleting;
        private System.ComponentModel.IContainer components;

        #endregion FIELDS

        #region CONSTRUCTORS

        public DictionaryFormCrossings(DictionaryParam dicParam, DictionaryMode mode, string dictionaryFilename) : base(dicParam, mode, dictionaryFilename)
        {
            // zobrazení ovladačů ProfileToolstrip
            panelProfiles.Visible = true;
            // In writer mode depth entry is shown and profile editing is hidden; otherwise the
            // reverse.
            panelNiv.Visible = mode == DictionaryMode.Writer;
            ProfileToolStrip.Visible = mode != DictionaryMode.Writer;
        }
        #endregion CONSTRUCTORS

        #region PROTECTED METHODS

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // nastavení zadávání hloubky (0 a poté změny) - až po super
            DataGridSelectionChangeEnabled = true;
            // Called directly with null arguments so that dataGridView2 shows the profiles of the
            // initially selected row without waiting for a user click.
            DataGridView1_SelectionChanged(null, null);   // zobrazení hloubek
        }

        /// <summary>
        /// Binds the whole Profil table sorted by DN; getProfiles later narrows it to one kind.
        /// </summary>
        protected override void Bs2Initialize()
        {
            bsProfiles.DataSource = DS;
            bsProfiles.DataMember = "Profil";
            bsProfiles.Sort = "DN";
            dataGridView2.DataSource = bsProfiles;
        }

        protected override void SetForm()
        {
            // Sorting is blocked because a grid row index is used directly as an index into
            // DS.Tables["Druh"].Rows, so a re-sorted grid would load the wrong kind's profiles.
            foreach (DataGridViewColumn cl in dataGridView1.Columns)
            {
                cl.SortMode = DataGridViewColumnSortMode.NotSortable;
            }

            dataGridView1.Columns[0].Width = 70;
            dataGridView1.Columns[1].Width = 180;
            // The first two columns take 70 + 180 = 250 px and each further column 90; e.g. 5
            // columns give 250 + 3 × 90 = 520 and a form width of 531.
            int w = 250;
            int ww = 90;
            for (int i = 2; i < dataGridView1.Columns.Count; i++)
            {
                dataGridView1.Columns[i].Width = ww;
                w += ww;
            }
            this.Size = new Size(w + 11, this.Height);
            splitContainer1.Panel2Collapsed = false;
        }

        protected override void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Set before the early returns, and cleared only at the end once the profiles are
            // bound.
            SuspendDataGridView2 = true;    // nemění se nyvelety

            if (!DataGridSelectionChangeEnabled) return;

            if (dataGridView1.SelectedCells.Count == 0) return;
            int i = dataGridView1.SelectedCells[0].RowIndex;

            // A row index equal to the Druh row count is the grid's empty new-row line, which has
            // no kind yet, so the profile grid is unbound and its toolbar disabled.
            if (i == DS.Tables["Druh"].Rows.Count)
            {
                dataGridView2.DataSource = null;
                ProfileToolStrip.Enabled = false;
                return;
            }

            // While base.Delete runs, the kind's Profily row is already gone, and getProfiles
            // would add a new one.
            if (!deleting)
                getProfiles(i);

            // The base handler runs only after bsProfiles points at the current kind.
            base.DataGridView1_SelectionChanged(sender, e);

            ProfileToolStrip.Enabled = true;
            SuspendDataGridView2 = false;
        }

        /// <summary>
        /// Example: for Druh_ID 7 with no Profily row and existing Profily_IDs 0 and 4, it adds
        /// Profily (5, 7) and one Profil row (5, DN 0, D 0), then filters on "Profily_ID =5".
        /// </summary>
        void getProfiles(int i)     // zjistí id profilů pro daný druh i nastaví filtr
        {
            int druh = (int)DS.Tables["Druh"].Rows[i]["Druh_ID"];
            DataTable dt = DS.Tables["Profily"];
            // Only the first match is used below, so each kind is expected to have at most one
            // Profily row.
            DataRow[] dr = dt.Select("Druh_ID = " + druh.ToString());
            
            if (dr.Length == 0)  // není v tabulce Profily pro vybraný druh
            {
                // The new id is one above the highest id in use (deleted kinds leave gaps); e.g.
                // with ids 1 and 2 the id is 3.
                profily_id = dt.Rows.Count == 0 ? 0 : Convert.ToInt32(dt.Compute("MAX(Profily_ID)", null)) + 1;
                // záznam v tabulce Profily
                DataRow drf = dt.NewRow();
                drf["Profily_ID"] = profily_id;
                drf["Druh_ID"] = druh;
                dt.Rows.Add(drf);

                // v tabulce Profil jsou profily pro daný druh uchovávány 
                DataTable dtf = DS.Tables["Profil"];
                DataRow drff = dtf.NewRow();
                drff["Profily_ID"] = profily_id;
                drff["DN"] = 0;
                drff["D"] = 0;
                dtf.Rows.Add(drff);
            }
            else
            {
                profily_id = (int)dr[0]["Profily_ID"];
            }
            bsProfiles.Filter = "Profily_ID =" + profily_id.ToString();
            bsProfiles.Sort = "DN";
            // Re-assigned because the new-row branch of DataGridView1_SelectionChanged may have
            // set the DataSource to null.
            dataGridView2.DataSource = bsProfiles;
        }

        /// <summary>
        /// Returns "kind~profile~depth", or null after showing an error. Example: kind "A", profile
        /// "300", chbDepth checked and a stored depth of 1.5 give "A~300~-1.5".
        /// </summary>
        protected override string GetTxt()
        {
            string kind = dataGridView1.Rows[SelectedRow].Cells[0].Value.ToString();

            if (dataGridView2.SelectedCells.Count == 0)
            {
                ErrorMsg("Profil není zadán.   ");
                return null;
            }
            int i = dataGridView2.SelectedCells[0].RowIndex;
            string profil = dataGridView2.Rows[i].Cells[0].Value.ToString();

            string depth;
            if (!chbDepth.Checked)
            {
                double d;
                if (!Double.TryParse(tbDepth.Text, out d))
                {
                    ErrorMsg("Niveleta: Hodnotu nelze použít.   ");
                    return null;
                }
                // The typed text is only checked to parse as a double; it is passed on as typed,
                // not reformatted.
                depth = tbDepth.Text;
            }
            else
            {
                // The cast needs column 2 to hold a boxed double; a positive depth is negated, so
                // this branch never yields a depth above zero.
                double d = (double)dataGridView1.Rows[SelectedRow].Cells[2].Value;  // historicky z db
                if (d > 0) d *= -1;
                depth = d.ToString();
            }
            return String.Format("{0}~{1}~{2}", kind, profil, depth);
        }

        protected override void ChbDepth_CheckedChanged(object sender, EventArgs e)
        {
            // Manual depth entry is available only while the stored depth is not in use.
            tbDepth.Enabled = !chbDepth.Checked;
            base.ChbDepth_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Works on the row at DeletedRowIndex and expects that kind to have a Profily row, which
        /// getProfiles creates as soon as a kind is selected. The linked rows are removed first,
        /// while the Druh row and its Druh_ID still exist.
        /// </summary>
        protected override void Delete()
        {
            // odstranění i profilů
            int d = (int)DS.Tables["Druh"].Rows[DeletedRowIndex]["Druh_ID"];    // id druhu
            DataRow[] dr = DS.Tables["Profily"].Select("Druh_ID = " + d.ToString());    // smaž
            int prof = (int)dr[0]["Profily_ID"];    // id profilů
            DataRow[] dt = DS.Tables["Profil"].Select("Profily_ID = " + prof.ToString());  // smaž

            foreach (DataRow r in dt) 
            {
                DS.Tables["Profil"].Rows.Remove(r);
            }
            DS.Tables["Profily"].Rows.Remove(dr[0]);    // smaž profilové kolekce

            deleting = true;
            base.Delete();
            deleting = false;
            // Reloads dataGridView2 for whichever row is selected after the deletion.
            DataGridView1_SelectionChanged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Adds a Profil row under profily_id with the DN from the dialog; the D column is left
        /// unset. Nothing is added if the dialog is cancelled.
        /// </summary>
        protected override void AddProfiletoolStripButton_Click(object sender, EventArgs e)
        {
            DictionaryFormNewProfile f = new DictionaryFormNewProfile();
            if (f.ShowDialog() == DialogResult.OK)
            {
                DataTable dtp = DS.Tables["Profil"];
                DataRow drp = dtp.NewRow();
                drp["Profily_ID"] = profily_id;
                drp["DN"] = f.DN;
                dtp.Rows.Add(drp);
            }
        }

        protected override void DeleteProfiletoolStripButton_Click(object sender, EventArgs e)
        {
            if (dataGridView2.SelectedCells.Count == 0) return;    // nevybrána buňka
            // Grid rows follow bsProfiles positions because dataGridView2 is bound to it, so the
            // same index is passed to RemoveAt.
            int ip = dataGridView2.SelectedCells[0].RowIndex;

            if (MessageBox.Show(String.Format("Smazat profil {0}? ", dataGridView2.Rows[ip].Cells[0].Value),
                CommonData.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Only Yes deletes; No and Cancel both leave the profile in place.
                bsProfiles.RemoveAt(ip);
            }
        }

        /// <summary>
        /// Shows an OK-only error box titled with the application name.
        /// </summary>
        protected void ErrorMsg(string msg)
        {
            MessageBox.Show(msg, CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        #endregion PROTECTED METHODS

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
            // Own components are released before the base form's disposal.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // DictionaryProfileForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(349, 498);
            this.Name = "DictionaryProfileForm";
            this.Text = "DictionaryProfileForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code

        #endregion DISPOSE
    }
}
