// Заглушка Revit API (stand-in for Revit, not Revit's code): transactions, transaction groups, copying and moving elements.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public enum TransactionStatus { Uninitialized, Started, RolledBack, Committed, Pending, Error, Proceed }

    // Start takes a snapshot of the document; RollBack (or disposing a started transaction) restores the same element
    // objects to it. Commit runs the registered updaters on the elements added since Start.
    public partial class Transaction : IDisposable
    {
        readonly Document _doc;
        string _name;
        Document.Snapshot _snapshot;
        TransactionStatus _status = TransactionStatus.Uninitialized;

        public Transaction(Document document) : this(document, "") { }
        public Transaction(Document document, string name) { _doc = document; _name = name; }

        public TransactionStatus Start() => Start(_name);
        public TransactionStatus Start(string name)
        {
            if (_status == TransactionStatus.Started) throw new InvalidOperationException("The transaction has already been started.");
            if (_doc.OpenTransaction != null) throw new InvalidOperationException("Another transaction is already open in the document.");
            _name = name;
            _snapshot = _doc.TakeSnapshot();
            _doc.OpenTransaction = this;
            return _status = TransactionStatus.Started;
        }

        /// <summary>
        /// Here Commit runs updaters only for elements added since Start and does no failure
        /// handling, so it always reports Committed; Revit also fires updaters for modified and
        /// deleted elements according to their triggers, regenerates the model and can end in
        /// RolledBack or Pending after failures.
        /// </summary>
        public TransactionStatus Commit()
        {
            if (_status != TransactionStatus.Started) throw new InvalidOperationException("The transaction has not been started.");
            var added = _doc.Elements.Keys.Where(k => !_snapshot.Elements.ContainsKey(k)).Select(k => new ElementId(k)).ToList();
            UpdaterRegistry.Run(_doc, added);
            _doc.OpenTransaction = null;
            _doc.IsModified = true;
            _snapshot = null;
            _status = TransactionStatus.Committed;
            return _status;
        }

        public TransactionStatus RollBack()
        {
            if (_status != TransactionStatus.Started) throw new InvalidOperationException("The transaction has not been started.");
            _doc.Restore(_snapshot);
            _doc.OpenTransaction = null;
            _snapshot = null;
            return _status = TransactionStatus.RolledBack;
        }

        public void Dispose() { if (_status == TransactionStatus.Started) RollBack(); }
    }

    // A group's RollBack restores the document (the same element objects) to what it was at the group's Start.
    public partial class TransactionGroup : IDisposable
    {
        readonly Document _doc;
        string _name;
        Document.Snapshot _snapshot;
        TransactionStatus _status = TransactionStatus.Uninitialized;

        public TransactionGroup(Document document) : this(document, "") { }
        public TransactionGroup(Document document, string name) { _doc = document; _name = name; }

        public TransactionStatus Start() => Start(_name);
        public TransactionStatus Start(string name)
        {
            if (_status == TransactionStatus.Started) throw new InvalidOperationException("The group has already been started.");
            if (_doc.OpenTransaction != null) throw new InvalidOperationException("A transaction is open in the document.");
            _name = name;
            _snapshot = _doc.TakeSnapshot();
            _doc.OpenGroups.Push(this);
            return _status = TransactionStatus.Started;
        }

        void End(TransactionStatus status)
        {
            if (_status != TransactionStatus.Started) throw new InvalidOperationException("The group has not been started.");
            if (_doc.OpenTransaction != null) throw new InvalidOperationException("A transaction inside the group is still open.");
            if (_doc.OpenGroups.Peek() != this) throw new InvalidOperationException("An inner group is still open.");
            if (status == TransactionStatus.RolledBack) _doc.Restore(_snapshot);
            _doc.OpenGroups.Pop();
            _snapshot = null;
            _status = status;
        }

        /// <summary>
        /// The group here ends only by Assimilate or RollBack, while Revit's TransactionGroup also
        /// has a Commit method.
        /// </summary>
        public TransactionStatus Assimilate() { End(TransactionStatus.Committed); return _status; }
        public TransactionStatus RollBack() { End(TransactionStatus.RolledBack); return _status; }
        public void Dispose() { if (_status == TransactionStatus.Started) RollBack(); }
    }

    public partial class CopyPasteOptions
    {
        /// <summary>
        /// These options hold nothing and CopyElements ignores them here; Revit's CopyPasteOptions
        /// carries a handler for duplicate type names, set with SetDuplicateTypeNamesHandler.
        /// </summary>
        public CopyPasteOptions() { }
    }

    // Copies elements and, across documents, what they stand on: a type, family or material goes to the destination's
    // one of the same name, else is copied; a level likewise. Owned adaptive points are always copied. Across documents
    // the named parameters of a copied element become project parameters of its category in the destination.
    internal sealed partial class CopyContext
    {
        public readonly Document Source, Target;
        public readonly Transform Transform;
        readonly Dictionary<long, ElementId> _map = new Dictionary<long, ElementId>();
        readonly HashSet<long> _requested = new HashSet<long>();

        public CopyContext(Document source, Document target, Transform transform)
        {
            Source = source; Target = target; Transform = transform ?? Transform.Identity;
        }

        public ElementId Map(ElementId id)
        {
            if (id == null || !id.IsValid) return id;
            if (_map.TryGetValue(id.Value, out var mapped)) return mapped;
            var e = Source.GetElement(id);
            if (e == null) return ElementId.InvalidElementId;
            if (e is ReferencePoint || _requested.Contains(id.Value)) return CopyOne(e);
            if (Source == Target) return id;
            switch (e)
            {
                case Level _: return MapLevel(id);
                case FamilySymbol fs:
                    var familyId = Map(fs.FamilyId);
                    var same = Target.ElementsOf<FamilySymbol>().FirstOrDefault(s => s.FamilyId == familyId && s.Name == fs.Name);
                    return same != null ? Remember(e, same.Id) : CopyOne(e);
                case Family family:
                    var existing = Target.ElementsOf<Family>().FirstOrDefault(f => f.Name == family.Name);
                    if (existing != null) return Remember(e, existing.Id);
                    var copy = CopyOne(e);
                    foreach (var s in family.Symbols.ToList()) Map(s.Id);
                    return copy;
                case ElementType _:
                case Material _:
                    var twin = Target.Elements.Values.FirstOrDefault(x => x.GetType() == e.GetType() && x.Name == e.Name);
                    return twin != null ? Remember(e, twin.Id) : CopyOne(e);
                default:
                    return ElementId.InvalidElementId;
            }
        }

        public ElementId MapIfCopied(ElementId id) =>
            id == null || !id.IsValid ? id
            : _map.TryGetValue(id.Value, out var m) ? m
            : _requested.Contains(id.Value) ? CopyOne(Source.GetElement(id))
            : Source == Target ? id : ElementId.InvalidElementId;

        public ElementId MapLevel(ElementId id)
        {
            if (id == null || !id.IsValid || Source == Target) return id;
            if (_map.TryGetValue(id.Value, out var mapped)) return mapped;
            if (!(Source.GetElement(id) is Level level)) return ElementId.InvalidElementId;
            var twin = Target.ElementsOf<Level>().FirstOrDefault(l => l.Name == level.Name);
            return twin != null ? Remember(level, twin.Id) : CopyOne(level);
        }

        ElementId Remember(Element e, ElementId id) { _map[e.Id.Value] = id; return id; }

        ElementId CopyOne(Element e)
        {
            if (_map.TryGetValue(e.Id.Value, out var done)) return done;
            var clone = e.CloneFor(this);
            // Only connectors, walls and reference points are moved by the transform here, whereas
            // Revit's CopyElements applies the transform to every copied element that has a
            // location.
            if (clone is ConnectorElement || clone is Wall || clone is ReferencePoint) clone.TransformBy(Transform);
            if (Source != Target && !(clone is ElementType) && clone.CategoryKind != BuiltInCategory.INVALID)
                foreach (var p in clone.OwnParameters.Where(p => p.Source == null)) Target.BindParameter(p.Definition.Name, p.StorageType, clone.CategoryKind);
            Target.AddElement(clone);
            return Remember(e, clone.Id);
        }

        public ICollection<ElementId> Copy(ICollection<ElementId> ids)
        {
            foreach (var id in ids) _requested.Add(id.Value);
            var result = ids.Select(id => CopyOne(Source.GetElement(id) ?? throw new ArgumentException($"The element {id} is not in the document."))).ToList();
            foreach (var kv in _map.ToList())
            {
                var source = Source.GetElement(new ElementId(kv.Key));
                var copy = Target.GetElement(kv.Value);
                if (source?.ConnectorList == null || copy?.ConnectorList == null || ReferenceEquals(source, copy)) continue;
                for (var i = 0; i < source.ConnectorList.Count && i < copy.ConnectorList.Count; i++)
                    foreach (var r in source.ConnectorList[i].Refs)
                        if (_map.TryGetValue(r.Owner.Id.Value, out var otherId) && Target.GetElement(otherId) is Element other && other.ConnectorList != null)
                            copy.ConnectorList[i].ConnectTo(other.ConnectorList[r.Id]);
            }
            return result;
        }
    }

    public partial class ElementTransformUtils
    {
        ElementTransformUtils() { }

        public static ICollection<ElementId> CopyElements(Document sourceDocument, ICollection<ElementId> elementsToCopy,
            Document destinationDocument, Transform transform, CopyPasteOptions options) =>
            new CopyContext(sourceDocument, destinationDocument, transform).Copy(elementsToCopy);


        public static void MoveElement(Document document, ElementId elementToMove, XYZ translation) =>
            Get(document, elementToMove).TransformBy(Transform.CreateTranslation(translation));


        public static void RotateElement(Document document, ElementId elementToRotate, Line axis, double angle) =>
            Get(document, elementToRotate).TransformBy(Transform.CreateRotationAtPoint(axis.Direction, angle, axis.Origin));


        static Element Get(Document document, ElementId id) =>
            document.GetElement(id) ?? throw new ArgumentException($"The element {id} is not in the document.");
    }
}
