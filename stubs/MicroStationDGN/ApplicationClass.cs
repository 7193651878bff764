// Zástupce CAD programu (MicroStation): aplikace, stav příkazů a vstupní fronta. Skutečný CAD
// program se nepřestavuje; aktivní výkres určuje soubor $TMPDIR/ustation/active, který zapisuje
// stubs/ustation a OpenDesignFile. Všechny objekty Application sdílejí jeden model výkresu.
using System;
using System.IO;
using System.Runtime.InteropServices;

namespace MicroStationDGN
{
    /// <summary>
    /// Stands in for MicroStation's application object. Every instance shares one active design
    /// file, chosen from the file name that OpenDesignFile records, instead of a running CAD
    /// session. Unlike MicroStation, it reports a fixed version and draws nothing on screen.
    /// </summary>
    public class ApplicationClass : Application
    {
        internal const int ByLevel = -1;

        private static DesignFileClass activeDesignFile;
        private static CommandStateClass commandState = new CommandStateClass();
        private static CadInputQueueClass cadInputQueue = new CadInputQueueClass();

        public ApplicationClass()
        {
            string fileName = ActiveFileRecord.Read();
            if (fileName == null || !File.Exists(fileName))
            {
                activeDesignFile = null;
            }
            else if (activeDesignFile == null || activeDesignFile.FullName != Path.GetFullPath(fileName))
            {
                activeDesignFile = new DesignFileClass(fileName);
            }
        }

        internal static DesignFileClass Active
        {
            get { return activeDesignFile; }
        }

        internal static CommandStateClass SharedCommandState
        {
            get { return commandState; }
        }

        public bool HasActiveDesignFile
        {
            get { return activeDesignFile != null; }
        }

        public DesignFile ActiveDesignFile
        {
            get { return activeDesignFile; }
        }

        public ModelReference ActiveModelReference
        {
            get { return activeDesignFile; }
        }

        public string Version
        {
            get { return "08.11.09.578"; }
        }

        public bool Visible { get; set; }

        public CommandState CommandState
        {
            get { return commandState; }
        }

        public CadInputQueue CadInputQueue
        {
            get { return cadInputQueue; }
        }

        /// <summary>
        /// ReadOnly and V7Action are ignored in this stub, whereas MicroStation honours them when
        /// it opens the file.
        /// </summary>
        public DesignFile OpenDesignFile(string DesignFileName, bool ReadOnly = false, MsdV7Action V7Action = MsdV7Action.msdV7ActionAskUser)
        {
            if (!File.Exists(DesignFileName))
            {
                throw new COMException("File not found: " + DesignFileName);
            }
            activeDesignFile = new DesignFileClass(DesignFileName);
            ActiveFileRecord.Write(activeDesignFile.FullName);
            return activeDesignFile;
        }

        public Point3d Point3dFromXY(double Ax, double Ay)
        {
            return new Point3d { X = Ax, Y = Ay };
        }

        public Point3d Point3dSubtract(ref Point3d Point1, ref Point3d Point2)
        {
            return new Point3d { X = Point1.X - Point2.X, Y = Point1.Y - Point2.Y, Z = Point1.Z - Point2.Z };
        }

        public double Point3dDistance(ref Point3d Point1, ref Point3d Point2)
        {
            return LineElementClass.distance(Point1, Point2);
        }

        public double Point3dPolarAngle(ref Point3d Vector)
        {
            return Math.Atan2(Vector.Y, Vector.X);
        }

        public Matrix3d Matrix3dIdentity()
        {
            return new Matrix3d
            {
                RowX = new Point3d { X = 1 },
                RowY = new Point3d { Y = 1 },
                RowZ = new Point3d { Z = 1 }
            };
        }

        public DLong DLongFromLong(int Value)
        {
            return new DLong { Low = Value };
        }

        /// <summary>
        /// This stub has an empty body, whereas MicroStation redraws every open view.
        /// </summary>
        public void RedrawAllViews(MsdDrawingMode DrawMode = MsdDrawingMode.msdDrawingModeNormal)
        {
        }

