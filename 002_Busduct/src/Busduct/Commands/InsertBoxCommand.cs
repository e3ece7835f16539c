/*
 * Starts Revit's interactive placement for a fixed tap-off box family type that must already be
 * loaded in the project. The command only posts the placement request and returns. Revit carries
 * out the placement after Execute ends, so nothing is created inside this method.
 */
using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда вставки коробки отбора
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class InsertBoxCommand : IExternalCommand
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
                UIDocument uidoc = commandData.Application.ActiveUIDocument;
                Document doc = uidoc.Document;

                // If the family has several types, the one used is whichever the collector yields
                // first.
                FamilySymbol boxFamilySymbol =
                    new FilteredElementCollector(doc)
                        .OfClass(typeof(FamilySymbol))
                        .OfType<FamilySymbol>()
                        .FirstOrDefault(symbol => symbol.FamilyName == "SYNONIX_LNBR_КоробкаОтбора");

                // If no matching type is loaded, the hint is stored in message and also shown, and
                // the command returns Cancelled rather than Failed.
                if (boxFamilySymbol == null)
                {
                    message = "Не забудьте загрузить элементы шинопровода (нажмите кнопку \"Загрузить\").";
                    TaskDialog.Show("Ошибка", "Ошибка вставки коробки отбора мощностей:\n" +
                                              $"{message}");
                    return Result.Cancelled;
                }

                uidoc.PostRequestForElementTypePlacement(boxFamilySymbol);
            }

            catch (Exception ex)
            {
                // Exceptions also return Cancelled, so the error text reaches the user only
                // through this dialog.
                TaskDialog.Show("Ошибка", "Ошибка вставки коробки отбора мощностей:\n" +
                                          $"{ex.Message}");
                return Result.Cancelled;
            }

            return Result.Succeeded;
        }
    }
}
