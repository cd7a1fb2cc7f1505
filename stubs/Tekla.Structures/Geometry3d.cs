// Stand-in for Tekla Structures (the host CAD program): the Geometry3d types that the plug-in calls.
// Written from the plug-in's calls; plain vector and matrix maths.
using System;

namespace Tekla.Structures.Geometry3d
{
    public class Point
    {
        public double X;
        public double Y;
        public double Z;

        public Point() { }
        public Point(double x, double y, double z) { X = x; Y = y; Z = z; }
        public Point(Point point) : this(point.X, point.Y, point.Z) { }

        public static Point operator +(Point a, Point b) { return new Point(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Point operator -(Point a, Point b) { return new Point(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static bool operator ==(Point a, Point b)
        {
            if (ReferenceEquals(a, b)) return true;
            if (ReferenceEquals(a, null) || ReferenceEquals(b, null)) return false;
            return a.X == b.X && a.Y == b.Y && a.Z == b.Z;
        }
        public static bool operator !=(Point a, Point b) { return !(a == b); }
        public override bool Equals(object obj) { return obj is Point && this == (Point)obj; }
        public override int GetHashCode() { return X.GetHashCode() ^ Y.GetHashCode() ^ Z.GetHashCode(); }
        public override string ToString() { return "(" + X + ", " + Y + ", " + Z + ")"; }
    }

    public class Vector : Point
    {
        public Vector() { }
        public Vector(double x, double y, double z) : base(x, y, z) { }
        public Vector(Point point) : base(point) { }

        public static Vector operator +(Vector a, Vector b) { return new Vector(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
        public static Vector operator -(Vector a, Vector b) { return new Vector(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
        public static Vector operator *(Vector a, double d) { return new Vector(a.X * d, a.Y * d, a.Z * d); }

        public double GetLength() { return Math.Sqrt(X * X + Y * Y + Z * Z); }
        public double Normalize()
        {
            double length = GetLength();
            if (length > 0) { X /= length; Y /= length; Z /= length; }
            return length;
        }
        public Vector Cross(Vector v) { return new Vector(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X); }
        public double Dot(Vector v) { return X * v.X + Y * v.Y + Z * v.Z; }
        public double GetAngleBetween(Vector v)
        {
            double cos = Dot(v) / (GetLength() * v.GetLength());
            return Math.Acos(Math.Max(-1, Math.Min(1, cos)));
        }
    }

    public static class Distance
    {
        public static double PointToPoint(Point p1, Point p2)
        {
            return new Vector(p2 - p1).GetLength();
        }
    }

    public class CoordinateSystem
    {
        public Point Origin = new Point();
        public Vector AxisX = new Vector(1, 0, 0);
        public Vector AxisY = new Vector(0, 1, 0);

        public CoordinateSystem() { }
        public CoordinateSystem(Point origin, Vector axisX, Vector axisY) { Origin = origin; AxisX = axisX; AxisY = axisY; }
    }

    /// <summary>Affine transformation: rows 0-2 hold the images of the axes, row 3 the translation.</summary>
    public class Matrix
    {
        private readonly double[,] m = new double[4, 3];

        public Matrix() { m[0, 0] = m[1, 1] = m[2, 2] = 1; }

        public double this[int row, int column] { get { return m[row, column]; } set { m[row, column] = value; } }

        public Point Transform(Point p)
        {
            return new Point(p.X * m[0, 0] + p.Y * m[1, 0] + p.Z * m[2, 0] + m[3, 0],
                             p.X * m[0, 1] + p.Y * m[1, 1] + p.Z * m[2, 1] + m[3, 1],
                             p.X * m[0, 2] + p.Y * m[1, 2] + p.Z * m[2, 2] + m[3, 2]);
        }

        public static Point operator *(Matrix matrix, Point p) { return matrix.Transform(p); }

        /// <summary>The matrix that takes local coordinates of the system to global ones.</summary>
        public static Matrix ToGlobal(CoordinateSystem cs)
        {
            Vector x = new Vector(cs.AxisX), y = new Vector(cs.AxisY);
            x.Normalize();
            y.Normalize();
            Vector z = x.Cross(y);
            Matrix matrix = new Matrix();
            Point[] rows = { x, y, z, cs.Origin };
            for (int row = 0; row < 4; row++)
            {
                matrix[row, 0] = rows[row].X;
                matrix[row, 1] = rows[row].Y;
                matrix[row, 2] = rows[row].Z;
            }
            return matrix;
        }
    }
}

namespace Tekla.Structures.Geometry3d
{
    /// <summary>Named by the plug-in's using lines only.</summary>
    public class Solid { }
}
