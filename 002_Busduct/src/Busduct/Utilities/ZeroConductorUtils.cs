/*
 * Marks which side of a busduct holds the zero conductor. SetZeroConductorSide dispatches on
 * element type: a FamilyInstance gets one of four orientation parameters set to 1 and the rest to
 * 0, while a Duct gets one face painted with a blue material after its colours are reset. Which
 * side is chosen depends on the left/right flag, the RotationType, whether the duct is inverse,
 * and for ducts whether its height exceeds its width. GetFirstConnector separately finds a
 * connector joined to a MechanicalSystem.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using DorvaLia.Busduct.Enum;
using DorvaLia.Busduct.Updaters.Busduct;
using System;
using System.Linq;

namespace DorvaLia.Busduct.Utilities
{
    public static class ZeroConductorUtils
    {
        public const string ORIENTATION_BOTTOM = "N_Грань_Снизу";
        public const string ORIENTATION_LEFT = "N_Грань_Слева";
        public const string ORIENTATION_RIGHT = "N_Грань_Справа";
        public const string ORIENTATION_TOP = "N_Грань_Сверху";

        private static readonly string[] AllOrientations = {
            ORIENTATION_BOTTOM,
            ORIENTATION_LEFT,
            ORIENTATION_RIGHT,
            ORIENTATION_TOP
        };

        /// <summary>
        /// Returns the first connector with any reference owned by a MechanicalSystem, or null if
        /// none has one.
        /// </summary>
        public static Connector GetFirstConnector(Duct duct)
        {
            var connectors = duct.ConnectorManager.Connectors.Cast<Connector>().ToList();

            foreach (var connector in connectors)
            {
                var allRefs = connector.AllRefs.Cast<Connector>().ToList();

                var systems = allRefs
                    .Select(rc => rc.Owner)
                    .OfType<MechanicalSystem>()
                    .ToList();

                if (systems.Any())
                    return connector;
            }

            return default;
        }

        /// <summary>
        /// borderNumber indexes the solid's face array, so it must be below the face count; the
        /// numbers produced here range from 2 to 5.
        /// </summary>
        public static void PaintDuctBorder(Document document, Duct duct, int borderNumber)
        {
            GeometryElement geomElement = duct.get_Geometry(new Options() { ComputeReferences = true });

            foreach (GeometryObject geomObj in geomElement)
            {
                if (!(geomObj is Solid solid)) { continue; }

                var faces = solid.Faces.OfType<Face>().ToArray();
                // Clears earlier paint on the faces so that only the newly chosen face stays
                // coloured.
                BusductUpdaterHelper.ResetBusductColor(document, duct, faces);

                // Takes the first material whose name contains the text; if none matches, a null
                // id goes to Paint.
                Element material = new FilteredElementCollector(document)
                    .OfClass(typeof(Material))
                    .ToElements()
                    .FirstOrDefault(element => element.Name.Contains("1EK_Busduct_Blue"));

                document.Paint(duct.Id, faces[borderNumber], material?.Id);
            }
        }

        /// <summary>
        /// An empty or whitespace name returns before any parameter changes. Otherwise every other
        /// orientation parameter is set to 0 and the named one to 1, so at most one stays switched
        /// on; parameters the family lacks are skipped.
        /// </summary>
        public static void PaintFamilyBorder(FamilyInstance family, string borderName)
        {
            if (string.IsNullOrWhiteSpace(borderName)) { return; }

            var parameters = family.Parameters.Cast<Parameter>().ToList();

            var orientationsToClear = AllOrientations.Where(o => o != borderName);

            foreach (var orientationParameter in orientationsToClear)
            {
                var parameter = parameters.FirstOrDefault(param => param.Definition.Name == orientationParameter);
                parameter?.Set(0);
            }

            var paintingParameter = parameters.FirstOrDefault(param => param.Definition.Name == borderName);
            paintingParameter?.Set(1);
        }

        public static void SetZeroConductorSide(Document document, Element element, bool isLeft, RotationType rotationType, bool isInverseDuct = false)
        {
            // Elements that are neither a FamilyInstance nor a Duct are left unchanged.
            switch (element)
            {
                case FamilyInstance family:
                    // Only a symbol named exactly "Horizontal" uses the horizontal mapping; any
                    // other name uses the vertical one.
                    string paintingName = family.Symbol.Name == "Horizontal"
                        ? GetPaintingHorizontalBorderName(isLeft, rotationType)
                        : GetPaintingVerticalBorderName(isLeft, rotationType);
                    PaintFamilyBorder(family, paintingName);
                    break;
                case Duct duct:
                    int paintingNumber = GetPaintingBorderNumber(duct, isLeft, rotationType, isInverseDuct);
                    PaintDuctBorder(document, duct, paintingNumber);
                    break;
            }
        }

        private static int GetPaintingBorderNumber(Duct duct, bool isLeft, RotationType rotationType, bool isInverseDuct)
        {
            // Equal height and width count as horizontal.
            bool isVertical = duct.Height > duct.Width;

            if (isVertical)
            {
                switch (rotationType)
                {
                    case RotationType.Forward: return isLeft ? 5 : 3;
                    // The inverse flag swaps sides only here: for example, Up with isLeft gives 5,
                    // or 3 when isInverseDuct is true.
                    default: return isInverseDuct ? isLeft ? 3 : 5 : isLeft ? 5 : 3;
                }

            }
            else
            {
                switch (rotationType)
                {
                    // Example: a horizontal duct rotated Up with isLeft true gets face 2; Right or
                    // Left gives 4, or 2 when inverse.
                    case RotationType.Up: return isLeft ? 2 : 4;
                    case RotationType.Right: case RotationType.Left:
                        return isInverseDuct ? isLeft ? 2 : 4 : isLeft ? 4 : 2;
                    default: return isLeft ? 4 : 2;
                }
            }
        }

        private static string GetPaintingHorizontalBorderName(bool isLeft, RotationType rotationType)
        {
            switch (rotationType)
            {
                case RotationType.Right:
                case RotationType.Down:
                    // Right and Down mirror the sides, so isLeft selects the right-hand parameter.
                    return isLeft ? ORIENTATION_RIGHT : ORIENTATION_LEFT;
                default:
                    return isLeft ?  ORIENTATION_LEFT : ORIENTATION_RIGHT;
            }
        }

        private static string GetPaintingVerticalBorderName(bool isLeft, RotationType rotationType)
        {
            switch (rotationType)
            {
                case RotationType.Up:
                case RotationType.Back:
                    return isLeft ? ORIENTATION_BOTTOM : ORIENTATION_TOP;
                // Down returns the same names as the default branch.
                case RotationType.Down:
                    return isLeft ? ORIENTATION_TOP : ORIENTATION_BOTTOM;
                default:
                    return isLeft ? ORIENTATION_TOP : ORIENTATION_BOTTOM;
            }
        }
    }
}
