/*
 * Reassigns types of busduct elbow family instances in a Revit document and, for elbows next to
 * short ducts, merges those ducts into a non-standard elbow. ChangeFamilies walks all family
 * instances in collector order and toggles an orientation flag at each adapter. It picks
 * Horizontal or Vertical for each conditional elbow, updates neighbouring ducts, then switches
 * each recorded elbow to the matching type. ChangeSizeFamilies finds elbows of the standard family
 * and selects connected ducts short enough to merge. For each such duct it first trials the change
 * in a rolled-back transaction group to learn which side moves, then deletes the duct, lengthens
 * that side and joins the elbow to the element it now reaches. ChangeFamilies opens no transaction
 * of its own, while ChangeSizeFamilies starts its own transactions and transaction groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using DorvaLia.Busduct.Extensions;
using DorvaLia.Busduct.Models;
using DorvaLia.Busduct.Utilities;

namespace DorvaLia.Busduct.Workers {
    public class ChangeFamilyWorker {
        private readonly Document _document;
        /// <summary>
        /// Section height, compared against 140 to choose the orientation rule and passed with the
        /// width to the duct parameter update.
        /// </summary>
        private readonly double _height;
        private readonly double _width;

        public ChangeFamilyWorker(UIDocument uiDocument, double width, double height) {
            _document = uiDocument.Document;
            _width = width;
            _height = height;
        }

        /// <summary>
        /// Must run inside a transaction opened by the caller, because it changes element types
        /// without starting one.
        /// </summary>
        public void ChangeFamilies() {
            var allFamilyInstances = new FilteredElementCollector(_document)
                .OfClass(typeof(FamilyInstance))
                .OfType<FamilyInstance>()
                .ToList();

            // Flipped by each adapter instance met in collector order, so elbows after an odd
            // number of adapters get the opposite rule and the result depends on that order.
            var defaultOrientation = true;
            var orientationList = new List<OrientationFamily>();
            foreach (var family in allFamilyInstances) {
                if (family.Symbol.FamilyName.Contains("ADSK_Переходник"))
                    defaultOrientation = !defaultOrientation;
                if (family.Symbol.FamilyName != "SYNONIX_LNBR_СекцияУгловая_Условная") continue;
                var connectors = family.MEPModel.ConnectorManager.Connectors.OfType<Connector>().ToList();
                var firstConnector = connectors.FirstOrDefault();
                var lastConnector = connectors.LastOrDefault();
                // Both Z values are rounded before comparing; if the instance has no connectors,
                // both are null, compare equal, and the elbow counts as horizontal.
                var originFirstConnector = firstConnector?.Origin.Z.RoundToMillimeters(3);
                var originLastConnector = lastConnector?.Origin.Z.RoundToMillimeters(3);

                var typeOrientation = originFirstConnector == originLastConnector ? "Horizontal" : "Vertical";
                // The geometric orientation is flipped when the height is 140 and the flag is
                // still at its default, or when the height is not 140 and the flag is toggled.
                // Example: height 140, no adapter seen yet, connectors at equal Z, so Horizontal
                // becomes Vertical.
                if (_height.RoundToMillimeters(3) == 140 && defaultOrientation ||
                    _height.RoundToMillimeters(3) != 140 && !defaultOrientation) {
                    typeOrientation = typeOrientation == "Horizontal" ? "Vertical" : "Horizontal";
                }

                orientationList.Add(new OrientationFamily { Id = family.Id, Orientation = typeOrientation });
                // Connected ducts are updated only for elbows after an odd number of adapters, and
                // only when both the first and last connected elements are ducts.
                if (defaultOrientation) continue;
                var connectedDucts = family.GetConnectedDuctsToElbow().ToList();

                if (connectedDucts.FirstOrDefault() is not Duct ductStart ||
                    connectedDucts.LastOrDefault() is not Duct ductEnd) continue;
                ChangeFamilyUtils.ChangeOrientationParameters(ductStart, _height, _width);
                ChangeFamilyUtils.ChangeOrientationParameters(ductEnd, _height, _width);
            }

            // Type changes wait until every elbow has been measured, so the loop reads connectors
            // of instances that still have their original types.
            orientationList.ForEach(family => ChangeFamilyType(family.Id, family.Orientation));
        }

        public void ChangeSizeFamilies() {
            // When the width rounds to 140, the height is used instead as the section width passed
            // on.
            var currentWidth = _width.RoundToMillimeters(3) == 140 ? _height : _width;
            var notStandardFamilies = new FilteredElementCollector(_document)
                .OfClass(typeof(FamilyInstance))
                .OfType<FamilyInstance>()
                .Where(family => family.Symbol.FamilyName == "SYNONIX_LNBR_СекцияУгловая")
                .ToList();

            // With no standard elbows the symbol lookup is skipped; the lookup yields null if no
            // symbol of that family is loaded.
            if (!notStandardFamilies.Any()) return;
            var elbowFamily = new FilteredElementCollector(_document)
                .OfClass(typeof(FamilySymbol))
                .OfType<FamilySymbol>()
                .FirstOrDefault(symbol => symbol.FamilyName == "SYNONIX_LNBR_СекцияУгловая_Нестандарт");

            foreach (var family in notStandardFamilies) {
                var familyConnectors = family.MEPModel?.ConnectorManager?.Connectors?.OfType<Connector>().ToList();
                if (familyConnectors == null || !familyConnectors.Any()) {
                    continue;
                }

                // An instance's Name is its type name, which ChangeFamilyType sets to Horizontal
                // or Vertical.
                var isHorizontal = family.Name == "Horizontal";
                // Dividing by 304.8 turns the millimetre result into feet, Revit's internal length
                // unit.
                var lengthFamily = ChangeFamilyUtils.GetCurrentWidth(currentWidth, isHorizontal) / 304.8;
                var connectedDucts = family.GetConnectedDuctsToElbow().OfType<Duct>().ToList();
                // A duct qualifies when, after RoundToMillimeters, its length is at most 500 and
                // its length plus the elbow's length is at most 1000.
                var shortDucts = connectedDucts
                    .Where(duct => ((duct.Location as LocationCurve)!.Curve.Length + lengthFamily).RoundToMillimeters(3) <=
                                   1000 &&
                                   (duct.Location as LocationCurve)!.Curve.Length.RoundToMillimeters(3) <= 500)
                    .ToList();

                ChangeSizeAndTypeFamily(shortDucts, family, elbowFamily, familyConnectors, lengthFamily);
            }
        }

        private void ChangeFamilyType(ElementId familyId, string typeOrientation) {
            var allFamilies = new FilteredElementCollector(_document)
                .OfClass(typeof(FamilySymbol))
                .OfType<FamilySymbol>();

            var filteredFamilies = allFamilies.Where(
                familySymbol => familySymbol.FamilyName.Contains("SYNONIX"));

            var family = filteredFamilies.FirstOrDefault(symbol =>
                symbol.FamilyName == "SYNONIX_LNBR_СекцияУгловая" && symbol.Name == typeOrientation);
            var element = _document.GetElement(familyId);
            element.ChangeTypeId(family?.Id);
        }

        /// <summary>
        /// Merges each short duct into the elbow one at a time, choosing for each duct whether
        /// Длина_C or Длина_D receives the combined length.
        /// </summary>
        private void ChangeSizeAndTypeFamily(
            List<Duct> shortDucts,
            FamilyInstance family,
            FamilySymbol familySymbol,
            List<Connector> familyConnectors,
            double lengthFamily) {
            // Lengths are read up front, before any of these ducts is deleted by
            // SetNewValueParameter.
            var shortDuctsLength = shortDucts
                .Select(x => (x.Location as LocationCurve)!.Curve.Length)
                .ToList();

            for (var i = 0; i < shortDucts.Count; i++) {
                var ductConnectors = shortDucts[i].ConnectorManager.Connectors.OfType<Connector>()
                    .ToList();
                var lengthFamilyAndDuct = lengthFamily + shortDuctsLength[i];
                // Ids of elements attached to the elbow before the duct is removed; they are
                // excluded later when looking for the element the lengthened elbow newly touches.
                var neighborElementIds = familyConnectors.SelectMany(connector => connector.AllRefs.OfType<Connector>()
                        .Select(ductConnector => ductConnector.Owner)
                        .Where(element => element is Duct or FamilyInstance))
                    .Select(element => element.Id).ToList();

                var neighborConnectors = ConnectorsUtils.GetDuplicatedConnectors(ductConnectors, familyConnectors);
                var originConnectorNeighbor = neighborConnectors?.FirstOrDefault()?.Origin;
                var originConnectorChange =
                    GetStartConnectorOrigin(family, shortDucts[i], familySymbol, lengthFamilyAndDuct);
                // If lengthening Длина_C moves a connector to within 1 foot of the connector
                // shared with this duct, that side is C; otherwise it is D. Example: the moved
                // origin lies 0.2 ft from the shared one, so Длина_C is chosen.
                var lengthParameterName = originConnectorChange.DistanceTo(originConnectorNeighbor) < 1 ? "Длина_C" : "Длина_D";

                SetNewValueParameter(family, familySymbol, shortDucts[i], neighborElementIds, lengthParameterName,
                    lengthFamilyAndDuct);
            }
        }

        /// <summary>
        /// Trial run that deletes the duct, swaps in the non-standard type and sets Длина_C, then
        /// rolls the whole group back so the document is unchanged; only the origin of the
        /// connector that moved is kept.
        /// </summary>
        private XYZ GetStartConnectorOrigin(FamilyInstance family, Element duct, Element familySymbol,
            double length) {
            using var transactionGroup = new TransactionGroup(_document);
            transactionGroup.Start("Group transactions");
            List<XYZ> familyConnectorOrigins;
            using (var transaction = new Transaction(_document)) {
                transaction.Start("Update C-side");
                _document.Delete(duct.Id);
                family.ChangeTypeId(familySymbol.Id);

                var firstParameter = family.Parameters.OfType<Parameter>()
                    .FirstOrDefault(parameter => parameter.Definition.Name.Contains("Длина_C"));

                // Origins are captured after the type change but before Длина_C is set, so they
                // describe the elbow before its length changes.
                familyConnectorOrigins = family.MEPModel.ConnectorManager.Connectors.OfType<Connector>()
                    .Select(familyConnector => familyConnector.Origin).ToList();

                firstParameter?.Set(length);
                transaction.Commit();
            }

            var updatedConnectors = family.MEPModel.ConnectorManager.Connectors.OfType<Connector>().ToList();

            // An old origin with no updated connector within 0.001 ft is the one that moved; the
            // result is null when none moved.
            var newConnectorOrigin = familyConnectorOrigins.FirstOrDefault(connector =>
                    !updatedConnectors.Any(p => p.Origin.DistanceTo(connector) <= 0.001));
            // Rolling back the group also undoes the committed inner transaction, restoring the
            // duct and the original type.
            transactionGroup.RollBack();

            return newConnectorOrigin;
        }

        /// <summary>
        /// Commits the real merge, then joins the elbow to the first nearby duct or family instance
        /// that was not already attached.
        /// </summary>
        private void SetNewValueParameter(FamilyInstance family, Element familySymbol, Element duct,
            List<ElementId> neighborElementIds, string parameterName, double newLength) {
            using (var transaction = new Transaction(_document)) {
                transaction.Start("Update parameter side");
                _document.Delete(duct.Id);
                family.ChangeTypeId(familySymbol.Id);
                var parameters = family.Parameters.OfType<Parameter>();
                var lengthParameter = parameters.FirstOrDefault(parameter => parameter.Definition.Name.Contains(parameterName));

                lengthParameter?.Set(newLength);
                transaction.Commit();
            }

            using (var transaction = new Transaction(_document)) {
                transaction.Start("Connect in one system");
                // Adding the elbow itself keeps it from being picked as its own new neighbour;
                // this changes the caller's list, which is built fresh for each duct.
                neighborElementIds.Add(family.Id);
                // Candidates are elements whose bounding boxes intersect the elbow's box, filtered
                // to ducts and family instances.
                var boundingBox = family.get_BoundingBox(null);
                var outline = new Outline(boundingBox.Min, boundingBox.Max);
                var filter = new BoundingBoxIntersectsFilter(outline);

                var intersectingElements = new FilteredElementCollector(_document)
                    .WherePasses(filter)
                    .ToElements()
                    .Where(element => element is Duct or FamilyInstance)
                    .ToList();

                var intersectingFamilies = intersectingElements.Select(element => element.Id);
                // The first intersecting element not among the earlier neighbours is taken as the
                // one the lengthened side now reaches.
                var newNeighborId = intersectingFamilies.Except(neighborElementIds).FirstOrDefault();
                ConnectorsUtils.JoinInOneSystem(_document, new List<ElementId> { family.Id, newNeighborId });

                transaction.Commit();
            }
        }
    }
}
