/*
 * Editor and picker for one XML dictionary. OnLoad reads the schema and then the data into DS,
 * binds the first grid to Druh through bsDruh, and calls the Bs2Initialize and SetForm hooks. The
 * toolbar's mode decides whether rows are saved and deleted or only picked for the drawing. Save
 * and FormClosing both commit pending grid and binding edits before they touch DS, so a value
 * still being typed in a cell counts. The profile grid and its buttons only forward to protected
 * virtual methods, which are empty here for derived dictionaries to fill.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Slovník načtený přes své schéma XSD do DS (tabulka Druh, u křížení a materiálů i Profily a
    /// Profil). V režimu Editor se položky upravují a soubor se ukládá; v režimu Writer se text
    /// vybrané položky (GetTxt) vkládá do výkresu ve vrstvě Program.WorkingLevel.
    /// </summary>
    public class DictionaryForm : Form
    {
        #region FIELDS

        private DictionaryParam dicParam;
        private DictionaryMode mode;
        private string fileName;
        /// <summary>
        /// Binds the Druh table to the first grid; Save and FormClosing call EndEdit on it so that
        /// the current row's edits reach DS.
        /// </summary>
        private BindingSource bsDruh = new BindingSource();

        /// <summary>
        /// Protected so that derived forms can bind the profile tables of the same DataSet to the
        /// second grid.
        /// </summary>
        protected DataSet DS = new DataSet();
        protected System.Windows.Forms.DataGridView dataGridView1;
        protected System.Windows.Forms.DataGridView dataGridView2;
        protected System.Windows.Forms.SplitContainer splitContainer1;
        protected System.Windows.Forms.Panel panelProfiles;
        protected System.Windows.Forms.Panel panelNiv;
        protected System.Windows.Forms.ToolStrip ProfileToolStrip;
        protected System.Windows.Forms.CheckBox chbDepth;
        protected System.Windows.Forms.TextBox tbDepth;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton butPlace;
        private System.Windows.Forms.ToolStripButton butSave;
        private System.Windows.Forms.ToolStripButton butDelete;
        private System.Windows.Forms.ToolStripButton butAddProfile;
        private System.Windows.Forms.ToolStripButton butDeleteProfile;
        private System.Windows.Forms.Label labDepth;

        #endregion FIELDS

        #region KONSTRUKTOR

        public DictionaryForm(DictionaryParam dicParam, DictionaryMode mode, string fileName)
        {
            InitializeComponent();
            this.dicParam = dicParam;
            this.mode = mode;
            this.fileName = fileName;
            // Follows the application's TopMost setting so the dictionary is not hidden behind a
            // topmost main window.
            TopMost = Program.TopMost;
            Text = dicParam.GetTitle() + " - " + fileName;

            // Writer mode only places text and its grids are read-only; Editor mode gets the Save
            // and Delete buttons instead.
            butPlace.Visible = mode == DictionaryMode.Writer;
            butSave.Visible = butDelete.Visible = mode == DictionaryMode.Editor;
            dataGridView1.ReadOnly = dataGridView2.ReadOnly = mode == DictionaryMode.Writer;
            // Profily přibývají jen tlačítkem pro nový profil, které je přiřadí k druhu.
            dataGridView1.AllowUserToAddRows = dataGridView2.AllowUserToAddRows = false;
            // The profile area starts hidden and collapsed; this class never shows it again.
            panelProfiles.Visible = false;
            splitContainer1.Panel2Collapsed = true;
        }

        #endregion KONSTRUKTOR

        #region PROPERTIES

        /// <summary>
        /// Hlavní okno, nad kterým se slovník v režimu Writer zobrazuje.
        /// </summary>
        public Form MainForm
        {
            get { return Owner; }
            // As the owner, the main window keeps this form above it.
            set { Owner = value; }
        }

        /// <summary>
        /// Zapíná obsluhu změny výběru v prvním gridu (po naplnění gridů).
        /// </summary>
        protected bool DataGridSelectionChangeEnabled { get; set; }

        /// <summary>
        /// Po dobu změny výběru v prvním gridu se druhý grid nemění.
        /// </summary>
        protected bool SuspendDataGridView2 { get; set; }

        /// <summary>
        /// Řádek vybraný v prvním gridu.
        /// </summary>
        protected int SelectedRow { get; set; }

        /// <summary>
        /// Řádek tabulky Druh, který Delete odstraní.
        /// </summary>
        protected int DeletedRowIndex { get; set; }

        #endregion PROPERTIES

        #region PROTECTED METHODS

        /// <summary>
        /// Načte schéma a slovník do DS a naváže první grid na tabulku Druh.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The schema must be read before the data so that the tables and column types come
            // from the XSD and not from guesses made from the XML.
            DS.ReadXmlSchema(Path.Combine(Program.StartupPath, dicParam.GetXmlSchema()));
            DS.ReadXml(fileName);
            // Marks the freshly read rows as unchanged, so HasChanges in FormClosing reports only
            // the user's edits.
            DS.AcceptChanges();
            bsDruh.DataSource = DS;
            bsDruh.DataMember = "Druh";
            dataGridView1.DataSource = bsDruh;
            // Re-enables adding rows in the first grid, which the constructor switched off, but
            // only in Editor mode.
            dataGridView1.AllowUserToAddRows = mode == DictionaryMode.Editor;
            Bs2Initialize();
            SetForm();
            // The base call comes last, so Load handlers already see filled grids.
            base.OnLoad(e);
        }

        /// <summary>
        /// Naváže druhý grid (profily); slovník bez profilů ho nemá.
        /// </summary>
        protected virtual void Bs2Initialize()
        {
        }

        protected virtual void SetForm()
        {
            foreach (DataGridViewColumn cl in dataGridView1.Columns)
            {
                // Without sorting, grid row indices stay in the Druh table's row order, which
                // GetTxt and Delete use as table indices.
                cl.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>
        /// Text vybrané položky pro výkres: zkratka; null, když není co vložit.
        /// </summary>
        protected virtual string GetTxt()
        {
            // SelectedRow defaults to 0, so an empty table is what usually triggers this message;
            // with three rows, an index of 3 would also be rejected.
            if (SelectedRow < 0 || SelectedRow >= DS.Tables["Druh"].Rows.Count)
            {
                MessageBox.Show("Není vybrána žádná položka.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return null;
            }
            // Takes the first column of the selected row, the abbreviation that goes into the
            // drawing.
            return dataGridView1.Rows[SelectedRow].Cells[0].Value.ToString();
        }

        protected virtual void Delete()
        {
            // Removes the row at the index saved by butDelete_Click; the file changes only on
            // Save.
            DS.Tables["Druh"].Rows.RemoveAt(DeletedRowIndex);
        }

        protected virtual void DataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // Clearing the selection leaves no selected cells, and SelectedRow then keeps its last
            // value.
            if (dataGridView1.SelectedCells.Count != 0)
                SelectedRow = dataGridView1.SelectedCells[0].RowIndex;
        }

        protected virtual void ChbDepth_CheckedChanged(object sender, EventArgs e)
        {
        }

        protected virtual void AddProfiletoolStripButton_Click(object sender, EventArgs e)
        {
        }

        protected virtual void DeleteProfiletoolStripButton_Click(object sender, EventArgs e)
        {
        }

        #endregion PROTECTED METHODS

        #region EVENTS

        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        {
            // The designer wires these private handlers; each only forwards to a protected virtual
            // method so that derived dictionaries can override the behaviour.
            DataGridView1_SelectionChanged(sender, e);
        }

        /// <summary>
        /// Vloží text vybrané položky do výkresu; umístí se kliknutím v CAD programu.
        /// </summary>
        private void butPlace_Click(object sender, EventArgs e)
        {
            string txt = GetTxt();
            // A null from GetTxt means a message has already been shown; the CAD check runs
            // against the project's situation drawing before anything is sent.
            if (txt == null || !CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            // Switches the drawing to the working level first, so the text that follows is placed
            // in that level.
            t.SendCommand("LV=" + Program.WorkingLevel);
            t.PlaceText(txt);
        }

        private void butSave_Click(object sender, EventArgs e)
        {
            Save();
        }

        private void butDelete_Click(object sender, EventArgs e)
        {
            // The grid's placeholder row for a new entry has no table row behind it, so it cannot
            // be deleted.
            if (dataGridView1.CurrentRow == null || dataGridView1.CurrentRow.IsNewRow)
                return;
            // The index is stored before the dialog so that Delete, possibly overridden, knows
            // which row to remove.
            DeletedRowIndex = dataGridView1.CurrentRow.Index;
            if (MessageBox.Show(String.Format("Smazat položku {0}?   ", dataGridView1.CurrentRow.Cells[0].Value),
                CommonData.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) == DialogResult.Yes)
            {
                // Only Yes deletes; No and Cancel both leave the row as it is.
                Delete();
            }
        }

        /// <summary>
        /// Neuložené změny editoru nabídne uložit; Storno nechá slovník otevřený.
        /// </summary>
        private void DictionaryForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (mode != DictionaryMode.Editor)
                return;
            // Pending edits are committed before HasChanges, so an edit still open in a cell is
            // offered for saving too.
            dataGridView1.EndEdit();
            dataGridView2.EndEdit();
            bsDruh.EndEdit();
            if (!DS.HasChanges())
                return;
            DialogResult dr = MessageBox.Show("Slovník byl změněn. Uložit změny?   ", CommonData.AppName,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (dr == DialogResult.Yes)
                Save();
            else if (dr == DialogResult.Cancel)
                e.Cancel = true;
        }

        private void chbDepth_CheckedChanged(object sender, EventArgs e)
        {
            ChbDepth_CheckedChanged(sender, e);
        }

        private void butAddProfile_Click(object sender, EventArgs e)
        {
            AddProfiletoolStripButton_Click(sender, e);
        }

        private void butDeleteProfile_Click(object sender, EventArgs e)
        {
            DeleteProfiletoolStripButton_Click(sender, e);
        }

        private void Save()
        {
            dataGridView1.EndEdit();
            dataGridView2.EndEdit();
            bsDruh.EndEdit();
            // WriteXml writes the whole DataSet over the dictionary file that was loaded.
            DS.WriteXml(fileName);
            // Marks everything as saved, so closing afterwards asks no question.
            DS.AcceptChanges();
        }

        #endregion EVENTS

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.butPlace = new System.Windows.Forms.ToolStripButton();
            this.butSave = new System.Windows.Forms.ToolStripButton();
            this.butDelete = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panelProfiles = new System.Windows.Forms.Panel();
            this.dataGridView2 = new System.Windows.Forms.DataGridView();
            this.ProfileToolStrip = new System.Windows.Forms.ToolStrip();
            this.butAddProfile = new System.Windows.Forms.ToolStripButton();
            this.butDeleteProfile = new System.Windows.Forms.ToolStripButton();
            this.panelNiv = new System.Windows.Forms.Panel();
            this.chbDepth = new System.Windows.Forms.CheckBox();
            this.labDepth = new System.Windows.Forms.Label();
            this.tbDepth = new System.Windows.Forms.TextBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelProfiles.SuspendLayout();
            this.panelNiv.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip
            // 
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.butPlace, this.butSave, this.butDelete });
            this.toolStrip.Name = "toolStrip";
            this.butPlace.Name = "butPlace";
            this.butPlace.Text = "Vložit do výkresu";
            this.butPlace.Click += new System.EventHandler(this.butPlace_Click);
            this.butSave.Name = "butSave";
            this.butSave.Text = "Uložit";
            this.butSave.Click += new System.EventHandler(this.butSave_Click);
            this.butDelete.Name = "butDelete";
            this.butDelete.Text = "Smazat";
            this.butDelete.Click += new System.EventHandler(this.butDelete_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.dataGridView1);
            this.splitContainer1.Panel2.Controls.Add(this.panelProfiles);
            this.splitContainer1.Size = new System.Drawing.Size(349, 473);
            this.splitContainer1.SplitterDistance = 250;
            // 
            // dataGridView1
            // 
            this.dataGridView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidth = 25;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // panelProfiles
            // 
            this.panelProfiles.Controls.Add(this.dataGridView2);
            this.panelProfiles.Controls.Add(this.panelNiv);
            this.panelProfiles.Controls.Add(this.ProfileToolStrip);
            this.panelProfiles.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelProfiles.Name = "panelProfiles";
            // 
            // dataGridView2
            // 
            this.dataGridView2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridView2.MultiSelect = false;
            this.dataGridView2.Name = "dataGridView2";
            this.dataGridView2.RowHeadersWidth = 25;
            // 
            // ProfileToolStrip
            // 
            this.ProfileToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.butAddProfile, this.butDeleteProfile });
            this.ProfileToolStrip.Name = "ProfileToolStrip";
            this.butAddProfile.Name = "butAddProfile";
            this.butAddProfile.Text = "Přidat profil";
            this.butAddProfile.Click += new System.EventHandler(this.butAddProfile_Click);
            this.butDeleteProfile.Name = "butDeleteProfile";
            this.butDeleteProfile.Text = "Smazat profil";
            this.butDeleteProfile.Click += new System.EventHandler(this.butDeleteProfile_Click);
            // 
            // panelNiv
            // 
            this.panelNiv.Controls.Add(this.tbDepth);
            this.panelNiv.Controls.Add(this.labDepth);
            this.panelNiv.Controls.Add(this.chbDepth);
            this.panelNiv.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panelNiv.Name = "panelNiv";
            this.panelNiv.Size = new System.Drawing.Size(349, 30);
            // 
            // chbDepth
            // 
            this.chbDepth.AutoSize = true;
            this.chbDepth.Checked = true;
            this.chbDepth.Location = new System.Drawing.Point(6, 7);
            this.chbDepth.Name = "chbDepth";
            this.chbDepth.Text = "Hloubka ze slovníku";
            this.chbDepth.CheckedChanged += new System.EventHandler(this.chbDepth_CheckedChanged);
            // 
            // labDepth
            // 
            this.labDepth.AutoSize = true;
            this.labDepth.Location = new System.Drawing.Point(160, 8);
            this.labDepth.Name = "labDepth";
            this.labDepth.Text = "Niveleta";
            // 
            // tbDepth
            // 
            this.tbDepth.Enabled = false;
            this.tbDepth.Location = new System.Drawing.Point(215, 5);
            this.tbDepth.Name = "tbDepth";
            this.tbDepth.Size = new System.Drawing.Size(80, 20);
            // 
            // DictionaryForm
            // 
            this.ClientSize = new System.Drawing.Size(349, 498);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.toolStrip);
            this.Name = "DictionaryForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DictionaryForm_FormClosing);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelProfiles.ResumeLayout(false);
            this.panelProfiles.PerformLayout();
            this.panelNiv.ResumeLayout(false);
            this.panelNiv.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
