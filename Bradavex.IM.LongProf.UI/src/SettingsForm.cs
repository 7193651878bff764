/*
 * Edits the application settings: the work folder, the template and dictionary folder, and six
 * default file names. Rows are built in code by addRow, with defaultKeys, defaultTitles and
 * tbDefaults matched by index. The constructor loads the current values. FormClosing checks the
 * folders and saves, but only when the form closes with OK.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Nastavení aplikace: pracovní složka, složka šablon a slovníků a jména výchozích souborů.
    /// </summary>
    public class SettingsForm : Form
    {
        #region FIELDS

        /// <summary>
        /// Klíče nastavení výchozích souborů v pořadí polí formuláře.
        /// </summary>
        private static readonly string[] defaultKeys = { "DefaultTemplateSewer", "DefaultTemplateWater",
            "DefaultDicMatSewer", "DefaultDicMatWater", "DefaultDicCross", "DefaultDicAgri" };
        /// <summary>
        /// Must match defaultKeys in order and count, because InitializeComponent indexes both with
        /// the same i.
        /// </summary>
        private static readonly string[] defaultTitles = { "Šablona kanalizace", "Šablona vodovodu",
            "Slovník materiálů kanalizace", "Slovník materiálů vodovodu", "Slovník křížení", "Slovník povrchů" };

        private TextBox tbWorkFolder;
        private TextBox tbTemplateFolder;
        /// <summary>
        /// Sized from defaultKeys by the field initializer, which runs before the constructor calls
        /// InitializeComponent to fill it.
        /// </summary>
        private TextBox[] tbDefaults = new TextBox[defaultKeys.Length];
        private Button butOK;
        private Button butCancel;

        #endregion FIELDS

        #region KONSTRUKTOR

        public SettingsForm()
        {
            InitializeComponent();
            TopMost = Program.TopMost;
            Text = CommonData.AppName + " - nastavení";
            tbWorkFolder.Text = Properties.Settings.Default.WorkFolder;
            // Bez nastavené složky se nabídne složka šablon dodaná s programem.
            tbTemplateFolder.Text = String.IsNullOrEmpty(Properties.Settings.Default.TemplateFolder)
                ? Path.Combine(Program.StartupPath, "Templates") : Properties.Settings.Default.TemplateFolder;
            // Reads each value through the settings indexer by key name. The cast expects every
            // key to be a string setting.
            for (int i = 0; i < defaultKeys.Length; i++)
                tbDefaults[i].Text = (string)Properties.Settings.Default[defaultKeys[i]];
        }

        #endregion KONSTRUKTOR

        #region EVENTS

        private void butBrowse_Click(object sender, EventArgs e)
        {
            // Each browse button carries its own text box in Tag, set by addRow, so this one
            // handler serves both folder rows.
            TextBox tb = (TextBox)((Button)sender).Tag;
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            // The dialog is preselected only when the current text names an existing folder.
            if (Directory.Exists(tb.Text))
                fbd.SelectedPath = tb.Text;
            if (fbd.ShowDialog() == DialogResult.OK)
                tb.Text = fbd.SelectedPath;
        }

        /// <summary>
        /// Složky musí existovat; pak se nastavení uloží.
        /// </summary>
        private void SettingsForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Any close other than OK, such as Storno or the window's close box, skips both
            // validation and saving.
            if (DialogResult != DialogResult.OK)
                return;
            foreach (TextBox tb in new TextBox[] { tbWorkFolder, tbTemplateFolder })
            {
                // An empty folder is accepted. For the first non-empty folder that does not exist,
                // cancelling the close keeps the form open with the typed values, and nothing is
                // saved.
                if (tb.Text.Length != 0 && !Directory.Exists(tb.Text))
                {
                    MessageBox.Show("Složka " + tb.Text + " nebyla nalezena.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                    return;
                }
            }
            Properties.Settings.Default.WorkFolder = tbWorkFolder.Text;
            Properties.Settings.Default.TemplateFolder = tbTemplateFolder.Text;
            for (int i = 0; i < defaultKeys.Length; i++)
                Properties.Settings.Default[defaultKeys[i]] = tbDefaults[i].Text;
            // Every value is assigned before this single Save, so the settings are persisted
            // together.
            Properties.Settings.Default.Save();
        }

        #endregion EVENTS

        #region Windows Form Designer generated code

        /// <summary>
        /// Adds a label and a text box at the given top. Browse rows shrink the box to 330 so a 25
        /// px button fits at x 516. Both layouts end at the same right edge, 180 + 361 = 516 + 25 =
        /// 541.
        /// </summary>
        private TextBox addRow(string title, int top, bool browse)
        {
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Text = title;
            TextBox tb = new TextBox();
            tb.Location = new System.Drawing.Point(180, top);
            tb.Size = new System.Drawing.Size(browse ? 330 : 361, 20);
            Controls.Add(label);
            Controls.Add(tb);
            if (browse)
            {
                Button but = new Button();
                but.Location = new System.Drawing.Point(516, top - 2);
                but.Size = new System.Drawing.Size(25, 23);
                but.Text = "...";
                but.Tag = tb;
                but.Click += new EventHandler(butBrowse_Click);
                Controls.Add(but);
            }
            return tb;
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.tbWorkFolder = addRow("Pracovní složka", 12, true);
            this.tbWorkFolder.Name = "tbWorkFolder";
            this.tbTemplateFolder = addRow("Složka šablon a slovníků", 40, true);
            this.tbTemplateFolder.Name = "tbTemplateFolder";
            for (int i = 0; i < defaultKeys.Length; i++)
            {
                tbDefaults[i] = addRow(defaultTitles[i], 80 + i * 28, false);
                tbDefaults[i].Name = "tb" + defaultKeys[i];
            }
            this.butOK = new Button();
            this.butOK.DialogResult = DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(385, 256);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "OK";
            this.butCancel = new Button();
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(466, 256);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.Text = "Storno";
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(553, 291);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormClosing += new FormClosingEventHandler(this.SettingsForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
