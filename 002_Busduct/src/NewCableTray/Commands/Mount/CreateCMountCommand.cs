/*
 * Runs the ceiling-mount placement command. It gathers the document's level names and the names of
 * families containing a fixed name fragment, and lets the user choose among them in a modal
 * dialog. It then obtains the mount family type and places mounts along a picked cable tray. Both
 * workers share the same view model, so the dialog's choices drive both steps. A failure in either
 * step ends the command as cancelled.
 */
using Autodesk.Revit.ApplicationServices;
using Autodesk.Revit.Attributes;
using Autodesk.Revit.DB;
using Autodesk.Revit.Exceptions;
using Autodesk.Revit.UI;
using DorvaLia.NewCableTray.Workers;
using DorvaLia.NewCableTray.ViewModels;
using DorvaLia.UI.CableTray;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DorvaLia.NewCableTray.Commands.Mount
{
    /// <summary>
    /// Manual mode means the command opens no transaction itself; the placement worker starts its
    /// own transaction for each mount and each rotation.
    /// </summary>
    [Transaction(TransactionMode.Manual)]
    [Regeneration(RegenerationOption.Manual)]
    public class CreateCMountCommand : IExternalCommand
    {
        private MountCreateVM _vm;
        private FamilySymbol _symbol;
        public Result Execute(
          ExternalCommandData commandData,
          ref string message,
          ElementSet elements)
        {
            UIApplication uiapp = commandData.Application;
            UIDocument uidoc = uiapp.ActiveUIDocument;
            Autodesk.Revit.ApplicationServices.Application app = uiapp.Application;
            //получим документ
            Autodesk.Revit.DB.Document doc = uidoc.Document;

            List<Element> levels = new FilteredElementCollector(doc)
                .OfClass(typeof(Level))
                .ToElements()
                .ToList();

            List<string> levelsName = levels.
                    Select(level => level.Name)
                    .ToList();


            List<Element> families = new FilteredElementCollector(doc)
                .OfClass(typeof(Family))
                .ToElements()
                .ToList();


            // Only family names are passed on, filtered by substring, so the view model's type
            // list is empty when no family matches.
            List<string> mountFamilyNames = families
                .Select(family => family.Name)
                .Where(x => x.Contains("SYNONIX_Потолок_"))
                .ToList();
            _vm = new MountCreateVM(levelsName, mountFamilyNames);

            CreateMountC window = new CreateMountC { DataContext = _vm };
            // Execution continues once the dialog closes, using whatever values the view model
            // then holds.
            window.ShowDialog();

            try
            {
                DownloadDefaultMountWorker dldMountWorker = new DownloadDefaultMountWorker(commandData, _vm);
                // The returned type is kept in a field so the second step can hand it to the
                // placement worker; an exception here stops before any mount is created.
                _symbol = dldMountWorker.DownloadMount();
                System.Diagnostics.Debug.Print("***_symbol - Успешное выполнение функции dldMountWorker***");
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Print("***_symbol - Исключение! Выполнение функции dldMountWorker не выполнено***");
                TaskDialog.Show("Ошибка при проверки и подгрузки крепления", ex.Message);
                return Result.Cancelled;
            }




            try
            {
                System.Diagnostics.Debug.Print("*** Создаем крепления... ***");
                CreateCMountWorker createMountWorker = new CreateCMountWorker(commandData, _symbol, _vm);
                // False comes back only after the worker has shown its own message about the level
                // choice, so the command just cancels.
                bool created = createMountWorker.CreateMount();
                if (!created)
                {
                    return Result.Cancelled;
                }
                System.Diagnostics.Debug.Print("***_true - Крепления успешно созданы***");
            }
            catch (System.Exception ex)
            {
                System.Diagnostics.Debug.Print("***Ошибка! - Крепления не созданы***",ex.Message);

                TaskDialog.Show("Ошибка при создании потолочного крепления", ex.Message);
                return Result.Cancelled;
            }          

            return Result.Succeeded;
        }
    }
}
