namespace Bradavex.IM.LongProf.UI
{
partial class AboutBox
	{
	/// <summary>
	/// Required designer variable.
	/// </summary>
	private System.ComponentModel.IContainer components = null;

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
		base.Dispose(disposing);
		}

	#region Windows Form Designer generated code
	/// <summary>
	/// Required method for Designer support - do not modify
	/// the contents of this method with the code editor.
	/// </summary>
	private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.labAppName = new System.Windows.Forms.Label();
            this.labLicense = new System.Windows.Forms.Label();
            this.butOrder = new System.Windows.Forms.Button();
            this.pbLicence = new System.Windows.Forms.PictureBox();
            this.pbEmail = new System.Windows.Forms.PictureBox();
            this.pbWeb = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.labUserName = new System.Windows.Forms.Label();
            this.labUserCompany = new System.Windows.Forms.Label();
            this.labMessage = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.labUser = new System.Windows.Forms.Label();
            this.labExpDate = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbLicence)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEmail)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWeb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labAppName
            // 
            this.labAppName.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.labAppName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labAppName.ForeColor = System.Drawing.Color.White;
            this.labAppName.Location = new System.Drawing.Point(185, 53);
            this.labAppName.Name = "labAppName";
            this.labAppName.Size = new System.Drawing.Size(272, 29);
            this.labAppName.TabIndex = 0;
            this.labAppName.Text = "APP NAME";
            this.labAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labLicense
            // 
            this.labLicense.AutoSize = true;
            this.labLicense.BackColor = System.Drawing.Color.Transparent;
            this.labLicense.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labLicense.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.labLicense.Location = new System.Drawing.Point(185, 200);
            this.labLicense.Name = "labLicense";
            this.labLicense.Size = new System.Drawing.Size(64, 20);
            this.labLicense.TabIndex = 1;
            this.labLicense.Text = "Licence";
            // 
            // butOrder
            // 
            this.butOrder.BackColor = System.Drawing.Color.Pink;
            this.butOrder.Cursor = System.Windows.Forms.Cursors.Hand;
            this.butOrder.FlatAppearance.BorderSize = 0;
            this.butOrder.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Orchid;
            this.butOrder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.butOrder.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.butOrder.Location = new System.Drawing.Point(185, 290);
            this.butOrder.Name = "butOrder";
            this.butOrder.Size = new System.Drawing.Size(157, 29);
            this.butOrder.TabIndex = 2;
            this.butOrder.Text = "Objednat plnou verzi";
            this.butOrder.UseVisualStyleBackColor = false;
            this.butOrder.Click += new System.EventHandler(this.butOrder_Click);
            // 
            // pbLicence
            // 
            this.pbLicence.BackColor = System.Drawing.Color.Transparent;
            this.pbLicence.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbLicence.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.AF_Licence;
            this.pbLicence.Location = new System.Drawing.Point(301, 352);
            this.pbLicence.Name = "pbLicence";
            this.pbLicence.Size = new System.Drawing.Size(48, 48);
            this.pbLicence.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbLicence.TabIndex = 3;
            this.pbLicence.TabStop = false;
            this.toolTip.SetToolTip(this.pbLicence, "Licenční smlouva");
            this.pbLicence.Click += new System.EventHandler(this.pbLicence_Click);
            this.pbLicence.MouseEnter += new System.EventHandler(this.icons_MouseEnter);
            this.pbLicence.MouseLeave += new System.EventHandler(this.icons_MouseLeave);
            // 
            // pbEmail
            // 
            this.pbEmail.BackColor = System.Drawing.Color.Transparent;
            this.pbEmail.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbEmail.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.AF_Mail;
            this.pbEmail.Location = new System.Drawing.Point(355, 352);
            this.pbEmail.Name = "pbEmail";
            this.pbEmail.Size = new System.Drawing.Size(48, 48);
            this.pbEmail.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbEmail.TabIndex = 4;
            this.pbEmail.TabStop = false;
            this.toolTip.SetToolTip(this.pbEmail, "Dotazy a připomínky: E-mail");
            this.pbEmail.Click += new System.EventHandler(this.pbEmail_Click);
            this.pbEmail.MouseEnter += new System.EventHandler(this.icons_MouseEnter);
            this.pbEmail.MouseLeave += new System.EventHandler(this.icons_MouseLeave);
            // 
            // pbWeb
            // 
            this.pbWeb.BackColor = System.Drawing.Color.Transparent;
            this.pbWeb.Cursor = System.Windows.Forms.Cursors.Hand;
            this.pbWeb.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.AF_Web;
            this.pbWeb.Location = new System.Drawing.Point(409, 352);
            this.pbWeb.Name = "pbWeb";
            this.pbWeb.Size = new System.Drawing.Size(48, 48);
            this.pbWeb.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbWeb.TabIndex = 5;
            this.pbWeb.TabStop = false;
            this.toolTip.SetToolTip(this.pbWeb, "Webové stránky");
            this.pbWeb.Click += new System.EventHandler(this.pbWeb_Click);
            this.pbWeb.MouseEnter += new System.EventHandler(this.icons_MouseEnter);
            this.pbWeb.MouseLeave += new System.EventHandler(this.icons_MouseLeave);
            // 
            // toolTip
            // 
            this.toolTip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(128)))), ((int)(((byte)(255)))));
            this.toolTip.IsBalloon = true;
            // 
            // labUserName
            // 
            this.labUserName.AutoSize = true;
            this.labUserName.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labUserName.ForeColor = System.Drawing.Color.MediumAquamarine;
            this.labUserName.Location = new System.Drawing.Point(185, 130);
            this.labUserName.Name = "labUserName";
            this.labUserName.Size = new System.Drawing.Size(89, 20);
            this.labUserName.TabIndex = 6;
            this.labUserName.Text = "User Name";
            // 
            // labUserCompany
            // 
            this.labUserCompany.AutoSize = true;
            this.labUserCompany.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labUserCompany.ForeColor = System.Drawing.Color.MediumAquamarine;
            this.labUserCompany.Location = new System.Drawing.Point(185, 160);
            this.labUserCompany.Name = "labUserCompany";
            this.labUserCompany.Size = new System.Drawing.Size(114, 20);
            this.labUserCompany.TabIndex = 7;
            this.labUserCompany.Text = "User Company";
            // 
            // labMessage
            // 
            this.labMessage.AutoSize = true;
            this.labMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labMessage.ForeColor = System.Drawing.Color.Red;
            this.labMessage.Location = new System.Drawing.Point(185, 260);
            this.labMessage.Name = "labMessage";
            this.labMessage.Size = new System.Drawing.Size(65, 17);
            this.labMessage.TabIndex = 0;
            this.labMessage.Text = "Message";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.about;
            this.pictureBox1.Location = new System.Drawing.Point(0, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(160, 400);
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // labUser
            // 
            this.labUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labUser.Location = new System.Drawing.Point(185, 100);
            this.labUser.Name = "labUser";
            this.labUser.Size = new System.Drawing.Size(89, 20);
            this.labUser.TabIndex = 12;
            this.labUser.Text = "Uživatel:";
            // 
            // labExpDate
            // 
            this.labExpDate.AutoSize = true;
            this.labExpDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labExpDate.ForeColor = System.Drawing.Color.MediumSlateBlue;
            this.labExpDate.Location = new System.Drawing.Point(185, 225);
            this.labExpDate.Name = "labExpDate";
            this.labExpDate.Size = new System.Drawing.Size(102, 17);
            this.labExpDate.TabIndex = 3;
            this.labExpDate.Text = "Expiration date";
            // 
            // AboutBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(534, 441);
            this.Controls.Add(this.butOrder);
            this.Controls.Add(this.labMessage);
            this.Controls.Add(this.labExpDate);
            this.Controls.Add(this.pbLicence);
            this.Controls.Add(this.pbEmail);
            this.Controls.Add(this.labUser);
            this.Controls.Add(this.pbWeb);
            this.Controls.Add(this.labUserCompany);
            this.Controls.Add(this.labUserName);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.labLicense);
            this.Controls.Add(this.labAppName);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.AboutBox_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.pbLicence)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbEmail)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbWeb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
		}
	#endregion

		private System.Windows.Forms.Label labAppName;
		private System.Windows.Forms.Label labLicense;
		private System.Windows.Forms.Button butOrder;
		private System.Windows.Forms.PictureBox pbLicence;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.PictureBox pbEmail;
		private System.Windows.Forms.PictureBox pbWeb;
		private System.Windows.Forms.Label labUserName;
		private System.Windows.Forms.Label labUserCompany;
		private System.Windows.Forms.Label labMessage;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label labUser;
		private System.Windows.Forms.Label labExpDate;
		}
	}
