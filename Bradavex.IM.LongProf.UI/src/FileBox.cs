/*
 * Provides a reusable file-picker row made of a title label, an editable path box and a browse
 * button. Setting FileName to empty fills in the default file, located in the template folder from
 * settings when one is configured. Setting DefaultFileName applies that fallback at once if the
 * box is still empty.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Výběr souboru: nadpis, textové pole a tlačítko procházet. Bez zadaného souboru ukazuje
    /// výchozí soubor (DefaultFileName) ve složce šablon z nastavení.
    /// </summary>
    public class FileBox : UserControl
    {
        #region FIELDS

        private string defaultFileName;
        private string filter;
        private string openFileDialogTitle;

        private System.Windows.Forms.Label labTitle;
        private System.Windows.Forms.TextBox tbFileName;
        private System.Windows.Forms.Button butBrowse;

        #endregion FIELDS

        #region KONSTRUKTOR

        public FileBox()
        {
            InitializeComponent();
        }

        #endregion KONSTRUKTOR

        #region PROPERTIES

        public string Title
        {
            get { return labTitle.Text; }
            set { labTitle.Text = value; }
        }

        public string FileName
        {
            get { return tbFileName.Text; }
            set
            {
                // Only empty input is replaced, and only when a default exists. With folder "C:\T"
                // and default "a.sxml", the box shows "C:\T\a.sxml". With no folder set, the bare
                // name is kept as a relative path.
                if (String.IsNullOrEmpty(value) && !String.IsNullOrEmpty(defaultFileName))
                {
                    string folder = Properties.Settings.Default.TemplateFolder;
                    value = String.IsNullOrEmpty(folder) ? defaultFileName : Path.Combine(folder, defaultFileName);
                }
                tbFileName.Text = value;
            }
        }

        /// <summary>
        /// Výchozí soubor se doplní i do prázdného pole.
        /// </summary>
        public string DefaultFileName
        {
            get { return defaultFileName; }
            set
            {
                defaultFileName = value;
                // Text the user has already entered is never overwritten. Assigning null goes
                // through the FileName setter, which does the substitution.
                if (String.IsNullOrEmpty(tbFileName.Text))
                    FileName = null;
            }
        }

        public string Filter
        {
            get { return filter; }
            set { filter = value; }
        }

        public string OpenFileDialogTitle
        {
            get { return openFileDialogTitle; }
            set { openFileDialogTitle = value; }
        }

        #endregion PROPERTIES

        #region EVENTS

        private void butBrowse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = openFileDialogTitle;
            ofd.Filter = filter;
            // The dialog is seeded only from a file that exists. GetFullPath resolves a relative
            // path against the current directory, so InitialDirectory is absolute.
            if (File.Exists(FileName))
            {
                ofd.InitialDirectory = Path.GetDirectoryName(Path.GetFullPath(FileName));
                ofd.FileName = Path.GetFileName(FileName);
            }
            // Cancelling leaves the box unchanged. A chosen file goes through the FileName setter.
            if (ofd.ShowDialog() == DialogResult.OK)
                FileName = ofd.FileName;
        }

        #endregion EVENTS

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labTitle = new System.Windows.Forms.Label();
            this.tbFileName = new System.Windows.Forms.TextBox();
            this.butBrowse = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labTitle
            // 
            this.labTitle.AutoSize = true;
            this.labTitle.Location = new System.Drawing.Point(0, 4);
            this.labTitle.Name = "labTitle";
            // 
            // tbFileName
            // 
            this.tbFileName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFileName.Location = new System.Drawing.Point(3, 21);
            this.tbFileName.Name = "tbFileName";
            this.tbFileName.Size = new System.Drawing.Size(513, 20);
            this.tbFileName.TabIndex = 0;
            // 
            // butBrowse
            // 
            this.butBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butBrowse.Location = new System.Drawing.Point(522, 19);
            this.butBrowse.Name = "butBrowse";
            this.butBrowse.Size = new System.Drawing.Size(25, 23);
            this.butBrowse.TabIndex = 1;
            this.butBrowse.Text = "...";
            this.butBrowse.Click += new System.EventHandler(this.butBrowse_Click);
            // 
            // FileBox
            // 
            this.Controls.Add(this.butBrowse);
            this.Controls.Add(this.tbFileName);
            this.Controls.Add(this.labTitle);
            this.Name = "FileBox";
            this.Size = new System.Drawing.Size(550, 46);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
