/*
 * Lets the user pick cable trays and fittings. For each picked tray whose name contains
 * "SYNONIX_", it places an adaptive partition family instance along the tray, and it marks trays
 * and cable tray fittings with a flag parameter. The partition family is looked up by name and, if
 * absent, loaded from an .rfa file under the roaming AppData folder. For each tray, the coating
 * code in its name selects the family type, the tray's end points drive the instance's two
 * placement points, and the tray's size is copied to the instance. Each tray and fitting is
 * changed in its own transactions, so work finished before a failure stays committed.
 */
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Electrical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using System;
using System.Collections.Generic;
using System.Linq;
using Application = Autodesk.Revit.ApplicationServices.Application;
using Selection = Autodesk.Revit.UI.Selection.Selection;

namespace DorvaLia
{
    [Transaction(TransactionMode.Manual)]
    public class CreatePartition : IExternalCommand
    {
        /// <summary>
        /// These overridable settings name the family to place, the instance parameter that
        /// receives the size, the built-in tray parameter the size is read from, and the flag
        /// parameter set to 1 on each handled element. A subclass can override them to place a
        /// different family with the same logic.
        /// </summary>
        protected virtual string FamilyName => CableTrayResources.CableTrayPartitionName;
        protected virtual string SizeParameterName => CableTrayResources.CableTrayParamPartHeight;
        protected virtual BuiltInParameter SizeBuiltInParameter => BuiltInParameter.RBS_CURVE_HEIGHT_PARAM;
        protected virtual string FlagParameterName => "SYNONIX_Перегородка";

