/*
 * Places ceiling mounts at even spacing along one straight cable tray picked by the user.
 * CreateMount reads the tray's length, size and elevation. It works out how many mounts fit at the
 * view model's spacing and the height up to the chosen upper level. It then creates each mount
 * hosted on the tray in its own transaction and fills its size parameters and, through
 * SetParameters, the note and level name. TransformMount then turns each mount along the tray and
 * shifts it so the leftover length is split between both ends.
 */
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Structure;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DorvaLia.NewCableTray.ViewModels;
using System;
using System.Linq;

namespace DorvaLia.NewCableTray.Workers
{
    public class CreateCMountWorker
    {
        private readonly ExternalCommandData _commandData;
        private readonly FamilySymbol _symbol;
        private readonly MountCreateVM _mountCreateVM;

        public CreateCMountWorker(ExternalCommandData commandData, FamilySymbol symbol, MountCreateVM mountCreateVM)
        {
            _commandData = commandData;
            _symbol = symbol;
            _mountCreateVM = mountCreateVM;
        }

        public bool CreateMount()
        {
            UIApplication uiapp = _commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Autodesk.Revit.DB.Document doc = uidoc.Document;

            Autodesk.Revit.DB.Electrical.CableTray cableTray = null;
            XYZ startPoint = null;
            XYZ direction = null;
            double trayLength = 0;
            double mountCount = 0;
            double remainder = 0;
            double step = Convert.ToDouble(_mountCreateVM.StepMount);
            double trayWidth = 0;
            double trayHeight = 0;
            double trayOffset = 0;
            double heightToCeiling = 0;
            string level = _mountCreateVM.SelectedLevel;
            string upLevel = _mountCreateVM.SelectedUpLevel;

            // If the picked element is not a cable tray, placement is skipped and the method still
            // returns true.
            Reference reference = uidoc.Selection.PickObject(ObjectType.Element, "Выберите кабельный лоток");
            FamilyInstance instance = null;

            if (doc.GetElement(reference.ElementId) is Autodesk.Revit.DB.Electrical.CableTray)
            {
                cableTray = doc.GetElement(reference.ElementId) as Autodesk.Revit.DB.Electrical.CableTray;
                LocationCurve locationCurve = cableTray.Location as LocationCurve;
                startPoint = locationCurve.Curve.GetEndPoint(0);
                direction = (locationCurve.Curve as Line).Direction;

                // Worked example: a 4000 mm tray with 1500 mm spacing gives mountCount 2 and
                // remainder 1000. The loop places three mounts, at 0, 1500 and 3000 mm. The 500 mm
                // shift in TransformMount then moves them to 500, 2000 and 3500 mm, leaving 500 mm
                // at each end.
                trayLength = Math.Round(cableTray.get_Parameter(BuiltInParameter.CURVE_ELEM_LENGTH).AsDouble() * 304.8);
                mountCount = Math.Floor(trayLength / step);
                remainder = trayLength - step * mountCount;

                trayWidth = cableTray.get_Parameter(BuiltInParameter.RBS_CABLETRAY_WIDTH_PARAM).AsDouble();
                trayHeight = cableTray.get_Parameter(BuiltInParameter.RBS_CABLETRAY_HEIGHT_PARAM).AsDouble();
                trayOffset = cableTray.get_Parameter(BuiltInParameter.RBS_OFFSET_PARAM).AsDouble() + cableTray.ReferenceLevel.Elevation; // отметка лотка: смещение от его уровня и отметка уровня

                // The check compares the dialog's level names, not the tray's own reference level.
                // Equal names, or an upper level not above the tray's elevation, show a message
                // and return false so the command cancels.
                if (upLevel != level)
                {
                    Level ceilingLevel = new FilteredElementCollector(doc)
                        .OfClass(typeof(Level))
                        .Where(lvl => lvl.Name == upLevel)
                        .First() as Level;
                    double ceilingElevation = ceilingLevel.Elevation;
                    if (ceilingElevation > trayOffset)
                    {
                        heightToCeiling = ceilingElevation - trayOffset;
                    }
                    else
                    {
                        TaskDialog.Show("error", upLevel + " меньше " + level + ". Пожалуйста установите ПРИВЯЗКУ КРЕПЛЕНИЙ К УРОВНЮ выше Уровня лотка");
                        return false;
                    }
                }
                else
                {
                    TaskDialog.Show("error", upLevel + " равен " + level + ". Пожалуйста установите ПРИВЯЗКУ КРЕПЛЕНИЙ К УРОВНЮ выше Уровня лотка");
                    return false;
                }
            }

            if (cableTray != null)
            {
                try
                {
                    // Running mountCount + 1 times places a mount at the start point and at every
                    // full step after it along the tray's direction.
                    for (int i = 0; i < mountCount + 1; i++)
                    {
                        XYZ point;
                        if (i == 0)
                        {
                            point = startPoint;
                        }
                        else
                        {
                            point = startPoint + direction * (step / 304.8) * i;
                        }

                        using (Transaction t = new Transaction(doc))
                        {
                            t.Start("Крепление");
                            _symbol.Activate();
                            // The tray is passed as host, and each mount is committed before
                            // TransformMount opens its own transaction to move it.
                            instance = doc.Create.NewFamilyInstance(point, _symbol, cableTray, StructuralType.NonStructural);
                            Parameter widthParam = instance.LookupParameter("Ширина лотка 1");
                            Parameter heightParam = instance.LookupParameter("Высота лотка");
                            Parameter ceilingParam = instance.LookupParameter("Высота до потолка");
                            // Width, height and ceiling height stay in internal feet. If a named
                            // parameter is missing, the call throws and the catch below shows a
                            // message; mounts already committed stay in the model and the method
                            // returns true.
                            widthParam.Set(trayWidth);
                            heightParam.Set(trayHeight);
                            ceilingParam.Set(heightToCeiling);
                            SetParameters(instance, _mountCreateVM);
                            t.Commit();
                        }
                        TransformMount(doc, direction, instance, remainder);
                    }
                }
                catch (System.Exception ex)
                {
                    TaskDialog.Show("Ошибка при размещении потолочного крепления", ex.Message);
                }
            }
            return true;
        }

