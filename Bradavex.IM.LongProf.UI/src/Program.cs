/*
 * Starts the desktop application and holds its shared state: the current Project, its
 * CEProjectManager and the project file path. Main installs exception handlers, checks the
 * license, records a project file passed on the command line, and runs a message loop that shows a
 * splash form. On the first idle event the project and the main form are created. ReadFile and
 * WriteFile load and save the project with BinaryFormatter; loading goes through a binder that
 * admits only listed types and then checks the paths the project refers to. Setting ProjectFile
 * updates the title and raises FileChanged, which other classes subscribe to.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Security.Permissions;
using System.Threading;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Serialization;
using System.Diagnostics;

using Bradavex.IM.LongProf.Core;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.UI
{
    static class Program
    {
        public static ApplicationContext context;
        public static SplashForm splash;

        /// <summary>
        /// Set only when exactly one argument is given, it contains the project file extension and
        /// it names an existing file; read through ArgumentFile.
        /// </summary>
        static string argFile;

        static string projectFile;
        static string title;
        static bool hasFile;
        static Project project;
        static CEProjectManager cepman;
        static string workingLevel;
        static bool topMost;

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        [SecurityPermissionAttribute(SecurityAction.Demand, Flags = SecurityPermissionFlag.ControlAppDomain)]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.ThreadException += new ThreadExceptionEventHandler(Application_UIThreadException);
            // CatchException routes UI-thread exceptions to Application_UIThreadException, while
            // exceptions on other threads reach CurrentDomain_UnhandledException; this mode must
            // be set before any window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            LicenseManager.Initialize();
            // When the license is not valid the about box is shown, and only an Abort result ends
            // startup; any other result continues.
            if (!LicenseManager.Ok)
            {
                var diag = new AboutBox();
                if (diag.ShowDialog() == DialogResult.Abort)
                {
                    return;
                }
            }

            // The main form is built in Application_Idle rather than here, so the splash can
            // appear while the loop starts.
            Application.Idle += new EventHandler(Application_Idle);

            if (args.Length == 1 && args[0].Contains(Properties.Settings.Default.ProjectFileExt)
                && File.Exists(args[0]))
            {
                argFile = args[0];
            }

            UpdatesChecker.Check(false);

            context = new ApplicationContext();
            splash = new SplashForm();
            splash.Show();
            // Processes pending messages so the splash paints before Run starts the loop.
            Application.DoEvents();

            // The context's MainForm is still null here; it is assigned later in Application_Idle,
            // and closing that form then ends the loop.
            Application.Run(context);
        }

        static void Application_Idle(object sender, EventArgs e)
        {
            if (context.MainForm == null)
            {
                // Keeps the splash visible for two seconds. Idle fires repeatedly, so
                // unsubscribing right after makes this body run only once.
                Thread.Sleep(2000);
                Application.Idle -= Application_Idle;
                // The project objects are created before the main form is constructed.
                initializeProject();
                if (splash != null)
                {
                    splash.Close();
                    splash = null;
                }
                context.MainForm = new MainForm();
                context.MainForm.Show();
            }
        }

        static void Application_UIThreadException(object sender, ThreadExceptionEventArgs e)
        {
            // Displaying and logging are each wrapped separately, so a failure in one does not
            // stop the other or the exit.
            try
            {
                // Display the exception
                showErrorMessage(e.Exception);
            }
            catch
            {
            }
            finally
            {
                try
                {
                    writeEventLog(e.Exception);
                }
                catch
                {
                }
                // The application closes after any UI-thread exception, whether or not showing or
                // logging succeeded.
                Application.Exit();
            }
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                // The cast sits inside the outer try, so Environment.Exit in finally still runs if
                // it fails.
                var ex = (Exception)e.ExceptionObject;

                try
                {
                    showErrorMessage(ex);
                }
                catch
                {
                }

                try
                {
                    writeEventLog(ex);
                }
                catch
                {
                }
            }
            finally
            {
                // The process ends with exit code 0 after an unhandled exception on any thread.
                Environment.Exit(0);
            }
        }

        static void showErrorMessage(Exception e)
        {
            var text = "V aplikaci došlo k chybě a bude ukončena.";
            var message = "Popis: " + e.Message;
            // Splitting on both newline characters makes stackTrace[0] the first frame line, which
            // is shown in parentheses below the message.
            var stackTrace = e.StackTrace.Split(Environment.NewLine.ToCharArray());
            var extra = "(" + stackTrace[0] + ")";
            MessageBox.Show(
                text + Environment.NewLine + Environment.NewLine + message + Environment.NewLine + extra,
                CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        static void writeEventLog(Exception ex)
        {
            // The source is registered under the Application log on first use, and only if it does
            // not exist yet.
            if (!EventLog.SourceExists(CommonData.AppName))
                EventLog.CreateEventSource(CommonData.AppName, "Application");

            EventLog log = new EventLog();
            log.Source = CommonData.AppName;
            log.WriteEntry(ex.Message + "\n\nStack Trace:\n" + ex.StackTrace);
        }

        public static void ShowErrorForm(Exception e, string mainMessage)
        {
            ErrorForm errorForm = new ErrorForm(e, mainMessage);
            errorForm.ShowDialog();
        }

        public static void ShowErrorForm(Exception e)
        {
            // A null main message is passed on to ErrorForm.
            ShowErrorForm(e, null);
        }

        public static CEProjectManager CEProjectManager
        {
            get { return Program.cepman; }
            set { Program.cepman = value; }
        }

        public static Project Project
        {
            get { return project; }
            set { project = value; }
        }

        public static string ProjectFile
        {
            get { return projectFile; }
            set
            {
                projectFile = value;
                title = createTitle();
                // Set after title, so FileChanged handlers raised from HasFile see the new path
                // and title. An empty or null path makes HasFile false.
                HasFile = !string.IsNullOrEmpty(value);
            }
        }

        public static String Title
        {
            get { return title; }
        }

        public static bool HasFile
        {
            get { return hasFile; }
            set
            {
                hasFile = value;
                // Each assignment raises FileChanged, even when the value is unchanged.
                onFileChanged();
            }
        }

        public static string StartupPath
        {
            get { return Application.StartupPath; }
        }

        public static string WorkingLevel
        {
            get { return Program.workingLevel; }
            set { Program.workingLevel = value; }
        }

        public static string ArgumentFile { get { return argFile; } }

        public static bool TopMost
        {
            get { return topMost; }
            set { topMost = value; }
        }

        public static event EventHandler FileChanged;

        static void initializeProject()
        {
            project = new Project();
            // The manager is built from the same Project instance that is held in project.
            cepman = new CEProjectManager(project);
        }

        static void onFileChanged()
        {
            // Raised with a null sender, since Program is static.
            if (FileChanged != null) FileChanged(null, EventArgs.Empty);
        }

        public static void ReadFile(string fileName)
        {
            // A null or missing file starts an empty project; clearing ProjectFile also raises
            // FileChanged with HasFile false.
            if (fileName == null || !File.Exists(fileName))
            {
                project = new Project();
                ProjectFile = null;
                project.MonitorOn();
                return;
            }

            Stream stream = File.OpenRead(fileName);
            try
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new ProjectBinder();
                // A type rejected by the binder throws SerializationException, which the catch
                // below turns into LongProfAppException with a message for the user.
                project = (Project)formatter.Deserialize(stream);
            }
            catch (System.Runtime.Serialization.SerializationException sex)
            {
                throw new LongProfAppException(sex.Message, "Soubor nelze otevřít. Pravděpodobně byl vytvořen ve starší verzi programu.");
            }
            finally
            {
                // Closed on success and on failure, before validation may open a dialog.
                stream.Close();
            }

            // If the user does not confirm the correction dialog, the loaded project is discarded
            // and replaced with an empty one.
            if (!validateProject())
            {
                project = new Project();
                ProjectFile = null;
                project.MonitorOn();
                return;
            }

            project.MonitorOff();
            // Marks file, templates and dictionaries as changed and gives the project a new
            // ProjectBoard. These assignments and ProjectFile are all made between MonitorOff and
            // MonitorOn.
            project.Changes = ProjectChanges.File | ProjectChanges.Templates | ProjectChanges.Dictionaries;
            project.Board = new ProjectBoard();
            // ProjectFile is set only after validation succeeds, so FileChanged, and with it the
            // recent-files list, sees only projects that passed it.
            ProjectFile = fileName;
            project.MonitorOn();
        }

        public static void ReadFile()
        {
            // Reloads the current path; with no path set this yields an empty project.
            ReadFile(Program.projectFile);
        }

        public static void WriteFile()
        {
            // Cleared before serializing, so the saved copy is stored with IsDirty false.
            project.IsDirty = false;
            BinaryFormatter formatter = new BinaryFormatter();
            // FileMode.Create replaces any existing file. The path comes from projectFile, so that
            // must be set first.
            using (Stream stream = new FileStream(Program.projectFile, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                formatter.Serialize(stream, project);
            }
        }

        /// <summary>
        /// Soubor projektu smí obsahovat jen projekt a jeho výčty; jiný typ se nenačte.
        /// </summary>
        sealed class ProjectBinder : SerializationBinder
        {
            /// <summary>
            /// Matched by full type name only; the assembly name passed to BindToType is not
            /// compared.
            /// </summary>
            static readonly Type[] types = { typeof(Project), typeof(ProjectChanges), typeof(ProjectType), typeof(Operations), typeof(Precision) };

            public override Type BindToType(string assemblyName, string typeName)
            {
                Type type = types.FirstOrDefault(t => t.FullName == typeName);
                if (type == null)
                    throw new SerializationException("Nepovolený typ v souboru projektu: " + typeName);
                return type;
            }
        }

        static bool validateProject()
        {
            ProjectErrors errors = ProjectErrors.None;

            // Each check adds its own flag, so several problems are reported together: a missing
            // template file and a missing crossing dictionary give EmptyTemplateFile |
            // EmptyCrossingFolder.
            if (!File.Exists(project.Situation))
            {
                errors |= ProjectErrors.EmptySituation;
            }

            if (!Directory.Exists(project.DestinationFolder))
            {
                errors |= ProjectErrors.EmptyDestibationFolder;
            }

            if (!File.Exists(project.TemplateFile))
            {
                errors |= ProjectErrors.EmptyTemplateFile;
            }

            if (!File.Exists(project.DictionaryOfCrossing))
            {
                errors |= ProjectErrors.EmptyCrossingFolder;
            }

            if (!File.Exists(project.DictionaryOfMaterial))
            {
                errors |= ProjectErrors.EmptyMaterialFolder;
            }

            if (!File.Exists(project.DictionaryOfAgriculture))
            {
                errors |= ProjectErrors.EmptyAgricultureFolder;
            }

            // The alternate template is checked only when the project uses it.
            if (project.UseAlternateTemplate && !FileBoxManager.ValidateAlt(project.AlternateTemplate))
            {
                errors |= ProjectErrors.EmptyAltTemplate;
            }

            if (errors != ProjectErrors.None)
            {
                MessageBox.Show("Projekt obsahuje neplatné údaje, které je nutno opravit.  ",
                    CommonData.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                var form = new ProjectForm(errors);
                // The form receives the collected flags, and the project counts as valid only if
                // the form closes with OK.
                return form.ShowDialog() == DialogResult.OK;
            }
            return true;
        }

        static string createTitle()
        {
            // A file named Road plus an extension gives the title AppName + ": Road"; a null or
            // empty path gives the new-project title.
            if (String.IsNullOrEmpty(projectFile)) return CommonData.AppName + ": nový projekt";
            return CommonData.AppName + ": " + Path.GetFileNameWithoutExtension(projectFile);
        }
    }
}
