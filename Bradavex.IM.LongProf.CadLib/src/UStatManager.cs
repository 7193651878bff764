/*
 * Wraps a running MicroStation instance through its COM automation library to implement
 * ICadManager. It reads lines, texts and circle centres from named levels, creates text, levels
 * and error markers, and manages reference attachments. The application object lives in one field
 * that only GetCadState and OpenDesignFile assign, so one of them must run before any member that
 * reads it. The level readers share one pattern: confirm the level exists, build
 * ElementScanCriteria limited to that level and element types, then convert each scanned element
 * to the plain Line, Text or Point types. The segment length, angle and point-versus-segment and
 * point-versus-Line tests work only on Point values and do not use the application.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Bradavex.IM.LongProf.Common;

namespace Bradavex.IM.LongProf.CadLib
{
    public class UStatManager : ICadManager
    {
        /// <summary>
        /// Shared by every instance method and by PlaceTextCommand through Ustat. It is null until
        /// GetCadState reaches its design-file checks or OpenDesignFile runs.
        /// </summary>
        private MicroStationDGN.Application ustat;

        /// <summary>
        /// Builds its own Application object instead of using the field, so it needs no earlier
        /// setup call.
        /// </summary>
        public string TestUstat()
        {
            return new MicroStationDGN.Application().ActiveDesignFile.Name;
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure is returned: process count, design
        /// file present, file name match, then read-only model. On NotRunning or
        /// MoreThenOneIsRunning the field is not touched, so it keeps whatever it held before.
        /// </summary>
        public CadState GetCadState(string fileName)
        {
            int countOfUstations = getCountOfUstats();

            if (countOfUstations == 0)
            {
                return CadState.NotRunning;
            }
            if (countOfUstations > 1)
            {
                return CadState.MoreThenOneIsRunning;
            }
            // Assigned only after exactly one matching process was counted.
            ustat = new MicroStationDGN.Application();

            if (!ustat.HasActiveDesignFile)
            {
                return CadState.NotLoadDesignFiles;
            }
            // Case-insensitive, because both full paths are upper-cased. A null fileName skips
            // this check, so any loaded file is accepted.
            if (fileName != null && ustat.ActiveDesignFile.FullName.ToUpper() != fileName.ToUpper())
            {
                return CadState.AnotherDesignFileLoaded;
            }
            if (ustat.ActiveModelReference.IsReadOnly)
            {
                return CadState.ModelReferenceIsReadOnly;
            }
            return CadState.Ready;
        }

        /// <summary>
        /// Returns null when no design file is open. Needs the field to have been set first.
        /// </summary>
        public string ActiveDesignFile()
        {
            if (ustat.HasActiveDesignFile)
            {
                return ustat.ActiveDesignFile.FullName;
            }
            return null;
        }

        /// <summary>
        /// Replaces the field with a new Application, makes it visible and opens the file with
        /// read-only off, upgrading V7 files to V8. Only a COMException becomes false. Any other
        /// exception propagates to the caller.
        /// </summary>
        public bool OpenDesignFile(string fileName)
        {
            try
            {
                ustat = new MicroStationDGN.Application();
                ustat.Visible = true;
                ustat.OpenDesignFile(fileName, false, MicroStationDGN.MsdV7Action.msdV7ActionUpgradeToV8);
                return true;
            }
            catch (System.Runtime.InteropServices.COMException)
            {
                return false;
            }
        }

        /// <summary>
        /// Output order follows the scan order. A missing level throws LongProfAppException from
        /// the scan helper before any conversion runs.
        /// </summary>
        public Line[] GetLinesByLevelName(string levelName)
        {
            MicroStationDGN.LineElement[] lineElement = getLineElementsByLevelName(levelName);

            Line[] retVal = new Line[lineElement.Length];
            for (int i = 0; i < lineElement.Length; i++)
            {
                retVal[i] = convertUstatLineToLine(lineElement[i]);
            }
            return retVal;
        }

        /// <summary>
        /// Same scan as GetLinesByLevelName, but each result also carries the element's own Length
        /// as reported by MicroStation.
        /// </summary>
        public LineWithLength[] GetLinesWithLengthByLevelName(string levelName)
        {
            MicroStationDGN.LineElement[] lineElement = getLineElementsByLevelName(levelName);

            LineWithLength[] retVal = new LineWithLength[lineElement.Length];
            for (int i = 0; i < lineElement.Length; i++)
            {
                retVal[i] = convertUstatLineToLineWithLength(lineElement[i]);
            }
            return retVal;
        }

        /// <summary>
        /// Z is dropped and the origin is rounded to three decimals by Point. Text nodes arrive as
        /// one element carrying their merged text.
        /// </summary>
        public Text[] GetTextsByLevelName(string levelName)
        {
            MicroStationDGN.TextElement[] textElement = getTextElementsByLevelName(levelName);

            Text[] retVal = new Text[textElement.Length];
            for (int i = 0; i < textElement.Length; i++)
            {
                MicroStationDGN.TextElement textEl = textElement[i];
                MicroStationDGN.Point3d origin = textEl.Origin;

                retVal[i] = new Text(new Point(origin.X, origin.Y), textEl.Text);
            }
            return retVal;
        }

        /// <summary>
        /// Collects the centre of every ellipse on the level, circles included. Unlike the text
        /// scans, no element-class filter is set here.
        /// </summary>
        public Point[] GetCicleByLevelName(string levelName)
        {
            if (!levelExists(levelName))
            {
                throw new LongProfAppException("Vrstva " + levelName + " nebyla nalezena.  ");
            }

            MicroStationDGN.Level level = ustat.ActiveModelReference.Levels[levelName];

            MicroStationDGN.ElementScanCriteria evaluator = new MicroStationDGN.ElementScanCriteria();
            evaluator.ExcludeAllLevels();
            evaluator.IncludeLevel(level);
            evaluator.ExcludeAllTypes();
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeEllipse);

            var enumerator = ustat.ActiveModelReference.Scan(evaluator);

            List<Point> points = new List<Point>();
            while (enumerator.MoveNext())
            {
                // The cast holds because the criteria admit only the ellipse type.
                MicroStationDGN.Point3d point = ((MicroStationDGN.EllipseElement)enumerator.Current).CenterPoint;
                points.Add(new Point(point.X, point.Y));
            }
            return points.ToArray();
        }

        /// <summary>
        /// Maps each text's origin to its string for lookup by position.
        /// </summary>
        public Dictionary<Point, string> GetDictionaryByLevelName(string levelName)
        {
            MicroStationDGN.TextElement[] textElements = getTextElementsByLevelName(levelName);

            Dictionary<Point, string> retVal = new Dictionary<Point, string>();
            for (int i = 0; i < textElements.Length; i++)
            {
                MicroStationDGN.TextElement textEl = textElements[i];
                MicroStationDGN.Point3d origin = textEl.Origin;

                Point pt = new Point(origin.X, origin.Y);

                try
                {
                    // Points compare by their two-decimal text, so two texts whose origins round
                    // to the same 0.01 position collide here. Dictionary.Add then throws
                    // ArgumentException, which is reported with the second text's value.
                    retVal.Add(pt, textEl.Text);
                }
                catch (ArgumentException)
                {
                    throw new LongProfAppException("Duplicitní text: " + textEl.Text);
                }
            }
            return retVal;
        }

        /// <summary>
        /// Plain Euclidean distance. For example, (0,0) to (3,4) gives 5.
        /// </summary>
        public double GetSegmentLenght(Point startPt, Point endPt)
        {
            double dx = endPt.X - startPt.X;
            double dy = endPt.Y - startPt.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }

        /// <summary>
        /// Returns degrees in the range 0 to 360, measured at V between direction A→V and direction
        /// V→B, offset by 180 so a straight continuation gives 180. Example with A(0,0) and V(1,0):
        /// B(1,1) gives 180+90−0 = 270. B(1,−1) gives 180+270 = 450, which wraps to 90.
        /// </summary>
        public double ComputeAngle(Point A, Point V, Point B)
        {
            double dx = V.X - A.X;
            double dy = V.Y - A.Y;
            double ang1 = getPolarAngle(dx, dy);
            dx = B.X - V.X;
            dy = B.Y - V.Y;
            double ang2 = getPolarAngle(dx, dy);

            // ang1 and ang2 both lie in [0,360), so this sum lies between −180 and 540. A single
            // wrap in either direction brings it back into range.
            double retVal = 180 + ang2 - ang1;

            if (retVal < 0)
            {
                retVal = 360 + retVal;
            }
            else if (retVal > 360)
            {
                retVal -= 360;
            }

            return retVal;
        }

        /// <summary>
        /// Tests whether pt3 lies on the segment pt1–pt2. Horizontal and vertical segments compare
        /// coordinates exactly and exclude the endpoints. Oblique segments use a tolerance band and
        /// a length check that does admit the endpoints.
        /// </summary>
        public bool PointIsInLine(Point pt1, Point pt2, Point pt3)
        {
            // Raw double equality is used here, not Point equality, so a difference of 0.001
            // already makes a segment non-horizontal.
            if (pt1.Y == pt2.Y)
            {
                if (pt3.Y != pt1.Y)
                {
                    return false;
                }
                if (pt1.X < pt2.X)
                {
                    // Strict comparisons mean pt3 equal to either endpoint returns false in this
                    // branch.
                    return pt3.X > pt1.X && pt3.X < pt2.X;
                }
                else
                {
                    return pt3.X < pt1.X && pt3.X > pt2.X;
                }
            }
            else if (pt1.X == pt2.X)
            {
                if (pt3.X != pt1.X)
                {
                    return false;
                }
                if (pt1.Y < pt2.Y)
                {
                    return pt3.Y > pt1.Y && pt3.Y < pt2.Y;
                }
                else
                {
                    return pt3.Y < pt1.Y && pt3.Y > pt2.Y;
                }
            }
            else
            {
                // Direction vector of the segment. Because it is built with the Point constructor,
                // its components are rounded to three decimals.
                Point pt = new Point(pt2.X - pt1.X, pt2.Y - pt1.Y);
                // Swapping the components and then negating one gives a vector perpendicular to
                // the direction. For direction (dx,dy), the result is (−dy,dx) when dy<0 and
                // (dy,−dx) otherwise.
                Point n = new Point(pt.Y, pt.X);
                if (n.X < 0)
                {
                    n.X = n.X * -1;
                }
                else
                {
                    n.Y = n.Y * -1;
                }
                // Guards against a zero coefficient. That can only happen here if a coordinate
                // difference rounded to 0 when pt was built.
                double A = n.X == 0 ? 1 : n.X;
                double B = n.Y == 0 ? 1 : n.Y;
                // Chooses C so that the line A·x + B·y + C = 0 passes through pt2.
                double C = (A * pt2.X + B * pt2.Y) * -1;
                // z is the perpendicular offset of pt3 multiplied by the normal's length, which
                // equals the segment length. The 0.1 band therefore narrows for longer segments,
                // to about 0.007 of distance on a segment 14.1 long. Example: pt1(0,0), pt2(10,10)
                // and pt3(5,5) give A=10, B=−10, C=0 and z=0.
                double z = (A * pt3.X + B * pt3.Y) + C;

                bool retVal = z > -0.1 && z < 0.1;
                if (retVal)
                {
                    double l1 = GetSegmentLenght(pt1, pt2);
                    double l2 = GetSegmentLenght(pt1, pt3);
                    double l3 = GetSegmentLenght(pt2, pt3);
                    // Keeps pt3 within the segment's extent: neither endpoint may be farther from
                    // pt3 than the segment is long. For pt3(5,5) on (0,0)–(10,10), l2 = l3 = 7.07
                    // and l1 = 14.14, so the test passes.
                    retVal = l2 <= l1 && l3 <= l1;
                }
                return retVal;
            }
        }

        /// <summary>
        /// Requires Vertices to be set. A vertex match is checked first, using two-decimal Point
        /// equality, so every vertex counts as on the line. Then each consecutive pair of vertices
        /// is tested as a segment.
        /// </summary>
        public bool PointIsInLine(Line line, Point pt)
        {
            foreach (Point linePt in line.Vertices)
            {
                if (linePt == pt)
                {
                    return true;
                }    
            }

            for (int i = 0; i < line.Vertices.Length - 1; i++)
            {
                if (PointIsInLine(line.Vertices[i], line.Vertices[i + 1], pt))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Projects pt perpendicularly onto the element with the given id. Within 0.001 of the
        /// projection, the point counts as on the line, and stationing is the distance along the
        /// element to that projection. Otherwise stationing is −1. Line.Id holds only the ID's low
        /// part, which is turned back into a DLong here.
        /// </summary>
        public bool PointIsInLine(int lineId, Point pt, out double stationing)
        {
            MicroStationDGN.DLong ustatLineId = ustat.DLongFromLong(lineId);
            MicroStationDGN.LineElement lineElement = (MicroStationDGN.LineElement)ustat.ActiveModelReference.GetElementByID(ref ustatLineId);

            MicroStationDGN.Point3d p = ustat.Point3dFromXY(pt.X, pt.Y);
            MicroStationDGN.Matrix3d m = ustat.Matrix3dIdentity();
            MicroStationDGN.Point3d point = lineElement.ProjectPointOnPerpendicular(ref p, ref m);

            if (ustat.Point3dDistance(ref p, ref point) < 0.001)
            {
                stationing = lineElement.DistanceAtPoint(ref point);
                return true;
            }
            else
            {
                stationing = -1;
                return false;
            }
        }

        /// <summary>
        /// Each point is converted with Z set to 0 and marked with a radius-1 circle on errorLevel.
        /// The level is created if it is missing.
        /// </summary>
        public void CreateErrorTags(List<Point> points, string errorLevel)
        {
            createErrorEllipse(convertPointToUstatPoint3d(points), errorLevel);
        }

        public void CreateErrorTags(Point point, string errorLevel)
        {
            createErrorEllipse(convertPointToUstatPoint3d(point), errorLevel);
        }

        /// <summary>
        /// Searches the design file's levels, whereas the private levelExists used by the scans
        /// searches the active model reference's levels. Both use exact, case-sensitive names.
        /// </summary>
        public bool LevelExists(string levelName)
        {
            foreach (MicroStationDGN.Level l in ustat.ActiveDesignFile.Levels)
            {
                if (l.Name == levelName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// If a level with that name already exists, it is returned untouched, and color and weight
        /// are not applied.
        /// </summary>
        public void CreateLevel(string name, int color, int weight)
        {
            getOrCreateLevel(name, color, weight);
        }

        public void SelectElementByID(int id)
        {
            MicroStationDGN.DLong ustatId = ustat.DLongFromLong(id);
            MicroStationDGN.Element element = ustat.ActiveModelReference.GetElementByID(ref ustatId);

            ustat.ActiveModelReference.SelectElement(element, true);
        }

        /// <summary>
        /// Versions whose string contains "08.11" use the interactive PlaceTextCommand. Any other
        /// version receives a PLACE TEXT key-in with the text appended after the semicolon.
        /// </summary>
        public void PlaceText(string text)
        {
            if (ustat.Version.Contains("08.11"))
            {
                PlaceTextCommand placeTextCommand = new PlaceTextCommand(this);
                placeTextCommand.Text = text;

                ustat.CommandState.StartPrimitive(placeTextCommand, false);
            }
            else
            {
                ustat.CadInputQueue.SendCommand("PLACE TEXT;" + text, false);
            }
        }

        /// <summary>
        /// Places unrotated text with its origin at the given point.
        /// </summary>
        public void CreateText(string text, Point origin)
        {
            MicroStationDGN.Point3d pt = ustat.Point3dFromXY(origin.X, origin.Y);
            MicroStationDGN.Matrix3d m = ustat.Matrix3dIdentity();

            MicroStationDGN.TextElement textElement = ustat.CreateTextElement1(null, text, ref pt, ref m);
            ustat.ActiveModelReference.AddElement(textElement);
            // Rewrite follows AddElement, and the element is then redrawn so it shows without a
            // view refresh.
            textElement.Rewrite();
            textElement.Redraw(MicroStationDGN.MsdDrawingMode.msdDrawingModeNormal);
        }

        /// <summary>
        /// Rotates the text about its origin to run from startPoint toward endPoint. The angle is
        /// in radians from getAngle. For example, (0,0) to (0,1) gives π/2.
        /// </summary>
        public void CreateText(string text, Point startPoint, Point endPoint)
        {
            MicroStationDGN.Point3d pt = ustat.Point3dFromXY(startPoint.X, startPoint.Y);
            MicroStationDGN.Matrix3d m = ustat.Matrix3dIdentity();

            MicroStationDGN.TextElement textElement = ustat.CreateTextElement1(null, text, ref pt, ref m);
            textElement.RotateAboutZ(ref pt, getAngle(startPoint, endPoint));
            ustat.ActiveModelReference.AddElement(textElement);
            textElement.Rewrite();
            textElement.Redraw(MicroStationDGN.MsdDrawingMode.msdDrawingModeNormal);
        }

        public void CreateText(string text, Point startPoint, Point endPoint, bool polar)
        {
            MicroStationDGN.Point3d pt1 = ustat.Point3dFromXY(startPoint.X, startPoint.Y);
            MicroStationDGN.Point3d pt2 = ustat.Point3dFromXY(endPoint.X, endPoint.Y);
            MicroStationDGN.Point3d diff = ustat.Point3dSubtract(ref pt2, ref pt1);
            // The polar angle may come back negative. It is normalised into the range 0 to 2π
            // below.
            double z = ustat.Point3dPolarAngle(ref diff);
            if (z < 0)
            {
                z = 2 * Math.PI + z;
            }
            MicroStationDGN.Matrix3d m = ustat.Matrix3dIdentity();

            MicroStationDGN.TextElement textElement = ustat.CreateTextElement1(null, text, ref pt1, ref m);
            textElement.RotateAboutZ(ref pt1, z);
            // An extra quarter turn after aligning with the segment, so the text ends up
            // perpendicular to it. For (0,0) to (1,0), z is 0 and the total rotation is π/2.
            textElement.RotateAboutZ(ref pt1, Math.PI / 2);
            ustat.ActiveModelReference.AddElement(textElement);
            textElement.Rewrite();
            textElement.Redraw(MicroStationDGN.MsdDrawingMode.msdDrawingModeNormal);
        }

        public void CadDefaultCommand()
        {
            ustat.CommandState.StartDefaultCommand();
        }

        public void RefreshView()
        {
            ustat.RedrawAllViews(MicroStationDGN.MsdDrawingMode.msdDrawingModeNormal);
        }

        public void SendCommand(string name)
        {
            ustat.CadInputQueue.SendCommand(name, false);
        }

        /// <summary>
        /// Removes every primary-class text and text node on the level. A missing level throws
        /// LongProfAppException before any element is touched.
        /// </summary>
        public void DeleteTextsInLevels(string levelName)
        {
            if (!levelExists(levelName))
            {
                throw new LongProfAppException("Vrstva " + levelName + " nebyla nalezena.  ");
            }

            MicroStationDGN.Level textLevel = ustat.ActiveModelReference.Levels[levelName];

            MicroStationDGN.ElementScanCriteria evaluator = new MicroStationDGN.ElementScanCriteria();
            evaluator.ExcludeAllClasses();
            evaluator.IncludeClass(MicroStationDGN.MsdElementClass.msdElementClassPrimary);
            evaluator.ExcludeAllLevels();
            evaluator.IncludeLevel(textLevel);
            evaluator.ExcludeAllTypes();
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeText);
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeTextNode);

            var enumerator = ustat.ActiveModelReference.Scan(evaluator);

            while (enumerator.MoveNext())
            {
                if (enumerator.Current.IsTextElement)
                {
                    ustat.ActiveModelReference.RemoveElement(enumerator.Current);
                }
                else if (enumerator.Current.IsTextNodeElement)
                {
                    MicroStationDGN.TextNodeElement node = enumerator.Current.AsTextNodeElement;
                    // The node's text lines are cleared before the node itself is removed.
                    node.DeleteAllTextLines();
                    ustat.ActiveModelReference.RemoveElement(node);
                }
            }
        }

        /// <summary>
        /// Names come from the design file's levels, sorted with the default string comparer.
        /// </summary>
        public string[] GetLevelList()
        {
            List<string> retVal = new List<string>();

            foreach (MicroStationDGN.Level l in ustat.ActiveDesignFile.Levels)
            {
                retVal.Add(l.Name);
            }
            retVal.Sort();
            return retVal.ToArray();
        }

        /// <summary>
        /// Returns 0 when the element is not a line element, instead of throwing.
        /// </summary>
        public double GetLenght(int id)
        {
            MicroStationDGN.DLong ustatId = ustat.DLongFromLong(id);
            MicroStationDGN.Element element = ustat.ActiveModelReference.GetElementByID(ref ustatId);

            if (!element.IsLineElement)
            {
                return 0;
            }

            return element.AsLineElement.Length;
        }

        /// <summary>
        /// Attaches at the origin. A COM error becomes an application error; "Duplicate logical"
        /// gets its own message.
        /// </summary>
        public void AddAttachment(string file)
        {
            MicroStationDGN.Point3d pt = ustat.Point3dFromXY(0, 0);
            try
            {
                ustat.ActiveModelReference.Attachments.Add(file, "Default", string.Empty, string.Empty, ref pt, ref pt, true, true);
            }
            catch (System.Runtime.InteropServices.COMException ex)
            {
                if (ex.Message == "Duplicate logical")
                {
                    throw new LongProfAppException("Duplicitní soubor " + file, "Při této operaci nelze připojit soubor, který je již připojen");
                }
                throw new LongProfAppException("Soubor " + file + " nelze připojit: " + ex.Message);
            }
        }

        public int AttachmentsCount()
        {
            return ustat.ActiveModelReference.Attachments.Count;
        }

        /// <summary>
        /// Returns the bounding box of the line and line-string vertices in one attachment. ptA is
        /// the top-left corner (min X, max Y) and ptB the bottom-right (max X, min Y). Both start
        /// inverted at ±1,000,000, so the first vertex replaces them. With no line elements, the
        /// inverted start values are returned unchanged. A coordinate beyond ±1,000,000 on the far
        /// side leaves a start value in place.
        /// </summary>
        public void GetAttachmentBounds(int index, out Point ptA, out Point ptB)
        {
            ptA = new Point(1000000, -1000000);
            ptB = new Point(-1000000, 1000000);

            MicroStationDGN.ElementScanCriteria evaluator = new MicroStationDGN.ElementScanCriteria();
            evaluator.ExcludeAllTypes();
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeLine);
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeLineString);
            var enumerator = ustat.ActiveModelReference.Attachments[index].Scan(evaluator);
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.IsLineElement)
                {
                    foreach (MicroStationDGN.Point3d pt in enumerator.Current.AsLineElement.GetVertices())
                    {
                        // These are setter writes, so the bounds keep the full unrounded vertex
                        // coordinates.
                        ptA.X = Math.Min(ptA.X, pt.X);
                        ptA.Y = Math.Max(ptA.Y, pt.Y);
                        ptB.X = Math.Max(ptB.X, pt.X);
                        ptB.Y = Math.Min(ptB.Y, pt.Y);
                    }
                }
            }
        }

        public void MoveAttachment(int index, double xOffset, double yOffset)
        {
            MicroStationDGN.Point3d offset = ustat.Point3dFromXY(xOffset, yOffset );
            // The attachment is moved and then rewritten, so the new offset is stored in the file.
            ustat.ActiveModelReference.Attachments[index].Move(ref offset, false);
            ustat.ActiveModelReference.Attachments[index].Rewrite();
        }

        public void SendDataPoint(Point pt)
        {
            MicroStationDGN.Point3d ustatPoint= ustat.Point3dFromXY(pt.X, pt.Y);
            ustat.CadInputQueue.SendDataPoint(ref ustatPoint, 1, 1);
        }

        /// <summary>
        /// Each elevation text starting with "-" is a relative value. It is replaced by the sum of
        /// that value and the terrain text at the same origin, matched in X and Y after rounding
        /// both to three decimals. Example: terrain parsed as 245.30 and elevation as −1.25 give
        /// the new text "244.05". Elevations with no match get an error circle on errorLevel. The
        /// return value is their count. Texts not starting with "-" are left alone.
        /// </summary>
        public int ConvertRelativeElevToAbsolute(string elevLevel, string terrLevel, string errorLevel)
        {
            MicroStationDGN.TextElement[] elevations = getTextElementsByLevelName(elevLevel);
            MicroStationDGN.TextElement[] terrains = getTextElementsByLevelName(terrLevel);

            List<MicroStationDGN.Point3d> errorItems = new List<MicroStationDGN.Point3d>();
            int numberOfErrors = 0;
            foreach (MicroStationDGN.TextElement elev in elevations)
            {
                if (elev.Text.StartsWith("-"))
                {
                    bool found = false;
                    foreach (MicroStationDGN.TextElement terr in terrains)
                    {
                        if (Math.Round(elev.Origin.X, 3) == Math.Round(terr.Origin.X, 3) && Math.Round(elev.Origin.Y, 3) == Math.Round(terr.Origin.Y, 3))
                        {
                            double terrVal = TextParser.ParseDouble(terr.Text);
                            double elevVal = TextParser.ParseDouble(elev.Text);
                            double newVal = terrVal + elevVal;

                            elev.Text = newVal.ToString("0.00");
                            elev.Rewrite();
                            found = true;
                            // Only the first matching terrain text is used.
                            break;
                        }
                    }
                    if (!found)
                    {
                        errorItems.Add(elev.Origin);
                        numberOfErrors++;
                    }
                }
            }

            // Error markers are all drawn in one call after the scan, and only when at least one
            // elevation had no match.
            if (numberOfErrors != 0)
            {
                createErrorEllipse(errorItems, errorLevel);
            }

            return numberOfErrors;
        }

        /// <summary>
        /// Raised when PlaceTextCommand is reset, through OnCadReset.
        /// </summary>
        public event EventHandler CadReset;

        /// <summary>
        /// The null test makes this a no-op when there are no subscribers.
        /// </summary>
        public void OnCadReset()
        {
            if (CadReset != null)
            {
                CadReset(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Exposed to PlaceTextCommand so the command can drive the same application instance.
        /// </summary>
        internal MicroStationDGN.Application Ustat
        {
            get { return ustat; }
        }

        /// <summary>
        /// Counts processes whose name is exactly "ustation" or "microstation", compared
        /// case-sensitively. GetCadState uses this count to refuse zero or several instances.
        /// </summary>
        private int getCountOfUstats()
        {
            System.Diagnostics.Process[] processes = System.Diagnostics.Process.GetProcesses();
            int retVal = 0;
            foreach (System.Diagnostics.Process process in processes)
            {
                if (process.ProcessName == "ustation" || process.ProcessName == "microstation")
                {
                    retVal++;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Returns both lines and line strings from the named level, as LineElement, in scan order.
        /// </summary>
        private MicroStationDGN.LineElement[] getLineElementsByLevelName(string levelName)
        {
            if (!levelExists(levelName))
            {
                throw new LongProfAppException("Vrstva " + levelName + " nebyla nalezena.  ");
            }

            List<MicroStationDGN.LineElement> lines = new List<MicroStationDGN.LineElement>();
            
            // The level is looked up on the active model reference, matching where levelExists
            // searched.
            MicroStationDGN.Level lineLevel = ustat.ActiveModelReference.Levels[levelName];

            MicroStationDGN.ElementScanCriteria evaluator = new MicroStationDGN.ElementScanCriteria();
            evaluator.ExcludeAllLevels();
            evaluator.IncludeLevel(lineLevel);
            evaluator.ExcludeAllTypes();
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeLine);
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeLineString);

            var enumerator = ustat.ActiveModelReference.Scan(evaluator);

            while (enumerator.MoveNext())
            {
                lines.Add((MicroStationDGN.LineElement)enumerator.Current);
            }
            return lines.ToArray();
        }

        private Line convertUstatLineToLine(MicroStationDGN.LineElement ustatLine)
        {
            // The id keeps only the element ID's low part.
            Line retVal = new Line(ustatLine.ID.Low);

            MicroStationDGN.Point3d[] ustatPoints = getVertices(ustatLine);
            retVal.Vertices = new Point[ustatPoints.Length];

            for (int i = 0; i < ustatPoints.Length; i++) {
                MicroStationDGN.Point3d pt = ustatPoints[i];
                // Z is dropped, and X and Y are rounded to three decimals by the Point
                // constructor.
                retVal.Vertices[i] = new Point(pt.X, pt.Y);
            }
            return retVal;
        }

        private LineWithLength convertUstatLineToLineWithLength(MicroStationDGN.LineElement lineElement)
        {
            Line line = convertUstatLineToLine(lineElement);
            LineWithLength retVal = new LineWithLength(line);
            retVal.Length = lineElement.Length;
            return retVal;
        }

        /// <summary>
        /// Collects primary-class texts from the level. Each text node becomes a single element:
        /// its first sub-element, whose Text has the text of every later non-empty text sub-element
        /// appended with no separator. The merge changes only the in-memory element, since nothing
        /// is rewritten here.
        /// </summary>
        private MicroStationDGN.TextElement[] getTextElementsByLevelName(string levelName)
        {
            if (!levelExists(levelName))
            {
                throw new LongProfAppException("Vrstva " + levelName + " nebyla nalezena.  ");
            }

            List<MicroStationDGN.TextElement> textElements = new List<MicroStationDGN.TextElement>();

            MicroStationDGN.Level textLevel = ustat.ActiveModelReference.Levels[levelName];

            MicroStationDGN.ElementScanCriteria evaluator = new MicroStationDGN.ElementScanCriteria();
            evaluator.ExcludeAllClasses();
            evaluator.IncludeClass(MicroStationDGN.MsdElementClass.msdElementClassPrimary);
            evaluator.ExcludeAllLevels();
            evaluator.IncludeLevel(textLevel);
            evaluator.ExcludeAllTypes();
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeText);
            evaluator.IncludeType(MicroStationDGN.MsdElementType.msdElementTypeTextNode);

            var enumerator = ustat.ActiveModelReference.Scan(evaluator);
            
            while (enumerator.MoveNext())
            {
                if (enumerator.Current.IsTextElement)
                {
                    textElements.Add((MicroStationDGN.TextElement)enumerator.Current);
                }
                else if (enumerator.Current.IsTextNodeElement)
                {
                    var subEnum = enumerator.Current.AsTextNodeElement.GetSubElements();
                    // The node must have at least one sub-element, and that first one must be a
                    // text element, for this cast to hold.
                    subEnum.MoveNext();
                    MicroStationDGN.TextElement textElement = (MicroStationDGN.TextElement)subEnum.Current;

                    while (subEnum.MoveNext())
                    {
                        if (subEnum.Current.IsTextElement)
                        {
                            MicroStationDGN.TextElement tmp = (MicroStationDGN.TextElement)subEnum.Current;
                            if (tmp.Text.Length != 0)
                            {
                                textElement.Text += tmp.Text;
                            }
                        }
                    }
                    textElements.Add(textElement);
                }
            }
            return textElements.ToArray();
        }

        /// <summary>
        /// Converts a direction to degrees in [0,360). For example, (0,−1) gives −90, which becomes
        /// 270.
        /// </summary>
        private double getPolarAngle(double x, double y)
        {
            double retVal = Math.Atan2(y, x) * 180 / Math.PI;
            return retVal >= 0 ? retVal : 360 + retVal;
        }

        /// <summary>
        /// Returns radians in the range −π to π, not normalised. CreateText passes this value
        /// directly as the rotation.
        /// </summary>
        private double getAngle(Point startPt, Point endPt)
        {
            return Math.Atan2(endPt.Y - startPt.Y, endPt.X - startPt.X);
        }

        private List<MicroStationDGN.Point3d> convertPointToUstatPoint3d(List<Point> points)
        {
            List <MicroStationDGN.Point3d> retVal = new List<MicroStationDGN.Point3d>();

            foreach (var item in points)
            {
                retVal.Add(convertPointToUstatPoint3d(item));
            }
            return retVal;
        }

        private MicroStationDGN.Point3d convertPointToUstatPoint3d(Point pt)
        {
            return ustat.Point3dFromXY(pt.X, pt.Y);
        }

        /// <summary>
        /// Builds a radius-1 template ellipse at the origin on the error level, with ByLevel color,
        /// style and weight. The template is not added to the model. Each point then gets a copy
        /// created from that template, centred on the point, which is added, redrawn and rewritten.
        /// </summary>
        private void createErrorEllipse(List<MicroStationDGN.Point3d> points, string errorTagsLevel)
        {
            MicroStationDGN.Point3d pt = ustat.Point3dFromXY(0, 0);
            MicroStationDGN.Matrix3d m = ustat.Matrix3dIdentity();

            MicroStationDGN.EllipseElement symbol = ustat.CreateEllipseElement2 (null, ref pt, 1, 1, ref m, MicroStationDGN.MsdFillMode.msdFillModeNotFilled);
            // A missing error level is created with color 4 and weight 5. An existing level keeps
            // its own settings.
            symbol.Level = getOrCreateLevel(errorTagsLevel, 4, 5);
            symbol.Color = ustat.ByLevelColor();
            symbol.LineStyle = ustat.ByLevelLineStyle();
            symbol.LineWeight = ustat.ByLevelLineWeight();

            foreach (var item in points)
            {
                MicroStationDGN.Point3d pt2 = item;
                MicroStationDGN.EllipseElement error = ustat.CreateEllipseElement2(symbol, ref pt2, 1, 1, ref m, MicroStationDGN.MsdFillMode.msdFillModeNotFilled);
                ustat.ActiveModelReference.AddElement(error);
                error.Redraw(MicroStationDGN.MsdDrawingMode.msdDrawingModeNormal);
                error.Rewrite();
            }
        }

        /// <summary>
        /// Single-point form of the method above, with the same template and level rules.
        /// </summary>
        private void createErrorEllipse(MicroStationDGN.Point3d point, string errorTagsLevel)
        {
            MicroStationDGN.Point3d pt = ustat.Point3dFromXY(0, 0);
            MicroStationDGN.Matrix3d m = ustat.Matrix3dIdentity();

            MicroStationDGN.EllipseElement symbol = ustat.CreateEllipseElement2(null, ref pt, 1, 1, ref m, MicroStationDGN.MsdFillMode.msdFillModeNotFilled);
            symbol.Level = getOrCreateLevel(errorTagsLevel, 4, 5);
            symbol.Color = ustat.ByLevelColor();
            symbol.LineStyle = ustat.ByLevelLineStyle();
            symbol.LineWeight = ustat.ByLevelLineWeight();

            MicroStationDGN.EllipseElement error = ustat.CreateEllipseElement2(symbol, ref point, 1, 1, ref m, MicroStationDGN.MsdFillMode.msdFillModeNotFilled);
            ustat.ActiveModelReference.AddElement(error);
            error.Redraw(MicroStationDGN.MsdDrawingMode.msdDrawingModeNormal);
            error.Rewrite();
        }

        /// <summary>
        /// Returns an existing level unchanged on an exact, case-sensitive name match in the design
        /// file. Otherwise it adds a level with the given color, LineStyles[1] and weight, all
        /// overrides off. The level table is then rewritten so the new level is stored.
        /// </summary>
        private MicroStationDGN.Level getOrCreateLevel(string name, int color, int weight)
        {
            MicroStationDGN.LineStyle lineStyle;
            foreach (MicroStationDGN.Level l in ustat.ActiveDesignFile.Levels)
            {
                if (l.Name == name)
                {
                    return l;
                }
            }

            MicroStationDGN.Level retVal = ustat.ActiveDesignFile.AddNewLevel(name);
            retVal.ElementColor = color;
            lineStyle = ustat.ActiveDesignFile.LineStyles[1];
            retVal.ElementLineStyle = lineStyle;
            retVal.ElementLineWeight = weight;
            retVal.UsingOverrideColor = false;
            retVal.UsingOverrideLineStyle = false;
            retVal.UsingOverrideLineWeight = false;
            ustat.ActiveDesignFile.Levels.Rewrite();
            return retVal;
        }

        /// <summary>
        /// Used before each Levels[levelName] lookup, so a missing level is reported as a
        /// LongProfAppException first.
        /// </summary>
        private bool levelExists(string levelName)
        {
            foreach (MicroStationDGN.Level l in ustat.ActiveModelReference.Levels)
            {
                if (l.Name == levelName)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reads vertices through the vertex-list view, which serves both lines and line strings.
        /// </summary>
        private MicroStationDGN.Point3d[] getVertices(MicroStationDGN.LineElement line)
        {
            return line.AsVertexList.GetVertices();
        }
    }
}
