using System;
using System.Collections.Generic;
using System.Linq;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using DorvaLia.Busduct.ViewModels;
using DorvaLia.Busduct.Workers;
using DorvaLia.UI.Busduct;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда создания шинопровода
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class CreateBusductCommand : IExternalCommand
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
                // All levels in the document are collected once. The same list supplies the names
                // shown in the dialog and is passed to the worker, so both see the levels in the
                // same order.
                Document doc = commandData.Application.ActiveUIDocument.Document;
                List<Element> levels = new FilteredElementCollector(doc)
                    .OfClass(typeof(Level))
                    .ToElements()
                    .ToList();

                BusductCreateVM busductCreateVM = new BusductCreateVM(levels.Select(level => level.Name).ToList());

                /// Создаем и запускаем графический интефейс
                CreateBusduct window = new CreateBusduct() { DataContext = busductCreateVM };
                // ShowDialog returns a nullable bool. Closing the window without confirming gives
                // false or null, and both end the command as Cancelled before anything is created.
                if (window.ShowDialog() != true)
                {
                    return Result.Cancelled;
                }

                CreateBusductWorker createBusductWorker = new CreateBusductWorker(commandData, busductCreateVM, levels);
                createBusductWorker.CreateBusduct();
            }
            catch (Exception ex)
            {
                // Any exception from the dialog or the worker is shown to the user and reported as
                // Failed instead of reaching Revit.
                TaskDialog.Show("Ошибка", $"Ошибка создания шинопровода:\n{ex.Message}");
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
