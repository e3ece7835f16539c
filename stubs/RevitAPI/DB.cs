// Заглушка Revit API (stand-in for Revit, not Revit's code): element ids, elements, the document and its simple elements.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace Autodesk.Revit.DB
{
    public partial class ElementId : IEquatable<ElementId>
    {
        public ElementId(int id) { Value = id; }
        public ElementId(long id) { Value = id; }
        public ElementId(BuiltInCategory category) { Value = (int)category; }
        public static ElementId InvalidElementId => new ElementId(-1);
        public long Value { get; }
        public int IntegerValue => (int)Value;
        public bool Equals(ElementId other) => !(other is null) && other.Value == Value;
        public override bool Equals(object obj) => Equals(obj as ElementId);
        public override int GetHashCode() => Value.GetHashCode();
        public static bool operator ==(ElementId a, ElementId b) => a is null ? b is null : a.Equals(b);
        public static bool operator !=(ElementId a, ElementId b) => !(a == b);
        public override string ToString() => Value.ToString();
        internal bool IsValid => Value != -1;
    }

    public enum BuiltInCategory
    {
        INVALID = -1,
        OST_DuctCurves = -2100001,
        OST_DuctFitting = -2100002,
        OST_DuctTerminal = -2100003,
        OST_DuctAccessory = -2100004,
        OST_DuctSystem = -2100005,
        OST_MechanicalEquipment = -2100006,
        OST_CableTray = -2100007,
        OST_CableTrayFitting = -2100008,
        OST_Levels = -2100010,
        OST_Materials = -2100011,
        OST_Views = -2100012,
        OST_Schedules = -2100013,
        OST_Walls = -2100014,
        OST_GenericModel = -2100015,
        OST_AdaptivePoints = -2100016,
        OST_ConnectorElem = -2100017,
        OST_Segments = -2100018,
    }

    public partial class Category
    {
        internal Category(BuiltInCategory category) { Id = new ElementId(category); }
        public ElementId Id { get; }
    }

    public partial class Categories : IEnumerable
    {
        readonly Dictionary<BuiltInCategory, Category> _items = new Dictionary<BuiltInCategory, Category>();
        public Category get_Item(BuiltInCategory category)
        {
            if (category == BuiltInCategory.INVALID) return null;
            if (!_items.TryGetValue(category, out var c)) _items[category] = c = new Category(category);
            return c;
        }
        public IEnumerator GetEnumerator() =>
            Enum.GetValues(typeof(BuiltInCategory)).Cast<BuiltInCategory>().Where(c => c != BuiltInCategory.INVALID).Select(get_Item).GetEnumerator();
    }

    public partial class Settings
    {
        public Categories Categories { get; } = new Categories();
    }

    public partial class Reference
    {
        internal readonly int FaceIndex = -1;
        public Reference(Element element) { ElementId = element.Id; }
        internal Reference(Element element, int faceIndex) { ElementId = element.Id; FaceIndex = faceIndex; }
        public ElementId ElementId { get; }
    }

    public partial class ElementSet : IEnumerable
    {
        readonly List<Element> _items = new List<Element>();
        /// <summary>
        /// This stub's set has no Insert and starts empty, so it is always empty, unlike Revit's
        /// ElementSet, which can be filled with Insert.
        /// </summary>
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public partial class CategorySet : IEnumerable
    {
        readonly List<Category> _items = new List<Category>();
        public bool Insert(Category c) { if (c == null || _items.Contains(c)) return false; _items.Add(c); return true; }
        public IEnumerator GetEnumerator() => _items.GetEnumerator();
    }

    public partial class AddInId : IEquatable<AddInId>
    {
        readonly Guid _guid;
        public AddInId(Guid val) { _guid = val; }
        public bool Equals(AddInId other) => !(other is null) && other._guid == _guid;
        public override bool Equals(object obj) => Equals(obj as AddInId);
        public override int GetHashCode() => _guid.GetHashCode();
        public override string ToString() => _guid.ToString();
    }

    public partial class Element
    {
        internal Document Doc;
        internal ElementId IdValue;
        internal string NameValue = "";
        internal BuiltInCategory CategoryKind = BuiltInCategory.INVALID;
        internal ElementId LevelIdValue = ElementId.InvalidElementId;
        internal List<Parameter> OwnParameters = new List<Parameter>();
        internal Dictionary<int, ElementId> Paint = new Dictionary<int, ElementId>();
        internal List<Connector> ConnectorList;          // null for elements without connectors
        List<Parameter> _builtIns;

        internal Element() { }

        public ElementId Id => IdValue;
        public Document Document => Doc;
        public virtual string Name { get => NameValue; set => NameValue = value; }
        public Category Category => Doc?.Settings.Categories.get_Item(CategoryKind);
        public ElementId LevelId => LevelIdValue;
        public virtual Location Location => null;
        public virtual ElementId GetTypeId() => ElementId.InvalidElementId;
        public virtual ElementId ChangeTypeId(ElementId typeId) => throw new InvalidOperationException("The element has no type to change.");
        public static ChangeType GetChangeTypeElementAddition() => ChangeType.Addition;

        // ---- parameters
        internal virtual IEnumerable<Parameter> CreateBuiltInParameters() => Enumerable.Empty<Parameter>();
        internal IEnumerable<Parameter> AllParameters => (_builtIns ?? (_builtIns = CreateBuiltInParameters().ToList())).Concat(OwnParameters);
        public ParameterSet Parameters => new ParameterSet(AllParameters);
        public Parameter LookupParameter(string name) => AllParameters.FirstOrDefault(p => p.Definition.Name == name);
        public Parameter get_Parameter(BuiltInParameter parameterId) => AllParameters.FirstOrDefault(p => p.BuiltIns.Contains(parameterId));
        public Parameter get_Parameter(Definition definition) => definition == null ? null : LookupParameter(definition.Name);

        // Adds a named parameter to this element (test and file helper); returns the existing one when the name is taken.
        public Parameter AddParameter(string name, StorageType type, object value = null)
        {
            var p = OwnParameters.FirstOrDefault(x => x.Definition.Name == name);
            if (p != null) return p;
            p = new Parameter(this, name, type, value);
            OwnParameters.Add(p);
            return p;
        }

        // ---- location and geometry
        internal virtual Curve LocationCurveValue { get => null; set => throw new InvalidOperationException("The element has no location curve."); }
        internal virtual XYZ LocationPointValue => null;
        internal virtual Transform LocationTransform => Transform.Identity;
        internal virtual void TransformBy(Transform t) => throw new InvalidOperationException("The element cannot be moved.");
        internal virtual IEnumerable<GeometryObject> BuildGeometry() => null;
        internal virtual Face GetFace(int index) =>
            BuildGeometry()?.OfType<Solid>().SelectMany(s => s.Faces.Items).FirstOrDefault(f => f.Index == index);
        internal virtual IEnumerable<XYZ> BoundingPoints() => BuildGeometry()?.OfType<Solid>().SelectMany(s => s.Corners) ?? Enumerable.Empty<XYZ>();

        /// <summary>
        /// The options argument is ignored in this stub. In Revit it controls detail level, view
        /// and references of the returned geometry.
        /// </summary>
        public GeometryElement get_Geometry(Options options)
        {
            var items = BuildGeometry();
            return items == null ? null : new GeometryElement(items);
        }
        /// <summary>
        /// The view argument is ignored in this stub. In Revit, passing a view gives that view's
        /// bounding box, and null gives the model box.
        /// </summary>
        public BoundingBoxXYZ get_BoundingBox(View view) => BoundingBoxXYZ.Of(BoundingPoints());

        // ---- connectors (connector i of this element)
        internal virtual XYZ ConnectorOrigin(int index) => XYZ.Zero;
        internal void EnsureConnectors(int count)
        {
            if (ConnectorList == null) ConnectorList = new List<Connector>();
            while (ConnectorList.Count > count) { var c = ConnectorList[ConnectorList.Count - 1]; c.DisconnectAll(); ConnectorList.Remove(c); }
            while (ConnectorList.Count < count) ConnectorList.Add(new Connector(this, ConnectorList.Count));
        }

        // ---- deletion and copying
        internal virtual IEnumerable<Element> Dependents() => Enumerable.Empty<Element>();

        internal Element CloneFor(CopyContext ctx)
        {
            var e = (Element)MemberwiseClone();
            e.Doc = null; e.IdValue = null; e._builtIns = null;
            e.OwnParameters = OwnParameters.Select(p => p.CopyFor(e, ctx)).ToList();
            e.Paint = Paint.ToDictionary(kv => kv.Key, kv => ctx.Map(kv.Value));
            e.ConnectorList = null;
            if (ConnectorList != null) e.EnsureConnectors(ConnectorList.Count);
            e.LevelIdValue = ctx.MapLevel(LevelIdValue);
            e.FixCopy(ctx);
            return e;
        }
        internal virtual void FixCopy(CopyContext ctx) { }

        // ---- transaction snapshots: every field of the element, plus the contents of its lists
        sealed class State
        {
            public Element Clone;
            public List<Parameter> Parameters;
            public List<(object, bool)> Values;
            public Dictionary<int, ElementId> Paint;
            public List<Connector> Connectors;
            public List<List<Connector>> Refs;
        }

        internal object CaptureState() => new State
        {
            Clone = (Element)MemberwiseClone(),
            Parameters = OwnParameters.ToList(),
            Values = OwnParameters.Select(p => p.SaveValue()).ToList(),
            Paint = new Dictionary<int, ElementId>(Paint),
            Connectors = ConnectorList?.ToList(),
            Refs = ConnectorList?.Select(c => c.Refs.ToList()).ToList()
        };

        internal void RestoreState(object state)
        {
            var s = (State)state;
            for (var t = GetType(); t != typeof(object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    f.SetValue(this, f.GetValue(s.Clone));
            OwnParameters.Clear(); OwnParameters.AddRange(s.Parameters);
            for (var i = 0; i < s.Parameters.Count; i++) s.Parameters[i].RestoreValue(s.Values[i]);
            Paint.Clear(); foreach (var kv in s.Paint) Paint[kv.Key] = kv.Value;
            if (s.Connectors != null)
            {
                ConnectorList.Clear(); ConnectorList.AddRange(s.Connectors);
                for (var i = 0; i < s.Connectors.Count; i++) { s.Connectors[i].Refs.Clear(); s.Connectors[i].Refs.AddRange(s.Refs[i]); }
            }
        }

        public override string ToString() => $"{GetType().Name} {Id} \"{Name}\"";
    }

    public abstract partial class ElementType : Element
    {
        internal ElementType() { }

        // A copy of this type under a new name, in the same document.
    }

    public partial class Level : Element
    {
        internal Level() { CategoryKind = BuiltInCategory.OST_Levels; }
        public double Elevation { get; set; }
        public static Level Create(Document document, double elevation) =>
            document.AddElement(new Level { Elevation = elevation, NameValue = "Уровень " + (document.ElementsOf<Level>().Count() + 1) });
    }

    public partial class Material : Element
    {
        internal Material() { CategoryKind = BuiltInCategory.OST_Materials; }
        /// <summary>
        /// This stub accepts a name already used by another material. Revit's Material.Create
        /// throws ArgumentException for a name that is already in use.
        /// </summary>
        public static ElementId Create(Document document, string name) => document.AddElement(new Material { NameValue = name }).Id;
    }

    public partial class View : Element
    {
        internal View() { CategoryKind = BuiltInCategory.OST_Views; }
    }

    public partial class TableView : View
    {
        internal TableView() { }
    }

    public partial class ViewSchedule : TableView
    {
        internal ViewSchedule() { CategoryKind = BuiltInCategory.OST_Schedules; }
        internal ElementId ScheduledCategory = ElementId.InvalidElementId;
    }

    public partial class Wall : Element
    {
        internal XYZ Start, End;
        internal Wall() { CategoryKind = BuiltInCategory.OST_Walls; }
        public override Location Location => new LocationCurve(this);
        internal override Curve LocationCurveValue { get => Line.CreateBound(Start, End); set { Start = value.GetEndPoint(0); End = value.GetEndPoint(1); } }
        internal override void TransformBy(Transform t) { Start = t.OfPoint(Start); End = t.OfPoint(End); }
        internal override IEnumerable<XYZ> BoundingPoints() => new[] { Start, End };
        /// <summary>
        /// The structural flag is ignored in this stub. In Revit it makes the wall structural.
        /// </summary>
        public static Wall Create(Document document, Curve curve, ElementId levelId, bool structural) =>
            document.AddElement(new Wall { Start = curve.GetEndPoint(0), End = curve.GetEndPoint(1), LevelIdValue = levelId, NameValue = "Стена" });
    }

    public partial class Segment : ElementType
    {
        internal Segment() { CategoryKind = BuiltInCategory.OST_Segments; }
    }

    public partial class MEPSize
    {
        /// <summary>
        /// The stub keeps none of the arguments. Revit's MEPSize stores them and exposes them as
        /// its diameter and usage properties.
        /// </summary>
        public MEPSize(double nominalDiameter, double innerDiameter, double outerDiameter, bool usedInSizeLists, bool usedInSizing) { }
    }

    public partial class Document
    {
        internal readonly SortedDictionary<long, Element> Elements = new SortedDictionary<long, Element>();
        internal Dictionary<BuiltInCategory, List<(string name, StorageType type)>> Bindings = new Dictionary<BuiltInCategory, List<(string, StorageType)>>();
        internal long NextId = 1;
        internal Transaction OpenTransaction;
        internal readonly Stack<TransactionGroup> OpenGroups = new Stack<TransactionGroup>();
        ElementId _activeViewId = ElementId.InvalidElementId;

        /// <summary>
        /// This stub lets a document be constructed directly. Revit's Document has no public
        /// constructor, and documents come from opening or creating them through the application.
        /// </summary>
        public Document() : this(null, false) { }
        public Document(ApplicationServices.Application application, bool isFamilyDocument = false)
        {
            Application = application ?? new ApplicationServices.Application();
            IsFamilyDocument = isFamilyDocument;
            Create = new Creation.Document(this);
        }

        public ApplicationServices.Application Application { get; }
        public Creation.Document Create { get; }
        public Settings Settings { get; } = new Settings();
        public bool IsFamilyDocument { get; internal set; }
        public string PathName { get; internal set; } = "";
        public bool IsModified { get; internal set; }

        // The view set as active, else the first view of the document.
        public View ActiveView
        {
            get => GetElement(_activeViewId) as View ?? ElementsOf<View>().FirstOrDefault(v => !(v is ViewSchedule));
            // The stub lets code set the active view on the document. Revit's Document.ActiveView
            // has only a getter, and views are switched through UIDocument.
            set => _activeViewId = value?.Id ?? ElementId.InvalidElementId;
        }

        public Element GetElement(ElementId id) => id != null && Elements.TryGetValue(id.Value, out var e) ? e : null;
        public Element GetElement(Reference reference) => reference == null ? null : GetElement(reference.ElementId);
        internal bool Contains(Element e) => e.IdValue != null && Elements.TryGetValue(e.IdValue.Value, out var x) && ReferenceEquals(x, e);
        internal IEnumerable<T> ElementsOf<T>() where T : Element => Elements.Values.OfType<T>().ToList();

        internal T AddElement<T>(T element, long id = 0) where T : Element
        {
            var key = id > 0 ? id : NextId;
            NextId = Math.Max(NextId, key + 1);
            element.Doc = this;
            element.IdValue = new ElementId(key);
            Elements[key] = element;
            ApplyBindings(element);
            IsModified = true;
            return element;
        }

        // A project parameter: every instance element of the categories carries it (those added later too).
        public void BindParameter(string name, StorageType type, params BuiltInCategory[] categories)
        {
            foreach (var c in categories)
            {
                if (!Bindings.TryGetValue(c, out var list)) Bindings[c] = list = new List<(string, StorageType)>();
                if (!list.Any(b => b.name == name)) list.Add((name, type));
                foreach (var e in Elements.Values.Where(e => e.CategoryKind == c)) ApplyBindings(e);
            }
        }

        internal void ApplyBindings(Element e)
        {
            if (e is ElementType || !Bindings.TryGetValue(e.CategoryKind, out var list)) return;
            foreach (var b in list)
                if (e.LookupParameter(b.name) == null) e.OwnParameters.Add(new Parameter(e, b.name, b.type, null));
        }

        public ICollection<ElementId> Delete(ElementId elementId)
        {
            var doomed = new List<Element>();
            void Collect(Element e)
            {
                if (e == null || doomed.Contains(e)) return;
                doomed.Add(e);
                foreach (var d in e.Dependents().ToList()) Collect(d);
                foreach (var hosted in Elements.Values.OfType<FamilyInstance>().Where(i => i.HostId == e.Id).ToList()) Collect(hosted);
            }
            Collect(GetElement(elementId) ?? throw new ArgumentException($"The element {elementId} is not in the document."));
            foreach (var e in doomed)
            {
                if (e.ConnectorList != null) foreach (var c in e.ConnectorList) c.DisconnectAll();
                Elements.Remove(e.Id.Value);
            }
            IsModified = true;
            return doomed.Select(e => e.Id).ToList();
        }

        public void Paint(ElementId elementId, Face face, ElementId materialId)
        {
            if (materialId == null) throw new ArgumentNullException(nameof(materialId));
            var element = GetElement(elementId) ?? throw new ArgumentException("The element is not in the document.");
            if (!(GetElement(materialId) is Material)) throw new ArgumentException("The material id does not name a material.");
            element.Paint[face.Index] = materialId;
        }
        public void RemovePaint(ElementId elementId, Face face) => GetElement(elementId)?.Paint.Remove(face.Index);

        public bool Close(bool saveModified)
        {
            if (saveModified && IsModified && PathName != "") Save();
            return true;
        }

        // ---- snapshots for transactions
        internal sealed class Snapshot
        {
            public Dictionary<long, Element> Elements;
            public Dictionary<Element, object> States;
            public Dictionary<BuiltInCategory, List<(string, StorageType)>> Bindings;
        }

        internal Snapshot TakeSnapshot() => new Snapshot
        {
            Elements = new Dictionary<long, Element>(Elements),
            States = Elements.Values.ToDictionary(e => e, e => e.CaptureState()),
            Bindings = Bindings.ToDictionary(kv => kv.Key, kv => kv.Value.ToList())
        };

        internal void Restore(Snapshot s)
        {
            Elements.Clear();
            foreach (var kv in s.Elements) Elements[kv.Key] = kv.Value;
            foreach (var kv in s.States) kv.Key.RestoreState(kv.Value);
            Bindings = s.Bindings.ToDictionary(kv => kv.Key, kv => kv.Value.ToList());
        }
    }
}

namespace Autodesk.Revit.DB.Structure
{
    /// <summary>
    /// The stub enum has only NonStructural. Revit's StructuralType also includes Beam, Brace,
    /// Column, Footing and UnknownFraming.
    /// </summary>
    public enum StructuralType { NonStructural = 0 }
}

namespace Autodesk.Revit.ApplicationServices
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        /// <summary>
        /// This stub has a public constructor and a fixed, settable VersionNumber. Revit's
        /// Application cannot be constructed by add-in code, and its VersionNumber is read-only and
        /// reports the running release.
        /// </summary>
        public Application() { Create = new Creation.Application(); }
        public string VersionNumber { get; set; } = "2024";
        public Creation.Application Create { get; }
        public Document OpenDocumentFile(string fileName) => DocumentFile.Read(fileName, this);
    }
}

namespace Autodesk.Revit.Creation
{
    using Autodesk.Revit.DB;

    public partial class Application
    {
        internal Application() { }
        public CategorySet NewCategorySet() => new CategorySet();
        public Options NewGeometryOptions() => new Options();
    }

    public partial class Document
    {
        readonly DB.Document _doc;
        internal Document(DB.Document doc) { _doc = doc; }
        /// <summary>
        /// The structural type argument is ignored by both overloads in this stub. In Revit it sets
        /// the structural usage of the new instance.
        /// </summary>
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, DB.Structure.StructuralType structuralType) =>
            FamilyInstance.Place(_doc, symbol, location, null, null);
        public FamilyInstance NewFamilyInstance(XYZ location, FamilySymbol symbol, Element host, DB.Structure.StructuralType structuralType) =>
            FamilyInstance.Place(_doc, symbol, location, host, null);
    }
}
