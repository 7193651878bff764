/*
 * Small modal dialog that asks for the DN of a new dictionary profile and keeps the value only
 * after it passes validation.
 */
using System;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Zadání DN nového profilu slovníku.
    /// </summary>
    public class DictionaryFormNewProfile : Form
    {
        #region FIELDS

        private int dn;
        private Label label1;
        private TextBox tbDn;
        private Button butOK;
        private Button butCancel;

        #endregion FIELDS

        #region KONSTRUKTOR

        public DictionaryFormNewProfile()
        {
            InitializeComponent();
            // Follows the application's TopMost setting so the dialog stays visible over a topmost
            // dictionary.
            TopMost = Program.TopMost;
        }

        #endregion KONSTRUKTOR

        #region PROPERTIES

        /// <summary>
        /// Meaningful only after ShowDialog has returned OK.
        /// </summary>
        public int DN { get { return dn; } }

        #endregion PROPERTIES

        #region EVENTS

        /// <summary>
        /// DN musí být celé číslo větší než nula.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            // Text such as "abc" or "12.5" fails to parse, while "0" or "-5" parse but are
            // rejected; the dialog then stays open.
            if (!int.TryParse(tbDn.Text, out dn) || dn <= 0)
            {
                MessageBox.Show("DN musí být celé číslo větší než nula.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Setting DialogResult closes the modal dialog with OK; the Storno button closes it
            // with Cancel without any check.
            DialogResult = DialogResult.OK;
        }

        #endregion EVENTS

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.tbDn = new TextBox();
            this.butOK = new Button();
            this.butCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "DN";
            this.tbDn.Location = new System.Drawing.Point(50, 12);
            this.tbDn.Name = "tbDn";
            this.tbDn.Size = new System.Drawing.Size(80, 20);
            this.butOK.Location = new System.Drawing.Point(12, 44);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "OK";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(93, 44);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.Text = "Storno";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(180, 79);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.tbDn);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DictionaryFormNewProfile";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Nový profil";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
