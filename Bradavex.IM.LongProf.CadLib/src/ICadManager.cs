using System;
using System.Collections.Generic;
using Bradavex.IM.LongProf.Common;


namespace Bradavex.IM.LongProf.CadLib
{
    /// <summary>
    /// Contract between the longitudinal-profile tool and the CAD application, so callers never
    /// touch the COM automation types directly.
    /// </summary>
    public interface ICadManager
    {
        /// <summary>
        /// Raised when the CAD side is reset, so listeners can drop any state they hold about the
        /// drawing.
        /// </summary>
        event EventHandler CadReset;

        string TestUstat();
        CadState GetCadState(string fileName);
        string ActiveDesignFile();
        bool OpenDesignFile(string fileName);

        /// <summary>
        /// Gets the angle defined by the vertex and 2 points
        /// </summary>
        double ComputeAngle(Point A, Point V, Point B);
        /// <summary>
        /// Keys are points, so two entries at equal coordinates cannot both be kept.
        /// </summary>
        Dictionary<Point, string> GetDictionaryByLevelName(string levelName);
        
        Line[] GetLinesByLevelName(string levelName);
        LineWithLength[] GetLinesWithLengthByLevelName(string levelName);

        /// <summary>
        /// Takes two points rather than an element id, so the length is measured without reading
        /// the drawing.
        /// </summary>
        double GetSegmentLenght(Point startPt, Point endPt);

        Text[] GetTextsByLevelName(string levelName);

        Point[] GetCicleByLevelName(string levelName);

        /// <summary>
        /// Overload on three bare points, with no element in the drawing needed.
        /// </summary>
        bool PointIsInLine(Point pt1, Point pt2, Point pt3);

        bool PointIsInLine(Line line, Point pt);

        /// <summary>
        /// Returns true or false depending if the point belongs to the line children of the file
        /// </summary>
        /// <param name="lineId">Id of the line in the DGN file</param>
        /// <param name="pt">Point to look for</param>
        /// <param name="stationing">Stationing of the point along the line</param>
        bool PointIsInLine(int lineId, Point pt, out double stationing);

        void SelectElementByID(int id);

        void CreateErrorTags(Point point, string errorLevel);

        /// <summary>
        /// List overload of the single-point form, so a batch of markers goes on one error level.
        /// </summary>
        void CreateErrorTags(List<Point> points, string errorLevel);

        void PlaceText(string text);

        void CreateText(string text, Point origin);

        void CreateText(string text, Point startPoint, Point endPoint);

        /// <summary>
        /// The polar flag picks a different way of orienting the text between the two points.
        /// </summary>
        void CreateText(string text, Point startPoint, Point endPoint, bool polar);
        /// <summary>
        /// Dispatches the default CAD command
        /// </summary>
        void CadDefaultCommand();

        void RefreshView();

        void SendCommand(string name);

        void SendDataPoint(Point pt);

        void CreateLevel(string name, int color, int weight);

        bool LevelExists(string levelName);

        string[] GetLevelList();

        void DeleteTextsInLevels(string levelName);
        /// <summary>
        /// Gets the length of the line, if applicable of the geometric element represented by the id
        /// </summary>
        double GetLenght(int id);

        int AttachmentsCount();

        void AddAttachment(string file);

        /// <summary>
        /// The two out points bound the attachment at that index; the index runs from zero up to
        /// AttachmentsCount.
        /// </summary>
        void GetAttachmentBounds(int index, out Point ptA, out Point ptB);

        void MoveAttachment(int index, double xOffset, double yOffset);

        /// <summary>
        /// The int result is a count reported back to the caller, and the error level names where
        /// failing points are marked.
        /// </summary>
        int ConvertRelativeElevToAbsolute(string elevLevel,
                                          string terrLevel,
                                          string errorLevel);
        }
}
