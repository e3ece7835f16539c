// Заглушка Revit API (stand-in for Revit, not Revit's code): the stand-in's own plain XML form of documents and families.
//
// <document kind="project|family" title="..." active-view="id">
//   <binding category="OST_DuctCurves" name="synonix_ток" type="Double"/>         a project parameter of a category
//   <level id name elevation/>  <material id name/>  <view id name/>  <schedule id name category/>
//   <duct-type id name/>  <cable-tray-type id name/>  <system-type id name/>
//   <family id name category adaptive-points>  <instance-parameter name type value/>  </family>
//   <symbol id name family active>  <connector origin direction width height radius shape system length-parameter/>
//                                   <box min max/>  </symbol>
//   <duct|cable-tray id type system-type level start end width height/>
//   <instance id symbol level host origin basis-x basis-y basis-z points="id id ..."/>
//   <reference-point id position basis-x basis-y basis-z/>
//   <mechanical-system id name system-type points="x,y,z;x,y,z"/>      one point per connector
//   <connector-element id origin direction shape domain system width height radius/>
//   <connection a="element-id:connector-index" b="element-id:connector-index"/>
// Any element may hold <param name type="String|Integer|Double|ElementId" value [source="family"]/> (no value: unset)
// and <paint face="index" material="id"/>. Points are "x,y,z" in feet, numbers invariant. Ids are kept as written.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.DB.Mechanical;

namespace Autodesk.Revit.DB
{
    public partial class Document
    {
        public void SaveAs(string filepath)
        {
            DocumentFile.Write(this, filepath);
            PathName = Path.GetFullPath(filepath);
            IsModified = false;
        }

        public void Save()
        {
            if (PathName == "") throw new InvalidOperationException("The document has never been saved; use SaveAs.");
            SaveAs(PathName);
        }

        // Loads the family that the file defines (the family named as the file, else its first family) with all its types.
        // When a family of that name is already here, returns false and gives that one.
        public bool LoadFamily(string filename, out Family family)
        {
            var source = DocumentFile.Read(filename, Application);
            var name = Path.GetFileNameWithoutExtension(filename);
            var loaded = source.ElementsOf<Family>().FirstOrDefault(f => f.Name == name) ?? source.ElementsOf<Family>().FirstOrDefault()
                ?? throw new InvalidOperationException($"The file {filename} defines no family.");
            // The family keeps the name written in the file, even when that differs from the file
            // name. Revit names a family loaded from a family file after that file.
            family = ElementsOf<Family>().FirstOrDefault(f => f.Name == loaded.Name);
            if (family != null) return false;
            family = (Family)GetElement(new CopyContext(source, this, null).Map(loaded.Id));
            return true;
        }
    }

    internal static partial class DocumentFile
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        static string N(double d) => d.ToString("R", Inv);
        static string P(XYZ p) => $"{N(p.X)},{N(p.Y)},{N(p.Z)}";
        static double D(XElement x, string a, double dflt = 0) => x.Attribute(a) == null ? dflt : double.Parse(x.Attribute(a).Value, Inv);
        static XYZ Pt(string s) { var v = s.Split(',').Select(t => double.Parse(t.Trim(), Inv)).ToArray(); return new XYZ(v[0], v[1], v[2]); }
        static XYZ Pt(XElement x, string a) => x.Attribute(a) == null ? null : Pt(x.Attribute(a).Value);
        static ElementId Id(XElement x, string a) => x.Attribute(a) == null ? ElementId.InvalidElementId : new ElementId(int.Parse(x.Attribute(a).Value, Inv));
        static string S(XElement x, string a) => x.Attribute(a)?.Value;
        static T E<T>(XElement x, string a, T dflt) where T : struct => x.Attribute(a) == null ? dflt : (T)Enum.Parse(typeof(T), x.Attribute(a).Value);