        /// <summary>
        /// SecondaryRadius, Rotation and FillMode are ignored here, so each ellipse is built from
        /// the primary radius alone. MicroStation uses all of them.
        /// </summary>
        public EllipseElement CreateEllipseElement2(_Element Template, ref Point3d Origin, double PrimaryRadius, double SecondaryRadius, ref Matrix3d Rotation, MsdFillMode FillMode = MsdFillMode.msdFillModeUseActive)
        {
            return new EllipseElementClass((Element)Template, activeDesignFile.ActiveLevel, Origin, PrimaryRadius);
        }

        /// <summary>
        /// Rotation is ignored in this stub, unlike MicroStation.
        /// </summary>
        public TextElement CreateTextElement1(_Element Template, string Text, ref Point3d Origin, ref Matrix3d Rotation)
        {
            return new TextElementClass((Element)Template, activeDesignFile.ActiveLevel, Text, Origin);
        }

        public int ByLevelColor()
        {
            return ByLevel;
        }

        public int ByLevelLineWeight()
        {
            return ByLevel;
        }

        public LineStyle ByLevelLineStyle()
        {
            return LineStylesClass.ByLevel;
        }
    }

    /// <summary>
    /// Záznam aktivního výkresu běžícího CAD programu v dočasné složce.
    /// </summary>
    internal static class ActiveFileRecord
    {
        private static string path = Path.Combine(Path.GetTempPath(), "ustation", "active");

        internal static string Read()
        {
            return File.Exists(path) ? File.ReadAllText(path).Trim() : null;
        }

        internal static void Write(string fileName)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, fileName + "\n");
        }
    }

    public class CommandStateClass : CommandState
    {
        internal IPrimitiveCommandEvents Primitive;

        public void StartPrimitive(IPrimitiveCommandEvents EventHandlers, bool WantKeyins = false)
        {
            StartDefaultCommand();
            Primitive = EventHandlers;
            Primitive.Start();
        }

        /// <summary>
        /// This stub has an empty body, whereas MicroStation starts dynamic display for the running
        /// primitive command.
        /// </summary>
        public void StartDynamics()
        {
        }

        public void StartDefaultCommand()
        {
            IPrimitiveCommandEvents primitive = Primitive;
            Primitive = null;
            if (primitive != null)
            {
                primitive.Cleanup();
            }
        }
    }

    /// <summary>
    /// Příkazy a body zadané do CAD programu. Zapisují se do deníku výkresu; LV=, LEVEL LIBRARY
    /// IMPORT, REFERENCE MERGE a PLACE BLOCK ICON mění výkres, bod při běžícím příkazu (kliknutí
    /// uživatele) dostane příkaz.
    /// </summary>
    public class CadInputQueueClass : CadInputQueue
    {
        private Point3d? blockStart;
        private bool placeBlock;

        public void SendCommand(string Command, bool TreatLikeKeyboardInput = false)
        {
            DesignFileClass model = ApplicationClass.Active;
            model.Log(Command);
            if (Command.StartsWith("LV="))
            {
                model.ActiveLevel = ((LevelsClass)model.Levels).Find(Command.Substring(3)) ?? model.ActiveLevel;
                model.Save();
                return;
            }
            placeBlock = false;
            if (Command.StartsWith("LEVEL LIBRARY IMPORT "))
            {
                model.ImportLevels(Command.Substring("LEVEL LIBRARY IMPORT ".Length));
            }
            else if (Command.StartsWith("REFERENCE MERGE "))
            {
                model.MergeAttachment(Command.Substring("REFERENCE MERGE ".Length));
            }
            else if (Command == "PLACE BLOCK ICON")
            {
                placeBlock = true;
                blockStart = null;
            }
        }

        public void SendDataPoint(ref Point3d DataPoint, object ViewSpecifier = null, int Qualifier = 0)
        {
            DesignFileClass model = ApplicationClass.Active;
            model.Log(string.Format(System.Globalization.CultureInfo.InvariantCulture, "DATAPOINT {0},{1}", DataPoint.X, DataPoint.Y));
            CommandStateClass commandState = ApplicationClass.SharedCommandState;
            if (commandState.Primitive != null)
            {
                commandState.Primitive.Dynamics(ref DataPoint, null, MsdDrawingMode.msdDrawingModeTemporary);
                commandState.Primitive.DataPoint(ref DataPoint, null);
            }
            else if (placeBlock && blockStart == null)
            {
                blockStart = DataPoint;
            }
            else if (placeBlock)
            {
                model.AddRectangle(blockStart.Value, DataPoint);
                placeBlock = false;
            }
        }
    }
}
