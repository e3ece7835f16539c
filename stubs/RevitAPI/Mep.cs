// Заглушка Revit API (stand-in for Revit, not Revit's code): connectors, ducts, cable trays, systems, connector elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public enum ConnectorProfileType { Invalid = -1, Round = 0, Rectangular = 1, Oval = 2 }
    public enum Domain { DomainUndefined = 0, DomainHvac = 1, DomainElectrical = 2, DomainPiping = 3, DomainCableTrayConduit = 4 }

    public partial class Connector
    {
        internal readonly List<Connector> Refs = new List<Connector>();
        internal Connector(Element owner, int index) { Owner = owner; Id = index; }
        public Element Owner { get; }
        public int Id { get; }
        public XYZ Origin => Owner.ConnectorOrigin(Id);
        public ConnectorSet AllRefs => new ConnectorSet(Refs);
        public void ConnectTo(Connector connector)
        {
            if (connector == null) throw new ArgumentNullException(nameof(connector));
            if (!Refs.Contains(connector)) Refs.Add(connector);
            if (!connector.Refs.Contains(this)) connector.Refs.Add(this);
        }
        public void DisconnectFrom(Connector connector) { Refs.Remove(connector); connector.Refs.Remove(this); }
        internal void DisconnectAll() { foreach (var c in Refs.ToList()) DisconnectFrom(c); }
        public override string ToString() => $"Connector {Id} of {Owner.Id} at {Origin}";
    }

    public partial class ConnectorSet : IEnumerable
    {
        readonly List<Connector> _items;
        internal ConnectorSet(IEnumerable<Connector> items) { _items = items.ToList(); }
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public partial class ConnectorManager
    {
        internal ConnectorManager(Element owner) { Owner = owner; }
        public Element Owner { get; }
        public ConnectorSet Connectors => new ConnectorSet(Owner.ConnectorList ?? new List<Connector>());
        public Connector Lookup(int index) => Owner.ConnectorList?.FirstOrDefault(c => c.Id == index);
    }

    public abstract partial class MEPCurveType : ElementType
    {
        internal MEPCurveType() { }
    }

    public partial class MEPSystemType : ElementType
    {
        internal MEPSystemType() { CategoryKind = BuiltInCategory.OST_DuctSystem; }
    }

    // A straight duct or tray. Connector 0 sits at the start, connector 1 at the end; both move with the curve.
    // Its solid's faces: 0 start, 1 end, 2 right side, 3 top, 4 left side, 5 bottom (looking from start to end).
    public abstract partial class MEPCurve : Element
    {
        internal XYZ Start, End;
        internal double WidthValue = 0.5, HeightValue = 0.5;
        internal ElementId TypeIdValue = ElementId.InvalidElementId;
        internal ElementId SystemTypeId = ElementId.InvalidElementId;
        internal MEPCurve() { }

        public double Width { get => WidthValue; set => WidthValue = value; }
        public double Height { get => HeightValue; set => HeightValue = value; }
        public Level ReferenceLevel { get => Doc?.GetElement(LevelIdValue) as Level; set => LevelIdValue = value.Id; }
        public double LevelOffset
        {
            get => Start.Z - (ReferenceLevel?.Elevation ?? 0);
            set { var dz = new XYZ(0, 0, value - LevelOffset); Start += dz; End += dz; }
        }
        public ConnectorManager ConnectorManager => new ConnectorManager(this);
        public override string Name { get => Doc?.GetElement(TypeIdValue)?.Name ?? ""; set { } }
        public override Location Location => new LocationCurve(this);
        public override ElementId GetTypeId() => TypeIdValue;
        public override ElementId ChangeTypeId(ElementId typeId)
        {
            if (typeId == null) throw new ArgumentNullException(nameof(typeId));
            // Any MEPCurveType is accepted, so a duct can take a cable tray type and the reverse.
            // Revit throws unless the type is valid for this kind of element.
            var type = Doc.GetElement(typeId) as MEPCurveType ?? throw new ArgumentException("The id does not name a type of this element.");
            TypeIdValue = type.Id;
            return typeId;
        }

        internal override IEnumerable<Parameter> CreateBuiltInParameters() => new[]
        {
            new Parameter(this, "Ширина", StorageType.Double, new[] { BuiltInParameter.RBS_CURVE_WIDTH_PARAM, BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM },
                () => Width, v => Width = (double)v, true),
            new Parameter(this, "Высота", StorageType.Double, new[] { BuiltInParameter.RBS_CURVE_HEIGHT_PARAM, BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM },
                () => Height, v => Height = (double)v, true),
            new Parameter(this, "Смещение", StorageType.Double, new[] { BuiltInParameter.RBS_OFFSET_PARAM }, () => LevelOffset, v => LevelOffset = (double)v, true),
            new Parameter(this, "Длина", StorageType.Double, new[] { BuiltInParameter.CURVE_ELEM_LENGTH }, () => Start.DistanceTo(End), null, true),
            new Parameter(this, "Базовый уровень", StorageType.ElementId, new[] { BuiltInParameter.RBS_START_LEVEL_PARAM },
                () => LevelIdValue, v => LevelIdValue = (ElementId)v, false),
        };

        internal override Curve LocationCurveValue
        {
            get => Line.CreateBound(Start, End);
            set { Start = value.GetEndPoint(0); End = value.GetEndPoint(1); }
        }
        internal override void TransformBy(Transform t) { Start = t.OfPoint(Start); End = t.OfPoint(End); }

        internal XYZ Direction => (End - Start).Normalize();
        internal XYZ Up
        {
            get
            {
                var d = Direction;
                return Math.Abs(d.Z) > 0.999999 ? XYZ.BasisY : (XYZ.BasisZ - d * d.Z).Normalize();
            }
        }
        internal override IEnumerable<GeometryObject> BuildGeometry()
        {
            var d = Direction; var u = Up;
            return new List<GeometryObject> { new Solid(this, 0, Start, d, d.CrossProduct(u), u, Start.DistanceTo(End), Width, Height) };
        }

        internal override XYZ ConnectorOrigin(int index) => index == 0 ? Start : End;

        internal override void FixCopy(CopyContext ctx)
        {
            TypeIdValue = ctx.Map(TypeIdValue);
            SystemTypeId = ctx.Map(SystemTypeId);
            Start = ctx.Transform.OfPoint(Start); End = ctx.Transform.OfPoint(End);
        }

        internal static T Place<T>(Document doc, T curve, ElementId typeId, ElementId systemTypeId, ElementId levelId, XYZ start, XYZ end) where T : MEPCurve
        {
            // Only the type id is checked here, and any MEPCurveType passes. The system type and
            // level ids are stored without checks. Revit's Duct.Create and CableTray.Create throw
            // when an id does not name a suitable type or level.
            if (!(doc.GetElement(typeId) is MEPCurveType)) throw new ArgumentException("The type id does not name a type of this element.");
            Line.CreateBound(start, end);
            curve.TypeIdValue = typeId; curve.SystemTypeId = systemTypeId ?? ElementId.InvalidElementId;
            curve.LevelIdValue = levelId; curve.Start = start; curve.End = end;
            doc.AddElement(curve);
            curve.EnsureConnectors(2);
            return curve;
        }
    }

    public abstract partial class MEPSystem : Element
    {
        internal ElementId SystemTypeId = ElementId.InvalidElementId;
        internal List<XYZ> ConnectorPoints = new List<XYZ>();
        internal MEPSystem() { }
        internal override XYZ ConnectorOrigin(int index) => ConnectorList[index].Refs.FirstOrDefault()?.Origin ?? ConnectorPoints[index];
        internal override void FixCopy(CopyContext ctx) { SystemTypeId = ctx.Map(SystemTypeId); ConnectorPoints = ConnectorPoints.ToList(); }

        // Connects the system to an element's connector (the system gets a logical connector of its own for it).
        public Connector ConnectTo(Connector connector)
        {
            ConnectorPoints = ConnectorPoints.Concat(new[] { connector.Origin }).ToList();   // copy-on-write, for snapshots
            EnsureConnectors(ConnectorPoints.Count);
            var own = ConnectorList[ConnectorList.Count - 1];
            own.ConnectTo(connector);
            return own;
        }
    }

    public partial class ConnectorElement : Element
    {
        internal XYZ OriginValue, DirectionValue;
        internal ConnectorElement() { CategoryKind = BuiltInCategory.OST_ConnectorElem; }
        public XYZ Origin => OriginValue;
        public XYZ Direction => DirectionValue;
        public ConnectorProfileType Shape { get; set; }
        public Domain Domain { get; set; } = Domain.DomainHvac;
        public DuctSystemType SystemClassification { get; set; }
        public double Width { get; set; }
        public double Height { get; set; }
        public double Radius { get; set; }

        internal override IEnumerable<Parameter> CreateBuiltInParameters() => new[]
        {
            new Parameter(this, "Диаметр", StorageType.Double, new BuiltInParameter[0], () => Radius * 2, v => Radius = (double)v / 2, true),
            new Parameter(this, "Ширина", StorageType.Double, new BuiltInParameter[0], () => Width, v => Width = (double)v, true),
            new Parameter(this, "Высота", StorageType.Double, new BuiltInParameter[0], () => Height, v => Height = (double)v, true),
        };
        internal override XYZ LocationPointValue => OriginValue;
        internal override void TransformBy(Transform t) { OriginValue = t.OfPoint(OriginValue); DirectionValue = t.OfVector(DirectionValue); }
        internal override IEnumerable<XYZ> BoundingPoints() => new[] { OriginValue };

        public static ConnectorElement Create(Document document, DuctSystemType system, ConnectorProfileType shape, XYZ origin, XYZ direction,
            double width, double height, double radius = 0) =>
            document.AddElement(new ConnectorElement
            {
                SystemClassification = system, Shape = shape, OriginValue = origin, DirectionValue = direction.Normalize(),
                Width = width, Height = height, Radius = radius, NameValue = "Соединитель воздуховода"
            });

        // A duct connector at the centre of a planar face, pointing out of it and as large as the face.
        public static ConnectorElement CreateDuctConnector(Document document, DuctSystemType ductSystemType, ConnectorProfileType profileShape, Reference planarFace)
        {
            // Nothing checks that the document is a family document. Revit allows connector
            // elements only in family documents and throws otherwise.
            var owner = document.GetElement(planarFace) ?? throw new ArgumentException("The reference names no element of the document.");
            var face = owner.GetFace(planarFace.FaceIndex) as PlanarFace ?? throw new ArgumentException("The reference is not a planar face.");
            return Create(document, ductSystemType, profileShape, face.Center, face.FaceNormal, face.XLength, face.YLength,
                Math.Min(face.XLength, face.YLength) / 2);
        }
    }
}

