/*
 * Shows a modal error or warning dialog with a headline beside a system icon and a read-only,
 * scrolling box of details. Every constructor ends in the three-argument one, which fills the
 * controls once InitializeComponent has created them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Chybové hlášení: nadpis a posuvný podrobný popis. Varování se liší jen ikonou.
    /// </summary>
    public class ErrorForm : Form
    {
        #region FIELDS

        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label labMessage;
        private System.Windows.Forms.TextBox tbDetails;
        private System.Windows.Forms.Button butOK;

        #endregion FIELDS

        #region KONSTRUKTOR

        /// <summary>
        /// Nadpisem je mainMessage, a není-li zadána, text výjimky; podrobnosti jsou text výjimky.
        /// </summary>
        public ErrorForm(Exception e, string mainMessage)
            : this(mainMessage ?? e.Message, e.Message)
        {
        }

        public ErrorForm(string message, string details)
            : this(message, details, false)
        {
        }

        public ErrorForm(string message, string details, bool warning)
        {
            InitializeComponent();
            TopMost = Program.TopMost;
            Text = CommonData.AppName;
            labMessage.Text = message;
            // Null details become empty. "\r\n" is first collapsed to "\n" so that the second
            // Replace turns each line break into exactly one Environment.NewLine. On Windows,
            // "a\r\nb\nc" becomes "a\r\nb\r\nc", not "a\r\r\nb\r\nc".
            tbDetails.Text = details == null ? String.Empty : details.Replace("\r\n", "\n").Replace("\n", Environment.NewLine);
            pbIcon.Image = (warning ? SystemIcons.Warning : SystemIcons.Error).ToBitmap();
        }

        #endregion KONSTRUKTOR

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.labMessage = new System.Windows.Forms.Label();
            this.tbDetails = new System.Windows.Forms.TextBox();
            this.butOK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(12, 12);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(32, 32);
            // 
            // labMessage
            // 
            this.labMessage.Location = new System.Drawing.Point(56, 12);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(376, 48);
            // 
            // tbDetails
            // 
            this.tbDetails.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDetails.Location = new System.Drawing.Point(12, 66);
            this.tbDetails.Multiline = true;
            this.tbDetails.Name = "tbDetails";
            this.tbDetails.ReadOnly = true;
            this.tbDetails.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.tbDetails.Size = new System.Drawing.Size(420, 150);
            this.tbDetails.TabIndex = 1;
            // 
            // butOK
            // 
            this.butOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(357, 226);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "OK";
            // 
            // ErrorForm
            // 
            this.AcceptButton = this.butOK;
            this.CancelButton = this.butOK;
            this.ClientSize = new System.Drawing.Size(444, 261);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.tbDetails);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.pbIcon);
            this.MinimizeBox = false;
            this.Name = "ErrorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
