/*
 * Passes the ids of the current selection to ZeroConductorWorker.SetZeroConductor in a single
 * call. Unlike the all-busducts command, it neither looks for run heads nor collects sections. The
 * selection is used as it is, element kinds are not checked, and the same null second argument is
 * passed.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;
using DorvaLia.Busduct.Workers;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда обновления нулевых проводников для одного шинопровода
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class UpdateBusductCommand : IExternalCommand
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
                Selection currentSelection = uidoc.Selection;
                // A missing or invalid selection object fails the command without any message.
                if (currentSelection == null || !currentSelection.IsValidObject)
                {
                    return Result.Failed;
                }

                // An empty selection is not rejected here; the worker receives an empty list.
                List<ElementId> busductSectionsID =
                    currentSelection.GetElementIds().ToList();

                /// Обновляем нулевые проводники
                ZeroConductorWorker zeroConductorWorker =
                    new ZeroConductorWorker(uidoc.Document, null, busductSectionsID);
                zeroConductorWorker.SetZeroConductor();
            }

            catch (Exception exception)
            {
                // The error text is stored in message for Revit and is also shown directly in a
                // task dialog.
                message = $"Ошибка при обновлении нулевого проводника:\n" +
                          $"{exception.Message}";
                TaskDialog.Show("Создание шинопровода, ошибка", message);
                return Result.Failed;
            }

            return Result.Succeeded;
        } 
    }
}