namespace Autodesk.Revit.DB.Mechanical
{
    public enum DuctSystemType { UndefinedSystemType = 0, SupplyAir = 1, ReturnAir = 2, ExhaustAir = 3, OtherAir = 4 }

    public partial class DuctType : MEPCurveType
    {
        internal DuctType() { CategoryKind = BuiltInCategory.OST_DuctCurves; }
        public static DuctType Create(Document document, string name) => document.AddElement(new DuctType { NameValue = name });
    }

    public partial class Duct : MEPCurve
    {
        internal Duct() { CategoryKind = BuiltInCategory.OST_DuctCurves; }
        public static Duct Create(Document document, ElementId systemTypeId, ElementId ductTypeId, ElementId levelId, XYZ startPoint, XYZ endPoint) =>
            Place(document, new Duct(), ductTypeId, systemTypeId, levelId, startPoint, endPoint);
    }

    public partial class MechanicalSystem : MEPSystem
    {
        internal MechanicalSystem() { CategoryKind = BuiltInCategory.OST_DuctSystem; }
        public static MechanicalSystem Create(Document document, ElementId typeId, string name) =>
            document.AddElement(new MechanicalSystem { SystemTypeId = typeId ?? ElementId.InvalidElementId, NameValue = name });
    }

    public partial class MechanicalUtils
    {
        MechanicalUtils() { }

