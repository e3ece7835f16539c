/*
 * Reacts to newly added elements: each added instance of the box family named below is matched to
 * a duct whose bounding box it overlaps, moved onto that duct's line in plan at the box's
 * connector height, and turned a quarter turn. FamilyInstanceUpdaterHelper finds the overlapping
 * elements and picks the point along the duct from how many boxes already sit on it. Any exception
 * stops work on the remaining added elements and is shown to the user in a dialog.
 */
using System;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace DorvaLia.Busduct.Updaters.FamilyInstance
{
    public class FamilyInstanceUpdater : IUpdater
    {
        private const string FAMILY_INSTANCE_UPDATER_NAME = "FamilyInstanceUpdater";
        private readonly AddInId _addInId;
        private readonly UpdaterId _updaterId;


        public FamilyInstanceUpdater(AddInId addInId)
        {
            _addInId = addInId;
            // A new GUID is made on each construction, so two instances of this class report
            // different updater ids.
            _updaterId = new UpdaterId(_addInId, Guid.NewGuid());
        }

        public void Execute(UpdaterData data)
        {
            {
                try
                {
                    var document = data.GetDocument();
                    // Only added family instances whose type belongs to the box family compared
                    // here are processed; other added elements are ignored.
                    var addedElements = data.GetAddedElementIds()
                        .Select(id => document.GetElement(id))
                        .OfType<Autodesk.Revit.DB.FamilyInstance>()
                        .Where(family => family?.Symbol.FamilyName == "SYNONIX_LNBR_КоробкаОтбора");

                    foreach (var family in addedElements)
                    {
                        var helper = new FamilyInstanceUpdaterHelper(document);
                        // Takes the first duct among the elements whose bounding box overlaps the
                        // box's; if there is none, the box is left where it was placed.
                        var intersectElement = helper
                            .GetIntersectElements(family)
                            .FirstOrDefault(element => element is Duct);

                        if (intersectElement is Duct duct)
                        {
                            var connectors = family.MEPModel.ConnectorManager.Connectors;
                            // The box's first connector sets the height of the target point; a box
                            // with no connectors gets height 0.
                            var height = connectors.OfType<Connector>().FirstOrDefault()?.Origin.Z ?? 0;

                            var location = family.Location as LocationPoint;
                            var curve = duct.Location as LocationCurve;

                            // Revit lengths are in feet, so 9.8425 ft is the 3000 mm in the
                            // message; the throw lands in the catch below, which shows it and
                            // skips any further boxes.
                            if (curve == null || curve.Curve.Length < 9.84251968503937) throw new ArgumentException("Сегмент шинопровода слишком короткий (меньше 3000)!");

                            var pointStart = curve.Curve.GetEndPoint(0);
                            var pointEnd = curve.Curve.GetEndPoint(1);
                            var startAtHeight = new XYZ(pointStart.X, pointStart.Y, height);
                            var endAtHeight = new XYZ(pointEnd.X, pointEnd.Y, height);
                            // Both ends are taken at the connector height so the direction is
                            // horizontal even on a sloped duct, e.g. ends (0,0,0) and (20,0,3) at
                            // height h give (0,0,h) and (20,0,h), so the direction is (1,0,0).
                            var directionVector = endAtHeight.Subtract(startAtHeight).Normalize();

                            var vectorToMove = helper.GetVectorToMove(duct, directionVector, startAtHeight);

                            // Moving by the target minus the current location puts the location
                            // point exactly on the chosen point.
                            location?.Move(vectorToMove - location.Point);

                            var transform = family.GetTotalTransform();
                            var axisRotation = Line.CreateUnbound(transform.Origin, transform.BasisZ);
                            // Rotates a quarter turn about the instance's own Z axis through its
                            // origin; the transform is read after the move, so the axis passes
                            // through the new position.
                            ElementTransformUtils.RotateElement(document, family.Id, axisRotation, Math.PI / 2);
                        }
                    }
                }
                catch (Exception exc)
                {
                    Autodesk.Revit.UI.TaskDialog.Show("Вставка коробки", exc.Message);
                }
            }
        }

        public string GetAdditionalInformation()
        {
            return FAMILY_INSTANCE_UPDATER_NAME;
        }

        public ChangePriority GetChangePriority()
        {
            return ChangePriority.Annotations;
        }

        public UpdaterId GetUpdaterId()
        {
            return _updaterId;
        }

        public string GetUpdaterName()
        {
            return FAMILY_INSTANCE_UPDATER_NAME;
        }
    }
}
