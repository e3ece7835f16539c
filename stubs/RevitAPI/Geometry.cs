// Заглушка Revit API (stand-in for Revit, not Revit's code): points, lines, transforms, locations, boxes, solids and faces.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public partial class XYZ
    {
        internal const double Tolerance = 1e-6;
        public XYZ(double x, double y, double z) { X = x; Y = y; Z = z; }
        public double X { get; }
        public double Y { get; }
        public double Z { get; }
        public static XYZ Zero => new XYZ(0, 0, 0);
        public static XYZ BasisX => new XYZ(1, 0, 0);
        public static XYZ BasisY => new XYZ(0, 1, 0);
        public static XYZ BasisZ => new XYZ(0, 0, 1);
        public XYZ Add(XYZ v) => new XYZ(X + v.X, Y + v.Y, Z + v.Z);
        public XYZ Subtract(XYZ v) => new XYZ(X - v.X, Y - v.Y, Z - v.Z);
        public XYZ Multiply(double k) => new XYZ(X * k, Y * k, Z * k);
        public XYZ Divide(double k) => new XYZ(X / k, Y / k, Z / k);
        public XYZ Negate() => new XYZ(-X, -Y, -Z);
        public double GetLength() => Math.Sqrt(X * X + Y * Y + Z * Z);
        public double DistanceTo(XYZ p) => Subtract(p).GetLength();
        public double DotProduct(XYZ v) => X * v.X + Y * v.Y + Z * v.Z;
        public XYZ CrossProduct(XYZ v) => new XYZ(Y * v.Z - Z * v.Y, Z * v.X - X * v.Z, X * v.Y - Y * v.X);
        public XYZ Normalize() { var l = GetLength(); return l < 1e-12 ? Zero : Divide(l); }
        public bool IsAlmostEqualTo(XYZ p) => DistanceTo(p) <= Tolerance;
        public double AngleTo(XYZ v)
        {
            var c = DotProduct(v) / (GetLength() * v.GetLength());
            return Math.Acos(Math.Max(-1, Math.Min(1, c)));
        }
        // Angle from this vector to `right`, counter-clockwise about `normal`, in [0, 2pi).
        public double AngleOnPlaneTo(XYZ right, XYZ normal)
        {
            var n = normal.Normalize();
            var a = Subtract(n.Multiply(DotProduct(n)));
            var b = right.Subtract(n.Multiply(right.DotProduct(n)));
            var angle = Math.Atan2(n.DotProduct(a.CrossProduct(b)), a.DotProduct(b));
            return angle < 0 ? angle + 2 * Math.PI : angle;
        }
        public static XYZ operator +(XYZ a, XYZ b) => a.Add(b);
        public static XYZ operator -(XYZ a, XYZ b) => a.Subtract(b);
        public static XYZ operator -(XYZ a) => a.Negate();
        public static XYZ operator *(XYZ a, double k) => a.Multiply(k);
        public static XYZ operator *(double k, XYZ a) => a.Multiply(k);
        public static XYZ operator /(XYZ a, double k) => a.Divide(k);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.######}, {1:0.######}, {2:0.######})", X, Y, Z);
    }

    public abstract partial class GeometryObject { }

    public abstract partial class Curve : GeometryObject
    {
        public abstract XYZ GetEndPoint(int index);
        public abstract double Length { get; }
    }

    public partial class Line : Curve
    {
        readonly XYZ _p0, _p1, _dir;
        readonly bool _bound;
        Line(XYZ p0, XYZ p1, XYZ dir, bool bound) { _p0 = p0; _p1 = p1; _dir = dir.Normalize(); _bound = bound; }
        public static Line CreateBound(XYZ endpoint1, XYZ endpoint2)
        {
            // Only endpoints within 1e-6 of each other are rejected here. Revit also rejects any
            // line shorter than the application's short-curve tolerance, which is far larger, so a
            // very short line that passes here would throw in Revit.
            if (endpoint1.IsAlmostEqualTo(endpoint2)) throw new ArgumentException("Curve length is too small.");
            return new Line(endpoint1, endpoint2, endpoint2 - endpoint1, true);
        }
        public static Line CreateUnbound(XYZ origin, XYZ direction) => new Line(origin, origin + direction, direction, false);
        public XYZ Origin => _p0;
        public XYZ Direction => _dir;
        public override double Length => _bound ? _p0.DistanceTo(_p1) : double.PositiveInfinity;
        public override XYZ GetEndPoint(int index)
        {
            if (!_bound) throw new InvalidOperationException("The curve is unbound.");
            return index == 0 ? _p0 : index == 1 ? _p1 : throw new ArgumentOutOfRangeException(nameof(index));
        }
        /// <summary>
        /// This measures to the infinite line through the curve, even for a bound line. Revit's
        /// Curve.Distance measures to the nearest point of the curve itself, so for points beyond
        /// either end the two results differ.
        /// </summary>
        public double Distance(XYZ p) { var v = p - _p0; return (v - _dir * v.DotProduct(_dir)).GetLength(); }
    }

    public partial class Transform
    {
        public Transform(Transform source) { Origin = source.Origin; BasisX = source.BasisX; BasisY = source.BasisY; BasisZ = source.BasisZ; }
        Transform() { }
        public static Transform Identity => new Transform { Origin = XYZ.Zero, BasisX = XYZ.BasisX, BasisY = XYZ.BasisY, BasisZ = XYZ.BasisZ };
        public static Transform CreateTranslation(XYZ v) { var t = Identity; t.Origin = v; return t; }
        public static Transform CreateRotationAtPoint(XYZ axis, double angle, XYZ point)
        {
            var k = axis.Normalize();
            XYZ Rot(XYZ v) => v * Math.Cos(angle) + k.CrossProduct(v) * Math.Sin(angle) + k * (k.DotProduct(v) * (1 - Math.Cos(angle)));
            var t = new Transform { BasisX = Rot(XYZ.BasisX), BasisY = Rot(XYZ.BasisY), BasisZ = Rot(XYZ.BasisZ) };
            t.Origin = point - t.OfVector(point);
            return t;
        }
        public XYZ Origin { get; set; }
        public XYZ BasisX { get; set; }
        public XYZ BasisY { get; set; }
        public XYZ BasisZ { get; set; }
        public XYZ OfVector(XYZ v) => BasisX * v.X + BasisY * v.Y + BasisZ * v.Z;
        public XYZ OfPoint(XYZ p) => Origin + OfVector(p);
        public Transform Multiply(Transform right) =>
            new Transform { Origin = OfPoint(right.Origin), BasisX = OfVector(right.BasisX), BasisY = OfVector(right.BasisY), BasisZ = OfVector(right.BasisZ) };
    }

    public abstract partial class Location
    {
        internal Element Owner;
        public abstract bool Move(XYZ translation);
        public abstract bool Rotate(Line axis, double angle);
    }

    public partial class LocationCurve : Location
    {
        internal LocationCurve(Element owner) { Owner = owner; }
        public Curve Curve { get => Owner.LocationCurveValue; set => Owner.LocationCurveValue = value; }
        public override bool Move(XYZ translation) { Owner.TransformBy(Transform.CreateTranslation(translation)); return true; }
        public override bool Rotate(Line axis, double angle) { Owner.TransformBy(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin)); return true; }
    }

    public partial class LocationPoint : Location
    {
        internal LocationPoint(Element owner) { Owner = owner; }
        public XYZ Point { get => Owner.LocationPointValue; set => Move(value - Owner.LocationPointValue); }
        // Angle of the element's X axis about Z, counter-clockwise from the project's X axis.
        public double Rotation => XYZ.BasisX.AngleOnPlaneTo(Owner.LocationTransform.BasisX, XYZ.BasisZ);
        public override bool Move(XYZ translation) { Owner.TransformBy(Transform.CreateTranslation(translation)); return true; }
        public override bool Rotate(Line axis, double angle) { Owner.TransformBy(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin)); return true; }
    }

    public partial class BoundingBoxXYZ
    {
        public BoundingBoxXYZ() { Min = XYZ.Zero; Max = XYZ.Zero; }
        public XYZ Min { get; set; }
        public XYZ Max { get; set; }
        internal static BoundingBoxXYZ Of(IEnumerable<XYZ> points)
        {
            var list = points.ToList();
            if (list.Count == 0) return null;
            return new BoundingBoxXYZ
            {
                Min = new XYZ(list.Min(p => p.X), list.Min(p => p.Y), list.Min(p => p.Z)),
                Max = new XYZ(list.Max(p => p.X), list.Max(p => p.Y), list.Max(p => p.Z))
            };
        }
    }

    public partial class Outline
    {
        public Outline(XYZ minimumPoint, XYZ maximumPoint) { MinimumPoint = minimumPoint; MaximumPoint = maximumPoint; }
        public XYZ MinimumPoint { get; set; }
        public XYZ MaximumPoint { get; set; }
        public bool Intersects(Outline other, double tolerance) =>
            MinimumPoint.X <= other.MaximumPoint.X + tolerance && other.MinimumPoint.X <= MaximumPoint.X + tolerance &&
            MinimumPoint.Y <= other.MaximumPoint.Y + tolerance && other.MinimumPoint.Y <= MaximumPoint.Y + tolerance &&
            MinimumPoint.Z <= other.MaximumPoint.Z + tolerance && other.MinimumPoint.Z <= MaximumPoint.Z + tolerance;
    }

    public partial class Options
    {
        public bool ComputeReferences { get; set; }
        public View View { get; set; }
    }

    public partial class GeometryElement : GeometryObject, IEnumerable<GeometryObject>
    {
        readonly List<GeometryObject> _items;
        internal GeometryElement(IEnumerable<GeometryObject> items) { _items = items.ToList(); }
        public IEnumerator<GeometryObject> GetEnumerator() => _items.GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public partial class GeometryInstance : GeometryObject
    {
        readonly FamilyInstance _instance;
        internal GeometryInstance(FamilyInstance instance) { _instance = instance; }
        // The symbol's solids in the symbol's own coordinates; their faces refer to the instance.
        public GeometryElement GetSymbolGeometry() => new GeometryElement(_instance.BuildSolids(Transform.Identity));
    }

    // A box: faces 0 start cap (-d), 1 end cap (+d), 2 right side (+s), 3 top (+u), 4 left side (-s), 5 bottom (-u),
    // where d runs from start to end, u is the "up" of the cross-section, s = d x u.
    public partial class Solid : GeometryObject
    {
        readonly FaceArray _faces = new FaceArray();
        internal Solid(Element owner, int firstFaceIndex, XYZ start, XYZ d, XYZ s, XYZ u, double length, double width, double height)
        {
            var c0 = start - s * (width / 2) - u * (height / 2);          // start, left-bottom corner
            var c1 = c0 + d * length;
            void Add(XYZ origin, XYZ xv, double xl, XYZ yv, double yl, XYZ normal) =>
                _faces.Items.Add(new PlanarFace(owner, firstFaceIndex + _faces.Items.Count, origin, xv, xl, yv, yl, normal));
            Add(c0, s, width, u, height, -d);
            Add(c1, s, width, u, height, d);
            Add(c0 + s * width, d, length, u, height, s);
            Add(c0 + u * height, d, length, s, width, u);
            Add(c0, d, length, u, height, -s);
            Add(c0, d, length, s, width, -u);
        }
        public FaceArray Faces => _faces;
        internal IEnumerable<XYZ> Corners => _faces.Items.Cast<PlanarFace>().SelectMany(f => f.Corners);
    }

    public partial class FaceArray : IEnumerable
    {
        internal readonly List<Face> Items = new List<Face>();
        public IEnumerator GetEnumerator() => Items.GetEnumerator();
    }

    public abstract partial class Face : GeometryObject
    {
        internal Element Owner;
        internal int Index;
        /// <summary>
        /// Every face gets a reference here, whatever Options.ComputeReferences holds. Revit gives
        /// a face a reference only when references were computed, and null otherwise.
        /// </summary>
        public Reference Reference => new Reference(Owner, Index);
        public abstract IntersectionResult Project(XYZ point);
    }

    public partial class PlanarFace : Face
    {
        readonly double _xl, _yl;
        internal PlanarFace(Element owner, int index, XYZ origin, XYZ xv, double xl, XYZ yv, double yl, XYZ normal)
        {
            Owner = owner; Index = index; Origin = origin; XVector = xv; YVector = yv; _xl = xl; _yl = yl; FaceNormal = normal;
        }
        public XYZ Origin { get; }
        public XYZ XVector { get; }
        public XYZ YVector { get; }
        public XYZ FaceNormal { get; }
        internal XYZ Center => Origin + XVector * (_xl / 2) + YVector * (_yl / 2);
        internal double XLength => _xl;
        internal double YLength => _yl;
        internal IEnumerable<XYZ> Corners => new[] { Origin, Origin + XVector * _xl, Origin + YVector * _yl, Origin + XVector * _xl + YVector * _yl };
        // Projection of the point onto the face; null when it falls outside the face.
        public override IntersectionResult Project(XYZ point)
        {
            var v = point - Origin;
            double u = v.DotProduct(XVector), w = v.DotProduct(YVector);
            if (u < -XYZ.Tolerance || u > _xl + XYZ.Tolerance || w < -XYZ.Tolerance || w > _yl + XYZ.Tolerance) return null;
            var p = Origin + XVector * u + YVector * w;
            return new IntersectionResult { Distance = p.DistanceTo(point) };
        }
    }

    public partial class IntersectionResult
    {
        public double Distance { get; set; }
    }
}
