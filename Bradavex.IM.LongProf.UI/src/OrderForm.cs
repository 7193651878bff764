/*
 * Asks the user to pick a licence and opens a mail message whose subject names the application and
 * that licence. The form closes with OK only when the shell accepts the mailto link. Otherwise an
 * error is shown and the form stays open.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Výběr licence pro objednávku; OK otevře objednávkový e-mail. Výsledek OK znamená, že
    /// objednávka byla otevřena.
    /// </summary>
    public class OrderForm : Form
    {
        #region FIELDS

        private Label label1;
        private ComboBox cbLicence;
        private Button butOK;
        private Button butCancel;

        #endregion FIELDS

        #region KONSTRUKTOR

        public OrderForm()
        {
            InitializeComponent();
            TopMost = Program.TopMost;
            Text = "Objednávka - " + CommonData.AppName;
            // Starts on the first licence, so cbLicence.Text is never empty when the subject is
            // built.
            cbLicence.SelectedIndex = 0;
        }

        #endregion KONSTRUKTOR

        #region EVENTS

        private void butOK_Click(object sender, EventArgs e)
        {
            try
            {
                // EscapeDataString percent-encodes the spaces, colon and Czech letters, so the
                // subject stays one valid URI query value.
                Process.Start("mailto:info@vendor.example?subject=" +
                    Uri.EscapeDataString("Objednávka " + CommonData.AppName + ": " + cbLicence.Text));
            }
            catch (Exception ex)
            {
                MessageBox.Show("Objednávku nelze otevřít: " + ex.Message + "   ", CommonData.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Leaves DialogResult unset, so the form stays open and the caller never sees OK
                // after a failure.
                return;
            }
            DialogResult = DialogResult.OK;
        }

        #endregion EVENTS

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.label1 = new Label();
            this.cbLicence = new ComboBox();
            this.butOK = new Button();
            this.butCancel = new Button();
            this.SuspendLayout();
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.Text = "Licence";
            this.cbLicence.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbLicence.Items.AddRange(new object[] { "Plná verze - 1 uživatel", "Plná verze - 5 uživatelů", "Plná verze - neomezeně uživatelů" });
            this.cbLicence.Location = new System.Drawing.Point(70, 12);
            this.cbLicence.Name = "cbLicence";
            this.cbLicence.Size = new System.Drawing.Size(230, 21);
            this.butOK.Location = new System.Drawing.Point(144, 48);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.Text = "Objednat";
            this.butOK.Click += new EventHandler(this.butOK_Click);
            this.butCancel.DialogResult = DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(225, 48);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.Text = "Storno";
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(312, 83);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cbLicence);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.butCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OrderForm";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
