using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Mechanical;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using DorvaLia.Busduct.Workers;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда изменения секций шинопровода
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class ChangeSectionCommand : IExternalCommand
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
                UIDocument uiDocument = commandData.Application.ActiveUIDocument;
                Document doc = uiDocument.Document;

                // An element that is already selected takes priority. The user is asked to pick
                // only when nothing is selected. Cancelling the pick throws, which lands in the
                // catch below and returns Failed.
                ElementId selectedId = uiDocument.Selection.GetElementIds().FirstOrDefault()
                    ?? uiDocument.Selection.PickObject(ObjectType.Element, "Выбрать сегмент шинопровода:").ElementId;
                // The cast throws if the element is not a Duct, so a non-duct selection also ends
                // in the catch.
                Duct pickedDuct = (Duct)doc.GetElement(selectedId);
                // Width and height are read from the picked segment before any splitting, then
                // passed on to ChangeFamilyWorker.
                double width = pickedDuct.Width;
                double height = pickedDuct.Height;

                // Repeated sections are dropped before filtering to Duct, so each duct is split
                // only once.
                var ducts = new CollectBusductSectionsWorker(pickedDuct).GetBusductSections()
                    .Distinct()
                    .OfType<Duct>()
                    .ToList();

                /// Разбиваем трассу по этажам и на секции
                TrimBusductWorker trimBusductWorker = new TrimBusductWorker(doc);
                // Splitting commits in its own transaction before families change. If the second
                // transaction throws, it rolls back on dispose, but the split stays applied.
                using (Transaction transaction = new Transaction(doc))
                {
                    transaction.Start("Разбиение шинопровода на секции");
                    foreach (Duct duct in ducts)
                        foreach (ElementId ductId in trimBusductWorker.BreakBusductByFloors(duct))
                            trimBusductWorker.TrimBusduct(ductId);
                    transaction.Commit();
                }

                ChangeFamilyWorker changeFamilyWorker = new ChangeFamilyWorker(uiDocument, width, height);
                using (Transaction transaction = new Transaction(doc))
                {
                    transaction.Start("Изменение семейств шинопровода");
                    changeFamilyWorker.ChangeFamilies();
                    transaction.Commit();
                }

                // Runs after both commits; this method opens no transaction around it.
                changeFamilyWorker.ChangeSizeFamilies();
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Ошибка", $"Ошибка изменения секции:\n{ex.Message}");
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
