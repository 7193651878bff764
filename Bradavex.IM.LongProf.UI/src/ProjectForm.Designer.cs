namespace Bradavex.IM.LongProf.UI {
	public partial class ProjectForm {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectForm));
            this.label1 = new System.Windows.Forms.Label();
            this.tbSituation = new System.Windows.Forms.TextBox();
            this.tbDestinationFolder = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.rbSewer = new System.Windows.Forms.RadioButton();
            this.rbWater = new System.Windows.Forms.RadioButton();
            this.butOK = new System.Windows.Forms.Button();
            this.butCancel = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.butActiveSituation = new System.Windows.Forms.Button();
            this.butDestinationFolder = new System.Windows.Forms.Button();
            this.butSituation = new System.Windows.Forms.Button();
            this.labCadaster = new System.Windows.Forms.Label();
            this.tbCadaster = new System.Windows.Forms.TextBox();
            this.chbCadaster = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.rbElevNo = new System.Windows.Forms.RadioButton();
            this.rbElevYes = new System.Windows.Forms.RadioButton();
            this.label6 = new System.Windows.Forms.Label();
            this.tbDepth = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.panelDepth = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPageFiles = new System.Windows.Forms.TabPage();
            this.tabPageOther = new System.Windows.Forms.TabPage();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.chbAltTemplate = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbCm = new System.Windows.Forms.RadioButton();
            this.rbDm = new System.Windows.Forms.RadioButton();
            this.fbDicAgri = new Bradavex.IM.LongProf.UI.FileBox();
            this.fbDicCros = new Bradavex.IM.LongProf.UI.FileBox();
            this.fbDicMatWater = new Bradavex.IM.LongProf.UI.FileBox();
            this.fbDicMatSewer = new Bradavex.IM.LongProf.UI.FileBox();
            this.fbTemplateWater = new Bradavex.IM.LongProf.UI.FileBox();
            this.fbTemplateSewer = new Bradavex.IM.LongProf.UI.FileBox();
            this.panel1.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panelDepth.SuspendLayout();
            this.panel2.SuspendLayout();
            this.tabPageFiles.SuspendLayout();
            this.tabPageOther.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label1.Location = new System.Drawing.Point(3, 76);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(50, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "Situace";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tbSituation
            // 
            this.tbSituation.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbSituation.Location = new System.Drawing.Point(6, 92);
            this.tbSituation.Name = "tbSituation";
            this.tbSituation.Size = new System.Drawing.Size(488, 20);
            this.tbSituation.TabIndex = 1;
            this.tbSituation.TextChanged += new System.EventHandler(this.tbSituation_TextChanged);
            // 
            // tbDestinationFolder
            // 
            this.tbDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDestinationFolder.Location = new System.Drawing.Point(6, 140);
            this.tbDestinationFolder.Name = "tbDestinationFolder";
            this.tbDestinationFolder.Size = new System.Drawing.Size(488, 20);
            this.tbDestinationFolder.TabIndex = 5;
            this.tbDestinationFolder.TextChanged += new System.EventHandler(this.tbDestinationFolder_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label2.Location = new System.Drawing.Point(3, 124);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(154, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Složka pro podélné profily";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbSewer
            // 
            this.rbSewer.AutoSize = true;
            this.rbSewer.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbSewer.Location = new System.Drawing.Point(0, 0);
            this.rbSewer.Name = "rbSewer";
            this.rbSewer.Size = new System.Drawing.Size(76, 17);
            this.rbSewer.TabIndex = 8;
            this.rbSewer.Text = "kanalizace";
            this.rbSewer.UseVisualStyleBackColor = true;
            this.rbSewer.CheckedChanged += new System.EventHandler(this.rbProjectType_CheckedChanged);
            // 
            // rbWater
            // 
            this.rbWater.AutoSize = true;
            this.rbWater.ForeColor = System.Drawing.SystemColors.ControlText;
            this.rbWater.Location = new System.Drawing.Point(0, 23);
            this.rbWater.Name = "rbWater";
            this.rbWater.Size = new System.Drawing.Size(67, 17);
            this.rbWater.TabIndex = 9;
            this.rbWater.Text = "vodovod";
            this.rbWater.UseVisualStyleBackColor = true;
            this.rbWater.CheckedChanged += new System.EventHandler(this.rbProjectType_CheckedChanged);
            // 
            // butOK
            // 
            this.butOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butOK.Location = new System.Drawing.Point(223, 386);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 32;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            // 
            // butCancel
            // 
            this.butCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butCancel.Location = new System.Drawing.Point(304, 386);
            this.butCancel.Name = "butCancel";
            this.butCancel.Size = new System.Drawing.Size(75, 23);
            this.butCancel.TabIndex = 33;
            this.butCancel.Text = "Storno";
            this.butCancel.UseVisualStyleBackColor = true;
            // 
            // butActiveSituation
            // 
            this.butActiveSituation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butActiveSituation.FlatAppearance.BorderSize = 0;
            this.butActiveSituation.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.arrow_refresh;
            this.butActiveSituation.Location = new System.Drawing.Point(531, 89);
            this.butActiveSituation.Name = "butActiveSituation";
            this.butActiveSituation.Size = new System.Drawing.Size(25, 23);
            this.butActiveSituation.TabIndex = 3;
            this.toolTip1.SetToolTip(this.butActiveSituation, "Aktivní");
            this.butActiveSituation.UseVisualStyleBackColor = true;
            this.butActiveSituation.Click += new System.EventHandler(this.butActiveSituation_Click);
            // 
            // butDestinationFolder
            // 
            this.butDestinationFolder.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butDestinationFolder.FlatAppearance.BorderSize = 0;
            this.butDestinationFolder.Location = new System.Drawing.Point(500, 138);
            this.butDestinationFolder.Name = "butDestinationFolder";
            this.butDestinationFolder.Size = new System.Drawing.Size(25, 23);
            this.butDestinationFolder.TabIndex = 6;
            this.butDestinationFolder.Text = "...";
            this.toolTip1.SetToolTip(this.butDestinationFolder, "Vybrat");
            this.butDestinationFolder.UseVisualStyleBackColor = true;
            this.butDestinationFolder.Click += new System.EventHandler(this.butDestinationFolder_Click);
            // 
            // butSituation
            // 
            this.butSituation.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.butSituation.FlatAppearance.BorderSize = 0;
            this.butSituation.Location = new System.Drawing.Point(500, 89);
            this.butSituation.Name = "butSituation";
            this.butSituation.Size = new System.Drawing.Size(25, 23);
            this.butSituation.TabIndex = 2;
            this.butSituation.Text = "...";
            this.toolTip1.SetToolTip(this.butSituation, "Vybrat");
            this.butSituation.UseVisualStyleBackColor = true;
            this.butSituation.Click += new System.EventHandler(this.butSituation_Click);
            // 
            // labCadaster
            // 
            this.labCadaster.AutoSize = true;
            this.labCadaster.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labCadaster.Location = new System.Drawing.Point(6, 278);
            this.labCadaster.Name = "labCadaster";
            this.labCadaster.Size = new System.Drawing.Size(107, 13);
            this.labCadaster.TabIndex = 29;
            this.labCadaster.Text = "Katastrální území";
            this.labCadaster.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbCadaster
            // 
            this.tbCadaster.Location = new System.Drawing.Point(166, 275);
            this.tbCadaster.Name = "tbCadaster";
            this.tbCadaster.Size = new System.Drawing.Size(211, 20);
            this.tbCadaster.TabIndex = 30;
            // 
            // chbCadaster
            // 
            this.chbCadaster.AutoSize = true;
            this.chbCadaster.Location = new System.Drawing.Point(383, 277);
            this.chbCadaster.Name = "chbCadaster";
            this.chbCadaster.Size = new System.Drawing.Size(145, 17);
            this.chbCadaster.TabIndex = 31;
            this.chbCadaster.Text = "více katastrálních území";
            this.chbCadaster.UseVisualStyleBackColor = true;
            this.chbCadaster.CheckedChanged += new System.EventHandler(this.chbCadaster_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label5.Location = new System.Drawing.Point(6, 190);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(99, 13);
            this.label5.TabIndex = 14;
            this.label5.Text = "Niveleta potrubí";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // rbElevNo
            // 
            this.rbElevNo.AutoSize = true;
            this.rbElevNo.Location = new System.Drawing.Point(0, 3);
            this.rbElevNo.Name = "rbElevNo";
            this.rbElevNo.Size = new System.Drawing.Size(105, 17);
            this.rbElevNo.TabIndex = 0;
            this.rbElevNo.Text = "pouze ze situace";
            this.rbElevNo.UseVisualStyleBackColor = true;
            this.rbElevNo.CheckedChanged += new System.EventHandler(this.rbElev_CheckedChanged);
            // 
            // rbElevYes
            // 
            this.rbElevYes.AutoSize = true;
            this.rbElevYes.Location = new System.Drawing.Point(0, 26);
            this.rbElevYes.Name = "rbElevYes";
            this.rbElevYes.Size = new System.Drawing.Size(320, 17);
            this.rbElevYes.TabIndex = 1;
            this.rbElevYes.Text = "ze situace a pokud v situaci není, použije se implicitní hloubka";
            this.rbElevYes.UseVisualStyleBackColor = true;
            this.rbElevYes.CheckedChanged += new System.EventHandler(this.rbElev_CheckedChanged);
            // 
            // label6
            // 
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label6.Location = new System.Drawing.Point(0, 4);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(129, 17);
            this.label6.TabIndex = 0;
            this.label6.Text = "Implicitní hloubka potrubí";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tbDepth
            // 
            this.tbDepth.Location = new System.Drawing.Point(160, 1);
            this.tbDepth.Name = "tbDepth";
            this.tbDepth.Size = new System.Drawing.Size(50, 20);
            this.tbDepth.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(216, 4);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(15, 13);
            this.label7.TabIndex = 2;
            this.label7.Text = "m";
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rbElevNo);
            this.panel1.Controls.Add(this.rbElevYes);
            this.panel1.Location = new System.Drawing.Point(122, 185);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(342, 47);
            this.panel1.TabIndex = 15;
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.tabPageGeneral);
            this.tabControl1.Controls.Add(this.tabPageFiles);
            this.tabControl1.Controls.Add(this.tabPageOther);
            this.tabControl1.Location = new System.Drawing.Point(11, 12);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(570, 352);
            this.tabControl1.TabIndex = 34;
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.Controls.Add(this.panelDepth);
            this.tabPageGeneral.Controls.Add(this.panel2);
            this.tabPageGeneral.Controls.Add(this.label4);
            this.tabPageGeneral.Controls.Add(this.tbSituation);
            this.tabPageGeneral.Controls.Add(this.label1);
            this.tabPageGeneral.Controls.Add(this.butSituation);
            this.tabPageGeneral.Controls.Add(this.butActiveSituation);
            this.tabPageGeneral.Controls.Add(this.tbDestinationFolder);
            this.tabPageGeneral.Controls.Add(this.label2);
            this.tabPageGeneral.Controls.Add(this.butDestinationFolder);
            this.tabPageGeneral.Controls.Add(this.panel1);
            this.tabPageGeneral.Controls.Add(this.chbCadaster);
            this.tabPageGeneral.Controls.Add(this.label5);
            this.tabPageGeneral.Controls.Add(this.labCadaster);
            this.tabPageGeneral.Controls.Add(this.tbCadaster);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 22);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(562, 326);
            this.tabPageGeneral.TabIndex = 0;
            this.tabPageGeneral.Text = "  OBECNÉ  ";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // panelDepth
            // 
            this.panelDepth.Controls.Add(this.label6);
            this.panelDepth.Controls.Add(this.label7);
            this.panelDepth.Controls.Add(this.tbDepth);
            this.panelDepth.Location = new System.Drawing.Point(6, 238);
            this.panelDepth.Name = "panelDepth";
            this.panelDepth.Size = new System.Drawing.Size(290, 23);
            this.panelDepth.TabIndex = 32;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.rbSewer);
            this.panel2.Controls.Add(this.rbWater);
            this.panel2.Location = new System.Drawing.Point(122, 31);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(342, 47);
            this.panel2.TabIndex = 16;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.label4.Location = new System.Drawing.Point(6, 31);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(78, 13);
            this.label4.TabIndex = 10;
            this.label4.Text = "Typ projektu";
            // 
            // tabPageFiles
            // 
            this.tabPageFiles.Controls.Add(this.fbDicAgri);
            this.tabPageFiles.Controls.Add(this.fbDicCros);
            this.tabPageFiles.Controls.Add(this.fbDicMatWater);
            this.tabPageFiles.Controls.Add(this.fbDicMatSewer);
            this.tabPageFiles.Controls.Add(this.fbTemplateWater);
            this.tabPageFiles.Controls.Add(this.fbTemplateSewer);
            this.tabPageFiles.Location = new System.Drawing.Point(4, 22);
            this.tabPageFiles.Name = "tabPageFiles";
            this.tabPageFiles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageFiles.Size = new System.Drawing.Size(562, 326);
            this.tabPageFiles.TabIndex = 1;
            this.tabPageFiles.Text = "  ŠABLONY A SLOVNÍKY  ";
            this.tabPageFiles.UseVisualStyleBackColor = true;
            // 
            // tabPageOther
            // 
            this.tabPageOther.Controls.Add(this.groupBox2);
            this.tabPageOther.Controls.Add(this.groupBox1);
            this.tabPageOther.Location = new System.Drawing.Point(4, 22);
            this.tabPageOther.Name = "tabPageOther";
            this.tabPageOther.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageOther.Size = new System.Drawing.Size(562, 326);
            this.tabPageOther.TabIndex = 2;
            this.tabPageOther.Text = "OSTATNÍ";
            this.tabPageOther.UseVisualStyleBackColor = true;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.chbAltTemplate);
            this.groupBox2.Controls.Add(this.label3);
            this.groupBox2.Location = new System.Drawing.Point(12, 89);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(534, 170);
            this.groupBox2.TabIndex = 3;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Alternativní šablona";
            // 
            // chbAltTemplate
            // 
            this.chbAltTemplate.AutoSize = true;
            this.chbAltTemplate.Location = new System.Drawing.Point(13, 19);
            this.chbAltTemplate.Name = "chbAltTemplate";
            this.chbAltTemplate.Size = new System.Drawing.Size(233, 17);
            this.chbAltTemplate.TabIndex = 0;
            this.chbAltTemplate.Text = "Pro boční větve použít šablonu bez popisu.";
            this.chbAltTemplate.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(28, 48);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(437, 102);
            this.label3.TabIndex = 1;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbCm);
            this.groupBox1.Controls.Add(this.rbDm);
            this.groupBox1.Location = new System.Drawing.Point(12, 9);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(155, 74);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Přesnost staničení";
            // 
            // rbCm
            // 
            this.rbCm.AutoSize = true;
            this.rbCm.Location = new System.Drawing.Point(13, 42);
            this.rbCm.Name = "rbCm";
            this.rbCm.Size = new System.Drawing.Size(103, 17);
            this.rbCm.TabIndex = 1;
            this.rbCm.TabStop = true;
            this.rbCm.Text = "centimetry (0,00)";
            this.rbCm.UseVisualStyleBackColor = true;
            // 
            // rbDm
            // 
            this.rbDm.AutoSize = true;
            this.rbDm.Checked = true;
            this.rbDm.Location = new System.Drawing.Point(13, 19);
            this.rbDm.Name = "rbDm";
            this.rbDm.Size = new System.Drawing.Size(94, 17);
            this.rbDm.TabIndex = 0;
            this.rbDm.TabStop = true;
            this.rbDm.Text = "decimetry (0,0)";
            this.rbDm.UseVisualStyleBackColor = true;
            // 
            // fbDicAgri
            // 
            this.fbDicAgri.DataBindings.Add(new System.Windows.Forms.Binding("DefaultFileName", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "DefaultDicAgri", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicAgri.DataBindings.Add(new System.Windows.Forms.Binding("Filter", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "FilterDicAgri", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicAgri.DataBindings.Add(new System.Windows.Forms.Binding("OpenFileDialogTitle", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "OpenFileDialogTitleAgri", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicAgri.DataBindings.Add(new System.Windows.Forms.Binding("Title", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "TitleAgriDic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicAgri.DefaultFileName = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.DefaultDicAgri;
            this.fbDicAgri.FileName = null;
            this.fbDicAgri.Filter = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.FilterDicAgri;
            this.fbDicAgri.Location = new System.Drawing.Point(6, 266);
            this.fbDicAgri.MinimumSize = new System.Drawing.Size(360, 46);
            this.fbDicAgri.Name = "fbDicAgri";
            this.fbDicAgri.OpenFileDialogTitle = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.OpenFileDialogTitleAgri;
            this.fbDicAgri.Size = new System.Drawing.Size(550, 46);
            this.fbDicAgri.TabIndex = 5;
            this.fbDicAgri.Title = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.TitleAgriDic;
            // 
            // fbDicCros
            // 
            this.fbDicCros.DataBindings.Add(new System.Windows.Forms.Binding("DefaultFileName", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "DefaultDicCross", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicCros.DataBindings.Add(new System.Windows.Forms.Binding("Filter", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "FilterDicCrossing", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicCros.DataBindings.Add(new System.Windows.Forms.Binding("OpenFileDialogTitle", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "OpenFileDialogTitleCross", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicCros.DataBindings.Add(new System.Windows.Forms.Binding("Title", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "TitleCrossDic", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicCros.DefaultFileName = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.DefaultDicCross;
            this.fbDicCros.FileName = null;
            this.fbDicCros.Filter = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.FilterDicCrossing;
            this.fbDicCros.Location = new System.Drawing.Point(6, 214);
            this.fbDicCros.MinimumSize = new System.Drawing.Size(360, 46);
            this.fbDicCros.Name = "fbDicCros";
            this.fbDicCros.OpenFileDialogTitle = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.OpenFileDialogTitleCross;
            this.fbDicCros.Size = new System.Drawing.Size(550, 46);
            this.fbDicCros.TabIndex = 4;
            this.fbDicCros.Title = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.TitleCrossDic;
            // 
            // fbDicMatWater
            // 
            this.fbDicMatWater.DataBindings.Add(new System.Windows.Forms.Binding("DefaultFileName", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "DefaultDicMatWater", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicMatWater.DataBindings.Add(new System.Windows.Forms.Binding("OpenFileDialogTitle", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "OpenFileDialogTitleMat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicMatWater.DataBindings.Add(new System.Windows.Forms.Binding("Filter", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "FilterDicMat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicMatWater.DefaultFileName = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.DefaultDicMatWater;
            this.fbDicMatWater.FileName = null;
            this.fbDicMatWater.Filter = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.FilterDicMat;
            this.fbDicMatWater.Location = new System.Drawing.Point(6, 162);
            this.fbDicMatWater.MinimumSize = new System.Drawing.Size(360, 46);
            this.fbDicMatWater.Name = "fbDicMatWater";
            this.fbDicMatWater.OpenFileDialogTitle = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.OpenFileDialogTitleMat;
            this.fbDicMatWater.Size = new System.Drawing.Size(550, 46);
            this.fbDicMatWater.TabIndex = 3;
            this.fbDicMatWater.Title = "Slovník materiálů pro vodovod";
            // 
            // fbDicMatSewer
            // 
            this.fbDicMatSewer.DataBindings.Add(new System.Windows.Forms.Binding("DefaultFileName", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "DefaultDicMatSewer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicMatSewer.DataBindings.Add(new System.Windows.Forms.Binding("OpenFileDialogTitle", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "OpenFileDialogTitleMat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicMatSewer.DataBindings.Add(new System.Windows.Forms.Binding("Filter", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "FilterDicMat", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbDicMatSewer.DefaultFileName = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.DefaultDicMatSewer;
            this.fbDicMatSewer.FileName = null;
            this.fbDicMatSewer.Filter = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.FilterDicMat;
            this.fbDicMatSewer.Location = new System.Drawing.Point(6, 110);
            this.fbDicMatSewer.MinimumSize = new System.Drawing.Size(360, 46);
            this.fbDicMatSewer.Name = "fbDicMatSewer";
            this.fbDicMatSewer.OpenFileDialogTitle = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.OpenFileDialogTitleMat;
            this.fbDicMatSewer.Size = new System.Drawing.Size(550, 46);
            this.fbDicMatSewer.TabIndex = 2;
            this.fbDicMatSewer.Title = "Slovník materiálů pro kanalizaci";
            // 
            // fbTemplateWater
            // 
            this.fbTemplateWater.DataBindings.Add(new System.Windows.Forms.Binding("DefaultFileName", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "DefaultTemplateWater", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbTemplateWater.DataBindings.Add(new System.Windows.Forms.Binding("OpenFileDialogTitle", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "OpenFileDialogTemlateWater", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbTemplateWater.DataBindings.Add(new System.Windows.Forms.Binding("Filter", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "FilterTemplateWater", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbTemplateWater.DefaultFileName = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.DefaultTemplateWater;
            this.fbTemplateWater.FileName = null;
            this.fbTemplateWater.Filter = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.FilterTemplateWater;
            this.fbTemplateWater.Location = new System.Drawing.Point(6, 58);
            this.fbTemplateWater.MinimumSize = new System.Drawing.Size(360, 46);
            this.fbTemplateWater.Name = "fbTemplateWater";
            this.fbTemplateWater.OpenFileDialogTitle = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.OpenFileDialogTemlateWater;
            this.fbTemplateWater.Size = new System.Drawing.Size(550, 46);
            this.fbTemplateWater.TabIndex = 1;
            this.fbTemplateWater.Title = "Šablona pro podélné profily vodovodu";
            // 
            // fbTemplateSewer
            // 
            this.fbTemplateSewer.DataBindings.Add(new System.Windows.Forms.Binding("DefaultFileName", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "DefaultTemplateSewer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbTemplateSewer.DataBindings.Add(new System.Windows.Forms.Binding("OpenFileDialogTitle", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "OpenFileDialogTemlateSewer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbTemplateSewer.DataBindings.Add(new System.Windows.Forms.Binding("Filter", global::Bradavex.IM.LongProf.UI.Properties.Settings.Default, "FilterTemplateSewer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.fbTemplateSewer.DefaultFileName = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.DefaultTemplateSewer;
            this.fbTemplateSewer.FileName = null;
            this.fbTemplateSewer.Filter = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.FilterTemplateSewer;
            this.fbTemplateSewer.Location = new System.Drawing.Point(6, 6);
            this.fbTemplateSewer.MinimumSize = new System.Drawing.Size(360, 46);
            this.fbTemplateSewer.Name = "fbTemplateSewer";
            this.fbTemplateSewer.OpenFileDialogTitle = global::Bradavex.IM.LongProf.UI.Properties.Settings.Default.OpenFileDialogTemlateSewer;
            this.fbTemplateSewer.Size = new System.Drawing.Size(550, 46);
            this.fbTemplateSewer.TabIndex = 0;
            this.fbTemplateSewer.Title = "Šablona pro podélné profily kanalizace";
            // 
            // ProjectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butCancel;
            this.ClientSize = new System.Drawing.Size(592, 421);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.butCancel);
            this.Controls.Add(this.butOK);
            this.MaximizeBox = false;
            this.MinimumSize = new System.Drawing.Size(600, 448);
            this.Name = "ProjectForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Nastavení projektu";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ProjectForm_FormClosing);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabControl1.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.tabPageGeneral.PerformLayout();
            this.panelDepth.ResumeLayout(false);
            this.panelDepth.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.tabPageFiles.ResumeLayout(false);
            this.tabPageOther.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox tbSituation;
		private System.Windows.Forms.Button butSituation;
		private System.Windows.Forms.Button butDestinationFolder;
		private System.Windows.Forms.TextBox tbDestinationFolder;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.RadioButton rbSewer;
        private System.Windows.Forms.RadioButton rbWater;
		private System.Windows.Forms.Button butOK;
		private System.Windows.Forms.Button butCancel;
		private System.Windows.Forms.Button butActiveSituation;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Label labCadaster;
		private System.Windows.Forms.TextBox tbCadaster;
		private System.Windows.Forms.CheckBox chbCadaster;
		private System.Windows.Forms.Label label5;
        private System.Windows.Forms.RadioButton rbElevNo;
        private System.Windows.Forms.RadioButton rbElevYes;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.TextBox tbDepth;
		private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.TabControl tabControl1;
		private System.Windows.Forms.TabPage tabPageGeneral;
		private System.Windows.Forms.TabPage tabPageFiles;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panelDepth;
		private System.Windows.Forms.TabPage tabPageOther;
        private System.Windows.Forms.CheckBox chbAltTemplate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbCm;
        private System.Windows.Forms.RadioButton rbDm;
        private System.Windows.Forms.GroupBox groupBox2;
        private FileBox fbDicAgri;
        private FileBox fbDicCros;
        private FileBox fbDicMatWater;
        private FileBox fbDicMatSewer;
        private FileBox fbTemplateWater;
        private FileBox fbTemplateSewer;
	}
}
