using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using DorvaLia.Busduct.Utilities;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда переноса коннекторов Z семейства на грани вложенного семейства
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CreateZFamilyCommand : IExternalCommand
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

                // PickObject throws if the user cancels the pick, which ends in the catch below as
                // Failed. The cast throws if the picked element is not a FamilyInstance.
                Reference reference = uiDocument.Selection.PickObject(ObjectType.Element, "Выбрать вложенное семейство:");
                FamilyInstance familyInstance = (FamilyInstance)doc.GetElement(reference);
                GeometryElement geometry = RevitGeometryUtils.GetFamilyInstanceGeometry(doc, familyInstance);

                // This moves every HVAC-domain connector element in the document, not only those
                // near the picked instance. The list is built first because each connector is
                // deleted inside the loop.
                var connectors = new FilteredElementCollector(doc)
                    .OfClass(typeof(ConnectorElement))
                    .OfType<ConnectorElement>()
                    .Where(connector => connector.Domain == Domain.DomainHvac)
                    .ToList();

                foreach (ConnectorElement connector in connectors)
                {
                    PlanarFace face = RevitGeometryUtils.GetClosestPlanarFaceForConnector(geometry, connector);

                    // The replacement is created and committed in its own transaction before the
                    // old connector is deleted in a second one. If a later connector fails, the
                    // earlier ones stay moved.
                    RevitGeometryUtils.PlaceConnector(doc, connector, face);
                    using (Transaction transaction = new Transaction(doc, "Удаление коннектора"))
                    {
                        transaction.Start();
                        doc.Delete(connector.Id);
                        transaction.Commit();
                    }
                }
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Ошибка", $"Ошибка подстановки Z семейства:\n{ex.Message}");
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