        // ---------------------------------------------------------------- writing
        public static void Write(Document doc, string path)
        {
            var root = new XElement("document",
                new XAttribute("kind", doc.IsFamilyDocument ? "family" : "project"),
                new XAttribute("title", Path.GetFileNameWithoutExtension(path)));
            var active = doc.ActiveView;
            if (active != null) root.Add(new XAttribute("active-view", active.Id));
            foreach (var kv in doc.Bindings)
                foreach (var b in kv.Value)
                    root.Add(new XElement("binding", new XAttribute("category", kv.Key), new XAttribute("name", b.name), new XAttribute("type", b.type)));
            foreach (var e in doc.Elements.Values) root.Add(WriteElement(e));
            var seen = new HashSet<Connector>();
            foreach (var e in doc.Elements.Values.Where(e => e.ConnectorList != null))
                foreach (var c in e.ConnectorList)
                    foreach (var r in c.Refs.Where(r => doc.Contains(r.Owner) && !seen.Contains(r)))
                    {
                        seen.Add(c);
                        root.Add(new XElement("connection", new XAttribute("a", $"{c.Owner.Id}:{c.Id}"), new XAttribute("b", $"{r.Owner.Id}:{r.Id}")));
                    }
            var xdoc = new XDocument(new XDeclaration("1.0", "utf-8", null),
                new XComment($" Revit stand-in document (DorvaLia): {(doc.IsFamilyDocument ? "family" : "project")} {Path.GetFileNameWithoutExtension(path)} "), root);
            var dir = Path.GetDirectoryName(Path.GetFullPath(path));
            if (!string.IsNullOrEmpty(dir)) Directory.CreateDirectory(dir);
            using (var w = System.Xml.XmlWriter.Create(path, new System.Xml.XmlWriterSettings { Indent = true, Encoding = new System.Text.UTF8Encoding(false) }))
                xdoc.Save(w);
        }

        static XElement WriteElement(Element e)
        {
            XElement x;
            void A(string name, object value) { if (value != null) x.Add(new XAttribute(name, value)); }
            switch (e)
            {
                case Level l: x = new XElement("level"); A("name", l.Name); A("elevation", N(l.Elevation)); break;
                case Material m: x = new XElement("material"); A("name", m.Name); break;
                case ViewSchedule s: x = new XElement("schedule"); A("name", s.Name); if (s.ScheduledCategory.IsValid) A("category", (BuiltInCategory)s.ScheduledCategory.IntegerValue); break;
                case View v: x = new XElement("view"); A("name", v.Name); break;
                case DuctType t: x = new XElement("duct-type"); A("name", t.Name); break;
                case CableTrayType t: x = new XElement("cable-tray-type"); A("name", t.Name); break;
                case MEPSystemType t: x = new XElement("system-type"); A("name", t.Name); break;
                case Family f:
                    x = new XElement("family"); A("name", f.Name); A("category", f.CategoryKind);
                    if (f.AdaptivePointCount > 0) A("adaptive-points", f.AdaptivePointCount);
                    foreach (var d in f.InstanceParameters)
                        x.Add(new XElement("instance-parameter", new XAttribute("name", d.Name), new XAttribute("type", d.Type),
                            d.Default == null ? null : new XAttribute("value", Value(d.Default))));
                    break;
                case FamilySymbol fs:
                    x = new XElement("symbol"); A("name", fs.Name); A("family", fs.FamilyId); if (fs.Active) A("active", "true");
                    foreach (var c in fs.Connectors)
                        x.Add(new XElement("connector", new XAttribute("origin", P(c.Origin)), new XAttribute("direction", P(c.Direction)),
                            new XAttribute("width", N(c.Width)), new XAttribute("height", N(c.Height)), new XAttribute("radius", N(c.Radius)),
                            new XAttribute("shape", c.Shape), new XAttribute("system", c.System),
                            c.LengthParameter == null ? null : new XAttribute("length-parameter", c.LengthParameter)));
                    foreach (var (min, max) in fs.Boxes) x.Add(new XElement("box", new XAttribute("min", P(min)), new XAttribute("max", P(max))));
                    break;
                case MEPCurve c:
                    x = new XElement(c is Duct ? "duct" : "cable-tray");
                    A("type", c.TypeIdValue); if (c.SystemTypeId.IsValid) A("system-type", c.SystemTypeId);
                    A("start", P(c.Start)); A("end", P(c.End)); A("width", N(c.Width)); A("height", N(c.Height));
                    break;
                case FamilyInstance fi:
                    x = new XElement("instance"); A("symbol", fi.SymbolId); if (fi.HostId.IsValid) A("host", fi.HostId);
                    A("origin", P(fi.Placement.Origin)); A("basis-x", P(fi.Placement.BasisX)); A("basis-y", P(fi.Placement.BasisY)); A("basis-z", P(fi.Placement.BasisZ));
                    if (fi.PlacementPoints != null) A("points", string.Join(" ", fi.PlacementPoints));
                    break;
                case ReferencePoint rp:
                    x = new XElement("reference-point"); A("position", P(rp.PositionValue));
                    A("basis-x", P(rp.Frame.BasisX)); A("basis-y", P(rp.Frame.BasisY)); A("basis-z", P(rp.Frame.BasisZ));
                    break;
                case MechanicalSystem ms:
                    x = new XElement("mechanical-system"); A("name", ms.Name); if (ms.SystemTypeId.IsValid) A("system-type", ms.SystemTypeId);
                    A("points", string.Join(";", ms.ConnectorPoints.Select(P)));
                    break;
                case ConnectorElement ce:
                    x = new XElement("connector-element"); A("origin", P(ce.OriginValue)); A("direction", P(ce.DirectionValue));
                    A("shape", ce.Shape); A("domain", ce.Domain); A("system", ce.SystemClassification); A("width", N(ce.Width)); A("height", N(ce.Height)); A("radius", N(ce.Radius));
                    break;
                default: throw new NotSupportedException($"The stand-in cannot write a {e.GetType().Name}.");
            }
            if (!(e is MEPCurve || e is FamilyInstance) && x.Attribute("name") == null && !string.IsNullOrEmpty(e.NameValue)) A("name", e.NameValue);
            var attributes = x.Attributes().ToList();
            x.RemoveAttributes();
            x.Add(new XAttribute("id", e.Id), attributes);
            if (e.LevelIdValue.IsValid && !(e is Level)) A("level", e.LevelIdValue);
            foreach (var p in e.OwnParameters)
            {
                var (value, has) = p.SaveValue();
                x.Add(new XElement("param", new XAttribute("name", p.Definition.Name), new XAttribute("type", p.StorageType),
                    has && value != null ? new XAttribute("value", Value(value)) : null, p.Source == null ? null : new XAttribute("source", p.Source)));
            }
            foreach (var kv in e.Paint) x.Add(new XElement("paint", new XAttribute("face", kv.Key), new XAttribute("material", kv.Value)));
            return x;
        }