        public Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements)
        {
            UIApplication uiApp = commandData.Application;
            UIDocument uiDoc = uiApp.ActiveUIDocument;
            Application app = uiApp.Application;
            Document doc = uiDoc.Document;
            Selection sel = uiDoc.Selection;

            // Multi-selection. The loop below ignores any element that is neither a cable tray nor
            // a cable tray fitting.
            IList<Reference> pickedRefs = sel.PickObjects(ObjectType.Element, "Выбрать трассу (лотки)");

            // These working values are filled in for each matching tray. partitionType and the
            // tray variables carry over between iterations, while fittingElement is reset per
            // tray.
            CableTray pickedElement = null;
            XYZ start = null;
            XYZ end = null;
            string coating = null;
            double traySize = 0;

            FilteredElementCollector familyCollector = new FilteredElementCollector(doc)
                .OfClass(typeof(Family));

            // The family is matched by its exact, case-sensitive name, and the result is null when
            // no family of that name is in the project.
            Family partitionFamily = familyCollector.FirstOrDefault(e => e.Name.Equals(FamilyName)) as Family;
            FamilySymbol partitionType = null;
            Element fittingElement = null;

            if (partitionFamily == null)
            {
                Autodesk.Revit.UI.TaskDialog.Show("attention", "Семейство не найдено. Подгружаю..");

                // путь к папке AppData\Roaming
                Revit_Settings.Version_Revit = app.VersionNumber;
                string roamingFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
                // Example: with FamilyName "X" the file is roaming AppData plus
                // \Autodesk\Revit\Addins\Common\CableTray\tmplt\familys\X.rfa.
                string familyPath = $@"{roamingFolderPath}\Autodesk\Revit\Addins\Common\CableTray\tmplt\familys\{FamilyName}.rfa";
                // Проверка наличия файла по указанному пути
                if (!System.IO.File.Exists(familyPath))
                {
                    TaskDialog.Show("error", "Семейство в папке Familys отсутствует. Необходимо поместить семейство крышки в директорию: ..AppData\\Roaming\\Autodesk\\Revit\\Addins\\CableTray\\SYNONIX\\tmplt\\familys\\");
                    return Result.Failed;
                }

                // Loading a family changes the document, so it runs in its own committed
                // transaction before any of the family's types are used.
                using (Transaction t = new Transaction(doc))
                {
                    t.Start("Load Family");
                    doc.LoadFamily(familyPath, out partitionFamily);
                    t.Commit();
                }

                partitionFamily = familyCollector.FirstOrDefault(e => e.Name.Equals(FamilyName)) as Family;
            }

            foreach (Reference pickedRef in pickedRefs)
            {
                Element element = uiDoc.Document.GetElement(pickedRef);
                if (element is CableTray)
                {
                    pickedElement = element as CableTray;

                    string elementName = pickedElement.Name;
                    // Trays without this marker in their name get no partition and no flag.
                    if (pickedElement.Name.Contains("SYNONIX_"))
                    {
                        // The tray name must split on '_' into at least six parts, and the sixth
                        // part is the coating code. For example, a name whose sixth part is HDZ
                        // selects the HDZ type below.
                        coating = elementName.Split(new char[] { '_' })[5];
                        // The size is read in Revit internal units and written unchanged into the
                        // partition's size parameter.
                        traySize = pickedElement.get_Parameter(SizeBuiltInParameter).AsDouble();
                        start = (pickedElement.Location as LocationCurve).Curve.GetEndPoint(0);
                        end = (pickedElement.Location as LocationCurve).Curve.GetEndPoint(1);
                        fittingElement = null; // фитинг только этого лотка

                        // Every partner of every tray connector is checked. The last
                        // FamilyInstance found is kept, so a tray joined to two fittings uses
                        // whichever one is seen last.
                        IList<Connector> connectors = pickedElement.ConnectorManager.Connectors.Cast<Connector>().ToList();
                        foreach (var item in connectors)
                        {
                            // get the FamilyInstance - Cable Tray Fitting connected to the element.
                            foreach (Connector cs in item.AllRefs)
                            {
                                if (cs.Owner is FamilyInstance)
                                    fittingElement = cs.Owner;
                            }
                        }

                        // First() throws when the family has no type named after the coating, and
                        // an unsupported coating is thrown on purpose. Either way the command ends
                        // as Cancelled, and trays already handled in this run stay committed.
                        try
                        {
                            if (coating == "SZ")
                                partitionType = doc.GetElement(partitionFamily.GetFamilySymbolIds().Where(a => doc.GetElement(a).Name == "SZ").First()) as FamilySymbol;
                            else if (coating == "HDZ")
                                partitionType = doc.GetElement(partitionFamily.GetFamilySymbolIds().Where(a => doc.GetElement(a).Name == "HDZ").First()) as FamilySymbol;
                            else if (coating == "RAL")
                                partitionType = doc.GetElement(partitionFamily.GetFamilySymbolIds().Where(a => doc.GetElement(a).Name == "RAL").First()) as FamilySymbol;
                            else
                                throw new InvalidOperationException(coating); // типоразмера для этого покрытия нет
                        }
                        catch
                        {
                            Autodesk.Revit.UI.TaskDialog.Show("error", "Ошибка при выборе типоразмера. Обратитесь к разработчику проекта.");
                            return Result.Cancelled;
                        }
                        // Activation is committed as "f" before the instance is created. The same
                        // Transaction object is then started again as "r" for placement.
                        using (Transaction tx = new Transaction(doc))
                        {
                            tx.Start("f");
                            partitionType.Activate(); // гарантия того, что тип перегородки загружен в проект
                            tx.Commit();
                            tx.Start("r");

                            // The first placement point follows the tray start and the last
                            // placement point follows the tray end.
                            FamilyInstance fi = AdaptiveComponentInstanceUtils.CreateAdaptiveComponentInstance(doc, partitionType);
                            IList<ElementId> pointIds = AdaptiveComponentInstanceUtils.GetInstancePlacementPointElementRefIds(fi);

                            ReferencePoint point0 = doc.GetElement(pointIds.First()) as ReferencePoint;
                            ReferencePoint point1 = doc.GetElement(pointIds.Last()) as ReferencePoint;
                            // Equal X and Y to three decimals means a vertical tray. For example,
                            // start (1.0004, 2, 0) and end (1.0001, 2, 10) both round to X 1, Y 2.
                            if (Math.Round(start.X, 3) == Math.Round(end.X, 3) && Math.Round(start.Y, 3) == Math.Round(end.Y, 3))
                            {
                                if (fittingElement is Instance fitting) // у лотка без фитинга точки остаются в своей системе координат
                                {
                                    // Both points take the fitting's transform as their coordinate
                                    // system before they are positioned.
                                    point0.SetCoordinateSystem(fitting.GetTransform());
                                    point1.SetCoordinateSystem(fitting.GetTransform());
                                }

                                // After positioning and sizing, the instance is turned a quarter
                                // turn (-π/2) about the line through its two points.
                                point0.Position = start;
                                point1.Position = end;
                                fi.LookupParameter(SizeParameterName).Set(traySize);
                                (fi.Location as LocationPoint).Rotate(Line.CreateBound(point0.Position, point1.Position), -Math.PI / 2);

                            }
                            else
                            {
                                // Non-vertical trays get positions and size only, without the
                                // extra rotation or coordinate system change.
                                point0.Position = start;
                                point1.Position = end;
                                fi.LookupParameter(SizeParameterName).Set(traySize);
                            }
                            // The tray must carry the flag parameter for this call to succeed.
                            pickedElement.LookupParameter(FlagParameterName).Set(1);

                            tx.Commit();
                        }
                    }
                }
                // Fittings only receive the flag, in one transaction per fitting, and no partition
                // is placed for them.
                if (element is FamilyInstance && element.Category.Id.IntegerValue == (int)BuiltInCategory.OST_CableTrayFitting)
                {
                    var instance = element as FamilyInstance;
                    using (Transaction ts = new Transaction(doc))
                    {
                        ts.Start("add param 1 fitting");
                        instance.LookupParameter(FlagParameterName).Set(1);
                        ts.Commit();
                    }
                }
            }

            // Succeeded is returned even when no picked element was a matching tray or fitting.
            return Result.Succeeded;
        }

    }
}
