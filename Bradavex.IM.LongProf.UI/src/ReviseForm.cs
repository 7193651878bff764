/*
 * Runs the custom check of text placement against lines. The layer lists come from Tools when the
 * form is built. The check sums the counts from two Tools checks, sends one update command and
 * reports the total. The form stays open afterwards, so the check can be repeated with other
 * choices.
 */
using System;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Vlastní kontrola: texty zvolené vrstvy proti čarám zvolené vrstvy podle požadované polohy.
    /// Nepřesnosti se označí ve výkresu a jejich počet se oznámí.
    /// </summary>
    public class ReviseForm : Form
    {
        #region FIELDS

        /// <summary>
        /// positionNames and positions are parallel arrays, and the index chosen in cbPosition
        /// selects the enum value from positions. Both arrays must keep the same order and length.
        /// </summary>
        private static readonly string[] positionNames = { "kdekoli na čáře", "v lomech čáry", "jen na začátku čáry", "jen na konci čáry" };
        private static readonly Tools.TextPosition[] positions = { Tools.TextPosition.Anywhere, Tools.TextPosition.AnyRefraction,
            Tools.TextPosition.OnlyAtStart, Tools.TextPosition.OnlyAtEnd };

        private Label label1;
        private Label label2;
        private Label label3;
        private ComboBox cbTextLevel;
        private ComboBox cbLineLevel;
        private ComboBox cbPosition;
        private Button butOK;
        private Button butCancel;

        #endregion FIELDS

        #region KONSTRUKTOR

        public ReviseForm()
        {
            InitializeComponent();
            TopMost = Program.TopMost;
            Text = "Vlastní kontrola";
            // Both layer boxes get the same list and start with nothing selected, so the user has
            // to pick both before checking.
            string[] levels = new Tools(Program.Project, Program.CEProjectManager).GetLevels();
            cbTextLevel.Items.AddRange(levels);
            cbLineLevel.Items.AddRange(levels);
            cbPosition.Items.AddRange(positionNames);
            cbPosition.SelectedIndex = 0;
        }

        #endregion KONSTRUKTOR

        #region EVENTS

        private void butOK_Click(object sender, EventArgs e)
        {
            // Prevents the null casts below. The form stays open so the user can complete the
            // selection.
            if (cbTextLevel.SelectedItem == null || cbLineLevel.SelectedItem == null)
            {
                MessageBox.Show("Vyberte vrstvu textů a vrstvu čar.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Cursor = Cursors.WaitCursor;
            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            string text = (string)cbTextLevel.SelectedItem;
            string line = (string)cbLineLevel.SelectedItem;
            Tools.TextPosition position = positions[cbPosition.SelectedIndex];
            // The reported count is the sum of both checks. For example, 2 from CheckTextPlacement
            // and 1 from CheckIfLineHasText give 3.
            int counter = t.CheckTextPlacement(text, line, position) + t.CheckIfLineHasText(text, line, position);
            // Sent once, after both checks have run.
            t.SendCommand("UPDATE ALL");
            Cursor = Cursors.Default;

            // DialogResult is never set here, so the form remains open whatever the result.
            if (counter == 0)
                MessageBox.Show("Nebyly nalezeny žádné nepřesnosti.   ", CommonData.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(string.Format("Počet nalezených nepřesností: {0}   ", counter.ToString()),
                                CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        #endregion EVENTS

        #region Windows Form Designer generated code

        /// <summary>
        /// Builds one row of a label and a drop-down list at the given top. The label sits 3 px
        /// lower so its text lines up with the list. Both controls are added to Controls, and the
        /// list is returned for the caller to name and keep.
        /// </summary>
        private ComboBox addRow(Label label, string text, int top)
        {
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Text = text;
            ComboBox cb = new ComboBox();
            cb.DropDownStyle = ComboBoxStyle.DropDownList;
            cb.Location = new System.Drawing.Point(110, top);
            cb.Size = new System.Drawing.Size(200, 21);
            Controls.Add(label);
            Controls.Add(cb);
            return cb;
        }

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.label2 = new Label();
            this.label3 = new Label();
            this.butOK = new Button();
            this.butCancel = new Button();
            this.SuspendLayout();
            this.cbTextLevel = addRow(this.label1, "Vrstva textů", 12);
            this.cbTextLevel.Name = "cbTextLevel";
            this.cbLineLevel = addRow(this.label2, "Vrstva čar", 40);
            this.cbLineLevel.Name = "cbLineLevel";
            this.cbPosition = addRow(this.label3, "Poloha textů", 68);
            this.cbPosition.Name = "cbPosition";
            this.butOK.Location = new System.Drawing.Point(154, 104);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "Kontrolovat";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(235, 104);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.Text = "Zavřít";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(322, 139);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReviseForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