        static string Value(object v) => v is double d ? N(d) : v is int i ? i.ToString(Inv) : v.ToString();

        // ---------------------------------------------------------------- reading
        public static Document Read(string path, ApplicationServices.Application app)
        {
            if (!File.Exists(path)) throw new FileNotFoundException($"The document file {path} does not exist.", path);
            var root = XDocument.Parse(File.ReadAllText(path)).Root;
            if (root?.Name != "document") throw new InvalidDataException($"{path} is not a stand-in document file.");
            var doc = new Document(app, S(root, "kind") == "family")
            {
                PathName = Path.GetFullPath(path)
            };
            foreach (var b in root.Elements("binding"))
            {
                var cat = E(b, "category", BuiltInCategory.INVALID);
                if (!doc.Bindings.TryGetValue(cat, out var list)) doc.Bindings[cat] = list = new List<(string, StorageType)>();
                list.Add((S(b, "name"), E(b, "type", StorageType.String)));
            }
            foreach (var x in root.Elements().Where(x => x.Name != "binding" && x.Name != "connection"))
            {
                var e = ReadElement(x);
                if (!(e is MEPCurve || e is FamilyInstance) && S(x, "name") != null) e.NameValue = S(x, "name");
                e.LevelIdValue = Id(x, "level");
                foreach (var p in x.Elements("param"))
                {
                    var type = E(p, "type", StorageType.String);
                    e.OwnParameters.Add(new Parameter(e, S(p, "name"), type, S(p, "value") == null ? null : Parameter.Convert(S(p, "value"), type), S(p, "source")));
                }
                foreach (var p in x.Elements("paint")) e.Paint[int.Parse(S(p, "face"), Inv)] = Id(p, "material");
                doc.AddElement(e, int.Parse(S(x, "id"), Inv));
            }
            foreach (var e in doc.Elements.Values.ToList())
                switch (e)
                {
                    case MEPCurve c: c.EnsureConnectors(2); break;
                    case FamilyInstance fi: fi.SyncFamilyParameters(); fi.EnsureConnectors(fi.Symbol?.Connectors.Count ?? 0); break;
                    case MEPSystem ms: ms.EnsureConnectors(ms.ConnectorPoints.Count); break;
                }
            foreach (var c in root.Elements("connection")) End(doc, S(c, "a")).ConnectTo(End(doc, S(c, "b")));
            if (root.Attribute("active-view") != null) doc.ActiveView = doc.GetElement(Id(root, "active-view")) as View;
            doc.IsModified = false;
            return doc;
        }

        static Connector End(Document doc, string s)
        {
            var parts = s.Split(':');
            var e = doc.GetElement(new ElementId(int.Parse(parts[0], Inv))) ?? throw new InvalidDataException($"A connection names a missing element: {s}.");
            return e.ConnectorList?.ElementAtOrDefault(int.Parse(parts[1], Inv)) ?? throw new InvalidDataException($"A connection names a missing connector: {s}.");
        }

        static Transform Frame(XElement x, XYZ origin)
        {
            var t = Transform.Identity;
            t.Origin = origin; t.BasisX = Pt(x, "basis-x") ?? XYZ.BasisX; t.BasisY = Pt(x, "basis-y") ?? XYZ.BasisY; t.BasisZ = Pt(x, "basis-z") ?? XYZ.BasisZ;
            return t;
        }

