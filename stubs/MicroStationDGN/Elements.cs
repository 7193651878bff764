// Zástupce CAD programu (MicroStation): prvky výkresu (čáry, lomené čáry, texty, textové uzly,
// kružnice), jejich výčet a výběr podle vrstvy, typu a třídy. Prvek získaný z výkresu je kopie;
// do výkresu se změna dostane až přes Rewrite, jako ve skutečném CAD programu.
using System;
using System.Collections.Generic;
using System.Linq;

namespace MicroStationDGN
{
    /// <summary>
    /// Models drawing elements as copies that carry geometry, level, line style, color, weight, Id
    /// and their owning drawing. CopyTo clones the geometry and copies these attributes across.
    /// Rewrite sends an element back to its drawing, which replaces the stored element with the
    /// same Id and saves. Lines of a text node come out as text elements bound to the node and a
    /// line index, so rewriting one writes into its node. ElementScanCriteriaClass filters elements
    /// by level name and type before a scan copies them out.
    /// </summary>
    public abstract class ElementClass : Element
    {
        internal DesignFileClass Model;
        internal int Id;
        private Level level;
        private LineStyle lineStyle;
        private int color;
        private int lineWeight;

        protected ElementClass(Element template, Level activeLevel)
        {
            ElementClass source = template as ElementClass;
            if (source != null)
            {
                level = source.level;
                lineStyle = source.lineStyle;
                color = source.color;
                lineWeight = source.lineWeight;
            }
            else
            {
                level = activeLevel;
                color = ApplicationClass.ByLevel;
                lineWeight = ApplicationClass.ByLevel;
            }
        }

        internal abstract MsdElementType Type { get; }

        internal abstract ElementClass Copy();

        internal abstract void Offset(double x, double y);

        internal ElementClass CopyTo(DesignFileClass model)
        {
            ElementClass retVal = Copy();
            retVal.Id = Id;
            retVal.Model = model;
            retVal.level = level;
            retVal.lineStyle = lineStyle;
            retVal.color = color;
            retVal.lineWeight = lineWeight;
            return retVal;
        }

        public DLong ID
        {
            get { return new DLong { Low = Id }; }
        }

        public Level Level
        {
            get { return level; }
            set { level = value; }
        }

        public LineStyle LineStyle
        {
            get { return lineStyle; }
            set { lineStyle = value; }
        }

        public int Color
        {
            get { return color; }
            set { color = value; }
        }

        public int LineWeight
        {
            get { return lineWeight; }
            set { lineWeight = value; }
        }

        public bool IsLineElement
        {
            get { return this is LineElement; }
        }

        public LineElement AsLineElement
        {
            get { return (LineElement)this; }
        }

        public bool IsTextElement
        {
            get { return this is TextElement; }
        }

        public bool IsTextNodeElement
        {
            get { return this is TextNodeElement; }
        }

        public TextNodeElement AsTextNodeElement
        {
            get { return (TextNodeElement)this; }
        }

        public virtual void Rewrite()
        {
            if (Model != null)
            {
                Model.Rewrite(this);
            }
        }

        /// <summary>
        /// Empty in this stub, so nothing is drawn and DrawMode is ignored, whereas MicroStation
        /// redraws the element in its views.
        /// </summary>
        public void Redraw(MsdDrawingMode DrawMode = MsdDrawingMode.msdDrawingModeNormal)
        {
        }
    }

    public class LineElementClass : ElementClass, LineElement
    {
        private Point3d[] vertices;
        private bool lineString;

        public LineElementClass(Element template, Level activeLevel, Point3d[] vertices, bool lineString)
            : base(template, activeLevel)
        {
            this.vertices = vertices;
            this.lineString = lineString;
        }

        internal override MsdElementType Type
        {
            get { return lineString ? MsdElementType.msdElementTypeLineString : MsdElementType.msdElementTypeLine; }
        }

        internal override ElementClass Copy()
        {
            return new LineElementClass(null, null, (Point3d[])vertices.Clone(), lineString);
        }