        /// <summary>
        /// Turns the mount about a vertical axis through its insertion point, then shifts it along
        /// the tray by half the remainder, converted from millimetres to feet.
        /// </summary>
        public static void TransformMount(Autodesk.Revit.DB.Document doc, XYZ direction, FamilyInstance instance, double remainder)
        {
            XYZ point = (instance.Location as LocationPoint).Point;
            Line axis = Line.CreateBound(point, point + XYZ.BasisZ);
            using (Transaction t = new Transaction(doc))
            {
                t.Start("Transform");
                // AngleOnPlaneTo gives the counter-clockwise angle from the direction to the X
                // axis, from 0 to 360 degrees, while AngleTo is unsigned, so this angle picks the
                // sign. A tray along +Y gives 270 degrees and a +90 degree turn; along -Y it gives
                // 90 degrees and a -90 degree turn.
                double angle = direction.AngleOnPlaneTo(XYZ.BasisX, XYZ.BasisZ) * 180 / Math.PI;
                if (angle > -1 && angle < 181)
                {
                    ElementTransformUtils.RotateElement(doc, instance.Id, axis, -XYZ.BasisX.AngleTo(direction));
                }
                else if (angle > 180 && angle < 361)
                {
                    ElementTransformUtils.RotateElement(doc, instance.Id, axis, XYZ.BasisX.AngleTo(direction));
                }
                ElementTransformUtils.MoveElement(doc, instance.Id, direction * (remainder / 2 / 304.8));
                t.Commit();
            }
        }

        /// <summary>
        /// Parameters looked up by name are set only when present, so families without them are
        /// left unchanged.
        /// </summary>
        public static void SetParameters(Element element, MountCreateVM mountVm)
        {
            Parameter noteParam = element.LookupParameter("SYNONIX_Примечание");
            noteParam?.Set(mountVm.Note);
            Parameter levelParam = element.LookupParameter("SYNONIX_Уровень");
            levelParam?.Set(mountVm.SelectedLevel);
        }
    }
}
