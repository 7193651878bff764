// Zástupce CAD programu (MicroStation): interop rozhraní, která CadLib volá a první verze
// zdrojů neobsahuje. Jen členy, které projekt volá; skutečný CAD program se nepřestavuje.
using System.Collections;
using System.Runtime.InteropServices;

namespace MicroStationDGN
{
    [ComImport, Guid("DD0B3F5A-E246-4944-A3F8-EB55FE7C8CAC"), CoClass(typeof(ApplicationClass))]
    public interface Application : _Application
    {
    }

    public interface DesignFile
    {
        string Name { get; }
        string FullName { get; }
        Levels Levels { get; }
        LineStyles LineStyles { get; }
        Level AddNewLevel(string LevelName);
    }

    public interface ModelReference : _ModelReference
    {
    }

    public interface Levels : IEnumerable
    {
        Level this[object Index] { get; }
        void Rewrite();
    }

    public interface Level
    {
        string Name { get; }
        int ElementColor { get; set; }
        LineStyle ElementLineStyle { get; set; }
        int ElementLineWeight { get; set; }
        bool UsingOverrideColor { get; set; }
        bool UsingOverrideLineStyle { get; set; }
        bool UsingOverrideLineWeight { get; set; }
    }

    public interface LineStyles
    {
        LineStyle this[object Index] { get; }
    }

    public interface LineStyle
    {
        string Name { get; }
    }

    public interface Attachments
    {
        Attachment this[object Index] { get; }
        int Count { get; }
        Attachment Add(string FileSpecification, string ModelName, string LogicalName, string Description, ref Point3d MasterOrigin, ref Point3d ReferenceOrigin, bool TrueScale, bool DisplayImmediately);
    }

    public interface Attachment : _Attachment
    {
    }

    public interface Element : _Element
    {
        DLong ID { get; }
    }

    public interface VertexList
    {
        Point3d[] GetVertices();
    }

    public interface LineElement : Element, VertexList
    {
        double Length { get; }
        VertexList AsVertexList { get; }
        Point3d ProjectPointOnPerpendicular(ref Point3d Point, ref Matrix3d View);
        double DistanceAtPoint(ref Point3d Point);
    }

    public interface TextElement : _TextElement, Element
    {
    }

    public interface TextNodeElement : Element
    {
        ElementEnumerator GetSubElements();
        void DeleteAllTextLines();
    }

    public interface EllipseElement : _EllipseElement, Element
    {
    }

    public interface ElementEnumerator
    {
        bool MoveNext();
        Element Current { get; }
    }

    [ComImport, Guid("51186D23-E7EE-11D4-A8DE-00508B4D8FED"), CoClass(typeof(ElementScanCriteriaClass))]
    public interface ElementScanCriteria
    {
        void ExcludeAllLevels();
        void IncludeLevel(Level Level);
        void ExcludeAllTypes();
        void IncludeType(MsdElementType Type);
        void ExcludeAllClasses();
        void IncludeClass(MsdElementClass Class);
    }

    public interface CommandState : _CommandState
    {
    }

    public interface CadInputQueue : _CadInputQueue
    {
    }

    public interface View
    {
    }
}
