/*
 * Collects the export type, the target file and whether supplies also go into the longitudinal
 * profiles. The caller reads FileTypeSelected, FileName and ExportToLongProf after OK. Switching
 * the type keeps the file extension in step, and OK requires the file's folder to exist.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Export přípojek: typ souboru (XML nebo XLS), jméno souboru a u XML volba zápisu i do
    /// podélných profilů.
    /// </summary>
    public class SuppliesExportForm : Form
    {
        public enum FileType { XML, XLS }

        #region FIELDS

        private RadioButton rbXml;
        private RadioButton rbXls;
        private TextBox tbFileName;
        private Button butBrowse;
        private CheckBox chbExportToLongProf;
        private Button butOK;
        private Button butCancel;

        #endregion FIELDS

        #region KONSTRUKTOR

        public SuppliesExportForm()
        {
            InitializeComponent();
            TopMost = Program.TopMost;
            Text = "Export přípojek";
            // The default name ends in .xml to match rbXml, which is checked at start-up.
            tbFileName.Text = Path.Combine(Program.Project.DestinationFolder, "pripojky.xml");
        }

        #endregion KONSTRUKTOR

        #region PROPERTIES

        /// <summary>
        /// Only two radio buttons share the form, so not XML means XLS.
        /// </summary>
        public FileType FileTypeSelected { get { return rbXml.Checked ? FileType.XML : FileType.XLS; } }

        public string FileName { get { return tbFileName.Text; } }

        /// <summary>
        /// Zapsat přípojky i do podélných profilů (jen XML).
        /// </summary>
        public bool ExportToLongProf { get { return rbXml.Checked && chbExportToLongProf.Checked; } }

        #endregion PROPERTIES

        #region EVENTS

        /// <summary>
        /// Přípona jména souboru se řídí typem souboru.
        /// </summary>
        private void rbXml_CheckedChanged(object sender, EventArgs e)
        {
            // Only rbXml has a handler. Because the two radio buttons toggle together, its
            // CheckedChanged fires in both directions.
            chbExportToLongProf.Enabled = rbXml.Checked;
            // An empty box is left untouched. Otherwise "D:\out\pripojky.xml" becomes
            // "D:\out\pripojky.xls" when XLS is chosen.
            if (tbFileName.Text.Length != 0)
                tbFileName.Text = Path.ChangeExtension(tbFileName.Text, rbXml.Checked ? ".xml" : ".xls");
        }

        private void butBrowse_Click(object sender, EventArgs e)
        {
            SaveFileDialog sfd = new SaveFileDialog();
            sfd.Filter = rbXml.Checked ? "Soubory XML (*.xml)|*.xml" : "Soubory XLS (*.xls)|*.xls";
            sfd.FileName = tbFileName.Text;
            // The chosen name is read back from sfd, the object handed to CzSaveFileDialog.
            if (new CzSaveFileDialog(sfd).ShowDialog() == DialogResult.OK)
                tbFileName.Text = sfd.FileName;
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Only the folder must exist, not the file. A relative name such as "pripojky.xml" is
            // resolved against the current directory.
            if (tbFileName.Text.Length == 0 || !Directory.Exists(Path.GetDirectoryName(Path.GetFullPath(tbFileName.Text))))
            {
                MessageBox.Show("Zadejte soubor v existující složce.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            // This is the only place OK is set, because butOK has no DialogResult of its own.
            DialogResult = DialogResult.OK;
        }

        #endregion EVENTS

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.rbXml = new RadioButton();
            this.rbXls = new RadioButton();
            this.tbFileName = new TextBox();
            this.butBrowse = new Button();
            this.chbExportToLongProf = new CheckBox();
            this.butOK = new Button();
            this.butCancel = new Button();
            this.SuspendLayout();
            this.rbXml.AutoSize = true;
            this.rbXml.Checked = true;
            this.rbXml.Location = new System.Drawing.Point(12, 12);
            this.rbXml.Name = "rbXml";
            this.rbXml.Text = "XML";
            this.rbXml.CheckedChanged += new EventHandler(this.rbXml_CheckedChanged);
            this.rbXls.AutoSize = true;
            this.rbXls.Location = new System.Drawing.Point(80, 12);
            this.rbXls.Name = "rbXls";
            this.rbXls.Text = "XLS";
            this.tbFileName.Location = new System.Drawing.Point(12, 40);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(330, 20);
            this.butBrowse.Location = new System.Drawing.Point(348, 38);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(25, 23);
            this.butBrowse.Text = "...";
            this.butBrowse.Click += new EventHandler(this.butBrowse_Click);
            this.chbExportToLongProf.AutoSize = true;
            this.chbExportToLongProf.Location = new System.Drawing.Point(12, 70);
            this.chbExportToLongProf.Name = "chbExportToLongProf";
            this.chbExportToLongProf.Text = "Zapsat přípojky také do podélných profilů";
            this.butOK.Location = new System.Drawing.Point(217, 100);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "OK";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(298, 100);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.Text = "Storno";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(385, 135);
            this.Controls.Add(this.rbXml);
            this.Controls.Add(this.rbXls);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.butBrowse);
            this.Controls.Add(this.chbExportToLongProf);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SuppliesExportForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