        internal override void Offset(double x, double y)
        {
            for (int i = 0; i < vertices.Length; i++)
            {
                vertices[i].X += x;
                vertices[i].Y += y;
            }
        }

        public Point3d[] GetVertices()
        {
            return (Point3d[])vertices.Clone();
        }

        public VertexList AsVertexList
        {
            get { return this; }
        }

        public double Length
        {
            get
            {
                double retVal = 0;
                for (int i = 1; i < vertices.Length; i++)
                {
                    retVal += distance(vertices[i - 1], vertices[i]);
                }
                return retVal;
            }
        }

        /// <summary>
        /// Nejbližší bod prvku k zadanému bodu (kolmý průmět na nejbližší úsek).
        /// </summary>
        public Point3d ProjectPointOnPerpendicular(ref Point3d Point, ref Matrix3d View)
        {
            // View is ignored and Z is dropped: the point is projected onto each segment in the XY
            // plane only, whereas MicroStation projects along the view direction that View gives.
            Point3d retVal = vertices[0];
            double best = double.MaxValue;
            for (int i = 1; i < vertices.Length; i++)
            {
                Point3d pt = project(vertices[i - 1], vertices[i], Point);
                double d = distance(pt, Point);
                if (d < best)
                {
                    best = d;
                    retVal = pt;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Délka prvku od počátku po bod ležící na prvku.
        /// </summary>
        public double DistanceAtPoint(ref Point3d Point)
        {
            double retVal = 0;
            double best = double.MaxValue;
            double along = 0;
            for (int i = 1; i < vertices.Length; i++)
            {
                Point3d pt = project(vertices[i - 1], vertices[i], Point);
                double d = distance(pt, Point);
                if (d < best)
                {
                    best = d;
                    retVal = along + distance(vertices[i - 1], pt);
                }
                along += distance(vertices[i - 1], vertices[i]);
            }
            return retVal;
        }

        private static Point3d project(Point3d a, Point3d b, Point3d p)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            double t = len2 == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2;
            t = Math.Max(0, Math.Min(1, t));
            return new Point3d { X = a.X + t * dx, Y = a.Y + t * dy };
        }

        internal static double distance(Point3d a, Point3d b)
        {
            double dx = b.X - a.X;
            double dy = b.Y - a.Y;
            return Math.Sqrt(dx * dx + dy * dy);
        }
    }

    public class TextElementClass : ElementClass, TextElement
    {
        private string text;
        private Point3d origin;
        private double angle;
        private TextNodeElementClass node;
        private int lineIndex;

        public TextElementClass(Element template, Level activeLevel, string text, Point3d origin)
            : base(template, activeLevel)
        {
            this.text = text;
            this.origin = origin;
        }

        internal TextElementClass(TextNodeElementClass node, int lineIndex, Point3d origin)
            : base(node, null)
        {
            this.node = node;
            this.lineIndex = lineIndex;
            this.text = node.Lines[lineIndex];
            this.origin = origin;
            this.angle = node.Angle;
        }

        internal override MsdElementType Type
        {
            get { return MsdElementType.msdElementTypeText; }
        }

        internal override ElementClass Copy()
        {
            TextElementClass retVal = new TextElementClass(null, null, text, origin);
            retVal.angle = angle;
            return retVal;
        }

        internal override void Offset(double x, double y)
        {
            origin.X += x;
            origin.Y += y;
        }

        /// <summary>
        /// Úhel natočení v radiánech.
        /// </summary>
        internal double Angle
        {
            get { return angle; }
            set { angle = value; }
        }

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public Point3d Origin
        {
            get { return origin; }
        }

        public void RotateAboutZ(ref Point3d Pivot, double Angle)
        {
            double dx = origin.X - Pivot.X;
            double dy = origin.Y - Pivot.Y;
            origin.X = Pivot.X + dx * Math.Cos(Angle) - dy * Math.Sin(Angle);
            origin.Y = Pivot.Y + dx * Math.Sin(Angle) + dy * Math.Cos(Angle);
            angle += Angle;
        }

        /// <summary>
        /// Řádek textového uzlu se zapisuje do svého uzlu.
        /// </summary>
        public override void Rewrite()
        {
            if (node == null)
            {
                base.Rewrite();
                return;
            }
            node.Lines[lineIndex] = text;
            node.Rewrite();
        }
    }

    public class TextNodeElementClass : ElementClass, TextNodeElement
    {
        internal List<string> Lines;
        internal Point3d Origin;
        internal double Angle;

        public TextNodeElementClass(Element template, Level activeLevel, IEnumerable<string> lines, Point3d origin)
            : base(template, activeLevel)
        {
            Lines = lines.ToList();
            Origin = origin;
        }

        internal override MsdElementType Type
        {
            get { return MsdElementType.msdElementTypeTextNode; }
        }

        internal override ElementClass Copy()
        {
            TextNodeElementClass retVal = new TextNodeElementClass(null, null, Lines, Origin);
            retVal.Angle = Angle;
            return retVal;
        }

        internal override void Offset(double x, double y)
        {
            Origin.X += x;
            Origin.Y += y;
        }

        /// <summary>
        /// Řádky uzlu jako textové prvky; první leží v počátku uzlu, další pod ním.
        /// </summary>
        public ElementEnumerator GetSubElements()
        {
            List<ElementClass> retVal = new List<ElementClass>();
            for (int i = 0; i < Lines.Count; i++)
            {
                Point3d pt = new Point3d { X = Origin.X, Y = Origin.Y - i * DxfFile.TextHeight * 1.5 };
                retVal.Add(new TextElementClass(this, i, pt));
            }
            return new ElementEnumeratorClass(retVal);
        }

        public void DeleteAllTextLines()
        {
            Lines.Clear();
        }
    }

    public class EllipseElementClass : ElementClass, EllipseElement
    {
        private Point3d center;
        private double radius;

        public EllipseElementClass(Element template, Level activeLevel, Point3d center, double radius)
            : base(template, activeLevel)
        {
            this.center = center;
            this.radius = radius;
        }

        internal override MsdElementType Type
        {
            get { return MsdElementType.msdElementTypeEllipse; }
        }

        internal override ElementClass Copy()
        {
            return new EllipseElementClass(null, null, center, radius);
        }

        internal override void Offset(double x, double y)
        {
            center.X += x;
            center.Y += y;
        }

        public Point3d CenterPoint
        {
            get { return center; }
        }

        internal double Radius
        {
            get { return radius; }
        }
    }

    public class ElementEnumeratorClass : ElementEnumerator
    {
        private List<ElementClass> elements;
        private int index = -1;

        internal ElementEnumeratorClass(List<ElementClass> elements)
        {
            this.elements = elements;
        }

        public bool MoveNext()
        {
            return ++index < elements.Count;
        }

        public Element Current
        {
            get { return elements[index]; }
        }
    }

    /// <summary>
    /// Výběr prvků: bez omezení projdou všechny vrstvy, typy a třídy. Všechny prvky zástupce jsou
    /// primární třídy.
    /// </summary>
    public class ElementScanCriteriaClass : ElementScanCriteria
    {
        private HashSet<string> levels;
        private HashSet<MsdElementType> types;
        private HashSet<MsdElementClass> classes;

        public void ExcludeAllLevels()
        {
            levels = new HashSet<string>();
        }

        public void IncludeLevel(Level Level)
        {
            levels.Add(Level.Name);
        }

        public void ExcludeAllTypes()
        {
            types = new HashSet<MsdElementType>();
        }

        public void IncludeType(MsdElementType Type)
        {
            types.Add(Type);
        }

        public void ExcludeAllClasses()
        {
            classes = new HashSet<MsdElementClass>();
        }

        public void IncludeClass(MsdElementClass Class)
        {
            classes.Add(Class);
        }

        internal bool Accepts(ElementClass element)
        {
            // In this stub, every element counts as primary, so a class filter passes all elements
            // when it includes msdElementClassPrimary and none when it does not.
            return (levels == null || (element.Level != null && levels.Contains(element.Level.Name)))
                && (types == null || types.Contains(element.Type))
                && (classes == null || classes.Contains(MsdElementClass.msdElementClassPrimary));
        }
    }
}
