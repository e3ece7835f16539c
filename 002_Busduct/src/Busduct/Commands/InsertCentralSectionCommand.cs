/*
 * Starts Revit's interactive placement for a fixed central feed section family type that must
 * already be loaded in the project. Posting the request is the only effect. Revit places the
 * element after Execute returns, so the user's clicks happen outside this method.
 */
using System;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда вставки центральной секции
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class InsertCentralSectionCommand : IExternalCommand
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

                // When the family has more than one type, collector order decides which type is
                // placed.
                FamilySymbol centralSectionFamilySymbol =
                    new FilteredElementCollector(doc)
                        .OfClass(typeof(FamilySymbol))
                        .OfType<FamilySymbol>()
                        .FirstOrDefault(symbol => symbol.FamilyName == "SYNONIX_LNBR_СекцияЦентрПитающая");

                // A missing family stores a loading hint in message, shows it as well, and ends
                // the command as Cancelled.
                if (centralSectionFamilySymbol == null)
                {
                    message = "Не забудьте загрузить элементы шинопровода (нажмите кнопку \"Загрузить\").";
                    TaskDialog.Show("Ошибка", "Ошибка вставки центральной секции:\n" +
                                              $"{message}");
                    return Result.Cancelled;
                }

                uidoc.PostRequestForElementTypePlacement(centralSectionFamilySymbol);
            }

            catch (Exception ex)
            {
                // Unlike the parameter editing command, an exception here is reported as Cancelled
                // rather than Failed.
                TaskDialog.Show("Ошибка", "Ошибка вставки центральной секции:\n" +
                                          $"{ex.Message}");
                return Result.Cancelled;
            }

            return Result.Succeeded;
        }
    }
}
