using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia
{
    /// <summary>
    /// Создание крышки: та же работа, что у перегородки, с семейством крышки по ширине лотка
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CreateCap : CreatePartition
    {
        protected override string FamilyName => CableTrayResources.CableTrayCapName;
        protected override string SizeParameterName => CableTrayResources.CableTrayParamCapWidth;
        protected override BuiltInParameter SizeBuiltInParameter => BuiltInParameter.RBS_CURVE_WIDTH_PARAM;
        protected override string FlagParameterName => "SYNONIX_Крышка";
    }

    /// <summary>
    /// Удаление перегородок с выбранных лотков
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class DeletePartition : IExternalCommand
    {
        protected virtual string[] FamilyNames => new[] { CableTrayResources.CableTrayPartitionName };
        protected virtual string[] FlagParameterNames => new[] { "SYNONIX_Перегородка" };

        /// <summary>
        /// Cancelling PickObjects throws OperationCanceledException, so nothing is deleted.
        /// </summary>
        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIDocument uiDoc = commandData.Application.ActiveUIDocument;
            Document doc = uiDoc.Document;
            IList<Reference> pickedRefs = uiDoc.Selection.PickObjects(ObjectType.Element, "Выбрать трассу (лотки)");

            // All instances of the target families are collected once, before the loop. Each
            // deleted instance is removed from the list, so a later tray with the same ends does
            // not try to delete it again.
            List<FamilyInstance> placedInstances = new FilteredElementCollector(doc)
                .OfClass(typeof(FamilyInstance))
                .OfType<FamilyInstance>()
                .Where(instance => FamilyNames.Contains(instance.Symbol.FamilyName))
                .ToList();

            using (Transaction t = new Transaction(doc))
            {
                t.Start("Удаление с лотка");
                foreach (Reference pickedRef in pickedRefs)
                {
                    Element element = doc.GetElement(pickedRef);
                    if (element is CableTray cableTray)
                    {
                        Curve curve = (cableTray.Location as LocationCurve).Curve;
                        // ToList takes a snapshot because placedInstances is modified inside the
                        // loop. Enumerating the live query would throw.
                        foreach (FamilyInstance instance in placedInstances.Where(instance => IsPlacedOn(doc, instance, curve)).ToList())
                        {
                            doc.Delete(instance.Id);
                            placedInstances.Remove(instance);
                        }
                    }
                    else if (!(element is FamilyInstance && element.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting))
                        continue;

                    // Flags missing on the element are ignored through the null check.
                    foreach (string flagName in FlagParameterNames)
                        element.LookupParameter(flagName)?.Set(0);
                }
                t.Commit();
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Точки размещения экземпляра совпадают с концами лотка
        /// </summary>
        private static bool IsPlacedOn(Document doc, FamilyInstance instance, Curve curve)
        {
            // An instance matches only when its first point is at the curve start and its last
            // point is at the curve end. An instance placed in the reverse direction does not
            // match.
            IList<ElementId> pointIds = AdaptiveComponentInstanceUtils.GetInstancePlacementPointElementRefIds(instance);
            XYZ first = (doc.GetElement(pointIds.First()) as ReferencePoint).Position;
            XYZ last = (doc.GetElement(pointIds.Last()) as ReferencePoint).Position;
            return first.IsAlmostEqualTo(curve.GetEndPoint(0)) && last.IsAlmostEqualTo(curve.GetEndPoint(1));
        }
    }

    /// <summary>
    /// Удаление крышек с выбранных лотков
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class DeleteCap : DeletePartition
    {
        protected override string[] FamilyNames => new[] { CableTrayResources.CableTrayCapName };
        protected override string[] FlagParameterNames => new[] { "SYNONIX_Крышка" };
    }

    /// <summary>
    /// Удаление крышек и перегородок с выбранных лотков
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class DeleteCapPart : DeletePartition
    {
        /// <summary>
        /// Partitions and caps are removed, and both flags cleared, in one pass and one
        /// transaction.
        /// </summary>
        protected override string[] FamilyNames => new[] { CableTrayResources.CableTrayPartitionName, CableTrayResources.CableTrayCapName };
        protected override string[] FlagParameterNames => new[] { "SYNONIX_Перегородка", "SYNONIX_Крышка" };
    }
}
