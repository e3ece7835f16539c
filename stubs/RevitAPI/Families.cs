// Заглушка Revit API (stand-in for Revit, not Revit's code): families, their types (symbols), instances, adaptive points.
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    // A connector that a family type defines, in the type's own coordinates. With LengthParameter set, the connector
    // sits at Origin + Direction * (the instance's value of that parameter).
    internal sealed partial class ConnectorDefinition
    {
        public XYZ Origin, Direction;
        public ConnectorProfileType Shape = ConnectorProfileType.Rectangular;
        public double Width, Height, Radius;
        public DuctSystemType System = DuctSystemType.SupplyAir;
        public string LengthParameter;
    }

    internal sealed partial class ParameterDefinition
    {
        public string Name;
        public StorageType Type;
        public object Default;
    }

    public partial class Family : Element
    {
        internal List<ParameterDefinition> InstanceParameters = new List<ParameterDefinition>();
        internal int AdaptivePointCount;
        internal Family() { }

        public ISet<ElementId> GetFamilySymbolIds() => new HashSet<ElementId>(Symbols.Select(s => s.Id));
        internal IEnumerable<FamilySymbol> Symbols => Doc.ElementsOf<FamilySymbol>().Where(s => s.FamilyId == Id);
        internal override IEnumerable<Element> Dependents() => Symbols;

        // A family of the category; adaptivePoints > 0 makes an adaptive component family with that many placement points.
        public static Family Create(Document document, string name, BuiltInCategory category, int adaptivePoints = 0) =>
            document.AddElement(new Family { NameValue = name, CategoryKind = category, AdaptivePointCount = adaptivePoints });

        /// <summary>
        /// Revit's Family has no AddSymbol, static Create or AddInstanceParameter; in Revit, a type
        /// is made in the family document through FamilyManager.NewType or by duplicating an
        /// existing type, and a family reaches a project by loading it.
        /// </summary>
        public FamilySymbol AddSymbol(string name) =>
            Doc.AddElement(new FamilySymbol { NameValue = name, FamilyId = Id, CategoryKind = CategoryKind });

        // An instance parameter of the family: every instance of its types carries it, starting from the default value.
        public void AddInstanceParameter(string name, StorageType type, object defaultValue = null)
        {
            if (InstanceParameters.Any(p => p.Name == name)) return;
            InstanceParameters = InstanceParameters.Concat(new[] { new ParameterDefinition { Name = name, Type = type, Default = defaultValue } }).ToList();
            foreach (var i in Doc.ElementsOf<FamilyInstance>().Where(i => i.Symbol?.FamilyId == Id)) i.SyncFamilyParameters();
        }
    }

    public partial class FamilySymbol : ElementType
    {
        internal ElementId FamilyId = ElementId.InvalidElementId;
        internal bool Active;
        internal List<ConnectorDefinition> Connectors = new List<ConnectorDefinition>();
        internal List<(XYZ min, XYZ max)> Boxes = new List<(XYZ, XYZ)>();
        internal FamilySymbol() { }

        public Family Family => Doc?.GetElement(FamilyId) as Family;
        public string FamilyName => Family?.Name;
        public bool IsActive => Active || Doc.ElementsOf<FamilyInstance>().Any(i => i.SymbolId == Id);
        public void Activate() => Active = true;
        internal override IEnumerable<Element> Dependents() => Doc.ElementsOf<FamilyInstance>().Where(i => i.SymbolId == Id);
        internal override void FixCopy(CopyContext ctx) { FamilyId = ctx.Map(FamilyId); Active = false; }

        // A connector of this type, in the type's coordinates (see ConnectorDefinition).
        public void AddConnector(XYZ origin, XYZ direction, double width, double height, ConnectorProfileType shape = ConnectorProfileType.Rectangular,
            double radius = 0, DuctSystemType system = DuctSystemType.SupplyAir, string lengthParameter = null) =>
            Connectors = Connectors.Concat(new[] { new ConnectorDefinition
            {
                Origin = origin, Direction = direction.Normalize(), Width = width, Height = height, Shape = shape, Radius = radius,
                System = system, LengthParameter = lengthParameter
            } }).ToList();

        // A box of the type's geometry, in the type's coordinates.
        public void AddBox(XYZ min, XYZ max) => Boxes = Boxes.Concat(new[] { (min, max) }).ToList();
    }

    public abstract partial class Instance : Element
    {
        internal Instance() { }
        public abstract Transform GetTransform();
        public Transform GetTotalTransform() => GetTransform();
    }

    public partial class FamilyInstance : Instance
    {
        internal ElementId SymbolId;
        internal Transform Placement = Transform.Identity;
        internal ElementId HostId = ElementId.InvalidElementId;
        internal List<ElementId> PlacementPoints;     // adaptive components only
        internal FamilyInstance() { }

        public FamilySymbol Symbol { get => Doc?.GetElement(SymbolId) as FamilySymbol; set => ChangeTypeId(value.Id); }
        public override string Name { get => Symbol?.Name ?? ""; set { } }
        public MEPModel MEPModel => new MEPModel(this);
        public override Location Location => new LocationPoint(this);

        public override Transform GetTransform()
        {
            var t = new Transform(Placement);
            if (PlacementPoints != null && Doc?.GetElement(PlacementPoints[0]) is ReferencePoint p0) t.Origin = p0.Position;
            return t;
        }

        public override ElementId ChangeTypeId(ElementId typeId)
        {
            if (typeId == null) throw new ArgumentNullException(nameof(typeId));
            var symbol = Doc.GetElement(typeId) as FamilySymbol ?? throw new ArgumentException("The id does not name a family type.");
            SymbolId = symbol.Id;
            CategoryKind = symbol.CategoryKind;
            SyncFamilyParameters();
            EnsureConnectors(symbol.Connectors.Count);
            return typeId;
        }

        internal void SyncFamilyParameters()
        {
            var defs = Symbol?.Family?.InstanceParameters ?? new List<ParameterDefinition>();
            OwnParameters.RemoveAll(p => p.Source == "family" && !defs.Any(d => d.Name == p.Definition.Name));
            foreach (var d in defs)
                if (LookupParameter(d.Name) == null) OwnParameters.Add(new Parameter(this, d.Name, d.Type, d.Default, "family"));
        }

        internal static FamilyInstance Place(Document doc, FamilySymbol symbol, XYZ location, Element host, Level level)
        {
            if (!symbol.IsActive) throw new InvalidOperationException("The family type is not active; call Activate first.");
            var fi = new FamilyInstance
            {
                SymbolId = symbol.Id, CategoryKind = symbol.CategoryKind, Placement = Transform.CreateTranslation(location),
                HostId = host?.Id ?? ElementId.InvalidElementId, LevelIdValue = level?.Id ?? host?.LevelIdValue ?? ElementId.InvalidElementId
            };
            doc.AddElement(fi);
            fi.SyncFamilyParameters();
            fi.EnsureConnectors(symbol.Connectors.Count);
            return fi;
        }

        internal override XYZ LocationPointValue => GetTransform().Origin;
        internal override Transform LocationTransform => GetTransform();
        internal override void TransformBy(Transform t)
        {
            Placement = t.Multiply(Placement);
            if (PlacementPoints != null)
                foreach (var p in PlacementPoints.Select(Doc.GetElement).OfType<ReferencePoint>()) p.TransformBy(t);
        }

        internal List<GeometryObject> BuildSolids(Transform t) =>
            (Symbol?.Boxes ?? new List<(XYZ, XYZ)>()).Select((b, i) =>
            {
                var (min, max) = b;
                var start = t.OfPoint(new XYZ(min.X, (min.Y + max.Y) / 2, (min.Z + max.Z) / 2));
                var d = t.OfVector(XYZ.BasisX); var u = t.OfVector(XYZ.BasisZ);
                return (GeometryObject)new Solid(this, i * 6, start, d, d.CrossProduct(u), u, max.X - min.X, max.Y - min.Y, max.Z - min.Z);
            }).ToList();

        internal override IEnumerable<GeometryObject> BuildGeometry() =>
            Symbol?.Boxes.Count > 0 ? new List<GeometryObject> { new GeometryInstance(this) } : new List<GeometryObject>();
        internal override Face GetFace(int index) =>
            BuildSolids(GetTransform()).OfType<Solid>().SelectMany(s => s.Faces.Items).FirstOrDefault(f => f.Index == index);
        internal override IEnumerable<XYZ> BoundingPoints()
        {
            var solids = BuildSolids(GetTransform()).OfType<Solid>().ToList();
            if (solids.Count > 0) return solids.SelectMany(s => s.Corners);
            var points = new List<XYZ> { LocationPointValue };
            if (PlacementPoints != null) points.AddRange(PlacementPoints.Select(Doc.GetElement).OfType<ReferencePoint>().Select(p => p.Position));
            if (ConnectorList != null) points.AddRange(ConnectorList.Select(c => c.Origin));
            return points;
        }

        ConnectorDefinition Def(int index) => Symbol.Connectors[index];
        internal override XYZ ConnectorOrigin(int index)
        {
            var d = Def(index);
            var local = d.LengthParameter == null ? d.Origin : d.Origin + d.Direction * (LookupParameter(d.LengthParameter)?.AsDouble() ?? 0);
            return GetTransform().OfPoint(local);
        }

        internal override IEnumerable<Element> Dependents() =>
            PlacementPoints?.Select(Doc.GetElement).Where(e => e != null) ?? Enumerable.Empty<Element>();
        internal override void FixCopy(CopyContext ctx)
        {
            SymbolId = ctx.Map(SymbolId);
            HostId = ctx.MapIfCopied(HostId);
            Placement = ctx.Transform.Multiply(Placement);
            PlacementPoints = PlacementPoints?.Select(ctx.Map).ToList();
        }
    }

    public partial class MEPModel
    {
        readonly Element _owner;
        internal MEPModel(Element owner) { _owner = owner; }
        public ConnectorManager ConnectorManager => _owner.ConnectorList?.Count > 0 ? new ConnectorManager(_owner) : null;
    }

    public partial class ReferencePoint : Element
    {
        internal XYZ PositionValue = XYZ.Zero;
        internal Transform Frame = Transform.Identity;
        internal ReferencePoint() { CategoryKind = BuiltInCategory.OST_AdaptivePoints; }
        public XYZ Position { get => PositionValue; set => PositionValue = value; }
        public void SetCoordinateSystem(Transform coordinateSystem) { Frame = new Transform(coordinateSystem); PositionValue = coordinateSystem.Origin; }
        internal override XYZ LocationPointValue => PositionValue;
        internal override void TransformBy(Transform t)
        {
            PositionValue = t.OfPoint(PositionValue);
            var f = new Transform(t) { Origin = XYZ.Zero };
            Frame = f.Multiply(Frame);
        }
        internal override IEnumerable<XYZ> BoundingPoints() => new[] { PositionValue };
    }

    public partial class AdaptiveComponentInstanceUtils
    {
        AdaptiveComponentInstanceUtils() { }

        // An instance with its placement points 1 ft apart along X from the origin, to be moved by the caller.
        public static FamilyInstance CreateAdaptiveComponentInstance(Document doc, FamilySymbol familySymbol)
        {
            var n = familySymbol.Family?.AdaptivePointCount ?? 0;
            if (n == 0) throw new ArgumentException("The family type is not an adaptive component.");
            var fi = FamilyInstance.Place(doc, familySymbol, XYZ.Zero, null, null);
            fi.PlacementPoints = Enumerable.Range(0, n)
                .Select(i => doc.AddElement(new ReferencePoint { PositionValue = new XYZ(i, 0, 0) }).Id).ToList();
            return fi;
        }

        public static IList<ElementId> GetInstancePlacementPointElementRefIds(FamilyInstance famInst) =>
            famInst.PlacementPoints?.ToList() ?? new List<ElementId>();

    }
}
