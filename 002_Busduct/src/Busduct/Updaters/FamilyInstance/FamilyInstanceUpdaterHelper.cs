/*
 * Supplies the geometry queries for placing a box on a duct: finding elements by bounding-box
 * overlap and choosing the point along the duct where the new box goes. GetVectorToMove counts the
 * boxes on the duct through GetBoxPositions, which reuses GetIntersectElements on the duct. It
 * then tries fixed offsets from the duct start until one is free. The helper holds only the
 * document it was built with.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

namespace DorvaLia.Busduct.Updaters.FamilyInstance
{
    public class FamilyInstanceUpdaterHelper
    {
        private Document _document;

        public FamilyInstanceUpdaterHelper(Document document)
        {
            _document = document;
        }

        public IEnumerable<Element> GetIntersectElements(Element element)
        {
            // The bounding box is taken in model coordinates with no view; the filter returns
            // every element in the document whose box overlaps it, including the element itself.
            BoundingBoxXYZ bb = element.get_BoundingBox(null);
            Outline outline = new Outline(bb.Min, bb.Max);
            BoundingBoxIntersectsFilter filter = new BoundingBoxIntersectsFilter(outline);
            return new FilteredElementCollector(_document)
                .WherePasses(filter)
                .ToElements();
        }

        public XYZ GetVectorToMove(Duct duct, XYZ vector, XYZ pointStart)
        {
            // The count can include the box being placed, since it overlaps the duct's bounding
            // box; a count of 1 then means no other box is there.
            var boxPositions = GetBoxPositions(duct);

            // These are offsets of 500, 1500 and 2500 mm in feet along the unit direction;
            // direction (1,0,0) gives (1.64,0,0) for the first.
            var increaseDistance500 = vector?.Multiply(1.6404199475065617);
            var increaseDistance1500 = vector?.Multiply(4.921259842519685);
            var increaseDistance2500 = vector?.Multiply(8.202099737532809);

            XYZ boxPoint;
            switch (boxPositions.Count)
            {
                case 1:
                    {
                        boxPoint = pointStart.Add(increaseDistance500);
                        break;
                    }
                case 2:
                    {
                        boxPoint = pointStart.Add(increaseDistance500);
                        // A slot is taken when any box connector lies within 0.5 ft of it, and
                        // then the next offset is tried. With two boxes only the first two slots
                        // are tried, with three all three, and the last candidate is returned
                        // whether or not it is free.
                        if (CheckDistanceToPosition(boxPositions, boxPoint))
                            boxPoint = pointStart.Add(increaseDistance1500);
                        break;
                    }
                case 3:
                    {
                        boxPoint = pointStart.Add(increaseDistance500);
                        if (CheckDistanceToPosition(boxPositions, boxPoint))
                            boxPoint = pointStart.Add(increaseDistance1500);
                        if (CheckDistanceToPosition(boxPositions, boxPoint))
                            boxPoint = pointStart.Add(increaseDistance2500);
                        break;
                    }
                // A count of zero also ends here, as well as more than three.
                default:
                    throw new ArgumentException("Больше 3 коробок нельзя установить на один сегмент!");
            }

            return boxPoint;
        }

        private List<XYZ> GetBoxPositions(Duct duct)
        {
            // Keeps the box-family instances that overlap the duct's bounding box and takes each
            // one's first connector origin, which is null for a box without connectors.
            return GetIntersectElements(duct)
                .Where(element => (element as Autodesk.Revit.DB.FamilyInstance)?.Symbol.FamilyName == "SYNONIX_LNBR_КоробкаОтбора")
                .OfType<Autodesk.Revit.DB.FamilyInstance>()
                .Select(family => family.MEPModel.ConnectorManager.Connectors.OfType<Connector>().FirstOrDefault()?.Origin)
                .ToList();
        }

        private static bool CheckDistanceToPosition(IEnumerable<XYZ> boxPositions, XYZ position)
        {
            // Distance is measured in 3D, so a box at another height counts only if it is within
            // 0.5 ft overall.
            return boxPositions.Any(boxPosition => boxPosition.DistanceTo(position) < 0.5);
        }
    }
}
