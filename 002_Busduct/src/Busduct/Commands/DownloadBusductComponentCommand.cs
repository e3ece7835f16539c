using System;
using System.IO;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.UI;

using DorvaLia.Busduct.Workers;

namespace DorvaLia.Busduct.Commands
{
    /// <summary>
    /// Команда загрузки элементов шинопровода из шаблона
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    public class DownloadBusductComponentCommand : IExternalCommand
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
                // путь к папке AppData\Roaming
                string roamingFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.Create);
                // The template is looked up only at this fixed path under the current user's
                // roaming profile. SpecialFolderOption.Create makes sure the roaming folder
                // exists, but it does not create the template.
                string templatePath = $@"{roamingFolderPath}\Autodesk\Revit\Addins\Common\Busduct\tmplt\LANNORIA_Busduct.rvt";
                if (!File.Exists(templatePath))
                {
                    TaskDialog.Show("error", "Шаблон шинопроводов отсутствует. Необходимо поместить файл LANNORIA_Busduct.rvt в директорию: ..AppData\\Roaming\\Autodesk\\Revit\\Addins\\Common\\Busduct\\tmplt\\");
                    return Result.Failed;
                }

                // This opens the template as a separate document in the session. The finally block
                // below closes it even when copying throws.
                Document template = commandData.Application.Application.OpenDocumentFile(templatePath);
                try
                {
                    var busducts = new FilteredElementCollector(template)
                        .OfCategory(BuiltInCategory.OST_DuctCurves)
                        .WhereElementIsNotElementType()
                        .ToElements();
                    var terminals = new FilteredElementCollector(template)
                        .OfCategory(BuiltInCategory.OST_DuctTerminal)
                        .WhereElementIsNotElementType()
                        .ToElements();

                    // Only duct and duct terminal instances are copied, not their types. Views are
                    // copied after them, and the attribute removal runs last, after both copies.
                    DownloadBusductWorker downloadBusductWorker = new DownloadBusductWorker(commandData, template, new CopyPasteOptions());
                    downloadBusductWorker.CopyBusductsToActiveDocument(busducts, terminals);
                    downloadBusductWorker.CopyViewsToActiveDocument();
                    downloadBusductWorker.DeleteSynonixAttribute();
                }
                finally
                {
                    // Passing false closes without saving, so the template file on disk is left
                    // unchanged.
                    template.Close(false);
                }
            }
            catch (Exception ex)
            {
                TaskDialog.Show("Ошибка", $"Ошибка загрузки шинопроводов:\n{ex.Message}");
                return Result.Failed;
            }

            return Result.Succeeded;
        }
    }
}