        static Element ReadElement(XElement x)
        {
            var name = S(x, "name") ?? "";
            switch (x.Name.LocalName)
            {
                case "level": return new Level { NameValue = name, Elevation = D(x, "elevation") };
                case "material": return new Material { NameValue = name };
                case "view": return new View { NameValue = name };
                case "schedule":
                    return new ViewSchedule { NameValue = name, ScheduledCategory = x.Attribute("category") == null ? ElementId.InvalidElementId : new ElementId(E(x, "category", BuiltInCategory.INVALID)) };
                case "duct-type": return new DuctType { NameValue = name };
                case "cable-tray-type": return new CableTrayType { NameValue = name };
                case "system-type": return new MEPSystemType { NameValue = name };
                case "family":
                    return new Family
                    {
                        NameValue = name, CategoryKind = E(x, "category", BuiltInCategory.INVALID), AdaptivePointCount = (int)D(x, "adaptive-points"),
                        InstanceParameters = x.Elements("instance-parameter").Select(p =>
                        {
                            var type = E(p, "type", StorageType.String);
                            return new ParameterDefinition { Name = S(p, "name"), Type = type, Default = S(p, "value") == null ? null : Parameter.Convert(S(p, "value"), type) };
                        }).ToList()
                    };
                case "symbol":
                    return new FamilySymbol
                    {
                        NameValue = name, FamilyId = Id(x, "family"), Active = S(x, "active") == "true",
                        CategoryKind = E(x.Document.Root.Elements("family").FirstOrDefault(f => S(f, "id") == S(x, "family")) ?? x, "category", BuiltInCategory.INVALID),
                        Connectors = x.Elements("connector").Select(c => new ConnectorDefinition
                        {
                            Origin = Pt(c, "origin"), Direction = Pt(c, "direction").Normalize(), Width = D(c, "width"), Height = D(c, "height"),
                            Radius = D(c, "radius"), Shape = E(c, "shape", ConnectorProfileType.Rectangular), System = E(c, "system", DuctSystemType.SupplyAir),
                            LengthParameter = S(c, "length-parameter")
                        }).ToList(),
                        Boxes = x.Elements("box").Select(b => (Pt(b, "min"), Pt(b, "max"))).ToList()
                    };
                case "duct": return Curve(new Duct(), x);
                case "cable-tray": return Curve(new CableTray(), x);
                case "instance":
                    var symbolId = Id(x, "symbol");
                    var symbolX = x.Document.Root.Elements("symbol").FirstOrDefault(s => S(s, "id") == symbolId.ToString());
                    var familyX = symbolX == null ? null : x.Document.Root.Elements("family").FirstOrDefault(f => S(f, "id") == S(symbolX, "family"));
                    return new FamilyInstance
                    {
                        SymbolId = symbolId, HostId = Id(x, "host"), Placement = Frame(x, Pt(x, "origin") ?? XYZ.Zero),
                        CategoryKind = familyX == null ? BuiltInCategory.INVALID : E(familyX, "category", BuiltInCategory.INVALID),
                        PlacementPoints = S(x, "points")?.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(s => new ElementId(int.Parse(s, Inv))).ToList()
                    };
                case "reference-point":
                    var position = Pt(x, "position") ?? XYZ.Zero;
                    return new ReferencePoint { PositionValue = position, Frame = Frame(x, XYZ.Zero) };
                case "mechanical-system":
                    return new MechanicalSystem
                    {
                        NameValue = name, SystemTypeId = Id(x, "system-type"),
                        ConnectorPoints = (S(x, "points") ?? "").Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries).Select(Pt).ToList()
                    };
                case "connector-element":
                    return new ConnectorElement
                    {
                        NameValue = name, OriginValue = Pt(x, "origin"), DirectionValue = Pt(x, "direction").Normalize(),
                        Shape = E(x, "shape", ConnectorProfileType.Rectangular), Domain = E(x, "domain", Domain.DomainHvac), SystemClassification = E(x, "system", DuctSystemType.SupplyAir),
                        Width = D(x, "width"), Height = D(x, "height"), Radius = D(x, "radius")
                    };
                default: throw new InvalidDataException($"Unknown element <{x.Name}> in a stand-in document file.");
            }
        }

        static MEPCurve Curve(MEPCurve c, XElement x)
        {
            c.TypeIdValue = Id(x, "type"); c.SystemTypeId = Id(x, "system-type");
            c.Start = Pt(x, "start"); c.End = Pt(x, "end"); c.WidthValue = D(x, "width", 0.5); c.HeightValue = D(x, "height", 0.5);
            return c;
        }
    }
}
