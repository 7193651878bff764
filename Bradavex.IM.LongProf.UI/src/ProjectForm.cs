/*
 * Edits the shared Program.Project settings in a modal dialog. The constructor copies the
 * project's values into the controls, and the overload taking ProjectErrors also marks the faulty
 * fields and opens the tab holding the first problem. While the user edits, the event handlers
 * keep text colours and enabled states in step with the choices. When the form closes with OK,
 * ProjectForm_FormClosing runs its checks in a fixed order and cancels the close at the first
 * failure. Only after every check passes does it write all values back to Program.Project and save
 * Properties.Settings.Default. Closing with any other result writes nothing to the project.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using Bradavex.IM.LongProf.Core;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI {
    public partial class ProjectForm : Form {

        /// <summary>
        /// Assigning values here fires the designer-wired handlers. Checking rbSewer or rbWater
        /// runs rbProjectType_CheckedChanged, which enables only that type's file boxes. Checking
        /// an elevation radio button enables or disables panelDepth. Setting tbSituation.Text
        /// colours it red when the file is missing. Only the chosen type's template and material
        /// boxes get the project's files; the other type's boxes keep the null FileName set by the
        /// designer.
        /// </summary>
        public ProjectForm() {
            InitializeComponent();
            TopMost = Program.TopMost;
            Text = CommonData.AppName + " - vlastnosti projektu";
            tbSituation.Text = Program.Project.Situation;
            tbDestinationFolder.Text = Program.Project.DestinationFolder;
            if (Program.Project.ProjectType == ProjectType.Sewer) {
                rbSewer.Checked = true;
                fbTemplateSewer.FileName = Program.Project.TemplateFile;
                fbDicMatSewer.FileName = Program.Project.DictionaryOfMaterial;
            } else {
                rbWater.Checked = true;
                fbTemplateWater.FileName = Program.Project.TemplateFile;
                fbDicMatWater.FileName = Program.Project.DictionaryOfMaterial;
            }
            if (Program.Project.UseDefaultElevation) {
                rbElevYes.Checked = true;
			} else {
                rbElevNo.Checked = true;
            }
            tbDepth.Text = Program.Project.DefaultDepth.ToString();
            tbCadaster.Text = Program.Project.Cadaster;
            chbCadaster.Checked = Program.Project.Cadasters;
            fbDicCros.FileName = Program.Project.DictionaryOfCrossing;
            fbDicAgri.FileName = Program.Project.DictionaryOfAgriculture;
            chbAltTemplate.Checked = Program.Project.UseAlternateTemplate;
            // rbDm starts checked from the designer, so a true value here unchecks it through the
            // shared group box, and a false value leaves decimetres selected.
            rbCm.Checked = Program.Project.Precision == Precision.TwoDecimalPlaces;
        }

        /// <summary>
        /// errors is a bit set, and each test masks out one flag. Only one tab is selected: general
        /// beats files, and files beats the alternate template. Example: EmptySituation |
        /// EmptyTemplateFile turns the situation box red, opens tab 0 and shows no message box.
        /// </summary>
        public ProjectForm(ProjectErrors errors)
            : this() {
            if ((errors & ProjectErrors.EmptySituation) == ProjectErrors.EmptySituation) {
                // The red colour lasts only until the text next changes, because the TextChanged
                // handlers recompute the colour.
                setForeColor(tbSituation);
            }
            if ((errors & ProjectErrors.EmptyDestibationFolder) == ProjectErrors.EmptyDestibationFolder) {
                setForeColor(tbDestinationFolder);
            }
            if ((errors & ProjectErrors.EmptySituation) == ProjectErrors.EmptySituation
                || (errors & ProjectErrors.EmptyDestibationFolder) == ProjectErrors.EmptyDestibationFolder) {
                tabControl1.SelectedIndex = 0;
            } else if ((errors & ProjectErrors.EmptyTemplateFile) == ProjectErrors.EmptyTemplateFile
                || (errors & ProjectErrors.EmptyCrossingFolder) == ProjectErrors.EmptyCrossingFolder
                || (errors & ProjectErrors.EmptyMaterialFolder) == ProjectErrors.EmptyMaterialFolder
                || (errors & ProjectErrors.EmptyAgricultureFolder) == ProjectErrors.EmptyAgricultureFolder) {
                tabControl1.SelectedIndex = 1;
            } else if ((errors & ProjectErrors.EmptyAltTemplate) == ProjectErrors.EmptyAltTemplate) {
                tabControl1.SelectedIndex = 2;
                // The message box is shown while the constructor runs, so it appears before the
                // dialog itself.
                MessageBox.Show("Alternativní šablona nebyla nalezena.  ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }

        }

        private void setForeColor(TextBox tb) {
            tb.ForeColor = Color.Red;
        }

        /// <summary>
        /// Both radio buttons share this handler, and unchecking one and checking the other each
        /// fire it. Because it reads only rbSewer, both calls give the same result.
        /// </summary>
        private void rbProjectType_CheckedChanged(object sender, EventArgs e) {
            fbTemplateSewer.Enabled = rbSewer.Checked;
            fbDicMatSewer.Enabled = rbSewer.Checked;
            fbTemplateWater.Enabled = !rbSewer.Checked;
            fbDicMatWater.Enabled = !rbSewer.Checked;
        }

        /// <summary>
        /// File.Exists is false for empty text too, so an empty situation box shows red.
        /// </summary>
        private void tbSituation_TextChanged(object sender, EventArgs e) {
            TextBox tb=(TextBox)sender;
            tb.ForeColor = File.Exists(tb.Text) ? Color.Black : Color.Red;
        }

        private void tbDestinationFolder_TextChanged(object sender, EventArgs e) {
            tbDestinationFolder.ForeColor = Directory.Exists(tbDestinationFolder.Text) ? Color.Black : Color.Red;
        }

        /// <summary>
        /// When the current path exists, the dialog opens on that file and its folder; otherwise it
        /// opens on the WorkFolder setting. The text box changes only on OK.
        /// </summary>
        private void butSituation_Click(object sender, EventArgs e) {
            OpenFileDialog ofd = new OpenFileDialog();
            if (!string.IsNullOrEmpty(tbSituation.Text) && File.Exists(tbSituation.Text)) {
                ofd.FileName = tbSituation.Text;
                ofd.InitialDirectory = Path.GetDirectoryName(tbSituation.Text);
            } else {
                ofd.FileName = "";
                ofd.InitialDirectory = Properties.Settings.Default.WorkFolder;
            }
            ofd.Title = "Vybrat soubor MicroStation dgn se situací pro podélné profily";
            ofd.Filter = "Soubory MicroStation dgn|*.dgn";
            if (ofd.ShowDialog() == DialogResult.OK) {
                tbSituation.Text = ofd.FileName;
            }
            ofd.Dispose();
        }

        /// <summary>
        /// The starting folder is chosen in this order: the existing destination folder, then the
        /// situation file's folder if it exists, then WorkFolder. WorkFolder is used only when the
        /// situation box is empty. If the situation path is filled but its folder is missing,
        /// SelectedPath stays unset.
        /// </summary>
        private void butDestinationFolder_Click(object sender, EventArgs e) {
            FolderBrowserDialog fbd = new FolderBrowserDialog();
            fbd.Description = "Určete složku, ve které jsou nebo do které budou uloženy podélné profily.";
            if (!string.IsNullOrEmpty(tbDestinationFolder.Text) && Directory.Exists(tbDestinationFolder.Text)) {
                fbd.SelectedPath = tbDestinationFolder.Text;
            } else if (!string.IsNullOrEmpty(tbSituation.Text)) {
                string dir = Path.GetDirectoryName(tbSituation.Text);
                if (Directory.Exists(dir)) {
                    fbd.SelectedPath = dir;
                }
            } else {
                fbd.SelectedPath = Properties.Settings.Default.WorkFolder;
            }
            if (fbd.ShowDialog() == DialogResult.OK) {
                tbDestinationFolder.Text = fbd.SelectedPath;
            }
            fbd.Dispose();
        }

        /// <summary>
        /// The situation path is replaced only when CadStateChecker.Check(null) returns true. The
        /// new text also passes through tbSituation_TextChanged, which colours it.
        /// </summary>
        private void butActiveSituation_Click(object sender, EventArgs e) {
            if (CadStateChecker.Check(null)) {
                tbSituation.Text = Program.CEProjectManager.ActiveDesignFile();
            }
        }

        private void chbCadaster_CheckedChanged(object sender, EventArgs e) {
            labCadaster.Text = chbCadaster.Checked ? "Katastrální území (hlavní)" : "Katastrální území";
        }

        /// <summary>
        /// Disabling panelDepth blocks the depth entry, and a depth is then neither required nor
        /// saved.
        /// </summary>
        private void rbElev_CheckedChanged(object sender, EventArgs e) {
            panelDepth.Enabled = rbElevYes.Checked;
        }

        /// <summary>
        /// Validation runs only when butOK has set DialogResult to OK. Setting e.Cancel keeps the
        /// dialog open with the user's edits intact, and the first failing check is the only one
        /// reported.
        /// </summary>
        private void ProjectForm_FormClosing(object sender, FormClosingEventArgs e) {
            if (DialogResult == DialogResult.OK) {
                if (string.IsNullOrEmpty(tbSituation.Text)) {
                    MessageBox.Show("Soubor se situací není zadán.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                } else if (!File.Exists(tbSituation.Text)) {
                    MessageBox.Show("Soubor se situací (" + tbSituation.Text + ") nebyl nalezen.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                } else if (string.IsNullOrEmpty(tbDestinationFolder.Text)) {
                    MessageBox.Show("Složka pro podélné profily není zadána.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                } else if (!Directory.Exists(tbDestinationFolder.Text)) {
                    MessageBox.Show("Složka pro podélné profily (" + tbDestinationFolder.Text + ") nebyla nalezena.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                } else if (rbElevYes.Checked && string.IsNullOrEmpty(tbDepth.Text)) {
                    MessageBox.Show("Není zadaná implicitní hloubka.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                    e.Cancel = true;
                } else {
                    // depth stays 0 when the default-elevation option is off, and in that case it
                    // is not written.
                    double depth = 0;
                    if (rbElevYes.Checked) {
                        // "abc" fails parsing, while "0" parses and is then rejected by the zero
                        // check.
                        if (!double.TryParse(tbDepth.Text, out depth)) {
                            MessageBox.Show("Implicitní hloubka je chybně zadána.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            e.Cancel = true;
                            return;
                        } else if (depth == 0) {
                            MessageBox.Show("Je zadána nulová implicitní hloubka.   ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            e.Cancel = true;
                            return;
                        }
                    }
                    ProjectType projectType = rbSewer.Checked ? ProjectType.Sewer : ProjectType.Water;

                    // Only the chosen project type's template and material boxes are validated,
                    // together with the crossing and agriculture dictionaries. The other type's
                    // boxes are ignored even if they hold bad paths. Validate returns null on
                    // success and otherwise an error message.
                    FileBoxManager fbm = new FileBoxManager();
                    if (projectType == ProjectType.Sewer) {
                        fbm.Add(fbTemplateSewer);
                        fbm.Add(fbDicMatSewer);
                    } else {
                        fbm.Add(fbTemplateWater);
                        fbm.Add(fbDicMatWater);
                    }
                    fbm.Add(fbDicCros);
                    fbm.Add(fbDicAgri);

                    string validate = fbm.Validate();
                    if (validate != null) {
                        MessageBox.Show(validate, CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                        e.Cancel = true;
                        return;
                    }
                    // Stays null unless the alternate-template option is on. When it is on, the
                    // non-null result of ValidateAlt is kept as the alternate template path, and
                    // null means no template was found.
                    string atValidate = null;
                    if (chbAltTemplate.Checked) {
                        atValidate = fbm.ValidateAlt();
                        if (atValidate == null) {
                            MessageBox.Show("Alternativní šablona nebyla nalezena  ", CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Stop);
                            e.Cancel = true;
                            return;
                        }
                    }

                    // Nothing is written to Program.Project until every check has passed. Zero depth
                    // is rejected above, but a negative entry is accepted and stored as its absolute
                    // value, so "-1,5" and "1,5" save the same depth. Parsing uses the current
                    // culture, so the decimal separator follows the system settings.
                    if (rbElevYes.Checked)
                        Program.Project.DefaultDepth = Math.Abs(depth);
                    // Each value is copied straight from its control, and the template and
                    // material files come only from the chosen type's boxes.
                    Program.Project.Situation = tbSituation.Text;
                    Program.Project.DestinationFolder = tbDestinationFolder.Text;
                    Program.Project.ProjectType = projectType;
                    Program.Project.Cadaster = tbCadaster.Text;
                    Program.Project.Cadasters = chbCadaster.Checked;
                    Program.Project.UseDefaultElevation = rbElevYes.Checked;
                    if (projectType == ProjectType.Sewer) {
                        Program.Project.TemplateFile = fbTemplateSewer.FileName;
                        Program.Project.DictionaryOfMaterial = fbDicMatSewer.FileName;
                    } else {
                        Program.Project.TemplateFile = fbTemplateWater.FileName;
                        Program.Project.DictionaryOfMaterial = fbDicMatWater.FileName;
                    }
                    Program.Project.DictionaryOfCrossing = fbDicCros.FileName;
                    Program.Project.DictionaryOfAgriculture = fbDicAgri.FileName;
                    Program.Project.UseAlternateTemplate = chbAltTemplate.Checked;
                    // Stored as null when the alternate-template option is off.
                    Program.Project.AlternateTemplate = atValidate;
                    // Precision is read from rbDm: decimetres gives one decimal place, and
                    // anything else gives two.
                    Program.Project.Precision = rbDm.Checked ? Precision.OneDecimalPlace : Precision.TwoDecimalPlaces;

                    // The application settings are saved only on this fully validated OK path.
                    Properties.Settings.Default.Save();
                }
            }
        }
    }
}
