/*
 * Plain value types that carry geometry and text read from a drawing to the rest of the program.
 * Line holds an id and an ordered vertex array whose first and last entries give its start and end
 * points. LineWithLength adds a stored length and can wrap an existing Line, sharing the same
 * vertex array reference. Point rounds its coordinates to three decimals when constructed.
 * Equality, hashing and both operators all go through its two-decimal string form, so they always
 * agree.
 */
using System;

namespace Bradavex.IM.LongProf.CadLib
{
    public class Line
    {
        private int id;
        /// <summary>
        /// Stays null until assigned, and is never copied. Callers that set it and later change an
        /// element see that change through every Line sharing the array.
        /// </summary>
        private Point[] vertices;

        public Line(int id)
        {
            this.id = id;
        }

        public int Id
        {
            get { return id; }
        }

        public Point[] Vertices
        {
            get { return vertices; }
            set { vertices = value; }
        }

        public Point StartPoint
        {
            // Requires Vertices to be set and non-empty. A null array gives a
            // NullReferenceException, and an empty one gives an IndexOutOfRangeException.
            get { return vertices[0]; }
        }

        public Point EndPoint
        {
            // For a single-vertex line, this is the same point as StartPoint.
            get { return vertices[vertices.Length - 1]; }
        }
    }

    public class LineWithLength : Line
    {
        private double length;

        public LineWithLength(int id) : base(id)
        {
        }

        public LineWithLength(Line rhs) : base(rhs.Id)
        {
            // Shares rhs's array rather than copying it. Length is left at 0 until it is set.
            this.Vertices = rhs.Vertices;
        }

        public double Length
        {
            get { return length; }
            set { length = value; }
        }
    }

    public class Text
    {
        private Point origin;
        private string value;

        public Text(Point origin, string value)
        {
            this.origin = origin;
            this.value = value;
        }

        public Point Origin
        {
            get { return origin; }
            set { origin = value; }
        }

        public string Value
        {
            get { return value; }
            set { this.value = value; }
        }
    }

    public struct Point
    {
        private double x;
        private double y;

        /// <summary>
        /// Rounding happens only here. The X and Y setters store whatever value they get,
        /// unrounded.
        /// </summary>
        public Point(double x, double y)
        {
            this.x = Math.Round(x, 3);
            this.y = Math.Round(y, 3);
        }

        public double X
        {
            get { return x; }
            set { x = value; }
        }

        public double Y
        {
            get { return y; }
            set { y = value; }
        }

        public override string ToString()
        {
            // This two-decimal text is what equality and hashing compare. For example, (1.234, 0)
            // and (1.231, 0) both give "1.23,0.00" and count as equal.
            return string.Format("{0:0.00},{1:0.00}", x, y);
        }

        public override bool Equals(object obj)
        {
            if (!(obj is Point))
            {
                return false;
            }
            return this.Equals((Point) obj);
        }

        public bool Equals(Point obj)
        {
            // Compares the formatted strings, not the doubles. Points closer than the two-decimal
            // rounding step can therefore match even though X or Y differ.
            return ToString() == obj.ToString();
        }

        public override int GetHashCode()
        {
            // Hashes the same string that Equals compares, so equal points always hash alike. This
            // lets Point work as a Dictionary key.
            return ToString().GetHashCode();
        }

        public static bool operator ==(Point pt1, Point pt2)
        {
            return pt1.Equals(pt2);
        }

        public static bool operator !=(Point pt1, Point pt2)
        {
            return !(pt1 == pt2);
        }
    }
}
