/*
 * Runs the main window of a long-profile tool. It loads route branches from the open CAD drawing
 * into a checkable tree, lets the user pick data operations, runs profile generation or DXF import
 * on one of two background workers, and lists the profile files it finds in the destination
 * folder. Project state lives in the shared Program.Project; its Changes flags tell SetIfIsReady
 * which panes to rebuild. Tree checkmarks reach the core only through CheckBranches, which copies
 * them into Branch.WorkUp, so it must run before any CEProjectManager load or write. The badDxfs
 * list links the DXF check to the owner-drawn profile list, which paints listed names red.
 */
using Bradavex.IM.LongProf.Common;
using Bradavex.IM.LongProf.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace Bradavex.IM.LongProf.UI
{
    /// <summary>
    /// Hlavní okno
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// Recent-files manager; its MruListChanged event refills the five mruN menu items through
        /// mruMan_MruListChanged.
        /// </summary>
        MruManager mruMan = new MruManager();
        /// <summary>
        /// Result of the last CEProjectManager.GetBranches call. GetTree builds the tree roots from
        /// it and miCheckDxf_Click walks it to find checked branches; it stays null until routes
        /// have been loaded.
        /// </summary>
        private Branch[] branches;
        /// <summary>
        /// Full paths of the profile files, index-aligned with the rows of listBox1. The open and
        /// delete actions use a list-box index directly as an index into this list, so the two must
        /// always be filled and trimmed in step.
        /// </summary>
        private List<String> longProfs;
        /// <summary>
        /// Copy of the last argument passed to SetIfIsReady; SaveAs refuses to run while it is
        /// false.
        /// </summary>
        private bool isReady = false;
        /// <summary>
        /// While true, branchView_BeforeCheck lets checkmarks change on existing or perspective
        /// branches, so LoadCadData can set the initial state of every node.
        /// </summary>
        private bool updating = false;
        /// <summary>
        /// Slot i of this array shows entry i of mruMan.List, so the array order fixes which menu
        /// item shows which recent file.
        /// </summary>
        private ToolStripMenuItem[] mruMenu;
        /// <summary>
        /// Chosen by the click handler just before RunAction; Action reads it at its end on the
        /// worker thread to decide what to write.
        /// </summary>
        private Output output;
        /// <summary>
        /// Upper-cased names of DXF files found missing or malformed by the last check. Null means
        /// none were found; listBox1_DrawItem paints rows whose upper-cased text appears here in
        /// red.
        /// </summary>
        private List<string> badDxfs = null;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public MainForm()
        {
            // Must run first, because every following line touches controls the designer creates.
            InitializeComponent();

            this.Icon = Properties.Resources.JesykaPpIcon;
            this.Text = CommonData.AppName;
            // The five designer items are gathered so the MRU handler can address them by
            // position.
            mruMenu = new ToolStripMenuItem[] { mru1MenuItem, mru2MenuItem, mru3MenuItem,
                                                mru4MenuItem, mru5MenuItem };
            // The handler is attached before GetList is called, so any change notification raised
            // while the list is read already reaches the menu.
            mruMan.MruListChanged += mruMan_MruListChanged;

            mruMan.GetList();
            
            // The filter is the application name followed by a suffix from settings; Open builds
            // the same text for the open dialog.
            this.saveFileDialog1.Filter = "Soubory " + CommonData.AppName + 
                Properties.Settings.Default.ProjektFileFilter;
        }

        #region Události formuláře

        /// <summary>
        /// Událost Load
        /// </summary>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // Nastavení pozice
            this.Size = Properties.Settings.Default.MainFormSize;
            // Size, location and window state come from user settings and are written back in
            // MainForm_FormClosing.
            this.Location = Properties.Settings.Default.MainFormLocation;
            this.WindowState = Properties.Settings.Default.MainFormWindowState;

            // nastavení tooltipů
            miTrasaOzn.ToolTipText = Levels.TrasaOzn;
            // Each placement-check item carries its level name in ToolTipText.
            // miCheckTextPlacement_Click reads that text back to know which level to check, so
            // these values must be set before any of those items is clicked.
            miLomOzn.ToolTipText = Levels.LomOzn;
            miRT.ToolTipText = Levels.RT;
            miUT.ToolTipText = Levels.UT;
            miPoklop.ToolTipText = Levels.Poklop;
            miDno.ToolTipText = Levels.Dno;
            miKrizeni.ToolTipText = Levels.Krizeni;
            miChranicky.ToolTipText = Levels.Chranicky;
            miPripojkyOzn.ToolTipText = Levels.PripojkyOzn;
            miDn.ToolTipText = Levels.Dn;
            miPovrch.ToolTipText = Levels.Povrch;
            miKatastr.ToolTipText = Levels.Katastr;
            // The All item is recognised by comparing its tooltip with Levels.AllLevels, not by
            // reference.
            miAllPlacement.ToolTipText = Levels.AllLevels;

            // Clears the placeholder text the designer gives the status label.
            labStatus.Text = String.Empty;

            // tag checkboxu operací
            chbRefractions.Tag = Operations.Refractions;
            // Each operation checkbox carries its Operations flag in Tag. chb_CheckedChanged and
            // SetOperationsCheckBoxes unbox Tag back to Operations, so a checkbox added to
            // panelOperations without a Tag would throw on that cast.
            chbTerrains.Tag = Operations.Terrains;
            chbModifTerrains.Tag = Operations.ModifTerrains;
            chbCover.Tag = Operations.Covers;
            chbElevations.Tag = Operations.Elevations;
            chbMaterials.Tag = Operations.Dn;
            chbSupplies.Tag = Operations.Supplies;
            chbCrossings.Tag = Operations.Crossing;
            chbProtectionPipe.Tag = Operations.ProtectionPipe;
            chbAgriculture.Tag = Operations.Agriculture;
            chbCadaster.Tag = Operations.Cadasters;
            cbConnections.Tag = Operations.Connections;
            chbCrossingReciprocal.Tag = Operations.CrossingReciprocital;
            // napojit obsluhu události pro všechny checkboxy operací
            foreach (object ctrl in panelOperations.Controls)
            {
                // The `as` cast skips any non-checkbox control on the panel.
                CheckBox chb = ctrl as CheckBox;
                if (chb != null)
                    chb.CheckedChanged += new EventHandler(chb_CheckedChanged);
            }

            // Načíst projekt
            Program.FileChanged += Program_FileChanged;
            // FileChanged is subscribed before the first project is opened, so the first load
            // already updates the title and readiness. A command-line file is opened; without one
            // a new project is started.
            if (Program.ArgumentFile != null)
                OpenFile(Program.ArgumentFile);
            else
                NewTask();
                      
        }

        /// <summary>
        /// Událost FormClosing - uložit pozici formuláře a zeptat se na uložení neuložené práce
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Save shows the Yes/No/Cancel prompt; a false result (Cancel, or a dismissed name
            // dialog) cancels the close.
            if (Program.Project.IsDirty)
            {
                if (!Save())
                    e.Cancel = true;
            }

            // Uložení pozice
            Properties.Settings.Default.MainFormWindowState = this.WindowState;
            // While the window is maximized or minimized, Size and Location describe that state,
            // so RestoreBounds supplies the normal-window bounds that the next start will restore.
            if (this.WindowState == FormWindowState.Normal)
            {
                Properties.Settings.Default.MainFormSize = this.Size;
                Properties.Settings.Default.MainFormLocation = this.Location;
            }
            else
            {
                Properties.Settings.Default.MainFormSize = this.RestoreBounds.Size;
                Properties.Settings.Default.MainFormLocation = this.RestoreBounds.Location;
            }
            // Written on every close attempt, including one that the save prompt cancelled.
            Properties.Settings.Default.Save();
        }

        #endregion

        #region Události jiných tříd

        /// <summary>
        /// Aktualzace formuláře podle stavu rozpracovaného projektu.
        /// </summary>
        private void Program_FileChanged(object sender, EventArgs e)
        {
            // Program.Title reflects the current project file, so the window caption follows every
            // open, new or save-as.
            this.Text = Program.Title;
            // The form is usable only while a project file exists; without one, the tree,
            // operations and profile list are cleared and disabled.
            SetIfIsReady(Program.HasFile);
        }

        /// <summary>
        /// Aktivace nebo deaktivace formuláře 
        /// </summary>
        private void SetIfIsReady(bool isReady)
        {
            // Disabling splitContainer1 greys out the whole tree, operations and profile area at
            // once.
            this.isReady = isReady;
            splitContainer1.Enabled = isReady;

            // Only the drop-down items change; the top-level menus stay clickable, so their lists
            // still open when disabled.
            SetMenuItemEnable(miSituation, isReady);
            SetMenuItemEnable(miLongProfs, isReady);

            // ImportDXF je možný jen po zkontrolování DXF souborů
            miCheckDxf.Enabled = miImportDxf.Enabled = false;

            // Not ready: everything is cleared, and longProfs gets a fresh empty list so a later
            // AddRange has a target.
            if (!isReady)
            {
                branchView.Nodes.Clear();
                splitContainer2.Panel1.Enabled = false;
                listBox1.Items.Clear();
                // Setting the checkboxes fires chb_CheckedChanged for each one, so every flag that
                // has a checkbox is cleared from Project.SelectedOperations, except the refraction
                // flag, which ends up set again.
                SetOperationsCheckBoxes(false);
                longProfs = new List<string>();
                return;
            }

            // Each block tests its own bits and clears only them afterwards. With Changes =
            // Situation | DestinationFolder, both blocks run once and a later call finds nothing
            // left to redo.
            if ((Program.Project.Changes & ProjectChanges.Situation) == ProjectChanges.Situation)
            {
                // A new situation drawing needs a new manager bound to the project; the old tree
                // no longer matches, so it is emptied and the operations panel stays disabled
                // until routes are reloaded.
                Program.CEProjectManager = new CEProjectManager(Program.Project);
                branchView.Nodes.Clear();
                splitContainer2.Panel1.Enabled = false;
                toolTip1.SetToolTip(labSituation, Program.Project.Situation);

                // Změny byly ošetřeny
                Program.Project.Changes &= ~ProjectChanges.Situation;
            }

            // A new destination folder or project type both lead to a full reload of the profile
            // list.
            if ((Program.Project.Changes & ProjectChanges.DestinationFolder) == ProjectChanges.DestinationFolder ||
                (Program.Project.Changes & ProjectChanges.ProjectType) == ProjectChanges.ProjectType)
            {
                listBox1.Items.Clear();
                longProfs = new List<string>();
                // Passing false appends to the list emptied two lines above.
                GetLongProfList(false);
                // The label tooltip shows the folder and the project type, for example "C:\out  (
                // TYP: Sewer)".
                toolTip1.SetToolTip(labLongProf, Program.Project.DestinationFolder + "  ( TYP: " + Program.Project.ProjectType.ToString() + ")");

                // Změny byly ošetřeny
                Program.Project.Changes &= ~(ProjectChanges.DestinationFolder | ProjectChanges.ProjectType);
            }

            // nastav viditelnost operací, někde načítané dle souboru
            SetOperationsCheckBoxes(Program.Project.SelectedOperations);
        }

        /// <summary>
        /// Načte seznam podélných profilů do listBox1
        /// </summary>
        private void GetLongProfList(bool clear)
        {
            // Without clear, the files are appended to whatever longProfs already holds, so
            // callers passing false must have emptied it themselves.
            if (clear)
            {
                listBox1.Items.Clear();
                longProfs = new List<string>();
            }

            // Directory.GetFiles throws if the destination folder does not exist; the pattern is
            // "*." plus the project's profile extension.
            longProfs.AddRange(Directory.GetFiles(Program.Project.DestinationFolder, "*." + Program.Project.LongProfFileExtension));
            // Sorting happens on the full paths before any rows are added, so row i of the list
            // box always shows file i.
            longProfs.Sort();

            // Rows show only the file name without extension; the full path stays in longProfs at
            // the same index.
            foreach (string lp in longProfs)
                listBox1.Items.Add(Path.GetFileNameWithoutExtension(lp));
        }

        /// <summary>
        /// Sets Enabled on each drop-down item of the given menu, not on the menu itself.
        /// </summary>
        private void SetMenuItemEnable(ToolStripDropDownItem tsddi, bool enabled)
        {
            foreach (Object o in tsddi.DropDownItems)
                ((ToolStripItem)o).Enabled = enabled;
        }

        /// <summary>
        /// Sets Enabled on each item of the given tool strip.
        /// </summary>
        private void SetToolStripButtonEnable(ToolStrip ts, bool enabled)
        {
            foreach (Object o in ts.Items)
                ((ToolStripItem)o).Enabled = enabled;
        }

        /// <summary>
        /// Zobrazit formulář pro nastavení
        /// </summary>
        private void ShowProjectForm()
        {
            ProjectForm f = new ProjectForm();
            // On OK, SetIfIsReady(true) processes any Changes flags the project form left set,
            // such as a new folder or drawing.
            if (f.ShowDialog() == DialogResult.OK)
                SetIfIsReady(true);
        }

        /// <summary>
        /// Vytvořit nový projekt
        /// </summary>
        private void NewTask()
        {
            // Save returns false only when the user cancels, so a cancelled prompt keeps the
            // current project open.
            if (!Save())
                return;

            // The project is re-read with no file name.
            Program.ReadFile(null);
        }

        /// <summary>
        /// Otevřít projekt
        /// </summary>
        private void Open()
        {
            // Title, filter and start folder are set on each call, because miImportDxf_Click
            // reuses the same dialog with a different title and filter.
            openFileDialog1.Title = "Otevřít projekt aplikace " + CommonData.AppName;
            openFileDialog1.Filter = "Soubory " + CommonData.AppName + Properties.Settings.Default.ProjektFileFilter;
            openFileDialog1.InitialDirectory = Properties.Settings.Default.WorkFolder;

            if (openFileDialog1.ShowDialog() == DialogResult.OK)
                OpenFile(openFileDialog1.FileName);
        }

        /// <summary>
        /// Otevřít projekt
        /// </summary>
        private bool OpenFile(string fileName)
        {
            // The false results, from a cancelled save or a failed read, let mruMenuItem_Click
            // decide whether to drop the entry.
            if (!Save())
                return false;

            try
            {
                // Only LongProfAppException is caught and shown; any other exception propagates to
                // the caller.
                Program.ReadFile(fileName);
            }
            catch (LongProfAppException e)
            {
                Program.ShowErrorForm(e, e.MainMessage);
                return false;
            }

            this.Text = Program.Title;
            return true;
        }

        /// <summary>
        /// Uložit projekt
        /// </summary>
        private bool Save()
        {
            // Yes writes the project (asking for a name first when there is none); No discards the
            // changes; both clear IsDirty. Cancel returns false and leaves the flag set.
            if (Program.Project.IsDirty)
            {
                string name = Program.HasFile ? Program.ProjectFile : "nový projekt";

                DialogResult dr = MessageBox.Show("Soubor \"" + name + "\" byl změněn. Uložit tyto změny? " +
                                    "  ", CommonData.AppName, MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Question);

                if (dr == DialogResult.Yes)
                {
                    // A new project with a dismissed name dialog returns false with IsDirty still
                    // set, so the caller stops.
                    if (!Program.HasFile && !FileNameQuestion())
                        return false;

                    Program.WriteFile();
                }
                else if (dr == DialogResult.Cancel)
                    return false;
                // Reached after both Yes and No, so answering No drops the unsaved changes for
                // good.
                Program.Project.IsDirty = false;
            }
            return true;
        }

        /// <summary>
        /// Uložit přímo bez vyvolání dialogu jména souboru
        /// </summary>
        private bool DirectSave()
        {
            // Unlike Save, there is no prompt; the name dialog appears only when the project has
            // no file yet.
            if (Program.Project.IsDirty)
            {
                if (!Program.HasFile && !FileNameQuestion())
                    return false;
                Program.WriteFile();
            }
            // IsDirty is cleared even when nothing needed writing.
            Program.Project.IsDirty = false;
            return true;
        }

        /// <summary>
        /// Zeptat se na jméno souboru a uložit projekt
        /// </summary>
        private bool FileNameQuestion()
        {
            // The dialog starts in the project's destination folder.
            saveFileDialog1.InitialDirectory = Program.Project.DestinationFolder;

            // výchozí jméno souboru 
            string fileName = Program.Project.Cadaster;
            // The default name is the cadaster with its first letter upper-cased and the rest
            // lower-cased, for example "sEVER" becomes "Sever"; a null or empty cadaster is passed
            // through unchanged.
            if (!String.IsNullOrEmpty(fileName))
                fileName = fileName.Substring(0, 1).ToUpper() + fileName.Substring(1).ToLower();

            saveFileDialog1.FileName = fileName;

            // The wrapper shows saveFileDialog1, so the chosen name is read back from
            // saveFileDialog1.FileName.
            CzSaveFileDialog d = new CzSaveFileDialog(saveFileDialog1);
            if (d.ShowDialog() == DialogResult.OK)
            {
                // Setting ProjectFile is what tells the following WriteFile where to write.
                Program.ProjectFile = saveFileDialog1.FileName;
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Uložit projekt pod jiným jménem
        /// </summary>
        private void SaveAs()
        {
            // A project without parameters cannot be saved under a new name, so the user is told
            // to set them first.
            if (!isReady)
            {
                MessageBox.Show("Nejdříve nastavte parametry nového projektu.   ", CommonData.AppName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // The old file name and dirty state are kept so they can be put back if the user backs
            // out.
            string prFile = Program.ProjectFile;
            bool prDirty = Program.Project.IsDirty;
            // Forcing HasFile false and IsDirty true makes DirectSave always ask for a name and
            // always write, even for an unchanged project.
            Program.HasFile = false;
            Program.Project.IsDirty = true;

            // A dismissed name dialog restores the previous name and dirty state.
            if (!DirectSave())
            {
                // návrat k původnímu jménu
                Program.ProjectFile = prFile;
                Program.Project.IsDirty = prDirty;
                return;
            }
        }

        /// <summary>
        /// Uložit projekt a ukončit aplikaci
        /// </summary>
        private void Exit()
        {
            // Save runs first and clears IsDirty, so the FormClosing raised by Application.Exit
            // finds nothing dirty and does not prompt a second time.
            if (!Save())
                return;

            Application.Exit();
        }

        #endregion

        #region Formulář

        /// <summary>
        /// Nový projekt
        /// </summary>
        private void newToolStripButton_Click(object sender, EventArgs e)
        {
            NewTask();
        }

        /// <summary>
        /// Nový projekt
        /// </summary>
        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
            NewTask();
        }

        /// <summary>
        /// Otevřít
        /// </summary>
        private void openToolStripButton_Click(object sender, EventArgs e)
        {
            Open();
        }

        /// <summary>
        /// Otevřít
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Open();
        }

        /// <summary>
        /// Uložit
        /// </summary>
        private void saveToolStripButton_Click(object sender, EventArgs e)
        {
            // The toolbar save goes through DirectSave, which writes without a question.
            DirectSave();
        }

        /// <summary>
        /// Uložit
        /// </summary>
        private void saveToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DirectSave();
        }

        /// <summary>
        /// Uložit jako
        /// </summary>
        private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SaveAs();
        }

        /// <summary>
        /// Nastavit projekt
        /// </summary>
        private void propetiesToolStripButton_Click(object sender, EventArgs e)
        {
            ShowProjectForm();
        }

        /// <summary>
        /// Nastavit projekt
        /// </summary>
        private void propetiesToolStripMenuItemset_Click(object sender, EventArgs e)
        {
            ShowProjectForm();
        }

        /// <summary>
        /// Ukončit aplikaci
        /// </summary>
        private void exitMenuItem_Click(object sender, EventArgs e)
        {
            Exit();
        }

        #endregion

        #region BranchView

        /// <summary>
        /// Načítání tras vedení ze CAD
        /// </summary>
        private void LoadCadData()
        {
            // A new manager is created on every load, so data gathered by earlier runs is not
            // reused.
            Program.CEProjectManager = new CEProjectManager(Program.Project);
            // Setting updating lets SetCheckedState change nodes of existing branches, which
            // BeforeCheck would otherwise cancel.
            updating = true;
            branchView.Nodes.Clear();

            // je aktivní CAD a otevřen správný výkres?
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;

            try
            {
                // A null result leaves the tree empty and keeps the operations panel and menus
                // disabled.
                branches = Program.CEProjectManager.GetBranches();

                
                if (branches != null)
                {
                    // Build the tree, check every branch that is not existing or perspective,
                    // expand it, and scroll to the first root, in that order.
                    GetTree();
                    SetCheckedState(true);
                    branchView.ExpandAll();
                    branchView.Nodes[0].EnsureVisible();

                    // One chained assignment enables the operations panel, the profile action,
                    // both DXF items and the helper menu; the worker completion handlers disable
                    // several of them again after each run.
                    splitContainer2.Panel1.Enabled = miAction.Enabled =
                    miCheckDxf.Enabled = miImportDxf.Enabled = miHelpOperations.Enabled = true;
                }
                updating = false;
            }
            catch (LongProfAppException e)
            {
                // Load errors are shown with the generic data-error text from settings.
                Program.ShowErrorForm(e, Properties.Settings.Default.DataExceptionMessage);
            }
            finally
            {
                // The finally block restores the cursor on every path that got past the CAD check.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Sestavení propojeného stromu vedení
        /// </summary>
        private void GetTree()
        {
            // Branches without a trunk are the roots; every other branch is reached through its
            // trunk's Branches collection.
            List<Branch> branchesWithoutTrunk = new List<Branch>();
            foreach (Branch b in branches)
            {
                if (b.Trunk == null)
                    branchesWithoutTrunk.Add(b);
            }
                        
            // Each root starts its own subtree at the top level of the view.
            foreach (Branch b in branchesWithoutTrunk)
                GetSubbranches(b, branchView.Nodes);
        }

        /// <summary>
        /// Sestavení podstromu vedení
        /// </summary>
        /// <param name="b"></param>
        private void GetSubbranches(Branch b, TreeNodeCollection t)
        {
            // The node shows DisplayName and keeps the Branch in Tag; every handler that reads the
            // tree casts Tag back to Branch.
            TreeNode n = new TreeNode(b.DisplayName);
            n.Tag = b;
            // Existing or perspective branches are brown, and that rule wins over the blue used
            // for outflows.
            if (b.IsExistingOrPerspective)
                n.ForeColor = Color.Brown;
            else if (b.IsOutflow)
                n.ForeColor = Color.Blue;
            // The node is added before its children are built, so the recursion can nest them
            // under it.
            t.Add(n);
            foreach (Branch bn in b.Branches)
            {
                GetSubbranches(bn, n.Nodes);
            }
        }

        /// <summary>
        /// Nastavení stavu zaškrtnout/nezaškrtnout pro všechny položky
        /// </summary>
        private void SetCheckedState(bool checkState)
        {
            // Applies the check state to the whole tree from the top-level nodes down.
            SetCheckedState(branchView.Nodes, checkState);
        }

        /// <summary>
        /// Vybere a nebo odstraní výběr vedení obsahující daný řetězec
        /// </summary>
        private void SetCheckedState(string filter, bool onlyTakeAway)
        {
            // Applies the text filter to the whole tree from the top-level nodes down.
            SetCheckedState(branchView.Nodes, filter, onlyTakeAway);
        }
        
        /// <summary>
        /// Procházení všech položek stromu
        /// </summary>
        private void SetCheckedState(TreeNodeCollection nodes, bool checkState)
        {
            foreach (TreeNode node in nodes)
            {
                Branch b = (Branch)node.Tag;
                // An existing or perspective branch is never checked: Select All leaves it
                // unchecked and Deselect All clears everything.
                node.Checked = checkState && !b.IsExistingOrPerspective;
                SetCheckedState(node.Nodes, checkState);
            }
        }

        /// <summary>
        /// Procházení všech položek stromu pro výběr obsahující daný řetězec
        /// </summary>
        private void SetCheckedState(TreeNodeCollection nodes, string filter, bool onlyTakeAway)
        {
            foreach (TreeNode node in nodes)
            {
                Branch b = (Branch)node.Tag;
                // Contains is a case-sensitive ordinal match. With filter "B", a node "A1" matches
                // nothing and "B2" matches.
                bool bfilter =  node.Text.Contains(filter);
                // In full mode a node is checked exactly when it does not match and is not
                // existing, so "A1" becomes checked and "B2" unchecked. In take-away mode only
                // checked matching nodes are unchecked and nothing new is checked.
                if (!onlyTakeAway)
                    node.Checked = !(bfilter || b.IsExistingOrPerspective);
                else if (node.Checked && bfilter)
                    node.Checked = false;
                SetCheckedState(node.Nodes, filter, onlyTakeAway);
            }
        }

        /// <summary>
        /// Zakázání odškrtávání nebo zaškrtávání TV, které nemají být označovány
        /// </summary>
        private void branchView_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Programmatic updates during loading bypass the rule below.
            if (updating) return;

            Branch b = (Branch)e.Node.Tag;
            // Clicks cannot check or uncheck existing or perspective branches.
            if (b.IsExistingOrPerspective)
                e.Cancel = true;
        }

        /// <summary>
        /// Načtení tras vedení (tlačítko)
        /// </summary>
        private void butGet_Click(object sender, EventArgs e)
        {
            LoadCadData();
        }

        /// <summary>
        /// Načtení tras vedení (menu)
        /// </summary>
        private void miGet_Click(object sender, EventArgs e)
        {
            LoadCadData();
        }

        /// <summary>
        /// Rozbalit vše
        /// </summary>
        private void butExpand_Click(object sender, EventArgs e)
        {
            branchView.ExpandAll();
        }

        /// <summary>
        /// Sbalit vše
        /// </summary>
        private void butCollapse_Click(object sender, EventArgs e)
        {
            branchView.CollapseAll();
        }

        /// <summary>
        /// Vybrat vše
        /// </summary>
        private void butSelectAll_Click(object sender, EventArgs e)
        {
            SetCheckedState(true);
        }

        /// <summary>
        /// Odebrat vše
        /// </summary>
        private void butDeselectAll_Click(object sender, EventArgs e)
        {
            SetCheckedState(false);
        }

        /// <summary>
        /// Filtr zaškrtnutí a nezaškrtnutí
        /// </summary>
        private void butSelectFilter_Click(object sender, EventArgs e)
        {
            InputFilterForm f = new InputFilterForm();
            // An empty filter, or any result other than OK, leaves the tree untouched.
            if (f.ShowDialog() == DialogResult.OK && 
                !String.IsNullOrEmpty(f.Filter)) 
                SetCheckedState(f.Filter, f.OnlyTakeAway);
        }

        /// <summary>
        /// Zapsat popisy v treeview do textového souboru
        /// </summary>
        private void butPrintTree_Click(object sender, EventArgs e)
        {
            // The project file name with its extension replaced by ".txt" is combined with the
            // destination folder; if ProjectFile is an absolute path, Path.Combine returns it
            // unchanged and the text file lands beside the project file.
            string wFile = Path.Combine(Program.Project.DestinationFolder, 
                Program.ProjectFile.Replace(Properties.Settings.Default.ProjectFileExt, ".txt"));
            StringBuilder sb = new StringBuilder();
            // Names are written one per line in depth-first order, parents before children, with
            // no indentation.
            Tree(branchView.Nodes, sb);
            // WriteAllText replaces any earlier file of the same name.
            File.WriteAllText(wFile, sb.ToString());
            MessageBox.Show("Struktura stromu byla zapsána do souboru " + wFile);
        }

       /// <summary>
       /// Procházení všech items pro zapsání struktury stromu
       /// </summary>
        private void Tree(TreeNodeCollection nodes, StringBuilder sb)
        {
            // Recursive walk appending each node's text before descending into its children.
            foreach (TreeNode node in nodes)
            {
                sb.AppendLine(node.Text);
                Tree(node.Nodes, sb);
            }
        }

        #endregion

        #region Operace

        /// <summary>
        /// Operace - podélné profily
        /// </summary>
        private void butAction_Click(object sender, EventArgs e)
        {
            // The output kind must be set before the worker starts, since Action reads it at its
            // end.
            output = Core.Output.LongProfs;
            RunAction();
        }

        /// <summary>
        /// Operace - podélné profily
        /// </summary>
        private void vytvořitPodélnéProfilyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            output = Core.Output.LongProfs;
            RunAction();
        }

        private void RunAction()
        {
            // Disabling the UI swaps the action button for the cancel button while the worker
            // runs.
            SetMainFormEnabled(false);
            progressBar.Visible = true;
            // RunWorkerAsync throws InvalidOperationException if the worker is already busy.
            backgroundWorker1.RunWorkerAsync();
        }

        /// <summary>
        /// Případné asynchronní operace přerušit - tlačítko
        /// </summary>
        private void butCancelAction_Click(object sender, EventArgs e)
        {
            // The wait cursor set here is reset in the completion handler, on the cancelled path.
            UseWaitCursor = true;
            splitContainer2.Panel1.Enabled = false;
            labStatus.Text = "Ukončování...";
            // pokud některý asynchronní proces běží, ukončit 
            if (backgroundWorker1.IsBusy)
                backgroundWorker1.CancelAsync();
            // CancelAsync only raises CancellationPending; Action checks it after each step, and
            // the import worker before each file.
            if (backgroundWorker2.IsBusy)
                backgroundWorker2.CancelAsync();
        }


        /// <summary>
        /// Nastavení hlavního formuláře - pokud je akce, druhý formulář není aktivní
        /// </summary>
        /// <param name="enabled"></param>
        private void SetMainFormEnabled(bool enabled)
        {
            // One chained assignment switches menus, tool strips, the tree, operation checkboxes
            // and the action button together.
            miMain.Enabled = tsMain.Enabled = tsSituation.Enabled = tsLongProfs.Enabled =
            branchView.Enabled = panelOperations.Enabled = butDisplayLevel.Enabled =
            butSelectAllOperationd.Enabled = butDeselectAllOperations.Enabled =
            butAction.Visible =
            enabled;
            // The cancel button is shown exactly while the rest is disabled.
            butCancelAction.Visible = !enabled;
        }

        /// <summary>
        /// Akce - vytvoření podélných profilů
        /// </summary>
        private void Action()
        {
            // WorkUp must match the tree before any CEProjectManager call.
            CheckBranches(branchView.Nodes);
            
            // Refractions - vždy
            backgroundWorker1.ReportProgress(0, "Přiřazování označení lomů...");
            // Refractions always run. Each step returns early when its load returns false or
            // cancellation is pending, which also skips every later step and the write.
            if (!Program.CEProjectManager.GetRefractions() || backgroundWorker1.CancellationPending)
                return;

            // Terrains
            if (chbTerrains.Checked)
            {
                // Progress values are fixed per step, not per branch: 0, 7, 14, 21, 28, 35, 42,
                // 45, 49, 56, 63, 70, then 77 or 85 for the write.
                backgroundWorker1.ReportProgress(7, "Přiřazování terénů...");
                if (!Program.CEProjectManager.GetTerrains() || backgroundWorker1.CancellationPending)
                    return;
            }

            // ModifTerrains
            if (chbModifTerrains.Checked)
            {
                backgroundWorker1.ReportProgress(14, "Přiřazování upravených terénů...");
                if (!Program.CEProjectManager.GetModiffTerrains() || backgroundWorker1.CancellationPending)
                    return;
            }

            // Covers
            if (chbCover.Checked)
            {
                backgroundWorker1.ReportProgress(21, "Přiřazování poklopů...");
                if (!Program.CEProjectManager.GetCovers() || backgroundWorker1.CancellationPending)
                    return;
            }

            // Elevations
            if (chbElevations.Checked)
            {
                backgroundWorker1.ReportProgress(28, "Přiřazování nivelet...");
                if (!Program.CEProjectManager.GetElevations() || backgroundWorker1.CancellationPending)
                    return;
            }

            // Materials
            if (chbMaterials.Checked)
            {
                backgroundWorker1.ReportProgress(35, "Přiřazování materiálů...");
                if (!Program.CEProjectManager.GetDn() || backgroundWorker1.CancellationPending)
                    return;
            }

            // Supplies
            if (chbSupplies.Checked)
            {
                backgroundWorker1.ReportProgress(42, "Přiřazování přípojek...");
                if (!Program.CEProjectManager.GetSupplies() || backgroundWorker1.CancellationPending)
                    return;
            }

            // Crossigs
            if (chbCrossings.Checked)
            {
                backgroundWorker1.ReportProgress(45, "Přiřazování křížení...");
                if (!Program.CEProjectManager.GetCrossing() || backgroundWorker1.CancellationPending)
                    return;
            }

            // Protection pipes
            if (chbProtectionPipe.Checked)
            {
                backgroundWorker1.ReportProgress(49, "Přiřazování chrániček...");
                if (!Program.CEProjectManager.GetProtectionPipes() || backgroundWorker1.CancellationPending)
                    return;
            }

            // VZAJEMNE KRIZENI
            if (chbCrossingReciprocal.Checked && chbElevations.Checked && chbMaterials.Checked)
            {
                // Mutual crossings also need elevations and materials checked; otherwise this step
                // is skipped even when its own box is ticked.
                backgroundWorker1.ReportProgress(56, "Přiřazování vzájemného křížení...");
                if (!Program.CEProjectManager.GetCrossingReciprocital() || backgroundWorker1.CancellationPending)
                    return;
            }



            // agriculture
            if (chbAgriculture.Checked)
            {
                backgroundWorker1.ReportProgress(63, "Přiřazování povrchů...");
                if (!Program.CEProjectManager.GetAgriculture() || backgroundWorker1.CancellationPending)
                    return;
            }

            // Cadasters
            if (chbCadaster.Checked)
            {
                backgroundWorker1.ReportProgress(70, "Přiřazování katastrů...");
                // Both the project's cadaster list and its single cadaster value are passed to the
                // cadaster step.
                if (!Program.CEProjectManager.GetCadasters(Program.Project.Cadasters,
                    Program.Project.Cadaster) || backgroundWorker1.CancellationPending)
                    return;

            }
            // případně operace realizovat a zapsat
            switch (output)
            {
                // Only profile output takes a backup before writing.
                case Core.Output.LongProfs:
                    backgroundWorker1.ReportProgress(77, "Vytváření podélných profilů...");
                    Backup.CreateBackup();
                    Program.CEProjectManager.Write(output);
                    break;

                // The table and CSV outputs also receive the project file name.
                case Core.Output.BranchTable:
                    backgroundWorker1.ReportProgress(85, "Vytváření tabulky podélných profilů...");
                    Program.CEProjectManager.Write(output, Program.ProjectFile);
                    break;
                case Core.Output.CsvFile:
                    backgroundWorker1.ReportProgress(85, "Vytváření CSV souboru...");
                    Program.CEProjectManager.Write(output, Program.ProjectFile);
                    break;
            }
        }

        /// <summary>
        /// Načtení checkboxu trasy
        /// </summary>
        private void CheckBranches(TreeNodeCollection nodes)
        {
            // Copies each node's checkbox into its Branch.WorkUp, depth first, over the whole
            // tree.
            foreach (TreeNode node in nodes)
            {
                Branch b = (Branch)node.Tag;
                b.WorkUp = node.Checked;
                CheckBranches(node.Nodes);
            }
        }

        /// <summary>
        /// Asinchronní operace - načtení dat ze CADu, výpočty a zápis přes API do CAD
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            // Action runs on the worker thread; its progress reports are delivered to
            // ProgressChanged on the UI thread.
            Action();
            // Setting e.Cancel makes RunWorkerCompleted report Cancelled instead of success.
            if (backgroundWorker1.CancellationPending)
                e.Cancel = true;
        }

        /// <summary>
        /// Aktualizace ukazatele postupu
        /// </summary>
        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // UserState carries the status text passed with each ReportProgress call.
            progressBar.Value = e.ProgressPercentage;
            labStatus.Text = (string)e.UserState;
        }

        /// <summary>
        /// Operace dokončena - výpis zprávy o chybě.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // After every run, whatever the result, the tree is cleared and the operations
            // disabled, so routes must be loaded again before the next run.
            progressBar.Value = 0;
            labStatus.Text = string.Empty;
            progressBar.Visible = false;
            branchView.Nodes.Clear();
            splitContainer2.Panel1.Enabled = miAction.Enabled = miHelpOperations.Enabled = false;

            if (e.Error != null)
            {
                // A LongProfAppException is shown with its MainMessage, or the default data-error
                // text when that is null; any other error is rethrown on the UI thread.
                if (e.Error is LongProfAppException)
                {
                    LongProfAppException ex = (LongProfAppException)e.Error;
                    string mm = ex.MainMessage != null ? ex.MainMessage : Properties.Settings.Default.DataExceptionMessage;
                    Program.ShowErrorForm(e.Error, mm);
                }
                else
                    throw e.Error;
            }
            else if (!e.Cancelled)
            {
                // After success, the profile list is rebuilt from the folder.
                GetLongProfList(true);
                string okMessage = "Zápis podélných profilů byl dokončen. ";
                // Messages collected on the project board during the run are shown in one error
                // form, and the board is emptied so they do not appear again.
                if (Program.Project.Board.HasMessage)
                {
                    StringBuilder sb = new StringBuilder();
                    foreach (string s in Program.Project.Board.Messages)
                        sb.AppendLine(s);
                    Program.Project.Board.Clear();
                    ErrorForm ef = new ErrorForm(okMessage + Environment.NewLine +
                                                 "UPOZORNĚNÍ:" + Environment.NewLine +
                                                 "Zápis neproběhl korektním způsobem. ",
                                                 sb.ToString(), true);
                    ef.ShowDialog();
                }
                else
                    MessageBox.Show(okMessage, CommonData.AppName, MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
            }
            else
                UseWaitCursor = false;
            // The UI is enabled again, but the DXF items stay off until routes are reloaded.
            SetMainFormEnabled(true);
            miCheckDxf.Enabled = miImportDxf.Enabled = false;
        }

        /// <summary>
        /// Each checkbox change fires chb_CheckedChanged, so this also rewrites
        /// Project.SelectedOperations.
        /// </summary>
        private void SetOperationsCheckBoxes(bool isChecked)
        {
            foreach (Object o in panelOperations.Controls)
            {
                CheckBox chb = o as CheckBox;
                if (chb != null)
                    chb.Checked = isChecked;
            }
            // Refractions stay checked whatever was requested, matching the always-run first step
            // in Action.
            chbRefractions.Checked = true;
        }

        /// <summary>
        /// The enum parameter is a copy, so the write-back done by chb_CheckedChanged during the
        /// loop does not change the value being tested.
        /// </summary>
        private void SetOperationsCheckBoxes(Operations operations)
        {
            foreach (Object o in panelOperations.Controls)
            {
                CheckBox chb = o as CheckBox;
                if (chb != null)
                {
                    // A box is checked only when all bits of its flag are present in the given
                    // set.
                    Operations ops = (Operations)chb.Tag;
                    chb.Checked = (operations & ops) == ops;
                }
            }
        }

        /// <summary>
        /// Načtení stavu operace s projektem 
        /// </summary>
        private void chb_CheckedChanged(object sender, EventArgs e)
        {
            // Flag arithmetic example: with SelectedOperations = Terrains, checking Covers gives
            // Terrains | Covers, and then unchecking Terrains leaves Covers.
            CheckBox chb = (CheckBox)sender;
            if (chb.Checked)
                Program.Project.SelectedOperations |= (Operations)chb.Tag;
            else
                Program.Project.SelectedOperations &= ~(Operations)chb.Tag;

            // The action button is disabled once no operation flag remains.
            butAction.Enabled = Program.Project.SelectedOperations != 0;
            // The helper operations depend on the supplies, elevations and materials boxes, so
            // their enabled state is recomputed after every change.
            SetServiceOperationsMenu();
        }

        /// <summary>
        /// Označit všechny operace 
        /// </summary>
        private void butSelectAllOperationd_Click(object sender, EventArgs e)
        {
            SetOperationsCheckBoxes(true);
        }

        /// <summary>
        /// Odnačit všechny operace 
        /// </summary>
        private void butDeselectAllOperations_Click(object sender, EventArgs e)
        {
            SetOperationsCheckBoxes(false);
        }

        #endregion

        #region Pomocné operace

        /// <summary>
        /// Shared handler for every placement-check item; the item's tooltip names the level to
        /// check.
        /// </summary>
        private void miCheckTextPlacement_Click(object sender, EventArgs e)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            // DoEvents lets the wait cursor appear before the blocking CAD work that follows on
            // the UI thread.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            ToolStripMenuItem mi = (ToolStripMenuItem)sender;
            int counter = 0;

            Tools t = new Tools(Program.Project, Program.CEProjectManager);

            // The All item loops over its sibling items; any other item checks just its own level.
            if (mi.ToolTipText == Levels.AllLevels)
            {

                progressBar.Value = 0;
                progressBar.Visible = true;

                // Separators fall out through the `as` cast, the All item is skipped, and levels
                // missing from the drawing are passed over silently, unlike the single-level path.
                foreach (Object o in miCheckTextPlacement.DropDownItems)
                {
                    ToolStripMenuItem tmi = o as ToolStripMenuItem;
                    if (tmi != null && tmi.ToolTipText != Levels.AllLevels &&
                       t.LevelExists(tmi.ToolTipText))
                    {
                        // The designer leaves Step and Maximum at 10 and 100, so the bar fills
                        // after ten levels and stays full after that.
                        progressBar.PerformStep();
                        labStatus.Text = "Kontrola vrstvy " + tmi.ToolTipText;
                        // DoEvents repaints the status text between levels.
                        Application.DoEvents();
                        counter += CheckPlacement(tmi.ToolTipText, t);
                    }
                }

                progressBar.Value = 0;
                progressBar.Visible = false;
                labStatus.Text = string.Empty;
            }
            else
            {
                // A single level that is missing gets a warning, and the cursor is restored before
                // returning.
                if (!t.LevelExists(mi.ToolTipText))
                {
                    MessageBox.Show("Vrstva " + mi.ToolTipText + " nebyla nelezena.   ", CommonData.AppName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    Cursor = Cursors.Default;
                    return;
                }

                // normální nebo u přípojek - dvě vrstvy
                counter += CheckPlacement(mi.ToolTipText, t);
            }

            // The counter sums the inaccuracies found over all checked levels.
            if (counter == 0)
                MessageBox.Show("Nebyly nalezeny žádné nepřesnosti.   ", CommonData.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Information);
            else
                MessageBox.Show(string.Format("Počet nalezených nepřesností: {0}   ", counter.ToString()),
                                CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            Cursor = Cursors.Default;
        }

        private static int CheckPlacement(string textLevelName, Tools t)
        {
            int counter;
            // The connection-label level is checked against both its text level and the
            // connections level; every other level alone.
            if (textLevelName == Levels.PripojkyOzn)    // normální nebo u přípojek - dvě vrstvy
                counter = t.CheckTextPlacement(textLevelName, Levels.Pripojky);
            else
                counter = t.CheckTextPlacement(textLevelName);

            return counter;
        }

        /// <summary>
        /// Vlastní kontrola
        /// </summary>
        private void miOwnRevision_Click(object sender, EventArgs e)
        {
            // Every CAD-dependent action first checks that the CAD session is running with the
            // project's situation drawing open.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            ReviseForm f = new ReviseForm();
            f.ShowDialog();
        }

        /// <summary>
        /// Načtení vrstev projektu ze souboru vrstev
        /// </summary>
        private void importVrstevToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Tools t = new Tools(Program.Project, Program.CEProjectManager);

            // The levels file is looked up in the application startup folder under the name given
            // in settings.
            t.ImportLevels(Path.Combine(Program.StartupPath, Properties.Settings.Default.LevelsFile));
        }

        /// <summary>
        /// Převedení složených řetězců na lomené čáry
        /// </summary>
        private void miConvertComplexString_Click(object sender, EventArgs e)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            // Sends a command string to the CAD session.
            t.SendCommand("VBA RUN [LineConverter]ComplexStringToSmartLine");
        }

        /// <summary>
        /// Kopie popisu trasy
        /// </summary>
        private void CopyTextOnLine(bool fromStartToEnd)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            try
            {
                // The direction flag picks whether the route label is copied from start to end or
                // from end to start.
                t.CopyTextOnLine(Levels.Trasa, Levels.TrasaOzn, fromStartToEnd);
                // UPDATE ALL refreshes the drawing after the edit.
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException e)
            {
                Program.ShowErrorForm(e, "Operaci nelze provést.");
            }

            // The catch does not return, so the cursor is restored after an error as well.
            Cursor = Cursors.Default;
        }


        /// <summary>
        /// Kopie trasy se začátku na konec
        /// </summary>
        private void miCopyTextToEnd_Click(object sender, EventArgs e)
        {
            CopyTextOnLine(true);
        }

        /// <summary>
        /// Kopie trasy z konce na začátek
        /// </summary>
        private void miCopyTextToStart_Click(object sender, EventArgs e)
        {
            CopyTextOnLine(false);
        }

        /// <summary>
        /// Popsat lomy
        /// </summary>
        private void miDescribeRefractions_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Popsat neoznačíné lomy jako terén - X
        /// </summary>
        private void miDescribeReafractionX_Click(object sender, EventArgs e)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            try
            {
                // The three unlabelled-refraction actions differ only in the name passed and the
                // final flag; here the name for the X mark and false.
                t.DescribeRefractions(Levels.Trasa, Levels.LomOzn, t.RefractionUnsignedName, false);
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Popsat neoznačíné lomy jako neexistující - XX
        /// </summary>
        private void miDescribeReafractionXX_Click(object sender, EventArgs e)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            try
            {
                // Same call with the name for the XX mark and false.
                t.DescribeRefractions(Levels.Trasa, Levels.LomOzn, t.RefractionSkipName, false);
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Popsat neoznačíné lomy jako neviditelné šachty - XXX
        /// </summary>
        private void miDescribeReafractionXXX_Click(object sender, EventArgs e)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            try
            {
                // Same call with the name for the XXX mark; this variant alone passes true.
                t.DescribeRefractions(Levels.Trasa, Levels.LomOzn, t.RefractionInvisibleName, true);
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Převést hloubku dna na nadmořskou výšku
        /// </summary>
        private void miRelativeElevToAbsolute_Click(object sender, EventArgs e)
        {
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            // Run with silent false, so a success message is also shown.
            RelativeElevToAbsolute(false);

            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Returns true only when every depth was converted without error; silent suppresses only
        /// the success message.
        /// </summary>
        private static bool RelativeElevToAbsolute(bool silent)
        {
            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            try
            {
                // The counter holds the depths that could not be converted.
                int counter = t.ConvertRelativeElevToAbsolute();
                t.SendCommand("UPDATE ALL");
                if (counter != 0)
                {
                    MessageBox.Show("Operace byla dokončena. Počet nepřevedených hloubek: " + counter.ToString() +
                                    Environment.NewLine +
                                    "Není u nich uveden terén. Hloubky jsou označeny ve vrstvě pro upřesnění.",
                                    CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    // False is returned when some depths lack a terrain or the conversion fails. The
                    // CSV export then stops instead of exporting partly converted data.
                    return false;
                }
                else if (!silent)
                    MessageBox.Show("Operace byla úspěšně dokončena.  ", CommonData.AppName,
                                    MessageBoxButtons.OK);
            }
            catch (LongProfAppException e)
            {
                // Any LongProfAppException is shown and also reported as failure.
                Program.ShowErrorForm(e, "Operaci nelze provést.");
                return false;
            }
            return true;
        }

        #endregion

        #region Podélné profily

        /// <summary>
        /// Otevřít podélný profil v WinPlanu
        /// </summary>
        private void OpenInWinplan()
        {
            // With multi-select, SelectedIndex is the first selected row; its full path opens
            // through the shell in the program associated with the file type.
            if (listBox1.SelectedIndex != -1)
                Process.Start(longProfs[listBox1.SelectedIndex]);
        }

        /// <summary>
        /// Pravé tlačítko polhového seznamu podélných profilů
        /// </summary>
        private void branchView_MouseClick(object sender, MouseEventArgs e)
        {
            // A right click first selects the node under the pointer; GetNodeAt returns null on
            // empty space, and then no menu appears.
            if (e.Button == MouseButtons.Right)
            {
                // Point where the mouse is clicked.
                Point p = new Point(e.X, e.Y);

                // Get the node that the user has clicked.
                TreeNode node = branchView.GetNodeAt(p);

                // Select the node the user has clicked.
                branchView.SelectedNode = node;
                // The context menu appears only for branches that are not existing or perspective.
                if (branchView.SelectedNode != null &&
                    !((Branch)(branchView.SelectedNode.Tag)).IsExistingOrPerspective)
                {
                    // Find the appropriate location.
                    Point screenPoint = branchView.PointToScreen(p);

                    // Show the context menu.
                    contextMenuStrip1.Show(screenPoint);
                }
            }
        }

        private void cmiOpenLP_Click(object sender, EventArgs e)
        {
            // Relies on the node selected by the right click that opened the menu.
            Branch b = (Branch)branchView.SelectedNode.Tag;
            // The file is derived from the branch, not from longProfs; for Name "A1" and extension
            // "x" it is the destination folder plus "A1.x".
            string lpFile = Path.Combine(Program.Project.DestinationFolder, b.Name + "." +
                            Program.Project.LongProfFileExtension);
            if (!File.Exists(lpFile))
            {
                MessageBox.Show("Podélný profil " + b.DisplayName + " nebyl nalezen.   ",
                    CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            Process.Start(lpFile);
        }

        /// <summary>
        /// Otevřít podélný profil v WinPlanu - tlačítko
        /// </summary>
        private void butWinPlan_Click(object sender, EventArgs e)
        {
            OpenInWinplan();
        }

        /// <summary>
        /// Otevřít podélný profil v WinPlanu - menu
        /// </summary>
        private void otevřtVeWinPlanuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenInWinplan();
        }

        /// <summary>
        /// Otevřít podélný profil v WinPlanu
        /// </summary>
        private void listBox1_DoubleClick(object sender, EventArgs e)
        {
            OpenInWinplan();
        }

        /// <summary>
        /// Smazat 
        /// </summary>
        private void listBox1_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete removes the selected profiles, after confirmation.
            if (e.KeyCode == Keys.Delete)
                DeleteLongProfs();

            // označit vše
            if (e.Modifiers == Keys.Control && e.KeyCode == Keys.A)
            {
                // Ctrl+A selects every row by adding each item to SelectedItems.
                for (int i = 0; i < listBox1.Items.Count; i++)
                    listBox1.SelectedItems.Add(listBox1.Items[i]);
            }

        }

        /// <summary>
        /// Smazat podélné profily
        /// </summary>
        private void butDeleteAll_Click(object sender, EventArgs e)
        {
            DeleteLongProfs();
        }

        /// <summary>
        /// Smazat podélné profily
        /// </summary>
        private void smazatPodélnéProfilyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DeleteLongProfs();
        }

        /// <summary>
        /// Operace pro smazání profilů
        /// </summary>
        private void DeleteLongProfs()
        {
            // Nothing happens when the list is empty or nothing is selected.
            if (listBox1.Items.Count == 0 || listBox1.SelectedItems.Count == 0)
                return;

            // The prompt names the profile for a single selection; any answer other than Yes
            // aborts.
            if (listBox1.SelectedItems.Count == 1)
            {
                if (MessageBox.Show("Smazat podélný profil " + listBox1.SelectedItem.ToString() + "?   ",
                    CommonData.AppName, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return;
            }
            else
            {
                if (MessageBox.Show("Smazat vybrané podélné profily?   ",
                    CommonData.AppName, MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Exclamation) != DialogResult.Yes)
                    return;
            }

            // With every row selected, all files in longProfs are deleted and the list is dropped;
            // a later GetLongProfList(true) or SetIfIsReady creates a new one.
            if (listBox1.Items.Count == listBox1.SelectedItems.Count)
            {
                foreach (string fileName in longProfs)
                    File.Delete(fileName);
                longProfs = null;
                listBox1.Items.Clear();
            }
            else
            {
                // The indices are copied out before any removal changes the list box.
                int[] indices = new int[listBox1.SelectedIndices.Count];
                listBox1.SelectedIndices.CopyTo(indices, 0);
                // Removing from the highest selected index down keeps longProfs and the list box
                // index-aligned; the selection itself is not relied on, since Mono clears it when
                // an item is removed.
                for (int i = indices.Length - 1; i >= 0; i--)
                {
                    // With indices {1, 3}, row 3 is removed first, so index 1 still points at the
                    // original second row.
                    File.Delete(longProfs[indices[i]]);
                    longProfs.RemoveAt(indices[i]);
                    listBox1.Items.RemoveAt(indices[i]);
                }
            }
        }

        private void miOpenLPFolder_Click(object sender, EventArgs e)
        {
            OpenLPFolder();
        }

        private void butOpenLPFolder_Click(object sender, EventArgs e)
        {
            OpenLPFolder();
        }

        private void OpenLPFolder()
        {
            // Starting a folder path opens it in the shell's file browser.
            Process.Start(Program.Project.DestinationFolder);
        }

        #endregion

        #region Pomocné operace

        /// <summary>
        /// Služba - Exportovat větve
        /// </summary>
        private void butExportBranches_Click(object sender, EventArgs e)
        {
            // The branch table goes through the same worker as the profiles and is written at the
            // 85 percent step.
            output = Core.Output.BranchTable;
            RunAction();
        }

        /// <summary>
        /// Služba - Export podélných profilů do CSV
        /// </summary>
        private void buttWriteCsv_Click(object sender, EventArgs e)
        {
            // CSV export also runs through the worker; an optional depth conversion comes first.
            output = Core.Output.CsvFile;

            // před exportem převést na nadm. výšku
            if (MessageBox.Show("Před exportem je vhodné převést hloubky dna na nadmořské výšky. Provést převod?   ",
                CommonData.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                // The conversion runs silently; a false result stops the export, and answering No
                // skips the conversion.
                if (!RelativeElevToAbsolute(true))
                    return;
            }

            RunAction();
        }

        /// <summary>
        /// Služba - Nastavit měřítko
        /// </summary>
        private void miSetMeasure_Click(object sender, EventArgs e)
        {
            // The controller gets the project type and the destination folder.
            WpEditor.Controller c = new WpEditor.Controller(Program.Project.ProjectType, Program.Project.DestinationFolder);
            c.SetMeasure();
        }

        /// <summary>
        /// Služba - Zkontrolovat křížení
        /// </summary>
        private void miCheckCrossing_Click(object sender, EventArgs e)
        {
            // Only sewer projects are checked; other types get a notice.
            if (Program.Project.ProjectType != ProjectType.Sewer)
            {
                MessageBox.Show("Kontrola křížení je zatím dostupná jen pro podélné profily kanalizace, pro podélné   " + Environment.NewLine +
                    "profily vodovodu bude implementována v budoucích verzích programu",
                    CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                Process p = new Process();
                p.StartInfo = new ProcessStartInfo();
                // The checker is a separate executable in the application folder; the folder
                // argument is quoted so paths with spaces survive as one argument.
                p.StartInfo.FileName = Path.Combine(Application.StartupPath, "Bradavex.IM.LongProf.Crossing.exe");
                p.StartInfo.Arguments = "\"" + Program.Project.DestinationFolder + "\"";
                // Start does not wait for the process to end.
                p.Start();
            }
            catch (Exception ex)
            {
                // Any failure to start the process is shown as an error.
                Program.ShowErrorForm(ex, "Modul pro kontrolu křížení nelze spustit.");
            }
        }

        /// <summary>
        /// Služba - kontrola sklonů
        /// </summary>
        private void miCheckSlope_Click(object sender, EventArgs e)
        {
            WpEditor.Controller c = new
                WpEditor.Controller(Program.Project.ProjectType, Program.Project.DestinationFolder);
            // The slope check goes through the same controller, built from the project type and
            // folder.
            c.CheckSlope();
        }

        /// <summary>
        /// Kontrola DXF souborů
        /// </summary>
        private void miCheckDxf_Click(object sender, EventArgs e)
        {
            // Earlier results are dropped, so marks from the previous check disappear.
            badDxfs = null;

            // byl vytvořen některý DXF soubor? 
            string[] files = Directory.GetFiles(Program.Project.DestinationFolder, "*.dxf");
            // An empty folder ends the check before anything is marked.
            if (files.Length == 0)
            {
                MessageBox.Show("V cílové složce nejsou žádné DXF soubory.   ",
                    CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }

            // DoEvents shows the wait cursor before the file reads.
            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            // byl vytvořen také ke všem zatrženým trasám?
            CheckBranches(branchView.Nodes);
            // Only branches checked in the tree are required to have a DXF. Their names are looked
            // up as Name plus ".dxf" in the destination folder, as the profiles and the import name
            // them.
            foreach (Branch b in branches)
            {
                // Only checked branches need a DXF.
                if (!b.WorkUp)
                    continue;
                if (!File.Exists(Path.Combine(Program.Project.DestinationFolder, b.Name + ".dxf")))
                    AddBadDxfFile(b.Name);
            }
            // The content check runs only when every checked branch has its file.
            if (badDxfs == null) // byly všechny nalezeny?
            {
                foreach (string fileName in files)
                {
                    // kontrola prvního a druhého řádku
                    string[] lines = File.ReadAllLines(fileName, Encoding.Default);
                    // A file with fewer than two lines, or whose second line is not exactly
                    // "SECTION", is marked bad.
                    if (lines.Length < 2 || lines[1] != "SECTION")
                        AddBadDxfFile(Path.GetFileNameWithoutExtension(fileName));
                    else
                    {
                        // sestavení order name z filename - první znak a additionsysmbols (východně od PB7 až za velké 0 nezajímají)
                        string fileLongName = Path.GetFileNameWithoutExtension(fileName);
                        // The expected name keeps the first character, then letters, then
                        // everything from the first nonzero digit or hyphen onward. Example:
                        // "AB12" gives "AB12"; "A0B3" skips the zero and gives "AB3"; "A-1" gives
                        // "A-1".
                        string order = new string(fileLongName[0], 1);

                        for (int i = 1; i < fileLongName.Length; i++)
                        {
                            // && binds tighter than ||, so a hyphen qualifies alone while a digit
                            // must also be nonzero.
                            if (Char.IsDigit(fileLongName[i]) && fileLongName[i] != '0' || fileLongName[i] == '-')
                            {
                                // The rest of the name is appended in one piece and the scan
                                // stops.
                                order += fileLongName.Substring(i, fileLongName.Length - i);
                                break;
                            }
                            // Characters that are neither letters nor qualifying digits, such as
                            // '0' or '_', are dropped.
                            if (Char.IsLetter(fileLongName[i]))
                                order += fileLongName[i];
                        }

                        // Any line of the file equal to the expected name, ignoring case, counts
                        // as correct naming.
                        bool correctlyNamed = false;
                        foreach (string cell in lines)
                        {
                            if (cell.ToUpper() == order.ToUpper())
                            {
                                correctlyNamed = true;
                                break;
                            }
                        }
                        if (!correctlyNamed)
                            AddBadDxfFile(Path.GetFileNameWithoutExtension(fileName));
                    }
                }
            }

            // sestavit výpis
            string okText = "Kontola DXF souborů byla dokončena.   ";

            // Missing and malformed files are listed together in one error form.
            if (badDxfs != null)
            {
                StringBuilder sb = new StringBuilder();
                foreach (string s in badDxfs)
                    sb.AppendLine(s);
                ErrorForm f = new ErrorForm(okText + Environment.NewLine + "Některé soubory jsou chybně převedeny.",
                    sb.ToString());
                f.ShowDialog();
            }
            else
                MessageBox.Show(okText + "\nSoubory jsou převedeny správně.  ", CommonData.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Refresh repaints the list, so DrawItem now paints the marked names red.
            listBox1.Refresh();
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Přidat jméno DXF souboru do chybějícch nebo chybně převedených dxf souborů
        /// </summary>
        private void AddBadDxfFile(string dxfFileName)
        {
            // The list is created on the first bad file, so a null badDxfs still means everything
            // passed.
            if (badDxfs == null)
            {
                badDxfs = new List<string>();
            }
            // Stored upper-cased, so DrawItem can compare without regard to case.
            badDxfs.Add(dxfFileName.ToUpper());
        }

        /// <summary>
        /// Událost seznamu podélných profilů pro zobrazení chybně převedených DXF souborů
        /// </summary>
        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            // An index of -1 has no item to draw.
            if (e.Index == -1) // událost probíhá i při deaktivaci
                return;

            // The row text is the file name without extension, the same form that AddBadDxfFile
            // stores.
            string s = ((ListBox)sender).Items[e.Index].ToString();
            e.DrawBackground();
            Brush b = Brushes.Black;
            // Selected rows are drawn white on the selection background.
            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                b = Brushes.White;
            }
            // Red wins over the selection colour, so a bad file stays visible when selected.
            if (badDxfs != null && badDxfs.Contains(s.ToUpper()))
                b = Brushes.Red;
            e.Graphics.DrawString(s, e.Font, b, e.Bounds, StringFormat.GenericDefault);
            e.DrawFocusRectangle();
        }

        /// <summary>
        /// Import DXF souborů do CAD
        /// </summary>
        private void miImportDxf_Click(object sender, EventArgs e)
        {
            string filter = openFileDialog1.Filter;
            // Title and filter are overwritten on the shared dialog; Open sets its own again on
            // each call.
            openFileDialog1.Title = "Otevřít soubor DGN, do kterého budou importovány DXF soubory";
            openFileDialog1.Filter = "Soubory Microstation (dgn)|*.dgn"; 
            // A cancelled dialog, or a failed attempt to open the chosen drawing in CAD, aborts
            // the import.
            if (openFileDialog1.ShowDialog() != DialogResult.OK ||
                !CadStateChecker.Open(this, openFileDialog1.FileName))
                return;

            // WorkUp is set on the UI thread before the worker reads it in Add.
            CheckBranches(branchView.Nodes);
            SetMainFormEnabled(false);
            progressBar.Visible = true;
            backgroundWorker2.RunWorkerAsync();
        }

        /// <summary>
        /// Adds the node, then its whole subtree, parents before children.
        /// </summary>
        private void AddSubNodes(TreeNode node, List<string> list)
        {
            Add(node, list);
            foreach (TreeNode n in node.Nodes)
            {
                AddSubNodes(n, list);
            }
        }

        /// <summary>
        /// Adds the DXF path for a checked branch; unchecked branches contribute nothing, but their
        /// children are still visited by the caller.
        /// </summary>
        private void Add(TreeNode node, List<string> list)
        {
            Branch b = (Branch)(node.Tag);
            if (b.WorkUp)
            {
                string fName = Path.Combine(Program.Project.DestinationFolder, b.Name + ".dxf");
                // A checked branch without its DXF throws; inside the worker this arrives in
                // RunWorkerCompleted as e.Error and is shown there.
                if (!File.Exists(fName))
                    throw new LongProfAppException("Soubor nenalezen: " + fName, "Nelze provést import DXF souboru.");
                list.Add(fName);
            }
        }

        /// <summary>
        /// Asinchronní operace importu DXF souborů
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            // sestavit seznam souborů v pořadí
            List<List<string>> fileNames = new List<List<string>>();
            // Each top-level node and its subtree form one group, which is placed as one row;
            // groups with no checked branch are left out.
            foreach (TreeNode node in branchView.Nodes)
            {
                List<string> list = new List<string>();
                Add(node, list);
                foreach (TreeNode n in node.Nodes)
                {
                    AddSubNodes(n, list);
                }
                if (list.Count != 0)
                    fileNames.Add(list);
            }

            // kontrola vrstvy referenčních výkreslů
            Tools t = new Tools(Program.Project, Program.CEProjectManager);
            // Every new attachment below is addressed as index 1, which holds only while no other
            // attachment exists, so a target with attachments is refused.
            if (t.AttachmentsCount() != 0)
                throw new LongProfAppException("V cílovém souboru jsou referenční výkresy, nejdříve je odpojte " +
                    "nebo vyberte jiný cílový soubor.", "Import DXF nelze provést.");


            // for progress
            int sumCounter = 0;
            // The total number of files, used as the progress denominator.
            int counter = 0;
            foreach (List<string> iList in fileNames)
            {
                foreach (string bName in iList)
                {
                    sumCounter++;
                }
            }

            // načítání DXF do CAD
            double x1 = 0, x2 = 0, y1 = 0, y2 = 0;
            double mbx2 = 0, mby1 = 0, mby2 = 0;   // minibox
            double mbMinY = 0;
            double placeX, placeY;
            // resol holds the left x of the first file in the current row, which is where the
            // frame and the overlap deletions start.
            double resol = 0;
            // jméno vrstvy referenčních souborů
            string level = "x_formát_rám";

            // vytvoření vrstvy
            t.CreateLevel(level, 0, 0);
            // The level is created and then made active, so the merged content lands on it.
            t.SendCommand("LV=" + level);
            
            foreach (List<string> iList in fileNames)
            {
                placeX = 0;
                // Rows stack downward: the first row starts at y = 0 - 3500 = -3500, and each
                // later row starts 3500 below the mbMinY of the row before.
                placeY = mbMinY - 3500;
                bool firstLine = true;
                foreach (string bName in iList)
                {
                    // Cancellation is checked before each file, so a file already started is
                    // finished first.
                    if (backgroundWorker2.CancellationPending)
                    {
                        e.Cancel = true;
                        return;
                    }

                    // Computed before the increment. With four files the reports are 0, 25, 50 and
                    // 75 percent, while the message shows 1/4 to 4/4.
                    int percentage = 100 * counter++ / sumCounter;

                    string dxfName = Path.GetFileName(bName);
                    string message = String.Format("Import DXF: soubor {0} ({1}/{2})", dxfName, counter, sumCounter);

                    backgroundWorker2.ReportProgress(percentage, message);

                    // The new attachment is taken as index 1 for both the bounds and the move.
                    t.AddAttachment(bName);
                    // Get the range of the selected DGN model.
                    t.GetAttachmentBounds(1, out x1, out y1, out x2, out y2);

                    // Only the row's first file sets resol and mbMinY; with y2 = 2800 and placeY =
                    // -3500, mbMinY becomes -700 and the next row starts at -4200.
                    if (firstLine)
                    {
                        firstLine = false;
                        resol = x1;
                        mbMinY = y2 + placeY;
                    }

                    t.MoveAttachment(1, placeX, placeY);

                    // The attachment is merged by its file name into the target drawing.
                    t.SendCommand("REFERENCE MERGE " + dxfName);

                    t.SendCommand("UPDATE ALL");

                    // Each file advances the row by its width less 400; widths 1000 and 1200 place
                    // files at x = 0 and 600, leaving placeX at 1400.
                    placeX += (x2 - x1) - 400;
                }
                // After the row, its right edge comes from the last file's x2 plus the final
                // placeX, and its top and bottom from mbMinY and the last file's y1.
                mbx2 = x2 + placeX;
                mby2 = mbMinY;
                // Two fence deletions clear overlapping strips along the row's top and bottom
                // before the frame is drawn.
                t.FenceDeleteOverlap(resol, mby2 - 10 , mbx2, mby2 + 30);
                mby1 = y1 + placeY;
                t.FenceDeleteOverlap(resol, mby1 + 10, mbx2, mby1 - 30);

                // The frame is drawn from resol to the right edge plus 50, inset 25 from the top
                // and bottom lines.
                t.PlaceRectangle(resol, mby2 - 25, mbx2 + 50, mby1 + 25);

                t.SendCommand("UPDATE ALL");

            }
        }

        /// <summary>
        /// Aktualizace ukazatele postupu
        /// </summary>
        private void backgroundWorker2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // Same progress display as the profile worker.
            progressBar.Value = e.ProgressPercentage;
            labStatus.Text = (string)e.UserState;
        }

        /// <summary>
        /// Import DXF souborů dokončen. 
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Mirrors the profile completion handler, but the profile list is not reloaded after
            // an import.
            progressBar.Value = 0;
            labStatus.Text = string.Empty;
            progressBar.Visible = false;
            branchView.Nodes.Clear();
            splitContainer2.Panel1.Enabled = miAction.Enabled = miHelpOperations.Enabled = false;

            if (e.Error != null)
            {
                if (e.Error is LongProfAppException)
                {
                    LongProfAppException ex = (LongProfAppException)e.Error;
                    string mm = ex.MainMessage != null ? ex.MainMessage : Properties.Settings.Default.DataExceptionMessage;
                    Program.ShowErrorForm(e.Error, mm);
                }
                else
                    throw e.Error;
            }
            else if (!e.Cancelled)
            {
                MessageBox.Show("Import souborů DXF byl dokončen. ", CommonData.AppName, MessageBoxButtons.OK,
                                MessageBoxIcon.Information);
            }
            else
                UseWaitCursor = false;
            SetMainFormEnabled(true);
            miCheckDxf.Enabled = miImportDxf.Enabled = false;
        }

        #endregion

        #region Slovníky elementů

        /// <summary>
        /// Slovník kultur
        /// </summary>
        private void ShowAgriDic()
        {
            // The working level is set before the dictionary form opens; the form is modeless and
            // gets a reference back to this window.
            Program.WorkingLevel = Levels.Povrch;
            DictionaryForm df = new DictionaryForm(DictinaryParamProvider.AgriDicParam, DictionaryMode.Writer,
                Program.Project.DictionaryOfAgriculture);
            df.MainForm = this;
            df.Show();
        }

        /// <summary>
        /// Slovník kultur
        /// </summary>
        private void kulturyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowAgriDic();
        }

        /// <summary>
        /// Slovník kultur
        /// </summary>
        private void butDicAgri_Click(object sender, EventArgs e)
        {
            ShowAgriDic();
        }

        /// <summary>
        /// Slovník křížení
        /// </summary>
        private void ShowCrossDic()
        {
            // The crossing dictionary uses the crossing level and the project's crossing
            // dictionary.
            Program.WorkingLevel = Levels.Krizeni;
            DictionaryFormCrossings df = new DictionaryFormCrossings(DictinaryParamProvider.CrossDicParam, DictionaryMode.Writer,
                 Program.Project.DictionaryOfCrossing);
            df.MainForm = this;
            df.Show();
        }

        /// <summary>
        /// Slovník křížení
        /// </summary>
        private void krizeniToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowCrossDic();
        }

        /// <summary>
        /// Slovník křížení
        /// </summary>
        private void butDicCross_Click(object sender, EventArgs e)
        {
            ShowCrossDic();
        }

        /// <summary>
        /// Slovník materiálů
        /// </summary>
        private void ShowMatDic()
        {
            // The material dictionary uses the material level and the project's material
            // dictionary.
            Program.WorkingLevel = Levels.Dn;
            DictionaryFormMaterial df = new DictionaryFormMaterial(DictinaryParamProvider.MatDicParam, DictionaryMode.Writer,
                 Program.Project.DictionaryOfMaterial);
            df.MainForm = this;
            df.Show();
        }

        /// <summary>
        /// Slovník materiálů
        /// </summary>
        private void materiályToolStripMenuItem_Click(object sender, EventArgs e)
        {
            ShowMatDic();
        }

        /// <summary>
        /// Slovník materiálů
        /// </summary>
        private void butDicMaterials_Click(object sender, EventArgs e)
        {
            ShowMatDic();
        }

        /// <summary>
        /// Editor slovníků
        /// </summary>
        private void butDicEditors_ButtonClick(object sender, EventArgs e)
        {
            // Clicking the main part of the split button only opens its drop-down.
            butDicEditors.ShowDropDown();
        }

        /// <summary>
        /// Picks the project's dictionary when a project file exists and names one; otherwise the
        /// template folder plus the file name stored in the setting named by defaultDic.
        /// </summary>
        private bool CheckiniDic(string projectDic, string defaultDic, out string dic)
        {
            string FileName = Program.HasFile ? projectDic : null;
            if (String.IsNullOrEmpty(FileName))
            {
                string templDir = Properties.Settings.Default.TemplateFolder;
                // Example: template folder "T" and setting value "x.xml" give "T\x.xml"; an empty
                // template folder gives null.
                FileName = !String.IsNullOrEmpty(templDir) ?
                    Path.Combine(templDir, (string)Properties.Settings.Default[defaultDic]) : null;
            }
            if (String.IsNullOrEmpty(FileName))
            {
                // Without any path, the user is sent to the settings form and the caller gets
                // false.
                ShowAlertAndSettingsForm();
                dic = null;
                return false;
            }
            dic = FileName;
            return true;
        }

        private void ShowAlertAndSettingsForm()
        {
            // OK opens the settings form modally; either answer still aborts the current action.
            if (MessageBox.Show("Nejdřív nastavte výchozí složky   ", CommonData.AppName, MessageBoxButtons.OKCancel,
                    MessageBoxIcon.Exclamation) == DialogResult.OK)
            {
                new SettingsForm().ShowDialog();
            }
        }

        /// <summary>
        /// Editor slovníku křížení
        /// </summary>
        private void ShowDicCrosEditor()
        {
            string fileName;
            // The crossing editor falls back to the DefaultDicCross setting.
            if (!CheckiniDic(Program.Project.DictionaryOfCrossing, "DefaultDicCross", out fileName))
                return;

            DictionaryFormCrossings df = new
                DictionaryFormCrossings(DictinaryParamProvider.CrossDicParam, DictionaryMode.Editor, fileName);
            df.ShowDialog();
        }

        /// <summary>
        /// Editor slovníku kultur
        /// </summary>
        private void ShowDicAgriEditor()
        {
            string fileName;
            // The agriculture editor falls back to the DefaultDicAgri setting.
            if (!CheckiniDic(Program.Project.DictionaryOfAgriculture, "DefaultDicAgri", out fileName))
                return;

            DictionaryForm df = new DictionaryForm(DictinaryParamProvider.AgriDicParam, DictionaryMode.Editor, fileName);
            df.ShowDialog();
        }

        /// <summary>
        /// Editor slovníku materiálů
        /// </summary>
        private void ShowDicMatEditor()
        {
            string fileName;
            // The material editor falls back to the DefaultDicMatSewer setting, whatever the
            // project type.
            if (!CheckiniDic(Program.Project.DictionaryOfMaterial, "DefaultDicMatSewer", out fileName))
                return;

            DictionaryFormMaterial df = new
                DictionaryFormMaterial(DictinaryParamProvider.MatDicParam, DictionaryMode.Editor, fileName);
            df.ShowDialog();
        }

        /// <summary>
        /// Editor slovníku křožení
        /// </summary>
        private void miDicCrossEditor_Click(object sender, EventArgs e)
        {
            ShowDicCrosEditor();
        }

        /// <summary>
        /// Editor slovníku křožení
        /// </summary>
        private void butDicCrossEditor_Click(object sender, EventArgs e)
        {
            ShowDicCrosEditor();
        }

        /// <summary>
        /// Editor slovníku kultur
        /// </summary>
        private void miDicAgriEditor_Click(object sender, EventArgs e)
        {
            ShowDicAgriEditor();
        }

        /// <summary>
        /// Editor slovníku kultur
        /// </summary>
        private void butDicAgriEditor_Click(object sender, EventArgs e)
        {
            ShowDicAgriEditor();
        }

        /// <summary>
        /// Editor slovníku materiálů
        /// </summary>
        private void miDicMatEditor_Click(object sender, EventArgs e)
        {
            ShowDicMatEditor();
        }

        /// <summary>
        /// Editor slovníku materiálů
        /// </summary>
        private void butDicMatEditor_Click(object sender, EventArgs e)
        {
            ShowDicMatEditor();
        }

        #endregion

        #region Nastavení


        /// <summary>
        /// Naplnění menu seznamu naposledy otevřených souborů
        /// </summary>
        private void mruMan_MruListChanged(object sender, EventArgs e)
        {
            // The separator shows only when at least one entry exists.
            mruToolStripSeparator.Visible = false;
            // The list must not be longer than the five menu items, or mruMenu[i] is out of range.
            for (int i = 0; i < mruMan.List.Length; i++)
            {
                if (mruMan.List[i] != null)
                {
                    // The item shows the file name without extension and keeps the full path in
                    // Tag for the click handler.
                    mruMenu[i].Text = Path.GetFileNameWithoutExtension(mruMan.List[i]);
                    mruMenu[i].Tag = mruMan.List[i];
                    mruMenu[i].Visible = true;
                    mruToolStripSeparator.Visible = true;
                }
                else
                    mruMenu[i].Visible = false;
            }
        }

        /// <summary>
        /// Reakce na kliknutí v menu seznamu naposledy otěvřených souborů
        /// </summary>
        private void mruMenuItem_Click(object sender, EventArgs e)
        {
            // Tag holds the full path stored by the list-change handler.
            string fileName = (string)((ToolStripMenuItem)sender).Tag;

            // A missing file is removed from the list on Yes. Otherwise it is opened, and any file
            // that fails to open is removed; cancelling the save prompt keeps it.
            if (!File.Exists(fileName) && MessageBox.Show("Soubor " + fileName + " nebyl nalezen." +
                "\nOdstranit ho ze seznamu naposledy otevřených souborů?   ", CommonData.AppName, 
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error) == DialogResult.Yes)
                mruMan.Remove(fileName);
            else if (Save() && !OpenFile(fileName))
                mruMan.Remove(fileName);
        }

        /// <summary>
        /// Okno aplikace vždy nahoře
        /// </summary>
        private void miTopMost_Click(object sender, EventArgs e)
        {
            SetTopMost();
        }

        /// <summary>
        /// Okno aplikace vždy nahoře
        /// </summary>
        private void butTopMost_Click(object sender, EventArgs e)
        {
            SetTopMost();
        }

        /// <summary>
        /// Okno aplikace vždy nahoře
        /// </summary>
        private void SetTopMost()
        {
            // Each call toggles TopMost and swaps the pin image on both the button and the menu
            // item.
            if (!this.TopMost)
            {
                this.TopMost = true;
                butTopMost.Image = miTopMost.Image = Properties.Resources.pin;
            }
            else
            {
                this.TopMost = false;
                butTopMost.Image = miTopMost.Image = Properties.Resources.pin2;
            }
            // The state is copied to Program.TopMost, where other code can read it.
            Program.TopMost = this.TopMost; 
        }

        /// <summary>
        /// Zobrazit formulář pro nastavení
        /// </summary>
        private static void ShowSettingsForm()
        {
            // The settings form is modal.
            SettingsForm sf = new SettingsForm();
            sf.ShowDialog();
        }

        /// <summary>
        /// Nastavit aplikaci
        /// </summary>
        private void miSetup_Click(object sender, EventArgs e)
        {
            ShowSettingsForm();
        }

        /// <summary>
        /// Nastavit aplikaci
        /// </summary>
        private void butSetup_Click(object sender, EventArgs e)
        {
            ShowSettingsForm();
        }

        #endregion

        #region Nápověda

        private void nápovědaToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Starting a web address opens it in the default browser.
            Process.Start("https://longprof.example/podelne-profily/pruvodce-uzivatele/");
        }

        /// <summary>
        /// Kontrola aktualizace
        /// </summary>
        private void miUpdate_Click(object sender, EventArgs e)
        {
            // Runs the update check with true passed as its flag.
            UpdatesChecker.Check(true);
        }


        /// <summary>
        /// O programu
        /// </summary>
        private void oProgramuToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Shows the about box modally.
            AboutBox a = new AboutBox();
            a.ShowDialog();
        }

        #endregion

        /// <summary>
        /// The helper operations follow the operation boxes: the four supply actions need supplies,
        /// describe and export branches need materials, and trunk and slope descriptions need both
        /// elevations and materials.
        /// </summary>
        private void SetServiceOperationsMenu()
        {
            butSuppliesMark.Enabled = butSuppliesStationing.Enabled =
                butSuppliesDesc.Enabled = butSuppliesExport.Enabled = chbSupplies.Checked;
            miSuppliesMark.Enabled = miSuppliesStationing.Enabled =
                miSuppliesDesc.Enabled = miSuppliesExport.Enabled = chbSupplies.Checked;

            butDescribeTrunks.Enabled = miDescribeTrunks.Enabled = chbElevations.Checked && chbMaterials.Checked;

            butDesribeBranch.Enabled = butExportBranches.Enabled =  miDesribeBranch.Enabled = 
                miExportBranches.Enabled = chbMaterials.Checked;

            butWriteSlopeToSituation.Enabled = miWriteSlopeToSituation.Enabled = 
                chbElevations.Checked && chbMaterials.Checked; 
        }

        /// <summary>
        /// Pomocná operace popisu přípojek - označení
        /// </summary>
        private void butSuppliesMark_Click(object sender, EventArgs e)
        {
            // The form stays disabled while the CAD edits run and is enabled again after a caught
            // error as well.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            InputSupplyForm isf = new InputSupplyForm();
            if (isf.ShowDialog() != DialogResult.OK)
                return;

            this.Enabled = false;
            try
            {
                Tools t = new Tools(Program.Project, Program.CEProjectManager);
                // The connection-label level is made active before the first marking call.
                t.SendCommand("LV=" + Levels.PripojkyOzn);
                // SuppliesMark runs first with material and profile, then again with prefix and
                // number after refractions and supplies have been loaded.
                t.SuppliesMark(isf.Material, isf.Profile);

                // act branch - kontrola trasy a zápis popisu
                CheckBranches(branchView.Nodes);
                // načtení lomů
                Program.CEProjectManager.GetRefractions();
                // načtení přípojek
                Program.CEProjectManager.GetSupplies();

                // The second call runs after both loads.
                t.SuppliesMark(isf.Prefix, isf.Number);
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }
            this.Enabled = true;
        }

        /// <summary>
        /// Pomocná operace popisu přípojek - staničení
        /// </summary>
        private void butSuppliesStationing_Click(object sender, EventArgs e)
        {
            // Refractions must be loaded before supplies, the same order Action uses.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();
            try
            {
                // act branch - kontrola trasy a zápis popisu
                CheckBranches(branchView.Nodes);
                // načtení lomů
                Program.CEProjectManager.GetRefractions();
                // načtení přípojek
                Program.CEProjectManager.GetSupplies();

                Tools t = new Tools(Program.Project, Program.CEProjectManager);
                // Stationing runs on the freshly loaded supply data.
                t.SupliesStationing();
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Pomocná operace popisu přípojek - popis
        /// </summary>
        private void butSuppliesDesc_Click(object sender, EventArgs e)
        {
            // Same load order as the stationing action before the description is written.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            this.Enabled = false;
            try
            {
                CheckBranches(branchView.Nodes);
                // načtení lomů
                Program.CEProjectManager.GetRefractions();
                // načtení přípojek
                Program.CEProjectManager.GetSupplies();

                Tools t = new Tools(Program.Project, Program.CEProjectManager);
                // Writes the supply descriptions after both loads.
                t.SuppliesDescription();
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }
            this.Enabled = true;
        }

        /// <summary>
        /// Pomocná operace popisu přípojek - export přípojek
        /// </summary>
        private void butSuppliesExport_Click(object sender, EventArgs e)
        {
            // The export dialog must be confirmed before any data is loaded.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            SuppliesExportForm f = new SuppliesExportForm();
            if (f.ShowDialog() != DialogResult.OK)
                return;

            this.Enabled = false;
            try
            {
                 // Export additionally loads elevations, between refractions and supplies.
                 CheckBranches(branchView.Nodes);
                // načtení lomů
                Program.CEProjectManager.GetRefractions();
               //načtení nadmořských výšek (LSH)
                Program.CEProjectManager.GetElevations();
                // načtení přípojek
                Program.CEProjectManager.GetSupplies();

                Tools t = new Tools(Program.Project, Program.CEProjectManager);

                // XML export also passes the dialog's export-to-profile flag; XLS takes only the
                // file name.
                switch (f.FileTypeSelected)
                {
                    case SuppliesExportForm.FileType.XML:
                        t.SuppliesExportToXml(f.FileName, f.ExportToLongProf);
                        break;
                    case SuppliesExportForm.FileType.XLS:
                        t.SuppliesExportToXls(f.FileName);
                        break;
                }
                MessageBox.Show("Zápis údajů o přípojkách byl dokončen.  ", CommonData.AppName, 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }
            this.Enabled = true;
        }


        /// <summary>
        /// Popsat větve - dialog pro výběr větví
        /// </summary>
        private void butDesribeBranch_Click(object sender, EventArgs e)
        {
            // Refractions and materials are loaded before the branch description.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            this.Enabled = false;
            try
            {
                CheckBranches(branchView.Nodes);
                // načtení lomů
                Program.CEProjectManager.GetRefractions();
                //načtení materiálů
                Program.CEProjectManager.GetDn();

                Tools t = new Tools(Program.Project, Program.CEProjectManager);

                // Yes calls BranchDescription(false) and No calls BranchDescription(true); Cancel
                // writes nothing, but the drawing is still refreshed.
                switch (MessageBox.Show("Popsat i větve označené jako stávající?   ", CommonData.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question))
                {
                    case DialogResult.Cancel:
                        break;
                    case DialogResult.Yes:
                        t.BranchDescription(false);
                        break;
                    case DialogResult.No:
                        t.BranchDescription(true);
                        break;
                }

                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }
            this.Enabled = true;
        }


        /// <summary>
        /// Popsat napojovací body
        /// </summary>
        private void butDescribeTrunks_Click(object sender, EventArgs e)
        {
            // Refractions, elevations and materials are loaded before trunk points are described.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                CheckBranches(branchView.Nodes);
                // načtení lomů
                Program.CEProjectManager.GetRefractions();
                //načtení nivelet
                Program.CEProjectManager.GetElevations();
                //načtení materiálů
                Program.CEProjectManager.GetDn();

                Tools t = new Tools(Program.Project, Program.CEProjectManager);
                // nastavení vrstvy pro psaní
                t.SendCommand("LV=" + Levels.Krizeni);
                t.TrunksDescriptions();
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
            }
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// Popsat úseky v situaci
        /// </summary>
        private void butWriteSlopeToSituation_Click(object sender, EventArgs e)
        {
            // Same three loads as the trunk description before slopes are written.
            if (!CadStateChecker.Check(this, Program.Project.Situation))
                return;

            Cursor = Cursors.WaitCursor;
            Application.DoEvents();

            try
            {
                CheckBranches(branchView.Nodes);
                // načtení lomů
                Program.CEProjectManager.GetRefractions();
                //načtení nivelet
                Program.CEProjectManager.GetElevations();
                //načtení materiálů
                Program.CEProjectManager.GetDn();

                Tools t = new Tools(Program.Project, Program.CEProjectManager);

                // The project's precision setting is passed to the slope text.
                t.WriteSlopeToSituation(Program.Project.Precision);
                t.SendCommand("UPDATE ALL");
            }
            catch (LongProfAppException ex)
            {
                Program.ShowErrorForm(ex, "Operaci nelze provést.");
                // On error the cursor is restored and the completion message is skipped.
                Cursor = Cursors.Default;
                return;
            }
            Cursor = Cursors.Default;
            MessageBox.Show("Popis úseků byl dokončen", CommonData.AppName);
        }
    }
}
