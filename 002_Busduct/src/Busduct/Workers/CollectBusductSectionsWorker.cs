/*
 * Collects every duct and family instance reachable from a starting element through connected
 * connectors, including the start itself. GetBusductSections dispatches on the exact runtime type,
 * and then two mutually recursive overloads do a depth-first walk. Each overload records its
 * element's id as visited, adds unvisited connected owners to the result, and recurses into them.
 * The visited ids persist across calls, so a second call on the same worker adds nothing new.
 */
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace DorvaLia.Busduct.Workers {
    public class CollectBusductSectionsWorker {
        /// <summary>
        /// Seeded with the start element; owners are appended when found, before they are visited.
        /// </summary>
        private readonly List<Element> _busductSections;
        /// <summary>
        /// Visited ids; ElementId is a class, so FirstOrDefault returning null means the id is
        /// absent.
        /// </summary>
        private readonly List<ElementId> _collectedSectionIds;
        private readonly Element _element;

        public CollectBusductSectionsWorker(Element element) {
            _element = element;
            _busductSections = new List<Element> { _element };
            _collectedSectionIds = new List<ElementId>();
        }

        public List<Element> GetBusductSections() {
            var elementType = _element.GetType();

            // Exact type checks, so an element of any other type returns only itself.
            if (elementType == typeof(Duct))
                CollectBusductSectionIds((Duct)_element);
            else if (elementType == typeof(FamilyInstance))
                CollectBusductSectionIds((FamilyInstance)_element);


            // Returns a new list, so callers cannot alter the worker's own list.
            return _busductSections.ToList();
        }

        private void CollectBusductSectionIds(Duct duct) {
            _collectedSectionIds.Add(duct.Id);
            foreach (var connector in duct.ConnectorManager.Connectors.Cast<Connector>()) {
                var allRefs = connector.AllRefs.Cast<Connector>();
                // Materialized here, so the loop below recurses into each owner that was unvisited
                // when the list was built.
                var connectedConnectors = allRefs.Where(c =>
                        _collectedSectionIds.FirstOrDefault(i =>
                            i == c.Owner.Id) == null)
                    .ToList();

                var connectedElements = connectedConnectors
                    .Select(c => c.Owner)
                    .Where(e => e is Duct or FamilyInstance);

                _busductSections.AddRange(connectedElements);

                // Owners of other types are neither added above nor walked here.
                foreach (var connectedConnector in connectedConnectors)
                    if (connectedConnector.Owner.GetType() == typeof(Duct))
                        CollectBusductSectionIds((Duct)connectedConnector.Owner);
                    else if (connectedConnector.Owner.GetType() == typeof(FamilyInstance))
                        CollectBusductSectionIds((FamilyInstance)connectedConnector.Owner);
            }
        }

        private void CollectBusductSectionIds(FamilyInstance familyInstance) {
            _collectedSectionIds.Add(familyInstance.Id);
            var connectors = familyInstance.MEPModel.ConnectorManager.Connectors.Cast<Connector>();

            foreach (var connector in connectors) {
                var allRefs = connector.AllRefs.Cast<Connector>();
                // Not materialized, so the visited check runs again in the loop below and skips
                // owners reached by an earlier recursive call in that loop.
                var connectedConnectors = allRefs.Where(c =>
                        _collectedSectionIds.FirstOrDefault(i =>
                            i == c.Owner.Id) == null);

                var connectedElements = connectedConnectors
                    .Select(c => c.Owner)
                    .Where(e => e is Duct or FamilyInstance);

                _busductSections.AddRange(connectedElements);

                foreach (var connectedConnector in connectedConnectors)
                    if (connectedConnector.Owner.GetType() == typeof(Duct))
                        CollectBusductSectionIds((Duct)connectedConnector.Owner);
                    else if (connectedConnector.Owner.GetType() == typeof(FamilyInstance))
                        CollectBusductSectionIds((FamilyInstance)connectedConnector.Owner);
            }
        }
    }
}
