/*
 * Runs ZeroConductorWorker.SetZeroConductor once for each busduct run in the active document.
 * GetFirstDucts picks the ducts whose first connector lies at the start of their location curve
 * and treats each one as the head of a run. For each head, the section collector returns the run's
 * elements. These are deduplicated, turned into ids and passed to the worker with a null second
 * argument. Runs are processed one after another, and an exception in any run stops the remaining
 * runs and fails the command.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.UI;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;

using DorvaLia.Busduct.Workers;
using DorvaLia.Busduct.Utilities;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда обновления нулевых проводников для всех шинопроводов
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class UpdateAllBusductsCommand : IExternalCommand
    {
        /// <summary>
        /// Запуск команды
        /// </summary>
        /// <param name="commandData">Объект ExternalCommandData</param>
        /// <param name="message">Возможные сообщения</param>
        /// <param name="elements">Полученный набор заданных элементов</param>
        /// <returns>Успешность выполнения</returns>
        public Result Execute(ExternalCommandData commandData,
                              ref string message, ElementSet elements)
        {
            try
            {
                UIApplication uiapp = commandData.Application;
                UIDocument uidoc = uiapp.ActiveUIDocument;

                // This takes every instance element in the document, not only ducts; GetFirstDucts
                // narrows the list to Duct objects.
                List<Element> elementList =
                    new FilteredElementCollector(uidoc.Document)
                    .WhereElementIsNotElementType().ToElements()
                    .ToList();

                List<Duct> firstDucts = GetFirstDucts(elementList);

                foreach (Duct busduct in firstDucts)
                {
                    CollectBusductSectionsWorker collectBusductSectionsWorker =
                        new CollectBusductSectionsWorker(busduct);
                    // Duplicates are dropped from the element objects before the ids are taken.
                    List<ElementId> busductSectionsID =
                        collectBusductSectionsWorker.GetBusductSections()
                                                    .Distinct()
                                                    .Select(e => e.Id)
                                                    .ToList();

                    /// Обновляем нулевые проводники
                    ZeroConductorWorker zeroConductorWorker =
                        new ZeroConductorWorker(uidoc.Document, null, busductSectionsID);
                    zeroConductorWorker.SetZeroConductor();
                }
            }

            catch (Exception exception)
            {
                message = $"Ошибка при обновлении нулевых проводников:\n" +
                          $"{exception.Message}";
                TaskDialog.Show("Создание шинопровода, ошибка", message);
                return Result.Failed;
            }

            return Result.Succeeded;
        }

        /// <summary>
        /// Returns the ducts that start a run. A duct qualifies when
        /// ZeroConductorUtils.GetFirstConnector finds a connector and that connector lies, within
        /// IsAlmostEqualTo tolerance, at endpoint 0 of its location curve.
        /// </summary>
        private List<Duct> GetFirstDucts(List<Element> allElements)
        {
            List<Duct> ducts = allElements.OfType<Duct>().ToList();
            // This runs before the connector test, so ducts touching the origin never count as run
            // heads.
            ducts.RemoveAll(IsDuctAtZero);/// Удаляем шинопроводы с концом в начале координат

            List<Duct> firstDucts = new List<Duct>();

            foreach (var duct in ducts)
            {
                Connector firstConnector = 
                    ZeroConductorUtils.GetFirstConnector(duct);
                if (firstConnector == null) continue;

                LocationCurve locationCurve = (LocationCurve)duct.Location;
                XYZ startPoint = locationCurve.Curve.GetEndPoint(0);

                // Example: for a duct drawn from (5,0,3) to (15,0,3), a first connector at (5,0,3)
                // keeps it, while a connector at (15,0,3) leaves it out.
                bool isStartPoint = firstConnector.Origin.IsAlmostEqualTo(startPoint);
                if (isStartPoint) firstDucts.Add(duct);

            }

            return firstDucts;
        }

        /// <summary>
        /// True when either end of the duct's location curve lies within tolerance of XYZ.Zero.
        /// </summary>
        private static bool IsDuctAtZero(Duct busduct)
        {
            Curve curve = ((LocationCurve)busduct.Location).Curve;
            return curve.GetEndPoint(0).IsAlmostEqualTo(XYZ.Zero)
                || curve.GetEndPoint(1).IsAlmostEqualTo(XYZ.Zero);
        }
    }
}
