/*
 * Lets the user edit the parameters of one busduct element in a modal dialog and then applies the
 * edited values to the related sections in the document. TryGetBusductParameters picks the element
 * and returns its parameters whose names start with "synonix_". Execute turns these into a
 * BusductParameters model and wraps that in a view model bound to the window. The same view model
 * object is later handed to the section editing worker, so it is what carries the dialog's edits
 * into the apply step. Sections are collected from the selected element only after the dialog is
 * confirmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;
using Autodesk.Revit.UI.Selection;

using DorvaLia.Busduct.Models;
using DorvaLia.Busduct.Utilities;
using DorvaLia.Busduct.Workers;
using DorvaLia.Busduct.ViewModels;
using DorvaLia.UI.Busduct;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда редактирования основных параметров шинопровода
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class EditBusductParametersCommand : IExternalCommand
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
            // Any exception from selection, conversion, the dialog or the workers is shown in a
            // task dialog and returns Result.Failed without filling message. Cancelling the
            // interactive pick in Revit throws, so that also ends up here.
            try
            {
                UIDocument uiDocument = commandData.Application.ActiveUIDocument;
                bool isSelectedBusductParametersReceived = 
                    TryGetBusductParameters(uiDocument,
                                            out Element selectedBusduct,
                                            out List<Parameter> selectedBusductParameters);
                // False means the element has no parameter with the prefix, and the command fails
                // without telling the user why.
                if (!isSelectedBusductParametersReceived)
                {
                    return Result.Failed;
                }


                BusductParameters busductParameters = 
                    BusductParametersUtils.ConvertParameterListToBusductParameter(selectedBusductParameters);

                BusductEditVM busductEditVM = new BusductEditVM(busductParameters);

                /// Создаем и запускаем графический интефейс
                EditBusduct window = new EditBusduct() { DataContext = busductEditVM };
                
                // ShowDialog returns a nullable bool, so both false and null (window closed
                // without confirming) cancel the command before the document is touched.
                if (window.ShowDialog() != true)
                {
                    return Result.Cancelled;
                }

                /// Создаем класс-сборщик элементов
                CollectBusductSectionsWorker collectBusductSectionsWorker =
                    new CollectBusductSectionsWorker(selectedBusduct);
                List<Element> busductSections = collectBusductSectionsWorker.GetBusductSections();

                /// Создаем класс-применитель параметров
                BusductSectionsEditWorker busductSectionsEditWorker =
                    new BusductSectionsEditWorker(busductEditVM, busductSections, uiDocument.Document);
                // The transaction mode is manual and this command opens no transaction, so any
                // change to the document must be wrapped by the worker itself.
                busductSectionsEditWorker.ApplyNewParametersToBusductSections();
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Ошибка", $"Ошибка редактирования параметров шинопровода:\n" +
                                          $"{ex.Message}");
                return Result.Failed;
            }
            
            return Result.Succeeded;
        }

        /// <summary>
        /// Resolves the element to edit and its prefixed parameters. Both out values start as null
        /// so they are assigned on every path. The result is true only when at least one prefixed
        /// parameter was found, but the element is returned through the out value even when the
        /// result is false.
        /// </summary>
        private static bool TryGetBusductParameters(UIDocument uiDocument,
                                                    out Element selectedBusductElement,
                                                    out List<Parameter> selectedBusductParameters)
        {
            selectedBusductElement = null;
            selectedBusductParameters = null;
            Document revitDocument = uiDocument.Document;


            // 1. По умолчанию выбираем первый объект в списке выбранных элементов

            ElementId selectedBusductID = uiDocument.Selection.GetElementIds().FirstOrDefault();

            // FirstOrDefault on an empty selection yields null, which leads to the interactive
            // pick. When several elements are selected, only the first id returned is used.
            if (selectedBusductID != null)
            {
                selectedBusductElement = revitDocument.GetElement(selectedBusductID);
            }
            else
            // 2. Если не удалось, предлагаем выбрать объект
            {
                Selection selection = uiDocument.Selection;
                // ObjectType.Element accepts any element, and its kind is not checked here, so the
                // prefix filter below is the only thing that rejects unsuitable picks.
                Reference pickedRef = selection.PickObject(ObjectType.Element, "Выбрать сегмент шинопровода:");

                selectedBusductElement = revitDocument.GetElement(pickedRef.ElementId);
            }

            // Example: an element with parameters "synonix_Current" and "Length" yields a one-item
            // list holding only "synonix_Current".
            selectedBusductParameters =
                new List<Parameter>(selectedBusductElement.Parameters
                                                              .Cast<Parameter>()
                                                              .Where(p => p.Definition.Name
                                                                                      .StartsWith("synonix_")));

            return selectedBusductParameters.Any();
        }
    }
}