        // Splits the duct at the point: the duct keeps the part from the point to its end, a new duct (returned) takes the
        // part from its start to the point, with what was connected at the start. The two parts are not connected.
        public static ElementId BreakCurve(Document document, ElementId ductId, XYZ ptBreak)
        {
            var duct = document.GetElement(ductId) as MEPCurve ?? throw new ArgumentException("The id does not name a duct.");
            var line = Line.CreateBound(duct.Start, duct.End);
            var t = (ptBreak - duct.Start).DotProduct(line.Direction);
            if (line.Distance(ptBreak) > XYZ.Tolerance * 1000 || t <= XYZ.Tolerance || t >= line.Length - XYZ.Tolerance)
                throw new ArgumentException("The point is not inside the duct.");
            var piece = (MEPCurve)duct.CloneFor(new CopyContext(document, document, null));
            piece.Start = duct.Start; piece.End = ptBreak;
            duct.Start = ptBreak;
            document.AddElement(piece);
            var startConnector = duct.ConnectorList[0];
            foreach (var other in startConnector.Refs.ToList())
            {
                startConnector.DisconnectFrom(other);
                piece.ConnectorList[0].ConnectTo(other);
            }
            return piece.Id;
        }
    }
}

namespace Autodesk.Revit.DB.Electrical
{
    public partial class CableTrayType : MEPCurveType
    {
        internal CableTrayType() { CategoryKind = BuiltInCategory.OST_CableTray; }
        public static CableTrayType Create(Document document, string name) => document.AddElement(new CableTrayType { NameValue = name });
    }

    public partial class CableTray : MEPCurve
    {
        internal CableTray() { CategoryKind = BuiltInCategory.OST_CableTray; }
        public static CableTray Create(Document document, ElementId cableTrayType, XYZ startPoint, XYZ endPoint, ElementId levelId) =>
            Place(document, new CableTray(), cableTrayType, null, levelId, startPoint, endPoint);
    }
}
