namespace Bradavex.IM.LongProf.UI
{
    partial class MainForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.BottomToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.statusStrip = new System.Windows.Forms.StatusStrip();
            this.progressBar = new System.Windows.Forms.ToolStripProgressBar();
            this.labStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.TopToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.miMain = new System.Windows.Forms.MenuStrip();
            this.miProject = new System.Windows.Forms.ToolStripMenuItem();
            this.newToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.openToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.saveToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.propetiesToolStripMenuItemset = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mru1MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mru2MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mru3MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mru4MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mru5MenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mruToolStripSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miSituation = new System.Windows.Forms.ToolStripMenuItem();
            this.miGet = new System.Windows.Forms.ToolStripMenuItem();
            this.slovníkyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.kulturyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.krizeniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.materiályToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.importVrstevToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckTextPlacement = new System.Windows.Forms.ToolStripMenuItem();
            this.miTrasaOzn = new System.Windows.Forms.ToolStripMenuItem();
            this.miLomOzn = new System.Windows.Forms.ToolStripMenuItem();
            this.miRT = new System.Windows.Forms.ToolStripMenuItem();
            this.miUT = new System.Windows.Forms.ToolStripMenuItem();
            this.miPoklop = new System.Windows.Forms.ToolStripMenuItem();
            this.miDno = new System.Windows.Forms.ToolStripMenuItem();
            this.miKrizeni = new System.Windows.Forms.ToolStripMenuItem();
            this.miChranicky = new System.Windows.Forms.ToolStripMenuItem();
            this.miPripojkyOzn = new System.Windows.Forms.ToolStripMenuItem();
            this.miDn = new System.Windows.Forms.ToolStripMenuItem();
            this.miPovrch = new System.Windows.Forms.ToolStripMenuItem();
            this.miKatastr = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
            this.miAllPlacement = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator15 = new System.Windows.Forms.ToolStripSeparator();
            this.miOwnRevision = new System.Windows.Forms.ToolStripMenuItem();
            this.miConvertComplexString = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator14 = new System.Windows.Forms.ToolStripSeparator();
            this.miCopyTextOnLine = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyTextToEnd = new System.Windows.Forms.ToolStripMenuItem();
            this.miCopyTextToStart = new System.Windows.Forms.ToolStripMenuItem();
            this.miDescribeRefractions = new System.Windows.Forms.ToolStripMenuItem();
            this.miDescribeRefractions2 = new System.Windows.Forms.ToolStripMenuItem();
            this.miDescribeReafractionX = new System.Windows.Forms.ToolStripMenuItem();
            this.miDescribeReafractionXX = new System.Windows.Forms.ToolStripMenuItem();
            this.miDescribeReafractionXXX = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator16 = new System.Windows.Forms.ToolStripSeparator();
            this.miRelativeElevToAbsolute = new System.Windows.Forms.ToolStripMenuItem();
            this.miOperations = new System.Windows.Forms.ToolStripMenuItem();
            this.miAction = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator19 = new System.Windows.Forms.ToolStripSeparator();
            this.miHelpOperations = new System.Windows.Forms.ToolStripMenuItem();
            this.miDesribeBranch = new System.Windows.Forms.ToolStripMenuItem();
            this.miExportBranches = new System.Windows.Forms.ToolStripMenuItem();
            this.miWriteCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.miDescribeTrunks = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator20 = new System.Windows.Forms.ToolStripSeparator();
            this.miSuppliesMark = new System.Windows.Forms.ToolStripMenuItem();
            this.miSuppliesStationing = new System.Windows.Forms.ToolStripMenuItem();
            this.miSuppliesDesc = new System.Windows.Forms.ToolStripMenuItem();
            this.miSuppliesExport = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator22 = new System.Windows.Forms.ToolStripSeparator();
            this.miWriteSlopeToSituation = new System.Windows.Forms.ToolStripMenuItem();
            this.miLongProfs = new System.Windows.Forms.ToolStripMenuItem();
            this.otevřtVeWinPlanuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miOpenLPFolder = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator10 = new System.Windows.Forms.ToolStripSeparator();
            this.smazatPodélnéProfilyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckCrossing = new System.Windows.Forms.ToolStripMenuItem();
            this.miCheckSlope = new System.Windows.Forms.ToolStripMenuItem();
            this.miSetMeasure = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator17 = new System.Windows.Forms.ToolStripSeparator();
            this.miCheckDxf = new System.Windows.Forms.ToolStripMenuItem();
            this.miImportDxf = new System.Windows.Forms.ToolStripMenuItem();
            this.miSettings = new System.Windows.Forms.ToolStripMenuItem();
            this.miTopMost = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicEditors = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicCrossEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicAgriEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.miDicMatEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.miSetup = new System.Windows.Forms.ToolStripMenuItem();
            this.miHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.nápovědaToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.miUpdate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator18 = new System.Windows.Forms.ToolStripSeparator();
            this.oProgramuToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.newToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.openToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.saveToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.propetiesToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.butTopMost = new System.Windows.Forms.ToolStripButton();
            this.butDicEditors = new System.Windows.Forms.ToolStripSplitButton();
            this.butDicCrossEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.butDicAgriEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.butDicMatEditor = new System.Windows.Forms.ToolStripMenuItem();
            this.butSetup = new System.Windows.Forms.ToolStripButton();
            this.RightToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.LeftToolStripPanel = new System.Windows.Forms.ToolStripPanel();
            this.ContentPanel = new System.Windows.Forms.ToolStripContentPanel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.branchView = new System.Windows.Forms.TreeView();
            this.tsSituation = new System.Windows.Forms.ToolStrip();
            this.butDicCross = new System.Windows.Forms.ToolStripButton();
            this.butDicAgri = new System.Windows.Forms.ToolStripButton();
            this.butDicMaterials = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.butGet = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.butExpand = new System.Windows.Forms.ToolStripButton();
            this.butCollapse = new System.Windows.Forms.ToolStripButton();
            this.butSelectAll = new System.Windows.Forms.ToolStripButton();
            this.butDeselectAll = new System.Windows.Forms.ToolStripButton();
            this.butSelectFilter = new System.Windows.Forms.ToolStripButton();
            this.butPrintTree = new System.Windows.Forms.ToolStripButton();
            this.labSituation = new System.Windows.Forms.Label();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.butDisplayLevel = new System.Windows.Forms.Panel();
            this.tsHelpOperations = new System.Windows.Forms.ToolStrip();
            this.butDesribeBranch = new System.Windows.Forms.ToolStripButton();
            this.butExportBranches = new System.Windows.Forms.ToolStripButton();
            this.buttWriteCsv = new System.Windows.Forms.ToolStripButton();
            this.butDescribeTrunks = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.butSuppliesMark = new System.Windows.Forms.ToolStripButton();
            this.butSuppliesStationing = new System.Windows.Forms.ToolStripButton();
            this.butSuppliesDesc = new System.Windows.Forms.ToolStripButton();
            this.butSuppliesExport = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator21 = new System.Windows.Forms.ToolStripSeparator();
            this.butWriteSlopeToSituation = new System.Windows.Forms.ToolStripButton();
            this.labOperations2 = new System.Windows.Forms.Label();
            this.panelOperations = new System.Windows.Forms.Panel();
            this.chbProtectionPipe = new System.Windows.Forms.CheckBox();
            this.chbCrossingReciprocal = new System.Windows.Forms.CheckBox();
            this.cbConnections = new System.Windows.Forms.CheckBox();
            this.chbCover = new System.Windows.Forms.CheckBox();
            this.chbModifTerrains = new System.Windows.Forms.CheckBox();
            this.chbCrossings = new System.Windows.Forms.CheckBox();
            this.chbRefractions = new System.Windows.Forms.CheckBox();
            this.chbAgriculture = new System.Windows.Forms.CheckBox();
            this.chbTerrains = new System.Windows.Forms.CheckBox();
            this.chbMaterials = new System.Windows.Forms.CheckBox();
            this.chbSupplies = new System.Windows.Forms.CheckBox();
            this.chbElevations = new System.Windows.Forms.CheckBox();
            this.chbCadaster = new System.Windows.Forms.CheckBox();
            this.tsOperations = new System.Windows.Forms.ToolStrip();
            this.butSelectAllOperationd = new System.Windows.Forms.ToolStripButton();
            this.butDeselectAllOperations = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.butAction = new System.Windows.Forms.ToolStripButton();
            this.butCancelAction = new System.Windows.Forms.ToolStripButton();
            this.labOperations = new System.Windows.Forms.Label();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.tsLongProfs = new System.Windows.Forms.ToolStrip();
            this.butOpenWinPlan = new System.Windows.Forms.ToolStripButton();
            this.butOpenLPFolder = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.butDeleteAll = new System.Windows.Forms.ToolStripButton();
            this.labLongProf = new System.Windows.Forms.Label();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cmiOpenLP = new System.Windows.Forms.ToolStripMenuItem();
            this.statusStrip.SuspendLayout();
            this.miMain.SuspendLayout();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tsSituation.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.butDisplayLevel.SuspendLayout();
            this.tsHelpOperations.SuspendLayout();
            this.panelOperations.SuspendLayout();
            this.tsOperations.SuspendLayout();
            this.tsLongProfs.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.WorkerReportsProgress = true;
            this.backgroundWorker1.WorkerSupportsCancellation = true;
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // BottomToolStripPanel
            // 
            this.BottomToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.BottomToolStripPanel.Name = "BottomToolStripPanel";
            this.BottomToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.BottomToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.BottomToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // statusStrip
            // 
            this.statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.progressBar,
            this.labStatus});
            this.statusStrip.Location = new System.Drawing.Point(0, 511);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.ShowItemToolTips = true;
            this.statusStrip.Size = new System.Drawing.Size(787, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 3;
            this.statusStrip.Text = "statusStrip1";
            // 
            // progressBar
            // 
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(100, 16);
            this.progressBar.Style = System.Windows.Forms.ProgressBarStyle.Continuous;
            this.progressBar.Visible = false;
            // 
            // labStatus
            // 
            this.labStatus.Name = "labStatus";
            this.labStatus.Size = new System.Drawing.Size(772, 17);
            this.labStatus.Spring = true;
            this.labStatus.Text = "Průběh...                               ";
            this.labStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TopToolStripPanel
            // 
            this.TopToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.TopToolStripPanel.Name = "TopToolStripPanel";
            this.TopToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.TopToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.TopToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // miMain
            // 
            this.miMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miProject,
            this.miSituation,
            this.miOperations,
            this.miLongProfs,
            this.miSettings,
            this.miHelp});
            this.miMain.Location = new System.Drawing.Point(0, 0);
            this.miMain.Name = "miMain";
            this.miMain.Size = new System.Drawing.Size(787, 24);
            this.miMain.TabIndex = 0;
            this.miMain.Text = "menuStrip1";
            // 
            // miProject
            // 
            this.miProject.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripMenuItem,
            this.openToolStripMenuItem,
            this.toolStripSeparator,
            this.saveToolStripMenuItem,
            this.saveAsToolStripMenuItem,
            this.toolStripSeparator2,
            this.propetiesToolStripMenuItemset,
            this.toolStripSeparator1,
            this.mru1MenuItem,
            this.mru2MenuItem,
            this.mru3MenuItem,
            this.mru4MenuItem,
            this.mru5MenuItem,
            this.mruToolStripSeparator,
            this.exitToolStripMenuItem});
            this.miProject.Name = "miProject";
            this.miProject.Size = new System.Drawing.Size(56, 20);
            this.miProject.Text = "&Projekt";
            // 
            // newToolStripMenuItem
            // 
            this.newToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripMenuItem.Image")));
            this.newToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripMenuItem.Name = "newToolStripMenuItem";
            this.newToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.N)));
            this.newToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.newToolStripMenuItem.Text = "&Nový";
            this.newToolStripMenuItem.Click += new System.EventHandler(this.newToolStripMenuItem_Click);
            // 
            // openToolStripMenuItem
            // 
            this.openToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripMenuItem.Image")));
            this.openToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripMenuItem.Name = "openToolStripMenuItem";
            this.openToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.O)));
            this.openToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.openToolStripMenuItem.Text = "&Otevřít";
            this.openToolStripMenuItem.Click += new System.EventHandler(this.openToolStripMenuItem_Click);
            // 
            // toolStripSeparator
            // 
            this.toolStripSeparator.Name = "toolStripSeparator";
            this.toolStripSeparator.Size = new System.Drawing.Size(150, 6);
            // 
            // saveToolStripMenuItem
            // 
            this.saveToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripMenuItem.Image")));
            this.saveToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripMenuItem.Name = "saveToolStripMenuItem";
            this.saveToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.saveToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.saveToolStripMenuItem.Text = "&Uložit";
            this.saveToolStripMenuItem.Click += new System.EventHandler(this.saveToolStripMenuItem_Click);
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.saveAsToolStripMenuItem.Text = "Uložit &jako";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(150, 6);
            // 
            // propetiesToolStripMenuItemset
            // 
            this.propetiesToolStripMenuItemset.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.propeties;
            this.propetiesToolStripMenuItemset.Name = "propetiesToolStripMenuItemset";
            this.propetiesToolStripMenuItemset.Size = new System.Drawing.Size(153, 22);
            this.propetiesToolStripMenuItemset.Text = "&Vlastnosti";
            this.propetiesToolStripMenuItemset.Click += new System.EventHandler(this.propetiesToolStripMenuItemset_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(150, 6);
            // 
            // mru1MenuItem
            // 
            this.mru1MenuItem.Name = "mru1MenuItem";
            this.mru1MenuItem.Size = new System.Drawing.Size(153, 22);
            this.mru1MenuItem.Text = "mru1";
            this.mru1MenuItem.Click += new System.EventHandler(this.mruMenuItem_Click);
            // 
            // mru2MenuItem
            // 
            this.mru2MenuItem.Name = "mru2MenuItem";
            this.mru2MenuItem.Size = new System.Drawing.Size(153, 22);
            this.mru2MenuItem.Text = "mru2";
            this.mru2MenuItem.Click += new System.EventHandler(this.mruMenuItem_Click);
            // 
            // mru3MenuItem
            // 
            this.mru3MenuItem.Name = "mru3MenuItem";
            this.mru3MenuItem.Size = new System.Drawing.Size(153, 22);
            this.mru3MenuItem.Text = "mru3";
            this.mru3MenuItem.Click += new System.EventHandler(this.mruMenuItem_Click);
            // 
            // mru4MenuItem
            // 
            this.mru4MenuItem.Name = "mru4MenuItem";
            this.mru4MenuItem.Size = new System.Drawing.Size(153, 22);
            this.mru4MenuItem.Text = "mru4";
            this.mru4MenuItem.Click += new System.EventHandler(this.mruMenuItem_Click);
            // 
            // mru5MenuItem
            // 
            this.mru5MenuItem.Name = "mru5MenuItem";
            this.mru5MenuItem.Size = new System.Drawing.Size(153, 22);
            this.mru5MenuItem.Text = "mru5";
            this.mru5MenuItem.Click += new System.EventHandler(this.mruMenuItem_Click);
            // 
            // mruToolStripSeparator
            // 
            this.mruToolStripSeparator.Name = "mruToolStripSeparator";
            this.mruToolStripSeparator.Size = new System.Drawing.Size(150, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(153, 22);
            this.exitToolStripMenuItem.Text = "&Konec";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitMenuItem_Click);
            // 
            // miSituation
            // 
            this.miSituation.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miGet,
            this.slovníkyToolStripMenuItem,
            this.toolStripSeparator6,
            this.importVrstevToolStripMenuItem,
            this.miCheckTextPlacement,
            this.miConvertComplexString,
            this.toolStripSeparator14,
            this.miCopyTextOnLine,
            this.miDescribeRefractions,
            this.miDescribeRefractions2,
            this.toolStripSeparator16,
            this.miRelativeElevToAbsolute});
            this.miSituation.Name = "miSituation";
            this.miSituation.Size = new System.Drawing.Size(57, 20);
            this.miSituation.Text = "&Situace";
            // 
            // miGet
            // 
            this.miGet.DoubleClickEnabled = true;
            this.miGet.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.from;
            this.miGet.Name = "miGet";
            this.miGet.Size = new System.Drawing.Size(306, 22);
            this.miGet.Text = "&Načíst trasy";
            this.miGet.Click += new System.EventHandler(this.miGet_Click);
            // 
            // slovníkyToolStripMenuItem
            // 
            this.slovníkyToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.kulturyToolStripMenuItem,
            this.krizeniToolStripMenuItem,
            this.materiályToolStripMenuItem});
            this.slovníkyToolStripMenuItem.Name = "slovníkyToolStripMenuItem";
            this.slovníkyToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.slovníkyToolStripMenuItem.Text = "&Slovníky";
            // 
            // kulturyToolStripMenuItem
            // 
            this.kulturyToolStripMenuItem.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.dicKultury;
            this.kulturyToolStripMenuItem.Name = "kulturyToolStripMenuItem";
            this.kulturyToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.kulturyToolStripMenuItem.Text = "&Kultury";
            this.kulturyToolStripMenuItem.Click += new System.EventHandler(this.kulturyToolStripMenuItem_Click);
            // 
            // krizeniToolStripMenuItem
            // 
            this.krizeniToolStripMenuItem.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.dicKrizeni;
            this.krizeniToolStripMenuItem.Name = "krizeniToolStripMenuItem";
            this.krizeniToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.krizeniToolStripMenuItem.Text = "Kříž&ení";
            this.krizeniToolStripMenuItem.Click += new System.EventHandler(this.krizeniToolStripMenuItem_Click);
            // 
            // materiályToolStripMenuItem
            // 
            this.materiályToolStripMenuItem.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.dicMaterial;
            this.materiályToolStripMenuItem.Name = "materiályToolStripMenuItem";
            this.materiályToolStripMenuItem.Size = new System.Drawing.Size(123, 22);
            this.materiályToolStripMenuItem.Text = "&Materiály";
            this.materiályToolStripMenuItem.Click += new System.EventHandler(this.materiályToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(303, 6);
            // 
            // importVrstevToolStripMenuItem
            // 
            this.importVrstevToolStripMenuItem.Name = "importVrstevToolStripMenuItem";
            this.importVrstevToolStripMenuItem.Size = new System.Drawing.Size(306, 22);
            this.importVrstevToolStripMenuItem.Text = "&Import vrstev";
            this.importVrstevToolStripMenuItem.Click += new System.EventHandler(this.importVrstevToolStripMenuItem_Click);
            // 
            // miCheckTextPlacement
            // 
            this.miCheckTextPlacement.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTrasaOzn,
            this.miLomOzn,
            this.miRT,
            this.miUT,
            this.miPoklop,
            this.miDno,
            this.miKrizeni,
            this.miChranicky,
            this.miPripojkyOzn,
            this.miDn,
            this.miPovrch,
            this.miKatastr,
            this.toolStripSeparator11,
            this.miAllPlacement,
            this.toolStripSeparator15,
            this.miOwnRevision});
            this.miCheckTextPlacement.Name = "miCheckTextPlacement";
            this.miCheckTextPlacement.Size = new System.Drawing.Size(306, 22);
            this.miCheckTextPlacement.Text = "&Kontrola umístění textů";
            // 
            // miTrasaOzn
            // 
            this.miTrasaOzn.Name = "miTrasaOzn";
            this.miTrasaOzn.Size = new System.Drawing.Size(169, 22);
            this.miTrasaOzn.Text = "&Označení trasy";
            this.miTrasaOzn.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miLomOzn
            // 
            this.miLomOzn.Name = "miLomOzn";
            this.miLomOzn.Size = new System.Drawing.Size(169, 22);
            this.miLomOzn.Text = "O&značení lomu";
            this.miLomOzn.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miRT
            // 
            this.miRT.Name = "miRT";
            this.miRT.Size = new System.Drawing.Size(169, 22);
            this.miRT.Text = "&Terén";
            this.miRT.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miUT
            // 
            this.miUT.Name = "miUT";
            this.miUT.Size = new System.Drawing.Size(169, 22);
            this.miUT.Text = "&Upravený terén";
            this.miUT.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miPoklop
            // 
            this.miPoklop.Name = "miPoklop";
            this.miPoklop.Size = new System.Drawing.Size(169, 22);
            this.miPoklop.Text = "Pok&lop";
            this.miPoklop.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miDno
            // 
            this.miDno.Name = "miDno";
            this.miDno.Size = new System.Drawing.Size(169, 22);
            this.miDno.Text = "&Dno";
            this.miDno.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miKrizeni
            // 
            this.miKrizeni.Name = "miKrizeni";
            this.miKrizeni.Size = new System.Drawing.Size(169, 22);
            this.miKrizeni.Text = "&Křížení";
            this.miKrizeni.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miChranicky
            // 
            this.miChranicky.Name = "miChranicky";
            this.miChranicky.Size = new System.Drawing.Size(169, 22);
            this.miChranicky.Text = "&Chráničky";
            this.miChranicky.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miPripojkyOzn
            // 
            this.miPripojkyOzn.Name = "miPripojkyOzn";
            this.miPripojkyOzn.Size = new System.Drawing.Size(169, 22);
            this.miPripojkyOzn.Text = "Oz&načení přípojek";
            this.miPripojkyOzn.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miDn
            // 
            this.miDn.Name = "miDn";
            this.miDn.Size = new System.Drawing.Size(169, 22);
            this.miDn.Text = "&Materiál - profil";
            this.miDn.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miPovrch
            // 
            this.miPovrch.Name = "miPovrch";
            this.miPovrch.Size = new System.Drawing.Size(169, 22);
            this.miPovrch.Text = "&Povrchy";
            this.miPovrch.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // miKatastr
            // 
            this.miKatastr.Name = "miKatastr";
            this.miKatastr.Size = new System.Drawing.Size(169, 22);
            this.miKatastr.Text = "Ka&tastry";
            this.miKatastr.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // toolStripSeparator11
            // 
            this.toolStripSeparator11.Name = "toolStripSeparator11";
            this.toolStripSeparator11.Size = new System.Drawing.Size(166, 6);
            // 
            // miAllPlacement
            // 
            this.miAllPlacement.Name = "miAllPlacement";
            this.miAllPlacement.Size = new System.Drawing.Size(169, 22);
            this.miAllPlacement.Text = "&Vše";
            this.miAllPlacement.ToolTipText = "Vše";
            this.miAllPlacement.Click += new System.EventHandler(this.miCheckTextPlacement_Click);
            // 
            // toolStripSeparator15
            // 
            this.toolStripSeparator15.Name = "toolStripSeparator15";
            this.toolStripSeparator15.Size = new System.Drawing.Size(166, 6);
            // 
            // miOwnRevision
            // 
            this.miOwnRevision.Name = "miOwnRevision";
            this.miOwnRevision.Size = new System.Drawing.Size(169, 22);
            this.miOwnRevision.Text = "Vlastní...";
            this.miOwnRevision.Click += new System.EventHandler(this.miOwnRevision_Click);
            // 
            // miConvertComplexString
            // 
            this.miConvertComplexString.Name = "miConvertComplexString";
            this.miConvertComplexString.Size = new System.Drawing.Size(306, 22);
            this.miConvertComplexString.Text = "&Převedení složených řetězců na lomené čáry";
            this.miConvertComplexString.Click += new System.EventHandler(this.miConvertComplexString_Click);
            // 
            // toolStripSeparator14
            // 
            this.toolStripSeparator14.Name = "toolStripSeparator14";
            this.toolStripSeparator14.Size = new System.Drawing.Size(303, 6);
            // 
            // miCopyTextOnLine
            // 
            this.miCopyTextOnLine.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miCopyTextToEnd,
            this.miCopyTextToStart});
            this.miCopyTextOnLine.Name = "miCopyTextOnLine";
            this.miCopyTextOnLine.Size = new System.Drawing.Size(306, 22);
            this.miCopyTextOnLine.Text = "K&opie popisu trasy";
            // 
            // miCopyTextToEnd
            // 
            this.miCopyTextToEnd.Name = "miCopyTextToEnd";
            this.miCopyTextToEnd.Size = new System.Drawing.Size(181, 22);
            this.miCopyTextToEnd.Text = "Ze začátku na &konec";
            this.miCopyTextToEnd.Click += new System.EventHandler(this.miCopyTextToEnd_Click);
            // 
            // miCopyTextToStart
            // 
            this.miCopyTextToStart.Name = "miCopyTextToStart";
            this.miCopyTextToStart.Size = new System.Drawing.Size(181, 22);
            this.miCopyTextToStart.Text = "Z konce na &začátek";
            this.miCopyTextToStart.Click += new System.EventHandler(this.miCopyTextToStart_Click);
            // 
            // miDescribeRefractions
            // 
            this.miDescribeRefractions.Name = "miDescribeRefractions";
            this.miDescribeRefractions.Size = new System.Drawing.Size(306, 22);
            this.miDescribeRefractions.Text = "Pop&sat lomy";
            this.miDescribeRefractions.Visible = false;
            this.miDescribeRefractions.Click += new System.EventHandler(this.miDescribeRefractions_Click);
            // 
            // miDescribeRefractions2
            // 
            this.miDescribeRefractions2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDescribeReafractionX,
            this.miDescribeReafractionXX,
            this.miDescribeReafractionXXX});
            this.miDescribeRefractions2.Name = "miDescribeRefractions2";
            this.miDescribeRefractions2.Size = new System.Drawing.Size(306, 22);
            this.miDescribeRefractions2.Text = "Pops&at neoznačené lomy";
            // 
            // miDescribeReafractionX
            // 
            this.miDescribeReafractionX.Name = "miDescribeReafractionX";
            this.miDescribeReafractionX.Size = new System.Drawing.Size(226, 22);
            this.miDescribeReafractionX.Text = "jako terény (X)";
            this.miDescribeReafractionX.Click += new System.EventHandler(this.miDescribeReafractionX_Click);
            // 
            // miDescribeReafractionXX
            // 
            this.miDescribeReafractionXX.Name = "miDescribeReafractionXX";
            this.miDescribeReafractionXX.Size = new System.Drawing.Size(226, 22);
            this.miDescribeReafractionXX.Text = "jako neexistující (XX)";
            this.miDescribeReafractionXX.Click += new System.EventHandler(this.miDescribeReafractionXX_Click);
            // 
            // miDescribeReafractionXXX
            // 
            this.miDescribeReafractionXXX.Name = "miDescribeReafractionXXX";
            this.miDescribeReafractionXXX.Size = new System.Drawing.Size(226, 22);
            this.miDescribeReafractionXXX.Text = "jako neviditelné šachty (XXX)";
            this.miDescribeReafractionXXX.Click += new System.EventHandler(this.miDescribeReafractionXXX_Click);
            // 
            // toolStripSeparator16
            // 
            this.toolStripSeparator16.Name = "toolStripSeparator16";
            this.toolStripSeparator16.Size = new System.Drawing.Size(303, 6);
            // 
            // miRelativeElevToAbsolute
            // 
            this.miRelativeElevToAbsolute.Name = "miRelativeElevToAbsolute";
            this.miRelativeElevToAbsolute.Size = new System.Drawing.Size(306, 22);
            this.miRelativeElevToAbsolute.Text = "Převést &hloubky dna na n. m. výšky";
            this.miRelativeElevToAbsolute.Click += new System.EventHandler(this.miRelativeElevToAbsolute_Click);
            // 
            // miOperations
            // 
            this.miOperations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miAction,
            this.toolStripSeparator19,
            this.miHelpOperations});
            this.miOperations.Name = "miOperations";
            this.miOperations.Size = new System.Drawing.Size(63, 20);
            this.miOperations.Text = "&Operace";
            // 
            // miAction
            // 
            this.miAction.Enabled = false;
            this.miAction.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.get2;
            this.miAction.Name = "miAction";
            this.miAction.Size = new System.Drawing.Size(198, 22);
            this.miAction.Text = "&Vytvořit podélné profily";
            this.miAction.Click += new System.EventHandler(this.vytvořitPodélnéProfilyToolStripMenuItem_Click);
            // 
            // toolStripSeparator19
            // 
            this.toolStripSeparator19.Name = "toolStripSeparator19";
            this.toolStripSeparator19.Size = new System.Drawing.Size(195, 6);
            // 
            // miHelpOperations
            // 
            this.miHelpOperations.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDesribeBranch,
            this.miExportBranches,
            this.miDescribeTrunks,
            this.miWriteCsv,
            this.toolStripSeparator20,
            this.miSuppliesMark,
            this.miSuppliesStationing,
            this.miSuppliesDesc,
            this.miSuppliesExport,
            this.toolStripSeparator22,
            this.miWriteSlopeToSituation});
            this.miHelpOperations.Enabled = false;
            this.miHelpOperations.Name = "miHelpOperations";
            this.miHelpOperations.Size = new System.Drawing.Size(198, 22);
            this.miHelpOperations.Text = "&Pomocné operace";
            // 
            // miDesribeBranch
            // 
            this.miDesribeBranch.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.comment1;
            this.miDesribeBranch.Name = "miDesribeBranch";
            this.miDesribeBranch.Size = new System.Drawing.Size(201, 22);
            this.miDesribeBranch.Text = "&Popsat větve";
            this.miDesribeBranch.Click += new System.EventHandler(this.butDesribeBranch_Click);
            // 
            // miExportBranches
            // 
            this.miExportBranches.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.comment2;
            this.miExportBranches.Name = "miExportBranches";
            this.miExportBranches.Size = new System.Drawing.Size(201, 22);
            this.miExportBranches.Text = "&Exportovat větve";
            this.miExportBranches.Visible = false;
            this.miExportBranches.Click += new System.EventHandler(this.butExportBranches_Click);
            // 
            // miWriteCsv
            // 
            this.miWriteCsv.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.comment2;
            this.miWriteCsv.Name = "miWriteCsv";
            this.miWriteCsv.Size = new System.Drawing.Size(201, 22);
            this.miWriteCsv.Text = "&Zapsat do CSV souboru";
            this.miWriteCsv.Click += new System.EventHandler(this.buttWriteCsv_Click);
            // 
            // miDescribeTrunks
            // 
            this.miDescribeTrunks.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.connectionPoint;
            this.miDescribeTrunks.Name = "miDescribeTrunks";
            this.miDescribeTrunks.Size = new System.Drawing.Size(201, 22);
            this.miDescribeTrunks.Text = "Popsat &napojovací body";
            this.miDescribeTrunks.Click += new System.EventHandler(this.butDescribeTrunks_Click);
            // 
            // toolStripSeparator20
            // 
            this.toolStripSeparator20.Name = "toolStripSeparator20";
            this.toolStripSeparator20.Size = new System.Drawing.Size(198, 6);
            // 
            // miSuppliesMark
            // 
            this.miSuppliesMark.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag1;
            this.miSuppliesMark.Name = "miSuppliesMark";
            this.miSuppliesMark.Size = new System.Drawing.Size(201, 22);
            this.miSuppliesMark.Text = "&Označit přípojky";
            this.miSuppliesMark.Click += new System.EventHandler(this.butSuppliesMark_Click);
            // 
            // miSuppliesStationing
            // 
            this.miSuppliesStationing.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag2;
            this.miSuppliesStationing.Name = "miSuppliesStationing";
            this.miSuppliesStationing.Size = new System.Drawing.Size(201, 22);
            this.miSuppliesStationing.Text = "&Staničit přípojky";
            this.miSuppliesStationing.Click += new System.EventHandler(this.butSuppliesStationing_Click);
            // 
            // miSuppliesDesc
            // 
            this.miSuppliesDesc.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag3;
            this.miSuppliesDesc.Name = "miSuppliesDesc";
            this.miSuppliesDesc.Size = new System.Drawing.Size(201, 22);
            this.miSuppliesDesc.Text = "Pops&at přípojky";
            this.miSuppliesDesc.Click += new System.EventHandler(this.butSuppliesDesc_Click);
            // 
            // miSuppliesExport
            // 
            this.miSuppliesExport.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag4;
            this.miSuppliesExport.Name = "miSuppliesExport";
            this.miSuppliesExport.Size = new System.Drawing.Size(201, 22);
            this.miSuppliesExport.Text = "E&xportovat přípojky";
            this.miSuppliesExport.Click += new System.EventHandler(this.butSuppliesExport_Click);
            // 
            // toolStripSeparator22
            // 
            this.toolStripSeparator22.Name = "toolStripSeparator22";
            this.toolStripSeparator22.Size = new System.Drawing.Size(198, 6);
            // 
            // miWriteSlopeToSituation
            // 
            this.miWriteSlopeToSituation.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.slope;
            this.miWriteSlopeToSituation.Name = "miWriteSlopeToSituation";
            this.miWriteSlopeToSituation.Size = new System.Drawing.Size(201, 22);
            this.miWriteSlopeToSituation.Text = "Popsat úseky v situaci";
            this.miWriteSlopeToSituation.Click += new System.EventHandler(this.butWriteSlopeToSituation_Click);
            // 
            // miLongProfs
            // 
            this.miLongProfs.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.otevřtVeWinPlanuToolStripMenuItem,
            this.miOpenLPFolder,
            this.toolStripSeparator10,
            this.smazatPodélnéProfilyToolStripMenuItem,
            this.miCheckCrossing,
            this.miCheckSlope,
            this.miSetMeasure,
            this.toolStripSeparator17,
            this.miCheckDxf,
            this.miImportDxf});
            this.miLongProfs.Name = "miLongProfs";
            this.miLongProfs.Size = new System.Drawing.Size(99, 20);
            this.miLongProfs.Text = "Po&délné profily";
            // 
            // otevřtVeWinPlanuToolStripMenuItem
            // 
            this.otevřtVeWinPlanuToolStripMenuItem.Enabled = false;
            this.otevřtVeWinPlanuToolStripMenuItem.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.WinPlan;
            this.otevřtVeWinPlanuToolStripMenuItem.Name = "otevřtVeWinPlanuToolStripMenuItem";
            this.otevřtVeWinPlanuToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.otevřtVeWinPlanuToolStripMenuItem.Text = "&Otevřít ve WinPlanu";
            this.otevřtVeWinPlanuToolStripMenuItem.Click += new System.EventHandler(this.otevřtVeWinPlanuToolStripMenuItem_Click);
            // 
            // miOpenLPFolder
            // 
            this.miOpenLPFolder.Enabled = false;
            this.miOpenLPFolder.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.folder;
            this.miOpenLPFolder.Name = "miOpenLPFolder";
            this.miOpenLPFolder.Size = new System.Drawing.Size(251, 22);
            this.miOpenLPFolder.Text = "Ot&evřít složku s podélnými profily";
            this.miOpenLPFolder.Click += new System.EventHandler(this.miOpenLPFolder_Click);
            // 
            // toolStripSeparator10
            // 
            this.toolStripSeparator10.Name = "toolStripSeparator10";
            this.toolStripSeparator10.Size = new System.Drawing.Size(248, 6);
            // 
            // smazatPodélnéProfilyToolStripMenuItem
            // 
            this.smazatPodélnéProfilyToolStripMenuItem.Enabled = false;
            this.smazatPodélnéProfilyToolStripMenuItem.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.delete;
            this.smazatPodélnéProfilyToolStripMenuItem.Name = "smazatPodélnéProfilyToolStripMenuItem";
            this.smazatPodélnéProfilyToolStripMenuItem.Size = new System.Drawing.Size(251, 22);
            this.smazatPodélnéProfilyToolStripMenuItem.Text = "&Smazat podélné profily";
            this.smazatPodélnéProfilyToolStripMenuItem.Click += new System.EventHandler(this.smazatPodélnéProfilyToolStripMenuItem_Click);
            // 
            // miCheckCrossing
            // 
            this.miCheckCrossing.Enabled = false;
            this.miCheckCrossing.Name = "miCheckCrossing";
            this.miCheckCrossing.Size = new System.Drawing.Size(251, 22);
            this.miCheckCrossing.Text = "Zkontrolovat &křížení";
            this.miCheckCrossing.Click += new System.EventHandler(this.miCheckCrossing_Click);
            // 
            // miCheckSlope
            // 
            this.miCheckSlope.Enabled = false;
            this.miCheckSlope.Name = "miCheckSlope";
            this.miCheckSlope.Size = new System.Drawing.Size(251, 22);
            this.miCheckSlope.Text = "&Zkontrolovat sklon potrubí";
            this.miCheckSlope.Click += new System.EventHandler(this.miCheckSlope_Click);
            // 
            // miSetMeasure
            // 
            this.miSetMeasure.Enabled = false;
            this.miSetMeasure.Name = "miSetMeasure";
            this.miSetMeasure.Size = new System.Drawing.Size(251, 22);
            this.miSetMeasure.Text = "Nastavit &měřítko";
            this.miSetMeasure.Click += new System.EventHandler(this.miSetMeasure_Click);
            // 
            // toolStripSeparator17
            // 
            this.toolStripSeparator17.Name = "toolStripSeparator17";
            this.toolStripSeparator17.Size = new System.Drawing.Size(248, 6);
            // 
            // miCheckDxf
            // 
            this.miCheckDxf.Enabled = false;
            this.miCheckDxf.Name = "miCheckDxf";
            this.miCheckDxf.Size = new System.Drawing.Size(251, 22);
            this.miCheckDxf.Text = "Zkontrolovat &DXF soubory";
            this.miCheckDxf.Click += new System.EventHandler(this.miCheckDxf_Click);
            // 
            // miImportDxf
            // 
            this.miImportDxf.Enabled = false;
            this.miImportDxf.Name = "miImportDxf";
            this.miImportDxf.Size = new System.Drawing.Size(251, 22);
            this.miImportDxf.Text = "&Importovat DXF soubory";
            this.miImportDxf.Click += new System.EventHandler(this.miImportDxf_Click);
            // 
            // miSettings
            // 
            this.miSettings.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miTopMost,
            this.miDicEditors,
            this.toolStripSeparator8,
            this.miSetup});
            this.miSettings.Name = "miSettings";
            this.miSettings.Size = new System.Drawing.Size(71, 20);
            this.miSettings.Text = "&Nastavení";
            // 
            // miTopMost
            // 
            this.miTopMost.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.pin2;
            this.miTopMost.Name = "miTopMost";
            this.miTopMost.Size = new System.Drawing.Size(159, 22);
            this.miTopMost.Text = "Vždy &nahoře";
            this.miTopMost.Click += new System.EventHandler(this.miTopMost_Click);
            // 
            // miDicEditors
            // 
            this.miDicEditors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.miDicCrossEditor,
            this.miDicAgriEditor,
            this.miDicMatEditor});
            this.miDicEditors.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.application_edit;
            this.miDicEditors.Name = "miDicEditors";
            this.miDicEditors.Size = new System.Drawing.Size(159, 22);
            this.miDicEditors.Text = "&Editace slovníků";
            // 
            // miDicCrossEditor
            // 
            this.miDicCrossEditor.Name = "miDicCrossEditor";
            this.miDicCrossEditor.Size = new System.Drawing.Size(165, 22);
            this.miDicCrossEditor.Text = "Slovník &křížení";
            this.miDicCrossEditor.Click += new System.EventHandler(this.miDicCrossEditor_Click);
            // 
            // miDicAgriEditor
            // 
            this.miDicAgriEditor.Name = "miDicAgriEditor";
            this.miDicAgriEditor.Size = new System.Drawing.Size(165, 22);
            this.miDicAgriEditor.Text = "Slovník k&ultur";
            this.miDicAgriEditor.Click += new System.EventHandler(this.miDicAgriEditor_Click);
            // 
            // miDicMatEditor
            // 
            this.miDicMatEditor.Name = "miDicMatEditor";
            this.miDicMatEditor.Size = new System.Drawing.Size(165, 22);
            this.miDicMatEditor.Text = "Slovník &materiálů";
            this.miDicMatEditor.Click += new System.EventHandler(this.miDicMatEditor_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(156, 6);
            // 
            // miSetup
            // 
            this.miSetup.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.cog;
            this.miSetup.Name = "miSetup";
            this.miSetup.Size = new System.Drawing.Size(159, 22);
            this.miSetup.Text = "&Možnosti";
            this.miSetup.Click += new System.EventHandler(this.miSetup_Click);
            // 
            // miHelp
            // 
            this.miHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.nápovědaToolStripMenuItem1,
            this.toolStripSeparator3,
            this.miUpdate,
            this.toolStripSeparator18,
            this.oProgramuToolStripMenuItem});
            this.miHelp.Name = "miHelp";
            this.miHelp.Size = new System.Drawing.Size(73, 20);
            this.miHelp.Text = "Nápo&věda";
            // 
            // nápovědaToolStripMenuItem1
            // 
            this.nápovědaToolStripMenuItem1.Name = "nápovědaToolStripMenuItem1";
            this.nápovědaToolStripMenuItem1.Size = new System.Drawing.Size(200, 22);
            this.nápovědaToolStripMenuItem1.Text = "&Průvodce uživatele";
            this.nápovědaToolStripMenuItem1.Click += new System.EventHandler(this.nápovědaToolStripMenuItem1_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(197, 6);
            // 
            // miUpdate
            // 
            this.miUpdate.Name = "miUpdate";
            this.miUpdate.Size = new System.Drawing.Size(200, 22);
            this.miUpdate.Text = "Zkontrolovat &aktualizaci";
            this.miUpdate.Click += new System.EventHandler(this.miUpdate_Click);
            // 
            // toolStripSeparator18
            // 
            this.toolStripSeparator18.Name = "toolStripSeparator18";
            this.toolStripSeparator18.Size = new System.Drawing.Size(197, 6);
            // 
            // oProgramuToolStripMenuItem
            // 
            this.oProgramuToolStripMenuItem.Name = "oProgramuToolStripMenuItem";
            this.oProgramuToolStripMenuItem.Size = new System.Drawing.Size(200, 22);
            this.oProgramuToolStripMenuItem.Text = "&O programu";
            this.oProgramuToolStripMenuItem.Click += new System.EventHandler(this.oProgramuToolStripMenuItem_Click);
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newToolStripButton,
            this.openToolStripButton,
            this.saveToolStripButton,
            this.propetiesToolStripButton,
            this.toolStripSeparator5,
            this.butTopMost,
            this.butDicEditors,
            this.butSetup});
            this.tsMain.Location = new System.Drawing.Point(0, 24);
            this.tsMain.Name = "tsMain";
            this.tsMain.Size = new System.Drawing.Size(787, 25);
            this.tsMain.TabIndex = 1;
            this.tsMain.Text = "toolStrip1";
            // 
            // newToolStripButton
            // 
            this.newToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.newToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("newToolStripButton.Image")));
            this.newToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newToolStripButton.Name = "newToolStripButton";
            this.newToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.newToolStripButton.Text = "&New";
            this.newToolStripButton.ToolTipText = "Nový";
            this.newToolStripButton.Click += new System.EventHandler(this.newToolStripButton_Click);
            // 
            // openToolStripButton
            // 
            this.openToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.openToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("openToolStripButton.Image")));
            this.openToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.openToolStripButton.Name = "openToolStripButton";
            this.openToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.openToolStripButton.Text = "&Open";
            this.openToolStripButton.ToolTipText = "Otevřít";
            this.openToolStripButton.Click += new System.EventHandler(this.openToolStripButton_Click);
            // 
            // saveToolStripButton
            // 
            this.saveToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.saveToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("saveToolStripButton.Image")));
            this.saveToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.saveToolStripButton.Name = "saveToolStripButton";
            this.saveToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.saveToolStripButton.Text = "&Save";
            this.saveToolStripButton.ToolTipText = "Uložit";
            this.saveToolStripButton.Click += new System.EventHandler(this.saveToolStripButton_Click);
            // 
            // propetiesToolStripButton
            // 
            this.propetiesToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.propetiesToolStripButton.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.propeties;
            this.propetiesToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.propetiesToolStripButton.Name = "propetiesToolStripButton";
            this.propetiesToolStripButton.Size = new System.Drawing.Size(23, 22);
            this.propetiesToolStripButton.Text = "Vlastnosti projektu";
            this.propetiesToolStripButton.Click += new System.EventHandler(this.propetiesToolStripButton_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // butTopMost
            // 
            this.butTopMost.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butTopMost.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.pin2;
            this.butTopMost.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butTopMost.Name = "butTopMost";
            this.butTopMost.Size = new System.Drawing.Size(23, 22);
            this.butTopMost.Text = "Vždy nahoře";
            this.butTopMost.Click += new System.EventHandler(this.butTopMost_Click);
            // 
            // butDicEditors
            // 
            this.butDicEditors.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDicEditors.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butDicCrossEditor,
            this.butDicAgriEditor,
            this.butDicMatEditor});
            this.butDicEditors.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.application_edit;
            this.butDicEditors.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDicEditors.Name = "butDicEditors";
            this.butDicEditors.Size = new System.Drawing.Size(32, 22);
            this.butDicEditors.Text = "Editace slovníků";
            this.butDicEditors.ButtonClick += new System.EventHandler(this.butDicEditors_ButtonClick);
            // 
            // butDicCrossEditor
            // 
            this.butDicCrossEditor.Name = "butDicCrossEditor";
            this.butDicCrossEditor.Size = new System.Drawing.Size(165, 22);
            this.butDicCrossEditor.Text = "Slovník &křížení";
            this.butDicCrossEditor.Click += new System.EventHandler(this.butDicCrossEditor_Click);
            // 
            // butDicAgriEditor
            // 
            this.butDicAgriEditor.Name = "butDicAgriEditor";
            this.butDicAgriEditor.Size = new System.Drawing.Size(165, 22);
            this.butDicAgriEditor.Text = "Slovník k&ultur";
            this.butDicAgriEditor.Click += new System.EventHandler(this.butDicAgriEditor_Click);
            // 
            // butDicMatEditor
            // 
            this.butDicMatEditor.Name = "butDicMatEditor";
            this.butDicMatEditor.Size = new System.Drawing.Size(165, 22);
            this.butDicMatEditor.Text = "Slovník &materiálů";
            this.butDicMatEditor.Click += new System.EventHandler(this.butDicMatEditor_Click);
            // 
            // butSetup
            // 
            this.butSetup.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSetup.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.cog;
            this.butSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSetup.Name = "butSetup";
            this.butSetup.Size = new System.Drawing.Size(23, 22);
            this.butSetup.Text = "Možnosti";
            this.butSetup.Click += new System.EventHandler(this.butSetup_Click);
            // 
            // RightToolStripPanel
            // 
            this.RightToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.RightToolStripPanel.Name = "RightToolStripPanel";
            this.RightToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.RightToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.RightToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // LeftToolStripPanel
            // 
            this.LeftToolStripPanel.Location = new System.Drawing.Point(0, 0);
            this.LeftToolStripPanel.Name = "LeftToolStripPanel";
            this.LeftToolStripPanel.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.LeftToolStripPanel.RowMargin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.LeftToolStripPanel.Size = new System.Drawing.Size(0, 0);
            // 
            // ContentPanel
            // 
            this.ContentPanel.AutoScroll = true;
            this.ContentPanel.Size = new System.Drawing.Size(892, 582);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Enabled = false;
            this.splitContainer1.Location = new System.Drawing.Point(0, 49);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.branchView);
            this.splitContainer1.Panel1.Controls.Add(this.tsSituation);
            this.splitContainer1.Panel1.Controls.Add(this.labSituation);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.splitContainer2);
            this.splitContainer1.Size = new System.Drawing.Size(787, 462);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.TabIndex = 2;
            // 
            // branchView
            // 
            this.branchView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.branchView.CheckBoxes = true;
            this.branchView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.branchView.Location = new System.Drawing.Point(0, 50);
            this.branchView.Name = "branchView";
            this.branchView.Size = new System.Drawing.Size(260, 412);
            this.branchView.TabIndex = 2;
            this.branchView.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(this.branchView_BeforeCheck);
            this.branchView.MouseClick += new System.Windows.Forms.MouseEventHandler(this.branchView_MouseClick);
            // 
            // tsSituation
            // 
            this.tsSituation.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsSituation.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butDicCross,
            this.butDicAgri,
            this.butDicMaterials,
            this.toolStripSeparator7,
            this.butGet,
            this.toolStripSeparator4,
            this.butExpand,
            this.butCollapse,
            this.butSelectAll,
            this.butDeselectAll,
            this.butSelectFilter,
            this.butPrintTree});
            this.tsSituation.Location = new System.Drawing.Point(0, 25);
            this.tsSituation.Name = "tsSituation";
            this.tsSituation.Size = new System.Drawing.Size(260, 25);
            this.tsSituation.TabIndex = 1;
            this.tsSituation.Text = "toolStrip2";
            // 
            // butDicCross
            // 
            this.butDicCross.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDicCross.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.dicKrizeni;
            this.butDicCross.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDicCross.Name = "butDicCross";
            this.butDicCross.Size = new System.Drawing.Size(23, 22);
            this.butDicCross.Text = "Slovník křížení";
            this.butDicCross.Click += new System.EventHandler(this.butDicCross_Click);
            // 
            // butDicAgri
            // 
            this.butDicAgri.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDicAgri.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.dicKultury;
            this.butDicAgri.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDicAgri.Name = "butDicAgri";
            this.butDicAgri.Size = new System.Drawing.Size(23, 22);
            this.butDicAgri.Text = "Slovník kultur";
            this.butDicAgri.Click += new System.EventHandler(this.butDicAgri_Click);
            // 
            // butDicMaterials
            // 
            this.butDicMaterials.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDicMaterials.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.dicMaterial;
            this.butDicMaterials.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDicMaterials.Name = "butDicMaterials";
            this.butDicMaterials.Size = new System.Drawing.Size(23, 22);
            this.butDicMaterials.Text = "Slovník materiálů";
            this.butDicMaterials.Click += new System.EventHandler(this.butDicMaterials_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 25);
            // 
            // butGet
            // 
            this.butGet.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butGet.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.from;
            this.butGet.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butGet.Name = "butGet";
            this.butGet.Size = new System.Drawing.Size(23, 22);
            this.butGet.Text = "Načíst trasy";
            this.butGet.Click += new System.EventHandler(this.butGet_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // butExpand
            // 
            this.butExpand.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butExpand.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.expand1;
            this.butExpand.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butExpand.Name = "butExpand";
            this.butExpand.Size = new System.Drawing.Size(23, 22);
            this.butExpand.Text = "Rozbalit vše";
            this.butExpand.Click += new System.EventHandler(this.butExpand_Click);
            // 
            // butCollapse
            // 
            this.butCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butCollapse.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.collapse1;
            this.butCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butCollapse.Name = "butCollapse";
            this.butCollapse.Size = new System.Drawing.Size(23, 22);
            this.butCollapse.Text = "Sbalit vše";
            this.butCollapse.Click += new System.EventHandler(this.butCollapse_Click);
            // 
            // butSelectAll
            // 
            this.butSelectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSelectAll.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.select;
            this.butSelectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSelectAll.Name = "butSelectAll";
            this.butSelectAll.Size = new System.Drawing.Size(23, 22);
            this.butSelectAll.Text = "Vybrat vše";
            this.butSelectAll.Click += new System.EventHandler(this.butSelectAll_Click);
            // 
            // butDeselectAll
            // 
            this.butDeselectAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDeselectAll.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.deselect;
            this.butDeselectAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeselectAll.Name = "butDeselectAll";
            this.butDeselectAll.Size = new System.Drawing.Size(23, 22);
            this.butDeselectAll.Text = "Odebrat vše";
            this.butDeselectAll.Click += new System.EventHandler(this.butDeselectAll_Click);
            // 
            // butSelectFilter
            // 
            this.butSelectFilter.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSelectFilter.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.deselectF;
            this.butSelectFilter.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSelectFilter.Name = "butSelectFilter";
            this.butSelectFilter.Size = new System.Drawing.Size(23, 22);
            this.butSelectFilter.Text = "Odebrat dle filtru";
            this.butSelectFilter.Click += new System.EventHandler(this.butSelectFilter_Click);
            // 
            // butPrintTree
            // 
            this.butPrintTree.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butPrintTree.Image = ((System.Drawing.Image)(resources.GetObject("butPrintTree.Image")));
            this.butPrintTree.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butPrintTree.Name = "butPrintTree";
            this.butPrintTree.Size = new System.Drawing.Size(23, 22);
            this.butPrintTree.Text = "Zapsat strukturu stromu";
            this.butPrintTree.Click += new System.EventHandler(this.butPrintTree_Click);
            // 
            // labSituation
            // 
            this.labSituation.Dock = System.Windows.Forms.DockStyle.Top;
            this.labSituation.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labSituation.Location = new System.Drawing.Point(0, 0);
            this.labSituation.Name = "labSituation";
            this.labSituation.Size = new System.Drawing.Size(260, 25);
            this.labSituation.TabIndex = 0;
            this.labSituation.Text = "SITUACE";
            this.labSituation.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.butDisplayLevel);
            this.splitContainer2.Panel1.Controls.Add(this.panelOperations);
            this.splitContainer2.Panel1.Controls.Add(this.tsOperations);
            this.splitContainer2.Panel1.Controls.Add(this.labOperations);
            this.splitContainer2.Panel1.Enabled = false;
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.BackColor = System.Drawing.SystemColors.Window;
            this.splitContainer2.Panel2.Controls.Add(this.listBox1);
            this.splitContainer2.Panel2.Controls.Add(this.tsLongProfs);
            this.splitContainer2.Panel2.Controls.Add(this.labLongProf);
            this.splitContainer2.Size = new System.Drawing.Size(523, 462);
            this.splitContainer2.SplitterDistance = 230;
            this.splitContainer2.TabIndex = 4;
            // 
            // butDisplayLevel
            // 
            this.butDisplayLevel.Controls.Add(this.tsHelpOperations);
            this.butDisplayLevel.Controls.Add(this.labOperations2);
            this.butDisplayLevel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.butDisplayLevel.Location = new System.Drawing.Point(0, 400);
            this.butDisplayLevel.Name = "butDisplayLevel";
            this.butDisplayLevel.Size = new System.Drawing.Size(230, 62);
            this.butDisplayLevel.TabIndex = 3;
            // 
            // tsHelpOperations
            // 
            this.tsHelpOperations.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsHelpOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butDesribeBranch,
            this.butDescribeTrunks,
            this.butExportBranches,
            this.buttWriteCsv,
            this.toolStripSeparator13,
            this.butSuppliesMark,
            this.butSuppliesStationing,
            this.butSuppliesDesc,
            this.butSuppliesExport,
            this.toolStripSeparator21,
            this.butWriteSlopeToSituation});
            this.tsHelpOperations.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.tsHelpOperations.Location = new System.Drawing.Point(0, 25);
            this.tsHelpOperations.Name = "tsHelpOperations";
            this.tsHelpOperations.Size = new System.Drawing.Size(230, 25);
            this.tsHelpOperations.TabIndex = 3;
            this.tsHelpOperations.Text = "toolStrip1";
            // 
            // butDesribeBranch
            // 
            this.butDesribeBranch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDesribeBranch.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.comment1;
            this.butDesribeBranch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDesribeBranch.Name = "butDesribeBranch";
            this.butDesribeBranch.Size = new System.Drawing.Size(23, 22);
            this.butDesribeBranch.Text = "Popsat větve";
            this.butDesribeBranch.Click += new System.EventHandler(this.butDesribeBranch_Click);
            // 
            // butExportBranches
            // 
            this.butExportBranches.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butExportBranches.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.comment2;
            this.butExportBranches.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butExportBranches.Name = "butExportBranches";
            this.butExportBranches.Size = new System.Drawing.Size(23, 22);
            this.butExportBranches.Text = "Exportovat větve";
            this.butExportBranches.Visible = false;
            this.butExportBranches.Click += new System.EventHandler(this.butExportBranches_Click);
            // 
            // buttWriteCsv
            // 
            this.buttWriteCsv.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.buttWriteCsv.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.comment2;
            this.buttWriteCsv.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.buttWriteCsv.Name = "buttWriteCsv";
            this.buttWriteCsv.Size = new System.Drawing.Size(23, 22);
            this.buttWriteCsv.Text = "Zapsat do CSV souboru";
            this.buttWriteCsv.Click += new System.EventHandler(this.buttWriteCsv_Click);
            // 
            // butDescribeTrunks
            // 
            this.butDescribeTrunks.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDescribeTrunks.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.connectionPoint;
            this.butDescribeTrunks.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDescribeTrunks.Name = "butDescribeTrunks";
            this.butDescribeTrunks.Size = new System.Drawing.Size(23, 22);
            this.butDescribeTrunks.Text = "Popsat napojovací body";
            this.butDescribeTrunks.Click += new System.EventHandler(this.butDescribeTrunks_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(6, 25);
            // 
            // butSuppliesMark
            // 
            this.butSuppliesMark.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSuppliesMark.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag1;
            this.butSuppliesMark.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSuppliesMark.Name = "butSuppliesMark";
            this.butSuppliesMark.Size = new System.Drawing.Size(23, 22);
            this.butSuppliesMark.Text = "Označit přípojky";
            this.butSuppliesMark.Click += new System.EventHandler(this.butSuppliesMark_Click);
            // 
            // butSuppliesStationing
            // 
            this.butSuppliesStationing.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSuppliesStationing.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag2;
            this.butSuppliesStationing.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSuppliesStationing.Name = "butSuppliesStationing";
            this.butSuppliesStationing.Size = new System.Drawing.Size(23, 22);
            this.butSuppliesStationing.Text = "Staničit přípojky";
            this.butSuppliesStationing.Click += new System.EventHandler(this.butSuppliesStationing_Click);
            // 
            // butSuppliesDesc
            // 
            this.butSuppliesDesc.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSuppliesDesc.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag3;
            this.butSuppliesDesc.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSuppliesDesc.Name = "butSuppliesDesc";
            this.butSuppliesDesc.Size = new System.Drawing.Size(23, 22);
            this.butSuppliesDesc.Text = "Popsat přípojky";
            this.butSuppliesDesc.Click += new System.EventHandler(this.butSuppliesDesc_Click);
            // 
            // butSuppliesExport
            // 
            this.butSuppliesExport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSuppliesExport.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.flag4;
            this.butSuppliesExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSuppliesExport.Name = "butSuppliesExport";
            this.butSuppliesExport.Size = new System.Drawing.Size(23, 22);
            this.butSuppliesExport.Text = "Exportovat přípojky";
            this.butSuppliesExport.Click += new System.EventHandler(this.butSuppliesExport_Click);
            // 
            // toolStripSeparator21
            // 
            this.toolStripSeparator21.Name = "toolStripSeparator21";
            this.toolStripSeparator21.Size = new System.Drawing.Size(6, 25);
            // 
            // butWriteSlopeToSituation
            // 
            this.butWriteSlopeToSituation.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butWriteSlopeToSituation.Image = ((System.Drawing.Image)(resources.GetObject("butWriteSlopeToSituation.Image")));
            this.butWriteSlopeToSituation.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butWriteSlopeToSituation.Name = "butWriteSlopeToSituation";
            this.butWriteSlopeToSituation.Size = new System.Drawing.Size(23, 22);
            this.butWriteSlopeToSituation.Text = "Popsat úseky v situaci";
            this.butWriteSlopeToSituation.Click += new System.EventHandler(this.butWriteSlopeToSituation_Click);
            // 
            // labOperations2
            // 
            this.labOperations2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labOperations2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labOperations2.Location = new System.Drawing.Point(0, 0);
            this.labOperations2.Name = "labOperations2";
            this.labOperations2.Size = new System.Drawing.Size(230, 25);
            this.labOperations2.TabIndex = 1;
            this.labOperations2.Text = "POMOCNÉ OPERACE";
            this.labOperations2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panelOperations
            // 
            this.panelOperations.Controls.Add(this.chbProtectionPipe);
            this.panelOperations.Controls.Add(this.chbCrossingReciprocal);
            this.panelOperations.Controls.Add(this.cbConnections);
            this.panelOperations.Controls.Add(this.chbCover);
            this.panelOperations.Controls.Add(this.chbModifTerrains);
            this.panelOperations.Controls.Add(this.chbCrossings);
            this.panelOperations.Controls.Add(this.chbRefractions);
            this.panelOperations.Controls.Add(this.chbAgriculture);
            this.panelOperations.Controls.Add(this.chbTerrains);
            this.panelOperations.Controls.Add(this.chbMaterials);
            this.panelOperations.Controls.Add(this.chbSupplies);
            this.panelOperations.Controls.Add(this.chbElevations);
            this.panelOperations.Controls.Add(this.chbCadaster);
            this.panelOperations.Location = new System.Drawing.Point(8, 63);
            this.panelOperations.Name = "panelOperations";
            this.panelOperations.Size = new System.Drawing.Size(202, 331);
            this.panelOperations.TabIndex = 2;
            // 
            // chbProtectionPipe
            // 
            this.chbProtectionPipe.AutoSize = true;
            this.chbProtectionPipe.Location = new System.Drawing.Point(3, 210);
            this.chbProtectionPipe.Name = "chbProtectionPipe";
            this.chbProtectionPipe.Size = new System.Drawing.Size(73, 17);
            this.chbProtectionPipe.TabIndex = 14;
            this.chbProtectionPipe.Text = "Chráničky";
            this.chbProtectionPipe.UseVisualStyleBackColor = true;
            // 
            // chbCrossingReciprocal
            // 
            this.chbCrossingReciprocal.AutoSize = true;
            this.chbCrossingReciprocal.Location = new System.Drawing.Point(3, 187);
            this.chbCrossingReciprocal.Name = "chbCrossingReciprocal";
            this.chbCrossingReciprocal.Size = new System.Drawing.Size(110, 17);
            this.chbCrossingReciprocal.TabIndex = 13;
            this.chbCrossingReciprocal.Text = "Křížení vzájemné";
            this.chbCrossingReciprocal.UseVisualStyleBackColor = true;
            // 
            // cbConnections
            // 
            this.cbConnections.AutoSize = true;
            this.cbConnections.Location = new System.Drawing.Point(3, 279);
            this.cbConnections.Name = "cbConnections";
            this.cbConnections.Size = new System.Drawing.Size(170, 17);
            this.cbConnections.TabIndex = 12;
            this.cbConnections.Text = "Popis napojení formou křížení";
            this.cbConnections.UseVisualStyleBackColor = true;
            // 
            // chbCover
            // 
            this.chbCover.AutoSize = true;
            this.chbCover.Location = new System.Drawing.Point(3, 72);
            this.chbCover.Name = "chbCover";
            this.chbCover.Size = new System.Drawing.Size(64, 17);
            this.chbCover.TabIndex = 11;
            this.chbCover.Text = "Poklopy";
            this.chbCover.UseVisualStyleBackColor = true;
            // 
            // chbModifTerrains
            // 
            this.chbModifTerrains.AutoSize = true;
            this.chbModifTerrains.Location = new System.Drawing.Point(3, 49);
            this.chbModifTerrains.Name = "chbModifTerrains";
            this.chbModifTerrains.Size = new System.Drawing.Size(180, 17);
            this.chbModifTerrains.TabIndex = 4;
            this.chbModifTerrains.Text = "Upravené terény mimo lom. body";
            this.chbModifTerrains.UseVisualStyleBackColor = true;
            // 
            // chbCrossings
            // 
            this.chbCrossings.AutoSize = true;
            this.chbCrossings.Location = new System.Drawing.Point(3, 164);
            this.chbCrossings.Name = "chbCrossings";
            this.chbCrossings.Size = new System.Drawing.Size(62, 17);
            this.chbCrossings.TabIndex = 8;
            this.chbCrossings.Text = "Křížení";
            this.chbCrossings.UseVisualStyleBackColor = true;
            // 
            // chbRefractions
            // 
            this.chbRefractions.AutoSize = true;
            this.chbRefractions.Checked = true;
            this.chbRefractions.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chbRefractions.Enabled = false;
            this.chbRefractions.Location = new System.Drawing.Point(3, 3);
            this.chbRefractions.Name = "chbRefractions";
            this.chbRefractions.Size = new System.Drawing.Size(183, 17);
            this.chbRefractions.TabIndex = 1;
            this.chbRefractions.Text = " Lomové body (označení a terén)";
            this.chbRefractions.UseVisualStyleBackColor = true;
            // 
            // chbAgriculture
            // 
            this.chbAgriculture.AutoSize = true;
            this.chbAgriculture.Location = new System.Drawing.Point(3, 233);
            this.chbAgriculture.Name = "chbAgriculture";
            this.chbAgriculture.Size = new System.Drawing.Size(65, 17);
            this.chbAgriculture.TabIndex = 9;
            this.chbAgriculture.Text = "Povrchy";
            this.chbAgriculture.UseVisualStyleBackColor = true;
            // 
            // chbTerrains
            // 
            this.chbTerrains.AutoSize = true;
            this.chbTerrains.Location = new System.Drawing.Point(3, 26);
            this.chbTerrains.Name = "chbTerrains";
            this.chbTerrains.Size = new System.Drawing.Size(149, 17);
            this.chbTerrains.TabIndex = 3;
            this.chbTerrains.Text = "Terény mimo lomové body";
            this.chbTerrains.UseVisualStyleBackColor = true;
            // 
            // chbMaterials
            // 
            this.chbMaterials.AutoSize = true;
            this.chbMaterials.Location = new System.Drawing.Point(3, 118);
            this.chbMaterials.Name = "chbMaterials";
            this.chbMaterials.Size = new System.Drawing.Size(97, 17);
            this.chbMaterials.TabIndex = 6;
            this.chbMaterials.Text = "Profil a materiál";
            this.chbMaterials.UseVisualStyleBackColor = true;
            // 
            // chbSupplies
            // 
            this.chbSupplies.AutoSize = true;
            this.chbSupplies.Location = new System.Drawing.Point(3, 141);
            this.chbSupplies.Name = "chbSupplies";
            this.chbSupplies.Size = new System.Drawing.Size(66, 17);
            this.chbSupplies.TabIndex = 7;
            this.chbSupplies.Text = "Přípojky";
            this.chbSupplies.UseVisualStyleBackColor = true;
            // 
            // chbElevations
            // 
            this.chbElevations.AutoSize = true;
            this.chbElevations.Location = new System.Drawing.Point(3, 95);
            this.chbElevations.Name = "chbElevations";
            this.chbElevations.Size = new System.Drawing.Size(101, 17);
            this.chbElevations.TabIndex = 5;
            this.chbElevations.Text = "Nivelety potrubí";
            this.chbElevations.UseVisualStyleBackColor = true;
            // 
            // chbCadaster
            // 
            this.chbCadaster.AutoSize = true;
            this.chbCadaster.Location = new System.Drawing.Point(3, 256);
            this.chbCadaster.Name = "chbCadaster";
            this.chbCadaster.Size = new System.Drawing.Size(64, 17);
            this.chbCadaster.TabIndex = 10;
            this.chbCadaster.Text = "Katastry";
            this.chbCadaster.UseVisualStyleBackColor = true;
            // 
            // tsOperations
            // 
            this.tsOperations.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsOperations.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butSelectAllOperationd,
            this.butDeselectAllOperations,
            this.toolStripSeparator9,
            this.butAction,
            this.butCancelAction});
            this.tsOperations.Location = new System.Drawing.Point(0, 25);
            this.tsOperations.Name = "tsOperations";
            this.tsOperations.Size = new System.Drawing.Size(230, 25);
            this.tsOperations.TabIndex = 1;
            this.tsOperations.Text = "toolStrip1";
            // 
            // butSelectAllOperationd
            // 
            this.butSelectAllOperationd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butSelectAllOperationd.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.select;
            this.butSelectAllOperationd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butSelectAllOperationd.Name = "butSelectAllOperationd";
            this.butSelectAllOperationd.Size = new System.Drawing.Size(23, 22);
            this.butSelectAllOperationd.Text = "Vybrat vše";
            this.butSelectAllOperationd.Click += new System.EventHandler(this.butSelectAllOperationd_Click);
            // 
            // butDeselectAllOperations
            // 
            this.butDeselectAllOperations.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDeselectAllOperations.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.deselect;
            this.butDeselectAllOperations.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeselectAllOperations.Name = "butDeselectAllOperations";
            this.butDeselectAllOperations.Size = new System.Drawing.Size(23, 22);
            this.butDeselectAllOperations.Text = "Odebrat vše";
            this.butDeselectAllOperations.Click += new System.EventHandler(this.butDeselectAllOperations_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(6, 25);
            // 
            // butAction
            // 
            this.butAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butAction.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.get2;
            this.butAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butAction.Name = "butAction";
            this.butAction.Size = new System.Drawing.Size(23, 22);
            this.butAction.Text = "Vytvořit podélné profily";
            this.butAction.Click += new System.EventHandler(this.butAction_Click);
            // 
            // butCancelAction
            // 
            this.butCancelAction.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butCancelAction.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.cross;
            this.butCancelAction.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butCancelAction.Name = "butCancelAction";
            this.butCancelAction.Size = new System.Drawing.Size(23, 22);
            this.butCancelAction.Text = "Ukončit";
            this.butCancelAction.ToolTipText = "Ukončit vytváření podélných profilů";
            this.butCancelAction.Visible = false;
            this.butCancelAction.Click += new System.EventHandler(this.butCancelAction_Click);
            // 
            // labOperations
            // 
            this.labOperations.Dock = System.Windows.Forms.DockStyle.Top;
            this.labOperations.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labOperations.Location = new System.Drawing.Point(0, 0);
            this.labOperations.Name = "labOperations";
            this.labOperations.Size = new System.Drawing.Size(230, 25);
            this.labOperations.TabIndex = 0;
            this.labOperations.Text = "OPERACE";
            this.labOperations.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listBox1
            // 
            this.listBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.listBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.listBox1.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.listBox1.Location = new System.Drawing.Point(0, 50);
            this.listBox1.Name = "listBox1";
            this.listBox1.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            this.listBox1.Size = new System.Drawing.Size(289, 412);
            this.listBox1.TabIndex = 2;
            this.listBox1.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.listBox1_DrawItem);
            this.listBox1.DoubleClick += new System.EventHandler(this.listBox1_DoubleClick);
            this.listBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listBox1_KeyDown);
            // 
            // tsLongProfs
            // 
            this.tsLongProfs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsLongProfs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.butOpenWinPlan,
            this.butOpenLPFolder,
            this.toolStripSeparator12,
            this.butDeleteAll});
            this.tsLongProfs.Location = new System.Drawing.Point(0, 25);
            this.tsLongProfs.Name = "tsLongProfs";
            this.tsLongProfs.Size = new System.Drawing.Size(289, 25);
            this.tsLongProfs.TabIndex = 1;
            this.tsLongProfs.Text = "toolStrip3";
            // 
            // butOpenWinPlan
            // 
            this.butOpenWinPlan.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butOpenWinPlan.Image = ((System.Drawing.Image)(resources.GetObject("butOpenWinPlan.Image")));
            this.butOpenWinPlan.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butOpenWinPlan.Name = "butOpenWinPlan";
            this.butOpenWinPlan.Size = new System.Drawing.Size(23, 22);
            this.butOpenWinPlan.Text = "Otevřít ve WinPlanu";
            this.butOpenWinPlan.Click += new System.EventHandler(this.butWinPlan_Click);
            // 
            // butOpenLPFolder
            // 
            this.butOpenLPFolder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butOpenLPFolder.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.folder;
            this.butOpenLPFolder.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butOpenLPFolder.Name = "butOpenLPFolder";
            this.butOpenLPFolder.Size = new System.Drawing.Size(23, 22);
            this.butOpenLPFolder.Text = "toolStripButton1";
            this.butOpenLPFolder.ToolTipText = "Otevřít složku pro pod. profily";
            this.butOpenLPFolder.Click += new System.EventHandler(this.butOpenLPFolder_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(6, 25);
            // 
            // butDeleteAll
            // 
            this.butDeleteAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.butDeleteAll.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.delete;
            this.butDeleteAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butDeleteAll.Name = "butDeleteAll";
            this.butDeleteAll.Size = new System.Drawing.Size(23, 22);
            this.butDeleteAll.Text = "Smazat podélné profily";
            this.butDeleteAll.Click += new System.EventHandler(this.butDeleteAll_Click);
            // 
            // labLongProf
            // 
            this.labLongProf.BackColor = System.Drawing.SystemColors.Control;
            this.labLongProf.Dock = System.Windows.Forms.DockStyle.Top;
            this.labLongProf.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.labLongProf.Location = new System.Drawing.Point(0, 0);
            this.labLongProf.Name = "labLongProf";
            this.labLongProf.Size = new System.Drawing.Size(289, 25);
            this.labLongProf.TabIndex = 0;
            this.labLongProf.Text = "PODÉLNÉ PROFILY";
            this.labLongProf.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.WorkerReportsProgress = true;
            this.backgroundWorker2.WorkerSupportsCancellation = true;
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker2_ProgressChanged);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmiOpenLP});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(188, 26);
            // 
            // cmiOpenLP
            // 
            this.cmiOpenLP.Image = global::Bradavex.IM.LongProf.UI.Properties.Resources.WinPlan;
            this.cmiOpenLP.Name = "cmiOpenLP";
            this.cmiOpenLP.Size = new System.Drawing.Size(187, 22);
            this.cmiOpenLP.Text = "&Otevřít podélný profil";
            this.cmiOpenLP.Click += new System.EventHandler(this.cmiOpenLP_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(787, 533);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.tsMain);
            this.Controls.Add(this.statusStrip);
            this.Controls.Add(this.miMain);
            this.MainMenuStrip = this.miMain;
            this.MinimumSize = new System.Drawing.Size(696, 500);
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            this.miMain.ResumeLayout(false);
            this.miMain.PerformLayout();
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.tsSituation.ResumeLayout(false);
            this.tsSituation.PerformLayout();
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.butDisplayLevel.ResumeLayout(false);
            this.butDisplayLevel.PerformLayout();
            this.tsHelpOperations.ResumeLayout(false);
            this.tsHelpOperations.PerformLayout();
            this.panelOperations.ResumeLayout(false);
            this.panelOperations.PerformLayout();
            this.tsOperations.ResumeLayout(false);
            this.tsOperations.PerformLayout();
            this.tsLongProfs.ResumeLayout(false);
            this.tsLongProfs.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
        private System.Windows.Forms.SaveFileDialog saveFileDialog1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.StatusStrip statusStrip;
        private System.Windows.Forms.ToolStripProgressBar progressBar;
        private System.Windows.Forms.ToolStripStatusLabel labStatus;
        private System.Windows.Forms.MenuStrip miMain;
        private System.Windows.Forms.ToolStripMenuItem miProject;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem propetiesToolStripMenuItemset;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mru1MenuItem;
        private System.Windows.Forms.ToolStripMenuItem mru2MenuItem;
        private System.Windows.Forms.ToolStripMenuItem mru3MenuItem;
        private System.Windows.Forms.ToolStripMenuItem mru4MenuItem;
        private System.Windows.Forms.ToolStripMenuItem mru5MenuItem;
        private System.Windows.Forms.ToolStripSeparator mruToolStripSeparator;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miSituation;
        private System.Windows.Forms.ToolStripMenuItem miGet;
        private System.Windows.Forms.ToolStripMenuItem slovníkyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kulturyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem krizeniToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem materiályToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem importVrstevToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miCheckTextPlacement;
        private System.Windows.Forms.ToolStripMenuItem miTrasaOzn;
        private System.Windows.Forms.ToolStripMenuItem miLomOzn;
        private System.Windows.Forms.ToolStripMenuItem miRT;
        private System.Windows.Forms.ToolStripMenuItem miDno;
        private System.Windows.Forms.ToolStripMenuItem miKrizeni;
        private System.Windows.Forms.ToolStripMenuItem miDn;
        private System.Windows.Forms.ToolStripMenuItem miPovrch;
        private System.Windows.Forms.ToolStripMenuItem miConvertComplexString;
        private System.Windows.Forms.ToolStripMenuItem miLongProfs;
        private System.Windows.Forms.ToolStripMenuItem otevřtVeWinPlanuToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smazatPodélnéProfilyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem miSettings;
        private System.Windows.Forms.ToolStripMenuItem miSetup;
        private System.Windows.Forms.ToolStripMenuItem miHelp;
        private System.Windows.Forms.ToolStripMenuItem nápovědaToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem oProgramuToolStripMenuItem;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripButton newToolStripButton;
        private System.Windows.Forms.ToolStripButton openToolStripButton;
        private System.Windows.Forms.ToolStripButton saveToolStripButton;
        private System.Windows.Forms.ToolStripButton propetiesToolStripButton;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.TreeView branchView;
        private System.Windows.Forms.ToolStrip tsSituation;
        private System.Windows.Forms.ToolStripButton butDicCross;
        private System.Windows.Forms.ToolStripButton butDicAgri;
        private System.Windows.Forms.ToolStripButton butDicMaterials;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripButton butGet;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton butExpand;
        private System.Windows.Forms.ToolStripButton butCollapse;
        private System.Windows.Forms.ToolStripButton butSelectAll;
        private System.Windows.Forms.ToolStripButton butDeselectAll;
        private System.Windows.Forms.Label labSituation;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panelOperations;
        private System.Windows.Forms.CheckBox chbModifTerrains;
        private System.Windows.Forms.CheckBox chbCrossings;
        private System.Windows.Forms.CheckBox chbRefractions;
        private System.Windows.Forms.CheckBox chbAgriculture;
        private System.Windows.Forms.CheckBox chbTerrains;
        private System.Windows.Forms.CheckBox chbMaterials;
        private System.Windows.Forms.CheckBox chbSupplies;
        private System.Windows.Forms.CheckBox chbElevations;
        private System.Windows.Forms.CheckBox chbCadaster;
        private System.Windows.Forms.ToolStrip tsOperations;
        private System.Windows.Forms.ToolStripButton butSelectAllOperationd;
        private System.Windows.Forms.ToolStripButton butDeselectAllOperations;
        private System.Windows.Forms.ToolStripButton butAction;
        private System.Windows.Forms.Label labOperations;
        private System.Windows.Forms.ListBox listBox1;
        private System.Windows.Forms.ToolStrip tsLongProfs;
        private System.Windows.Forms.ToolStripButton butOpenWinPlan;
        private System.Windows.Forms.ToolStripButton butDeleteAll;
        private System.Windows.Forms.Label labLongProf;
        private System.Windows.Forms.ToolStripMenuItem miTopMost;
        private System.Windows.Forms.ToolStripPanel BottomToolStripPanel;
        private System.Windows.Forms.ToolStripPanel TopToolStripPanel;
        private System.Windows.Forms.ToolStripPanel RightToolStripPanel;
        private System.Windows.Forms.ToolStripPanel LeftToolStripPanel;
        private System.Windows.Forms.ToolStripContentPanel ContentPanel;
        private System.Windows.Forms.ToolStripButton butCancelAction;
        private System.Windows.Forms.ToolStripMenuItem miOperations;
        private System.Windows.Forms.ToolStripMenuItem miAction;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripButton butSetup;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem miDicEditors;
        private System.Windows.Forms.ToolStripMenuItem miDicCrossEditor;
        private System.Windows.Forms.ToolStripMenuItem miDicAgriEditor;
        private System.Windows.Forms.ToolStripMenuItem miDicMatEditor;
        private System.Windows.Forms.ToolStripSplitButton butDicEditors;
        private System.Windows.Forms.ToolStripMenuItem butDicCrossEditor;
        private System.Windows.Forms.ToolStripMenuItem butDicMatEditor;
        private System.Windows.Forms.ToolStripMenuItem butDicAgriEditor;
        private System.Windows.Forms.ToolStripButton butTopMost;
        private System.Windows.Forms.ToolStripMenuItem miUT;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem miPripojkyOzn;
        private System.Windows.Forms.ToolStripMenuItem miKatastr;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem miAllPlacement;
        private System.Windows.Forms.CheckBox chbCover;
        private System.Windows.Forms.ToolStripMenuItem miPoklop;
        private System.Windows.Forms.ToolStripMenuItem miOpenLPFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripButton butOpenLPFolder;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem miCopyTextOnLine;
        private System.Windows.Forms.ToolStripMenuItem miCopyTextToEnd;
        private System.Windows.Forms.ToolStripMenuItem miCopyTextToStart;
        private System.Windows.Forms.ToolStripMenuItem miDescribeRefractions2;
        private System.Windows.Forms.ToolStripMenuItem miDescribeReafractionX;
        private System.Windows.Forms.ToolStripMenuItem miDescribeReafractionXX;
        private System.Windows.Forms.ToolStripMenuItem miDescribeReafractionXXX;
        private System.Windows.Forms.ToolStripMenuItem miDescribeRefractions;
        private System.Windows.Forms.Panel butDisplayLevel;
        private System.Windows.Forms.Label labOperations2;
        private System.Windows.Forms.ToolStrip tsHelpOperations;
        private System.Windows.Forms.ToolStripButton butSuppliesStationing;
        private System.Windows.Forms.ToolStripButton butSuppliesMark;
        private System.Windows.Forms.ToolStripButton butSuppliesDesc;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripButton butDescribeTrunks;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripButton butSuppliesExport;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ToolStripMenuItem miOwnRevision;
        private System.Windows.Forms.ToolStripButton butDesribeBranch;
        private System.Windows.Forms.ToolStripButton butExportBranches;
        private System.Windows.Forms.ToolStripMenuItem miSetMeasure;
        private System.Windows.Forms.CheckBox cbConnections;
        private System.Windows.Forms.ToolStripMenuItem miImportDxf;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cmiOpenLP;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem miRelativeElevToAbsolute;
        private System.Windows.Forms.ToolStripMenuItem miCheckSlope;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator17;
        private System.Windows.Forms.ToolStripMenuItem miCheckDxf;
        private System.Windows.Forms.ToolStripMenuItem miUpdate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator18;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator19;
        private System.Windows.Forms.ToolStripMenuItem miHelpOperations;
        private System.Windows.Forms.ToolStripMenuItem miDesribeBranch;
        private System.Windows.Forms.ToolStripMenuItem miExportBranches;
        private System.Windows.Forms.ToolStripMenuItem miDescribeTrunks;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator20;
        private System.Windows.Forms.ToolStripMenuItem miSuppliesMark;
        private System.Windows.Forms.ToolStripMenuItem miSuppliesStationing;
        private System.Windows.Forms.ToolStripMenuItem miSuppliesDesc;
        private System.Windows.Forms.ToolStripMenuItem miSuppliesExport;
        private System.Windows.Forms.ToolStripMenuItem miCheckCrossing;
        private System.Windows.Forms.CheckBox chbCrossingReciprocal;
        private System.Windows.Forms.ToolStripButton butSelectFilter;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator21;
        private System.Windows.Forms.ToolStripButton butWriteSlopeToSituation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator22;
        private System.Windows.Forms.ToolStripMenuItem miWriteSlopeToSituation;
        private System.Windows.Forms.CheckBox chbProtectionPipe;
        private System.Windows.Forms.ToolStripMenuItem miChranicky;
        private System.Windows.Forms.ToolStripMenuItem miWriteCsv;
        private System.Windows.Forms.ToolStripButton buttWriteCsv;
        private System.Windows.Forms.ToolStripButton butPrintTree;
    }
}
