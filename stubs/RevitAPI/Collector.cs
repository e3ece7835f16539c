// Заглушка Revit API (stand-in for Revit, not Revit's code): element filters and the filtered element collector.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public abstract partial class ElementFilter
    {
        internal ElementFilter() { }
        internal abstract bool Passes(Element element);
        public bool PassesFilter(Element element) => Passes(element);
    }

    // Passes elements of the class or of a class derived from it.
    public partial class ElementClassFilter : ElementFilter
    {
        readonly Type _type;
        public ElementClassFilter(Type type) { _type = type; }
        internal override bool Passes(Element element) => _type.IsInstanceOfType(element);
    }

    // Passes elements whose bounding box meets the outline.
    public partial class BoundingBoxIntersectsFilter : ElementFilter
    {
        readonly Outline _outline;
        public BoundingBoxIntersectsFilter(Outline outline) { _outline = outline; }
        internal override bool Passes(Element element)
        {
            var box = element.get_BoundingBox(null);
            if (box == null) return false;
            return new Outline(box.Min, box.Max).Intersects(_outline, XYZ.Tolerance);
        }
    }

    // Filters are kept and applied each time the collector is enumerated, to the document as it is then.
    public partial class FilteredElementCollector : IEnumerable<Element>
    {
        readonly Document _doc;
        readonly HashSet<long> _ids;
        readonly List<Func<Element, bool>> _filters = new List<Func<Element, bool>>();

        public FilteredElementCollector(Document document) { _doc = document; }
        public FilteredElementCollector(Document document, ICollection<ElementId> elementIds)
        {
            _doc = document; _ids = new HashSet<long>(elementIds.Select(id => id.Value));
        }

        FilteredElementCollector Add(Func<Element, bool> f) { _filters.Add(f); return this; }
        public FilteredElementCollector OfClass(Type type) => Add(type.IsInstanceOfType);
        public FilteredElementCollector OfCategory(BuiltInCategory category) => Add(e => e.CategoryKind == category);
        public FilteredElementCollector WhereElementIsElementType() => Add(e => e is ElementType);
        public FilteredElementCollector WhereElementIsNotElementType() => Add(e => !(e is ElementType));
        public FilteredElementCollector WherePasses(ElementFilter filter) => Add(filter.Passes);

        IEnumerable<Element> Evaluate() =>
            _doc.Elements.Values.Where(e => (_ids == null || _ids.Contains(e.Id.Value)) && _filters.All(f => f(e))).ToList();

        public IList<Element> ToElements() => Evaluate().ToList();
        public IEnumerator<Element> GetEnumerator() => Evaluate().GetEnumerator();
        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
