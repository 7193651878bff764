namespace Bradavex.IM.LongProf.WpEditor
{
    partial class MeasureForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.rbOne = new System.Windows.Forms.RadioButton();
            this.rbMore = new System.Windows.Forms.RadioButton();
            this.cbOne = new System.Windows.Forms.ComboBox();
            this.dgvMore = new System.Windows.Forms.DataGridView();
            this.dgv = new System.Windows.Forms.DataGridView();
            this.colMeasure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colLenght = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvMore)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).BeginInit();
            this.SuspendLayout();
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(59, 253);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 5;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(141, 253);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 6;
            this.butCancel.Text = "Storno";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // rbOne
            // 
            this.rbOne.AutoSize = true;
            this.rbOne.Checked = true;
            this.rbOne.Location = new System.Drawing.Point(12, 12);
            this.rbOne.Name = "rbOne";
            this.rbOne.Size = new System.Drawing.Size(184, 17);
            this.rbOne.TabIndex = 0;
            this.rbOne.TabStop = true;
            this.rbOne.Text = "stejné měřítko pro všechny profily";
            this.rbOne.UseVisualStyleBackColor = true;
            this.rbOne.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // rbMore
            // 
            this.rbMore.AutoSize = true;
            this.rbMore.Location = new System.Drawing.Point(12, 70);
            this.rbMore.Name = "rbMore";
            this.rbMore.Size = new System.Drawing.Size(204, 17);
            this.rbMore.TabIndex = 2;
            this.rbMore.TabStop = true;
            this.rbMore.Text = "přizpůsobit měřítko podle délky profilu";
            this.rbMore.UseVisualStyleBackColor = true;
            this.rbMore.CheckedChanged += new System.EventHandler(this.rb_CheckedChanged);
            // 
            // cbOne
            // 
            this.cbOne.FormattingEnabled = true;
            this.cbOne.Items.AddRange(new object[] {
            "100",
            "200",
            "500",
            "1000",
            "2000"});
            this.cbOne.Location = new System.Drawing.Point(44, 35);
            this.cbOne.Name = "cbOne";
            this.cbOne.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.cbOne.Size = new System.Drawing.Size(209, 21);
            this.cbOne.TabIndex = 1;
            this.cbOne.Text = "1000";
            this.cbOne.Validating += new System.ComponentModel.CancelEventHandler(this.cbOne_Validating);
            // 
            // dgvMore
            // 
            this.dgvMore.AllowUserToAddRows = false;
            this.dgvMore.AllowUserToDeleteRows = false;
            this.dgvMore.AllowUserToResizeColumns = false;
            this.dgvMore.AllowUserToResizeRows = false;
            this.dgvMore.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgvMore.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgvMore.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvMore.ColumnHeadersVisible = false;
            this.dgvMore.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1,
            this.dataGridViewTextBoxColumn1});
            this.dgvMore.Location = new System.Drawing.Point(44, 197);
            this.dgvMore.MultiSelect = false;
            this.dgvMore.Name = "dgvMore";
            this.dgvMore.RowHeadersWidth = 40;
            this.dgvMore.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgvMore.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvMore.Size = new System.Drawing.Size(209, 25);
            this.dgvMore.TabIndex = 4;
            this.dgvMore.Visible = false;
            this.dgvMore.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgvMore_CellValidating);
            // 
            // dgv
            // 
            this.dgv.AllowUserToResizeColumns = false;
            this.dgv.AllowUserToResizeRows = false;
            this.dgv.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dgv.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colLenght,
            this.colMeasure});
            this.dgv.Location = new System.Drawing.Point(44, 93);
            this.dgv.MultiSelect = false;
            this.dgv.Name = "dgv";
            this.dgv.RowHeadersWidth = 40;
            this.dgv.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.dgv.Size = new System.Drawing.Size(209, 107);
            this.dgv.TabIndex = 3;
            this.dgv.Visible = false;
            this.dgv.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.dgv_CellValidating);
            // 
            // colMeasure
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.NullValue = null;
            this.colMeasure.DefaultCellStyle = dataGridViewCellStyle1;
            this.colMeasure.HeaderText = "Měřítko";
            this.colMeasure.Name = "colMeasure";
            this.colMeasure.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colMeasure.Width = 72;
            // 
            // colLenght
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle2.NullValue = null;
            this.colLenght.DefaultCellStyle = dataGridViewCellStyle2;
            this.colLenght.HeaderText = "Délka";
            this.colLenght.Name = "colLenght";
            this.colLenght.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.colLenght.Width = 72;
            // 
            // Column1
            // 
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            this.Column1.DefaultCellStyle = dataGridViewCellStyle3;
            this.Column1.HeaderText = "Column1";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            this.Column1.Width = 72;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle4.NullValue = null;
            this.dataGridViewTextBoxColumn1.DefaultCellStyle = dataGridViewCellStyle4;
            this.dataGridViewTextBoxColumn1.HeaderText = "Měřítko";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            this.dataGridViewTextBoxColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGridViewTextBoxColumn1.Width = 72;
            // 
            // MeasureForm
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(276, 284);
            this.ControlBox = false;
            this.Controls.Add(this.dgv);
            this.Controls.Add(this.dgvMore);
            this.Controls.Add(this.cbOne);
            this.Controls.Add(this.rbMore);
            this.Controls.Add(this.rbOne);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "MeasureForm";
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nastavit měřítko";
            ((System.ComponentModel.ISupportInitialize)(this.dgvMore)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgv)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butCancel;
        private System.Windows.Forms.RadioButton rbOne;
        private System.Windows.Forms.RadioButton rbMore;
        private System.Windows.Forms.ComboBox cbOne;
        private System.Windows.Forms.DataGridView dgvMore;
        private System.Windows.Forms.DataGridView dgv;
        private System.Windows.Forms.DataGridViewTextBoxColumn colLenght;
        private System.Windows.Forms.DataGridViewTextBoxColumn colMeasure;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
    }
}
