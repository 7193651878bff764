/*
 * Dialog that collects a prefix, a starting number (1–10000), a material and an integer profile.
 * butOK_Click validates the inputs in that order and closes the dialog with OK only when all of
 * them pass. Cancel closes through its designer-set DialogResult and skips validation. Callers
 * read the values through the properties after an OK result.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    public class InputSupplyForm : Form
    {
        #region FIELDS

        /// <summary>
        /// Parsed value of cbDn; meaningful only after butOK_Click has accepted it.
        /// </summary>
        private int profile;

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.ComboBox cbOzn;
        private System.Windows.Forms.NumericUpDown nu1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDn;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbMat;
        private System.Windows.Forms.Label label4;
        #endregion FIELDS

        #region CONSTRUCTORS

        public InputSupplyForm()
        {
            InitializeComponent();
        }
        #endregion CONSTRUCTORS

        #region EVENTS

        /// <summary>
        /// butOK has no designer DialogResult, so the dialog closes with OK only through the
        /// assignment at the end. Each failed check shows a message and returns, leaving the dialog
        /// open.
        /// </summary>
        private void butOK_Click(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(cbOzn.Text))
            {
                MessageBox.Show("Zadejte označení.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (String.IsNullOrEmpty(cbMat.Text))
            {
                MessageBox.Show("Zadejte materiál.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            if (String.IsNullOrEmpty(cbDn.Text))
            {
                MessageBox.Show("Zadejte profil.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // TryParse writes 0 on failure; "150" passes and "DN150" is rejected.
            if (!Int32.TryParse(cbDn.Text, out profile))
            {
                MessageBox.Show("Profil nelze převést na celé číslo.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            DialogResult = DialogResult.OK;
        }
        #endregion EVENTS

        #region PUBLIC METHODS
        
        public string Prefix
        {
            get { return cbOzn.Text; }
        }
        public int Number
        {
            // The decimal is converted to int; the designer limits it to 1–10000.
            get { return (int)nu1.Value; }
        }
        public string Material
        {
            get { return cbMat.Text; }
        }
        public string Profile
        {
            // Formats the parsed integer, so an entry of "0150" comes back as "150".
            get { return profile.ToString(); }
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
            // Base disposal follows release of own components.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.cbOzn = new System.Windows.Forms.ComboBox();
            this.nu1 = new System.Windows.Forms.NumericUpDown();
            this.label2 = new System.Windows.Forms.Label();
            this.cbDn = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbMat = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.nu1)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 10);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(57, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Označení ";
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(48, 126);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 8;
            this.butOK.Text = "Popsat";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(129, 126);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 9;
            this.butCancel.Text = "Storno";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // cbOzn
            // 
            this.cbOzn.FormattingEnabled = true;
            this.cbOzn.Items.AddRange(new object[] {
            "P",
            "DP",
            "OŘ"});
            this.cbOzn.Location = new System.Drawing.Point(105, 7);
            this.cbOzn.Name = "cbOzn";
            this.cbOzn.Size = new System.Drawing.Size(121, 21);
            this.cbOzn.TabIndex = 1;
            this.cbOzn.Text = "P";
            // 
            // nu1
            // 
            this.nu1.Location = new System.Drawing.Point(106, 34);
            this.nu1.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.nu1.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nu1.Name = "nu1";
            this.nu1.Size = new System.Drawing.Size(120, 20);
            this.nu1.TabIndex = 3;
            this.nu1.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 36);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(61, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "Číslovat od";
            // 
            // cbDn
            // 
            this.cbDn.FormattingEnabled = true;
            this.cbDn.Items.AddRange(new object[] {
            "150",
            "200"});
            this.cbDn.Location = new System.Drawing.Point(105, 87);
            this.cbDn.Name = "cbDn";
            this.cbDn.Size = new System.Drawing.Size(121, 21);
            this.cbDn.TabIndex = 7;
            this.cbDn.Text = "150";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(11, 90);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(71, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "Výchozí profil";
            // 
            // cbMat
            // 
            this.cbMat.FormattingEnabled = true;
            this.cbMat.Items.AddRange(new object[] {
            "BET",
            "KT",
            "PE",
            "PVC"});
            this.cbMat.Location = new System.Drawing.Point(105, 60);
            this.cbMat.Name = "cbMat";
            this.cbMat.Size = new System.Drawing.Size(121, 21);
            this.cbMat.TabIndex = 5;
            this.cbMat.Text = "PVC";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 63);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(85, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Výchozí materiál";
            // 
            // InputSupplyForm
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(252, 162);
            this.ControlBox = false;
            this.Controls.Add(this.cbMat);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.cbDn);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.nu1);
            this.Controls.Add(this.cbOzn);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "InputSupplyForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Popis přípojky";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.nu1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code

        #endregion DISPOSE
    }
}
