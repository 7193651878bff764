/*
 * Modal dialog that asks for a piece of text and one option. The caller reads Filter and
 * OnlyTakeAway after the dialog closes. The OK and Cancel buttons set DialogResult through the
 * designer, and Enter or Esc trigger them through AcceptButton and CancelButton.
 */
using System.Windows.Forms;

namespace Bradavex.IM.LongProf.UI
{
    public class InputFilterForm : Form
    {
        #region FIELDS

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.CheckBox chbAppend;

        #endregion FIELDS

        #region KONSTRUKTOR
        public InputFilterForm()
        {
            InitializeComponent();            
            // Uses the application-wide Program.TopMost instead of a fixed value.
            TopMost = Program.TopMost;
        }
        #endregion KONSTRUKTOR

        #region PROPERTIES

        /// <summary>
        /// Raw textbox contents, not trimmed; the designer pre-fills "(".
        /// </summary>
        public string Filter { get { return textBox1.Text; } }
        
        /// <summary>
        /// Reflects chbAppend, which starts checked.
        /// </summary>
        public bool OnlyTakeAway { get { return chbAppend.Checked; } }

        #endregion PROPERTIES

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InputFilterForm));
            this.label1 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.chbAppend = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 26);
            this.label1.TabIndex = 0;
            this.label1.Text = "Odebrat větve, jejichž název\r\nobsahuje písmeno nebo text:";
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(162, 12);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(188, 20);
            this.textBox1.TabIndex = 1;
            this.textBox1.Text = "(";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 74);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(338, 39);
            this.label2.TabIndex = 2;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(108, 136);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 3;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(189, 136);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 4;
            this.butCancel.Text = "Storno";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // chbAppend
            // 
            this.chbAppend.AutoSize = true;
            this.chbAppend.Checked = true;
            this.chbAppend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbAppend.Location = new System.Drawing.Point(162, 38);
            this.chbAppend.Name = "chbAppend";
            this.chbAppend.Size = new System.Drawing.Size(98, 17);
            this.chbAppend.TabIndex = 5;
            this.chbAppend.Text = "pouze odebírat";
            this.chbAppend.UseVisualStyleBackColor = true;
            // 
            // InputFilterForm
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(372, 171);
            this.ControlBox = false;
            this.Controls.Add(this.chbAppend);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "InputFilterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Filtr";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Windows Form Designer generated code

        #endregion DISPOSE
    }
}
